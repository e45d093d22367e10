/*
 * Shows and edits one employee's skill profile for an assessment year and number. On the first
 * load, the Value request parameter, or sEmpID when it is absent, is decrypted into an assessment
 * id and an employee id. The assessment's Year and No then preselect the cascading lists and load
 * the employee list, the employee's company labels, the area list and the first grid. Later
 * employee changes and searches rebind through bindDataGrid from the filter controls, and every
 * bind ends in SetRows, which wires each row's checklist link and the Save button. cmdSave_Click
 * writes each editable row back and rebinds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using HRMCore.Com;
using Framework.Com;
using Framework.Class;
using AjaxPro;
using System.Data.SqlClient;

using NORLELIOToolWeb.Encrypt;
namespace HRMCore.MASS
{
    public partial class EmpSkillProfile_Online : PageComNotPer
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string Year = "";
            string No = "";
            string EmpID = "";
            if (!Page.IsPostBack)
            {
                string strValue = (Request.Params["Value"] == null) ? sEmpID : Request.Params["Value"].ToString();
                if (strValue.Trim() != "")
                {
                    string strDecrypt = Encryption.Decrypt(strValue);
                    // The decrypted text must hold at least two '&'-separated parts. For example,
                    // "12&E001" gives assessment id "12" and employee "E001". With only one part,
                    // reading arrParams[1] throws.
                    string[] arrParams = strDecrypt.Split('&');
                    string strAssID = arrParams[0];
                    EmpID = arrParams[1];
                    Year = "";
                    No = "";
                    using (SqlCommand cmd = new SqlCommand("spfrmASS_Assessment"))
                    {
                        DataTable dt = new DataTable();
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Activity", "GetDataByID");
                        cmd.Parameters.AddWithValue("@AssID", strAssID);
                        dt = clsCommon.GetData(cmd);
                        // With no matching assessment, Year and No stay empty strings.
                        if (dt.Rows.Count > 0)
                        {
                            Year = dt.Rows[0]["Year"].ToString();
                            No = dt.Rows[0]["No"].ToString();
                        }
                    }
                }
                // The grid is first bound to an empty table, so it shows no rows until the profile
                // is loaded.
                DataTable dt1 = new DataTable();
                dtgList.DataSource = dt1;
                dtgList.DataBind();

                // Year and No start as empty strings and are never null, so this block runs on
                // every first load, also when no Value was given.
                if (Year != null)
                {
                    if (No != null)
                    {
                        string strYear = clsCommon.SafeDataInteger(Year).ToString();
                        string strNo = No.ToString();
                        txtEmp.Text = EmpID;
                        ccdYear.SelectedValue = strYear;
                        ccdNo.SelectedValue = strNo;
                        dt1 = clsEmpskillProfile.SearchEmplist(strYear, strNo, "", Mession.GlbUserID);
                        clsCommon.LoadDropDownListControl(cboEmpList, dt1, "EmployeeID", "FullName", true);
                        // The employee from the link must be in the list loaded for that year and
                        // number, since DropDownList throws on a value it does not contain.
                        cboEmpList.SelectedValue = txtEmp.Text;

                        DataRow dr;
                        dr = clsEmpskillProfile.EmpInfo(txtEmp.Text);
                        lblCompany.Text = dr["CompanyName"].ToString();
                        lblDepartment.Text = dr["DeptName"].ToString();
                        lblSection.Text = dr["SectionName"].ToString();

                        string strsectionid = dr["SectionID"].ToString();
                        // The area list is filtered by the employee's section and is rebuilt only
                        // when the section is known.
                        if (strsectionid != "")
                        {
                            clsUtil.CreateDropDown(cboAreaID, "tblLS_Area", "AreaID as ID, AreaName as Name", " and SectionID = " + strsectionid, "", true);
                        }
                        bindDataGridPost(strYear, strNo, txtEmp.Text);
                    }
                }
                lblYear.Text = Year.ToString();
                lblNo.Text = No.ToString();
                // A selected item in cboEmpList is needed here, and the label takes its text.
                lblFullName.Text = cboEmpList.SelectedItem.ToString();
            }
            // Runs on every request, postbacks included, and sets the employee list back to the
            // employee held in txtEmp.
            if (((Year != null) && (No != null)))
            {
                cboEmpList.SelectedValue = txtEmp.Text;
            }
            // Only role 2 sees Save. SetRows and cmdSave_Click apply the same role test per row.
            if (UserRoles != 2)
            {
                cmdSave.Visible = false;
            }
        }

        [AjaxMethod]
        private void bindDataGridPost(string Year, string No, string EmpID)
        {
            DataTable dt;

            try
            {
                // The whole profile of the employee of the link, as EmpSkillProfile loads it.
                dt = clsEmpskillProfile.SearchSkillProfile(Year, No, "", "", "", "", "", "", "", "", "", EmpID, Mession.GlbUserID);
                // Always starts on the first page. An empty result shows the same area hint as
                // bindDataGrid.
                dtgList.CurrentPageIndex = 0;
                dtgList.DataSource = dt;
                dtgList.DataBind();
                SetRows();
                if (dt.Rows.Count == 0)
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.ValueNotExist, "Maybe employee not set Area. Please check again!");
            }
            catch (Exception ex)
            {
                //Show loi
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.SaveUnSucc, ex.Message, true);
            }

        }

        private void bindDataGrid(bool bln)
        {
            DataTable dt;

            try
            {
                // The filters of the page; the one skill list filters on the assessed (level 4) skill.
                dt = clsEmpskillProfile.SearchSkillProfile(cboYear.SelectedValue, cboNo.SelectedValue, cboAreaID.SelectedValue,
                    "", "", "", cboSkill.SelectedValue, txtGap.Text, txtStart.Text, txtCurrect.Text, txtTarget.Text,
                    txtEmp.Text, Mession.GlbUserID);
                // With bln true, the grid starts on the first page, as after a new search or an
                // employee change. Otherwise the current page is kept.
                if (bln) dtgList.CurrentPageIndex = 0;
                dtgList.DataSource = dt;
                dtgList.DataBind();
                // SetRows must run after DataBind because it reads the bound cells and templated
                // controls of each item.
                SetRows();
                if (dt.Rows.Count == 0)
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.ValueNotExist, "Maybe employee not set Area. Please check again!");
            }
            catch (Exception ex)
            {
                //Show loi
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.SaveUnSucc, ex.Message, true);
            }

        }

        /// <summary>
        /// As in EmpSkillProfile: a row is editable for role 2 while its period is open (cell 1 "1") and its
        /// employee is not complete (cell 6 "1" locks it); the checklist link opens the row's skill; Save
        /// follows the rows.
        /// </summary>
        private void SetRows()
        {
            for (int i = 0; i < dtgList.Items.Count; i++)
            {
                LinkButton btnChecklist = (LinkButton)dtgList.Items[i].FindControl("lnkCheckList");
                TextBox txtCurrent = (TextBox)dtgList.Items[i].FindControl("txtCurrent");
                // Cells by position: 0 assessment id, 1 open flag, 2 employee, 4 skill, 5 gap, 6
                // lock. Cell 3 is read only by cmdSave_Click.
                string AssID = dtgList.Items[i].Cells[0].Text.Trim();
                string IsComplete = dtgList.Items[i].Cells[1].Text.Trim();
                string EmployeeID = dtgList.Items[i].Cells[2].Text.Trim();
                string SkillID = dtgList.Items[i].Cells[4].Text.Trim();
                string GapNumber = dtgList.Items[i].Cells[5].Text.Trim();
                if (dtgList.Items[i].Cells[6].Text.Trim() == "1") IsComplete = "false";
                // For example, cell 1 "1", cell 6 "0" and role 2 give "true", while cell 6 "1" or
                // any other role gives "false". The result is written unquoted, as a JavaScript
                // boolean.
                IsComplete = (IsComplete == "1" && UserRoles == 2) ? "true" : "false";
                // Values pass through JsArg, so text becomes a quoted JavaScript string, while the
                // text box goes by its client id in single quotes.
                btnChecklist.Attributes.Add("onclick", "return OpenWindowChecklist(" + JsArg(GapNumber) + "," + JsArg(SkillID) + "," + IsComplete + ", '" + txtCurrent.ClientID + "'," + JsArg(txtCurrent.Text) + "," + JsArg(EmployeeID) + "," + JsArg(AssID) + ");");
                // Each row overwrites this, so the last row's result stays. With no rows, Save
                // keeps its earlier state.
                cmdSave.Enabled = IsComplete == "true";
            }
        }

        /// <summary>
        /// Numbers that parse under the invariant culture, such as "3" or "2.5", are returned as
        /// they are, as JavaScript number literals. Anything else, such as "1,5" or "A01", is
        /// JavaScript-encoded inside double quotes, and null becomes an empty quoted string.
        /// </summary>
        private static string JsArg(string value)
        {
            decimal number;
            if (decimal.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
                return value;
            return HttpUtility.JavaScriptStringEncode(value ?? "", true);
        }

        protected void cboYear_SelectedIndexChanged(object sender, EventArgs e)
        {

            DataTable dt = new DataTable();
            // An employee list needs both a year and a number. When either is blank, the list is
            // loaded from an empty table, which clears it.
            if (cboYear.SelectedValue != "" && cboNo.SelectedValue != "")
            {

                dt = clsEmpskillProfile.SearchEmplist(cboYear.SelectedValue, cboNo.SelectedValue, "", Mession.GlbUserID);
                clsCommon.LoadDropDownListControl(cboEmpList, dt, "EmployeeID", "FullName", true);
            }
            else
                clsCommon.LoadDropDownListControl(cboEmpList, dt, "EmployeeID", "FullName", true);
            
        }
        protected void cboNo_SelectedIndexChanged(object sender, EventArgs e)
        {

            DataTable dt = new DataTable();
            // Same rule as the year change: both values are needed, or else the list is emptied.
            if (cboYear.SelectedValue != "" && cboNo.SelectedValue != "")
            {

                dt = clsEmpskillProfile.SearchEmplist(cboYear.SelectedValue, cboNo.SelectedValue, "", Mession.GlbUserID);
                clsCommon.LoadDropDownListControl(cboEmpList, dt, "EmployeeID", "FullName", true);
            }
            else
                clsCommon.LoadDropDownListControl(cboEmpList, dt, "EmployeeID", "FullName", true);
        }
        protected void cboEmpList_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            // The chosen employee becomes txtEmp, which Search, Save and the grid filter use.
            if (cboEmpList.SelectedValue != "")
            {
                DataRow dr;
                dr = clsEmpskillProfile.EmpInfo(cboEmpList.SelectedValue);
                txtEmp.Text = cboEmpList.SelectedValue;
                lblCompany.Text = dr["CompanyName"].ToString();
                lblDepartment.Text = dr["DeptName"].ToString();
                lblSection.Text = dr["SectionName"].ToString();


                string strsectionid = dr["SectionID"].ToString();
                if (strsectionid != "")
                {
                    clsUtil.CreateDropDown(cboAreaID, "tblLS_Area", "AreaID as ID, AreaName as Name", " and SectionID = " + strsectionid, "", true);
                }
                bindDataGrid(true);
            }
            else
            {
                // With no employee, only the labels are cleared, and txtEmp and the grid keep
                // their last values.
                lblCompany.Text = "";
                lblDepartment.Text = "";
                lblSection.Text = "";
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Search does nothing until an employee has been chosen.
            if (txtEmp.Text != "")
            {
                lblMessage.Text = "";
                bindDataGrid(true);
            }
        }
        protected void btnReset_Click(object sender, EventArgs e)
        {
            // Reset leaves this page for EmpSkillProfile.aspx instead of clearing the controls
            // here.
            Response.Redirect("EmpSkillProfile.aspx");
        }
        protected void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    TextBox txtStart = (TextBox)dtgList.Items[i].FindControl("txtStart");
                    TextBox txtCurrent = (TextBox)dtgList.Items[i].FindControl("txtCurrent");
                    TextBox txtTarget = (TextBox)dtgList.Items[i].FindControl("txtTarget");

                    string strAssID = dtgList.Items[i].Cells[0].Text.Trim();
                    string strIsRead = dtgList.Items[i].Cells[1].Text.Trim();
                    string strEmployeeID = dtgList.Items[i].Cells[2].Text.Trim();
                    string strAreaID = dtgList.Items[i].Cells[3].Text.Trim();
                    string strSkillID = dtgList.Items[i].Cells[4].Text.Trim();

                    // Here only cell 1 and the role decide, and cell 6, which SetRows also reads,
                    // is not checked.
                    if (strIsRead == "1")
                        strIsRead = "true";
                    else
                        strIsRead = "false";

                    if (UserRoles != 2)
                        strIsRead = "false";

                    if (strIsRead == "true")
                    {
                        // One procedure call runs per editable row. An exception stops the loop at
                        // that row and skips the rebind, and the catch shows the message.
                        using (SqlCommand cmd = new SqlCommand("spfrmASS_EmpSkillProfile"))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@Activity", "UpdateEmpSkill");
                            cmd.Parameters.AddWithValue("@AssID", strAssID);
                            cmd.Parameters.AddWithValue("@EmployeeID", strEmployeeID);
                            cmd.Parameters.AddWithValue("@AreaID", strAreaID);
                            cmd.Parameters.AddWithValue("@SkillID", strSkillID);
                            cmd.Parameters.AddWithValue("@Start", txtStart.Text);
                            cmd.Parameters.AddWithValue("@Current", txtCurrent.Text);
                            cmd.Parameters.AddWithValue("@Target", txtTarget.Text);
                            cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                            clsDB.ExecuteScalar(cmd);
                        }
                    }

                }

                // The grid is rebuilt from page one, so it shows the stored values and SetRows
                // runs again.
                if (txtEmp.Text != "")
                {
                    bindDataGrid(true);
                }
            }
            catch (Exception ex)
            {
                //Show loi
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.SaveUnSucc, ex.Message, true);
            }

        }
        protected void dtgList_ItemCommand(object source, DataGridCommandEventArgs e)
        {
        }
    }
}
