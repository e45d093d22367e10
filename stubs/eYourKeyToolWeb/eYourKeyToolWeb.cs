// Stand-in for the eYourKeyToolWeb library used by this project, written from its callers:
// clsBaocaoExcel + ExcelExporter in HR_ListEmpNew.aspx.cs and HR_EmpCV.aspx.cs, and mahoa in
// MTools/MaHoa.aspx.cs and MTools/LicenceKey.aspx.cs. The work is done in ../ReportKitShared.
using System.Web.UI;
using ReportKitShared;

namespace eYourKeyToolWeb.Reports.v12
{
    public class clsBaocaoExcel : HtmlReportBase
    {
        // The level-2 group heading row carries the group's sums.
        public bool IsSumGroupHeader2 { get { return SumInGroupHeader2; } set { SumInGroupHeader2 = value; } }
    }
}

namespace eYourKeyToolWeb.ToolExportExcel
{
    public class ExcelExporter : ExcelExporterBase
    {
        public ExcelExporter(Page page) : base(page) { }
    }
}

namespace eYourKeyToolWeb.Encrypt
{
    // Keyed encryption; giaiMa(MaHoa(x, k), k) == x. The callers show or store the result and catch
    // nothing, so giaiMa returns "" (no exception) for a wrong key or a value that is not a cipher text.
    public static class mahoa
    {
        public static string MaHoa(string text, string key)
        {
            return KitCipher.Encrypt(text, key);
        }

        public static string MaHoa(string text)
        {
            return KitCipher.Encrypt(text, KitCipher.BuiltInKey);
        }

        public static string giaiMa(string cipher, string key)
        {
            return KitCipher.Decrypt(cipher, key) ?? "";
        }

        public static string giaiMa(string cipher)
        {
            return giaiMa(cipher, KitCipher.BuiltInKey);
        }
    }
}
