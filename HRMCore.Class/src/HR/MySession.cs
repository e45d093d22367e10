/*
 * Keeps one DataTable in the current ASP.NET session under the key "TREmpDemandData", so it lasts
 * between requests of the same user; the property is static, but the value it reads and writes
 * belongs to each session.
 */
using System.Web;
using System.Data;

namespace HRMCore.Class.HR
{
    /// <summary>
    /// Summary description for MySession.
    /// </summary>
    public class MySession
    {
        #region "Bien session"
        public static DataTable EmpDemandData
        {
            get
            {
                if (HttpContext.Current.Session["TREmpDemandData"] != null)
                {
                    return (DataTable)HttpContext.Current.Session["TREmpDemandData"];
                }
                return null;

            }
            set
            {
                HttpContext.Current.Session["TREmpDemandData"] = value;
            }
        }
        #endregion
    }
}
