/*
 * Builds the monthly training report and sends it to the browser as an Excel download. On first
 * load the form is filled with a title and a date range running from the first of the current
 * month to today. The export click calls stored procedure spfrmRPT_MonthlyTraining_02 twice, once
 * for detail rows and once for summary figures. It then passes the detail table, the header values
 * and the footer values to clsBaocao with an HTML template, and hands the resulting HTML to
 * ExcelExporter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using Framework.Controls;
using Framework.Com;
using Framework.Class;
using FPTToolWeb.Exports;
namespace HRMCore.SOLRALOR
{
    public partial class Monthlytraining : PageCom
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs on every load, not only the first, so the export button always causes a
            // full postback even inside an AJAX update panel. A partial postback could not deliver
            // the file that the click writes to the response.
            ScriptManager.GetCurrent(this).RegisterPostBackControl(cmdExport);
            
            if (!IsPostBack)
            {
                txtTitle.Text = "Monthly Training Report";
                // Both dates use dd/MM/yyyy. The start is day 01 of the current month and the end
                // is today, in the same text form the stored procedure receives below.
                txtFromDate.Text = "01/" + DateTime.Today.ToString("MM/yyyy");
                txtToDate.Text = DateTime.Today.ToString("dd/MM/yyyy");

               
            }
        }

        protected void cmdExport_Click(object sender, EventArgs e)
        {
            DataTable tbl = new DataTable();
            DataTable tbl2 = new DataTable();
            using (SqlCommand cmd = new SqlCommand("spfrmRPT_MonthlyTraining_02"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // GetDetail returns the rows for the report body. Unlike the GetSum call below, it
                // also passes the current user's ID from Mession.
                cmd.Parameters.AddWithValue("@Activity", "GetDetail");
                cmd.Parameters.AddWithValue("@FromDate", txtFromDate.Text.Trim());
                cmd.Parameters.AddWithValue("@ToDate", txtToDate.Text.Trim());
                cmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                tbl = clsCommon.GetData(cmd);
            }
            #region Init to store data

            // The summary values start empty, so the footer still fills, with blanks, when the
            // GetSum call returns null or no rows.
            string _SumTrHr = "", _SumNoOfPart = "", _TrhrEmp = "", _WorkHours = "";
            string _No1 = "", _No2 = "", _No3 = "", _SumTrHrYTD = "", _TrhrEmpYTD = "";
            #endregion
            #region Get Values

            using (SqlCommand cmd = new SqlCommand("spfrmRPT_MonthlyTraining_02"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetSum");               
                cmd.Parameters.AddWithValue("@FromDate", txtFromDate.Text.Trim());
                cmd.Parameters.AddWithValue("@ToDate", txtToDate.Text.Trim());
                cmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                tbl2 = clsCommon.GetData(cmd);

            }
            if (tbl2 != null)
            {
                if (tbl2.Rows.Count > 0)
                {
                    
                    // Row 0 holds the figures for the chosen period.
                    _SumTrHr = tbl2.Rows[0]["SumTrHr"].ToString();
                    _SumNoOfPart = tbl2.Rows[0]["SumNoOfPart"].ToString();
                    _TrhrEmp = tbl2.Rows[0]["TrhrEmp"].ToString();
                    _WorkHours = tbl2.Rows[0]["WorkHours"].ToString();
                    _No1 = tbl2.Rows[0]["No1"].ToString();
                    _No2 = tbl2.Rows[0]["No2"].ToString();



                    
                    // Row 1 holds year-to-date figures. The same SumTrHr and TrhrEmp columns are
                    // read again under YTD names, plus No3, which only this row supplies.
                    _SumTrHrYTD = tbl2.Rows[1]["SumTrHr"].ToString();
                    _TrhrEmpYTD = tbl2.Rows[1]["TrhrEmp"].ToString();
                    _No3 = tbl2.Rows[1]["No3"].ToString();
                    
                }
            }
            #endregion

            #region Init to Display
            string strGroupVL = "", strInValueGroupVL = "";
            string strFooterParams = "";
            string strFooterValues = "";
            string sTitle = txtTitle.Text;

            // Header names and values are semicolon-separated lists matched by position, so Title
            // pairs with the title text, FromDate with the start date, and so on. Adding a name
            // needs a value at the same position.
            strGroupVL = "Title;FromDate;ToDate;CompanyName";
            strInValueGroupVL =  sTitle + ";" + txtFromDate.Text + ";" + txtToDate.Text + ";" + cboCompanyID.SelectedItem.ToString();

            string sCreateateddate = DateTime.Now.ToString("dd/MM/yyyy");
            
            // Footer names and values are also paired by position. For example, the fourth name,
            // SumTrHrYTD, takes the fourth value, _SumTrHrYTD, and Date takes the export-time date
            // in sixth place.
            strFooterParams = "SumTrHr;SumNoOfPart;TrhrEmp;SumTrHrYTD;TrhrEmpYTD;Date;WorkHours;No1;No2;No3";
            strFooterValues = _SumTrHr + ";" + _SumNoOfPart + ";" + _TrhrEmp + ";" + _SumTrHrYTD + ";" + _TrhrEmpYTD + ";" + sCreateateddate + ";" + _WorkHours + ";" + _No1 + ";" + _No2 + ";" + _No3; 
           
            #endregion
            FPTToolWeb.Reports.v10.clsBaocao clsbc_XcptNghi = new FPTToolWeb.Reports.v10.clsBaocao();

            // Only first-level grouping is switched on; second-level grouping and the three sum
            // flags are all off.
            clsbc_XcptNghi.IsGroupLv1 = true;
            clsbc_XcptNghi.GroupLv1 = 1;
            clsbc_XcptNghi.IsGroupLv2 = false;
            clsbc_XcptNghi.GroupLv2 = 2;
            clsbc_XcptNghi.IsSum = false;
            clsbc_XcptNghi.IsSum1 = false;
            clsbc_XcptNghi.IsSum2 = false;
            clsbc_XcptNghi.sfileTemplate = Config.App_Domain + Config.DirReport + @"TR_MonthlyTraining.htm";
            clsbc_XcptNghi.sHeaderParams = strGroupVL;
            clsbc_XcptNghi.sHeaderValues = strInValueGroupVL;
            clsbc_XcptNghi.sFooterParams = strFooterParams;
            clsbc_XcptNghi.sFooterValues = strFooterValues;


            // The template is filled with the detail rows and the header and footer values to give
            // one HTML string, which ExcelExporter then sends as an Excel file.
            string stableHTML = clsbc_XcptNghi.strReportBasic(tbl);
            
            ExcelExporter objExportexcel = new ExcelExporter(this.Page);                    

            objExportexcel.ExportHTMLToExcel(stableHTML, "Excel");
            objExportexcel = null;
        }
    }
}
