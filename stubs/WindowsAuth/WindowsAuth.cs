// Stand-in for IIS's Windows authentication used by this project (Mono's WindowsAuthenticationModule is not
// implemented and fastcgi-mono-server4 authenticates nobody). nginx serves the site a second time on 127.0.0.1:8081
// behind auth_basic against the domain's users (site/nginx.conf; ./run writes the password file from
// stubs/Ldap/users.txt) and hands the user it authenticated to the program as the FastCGI variable AUTH_USER,
// "HRM\name", as IIS would. This module, registered in web.config, makes that the request's User, so
// User.Identity.Name is "HRM\name" and Global.Session_Start and PageComNotPer run clsLogin.WindowsLogin as the code
// has it. On the main address (8080) nginx sets no AUTH_USER and nothing changes.
using System;
using System.Security.Principal;
using System.Web;

namespace WindowsAuth
{
    public class WindowsAuthModule : IHttpModule
    {
        public void Init(HttpApplication app)
        {
            app.AuthenticateRequest += delegate
            {
                HttpContext context = app.Context;
                HttpWorkerRequest request = (HttpWorkerRequest)((IServiceProvider)context).GetService(typeof(HttpWorkerRequest));
                string user = request == null ? null : request.GetServerVariable("AUTH_USER");
                if (!string.IsNullOrEmpty(user))
                    context.User = new GenericPrincipal(new GenericIdentity(user, "Negotiate"), new string[0]);
            };
        }

        public void Dispose()
        {
        }
    }
}
