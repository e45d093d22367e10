/*
 * Lists employees' training information for a date range and a set of organisation and job
 * filters, using the stored procedure spfrmRPT_TrainingInfo_07. The first load fills the title and
 * a default date range, restores the filters saved in Mession and runs the query.
 * bindDataGrid(true) queries the database and caches the table in Mession.SearchData, while
 * bindDataGrid(false) rebinds from that cache for paging and sorting. ColumnList1 supplies the
 * page size and shows the row count. A row's skill-profile command fetches that employee's detail
 * and sends it back as an Excel export built from an HTML template.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using HRMCore.Com;
using System.Web.UI.WebControls;
using Framework.Com;
using Framework.Controls;
using System.Web.UI;
using AjaxPro;
using FPTToolWeb.Reports.v10;
using FPTToolWeb.Exports;
using Framework.Class;

namespace HRMCore.SOLRALOR
{
    public class TrainingInfo : PageCom
    {
        #region Controls
        protected Framework.Controls.PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
        protected System.Web.UI.WebControls.TextBox txtFromDate;
        protected AjaxControlToolkit.MaskedEditExtender MaskedEditExtender5;
        protected AjaxControlToolkit.MaskedEditValidator MaskedEditValidator5;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender2;
        protected System.Web.UI.WebControls.CustomValidator Customvalidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        protected System.Web.UI.WebControls.TextBox txtToDate;
        protected AjaxControlToolkit.MaskedEditExtender MaskedEditExtender1;
        protected AjaxControlToolkit.MaskedEditValidator MaskedEditValidator1;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected System.Web.UI.WebControls.CustomValidator Customvalidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
        protected System.Web.UI.WebControls.TextBox txtEmployeeCode;
        protected System.Web.UI.WebControls.TextBox txtFullName;
        protected System.Web.UI.WebControls.DropDownList cboCompanyID;
        protected System.Web.UI.WebControls.DropDownList cboDeptID;
        protected System.Web.UI.WebControls.DropDownList cboSectionID;
        protected System.Web.UI.WebControls.DropDownList cboAreaID;
        protected System.Web.UI.WebControls.DropDownList cboJobTitleID;
        protected System.Web.UI.WebControls.DropDownList cboJobLevelID;
        protected System.Web.UI.WebControls.DropDownList cboStatus;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.ValidationSummary valErrorSum;
        protected System.Web.UI.WebControls.Label Label2;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnReset;
        protected HRMCore.Include.ColumnList ColumnList1;
        protected System.Web.UI.WebControls.DataGrid dtgList;
        protected AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected AjaxControlToolkit.CascadingDropDown ccdSectionID;
        protected AjaxControlToolkit.CascadingDropDown ccdAreaID;
        protected AjaxControlToolkit.CascadingDropDown ccdJobTitle;
        protected AjaxControlToolkit.CascadingDropDown ccdJobLevel;
        protected AjaxControlToolkit.CascadingDropDown ccdStatus;
        #endregion

        #region Define variable

        private ArrayList arrSelected = new ArrayList();
        /// <summary>
        /// Sorting helper shared by bindDataGrid, the header binding and the sort command. The
        /// current sort expression is kept in dtgList.Attributes["SortExpression"], which the
        /// WebControl keeps in view state across postbacks.
        /// </summary>
        Framework.Class.GridSort cl = new Framework.Class.GridSort();
        #endregion

        # region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                this.txtTitle.Text = "EMPLOYEE'S TRAINING INFORMATION";
                // Defaults to 1 January of the current year through today. Both dates are
                // dd/MM/yyyy text and go to the procedure exactly as typed.
                this.txtFromDate.Text = "01/01/" + DateTime.Today.ToString("yyyy");
                this.txtToDate.Text = DateTime.Today.ToString("dd/MM/yyyy");
                
                // Restores the filters last stored in Mession, so choices from an earlier search
                // on this page appear preset. Area can clear the company, department and section
                // values first. The query in bindDataGrid reads these same Mession values.
                this.ccdCompanyID.SelectedValue = Mession.SearchCompany;
                this.ccdDeptID.SelectedValue = Mession.SearchDept;
                this.ccdSectionID.SelectedValue = Mession.SearchSection;
                this.ccdAreaID.SelectedValue = Mession.SearchArea;
                this.ccdJobTitle.SelectedValue = Mession.SearchJobTitle;
                this.ccdJobLevel.SelectedValue = Mession.SearchJobLevel;
                this.ccdStatus.SelectedValue = Mession.SearchStatus;
                this.txtFullName.Text = Mession.SearchEmpName;
                this.txtEmployeeCode.Text = Mession.SearchEmpID;
                this.bindDataGrid(true);
            }
        }
        #endregion

        #region Function
        [AjaxMethod()]
        private void bindDataGrid(bool bln)
        {
            try
            {
                DataTable objTable;
                
                if (bln == true)
                {
                    using (SqlCommand objSQLCmd = new SqlCommand("spfrmRPT_TrainingInfo_07"))
                    {
                        objSQLCmd.CommandType = CommandType.StoredProcedure;
                        objSQLCmd.Parameters.AddWithValue("@Activity", "GetData");
                        // The dates come from the text boxes on every query, but every other
                        // filter comes from Mession, so those filters change only when
                        // btnSearch_Click stores them.
                        objSQLCmd.Parameters.AddWithValue("@FromDate", txtFromDate.Text.Trim());
                        objSQLCmd.Parameters.AddWithValue("@ToDate", txtToDate.Text.Trim());
                        objSQLCmd.Parameters.AddWithValue("@EmployeeCode",Framework.Com.Mession.SearchEmpID);
                        objSQLCmd.Parameters.AddWithValue("@EmployeeName",Framework.Com.Mession.SearchEmpName);
                        objSQLCmd.Parameters.AddWithValue("@CompanyID",Framework.Com.Mession.SearchCompany);
                        objSQLCmd.Parameters.AddWithValue("@DeptID",Framework.Com.Mession.SearchDept);
                        objSQLCmd.Parameters.AddWithValue("@SectionID",Framework.Com.Mession.SearchSection);
                        objSQLCmd.Parameters.AddWithValue("@AreaID",Framework.Com.Mession.SearchArea);
                        objSQLCmd.Parameters.AddWithValue("@JobTitleID",Framework.Com.Mession.SearchJobTitle);
                        objSQLCmd.Parameters.AddWithValue("@JobLevelID", Framework.Com.Mession.SearchJobLevel);
                        objSQLCmd.Parameters.AddWithValue("@EmployeeStatusID",Framework.Com.Mession.SearchStatus);
                        objSQLCmd.Parameters.AddWithValue("@UserID", Framework.Com.Mession.GlbUserID);
                        objTable = Framework.Com.clsCommon.GetData(objSQLCmd);
                    } 
                    Framework.Com.Mession.SearchData = objTable;
                    this.dtgList.CurrentPageIndex = 0;
                }
                objTable = Framework.Com.Mession.SearchData;
                // Page size is read from ColumnList1 on every bind. Text it cannot parse gives 50,
                // while 0 or less makes the DataGrid PageSize setter throw, and that error ends up
                // in the message box.
                this.dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = objTable.Rows.Count;
                // dtgList.Items is read right after this call, so this is where the grid receives
                // its rows for the current page and sort.
                cl.DisplaySortedData(objTable, this.dtgList, this.dtgList.Attributes["SortExpression"]);
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    // Registering each row's lnkSkillProfile with the ScriptManager makes a click
                    // do a full postback instead of an asynchronous one. The full postback lets
                    // the Excel export in dtgList_ItemCommand replace the whole response.
                    LinkButton lb = (LinkButton)dtgList.Items[i].FindControl("lnkSkillProfile");
                    ScriptManager.GetCurrent(this).RegisterPostBackControl(lb);
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Errors, ex.Message, true);
            }
        }

        /// <summary>
        /// Clears the form, blanks the dates, code, name and company selection, and binds an empty
        /// table on page 0. Mession filters and Mession.SearchData are left untouched, so paging or
        /// sorting afterwards rebinds the previously cached result.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            this.txtFromDate.Text = "";
            this.txtToDate.Text = "";
            this.txtEmployeeCode.Text = "";
            this.txtFullName.Text = "";
            this.ccdCompanyID.SelectedValue = "";

            DataTable objTable = new DataTable();
            this.dtgList.DataSource = objTable;
            this.dtgList.CurrentPageIndex = 0;
            this.dtgList.DataBind();

            if (blnIsAll) this.lblMessage.Text = "";
        }

        #endregion

        #region Events of webcontrol

        /// <summary>
        /// Every filter is copied into Mession before the query runs, because bindDataGrid(true)
        /// reads them from there, and the next first load of this page restores them.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            Mession.SearchEmpID = this.txtEmployeeCode.Text;
            Mession.SearchEmpName = this.txtFullName.Text;
            Mession.SearchCompany = this.cboCompanyID.SelectedValue;
            Mession.SearchDept = this.cboDeptID.SelectedValue;
            Mession.SearchSection = this.cboSectionID.SelectedValue;
            Mession.SearchArea = this.cboAreaID.SelectedValue;
            Mession.SearchJobTitle = this.cboJobTitleID.SelectedValue;
            Mession.SearchJobLevel = this.cboJobLevelID.SelectedValue;
            Mession.SearchStatus = this.cboStatus.SelectedValue;
            bindDataGrid(true);
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }

        protected void dtgList_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // Paging only moves the page index and rebinds from the cached table, without querying
            // again.
            this.dtgList.CurrentPageIndex = e.NewPageIndex;
            this.bindDataGrid(false);

        }

        protected void dtgList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Sort images are drawn only on the header row, and only when a sort expression has
            // been stored.
            if (e.Item.ItemType == ListItemType.Header)
            {
                if (dtgList.Attributes["SortExpression"] != System.String.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
            }
        }

        protected void dtgList_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // GetSortExpression derives the new expression from the grid and the clicked column.
            // Storing it in the attribute keeps it for later paging, and the rebind reuses the
            // cached table and the current page index.
            this.dtgList.Attributes["SortExpression"] = cl.GetSortExpression(this.dtgList, e);
            bindDataGrid(false);
        }

        protected void dtgList_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                // The command name is matched exactly as spelled here and must equal the
                // CommandName set in the markup.
                if (e.CommandName == "SkilProfile")
                {
                    // Values are read by cell position: 0 employee id, 1 and 2 the row's date
                    // range, 3 join date, and 5 to 10 code, name, company, department, section and
                    // job title. Cell 4 is not read. Trim(';') strips semicolons only at the ends
                    // of a value, because ';' separates the header values built below.
                    String empID = e.Item.Cells[0].Text.Trim(';');
                    string fromDate = e.Item.Cells[1].Text.Trim(';');
                    string Todate = e.Item.Cells[2].Text.Trim(';');
                    string dateJoin = e.Item.Cells[3].Text.Trim(';');
                    string empCode = e.Item.Cells[5].Text.Trim(';');
                    string fullName = e.Item.Cells[6].Text.Trim(';');
                    string CompName = e.Item.Cells[7].Text.Trim(';');
                    string DeptName = e.Item.Cells[8].Text.Trim(';');
                    string sectionName = e.Item.Cells[9].Text.Trim(';');
                    string jobTitleName = e.Item.Cells[10].Text.Trim(';');

                    DataTable dtbResult = new DataTable();
                    // Detail rows use the date range stored on the clicked row, not the text
                    // boxes, together with the current user id.
                    using (SqlCommand objSQLCmd = new SqlCommand("spfrmRPT_TrainingInfo_07"))
                    {
                        objSQLCmd.CommandType = CommandType.StoredProcedure;
                        objSQLCmd.Parameters.AddWithValue("@Activity", "GetEmpInfo");
                        objSQLCmd.Parameters.AddWithValue("@EmpID", empID);
                        objSQLCmd.Parameters.AddWithValue("@FromDate", fromDate);
                        objSQLCmd.Parameters.AddWithValue("@ToDate", Todate);
                        objSQLCmd.Parameters.AddWithValue("@UserID",Framework.Com.Mession.GlbUserID);                        
                        dtbResult = clsCommon.GetData(objSQLCmd);  
                    } 

                    string Tieude = "";
                    string TieudePTrang = "";
                    string GtTieudePTrang = "";
                    string TieudeCTrang = "";
                    string GtTieudeCTrang = "";
                    string FoodingNgay = "";

                    // The header names and values are two ';'-joined lists that pair up by
                    // position. There are ten names, Title, EmpCode, EmpName, Company, Dept,
                    // Section, JobTitle, FromDate, ToDate and DateJoin, each followed by its value
                    // in the same slot. A ';' left inside a value would shift every later pair by
                    // one.
                    Tieude = txtTitle.Text.Trim();
                    TieudePTrang = "Title";
                    GtTieudePTrang = Tieude;
                    TieudePTrang += ";EmpCode";
                    GtTieudePTrang += ";" +  empCode;
                    TieudePTrang += ";EmpName";
                    GtTieudePTrang += ";" +  fullName;
                    TieudePTrang += ";Company";
                    GtTieudePTrang += ";" + CompName;
                    TieudePTrang += ";Dept";
                    GtTieudePTrang += ";" + DeptName;
                    TieudePTrang += ";Section";
                    GtTieudePTrang += ";" + sectionName;
                    TieudePTrang += ";JobTitle";
                    GtTieudePTrang += ";" + jobTitleName;
                    TieudePTrang += ";FromDate";
                    GtTieudePTrang += ";" + fromDate;
                    TieudePTrang += ";ToDate";
                    GtTieudePTrang += ";" + Todate;
                    TieudePTrang += ";DateJoin";
                    GtTieudePTrang += ";" + dateJoin;
                    // The footer carries a single Date pair set to the export time in dd/MM/yyyy
                    // form.
                    FoodingNgay = DateTime.Now.ToString("dd/MM/yyyy");
                    TieudeCTrang = "Date";
                    GtTieudeCTrang = FoodingNgay;
                    clsBaocao baocao1 = new clsBaocao();
                    // Grouping is switched off, so GroupLv1 and GroupLv2 only take effect if the
                    // flags are turned on; totals are enabled through IsSum only.
                    baocao1.IsGroupLv1 = false;
                    baocao1.GroupLv1 = 1;
                    baocao1.IsGroupLv2 = false;
                    baocao1.GroupLv2 = 2;
                    baocao1.IsSum = true;
                    baocao1.IsSum1 = false;
                    baocao1.IsSum2 = false;
                    // The template path is built by plain string concatenation of
                    // Config.App_Domain, Config.DirReport and the file name.
                    baocao1.sfileTemplate = Config.App_Domain + Config.DirReport + "TR_TrainingInfo.htm";
                    baocao1.sHeaderParams = TieudePTrang;
                    baocao1.sHeaderValues = GtTieudePTrang;
                    baocao1.sFooterParams = TieudeCTrang;
                    baocao1.sFooterValues = GtTieudeCTrang;
                    // The report HTML built from dtbResult is handed to ExcelExporter for this
                    // page to write out. That is why lnkSkillProfile needs the full postback
                    // registered in bindDataGrid.
                    string strbValue = baocao1.strReportBasic(dtbResult);
                    ExcelExporter ex = new ExcelExporter(this.Page);
                    ex.ExportHTMLToExcel(strbValue, "Excel");
                    ex = null;
                }
            }
            catch (Exception ex)
            {
                // Failures from the query, the report build or the export are shown in the message
                // box instead of propagating.
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Errors, ex.Message, true);
            }
        }
        #endregion
    }
}
