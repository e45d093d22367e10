/*
 * Exports an end-of-learning-contract report to Excel for a chosen from-date. cmdExport_Click runs
 * spfrmRPT_TR_EffLearning_06 with the date text and fills the TR_EffLearning.htm template through
 * clsBaocao. The header carries the title and date, and the footer carries the export date and row
 * count. The resulting HTML is sent to the browser as an Excel download.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using Framework.Com;
using Framework.Class;
using NORLELIOToolWeb.Exports;
using NORLELIOToolWeb.Reports.v10;

namespace HRMCore.SOLRALOR
{
    public class EffLearning : Framework.Class.PageCom
    {
        protected HRMCore.Include.TableField_top TableField_top1;
        protected TextBox txtTitle;
        protected RequiredFieldValidator Requiredfieldvalidator2;
        protected TextBox txtFromDate;
        protected AjaxControlToolkit.MaskedEditExtender MaskedEditExtender5;
        protected AjaxControlToolkit.MaskedEditValidator MaskedEditValidator5;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender2;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected CustomValidator CVdComInDate;
        protected Label lblMessage;
        protected ValidationSummary valErrorSum;
        protected Label Label2;
        protected Button cmdExport;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;

        protected void Page_Load(object sender, EventArgs e)
        {
            #region Normalize
            // The export button is registered for a full postback because a file response cannot
            // be delivered through an asynchronous partial update.
            ScriptManager.GetCurrent(this).RegisterPostBackControl(cmdExport);

            #endregion Normalize
            if (!IsPostBack)
            {
                txtTitle.Text = "END OF LEARNING CONTRACT";
                // The date defaults to today as dd/MM/yyyy text. That text is passed to the
                // procedure as @FromDate without being converted to a date.
                txtFromDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            }
        }

        protected void cmdExport_Click(object sender, EventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            using (System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand("spfrmRPT_TR_EffLearning_06"))
            {
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@FromDate", txtFromDate.Text.Trim());
                dt = Framework.Com.clsCommon.GetData(myCommand);
            }

            string strHeader = "", strHeaderNote = "", strData = "";
            string strNoteData = "";

            string strTitle = "";

            strTitle = txtTitle.Text;

            // The header names and values are built as matching semicolon-separated lists, with
            // the title first and the date second.
            strHeader = "Title;FromDate";
            strData = strTitle + ";" + txtFromDate.Text;


            string strDateC = DateTime.Now.ToString("dd/MM/yyyy");
            strHeaderNote = "Date;Count";
            // The footer pairs today's date with the number of rows the procedure returned, for
            // example "Date;Count" with the current date and 12.
            strNoteData = strDateC + ";" + dt.Rows.Count.ToString();

            clsBaocao objBaocao = new clsBaocao();

            objBaocao.IsGroupLv1 = false;
            objBaocao.GroupLv1 = 1;
            objBaocao.IsGroupLv2 = false;
            objBaocao.GroupLv2 = 2;
            objBaocao.IsSum = false;
            objBaocao.IsSum1 = false;
            objBaocao.IsSum2 = false;

            // The template path is built by joining the application domain and the report
            // directory with the file name.
            objBaocao.sfileTemplate = Framework.Com.Config.App_Domain
                                    + Framework.Com.Config.DirReport + "TR_EffLearning.htm";
            objBaocao.sHeaderParams = strHeader;
            objBaocao.sHeaderValues = strData;

            objBaocao.sFooterParams = strHeaderNote;
            objBaocao.sFooterValues = strNoteData;

            string strReport = objBaocao.strReportBasic(dt);

            ExcelExporter exp = new ExcelExporter(this.Page);
            // The report HTML, not a native workbook, is what ExportHTMLToExcel receives along
            // with the "Excel" argument.
            exp.ExportHTMLToExcel(strReport, "Excel");
            exp = null;
        }

    }
}
