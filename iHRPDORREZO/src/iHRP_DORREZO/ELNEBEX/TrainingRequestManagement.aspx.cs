/*
 * Lists training requests filtered by employee, company, department, year, course and status, and
 * lets reviewers set each request's status and comment. Page_Load reads the current user's
 * employee record first. It sends administration users away, and picks which of each pair of
 * filter blocks is shown by role. It also fixes company and department for anyone but System
 * users. On every load it copies the checked grid rows into three parallel lists, which
 * btnSave_Click then sends one row at a time to the stored procedure before resetting the filters
 * and rebinding the grid.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Com;
using Framework.Class;
using HRMCore.Com;
using HRMCore.Class;
using HRMCore.Class.HR;
using AjaxPro;
using Color = System.Drawing.Color;
namespace iHRP_DORREZO.ELNEBEX
{
    public partial class TrainingRequestManagement : PageCom
    {
        #region Declaration
        /// <summary>
        /// Current user's employee record, loaded at the top of Page_Load; every later method reads
        /// its role, group, company or department, so none of them can run before Page_Load.
        /// </summary>
        private clsEmpInfo emp;
        /// <summary>
        /// arrSelected, arrStatus and arrComment are filled together, so index i in each describes
        /// the same checked grid row.
        /// </summary>
        private ArrayList arrSelected = new ArrayList();
        private ArrayList arrStatus = new ArrayList();
        private ArrayList arrComment = new ArrayList();
        /// <summary>
        /// Inline styles read by the markup: in each numbered pair one string is empty (shown) and
        /// the other is "Display: None" (hidden), chosen by role in Page_Load.
        /// </summary>
        public string strStyleEmp1 = "";
        public string strStyleEmp2 = "";
        public string strStyleCompDept1 = "";
        public string strStyleCompDept2 = "";
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            #region Khởi tạo
            emp = clsUtil.GetEmpInfo(PageUserID, this.sEmpID);            
            // Response.Redirect(url) ends the response, so nothing below runs for administration
            // users.
            if (emp.UserRole == clsSysParam.SysRole.Administration)
            {
                Response.Redirect("../Default.aspx");
            }

            // System users see the first block of each pair, and company and department stay open
            // so they can search across all of them.
            if (emp.UserRole == clsSysParam.SysRole.System)
            {
                strStyleEmp1 = "";
                strStyleEmp2 = "Display: None";

                strStyleCompDept1 = "";
                strStyleCompDept2 = "Display: None";
            }
            else
            {
                // Line managers have company and department locked to their own, shown as labels,
                // but may still filter by employee.
                if (emp.UserRole == clsSysParam.SysRole.LineManager)
                {
                    strStyleEmp1 = "";
                    strStyleEmp2 = "Display: None";

                    strStyleCompDept1 = "Display: None";
                    strStyleCompDept2 = "";              
                    
                    ccd1.SelectedValue = emp.CompanyID.ToString();
                    ccd2.SelectedValue = emp.DeptID.ToString();
                    lblCompanyName.Text = emp.CompanyName;
                    lblDeptName.Text = emp.DeptName;
                }
                else
                {
                    // Any other role sees only read-only labels for its own company, department,
                    // code and name. It may edit Status and Comment in the grid but has no Select
                    // column or Save button.
                    strStyleEmp1 = "Display: None";
                    strStyleEmp2 = "";

                    strStyleCompDept1 = "Display: None";
                    strStyleCompDept2 = "";  
                    
                    ccd1.SelectedValue = emp.CompanyID.ToString();
                    ccd2.SelectedValue = emp.DeptID.ToString();
                    lblCompanyName.Text = emp.CompanyName;
                    lblDeptName.Text = emp.DeptName;
                    lblEmployeeCode.Text = emp.EmployeeMaster;
                    lblFullName.Text = emp.FullName;

                    grdList.Levels[0].Columns["StatusID"].AllowEditing = ComponentArt.Web.UI.InheritBool.True;
                    grdList.Levels[0].Columns["Comment"].AllowEditing = ComponentArt.Web.UI.InheritBool.True;

                    grdList.Levels[0].Columns["Select"].Visible = false;
                    btnSave.Visible = false;
                }                
            }
                        
            // Registered on every request, postbacks included, before the first-load check.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(TrainingRequestManagement));
            grdList.ItemCommand += new ComponentArt.Web.UI.Grid.ItemCommandEventHandler(this.grdList_ItemCommand);            
            // Filters and grid are filled only on the first request; on postbacks the grid keeps
            // its posted state and the search, reset and save handlers rebind it themselves.
            if (!Page.IsPostBack)
            {
                loadDropDown();
                bindDataGrid();
            }     
            #endregion

            #region Put selected value into ArrayList
            // Runs on every load, and Page_Load runs before button click events, so btnSave_Click
            // sees the rows checked and edited at submit time.
            arrSelected.Clear();
            ComponentArt.Web.UI.GridItemCollection items = grdList.GetCheckedItems(grdList.Levels[0], grdList.Levels[0].Columns["Select"]);
            foreach (ComponentArt.Web.UI.GridItem item in items)
            {
                // The row key comes from the grid's DataKeyField, and the status and comment are
                // the values as edited in the grid.
                arrSelected.Add(((object)item[grdList.Levels[0].DataKeyField]).ToString());
                arrStatus.Add(((object)item["StatusID"]).ToString());
                arrComment.Add(((object)item["Comment"]).ToString());
            }
            #endregion
        }

        #region Event Handling
        /// <summary>
        /// A row command opens EmpInfo.aspx with that row's key in the query string; any exception
        /// is written to lblMessage instead.
        /// </summary>
        private void grdList_ItemCommand(object sender, ComponentArt.Web.UI.GridItemCommandEventArgs e)
        {
            try
            {
                string ID = ((object)e.Item[grdList.Levels[0].DataKeyField]).ToString();
                Response.Redirect("EmpInfo.aspx?Value=" + ID);
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }
        #endregion

        #region Private and Protected method
        [AjaxPro.AjaxMethod]
        private void bindDataGrid()
        {
            try
            {
                DataTable table;
                // Filter text boxes are passed exactly as typed, so empty boxes reach the
                // procedure as empty strings.
                using (SqlCommand cmd = new SqlCommand("spfrmTR_TrainingRequest"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetData");
                    cmd.Parameters.AddWithValue("@EmployeeCode", txtEmployeeCode.Text);
                    cmd.Parameters.AddWithValue("@FullName", txtFullName.Text);
                    cmd.Parameters.AddWithValue("@CompanyID", clsUtil.getSelectedValue(ccd1));
                    cmd.Parameters.AddWithValue("@DeptID", clsUtil.getSelectedValue(ccd2));
                    cmd.Parameters.AddWithValue("@Year", txtYear.Text);
                    cmd.Parameters.AddWithValue("@CourseName", txtCourseName.Text);
                    cmd.Parameters.AddWithValue("@StatusID", cboStatus.SelectedValue);
                    cmd.Parameters.AddWithValue("@GroupID", emp.GroupID);
                    cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);

                    table = clsDB.GetData(cmd);
                }

                // Adds a boolean Select column defaulting to false so every row starts unchecked;
                // AcceptChanges marks the added values as unchanged.
                DataColumn myCol = new DataColumn();
                myCol.DataType = Type.GetType("System.Boolean");
                myCol.ColumnName = "Select";
                myCol.DefaultValue = false;
                table.Columns.Add(myCol);
                table.AcceptChanges();
                table.TableName = "RequestList";

                DataTable stsTable = new DataTable();
                // Chosen the same way as in loadDropDown: line managers get only the statuses
                // returned for their group.
                if (emp.UserRole == clsSysParam.SysRole.LineManager)
                    stsTable = clsCommon.GetDataTable("spfrmLS_RequestStatus @Activity ='GetByLineManager', @GroupID=" + emp.GroupID);
                else
                    stsTable = clsCommon.GetDataTable("spfrmLS_RequestStatus @Activity ='GetDataAll'");

                stsTable.TableName = "StatusList";

                // Relies on the table from clsDB.GetData already belonging to a DataSet, so the
                // status table can join it and be related.
                DataSet ds = table.DataSet;
                ds.Tables.Add(stsTable);

                // Relations.Add(parent, child) also creates constraints, so StatusID must be
                // unique in StatusList and every request's StatusID must appear there. Otherwise
                // it throws, and the error goes to the message box with the grid left unbound.
                ds.Relations.Add(ds.Tables["StatusList"].Columns["StatusID"],
                    ds.Tables["RequestList"].Columns["StatusID"]);

                grdList.DataSource = ds;
                grdList.DataBind();
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }

        /// <summary>
        /// Fills the status filter. Line managers get their group's statuses, everyone else gets
        /// all of them; the final true is passed on to CreateDropDownSQL.
        /// </summary>
        private void loadDropDown()
        {
            if (emp.UserRole == clsSysParam.SysRole.LineManager)
                clsUtil.CreateDropDownSQL(cboStatus, "spfrmLS_RequestStatus @Activity ='GetByLineManager', @GroupID=" + emp.GroupID, "StatusName", "StatusID", true);
            else
                clsUtil.CreateDropDownSQL(cboStatus, "spfrmLS_RequestStatus @Activity ='GetDataAll'", "StatusName", "StatusID", true);
        }

        private void doCheckRole()
        {
           
        }

        /// <summary>
        /// Clears every control, then puts company and department back to the user's own for
        /// non-System roles so a reset cannot widen their search. True also clears lblMessage;
        /// btnSave_Click passes false.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            Framework.Com.clsCommon.ClearControlValue(this);
            ccd1.SelectedValue = "";
            ccd2.SelectedValue = "";
            cboStatus.SelectedValue = "";
            if (emp.UserRole == clsSysParam.SysRole.System)
            {
                ccd1.SelectedValue = "";
                ccd2.SelectedValue = "";
            }
            else
            {
                ccd1.SelectedValue = emp.CompanyID.ToString();
                ccd2.SelectedValue = emp.DeptID.ToString();
            }
            bindDataGrid();

            if (blnIsAll) lblMessage.Text = "";
        }
        #endregion

        #region Button Event
        /// <summary>
        /// Hides any earlier message box, then rebinds with the filters as they stand.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            bindDataGrid();
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // One command serves every row: parameters are added once with empty placeholders, and
            // their values are replaced per row in the loop.
            SqlCommand cmd = new SqlCommand("spfrmTR_TrainingRequest");
            try
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "ApprovedByManager");
                cmd.Parameters.AddWithValue("@RequestID", "");
                cmd.Parameters.AddWithValue("@StatusID", "");
                cmd.Parameters.AddWithValue("@Comment", "");
                cmd.Parameters.AddWithValue("@UpdateEmployeeID", "");

                //Thực hiện cập nhật
                try
                {
                    // One procedure call per checked row, in grid order. On the first failing call
                    // the loop stops, the error is shown, and the success message and reset are
                    // skipped.
                    for (int i = 0; i < arrSelected.Count; i++)
                    {
                        cmd.Parameters["@RequestID"].Value = arrSelected[i].ToString();
                        cmd.Parameters["@StatusID"].Value = arrStatus[i].ToString();
                        cmd.Parameters["@Comment"].Value = arrComment[i].ToString();
                        // sEmpID is the current page user's employee ID, recorded against each
                        // update.
                        cmd.Parameters["@UpdateEmployeeID"].Value = sEmpID;

                        clsCommon.ExecuteNonQuery(cmd);
                    }
                }
                catch (Exception ex)
                {
                    clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Error, ex.Message, true);
                    return;
                }
            }
            finally
            {
                // Runs on success and on the early return after an error, so the command is
                // disposed either way.
                if (cmd != null) cmd.Dispose();
            }
            
            //Kiểm tra ghi nhận
            clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg. Save, null, false);

            //Thực hiện reset
            this.doReset(false);
        }
        #endregion
    }
}
