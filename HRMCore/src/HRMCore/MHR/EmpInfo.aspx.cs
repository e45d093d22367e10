/*
 * Shows one employee's record and lets users with a role above 2 edit it, including which areas of
 * the employee's section they are linked to. Page_Load takes the employee ID from the "Value"
 * request parameter, or else from the inherited sEmpID, and keeps it in txtEmployeeID for every
 * later call. On first load it fills the lists and then runs doLoadData, which reads the record
 * through the "spfrmHR_Employee" procedure and fills both read-only labels and edit inputs. Saving
 * sends the edits, replaces the area links with the grid's ticked rows, and reloads. txtSectionID
 * remembers which section's areas are bound, so changing the section list rebinds the grid only on
 * a real change.
 */
using System;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Com;
using Framework.Class;
using Framework.Controls;

using HRMCore.Com;

namespace HRMCore.MHR
{
    public partial class EmpInfo : PageCom
    {   
        /// <summary>
        /// Inline style text, reset on every request from UserRoles. "Display: None" hides what it
        /// is applied to: roles above 2 get strStyle hidden and strStyleTR empty, all other roles
        /// get the reverse.
        /// </summary>
        public string strStyle = "";
        public string strStyleTR = "";
        #region Events Handler
        protected void Page_Load(object sender, EventArgs e)
        {
            if (UserRoles > 2)
            {
                strStyleTR = "";
                strStyle = "Display: None";
            }
            else
            {
                strStyleTR = "Display: None";
                strStyle = "";
            }

            string sEmpID;
           // Lấy Employee hiện hành
           sEmpID = Request.Params["Value"] == null ? this.sEmpID : Request.Params["Value"].ToString();
           // Runs on postbacks too and overwrites any posted value, so doLoadData and SaveEmp
           // always use the ID resolved for this request.
           txtEmployeeID.Text = sEmpID;
            // Data is loaded only on first load. On a postback the inputs keep the user's edits
            // from view state, and btnSave_Click, which runs after Page_Load, can read them.
            if (!IsPostBack)
            {
                loadDropDown();
                doLoadData(); 
            }
            // This uses the same threshold as the styles above, so only roles above 2 can reach
            // SaveEmp through the button.
            if (UserRoles > 2)
            {
                btnSave.Visible = true;
            }
            else
            {
                btnSave.Visible = false;
            }

        }
        #endregion
        #region binding

        // Tạo dropdownlist
        private void loadDropDown()
        {
            // This must run before doLoadData, which selects stored IDs in these lists. Assigning
            // a SelectedValue that is not among the loaded items makes ListControl throw.
            clsUtil.CreateDropDown(cboStatus, "vLS_Status", "StatusID as ID, StatusName as Name", "", true);
            clsUtil.CreateDropDown(cboJobTitleID, "vLS_JobTitle", "JobTitleID as ID, JobTitleName as Name", "JobTitleName", true);
            clsUtil.CreateDropDown(cboJobLevelID, "vLS_JobLevel", "JobLevelID as ID, JobLevelName as Name", "JobLevelName", true);
           
        }

        #endregion
        #region Private Methods
       

        private void doCheckRole()
        {
             
        }
        private void doReset(Boolean blnIsAll)
        {

        }
        #endregion

        /// <summary>
        /// Reads only the first row of the GetDataByID result. A blank ID, a null table or an empty
        /// result returns early and leaves every control as it was.
        /// </summary>
        private void doLoadData()
        {
            if (txtEmployeeID.Text.Trim() == "") return;
            clsUtil.HideMsgBox(this.Page);
            DataTable dt = new DataTable();
            using (SqlCommand myCommand = new SqlCommand("spfrmHR_Employee"))
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@Activity", "GetDataByID");
                myCommand.Parameters.AddWithValue("@EmployeeID", txtEmployeeID.Text);
                dt = clsCommon.GetData(myCommand);
            }
            if (dt == null) return;
            if (dt.Rows.Count <= 0) return;

            DataRow thisDR;
            thisDR = dt.Rows[0];

            lblCompanyName.Text = thisDR["CompanyName"].ToString();  
            lblDeptName.Text = thisDR["DeptName"].ToString();    
            lblSectionName.Text = thisDR["SectionName"].ToString();    
            lblAreaName.Text = thisDR["AreaName"].ToString(); 
            lblEmployeeCode.Text = thisDR["EmployeeCode"].ToString();
            lblFullName.Text = thisDR["FullName"].ToString();
            lblJobTitleName.Text = thisDR["JobTitleName"].ToString();
            lblJobLevelName.Text = thisDR["JobLevelName"].ToString();
            lblDateOfBirth.Text = thisDR["DateOfBirth"].ToString();
            lblAddress.Text = thisDR["Address"].ToString();
            lblTelephone.Text = thisDR["Telephone"].ToString();
            lblStatus.Text = thisDR["StatusName"].ToString();

            // These take the stored company, department and section IDs. SaveEmp reads the chosen
            // values back from cboCompanyID, cboDeptID and cboSectionID instead.
            ccd1.SelectedValue = thisDR["CompanyID"].ToString();
            ccd2.SelectedValue = thisDR["DeptID"].ToString();
            ccd3.SelectedValue = thisDR["SectionID"].ToString();
            txtEmployeeCode.Text = thisDR["EmployeeCode"].ToString();
            txtFullName.Text = thisDR["FullName"].ToString();  
            cboJobTitleID.SelectedValue = thisDR["JobTitleID"].ToString();
            cboJobLevelID.SelectedValue = thisDR["JobLevelID"].ToString();
            txtDateOfBirth.Text = thisDR["DateOfBirth"].ToString();
            txtAddress.Text = thisDR["Address"].ToString();
            txtTelephone.Text = thisDR["Telephone"].ToString();
            txtEmail.Text = thisDR["Email"].ToString();

            cboStatus.SelectedValue = thisDR["EmployeeStatusID"].ToString();
            // Records the section whose areas are about to be bound.
            // cboSectionID_SelectedIndexChanged compares against it before rebinding.
            txtSectionID.Text = thisDR["SectionID"].ToString();

            bindDataGrid(thisDR["SectionID"].ToString());
              
        }
        /// <summary>
        /// The reload runs whatever SaveEmp's outcome, so the labels and inputs show what the
        /// database now holds.
        /// </summary>
        protected void btnSave_Click(Object sender, EventArgs e)
        {
            SaveEmp();
            doLoadData();
        }

        private void SaveEmp()
        {
            try
            {
                String sReturn = "";
                string sFullName = txtFullName.Text;
                string sFName = "";
                string sLName = "";
                String[] sVal;
                string z = sFullName.ToString();
                // Splits the full name on single spaces. The last token becomes the last name, and
                // the earlier tokens, rejoined with one space, become the first name. For example,
                // "A B C" gives first name "A B" and last name "C". A single word "C" gives an
                // empty first name. Consecutive spaces leave empty tokens, and each one adds a
                // space to the first name.
                sVal = z.Split(' ');
                sLName = sVal.GetValue(sVal.Length - 1).ToString().Trim();

                for (int i = 0; i < sVal.Length - 1; i++)
                {
                    sFName = sFName + sVal.GetValue(i).ToString().Trim() + " ";
                }
                // Drops the trailing space the loop appends after the last first-name token.
                if (sFName.Length > 0)
                    sFName = sFName.Substring(0, sFName.Length - 1);

                using (SqlCommand myCommand = new SqlCommand("spfrmHR_Employee"))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@Activity", "SaveInfo");
                    myCommand.Parameters.AddWithValue("@EmployeeID", txtEmployeeID.Text);
                    myCommand.Parameters.AddWithValue("@EmployeeCode", txtEmployeeCode.Text);
                    myCommand.Parameters.AddWithValue("@FirstName", sFName);
                    myCommand.Parameters.AddWithValue("@LastName", sLName);
                    myCommand.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                    myCommand.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue);
                    // An empty selection for section, job title or job level is sent as DBNull.
                    // Company, department and status are sent as they are, even when empty.
                    if (cboSectionID.SelectedValue == "")
                        myCommand.Parameters.AddWithValue("@SectionID", System.DBNull.Value);
                    else
                        myCommand.Parameters.AddWithValue("@SectionID", cboSectionID.SelectedValue);
                    if (cboJobTitleID.SelectedValue == "")
                        myCommand.Parameters.AddWithValue("@JobTitleID", System.DBNull.Value);
                    else
                        myCommand.Parameters.AddWithValue("@JobTitleID", cboJobTitleID.SelectedValue);
                    if (cboJobLevelID.SelectedValue == "")
                        myCommand.Parameters.AddWithValue("@JobLevelID", System.DBNull.Value);
                    else
                        myCommand.Parameters.AddWithValue("@JobLevelID", cboJobLevelID.SelectedValue);
                    myCommand.Parameters.AddWithValue("@EmployeeStatusID", cboStatus.SelectedValue);   
                    myCommand.Parameters.AddWithValue("@DateOfBirth", txtDateOfBirth.Text);
                    myCommand.Parameters.AddWithValue("@Address", txtAddress.Text);
                    myCommand.Parameters.AddWithValue("@HomeAddress", txtAddress.Text);    
                    myCommand.Parameters.AddWithValue("@Telephone", txtTelephone.Text);
                    myCommand.Parameters.AddWithValue("@Email", txtEmail.Text);
                    // This is an output parameter read back after execution. If the procedure
                    // leaves it NULL, the value is DBNull, whose ToString() is "", so that case is
                    // treated as success.
                    myCommand.Parameters.Add("@ReturnMess", SqlDbType.NVarChar, 500, "ReturnMess");
                    myCommand.Parameters["@ReturnMess"].Direction = ParameterDirection.Output; 
                    clsDB.ExecuteScalar(myCommand);
                    sReturn = myCommand.Parameters["@ReturnMess"].Value.ToString();
                }
                // Area links are rewritten by deleting them all and inserting one per ticked row,
                // so unticked rows end unlinked. These are separate calls. An exception part way
                // leaves only the inserts made before it, and the catch then shows the error.
                if (sReturn == "")
                {
                    // Save Other Grid here
                    // Xoa het
                    using (SqlCommand myCommand = new SqlCommand("spfrmHR_Employee"))
                    {
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Parameters.AddWithValue("@Activity", "DeleteAllEmpArea");
                        myCommand.Parameters.AddWithValue("@EmployeeID", txtEmployeeID.Text);
                        clsDB.ExecuteScalar(myCommand);
                    }

                    // Save
                    CheckBox cbox = new CheckBox();
                    String sArea, sSelected;

                    for (int i = 0; i < dtgEmpArea.Items.Count; i++)
                    {
                        // Cell 0 carries the area ID that is sent as @AreaID. Every row needs a
                        // CheckBox with ID chkSelect. Otherwise the cast yields null and reading
                        // Checked throws, which lands in the catch.
                        sArea = dtgEmpArea.Items[i].Cells[0].Text.Trim();
                        sSelected = dtgEmpArea.Items[i].Cells[1].Text.Trim();
                        cbox = (CheckBox)dtgEmpArea.Items[i].FindControl("chkSelect");
                        if (cbox.Checked == true)
                        {
                            using (SqlCommand myCommand = new SqlCommand("spfrmHR_Employee"))
                            {
                                myCommand.CommandType = CommandType.StoredProcedure;
                                myCommand.Parameters.AddWithValue("@Activity", "SaveEmpArea");
                                myCommand.Parameters.AddWithValue("@EmployeeID", txtEmployeeID.Text);                             
                                myCommand.Parameters.AddWithValue("@AreaID", sArea);
                                clsDB.ExecuteScalar(myCommand);
                            }
                        }
                    }
                }
                else
                {
                    // A non-empty message is shown in lblMessage, and both the area rewrite and
                    // the success box are skipped.
                    lblMessage.Text = sReturn;
                    return;
                }
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.ActionSuccess , null, false);
            }
            catch (Exception ex)
            {
                // Any exception, from the name split, the procedures or the grid, is shown in the
                // message box with its text.
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Exists, ex.Message, true);
            }
        }
        
        /// <summary>
        /// Rebinding happens only when the section really changed. Re-selecting the bound section
        /// therefore keeps the ticks the user already set.
        /// </summary>
        protected void cboSectionID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSectionID.SelectedValue != txtSectionID.Text)
            {
                bindDataGrid(cboSectionID.SelectedValue);
                txtSectionID.Text = cboSectionID.SelectedValue;
            }
        }

        #region Ajax.Method
        /// <summary>
        /// For a non-empty section, runs activity EmpArea for that section and employee, binds the
        /// rows, and then sets each row's chkSelect from cell 1. Any text other than "0" ticks the
        /// box, so "1" is ticked and "0" is not. An empty section binds an empty table, which
        /// clears the grid.
        /// </summary>
        [AjaxPro.AjaxMethod]
        private void bindDataGrid(String sSectionID)
        {
            try
            {
                //- Get data
                DataTable dt = new DataTable();
                if (sSectionID != "")
                {
                    using (SqlCommand myCommand = new SqlCommand("spfrmHR_Employee"))
                    {
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Parameters.AddWithValue("@Activity", "EmpArea");
                        myCommand.Parameters.AddWithValue("@SectionID", sSectionID);
                        myCommand.Parameters.AddWithValue("@EmployeeID", txtEmployeeID.Text);
                        dt = clsCommon.GetData(myCommand);
                    }
                    //- Redim
                    dtgEmpArea.DataSource = dt;
                    dtgEmpArea.DataBind();

                    //-- Loc nhung bo phan da dang
                    CheckBox cbox = new CheckBox(); 
                    String sArea,sSelected;

                    for (int i = 0; i < dtgEmpArea.Items.Count; i++)
                    {
                        sArea = dtgEmpArea.Items[i].Cells[0].Text.Trim();
                        sSelected = dtgEmpArea.Items[i].Cells[1].Text.Trim();
                        cbox = (CheckBox)dtgEmpArea.Items[i].FindControl("chkSelect");
                        if (sSelected != "0")
                            cbox.Checked = true;
                        else cbox.Checked = false;
                    }
                }
                else
                {
                    // dt is still the new empty DataTable here, so binding removes any rows shown
                    // before.
                    dtgEmpArea.DataSource = dt;
                    dtgEmpArea.DataBind();
                }

            }
            catch (Exception ex)
            {
                // On failure the grid keeps whatever it last showed, and the error text is
                // displayed.
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Exists, ex.Message, true);
            }
        }
        #endregion
        protected void cmdBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("EmpManagement.aspx");
        }
    }
}
