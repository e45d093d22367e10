/*
 * Handles application and session events, but only Session_Start holds code. For a
 * Windows-authenticated user it logs in through clsLogin with the account name. If that login
 * returns a message, it redirects to ErrorPage.aspx. It also loads the caption and message table
 * into the cache under "LangMess" when that entry is absent.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Framework.Com;
using Framework.Class;
using HRMCore.Com;
using System.Reflection;

namespace iHRP_DORREZO
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {
          
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            if (User.Identity.IsAuthenticated)
            {
                string[] sID;
                string sU = "";

                sID = (User.Identity.Name).Split('\\');
                sU = sID[1];

                clsLogin login = new clsLogin();
                login.LangID = Mession.GlbLangID;
                login.UserName = sU;
                // Passes the name of the assembly that holds Global to the login.
                login.sAssembly = Assembly.GetAssembly(typeof(Global)).GetName().Name.ToString();

                string strMsgLogin = "";
                strMsgLogin = login.WindowsLogin();
                // Any non-empty result means the login was refused; a fixed message is left in the
                // session for ErrorPage.aspx to show.
                if (strMsgLogin != "")
                {
                        Session["msgError"] = "Bạn không có quyền truy cập. Liên hệ Admin hệ thống";
                        Response.Redirect("ErrorPage.aspx");
                }

            }

            // Loaded once and reused by later sessions for as long as the cache entry exists.
            if (DataCache.GetCache("LangMess") == null)
            {
                clsCaptionLang cl = new clsCaptionLang();
                DataTable dt = new DataTable();
                dt = cl.GetAllLang();

                DataCache.SetCache("LangMess", dt);
            }
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}
