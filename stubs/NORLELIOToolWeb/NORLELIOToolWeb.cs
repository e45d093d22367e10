// Stand-in for the NORLELIOToolWeb library used by this project, written from its callers:
// clsBaocao + ExcelExporter in MHR/EmpManagement.aspx.cs, SOLRALOR/EffLearning.aspx.cs and
// SOLRALOR/rptEmpSkillprofile.aspx.cs, and Encryption.Decrypt in MASS/EmpSkillProfile_Online.aspx.cs.
// The work is done in ../ReportKitShared.
using System;
using System.Web.UI;
using ReportKitShared;

namespace NORLELIOToolWeb.Reports.v10
{
    public class clsBaocao : HtmlReportBase
    {
    }
}

namespace NORLELIOToolWeb.Exports
{
    public class ExcelExporter : ExcelExporterBase
    {
        public ExcelExporter(Page page) : base(page) { }
    }
}

namespace NORLELIOToolWeb.Encrypt
{
    public static class Encryption
    {
        // Reverses FPTToolWeb.Encrypt.Encryption.Encrypt (the ?Value= of the mailed link).
        public static string Decrypt(string value)
        {
            string text = KitCipher.Decrypt(value, KitCipher.BuiltInKey);
            if (text == null) throw new ArgumentException("The value is not a valid encrypted link value.", "value");
            return text;
        }
    }
}
