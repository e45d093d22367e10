/*
 * Exposes application settings as static read-only properties, each one looking its key up again
 * through Get on every access. All of them pass through that one helper, so callers get plain
 * strings, and WriteLog gets a flag derived from one of them.
 */
using System.Configuration;

namespace Framework.Com
{
    /// <summary>
    /// Settings of the application, read from the appSettings of web.config under the same names.
    /// A setting that is not there reads as "".
    /// </summary>
    public static class Config
    {
        private static string Get(string name)
        {
            // Get never returns null, so a caller such as WriteLog can call string methods on a
            // missing setting without a null check.
            return ConfigurationManager.AppSettings[name] ?? "";
        }

        public static string ConnectionString { get { return Get("ConnectionString"); } }
        public static string ConnectionString_SYS { get { return Get("ConnectionString_SYS"); } }
        public static string App_Domain { get { return Get("App_Domain"); } }
        public static string DirReport { get { return Get("DirReport"); } }
        public static string UploadDirEmp { get { return Get("UploadDirEmp"); } }
        public static string LangID { get { return Get("LangID"); } }
        public static string LicenceKey { get { return Get("LicenceKey"); } }
        public static string ProjectCode { get { return Get("ProjectCode"); } }
        public static string Ldap_Domain { get { return Get("Ldap_Domain"); } }
        public static string Ldap_UserLogin { get { return Get("Ldap_UserLogin"); } }
        public static string Ldap_PassLogin { get { return Get("Ldap_PassLogin"); } }
        public static string PassDefault { get { return Get("PassDefault"); } }
        public static string SMTPServer { get { return Get("SMTPServer"); } }
        public static string SMTPUser { get { return Get("SMTPUser"); } }
        public static string SMTPPass { get { return Get("SMTPPass"); } }
        /// <summary>
        /// The comparison ignores case, so "True" or "TRUE" give true, while "1", "yes" or a
        /// missing key give false.
        /// </summary>
        public static bool WriteLog { get { return Get("WriteLog").ToLower() == "true"; } }
    }
}
