/*
 * Searches employees by code, name, company, department, section, job title, level and status, and
 * lets the user change each listed employee's status. A search stores its result table in
 * Mession.SearchData, and paging rebinds from that stored table without querying again. After each
 * bind, every row's status dropdown is refilled from clsAllCombo and preset from the row's second
 * cell. Saving writes each row's selected status through clsDB.sImpactDB, stopping at the first
 * returned error, and then searches again.
 */
#region Using
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Com;
using Framework.Class;
using System.Data.SqlClient;
using HRMCore.Com;
using HRMCore.Class.LS;
using HRMCore.Class.HR; 
#endregion

namespace iHRP_DORREZO.MHR
{
    public partial class EmpManagement : PageCom
    {
        public string strStyleTR = "";
        public string strStyleLM = "";

        #region Private Method
        protected void Page_Load(object sender, System.EventArgs e)
        {
			AjaxPro.Utility.RegisterTypeForAjax(typeof(EmpInfoManagement));
            // Only the first request loads the grid; later ones rebind through the search, reset,
            // save or paging handlers.
            if (!Page.IsPostBack)
            {
                loadDropDown();
                bindDataGrid(true);
            }
        }

        /// <summary>
        /// True runs the query and stores the result in Mession.SearchData; false skips the query
        /// and rebinds the stored table, so paging keeps the last search's rows.
        /// </summary>
        private void bindDataGrid(bool bln)
        {
            try
            {
                DataTable dt = new DataTable();
                if (bln)
                {
                    //---------- get data --------------
                    using (SqlCommand cmd = new SqlCommand("spfrmHR_Employee"))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Activity", "GetData");
                        cmd.Parameters.AddWithValue("@EmployeeCode", txtEmployeeCode.Text);
                        cmd.Parameters.AddWithValue("@FullName", txtFullName.Text);
                        cmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                        cmd.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue);
                        cmd.Parameters.AddWithValue("@SectionID", cboSectionID.SelectedValue);
                        cmd.Parameters.AddWithValue("@JobTitleID", cboJobTitleID.SelectedValue);
                        cmd.Parameters.AddWithValue("@JobLevelID", cboJobLevelID.SelectedValue);
                        cmd.Parameters.AddWithValue("@EmployeeStatusID", cboStatus.SelectedValue);
                        cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                        dt = clsCommon.GetData(cmd);
                    }

                    DataColumn dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.Boolean");
                    dataColumn.ColumnName = "Select";
                    dataColumn.DefaultValue = false;
                    dt.Columns.Add(dataColumn);
                    dt.AcceptChanges();
                    // Stored here and read back on the next line on both paths, so the grid always
                    // shows the table held in Mession.SearchData.
                    Mession.SearchData = dt;
                }
                dt = Mession.SearchData;
                dtgList.DataSource = dt;
                dtgList.DataBind();

                //----------- get data -------------
                clsAllCombo o = new clsAllCombo();
                // The dropdowns live inside the grid items, so they must be refilled after every
                // DataBind. Each one is preset from the text of cell 1 of its row. If that text is
                // not among the loaded IDs, setting SelectedValue throws and the catch below
                // reports it.
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    DropDownList cboTemp =
                        (DropDownList)dtgList.Items[i].FindControl("cboStatus");
                    cboTemp.Items.Clear();
                    clsCommon.LoadDropDownListControl
                    (cboTemp, o.GetDataEmpStatus(), "ID", "Name", true);
                    string str = dtgList.Items[i].Cells[1].Text.Trim();
                    cboTemp.SelectedValue = str;
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.SysError, ex.Message, true);
            }
        }

        private void loadDropDown()
        {
        }

        private void doCheckRole()
        {
        }

        /// <summary>
        /// Clears all controls and the cascading selections, then runs a fresh query with the
        /// now-empty filters.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            ccdAreaID.SelectedValue = "";
            ccdCompanyID.SelectedValue = "";
            ccdDeptID.SelectedValue = "";
            ccdSectionID.SelectedValue = "";
            ccdJobLevel.SelectedValue = "";
            ccdJobTitle.SelectedValue = "";
            ccdStatus.SelectedValue = "";
            bindDataGrid(true);
            if (blnIsAll)
                lblMessage.Text = "";
        }

        #endregion
        #region Control Event
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            bindDataGrid(true);
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }

        /// <summary>
        /// Import currently does the same as Reset: clear the filters and query again.
        /// </summary>
        protected void btnImport_Click(object sender, EventArgs e)
        {
            doReset(true);
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckBox chkTemp = new CheckBox();
                DropDownList cboTemp = new DropDownList();
                string mess = "";
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    // Cell 0 holds the employee ID sent with this row's status.
                    string str = dtgList.Items[i].Cells[0].Text.ToString().Trim();
                    #region Update Status
                    cboTemp =
                        (DropDownList)dtgList.Items[i].FindControl("cboStatus");
                    // Parameter names and values are joined with "$" in matching order, so status
                    // pairs with @EmployeeStatusID and the ID with @EmployeeID. A non-empty return
                    // is treated as an error message.
                    mess = clsDB.sImpactDB
                    ("UpdateStatus", "spfrmHR_Employee",
                    "@EmployeeStatusID$@EmployeeID",
                    cboTemp.SelectedValue + "$" + str, base.PageUserID);
                    // Stops at the first failing row; rows before it were already updated and the
                    // grid is not rebound.
                    if (mess != "")
                    {
                        clsUtil.ShowMsgBox(Page, (clsSysParam.Msg.SysError), mess, true);
                        return;
                    }
                    #endregion
                }
                clsUtil.ShowMsgBox(Page, clsSysParam.Msg.SaveOK, null, false);
                // Rebinds with true, so the grid reflects the saved statuses from a fresh query.
                bindDataGrid(true);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(Page, (clsSysParam.Msg.SysError) , ex.Message, true);
            }
        }

        /// <summary>
        /// Changing page rebinds from Mession.SearchData without rereading the filter controls, so
        /// filters edited but not searched have no effect.
        /// </summary>
        protected void dtgList_PageIndexChanged
            (object source, DataGridPageChangedEventArgs e)
        {
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }
        #endregion
    }
}
