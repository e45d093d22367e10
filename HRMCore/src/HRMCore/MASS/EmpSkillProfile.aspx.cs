/*
 * Shows and edits one employee's skill profile for a chosen assessment year and round. The Year
 * and round dropdowns fill the employee list through clsEmpskillProfile.SearchEmplist. Picking an
 * employee loads company, department and section labels and the area list, then bindDataGrid
 * queries that employee's skill rows using the search filters. Each row gets a checklist link
 * wired to client script, cmdSave writes editable rows back row by row, and cmdComplete records
 * the employee's status. The chosen employee is kept in txtEmp, and the sort expression in the
 * grid's SortExpression attribute, so both survive postbacks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Globalization;

using Framework.Com;
using HRMCore.Com;
using Framework.Class;
using AjaxControlToolkit;


namespace HRMCore.MASS
{
    public partial class EmpSkillProfile : PageCom
    {
        /// <summary>
        /// Sort helper shared by both bind methods, the header images in dtgList_ItemDataBound and
        /// dtgList_SortCommand; the expression it uses is read from
        /// dtgList.Attributes["SortExpression"].
        /// </summary>
        GridSort cl = new GridSort();

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!Page.IsPostBack)
            {
                // Defaults the year cascading dropdown to the current year as four digits on first
                // load only.
                ccdYear.SelectedValue = DateTime.Today.ToString("yyyy").ToString();
                string _id = Request.Params["Value"] == null ? sEmpID : Request.Params["Value"].ToString();
                

                // Starts with no sort, so dtgList_ItemDataBound draws no sort images until a
                // column is clicked.
                dtgList.Attributes.Add("SortExpression", "");
                // Binding an empty table shows an empty grid until a search or the query-string
                // path fills it.
                DataTable dt = new DataTable();
                dtgList.DataSource = dt;
                dtgList.DataBind();

                // Entry from another page: both Year and No must be in the query string to preload
                // the search; otherwise the page waits for the user to choose.
                if (Request.Params["Year"] != null)
                {
                    if (Request.Params["No"] != null)
                    {
                        // Year is passed through SafeDataInteger before use, while No is used as
                        // given.
                        string sYear = clsCommon.SafeDataInteger(Request.Params["Year"]).ToString();
                        string sNo = Request.Params["No"].ToString();

                        txtEmp.Text = Mession.SearchEmpID;
                        ccdYear.SelectedValue = sYear;
                        ccdNo.SelectedValue = sNo;
                        

                        // Fills the employee list for the preset year and round so the session's
                        // employee can be selected in it.
                        dt = clsEmpskillProfile.SearchEmplist(sYear, sNo,Mession.GlbEmpIDUserID,Mession.GlbUserID);
                        clsCommon.LoadDropDownListControl(cboEmpList, dt, "EmployeeID", "FullName", true);
                        cboEmpList.SelectedValue = txtEmp.Text;

                        DataRow drInfo = clsEmpskillProfile.EmpInfo(txtEmp.Text);
                        lblCompany.Text = drInfo["CompanyName"].ToString();
                        lblDepartment.Text = drInfo["DeptName"].ToString();
                        lblSection.Text = drInfo["SectionName"].ToString();
                        string _SectionID = drInfo["SectionID"].ToString();
                        // The area list is rebuilt only when the employee has a section; with none
                        // it keeps its previous items.
                        if (_SectionID != "")
                        { clsUtil.CreateDropDown(cboAreaID, "tblLS_Area", "AreaID as ID, AreaName as Name", " and SectionID = " + _SectionID, "", true); }

                        // Loads all of this employee's skills with every search filter left blank.
                        bindDataGridPost(sYear, sNo, txtEmp.Text);
                    }
                }

            }

            // Runs on every request, after any binding, so users whose role is not 2 never see
            // Save or Complete even if binding enabled them.
            if (UserRoles != 2) { cmdSave.Visible = false; cmdComplete.Visible = false; }
            if (!PageEditAccess) { }
        }


        /// <summary>
        /// Binds the grid for the query-string entry path; always starts at the first page and
        /// ignores the on-page filters.
        /// </summary>
        private void bindDataGridPost(string Year, string No, string EmpID)
        {
            try
            {

                DataTable dt = clsEmpskillProfile.SearchSkillProfile(Year, No, "", "", "", "", "", "", "", "", "", EmpID, Mession.GlbUserID);

                dtgList.CurrentPageIndex = 0;
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;
                cl.DisplaySortedData(dt, dtgList, dtgList.Attributes["SortExpression"]);
                //FIX COLUMN 

                if (UserRoles < 3) { dtgList.Columns[18].Visible = false; dtgList.Columns[19].Visible = false; }

                // DataGrid.Items holds only the rows of the current page, so links and button
                // state are set for that page alone.
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    LinkButton btnChecklist = (LinkButton)dtgList.Items[i].FindControl("lnkCheckList");
                    TextBox txtCurrect = (TextBox)dtgList.Items[i].FindControl("txtCurrent");

                    // Hidden cells 0 to 5 carry the assessment ID, the complete flag, employee ID,
                    // skill ID, gap number and the stamp flag; an empty bound cell reads as
                    // "&nbsp;", which JsArg then quotes as text.
                    string AssID = dtgList.Items[i].Cells[0].Text.Trim();

                    string IsComplete = dtgList.Items[i].Cells[1].Text.Trim();
                    string EmployeeID = dtgList.Items[i].Cells[2].Text.Trim();
                    string SkillID = dtgList.Items[i].Cells[3].Text.Trim();
                    string GapNumber = dtgList.Items[i].Cells[4].Text.Trim();

                    // A stamped (completed) row is read-only, as in bindDataGrid.
                    if (dtgList.Items[i].Cells[5].Text.Trim() == "1") IsComplete = "false";

                    // Editable only when the flag is "1", the row is not stamped and the user has
                    // role 2; e.g. flag "1", stamp "0", role 2 gives "true", while stamp "1" gives
                    // "false".
                    if (IsComplete == "1")
                        IsComplete = "true";
                    else
                        IsComplete = "false";


                    if (UserRoles != 2) IsComplete = "false";


                    string lblCurrectClientID = txtCurrect.ClientID.ToString();
                    // IsComplete goes in unquoted as a JavaScript boolean, the client ID in single
                    // quotes, and all other values through JsArg; the handler's return value
                    // decides whether the link posts back.
                    btnChecklist.Attributes.Add("Onclick", "return OpenWindowChecklist(" + JsArg(GapNumber) + "," + JsArg(SkillID) + "," + IsComplete + ", '" + lblCurrectClientID + "'," + JsArg(txtCurrect.Text) + "," + JsArg(EmpID) + "," + JsArg(EmployeeID) + "," + JsArg(AssID) + ");");


                    // Set inside the loop, so Save ends up following the last row on the page;
                    // with no rows it keeps its earlier state.
                    if (IsComplete == "true") cmdSave.Enabled = true; else { cmdSave.Enabled = false; }


                }

                // An empty result shows a hint message rather than an error; any exception during
                // the query or binding is shown by its message.
                if (dt.Rows.Count == 0) {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.ValueNotExist, "Maybe employee not set Area. Please check again!");
                }
                
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ValueNotExist, ex.Message);
            }

        }



        /// <summary>
        /// Binds the grid from the search controls for the selected employee; bln true resets to
        /// page 1 (new search), false keeps the current page (paging and sorting).
        /// </summary>
        private void bindDataGrid(bool bln)
        {
            try
            {
                // txtCurrect here is the page's search textbox; inside the loop below, the same
                // name is the row's txtCurrent control.
                DataTable dt = clsEmpskillProfile.SearchSkillProfile(
                                                                                    cboYear.SelectedValue,
                                                                                    cboNo.SelectedValue,
                                                                                    cboAreaID.SelectedValue,
                                                                                    cboSkillA.SelectedValue,
                                                                                    cboSkillB.SelectedValue,
                                                                                    cboSkillC.SelectedValue,
                                                                                    cboSkillD.SelectedValue,
                                                                                    txtGap.Text,
                                                                                    txtStart.Text,
                                                                                    txtCurrect.Text,
                                                                                    txtTarget.Text,
                                                                                    cboEmpList.SelectedValue,
                                                                                    Mession.GlbUserID   
                                                                                                        );

                if (bln)
                {
                    dtgList.CurrentPageIndex = 0;
                }

                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;
                cl.DisplaySortedData(dt, dtgList, dtgList.Attributes["SortExpression"]);
                //FIX COLUMN 
                if (UserRoles < 3) { dtgList.Columns[18].Visible = false; dtgList.Columns[19].Visible = false; }

                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    LinkButton btnChecklist = (LinkButton)dtgList.Items[i].FindControl("lnkCheckList");
                    TextBox txtCurrect = (TextBox)dtgList.Items[i].FindControl("txtCurrent");

                    string AssID = dtgList.Items[i].Cells[0].Text.Trim();

                    string IsComplete = dtgList.Items[i].Cells[1].Text.Trim();
                    string EmployeeID = "";
                    string SkillID = dtgList.Items[i].Cells[3].Text.Trim();
                    string GapNumber = dtgList.Items[i].Cells[4].Text.Trim();

                    // Stamp flag "1" makes the row read-only regardless of its complete flag.
                    string Stampsx = dtgList.Items[i].Cells[5].Text.Trim();

                    if (Stampsx == "1") {
                        IsComplete = "false";
                    }

                    if (IsComplete == "1")
                        IsComplete = "true";
                    else
                        IsComplete = "false";


                    if (UserRoles != 2) IsComplete = "false";


                    string lblCurrectClientID = txtCurrect.ClientID.ToString();
                    // Passes the selected employee from cboEmpList and the assessment ID; numbers
                    // go in raw, other text is quoted by JsArg.
                    string clickCheck = "return OpenWindowChecklist(" + JsArg(GapNumber) + "," + JsArg(SkillID) + "," + IsComplete + ", '" + lblCurrectClientID + "'," + JsArg(txtCurrect.Text) + "," + JsArg(cboEmpList.SelectedValue) + "," + JsArg(AssID) + ");";
                    btnChecklist.Attributes.Add("onclick", clickCheck);


                    // Save and Complete are both set per row, so their final state follows the
                    // last row on the page.
                    if (IsComplete == "true")
                    {
                        cmdSave.Enabled = true;
                        cmdComplete.Enabled = true;
                    }
                    else
                    {
                        cmdSave.Enabled = false;
                        cmdComplete.Enabled = false;
                    }
                }


                if (dt.Rows.Count == 0)
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.ValueNotExist, "Maybe employee not set Area. Please check again!");
                }

            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ValueNotExist, ex.Message);


            }

        }

        /// <summary>
        /// Formats a value as a JavaScript argument: text that parses as an invariant-culture
        /// number (sign, decimal point and exponent allowed, no thousands separator) is emitted
        /// raw, e.g. "12.5" becomes 12.5; anything else, such as "A1" or "1,000", is escaped and
        /// wrapped in double quotes, and null becomes "".
        /// </summary>
        private static string JsArg(string value)
        {
            decimal number;
            if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return value;
            return HttpUtility.JavaScriptStringEncode(value ?? "", true);
        }

        /// <summary>
        /// Changing the year clears the grid and reloads employees only when both year and round
        /// are chosen; otherwise the employee list is loaded from an empty table.
        /// </summary>
        protected void cboYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            DataTable dt = new DataTable();
            if (cboYear.SelectedValue != "" && cboNo.SelectedValue != "")
            {
                dtgList.DataSource = dt;
                dtgList.DataBind();

                dt = clsEmpskillProfile.SearchEmplist(cboYear.SelectedValue, cboNo.SelectedValue,Mession.GlbEmpIDUserID,Mession.GlbUserID);
                clsCommon.LoadDropDownListControl(cboEmpList, dt, "EmployeeID", "FullName", true);
                // Re-selects the employee held in txtEmp, keeping the choice when the round
                // changes and the new round still lists the employee.
                if (cboEmpList.Items.FindByValue(txtEmp.Text) != null) cboEmpList.SelectedValue = txtEmp.Text;
            }
            else
            {
                clsCommon.LoadDropDownListControl(cboEmpList, dt, "EmployeeID", "FullName", true);
            }
        }

        /// <summary>
        /// Same steps as the year handler, used for round changes and as the fallback when no
        /// employee is selected.
        /// </summary>
        protected void cboNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            if (cboYear.SelectedValue != "" && cboNo.SelectedValue != "")
            {
                dtgList.DataSource = dt;
                dtgList.DataBind();

                dt = clsEmpskillProfile.SearchEmplist(cboYear.SelectedValue, cboNo.SelectedValue, Mession.GlbEmpIDUserID, Mession.GlbUserID);
                clsCommon.LoadDropDownListControl(cboEmpList, dt, "EmployeeID", "FullName", true);
                if (cboEmpList.Items.FindByValue(txtEmp.Text) != null) cboEmpList.SelectedValue = txtEmp.Text;
            }
            else
            {
                clsCommon.LoadDropDownListControl(cboEmpList, dt, "EmployeeID", "FullName", true);
            }
        }

        /// <summary>
        /// Clears any earlier message, stores the chosen employee in txtEmp for later re-selection,
        /// loads the employee's details, and runs a fresh search from page 1.
        /// </summary>
        protected void cboEmpList_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            if (cboEmpList.SelectedValue != "")
            {
                DataRow drInfo = clsEmpskillProfile.EmpInfo(cboEmpList.SelectedValue);
                txtEmp.Text = cboEmpList.SelectedValue;
                lblCompany.Text = drInfo["CompanyName"].ToString();
                lblDepartment.Text = drInfo["DeptName"].ToString();
                lblSection.Text = drInfo["SectionName"].ToString();
                string _SectionID = drInfo["SectionID"].ToString();
                if (_SectionID != "")
                { clsUtil.CreateDropDown(cboAreaID, "tblLS_Area", "AreaID as ID, AreaName as Name", " and SectionID = " + _SectionID, "", true); }

                bindDataGrid(true);
            }
            else
            {
                // The sender and event args are unused by that handler, so nulls are accepted.
                cboNo_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// Searching needs a selected employee; without one it only reloads the employee list.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            if (cboEmpList.SelectedValue != "")
            {
                lblMessage.Text = "";             
                bindDataGrid(true);
            }
            else
            {
                cboNo_SelectedIndexChanged(null, null);
            }
        }
        protected void btnReset_Click(object sender, EventArgs e)
        {
            // Redirects without a query string, so the next load starts blank and skips the preset
            // path.
            Response.Redirect("EmpSkillProfile.aspx");
        }
        /// <summary>
        /// Writes back Start, Current and Target for each row on the current page that passes the
        /// same editable test the grid uses.
        /// </summary>
        protected void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                // write back
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    TextBox txtStart = (TextBox)dtgList.Items[i].FindControl("txtStart");
                    TextBox txtCurrect = (TextBox)dtgList.Items[i].FindControl("txtCurrent");
                    TextBox txtTarget = (TextBox)dtgList.Items[i].FindControl("txtTarget");

                    string AssID = dtgList.Items[i].Cells[0].Text.Trim();
                    string IsComplete = dtgList.Items[i].Cells[1].Text.Trim();
                    string EmployeeID = dtgList.Items[i].Cells[2].Text.Trim();
                    string SkillID = dtgList.Items[i].Cells[3].Text.Trim();

                    // A stamped (completed) row is read-only, as the grid shows it.
                    if (dtgList.Items[i].Cells[5].Text.Trim() == "1") IsComplete = "false";

                    if (IsComplete == "1")
                        IsComplete = "true";
                    else
                        IsComplete = "false";


                    if (UserRoles != 2) IsComplete = "false";


                    if (IsComplete == "true")
                    {

                        // One stored procedure call per editable row; an exception stops the loop,
                        // leaving rows before it already written, and shows the message.
                        using (SqlCommand cmd = new SqlCommand("spfrmASS_EmpSkillProfile"))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@Activity", "UpdateEmpSkill");
                            cmd.Parameters.AddWithValue("@AssID", AssID);
                            cmd.Parameters.AddWithValue("@EmployeeID", EmployeeID);
                            cmd.Parameters.AddWithValue("@SkillID", SkillID);
                            cmd.Parameters.AddWithValue("@Start",txtStart.Text);
                            cmd.Parameters.AddWithValue("@Current", txtCurrect.Text);
                            cmd.Parameters.AddWithValue("@Target", txtTarget.Text);
                            cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                            clsDB.ExecuteScalar(cmd);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ValueNotExist, ex.Message);
            }
        }

        /// <summary>
        /// Marks the assessment status using the assessment and employee IDs from the first grid
        /// row only; an empty grid shows a message with no text.
        /// </summary>
        protected void cmdComplete_Click(object sender, EventArgs e)
        {
            if (dtgList.Items.Count > 0)
            {
                string AssID = dtgList.Items[0].Cells[0].Text.Trim();
                string EmployeeID = dtgList.Items[0].Cells[2].Text.Trim();

                using (SqlCommand cmd = new SqlCommand("spfrmASS_AssessEmp"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "SaveEmpStatus");
                    cmd.Parameters.AddWithValue("@AssID", AssID);
                    cmd.Parameters.AddWithValue("@EmployeeID", EmployeeID);
                    cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                    clsDB.ExecuteScalar(cmd);
                }

            }
            else
            {
               clsUtil.ShowMsgBox(this, clsSysParam.Msg.ValueNotExist, "");
            }
        }

        protected void dtgList_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            
        }

        /// <summary>
        /// Sets the new page before rebinding with false so bindDataGrid keeps it.
        /// </summary>
        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }

        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Sort images go only on the header row, and only once a sort expression has been set.
            if (e.Item.ItemType == ListItemType.Header)
            {
                if (dtgList.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
            }

        }


        /// <summary>
        /// Stores the new expression from the clicked column in the grid's attribute, then rebinds
        /// on the current page with that sort.
        /// </summary>
        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);

        }
    }

}
