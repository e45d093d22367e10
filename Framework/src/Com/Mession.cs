/*
 * Wraps the session of the current request in named static properties, so pages share the
 * signed-in user's details and the list-page filters across requests. Text properties read and
 * write through Get and Set, with the property's name as the key. The two DataTable properties and
 * GlbLangID read the session directly. Every member dereferences HttpContext.Current and its
 * Session, so it can only be used while a request with session state is being handled.
 */
using System.Data;
using System.Web;

namespace Framework.Com
{
    /// <summary>
    /// Typed session values, kept in HttpContext.Current.Session under the property's name. A text
    /// value that was never set, or was set to null, reads as "".
    /// </summary>
    public static class Mession
    {
        private static string Get(string key)
        {
            // Applying ?? before ToString turns an absent entry into "" instead of throwing. Any
            // stored object comes back as its ToString text.
            return (HttpContext.Current.Session[key] ?? "").ToString();
        }

        private static void Set(string key, object value)
        {
            // A null value is stored as given, and the getters then cannot tell it apart from a
            // key that was never set.
            HttpContext.Current.Session[key] = value;
        }

        #region Signed-in user
        public static string GlbUserID { get { return Get("GlbUserID"); } set { Set("GlbUserID", value); } }
        public static string GlbUser { get { return Get("GlbUser"); } set { Set("GlbUser", value); } }
        public static string GlbUserName { get { return Get("GlbUserName"); } set { Set("GlbUserName", value); } }
        public static string GlbEmpIDUserID { get { return Get("GlbEmpIDUserID"); } set { Set("GlbEmpIDUserID", value); } }
        public static string GlbEmpID { get { return Get("GlbEmpID"); } set { Set("GlbEmpID", value); } }
        public static string GlbEmpThemes { get { return Get("GlbEmpThemes"); } set { Set("GlbEmpThemes", value); } }
        public static string GlbIsAccDomain { get { return Get("GlbIsAccDomain"); } set { Set("GlbIsAccDomain", value); } }
        public static string GlbAssembly { get { return Get("GlbAssembly"); } set { Set("GlbAssembly", value); } }
        public static string GlbFrmPathName { get { return Get("GlbFrmPathName"); } set { Set("GlbFrmPathName", value); } }
        public static string PageName { get { return Get("PageName"); } set { Set("PageName", value); } }

        /// <summary>
        /// The language of the session (a column of the caption table: "VN" or "EN"), kept under
        /// "LangID" as PageComNotPer.sLangID reads it; the application's LangID when none is set.
        /// </summary>
        public static string GlbLangID
        {
            // There is no setter, so the value under "LangID" comes from whatever writes that key
            // directly. For example, a session value of "EN" gives "EN", and with no session value
            // the application setting is returned.
            get { return HttpContext.Current.Session["LangID"] == null ? Config.LangID : HttpContext.Current.Session["LangID"].ToString(); }
        }
        #endregion

        #region Search state shared by the list pages
        /// <summary>
        /// This is a direct cast, not Get: an absent entry returns null instead of "". An entry
        /// holding anything other than a DataTable throws InvalidCastException.
        /// </summary>
        public static DataTable SearchData { get { return (DataTable)HttpContext.Current.Session["SearchData"]; } set { Set("SearchData", value); } }
        public static DataTable SearchDataPopup { get { return (DataTable)HttpContext.Current.Session["SearchDataPopup"]; } set { Set("SearchDataPopup", value); } }
        /// <summary>
        /// Each filter stays in the session until it is set again. A list page reading it therefore
        /// sees the last value written by any page of that session.
        /// </summary>
        public static string SearchCompany { get { return Get("SearchCompany"); } set { Set("SearchCompany", value); } }
        public static string SearchDept { get { return Get("SearchDept"); } set { Set("SearchDept", value); } }
        public static string SearchSection { get { return Get("SearchSection"); } set { Set("SearchSection", value); } }
        public static string SearchArea { get { return Get("SearchArea"); } set { Set("SearchArea", value); } }
        public static string SearchEmpID { get { return Get("SearchEmpID"); } set { Set("SearchEmpID", value); } }
        public static string SearchEmpName { get { return Get("SearchEmpName"); } set { Set("SearchEmpName", value); } }
        public static string SearchJobTitle { get { return Get("SearchJobTitle"); } set { Set("SearchJobTitle", value); } }
        public static string SearchJobLevel { get { return Get("SearchJobLevel"); } set { Set("SearchJobLevel", value); } }
        public static string SearchStatus { get { return Get("SearchStatus"); } set { Set("SearchStatus", value); } }
        public static string SearchFromDate { get { return Get("SearchFromDate"); } set { Set("SearchFromDate", value); } }
        public static string SearchToDate { get { return Get("SearchToDate"); } set { Set("SearchToDate", value); } }
        public static string SearchYear { get { return Get("SearchYear"); } set { Set("SearchYear", value); } }
        /// <summary>
        /// These five numbered slots have no fixed meaning in this class; only their key names
        /// separate them.
        /// </summary>
        public static string SearchParam1 { get { return Get("SearchParam1"); } set { Set("SearchParam1", value); } }
        public static string SearchParam2 { get { return Get("SearchParam2"); } set { Set("SearchParam2", value); } }
        public static string SearchParam3 { get { return Get("SearchParam3"); } set { Set("SearchParam3", value); } }
        public static string SearchParam4 { get { return Get("SearchParam4"); } set { Set("SearchParam4", value); } }
        public static string SearchParam5 { get { return Get("SearchParam5"); } set { Set("SearchParam5", value); } }
        public static string SearchUserID { get { return Get("SearchUserID"); } set { Set("SearchUserID", value); } }
        #endregion
    }
}
