/*
 * Searches employee training records through the spfrmTR_EmployeeTraining stored procedure and
 * shows them in a paged, sortable grid. Page_Load applies role rules on every request.
 * Administrators are sent away. User and Manager get open filters. Any other role has its own
 * employee code and name locked in, and the company, department and section columns hidden.
 * bindDataGrid(true) runs the query, caches the table in Mession.SearchData and returns to page 0.
 * Paging and sorting call bindDataGrid(false), which only re-renders the cached table, so a query
 * must already have run in the session.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Framework.Class;
using HRMCore.Com;
using Framework.Com;
using HRMCore.Class.HR;
using HRMCore.Include;
using Framework.Controls;
using AjaxControlToolkit;

namespace HRMCore.ELNEBEX
{
    public class EmployeeTrainingInfomation : PageCom
    {
        /// <summary>
        /// Shared by the sort handler, the header binding and bindDataGrid; the current sort
        /// expression itself is kept in dtgList.Attributes["SortExpression"], not in this object.
        /// </summary>
        private GridSort cl = new GridSort();

        /// <summary>
        /// Positions in dtgList.Columns that Page_Load hides or resizes; they must follow the
        /// column order declared in the page markup.
        /// </summary>
        const int colCompany = 3;
        const int colDept = 4;
        const int colSection = 5;
        const int colEmpCode = 6;
        const int colYear = 8;
        const int colTrainingCost = 11;
        const int colDuration = 12;
        const int colResult = 13;

        protected PageLinks PageLinks;
        protected TableField_top TableField_top1;
        protected TextBox txtID;
        protected TextBox txtEmployeeMaster;
        protected TextBox txtLegalName;
        protected DropDownList cboCompanyID;
        protected DropDownList cboDeptID;
        protected DropDownList cboSectionID;
        protected DropDownList cboAreaID;
        protected TextBox txtYear;
        protected TextBox txtFromDate;
        protected TextBox txtToDate;
        protected DropDownList cboCourseID;
        protected TextBox txtCourseDesc;
        protected TableField_bottom TableField_bottom1;
        protected CascadingDropDown ccdCompanyID;
        protected CascadingDropDown ccdDeptID;
        protected CascadingDropDown ccdSectionID;
        protected CascadingDropDown ccdAreaID;
        protected CascadingDropDown ccdCourse;
        protected Label lblMessage;
        protected Button btnSearch;
        protected Button btnReset;
        protected ColumnList ColumnList1;
        protected DataGrid dtgList;

        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new index is set before rebinding so DisplaySortedData renders the requested
            // page from the cached table without querying again.
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }

        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                // Draws the sort-direction marker in the header row for the column named by the
                // stored sort expression.
                if (dtgList.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
            }
        }

        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // GetSortExpression works out the new expression from the grid and the clicked column;
            // storing it on the grid lets later binds, including paging, keep the same order.
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Loaded on every request, though only the restricted-role branch below reads it.
            clsEmpInfo emp = clsUtil.GetEmpInfo(sEmpID);
            // hien thi theo quyen
            switch (UserRoles)
            {
                case (int)clsCommon.UserRoles.Administrator:
                    // Response.Redirect(string) ends the response, so nothing after this runs for
                    // administrators.
                    Response.Redirect("../Default.aspx");
                    break;
                // These roles keep every filter editable and every column visible.
                case (int)clsCommon.UserRoles.User:
                case (int)clsCommon.UserRoles.Manager:
                    break;
                default:
                    // This branch runs on postbacks too, so the lock and the employee's own code
                    // and name are reapplied each time and overwrite anything posted back.
                    ccdCompanyID.Enabled = false;
                    ccdDeptID.Enabled = false;
                    ccdSectionID.Enabled = false;

                    cboCompanyID.Enabled = false;
                    cboDeptID.Enabled = false;
                    cboSectionID.Enabled = false;
                    txtEmployeeMaster.Enabled = false;
                    txtLegalName.Enabled = false;
                    txtEmployeeMaster.Text = emp.EmployeeMaster;
                    txtLegalName.Text = emp.FullName;
                    
                    // an cot
                    dtgList.Columns[colCompany].Visible = false;
                    dtgList.Columns[colDept].Visible = false;
                    dtgList.Columns[colSection].Visible = false;

                    // After the three organisation columns are hidden, the remaining columns get
                    // fixed pixel widths.
                    dtgList.Columns[colEmpCode].ItemStyle.Width = Unit.Pixel(100);
                    dtgList.Columns[colYear].ItemStyle.Width = Unit.Pixel(100);
                    dtgList.Columns[colTrainingCost].ItemStyle.Width = Unit.Pixel(100);
                    dtgList.Columns[colDuration].ItemStyle.Width = Unit.Pixel(150);
                    dtgList.Columns[colResult].ItemStyle.Width = Unit.Pixel(100);
                    break;
            }

            // Defaults are set only on the first request, so postbacks keep the user's filters;
            // the range runs from 1 January of the current year to today, as dd/MM/yyyy.
            if (!Page.IsPostBack)
            {
                txtYear.Text = DateTime.Today.Year.ToString();
                txtFromDate.Text = "01/01/" + DateTime.Today.Year.ToString();
                txtToDate.Text = DateTime.Today.ToString("dd/MM/yyyy");

                bindDataGrid(true);
            }
            
        }

        /// <summary>
        /// Clears every control, then restores the same year and date defaults as the first load.
        /// The CascadingDropDown extenders hold their own SelectedValue, so they are cleared
        /// separately. blnIsAll also clears the message label.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            ccdCompanyID.SelectedValue = "";
            ccdDeptID.SelectedValue = "";
            ccdSectionID.SelectedValue = "";
            ccdAreaID.SelectedValue = "";
            ccdCourse.SelectedValue = "";
            txtYear.Text = DateTime.Today.Year.ToString();
            txtFromDate.Text = "01/01/" + DateTime.Today.Year.ToString();
            txtToDate.Text = DateTime.Today.ToString("dd/MM/yyyy");

            if (blnIsAll) lblMessage.Text = "";
        }

        private String doValidate()
        {
            string funcResult = "";

            if (txtYear.Text == "")
                funcResult += " Year;";

            if (txtFromDate.Text == "")
                funcResult += " From date;";

            if (txtToDate.Text == "")
                funcResult += " To date;";

            if (funcResult != "")
                funcResult = clsUtil.GetMessage(clsSysParam.Msg.Msg_04).Replace("@text@", funcResult);

            // The order check needs both dates, so it is skipped when either is blank; that case
            // is already reported above.
            if (txtFromDate.Text != "" && txtToDate.Text != "")
            {
                DateTime dFromDate = clsUtil.GetDate(txtFromDate.Text);
                DateTime dToDate = clsUtil.GetDate(txtToDate.Text);

                if (dFromDate > dToDate)
                    funcResult = funcResult + "<br> [From date] must less than [To date];";
            }
            return funcResult;
        }

        /// <summary>
        /// bln true queries the database with the current filters; false reuses the cached table.
        /// Any exception is shown in a message box and the grid is left as it was.
        /// </summary>
        protected void bindDataGrid(bool bln)
        {
            try
            {
                DataTable dt;
                if (bln)
                {
                    using (SqlCommand myCmd = new SqlCommand("[spfrmTR_EmployeeTraining]"))
                    {
                        myCmd.CommandType = CommandType.StoredProcedure;
                        // Every filter is sent as the raw control text or selected value, with
                        // empty strings for unset filters; the stored procedure decides how they
                        // are matched. @UserID comes from the session.
                        myCmd.Parameters.AddWithValue("@Activity", "GetData");
                        myCmd.Parameters.AddWithValue("@EmployeeCode", txtEmployeeMaster.Text);
                        myCmd.Parameters.AddWithValue("@FullName", txtLegalName.Text);

                        myCmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                        myCmd.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue);
                        myCmd.Parameters.AddWithValue("@SectionID", cboSectionID.SelectedValue);
                        myCmd.Parameters.AddWithValue("@AreaID", cboAreaID.SelectedValue);

                        myCmd.Parameters.AddWithValue("@FromDate", txtFromDate.Text);
                        myCmd.Parameters.AddWithValue("@ToDate", txtToDate.Text);
                        myCmd.Parameters.AddWithValue("@Year", txtYear.Text);
                        myCmd.Parameters.AddWithValue("@CourseID", cboCourseID.SelectedValue);
                        myCmd.Parameters.AddWithValue("@CourseDesc", txtCourseDesc.Text);
                        myCmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);

                        dt = clsCommon.GetData(myCmd);
                    }
                    // Save Date
                    Mession.SearchData = dt;
                    // A new result set may have fewer pages than the old one, so paging restarts
                    // at the first page.
                    dtgList.CurrentPageIndex = 0;
                }
                // Both paths read the table back from the session, so paging and sorting always
                // work on the last query's rows.
                dt = Mession.SearchData;
                // The page size comes from ColumnList1, and the row count is handed back to it for
                // display.
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;
                // Sorts the table by the stored expression, then binds it to the grid.
                cl.DisplaySortedData(dt, dtgList, dtgList.Attributes["SortExpression"]);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_00_Error, ex.Message, true);
            }
        }
        protected void btnReset_Click(object sender, EventArgs e)
        {
            // Reset does not validate; the defaults restored by doReset fill every field that
            // doValidate requires.
            doReset(true);
            bindDataGrid(true);
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Clears any earlier message first, so a successful search does not leave an old error
            // showing.
            clsUtil.HideMsgBox(this);
            string strValidate = doValidate();
            if (strValidate != "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_00_Error, strValidate, true);
            }
            else
                bindDataGrid(true);
        }

        protected void btnPrint_Click(object sender, EventArgs e)
        {
        }
    }
}
