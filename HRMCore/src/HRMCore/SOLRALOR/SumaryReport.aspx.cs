/*
 * Builds a yearly summary report for one company and exports it to Excel. cmdExport_Click makes
 * three stored procedure calls: one for the detail rows and two for single-row totals. It then
 * combines the summed YTD column with those totals into ratios that fill the footer. The detail
 * rows are rendered through the SumaryReport.htm template with clsBaocao and handed to
 * ExcelExporter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Framework.Com;
using Framework.Controls;
using System.Web.UI.HtmlControls;
using FPTToolWeb.Reports.v10;
using FPTToolWeb.Exports;
using Framework.Class;
namespace HRMCore.SOLRALOR
{
    public partial class SumaryReport : PageCom
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered for full postback so the export response is not sent through a partial
            // page update.
            ScriptManager.GetCurrent(this).RegisterPostBackControl(cmdExport);
            if (!Page.IsPostBack)
            {
                txtYear.Text = DateTime.Today.Year.ToString();
            }
        }

        protected void cmdExport_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = new SqlCommand("spfrmRPT_SumaryReport"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetData");
                // The detail query runs without @UserID; the two totals queries both pass the
                // session user.
                cmd.Parameters.AddWithValue("@Year", txtYear.Text);
                cmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                dt = clsCommon.GetData(cmd);
            }
            DataTable dtHC = new DataTable();
            using (SqlCommand cmd = new SqlCommand("spfrmRPT_SumaryReport"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "Sum");
                cmd.Parameters.AddWithValue("@Year", txtYear.Text);
                cmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                dtHC = clsCommon.GetData(cmd);
            }

            DataTable dtCoverage = new DataTable();
            using (SqlCommand cmd = new SqlCommand("spfrmRPT_Coverage"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "Sum");
                cmd.Parameters.AddWithValue("@Year", txtYear.Text);
                cmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                dtCoverage = clsCommon.GetData(cmd);
            }
            string headerParam, headerValue, footerParam, footerValue, SumColumn, currentDate;
            headerParam = "";
            headerValue = "";
            footerParam = "";
            footerValue = "";
            SumColumn = "";
            currentDate = "";
            clsBaocao report = new clsBaocao();
            headerParam = "Year;CompanyName";
            // The header uses the company's display text, not its ID.
            headerValue = txtYear.Text + ";" + cboCompanyID.SelectedItem.Text;

            currentDate = System.DateTime.Now.ToString("dd/MM/yyyy");
            footerParam = "Date";
            footerValue = currentDate;

            // Each total stays 0, and coverage stays empty, when its result table is null or has
            // no rows.
            double ytd = 0, Carried = 0, Employees = 0, covernumber = 0,
                Hours = 0;
            string coverage = "";
            ytd = report.SumColumn(dt, "YTD");
            if (dtHC != null)
            {
                if (dtHC.Rows.Count > 0)
                {
                    // Only the first row of each totals table is read.
                    Employees = Convert.ToDouble(dtHC.Rows[0]["TotalEmp"]);
                    Hours = Convert.ToDouble(dtHC.Rows[0]["WorkHours"]);
                    Carried = Convert.ToDouble(dtHC.Rows[0]["Carried"]);
                }
            }
            if (dtCoverage != null)
            {
                if (dtCoverage.Rows.Count > 0)
                {
                    // The Sum value goes through ToString before conversion, so it is parsed with
                    // the current culture.
                    covernumber = Convert.ToDouble(dtCoverage.Rows[0]["Sum"].ToString());
                    coverage = dtCoverage.Rows[0]["Coverage"].ToString();
                }
            }
            // Floating-point division does not throw here. With 0 employees the result is
            // Infinity, or NaN when ytd is also 0. For example, ytd 1200 and 400 employees give 3,
            // and 6000 hours give proHours 0.2.
            double proday = ytd / Employees;
            double proHours = ytd / Hours;
            // Footer
            footerParam = footerParam + ";No1;No2;No3;No4;No5;No6;No7;No8";
            footerValue = footerValue + ";" + ytd.ToString() + ";" + Employees.ToString() + ";" + proday.ToString()
                + ";" + covernumber + ";" + coverage + ";" + Hours.ToString() + ";" + proHours.ToString();
            footerValue = footerValue + ";" + Carried.ToString();
            report.IsGroupLv1 = true;
            report.GroupLv1 = 1;
            report.IsGroupLv2 = false;
            report.GroupLv2 = 2;
            report.IsSum = true;
            report.IsSum1 = true;
            report.IsSum2 = false;
            report.AutoSort = false;
            report.sfileTemplate = Config.App_Domain + Config.DirReport + "SumaryReport.htm";
            report.sHeaderParams = headerParam;
            report.sHeaderValues = headerValue;
            report.sFooterParams = footerParam;
            report.sFooterValues = footerValue;
            string strReport = report.strReportBasic(dt);
            ExcelExporter exp = new ExcelExporter(this.Page);
            exp.ExportHTMLToExcel(strReport, "Excel");
            exp = null;
        }
    }
}
