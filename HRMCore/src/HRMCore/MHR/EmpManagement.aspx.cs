/*
 * Searches employees by company, department, section, area, job title, job level and status, shows
 * the matches in a paged, sortable grid, lets users with a high enough role change each employee's
 * status, and exports the current search to Excel. Search criteria live in Mession so they survive
 * between requests: the first load copies them into the filter controls, btnSearch copies the
 * controls back into Mession, and bindDataGrid reads only Mession. bindDataGrid(true) runs the
 * stored procedure and caches the table in Mession.SearchData, while paging and sorting call
 * bindDataGrid(false) to redisplay that cached table without a new query. Export runs the same
 * query again from the Mession criteria.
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
using HRMCore.Class.HR;
using HRMCore.Com;
using Msg = HRMCore.Com.clsSysParam.Msg;
using HRMCore.Class.LS;
using NORLELIOToolWeb.Reports.v10;
using Framework.Com;
using Framework.Controls;
using Framework.Class;
namespace HRMCore.MHR
{
    public class EmpManagement : PageCom
    {
        protected HRMCore.Include.TableField_top TableField_top1;
        protected HiddenField HiddenField1;
        protected DropDownList cboCompanyID;
        protected DropDownList cboDeptID;
        protected Label lblCompanyName;
        protected Label lblDeptName;
        protected DropDownList cboSectionID;
        protected DropDownList cboAreaID;
        protected TextBox txtEmployeeCode;
        protected TextBox txtFullName;
        protected DropDownList cboJobTitleID;
        protected DropDownList cboJobLevelID;
        protected DropDownList cboStatus;
        protected Label lblMessage;
        protected Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected Button btnSearch;
        protected Button btnReset;
        protected Button btnImport;
        protected Button btnExport;
        protected HRMCore.Include.ColumnList ColumnList1;
        protected DataGrid dtgList;
        protected Button btnSave;
        protected Literal ltlAlert;
        protected AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected AjaxControlToolkit.CascadingDropDown ccdSectionID;
        protected AjaxControlToolkit.CascadingDropDown ccdAreaID;
        protected AjaxControlToolkit.CascadingDropDown ccdJobLevel;
        protected AjaxControlToolkit.CascadingDropDown ccdStatus;

        public string strStyleTR = "";
        public string strStyleLM = "";
        /// <summary>
        /// Sorting helper shared by bindDataGrid, dtgList_ItemDataBound and dtgList_SortCommand;
        /// the current sort expression itself is kept in dtgList.Attributes["SortExpression"].
        /// </summary>
        private GridSort cl = new GridSort();

        #region Form Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // Export writes a file into the response, so the export button must cause a full
            // postback rather than a partial ScriptManager postback.
            ScriptManager.GetCurrent(this).RegisterPostBackControl(btnExport);

            if (!Page.IsPostBack)
            {
                // The job title list is filled first so that the saved job title can be selected
                // below; the other lists are cascading dropdowns, so their saved values are set on
                // the extenders.
                loadDropDown();
                ccdCompanyID.SelectedValue = Mession.SearchCompany;
                ccdDeptID.SelectedValue = Mession.SearchDept;
                ccdSectionID.SelectedValue = Mession.SearchSection;
                ccdAreaID.SelectedValue = Mession.SearchArea;
                cboJobTitleID.SelectedValue = Mession.SearchJobTitle;
                ccdJobLevel.SelectedValue = Mession.SearchJobLevel;
                ccdStatus.SelectedValue = Mession.SearchStatus;
                txtFullName.Text = Mession.SearchEmpName;
                txtEmployeeCode.Text = Mession.SearchEmpID;

                // On first load the grid is filled with a fresh query using the restored criteria.
                bindDataGrid(true);
            }

            // Runs on every request, postbacks included: a role value of 3 or more shows Import
            // and Save, while 2 or less hides them.
            if (base.UserRoles > 2)
            {
                btnImport.Visible = true;
                btnSave.Visible = true;
               
                
            }
            else
            {
                btnImport.Visible = false;
                btnSave.Visible = false;
               
             
            }
        }
        #endregion

        #region Data Grid
        /// <summary>
        /// With bln true the stored procedure is queried and the result replaces
        /// Mession.SearchData; with bln false the cached table is reused, keeping the current page
        /// and sort. Any exception, such as a failed query, is shown in a message box instead of
        /// being thrown.
        /// </summary>
        private void bindDataGrid(bool bln)
        {
            SqlCommand cmd;
            try
            {
                DataTable dtb;

                if (bln)
                {

                    cmd = new SqlCommand("spfrmHR_Employee");
                    using (cmd)
                    {
                        // set "Action" param
                        cmd.CommandType = CommandType.StoredProcedure;
                        // The same stored procedure serves several operations; "GetData" selects
                        // the search, and btnSave_Click uses "UpdateStatus".
                        cmd.Parameters.AddWithValue("@Activity", "GetData");
                        // set "Searcher" params
                        cmd.Parameters.AddWithValue("@EmployeeCode", Mession.SearchEmpID);
                        cmd.Parameters.AddWithValue("@FullName", Mession.SearchEmpName);
                        cmd.Parameters.AddWithValue("@CompanyID", Mession.SearchCompany);
                        cmd.Parameters.AddWithValue("@DeptID", Mession.SearchDept);
                        cmd.Parameters.AddWithValue("@SectionID", Mession.SearchSection);
                        cmd.Parameters.AddWithValue("@AreaID", Mession.SearchArea);
                        cmd.Parameters.AddWithValue("@JobTitleID", Mession.SearchJobTitle);
                        cmd.Parameters.AddWithValue("@JobLevelID", Mession.SearchJobLevel);
                        cmd.Parameters.AddWithValue("@EmployeeStatusID", Mession.SearchStatus);
                        cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);

                        // get "Data" for binding
                        dtb = clsCommon.GetData(cmd);
                    }
                    //Save them to use the next time(by API buttons Next, Previous, Sort)
                    Mession.SearchData = dtb;
                    // A new result set starts at page 0, so a previous page index cannot point
                    // past the end of a shorter result.
                    dtgList.CurrentPageIndex = 0;

                }
                // get "Data" from session to bind data grid
                dtb = Mession.SearchData;

                // Page size comes from the ColumnList1 control, and the total row count is passed
                // back to it.
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dtb.Rows.Count;
                // The cached table is sorted by the expression stored by dtgList_SortCommand
                // before being bound to the grid.
                cl.DisplaySortedData(dtb, dtgList, dtgList.Attributes["SortExpression"]);


                clsAllCombo all = new clsAllCombo();

                // Only the rows of the page now shown are visited. Each row's status dropdown is
                // refilled, then set from the status held in cell 1, while cell 0 holds the
                // employee ID.
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    DropDownList box = (DropDownList)dtgList.Items[i].FindControl("cboStatus");
                    box.Items.Clear();
                    clsCommon.LoadDropDownListControl(box, all.GetDataEmpStatus(), "ID", "Name", true);
                    string ss = dtgList.Items[i].Cells[1].Text.Trim();
                    // If the cell value is not among the loaded items, setting SelectedValue
                    // throws, and the catch below shows that error.
                    box.SelectedValue = ss;

                    LinkButton btn = (LinkButton)dtgList.Items[i].FindControl("btnAssign");
                    string empID = dtgList.Items[i].Cells[0].Text.Trim();
                    // Returning the result of OpenWindowAssign lets the script cancel the postback
                    // when it returns false.
                    btn.Attributes.Add("Onclick", "return OpenWindowAssign('" + empID + "');");

                }


            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, Msg.Error, ex.Message, true);
            }
        }
        #endregion

        #region Method

        private void loadDropDown()
        {
            // Fills the job title list from the vLS_JobTitle view, using JobTitleID as the value
            // and JobTitleName as the text, sorted by name.
            clsUtil.CreateDropDown(cboJobTitleID, "vLS_JobTitle", "JobTitleID as ID, JobTitleName as Name", "JobTitleName", true);



        }
        private void doCheckRole()
        {

        }
        /// <summary>
        /// Clears every control on the page, clears the cascading selections and binds an empty
        /// table to empty the grid. Mession is left unchanged, so the next first load restores the
        /// last search. blnIsAll also clears the message label.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            ccdAreaID.SelectedValue = "";
            ccdCompanyID.SelectedValue = "";
            ccdDeptID.SelectedValue = "";
            ccdSectionID.SelectedValue = "";
            ccdJobLevel.SelectedValue = "";
            cboJobTitleID.SelectedValue = "";
            ccdStatus.SelectedValue = "";

            DataTable dt = new DataTable();
            dtgList.DataSource = dt;
            dtgList.CurrentPageIndex = 0;
            dtgList.DataBind();

            if (blnIsAll) lblMessage.Text = "";

        }
        #endregion

        #region System Events

        /// <summary>
        /// Criteria are copied into Mession before binding, because bindDataGrid and the export
        /// read only Mession and not the controls.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            Mession.SearchEmpID = txtEmployeeCode.Text;
            Mession.SearchEmpName = txtFullName.Text;
            Mession.SearchCompany = cboCompanyID.SelectedValue;
            Mession.SearchDept = cboDeptID.SelectedValue;
            Mession.SearchSection = cboSectionID.SelectedValue;
            Mession.SearchArea = cboAreaID.SelectedValue;
            Mession.SearchJobTitle = cboJobTitleID.SelectedValue;
            Mession.SearchJobLevel = cboJobLevelID.SelectedValue;
            Mession.SearchStatus = cboStatus.SelectedValue;
            bindDataGrid(true);



        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }

        #endregion

        protected void btnImport_Click(object sender, EventArgs e)
        {
            doReset(true);
        }

        /// <summary>
        /// Saves the status chosen in each row of the current page, one database call per row. It
        /// stops at the first error and shows it, so rows already saved stay saved. After a full
        /// pass it shows the info message and queries again.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {

                CheckBox chechBox = new CheckBox();
                DropDownList listBox = new DropDownList();

                string error = "";
                string code = "";
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    code = dtgList.Items[i].Cells[0].Text.ToString().Trim();

                    listBox = (DropDownList)dtgList.Items[i].FindControl("cboStatus");
                    // Parameter names and values are both "$"-separated lists paired by position,
                    // so the status value goes to @EmployeeStatusID and the code from cell 0 goes
                    // to @EmployeeID.
                    error = clsDB.sImpactDB("UpdateStatus", "spfrmHR_Employee", "@EmployeeStatusID$@EmployeeID", listBox.SelectedValue + "$" + code, base.PageUserID);
                    // A non-empty return string signals that the update failed.
                    if (error != "")
                    {
                        clsUtil.ShowMsgBox(this.Page, Msg.Error, error, true);
                        return;
                    }

                }
                clsUtil.ShowMsgBox(this.Page, Msg.Info, null, false);
                // Querying again shows the saved statuses and also returns the grid to page 0.
                this.bindDataGrid(true);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page, Msg.Error, ex.Message, true);
            }
        }



        #region Data Grid
        /// <summary>
        /// Paging redisplays the cached table and does not query again.
        /// </summary>
        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }



        /// <summary>
        /// Only the header row is handled: the sort direction images are drawn when a sort
        /// expression is set.
        /// </summary>
        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                if (dtgList.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
            }
        }

        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // GetSortExpression builds the new expression from the grid and the clicked column,
            // and the cached data is then shown in that order.
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        }
        #endregion


        /// <summary>
        /// Builds an HTML report from the TR_EmployeeList.htm template, with today's date as its
        /// only footer value, and sends it to the browser as an Excel file. Errors are shown in a
        /// message box.
        /// </summary>
        protected void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // getdata
                DataTable dtbDeptName = new DataTable();
                DataTable dtbData = new DataTable();
                // The query is run again with the Mession criteria, not read from
                // Mession.SearchData, so the export reflects the last search made with btnSearch
                // or restored on load, not unsaved changes in the filter controls.
                using (SqlCommand cmd = new SqlCommand("spfrmHR_Employee"))
                {
                    // set "Action" param
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetData");
                    // set "Searcher" params
                    cmd.Parameters.AddWithValue("@EmployeeCode", Mession.SearchEmpID);
                    cmd.Parameters.AddWithValue("@FullName", Mession.SearchEmpName);

                    cmd.Parameters.AddWithValue("@CompanyID", Mession.SearchCompany);
                    cmd.Parameters.AddWithValue("@DeptID", Mession.SearchDept);
                    cmd.Parameters.AddWithValue("@SectionID", Mession.SearchSection);
                    cmd.Parameters.AddWithValue("@AreaID", Mession.SearchArea);
                    cmd.Parameters.AddWithValue("@JobTitleID", Mession.SearchJobTitle);
                    cmd.Parameters.AddWithValue("@JobLevelID", Mession.SearchJobLevel);
                    cmd.Parameters.AddWithValue("@EmployeeStatusID", Mession.SearchStatus);


                    cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                    // get "Data" for binding
                    dtbData = clsCommon.GetData(cmd);
                }

                string strTitle = "";
                string strCriteria = "";
                string Footer = "";
                string sDate = "";

                strTitle = "";
                strCriteria = "";

                Footer = "";

                // Day/month/year format, used as the value of the "Date" footer parameter.
                sDate = DateTime.Now.ToString("dd/MM/yyyy");

                // Footer parameter names and values are passed as matching strings, here one name
                // with one value.
                string Params = "Date";
                string Values = sDate;
                // declare object
                clsBaocao report = new clsBaocao();
                // set attribute
                report.IsGroupLv1 = true;
                report.GroupLv1 = 1;

                report.IsGroupLv2 = true;
                report.GroupLv2 = 2;

                report.IsSum = false;
                report.IsSum1 = false;
                report.IsSum2 = false;
                // The template path is built from the application domain, the report folder and
                // the file name.
                report.sfileTemplate = Config.App_Domain + Config.DirReport + "TR_EmployeeList.htm";
                report.sHeaderParams = strTitle;
                report.sHeaderValues = strCriteria;
                report.sFooterParams = Params;
                report.sFooterValues = Values;
                string HTMLContent = report.strReportBasic(dtbData);

                // declare exporter object;

                NORLELIOToolWeb.Exports.ExcelExporter excelExport = new NORLELIOToolWeb.Exports.ExcelExporter(this.Page);

                // The exporter writes the HTML into the page response as an Excel download, which
                // is why Page_Load registers btnExport for a full postback.
                excelExport.ExportHTMLToExcel(HTMLContent, "Excel");

                excelExport = null;
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, Msg.Error, ex.Message, true);
            }
        }
    }
}
