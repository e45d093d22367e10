// Stand-in for the Excel exporter shared by the FPTToolWeb, NORLELIOToolWeb, eYourKeyToolWeb and
// calriVikToolWeb libraries used by this project, written from its callers:
// new ExcelExporter(this.Page).ExportHTMLToExcel(html, "Excel") after clsBaocao.strReportBasic
// (e.g. SELNERIO/Trainer.aspx.cs, HR_ListEmpNew.aspx.cs); each kit's ExcelExporter derives from this.
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.UI;

namespace ReportKitShared
{
    public abstract class ExcelExporterBase
    {
        readonly Page page;

        protected ExcelExporterBase(Page page)
        {
            this.page = page;
        }

        // Sends the HTML as an Excel download named fileName + ".xls" and ends the response.
        public void ExportHTMLToExcel(string html, string fileName)
        {
            html = html ?? "";
            if (html.IndexOf("charset", StringComparison.OrdinalIgnoreCase) < 0)
            {
                const string meta = "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />";
                var head = Regex.Match(html, @"<head[^>]*>", RegexOptions.IgnoreCase);
                html = head.Success ? html.Insert(head.Index + head.Length, meta) : meta + html;
            }
            var response = page.Response;
            response.Clear();
            response.Buffer = true;
            response.ContentType = "application/vnd.ms-excel";
            response.ContentEncoding = Encoding.UTF8;
            response.Charset = "utf-8";
            response.AddHeader("Content-Disposition", "attachment; filename=\"" + fileName + ".xls\"");
            var utf8 = new UTF8Encoding(true);
            response.BinaryWrite(utf8.GetPreamble());
            response.BinaryWrite(utf8.GetBytes(html));
            response.Flush();
            response.SuppressContent = true; // nothing the page renders afterwards is sent
            response.End();
        }
    }
}
