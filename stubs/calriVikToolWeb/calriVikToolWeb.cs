// Stand-in for the calriVikToolWeb library used by this project, written from its callers:
// clsBaocaoExcel + ExcelExporter in iHRPDORREZO/src/HR_ListEmpNew.aspx.cs. The work is done in
// ../ReportKitShared.
using System.Web.UI;
using ReportKitShared;

namespace calriVikToolWeb.Reports.v12
{
    public class clsBaocaoExcel : HtmlReportBase
    {
        // The level-2 group heading row carries the group's sums.
        public bool IsSumGroupHeader2 { get { return SumInGroupHeader2; } set { SumInGroupHeader2 = value; } }
    }
}

namespace calriVikToolWeb.ToolExportExcel
{
    public class ExcelExporter : ExcelExporterBase
    {
        public ExcelExporter(Page page) : base(page) { }
    }
}
