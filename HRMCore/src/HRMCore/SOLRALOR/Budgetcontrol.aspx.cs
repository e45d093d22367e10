/*
 * Shows and exports a budget-control report filtered by company, department and year. getDataGrid
 * runs one stored procedure with the selected filters and the session user. The Search button and
 * both export handlers take their rows from it. Search binds those rows to the grid. Export fills
 * a semicolon-separated header and footer, renders the rows through a clsBaocao HTML template and
 * hands the result to ExcelExporter.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Framework.Class;
using Framework.Com;
using System.Data;
using System.Data.SqlClient;
using FPTToolWeb.Reports.v10;

namespace HRMCore.SOLRALOR
{
    public partial class Budgetcontrol : PageComNotPer
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered as a full postback control so the export can write its output to the
            // response even when the button sits inside an UpdatePanel, where a partial postback
            // could not carry the download.
            ScriptManager.GetCurrent(this).RegisterPostBackControl(btnExport);
            if (!this.Page.IsPostBack)
            {
                txtTitle.Text = "My budget control";
                // On first load the year cascading dropdown is preset to the current year as a
                // four-digit string.
                ccdYear.SelectedValue = DateTime.Today.ToString("yyyy");
            }
        }
        /// <summary>
        /// An exception from the query is shown in the message box and the empty DataTable created
        /// above is returned, so callers get that table instead of the exception.
        /// </summary>
        protected DataTable getDataGrid()
        {
            DataTable dt = new DataTable();
            try
            {
                using (SqlCommand cmd = new SqlCommand("[spfrmRPT_Budgetcontrol_04]"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetData");
                    cmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                    cmd.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue);
                    cmd.Parameters.AddWithValue("@Year", cboYear.SelectedValue);
                    cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                    dt = clsCommon.GetData(cmd);
                }
            }
            catch (Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Save, ex.Message, true);
            }
            return dt;
        }
        /// <summary>
        /// Fills cboYear with the distinct years found in tblTR_TrainingPlan, newest first, then
        /// puts a "Select" entry with value -1 at the top.
        /// </summary>
        protected void LoadYear()
        {
            string strSql = "SELECT distinct Year FROM tblTR_TrainingPlan order by Year desc";
            DataTable dt = new DataTable();
            dt = clsCommon.GetData(strSql);
            cboYear.DataSource = dt;
            cboYear.DataTextField = dt.Columns["Year"].ToString();
            cboYear.DataValueField = dt.Columns["Year"].ToString();
            cboYear.DataBind();
            cboYear.Items.Insert(0, "Select");
            cboYear.Items[0].Value = "-1";
            cboYear.DataBind();
            cboYear.DataBind();
        }
        protected void bindDataGrid()
        {
            DataTable dt = new DataTable();
            dt = getDataGrid();
            dgrList.DataSource = dt;
            dgrList.DataBind();
        }
        /// <summary>
        /// Any earlier message box is hidden before the grid is rebound.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            HRMCore.Com.clsUtil.HideMsgBox(this);
            bindDataGrid();
        }
        protected void btnExport_Old_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            dt = getDataGrid();
            string title = txtTitle.Text;
            // Header names and values are two parallel semicolon lists in the same order. Title
            // takes the typed title, CompanyName takes the chosen company's text and Year takes
            // the chosen year's text.
            string headerParam = "Title;CompanyName;Year";
            string headerValue = title + ";" + cboCompanyID.SelectedItem.ToString() + ";"
                + cboYear.SelectedItem.ToString();
            string footerParam = "";
            string footerValue = "";
            string currentDate;
            currentDate = System.DateTime.Now.ToString("dd/MM/yyyy");
            footerParam = "Date";
            footerValue = currentDate;
            clsBaocao report = new clsBaocao();
            report.IsGroupLv1 = true;
            report.GroupLv1 = 2;
            report.IsGroupLv2 = false;
            report.GroupLv2 = 3;
            report.IsSum = true;
            report.IsSum1 = true;
            report.IsSum2 = false;
            // The template path joins the configured domain and report folder. This handler uses
            // TR_Budgetcontrol.htm while btnExport_Click uses TR_Budgetcontrol2.htm, and that is
            // the only difference between the two handlers.
            report.sfileTemplate = Config.App_Domain + Config.DirReport + "TR_Budgetcontrol.htm";
            report.sHeaderParams = headerParam;
            report.sHeaderValues = headerValue;
            report.sFooterParams = footerParam;
            report.sFooterValues = footerValue;
            // strReportBasic renders dt into the template with the settings above and returns an
            // HTML string, which ExcelExporter sends from this page with the "Excel" format name.
            string strReport = report.strReportBasic(dt);
            FPTToolWeb.Exports.ExcelExporter exp = new FPTToolWeb.Exports.ExcelExporter(this.Page);
            exp.ExportHTMLToExcel(strReport, "Excel");
            exp = null;
        }

        protected void btnExport_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            dt = getDataGrid();
            string title = txtTitle.Text;
            string headerParam = "Title;CompanyName;Year";
            string headerValue = title + ";" + cboCompanyID.SelectedItem.ToString() + ";"
                + cboYear.SelectedItem.ToString();
            string footerParam = "";
            string footerValue = "";
            string currentDate;
            // The footer carries one Date value, formatted dd/MM/yyyy from the server clock.
            currentDate = System.DateTime.Now.ToString("dd/MM/yyyy");
            footerParam = "Date";
            footerValue = currentDate;
            clsBaocao report = new clsBaocao();
            report.IsGroupLv1 = true;
            report.GroupLv1 = 2;
            report.IsGroupLv2 = false;
            report.GroupLv2 = 3;
            report.IsSum = true;
            report.IsSum1 = true;
            report.IsSum2 = false;
            report.sfileTemplate = Config.App_Domain + Config.DirReport + "TR_Budgetcontrol2.htm";
            report.sHeaderParams = headerParam;
            report.sHeaderValues = headerValue;
            report.sFooterParams = footerParam;
            report.sFooterValues = footerValue;
            string strReport = report.strReportBasic(dt);
            FPTToolWeb.Exports.ExcelExporter exp = new FPTToolWeb.Exports.ExcelExporter(this.Page);
            exp.ExportHTMLToExcel(strReport, "Excel");
            exp = null;
        }
    }
}
