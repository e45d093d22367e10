/*
 * Produces a course-name report. btnSearch_Click copies the criteria into Mession session fields,
 * and bindDataGrid(true) runs "spfrmRPT_CourseName_10" with activity GetData on those fields and
 * caches the table in Mession.SearchData. Paging and sorting call bindDataGrid(false), which
 * rebinds from that cache without querying. Each row's export link is registered for a full
 * postback. Its command queries GetCourse for the row's result ID, fills an HTML report template
 * with header and footer values, and passes the HTML to ExcelExporter. The course filter is read
 * straight from cboCourseID on every query, while all other filters come from the session.
 */
#region
using System;
using System.Collections;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;

using System.Web.UI.WebControls.Adapters;
using System.Web.UI.Adapters;

using Framework.Class;
using Framework.Com;
using Framework.Controls;
using FPTToolWeb.Reports.v10;
using FPTToolWeb.Exports;

using HRMCore.Com;
using HRMCore.Class.HR;
#endregion
namespace HRMCore.SOLRALOR
{
    public partial class CourseName : PageCom
    {

        //=== Event Handlers

        //>> Page Load


        //--- Event Handlers
        #region Pageload
        protected void Page_Load(object sender, EventArgs e)
        {
            // The first-load defaults are 01/01 of the current year through today, in dd/MM/yyyy.
            // The automatic search below uses the stored Mession values, not these textboxes.
            if (!Page.IsPostBack)
            {
                txtFromDate.Text = "01/01/" + DateTime.Today.ToString("yyyy");
                txtToDate.Text = DateTime.Today.ToString("dd/MM/yyyy");
                ccdYear.SelectedValue = DateTime.Today.ToString("yyyy");

                ccdCompanyID.SelectedValue = Mession.SearchCompany;

                txtTitle.Text = "COURSE'S NAME";
                // The grid fills on arrival only when an earlier search in this session stored a
                // company.
                if (Mession.SearchCompany != "") bindDataGrid(true);
            }
        }
        #endregion
        #region bind datagrid
        /// <summary>
        /// When bln is true, queries, caches the result and returns to the first page. When false,
        /// reuses Mession.SearchData. With nothing cached, reading its rows throws, and the catch
        /// shows the message.
        /// </summary>
        private void bindDataGrid(Boolean bln)
        {
            try
            {
                DataTable dt;
                if (bln)
                {
                    using (SqlCommand cmd = new SqlCommand("spfrmRPT_CourseName_10"))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Activity", "GetData");
                        cmd.Parameters.AddWithValue("@Year", Mession.SearchYear);
                        cmd.Parameters.AddWithValue("@FromDate", Mession.SearchFromDate);
                        cmd.Parameters.AddWithValue("@ToDate", Mession.SearchToDate);
                        cmd.Parameters.AddWithValue("@CompanyID", Mession.SearchCompany);
                        cmd.Parameters.AddWithValue("@DeptID", Mession.SearchDept);
                        cmd.Parameters.AddWithValue("@CourseID", cboCourseID.SelectedValue);
                        dt = clsCommon.GetData(cmd);
                    }
                    Mession.SearchData = dt;
                    // A new result can have fewer pages than the old index points to. DataGrid
                    // throws on binding when CurrentPageIndex is past the last page.
                    dtgList.CurrentPageIndex = 0;
                }
                dt = Mession.SearchData;

                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;
                // Display sorted or paged data
                cl.DisplaySortedData(dt, dtgList, dtgList.Attributes["SortExpression"]);
                for (Int32 i = 0; i < dtgList.Items.Count; i++)
                {
                    LinkButton pgLink = (LinkButton)dtgList.Items[i].FindControl("lnkExport");
                    // Registering each export link as a postback control makes its click a full
                    // postback, not a partial update, so the exported file can be written to the
                    // response. Without a ScriptManager, GetCurrent returns null and the exception
                    // is caught.
                    ScriptManager.GetCurrent(this).RegisterPostBackControl(pgLink);
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Exists, ex.Message, true);
            }

        }
        #endregion
        #region Search

        /// <summary>
        /// Clears the inputs, then blanks the dates and company explicitly. blnIsAll also clears
        /// the message. The cached search and the grid stay as they are.
        /// </summary>
        private void doReset(Boolean blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            txtFromDate.Text = "";
            txtToDate.Text = "";
            ccdCompanyID.SelectedValue = "";

            if (blnIsAll)
            {
                lblMessage.Text = "";
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Snapshots the criteria into the session, where paging, sorting and the next first load
        /// read them back.
        /// </summary>
        protected void btnSearch_Click(Object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this.Page);

            Mession.SearchYear = cboYear.SelectedValue;
            Mession.SearchFromDate = txtFromDate.Text;
            Mession.SearchToDate = txtToDate.Text;
            Mession.SearchCompany = cboCompanyID.SelectedValue;
            Mession.SearchDept = cboDeptID.SelectedValue;

            bindDataGrid(true);
        }

        protected void btnReset_Click(Object sender, EventArgs e)
        {
            doReset(true);
        }

        //--- Grid 
        protected void dtgList_ItemCommand(Object source, DataGridCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "Export")
                {
                    #region Export
                    // These cell indexes follow the grid's column order, and each value has ';'
                    // trimmed from both ends. Cell 4, the result ID, drives the query. Cells 0, 1
                    // and 6 fill the report header.
                    string sFromDate = e.Item.Cells[0].Text.Trim(new Char[] { ';' });
                    string sToDate = e.Item.Cells[1].Text.Trim(new Char[] { ';' });
                    string sCReqID = e.Item.Cells[2].Text.Trim(new Char[] { ';' });
                    string sTitle = e.Item.Cells[6].Text.Trim(new Char[] { ';' });
                    string sResultID = e.Item.Cells[4].Text.Trim(new Char[] { ';' });

                    #region Lay danh sach
                    DataTable dt = new DataTable();
                    using (SqlCommand thisCommand = new SqlCommand("spfrmRPT_CourseName_10"))
                    {
                        thisCommand.CommandType = CommandType.StoredProcedure;
                        thisCommand.Parameters.AddWithValue("@Activity", "GetCourse");
                        thisCommand.Parameters.AddWithValue("@ResultID", sResultID);
                        dt = clsCommon.GetData(thisCommand);
                    }
                    #endregion

                    String s = "", sDate = "";
                    // The names and values are parallel ';'-separated lists paired by position.
                    // For example, the header is "Title;FromDate;ToDate" with the title, from date
                    // and to date. The footer is "Date;CountEmp;Duration;Cost" with today's date,
                    // the row count, and the sums of the Duration and Cost columns.
                    String sHeaderParams = "", sHeaderValues = "", sFooterParams = "", sFooterValues = "";
                    clsBaocao cls = new clsBaocao();
                    sHeaderParams = "Title";
                    sHeaderValues = sTitle;
                    sHeaderParams += ";FromDate";
                    sHeaderValues += ";" + sFromDate;
                    sHeaderParams += ";ToDate";
                    sHeaderValues += ";" + sToDate;
                    sDate = DateTime.Now.ToString("dd/MM/yyyy");

                    sFooterParams = "Date;CountEmp";
                    sFooterValues = sDate + ";" + dt.Rows.Count;
                    sFooterParams += ";Duration";
                    sFooterValues += ";" + cls.SumColumn(dt, "Duration").ToString();
                    sFooterParams += ";Cost";
                    sFooterValues += ";" + cls.SumColumn(dt, "Cost").ToString();

                    // Grouping and all sum options are turned off, so the template is filled as a
                    // flat list. Its path is built from Config.App_Domain, Config.DirReport and
                    // "LS_CourseName.htm".
                    cls.IsGroupLv1 = false;
                    cls.GroupLv1 = 1;
                    cls.IsGroupLv2 = false;
                    cls.GroupLv2 = 2;
                    cls.IsSum = false;
                    cls.IsSum1 = false;
                    cls.IsSum2 = false;
                    cls.sfileTemplate = Config.App_Domain + Config.DirReport + "LS_CourseName.htm";
                    cls.sHeaderParams = sHeaderParams;
                    cls.sHeaderValues = sHeaderValues;
                    cls.sFooterParams = sFooterParams;
                    cls.sFooterValues = sFooterValues;
                    s = cls.strReportBasic(dt);
                    ExcelExporter exp = new ExcelExporter(this.Page);
                    exp.ExportHTMLToExcel(s, "Excel");
                    exp = null;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Exists, ex.Message, true);
            }
        }


        /// <summary>
        /// The index is set before rebinding from the cache, so the bind renders the requested
        /// page.
        /// </summary>
        protected void dtgList_PageIndexChanged(Object source, DataGridPageChangedEventArgs e)
        {
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }

        private ArrayList arrSelected = new ArrayList();
        /// <summary>
        /// A new GridSort is created with each page instance. It both sorts the data and marks the
        /// header with the sort order.
        /// </summary>
        private GridSort cl = new GridSort();
        protected void dtgList_ItemDataBound(Object sender, DataGridItemEventArgs e)
        {
            // Sort images are added only to the header row, using the expression kept in the
            // grid's attributes.
            if (e.Item.ItemType == ListItemType.Header)
            {
                if (dtgList.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
            }
        }

        protected void dtgList_SortCommand(Object source, DataGridSortCommandEventArgs e)
        {
            // The expression is stored in the grid's attributes, which persist in view state, so
            // later paging keeps the same order.
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        }

        #endregion


    }
}
