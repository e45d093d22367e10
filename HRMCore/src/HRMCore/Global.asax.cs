/*
 * When a new session starts for a Windows-authenticated user, runs the framework's Windows login
 * for that account and sends the browser to Login.aspx if that login returns any text. The other
 * application and session events are empty.
 */
using System;
using System.EnterpriseServices;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using Framework.Class;
using System.Reflection;
namespace HRMCore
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
                string[] ret = User.Identity.Name.Split('\\');
                string _kq = "";
                string UserName = ret[1];

                clsLogin cl;
                cl = new clsLogin();
                cl.LangID = Framework.Com.Mession.GlbLangID;
                cl.UserName = UserName;
                // The login is told the name of the assembly that holds Global, which is this web
                // application's assembly.
                cl.sAssembly = Assembly.GetAssembly(typeof(Global)).GetName().Name.ToString();

                _kq = "";
                // An empty result lets the session continue; any other text redirects to
                // Login.aspx.
                _kq = cl.WindowsLogin();
                if (_kq != "")
                {
                    Response.Redirect("Login.aspx");
                }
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
