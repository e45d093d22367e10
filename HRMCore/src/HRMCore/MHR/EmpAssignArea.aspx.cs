/*
 * A page that shows one employee's details and lists the areas of that employee's section as a
 * checkbox grid. Page_Load takes the employee ID from the "Value" request parameter or from sEmpID
 * on every request. On the first request it fills the dropdowns and then loads the employee, and
 * loading the employee binds the area grid for the stored section. Saving writes the employee
 * record through the spfrmHR_Employee stored procedure, replaces the employee's area links with
 * the rows checked in the grid, and then reloads the page data. The text box txtSectionID holds
 * the section that is currently bound, so a change of section rebinds the grid only when the
 * section really differs.
 */
using System;
using System.Data;
using Framework.Com;
using System.Web.UI;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using HRMCore.Com;
using AjaxPro;
using AjaxControlToolkit;

namespace HRMCore.MHR
{
    public partial class EmpAssignArea : Framework.Class.PageComNotPer
    {
        /// <summary>
        /// Public inline-style strings that the page can read; Page_Load sets exactly one of the
        /// two to "Display: None" on each request.
        /// </summary>
        public string strStyle = "";
        public string strStyleTR = "";
        protected void Page_Load(object sender, EventArgs e)
        {
         
            // A UserRoles value of 3 or more hides the strStyle parts and shows the strStyleTR
            // parts, and 2 or less does the reverse; the save button below uses the same
            // threshold.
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
               
            // This runs on postbacks too, so every later method reads the employee ID from
            // txtEmployeeID rather than from the request.
            String strTemp = Request.Params["Value"] == null ? sEmpID : Request.Params["Value"].ToString();
            txtEmployeeID.Text = strTemp;
            // The dropdowns must be filled before doLoadData sets their SelectedValue. Both calls
            // run only on the first request, so a postback does not overwrite the user's edits.
            if (!Page.IsPostBack)
            {
                loadDropDown();
                doLoadData();
            }
            

            if (UserRoles > 2)
            {
                btnSave.Visible = true;
            } 
            else
                btnSave.Visible = false;
        }

        /// <summary>
        /// Binds the area grid for the given section and the current employee. If the section
        /// string is empty or either ID fails to parse as a long, it binds an empty table, which
        /// clears the grid. Any exception is shown in a message box and not rethrown.
        /// </summary>
        [AjaxMethod]
        private void bindDataGrid(String sSectionID)
        {
            try
            {
                DataTable dtbEmp = new DataTable();
                long lSectionID, lEmployeeID;
                if (sSectionID != "" && long.TryParse(sSectionID, out lSectionID) && long.TryParse(txtEmployeeID.Text.Trim(), out lEmployeeID))
                {
                    dtbEmp = clsCommon.GetData("spfrmHR_Employee @Activity ='EmpArea', @SectionID = " + lSectionID + ",@EmployeeID = " + lEmployeeID);
                    dtgEmpArea.DataSource = dtbEmp;
                    dtgEmpArea.DataBind();

                    CheckBox chkSelect = new CheckBox();
                    // After binding, each row's checkbox is set from the row's second cell. For
                    // example, a cell of "0" leaves the box unchecked, and "1" or any other text
                    // checks it. SaveEmp later sends the first cell as @AreaID, so the grid's
                    // column order matters here.
                    for (int i = 0; i < dtgEmpArea.Items.Count; i++)
                    {
                        string sCodeType = dtgEmpArea.Items[i].Cells[0].Text.Trim();
                        string iSetBoon = dtgEmpArea.Items[i].Cells[1].Text.Trim();

                        chkSelect = (CheckBox)dtgEmpArea.Items[i].FindControl("chkSelect");
                        if (iSetBoon != "0")
                            chkSelect.Checked = true;
                        else
                            chkSelect.Checked = false;
                    }
                }
                else
                {
                    dtgEmpArea.DataSource = dtbEmp;
                    dtgEmpArea.DataBind();
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.msgError, ex.Message, true);
            }
        }

        /// <summary>
        /// Fills the status, job title and job level lists from their views; each list maps its ID
        /// column to ID and its name column to Name.
        /// </summary>
        private void loadDropDown()
        {
            clsUtil.CreateDropDown(cboStatus, "vLS_Status",
                "StatusID as ID, StatusName as Name", "", true);

            clsUtil.CreateDropDown(cboJobTitleID, "vLS_JobTitle",
                "JobTitleID as ID, JobTitleName as Name", "JobTitleName", true);

            clsUtil.CreateDropDown(cboJobLevelID, "vLS_JobLevel",
                "JobLevelID as ID, JobLevelName as Name", "JobLevelName", true);
        }

        private void doCheckRole()
        {
        }

       private void doReset(bool blnIsAll)
        {
        }

        /// <summary>
        /// Loads the employee's first data row into the read-only header labels and the editable
        /// body inputs, then binds the area grid for the employee's section. It returns without
        /// changes when the ID is empty or not numeric, or when no row comes back.
        /// </summary>
        private void doLoadData()
        {
            if (txtEmployeeID.Text.Trim() == "") return;
            long lEmployeeID;
            if (!long.TryParse(txtEmployeeID.Text.Trim(), out lEmployeeID)) return;
            clsUtil.HideMsgBox(this);
            DataTable dtb = new DataTable();
            dtb = clsCommon.GetData("spfrmHR_Employee @Activity='GetDataByID', @EmployeeID=" + lEmployeeID);
            if (dtb == null) return;
            if (dtb.Rows.Count <= 0) return;

            DataRow dr = dtb.Rows[0];
            //Header

            lblCompanyName.Text = dr["CompanyName"].ToString();
            lblDeptName.Text = dr["DeptName"].ToString();
            lblSectionName.Text = dr["SectionName"].ToString();
            lblAreaName.Text = dr["AreaName"].ToString();
            lblEmployeeCode.Text = dr["EmployeeCode"].ToString();
            lblFullName.Text = dr["FullName"].ToString();
            lblJobTitleName.Text = dr["JobTitleName"].ToString();
            lblJobLevelName.Text = dr["JobLevelName"].ToString();
            lblDateOfBirth.Text = dr["DateOfBirth"].ToString();
            lblAddress.Text = dr["Address"].ToString();
            lblTelephone.Text = dr["Telephone"].ToString();
            lblStatus.Text = dr["StatusName"].ToString();

            // These set the selected company, department and section on the AjaxControlToolkit
            // cascading dropdown extenders from the row's IDs.
            ccd1.SelectedValue = dr["CompanyID"].ToString();
            ccd2.SelectedValue = dr["DeptID"].ToString();
            ccd3.SelectedValue = dr["SectionID"].ToString();
            txtArea.Text = dr["AreaName"].ToString();

            //Body
            
            txtEmployeeCode.Text = dr["EmployeeCode"].ToString();
            txtFullName.Text = dr["FullName"].ToString();
           
            cboJobTitleID.SelectedValue = dr["JobTitleID"].ToString();
            cboJobLevelID.SelectedValue = dr["JobLevelID"].ToString();
            txtDateOfBirth.Text = dr["DateOfBirth"].ToString();
            txtAddress.Text = dr["Address"].ToString();
            txtTelephone.Text = dr["Telephone"].ToString();
            txtEmail.Text = dr["Email"].ToString();
            // The status dropdown takes the EmployeeStatusID column, while lblStatus shows the
            // StatusName column.
            cboStatus.SelectedValue = dr["EmployeeStatusID"].ToString();
            // Save section id
            txtSectionID.Text = dr["SectionID"].ToString();
            // txtSectionID, set just above, records the section bound here;
            // cboSectionID_SelectedIndexChanged compares against it to avoid rebinding.
            bindDataGrid(dr["SectionID"].ToString());

        }

        /// <summary>
        /// Reloading after the save shows the stored values again. doLoadData also runs when
        /// SaveEmp reported a message or caught an error.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            SaveEmp();
            doLoadData();
        }

        private void SaveEmp()
        {
            try
            {
                string strResult = "";

                string str = txtFullName.Text;
                string strFirstName = "";
                string strLastName = "";
                // The last space-separated word becomes the last name and the rest the first name.
                // For example, "Anna Maria Smith" gives LastName "Smith" and FirstName "Anna
                // Maria"; a single word "Smith" gives an empty FirstName.
                string[] words = str.ToString().Split(' ');
                strLastName = words.GetValue(words.Length - 1).ToString().Trim();
                for (int i = 0; i < words.Length - 1; i++)
                    strFirstName = strFirstName + words.GetValue(i).ToString().Trim() + " ";

                // This removes the trailing space the loop appends; the guard covers the empty
                // first name of a one-word name.
                if (strFirstName.Length > 0)
                    strFirstName = strFirstName.Substring(0, strFirstName.Length - 1);

                using (SqlCommand command = new SqlCommand("spfrmHR_Employee"))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@Activity", "SaveInfo");
                    command.Parameters.AddWithValue("@EmployeeID", txtEmployeeID.Text);
                    command.Parameters.AddWithValue("@EmployeeCode", txtEmployeeCode.Text);
                    command.Parameters.AddWithValue("@FirstName", strFirstName);
                    command.Parameters.AddWithValue("@LastName", strLastName);
                    command.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                    command.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue);
                    // An empty selection for section, job title or job level is sent as DBNull
                    // instead of an empty string.
                    if (cboSectionID.SelectedValue == "")
                        command.Parameters.AddWithValue("@SectionID", DBNull.Value);
                    else command.Parameters.AddWithValue("@SectionID", cboSectionID.SelectedValue);
                    if (cboJobTitleID.SelectedValue == "")
                        command.Parameters.AddWithValue("@JobTitleID", DBNull.Value);
                    else command.Parameters.AddWithValue("@JobTitleID", cboJobTitleID.SelectedValue);
                    if (cboJobLevelID.SelectedValue == "")
                        command.Parameters.AddWithValue("@JobLevelID", DBNull.Value);
                    else command.Parameters.AddWithValue("@JobLevelID", cboJobLevelID.SelectedValue);
                    
                    command.Parameters.AddWithValue("@EmployeeStatusID", cboStatus.SelectedValue);
                    command.Parameters.AddWithValue("@DateOfBirth", txtDateOfBirth.Text);
                    command.Parameters.AddWithValue("@Address", txtAddress.Text);
                    command.Parameters.AddWithValue("@HomeAddress", txtAddress.Text);
                    command.Parameters.AddWithValue("@Telephone", txtTelephone.Text);
                    command.Parameters.AddWithValue("@Email", txtEmail.Text);
                    // @ReturnMess is a 500-character output parameter. ExecuteScalar's return
                    // value is ignored, and the outcome is read from this parameter after the
                    // call.
                    command.Parameters.Add("@ReturnMess", SqlDbType.NVarChar, 500, "ReturnMess");
                    command.Parameters["@ReturnMess"].Direction = ParameterDirection.Output;
                    clsDB.ExecuteScalar(command);
                    strResult = command.Parameters["@ReturnMess"].Value.ToString();
                }
                // An empty message means the save was accepted. Any other text is shown in
                // lblMessage, and the area links are left untouched.
                if (strResult == "")
                {                    
                    //Delete all
                    using (SqlCommand command = new SqlCommand("spfrmHR_Employee"))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        // Every area link for the employee is deleted first, so rows left
                        // unchecked end up removed. If a later insert throws, the catch shows the
                        // error, and only the links inserted before it remain.
                        command.Parameters.AddWithValue("@Activity", "DeleteAllEmpArea");
                        command.Parameters.AddWithValue("@EmployeeID", txtEmployeeID.Text);
                        clsDB.ExecuteScalar(command);
                    }
                    CheckBox chkSelect = new CheckBox();
                    for (int i = 0; i < dtgEmpArea.Items.Count; i++)
                    {
                        string sCodeType = dtgEmpArea.Items[i].Cells[0].Text.Trim();
                        string iSetBoon = dtgEmpArea.Items[i].Cells[1].Text.Trim();

                        chkSelect = (CheckBox)dtgEmpArea.Items[i].FindControl("chkSelect");
                        // Each checked row causes one SaveEmpArea call, using the area ID from the
                        // row's first cell.
                        if (chkSelect.Checked)
                        {
                            using (SqlCommand command = new SqlCommand("spfrmHR_Employee"))
                            {
                                command.CommandType = CommandType.StoredProcedure;
                                command.Parameters.AddWithValue("@Activity", "SaveEmpArea");
                                command.Parameters.AddWithValue("@EmployeeID", txtEmployeeID.Text);
                                command.Parameters.AddWithValue("@AreaID", sCodeType);
                                clsDB.ExecuteScalar(command);
                            }
                        }
                    }
                }
                else
                {
                    lblMessage.Text = strResult;
                }                
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.msgError, ex.Message, true);
            }
        }

        /// <summary>
        /// The grid is rebound only when the chosen section differs from the one recorded in
        /// txtSectionID, and the new section is then recorded.
        /// </summary>
        protected void cboSectionID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSectionID.SelectedValue != txtSectionID.Text)
            {
                bindDataGrid(cboSectionID.SelectedValue);
                txtSectionID.Text = cboSectionID.SelectedValue;
            }
        }

        protected void cmdBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("EmpManagement.aspx");
        }
    }
}
