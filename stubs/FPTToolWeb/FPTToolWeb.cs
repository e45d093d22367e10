// Stand-in for the FPTToolWeb library used by this project, written from its callers:
// clsBaocao + ExcelExporter in the SOLRALOR/SELNERIO/MASS report pages (e.g. SELNERIO/Trainer.aspx.cs,
// SOLRALOR/SumaryReport.aspx.cs, SOLRALOR/rptEmpSkillprofile2.aspx.cs) and Encryption.Encrypt in
// ELNEBEX/Perfomancereview.aspx.cs. The work is done in ../ReportKitShared.
using System.Web.UI;
using ReportKitShared;

namespace FPTToolWeb.Reports.v10
{
    public class clsBaocao : HtmlReportBase
    {
        // Sort the rows by the group columns first (default true).
        public bool AutoSort { get { return SortByGroups; } set { SortByGroups = value; } }
    }

    // 1-based column numbers for GroupLv1/GroupLv2 (rptEmpSkillprofile2.aspx.cs).
    public enum clsColumnPosition
    {
        Major = 1,
        Minor = 2
    }
}

namespace FPTToolWeb.Exports
{
    public class ExcelExporter : ExcelExporterBase
    {
        public ExcelExporter(Page page) : base(page) { }
    }
}

namespace FPTToolWeb.Encrypt
{
    public static class Encryption
    {
        // URL-safe; NORLELIOToolWeb.Encrypt.Encryption.Decrypt reverses it.
        public static string Encrypt(string text)
        {
            return KitCipher.Encrypt(text, KitCipher.BuiltInKey);
        }
    }
}
