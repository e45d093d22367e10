/*
 * Builds the monthly training plan report as an Excel download. On first load the page fills a
 * default title and a date range running from the first of the current month to today. On export
 * it runs a stored procedure with those dates, the chosen company and the current user, then
 * passes the rows and the header and footer values into a report class with an HTML template. The
 * resulting string goes to an Excel exporter bound to this page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Class;
using Framework.Com ;
using HRMCore.Class.TR;
using System.Data.SqlClient;

namespace   HRMCore.SOLRALOR 
{
    public partial class Monthlytrainingplan : PageCom
    {
        #region event handler

        protected void Page_Load(object sender, EventArgs e)
        {
            // Forces a full postback for the export button even inside an UpdatePanel, because a
            // partial postback cannot carry the file response.
            ScriptManager.GetCurrent(this).RegisterPostBackControl(cmdExport);
            if (!IsPostBack)
            {
                txtTitle.Text = "Monthly Training Plan";

                // Prefixes "01/" to the current month and year, so the start date is day one of
                // this month, in the same dd/MM/yyyy shape as the end date.
                txtFromDate.Text = "01/" + System.DateTime.Today.ToString("MM/yyyy");
                txtToDate.Text = System.DateTime.Today.ToString("dd/MM/yyyy");
 
            }        }

        protected void cmdExport_Click(object sender, EventArgs e)
           {
            DataTable dt = new DataTable();
               
               using (SqlCommand cmd = new SqlCommand("spfrmRPT_MonthlyTrainingPlan_03"))
               {
                   cmd.CommandType = CommandType.StoredProcedure;
                   // The dates go to the stored procedure as trimmed text, not parsed DateTime
                   // values, so the procedure receives whatever format the user typed.
                   cmd.Parameters.AddWithValue("@FromDate", txtFromDate.Text.Trim());
                   cmd.Parameters.AddWithValue("@ToDate", txtToDate.Text.Trim());
                   cmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                   cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                   
                   dt = clsCommon.GetData(cmd);
               }

               String strParam;
               String strValue;
               String strFooterParams;
               String strFooterValues;
               String strTitle;
               String strFullDateName;


               strTitle = txtTitle.Text;
               // Header names and values are both semicolon-separated lists in matching order;
               // SelectedItem.ToString() supplies the company's display text, not its ID.
               strParam = "Title;FromDate;ToDate;CompanyName";
               strValue = strTitle + ";" + txtFromDate.Text + ";" + txtToDate.Text
                   + ";" + cboCompanyID.SelectedItem.ToString();

               strFullDateName = DateTime.Now.ToString("dd/MM/yyyy");
               strFooterParams = "Date";
               strFooterValues = strFullDateName;

               FPTToolWeb.Reports.v10.clsBaocao rps = new FPTToolWeb.Reports.v10.clsBaocao();
               // Only the first grouping level is switched on, and every sum flag is off.
               rps.IsGroupLv1 = true;
               rps.GroupLv1 = 1; ;
               rps.IsGroupLv2 = false;
               rps.GroupLv2 = 2; ;
               rps.IsSum = false;
               rps.IsSum1 = false;
               rps.IsSum2 = false;

               rps.sfileTemplate = Config.App_Domain + Config.DirReport + "TR_MonthlyTrainingPlan.htm";
               rps.sHeaderParams = strParam;
               rps.sHeaderValues = strValue;
               rps.sFooterParams = strFooterParams;
               rps.sFooterValues = strFooterValues;

               string tbResult = rps.strReportBasic(dt);

               FPTToolWeb.Exports.ExcelExporter excel = new FPTToolWeb.Exports.ExcelExporter(this.Page);
               excel.ExportHTMLToExcel(tbResult, "Excel");
               excel = null;


           }

        

        #endregion
    }
}
