/*
 * Signs a user in. Each load clears the session user, and the login button passes the typed
 * credentials to clsLogin.FormLogin, whose returned text is shown as the error. An empty result
 * counts as success and redirects to the HyperLink request value when IsLocalUrl accepts it,
 * otherwise to Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Class;
using Framework.LicenceKey;
using Framework.Com;

using System.Web.Configuration;
using System.Xml.XPath;
using System.Reflection;

public partial class Login : System.Web.UI.Page
{
    clsLogin lg = new clsLogin();
    private Key k = new Key();
    Framework.Class.clsCaptionLang Cap = new Framework.Class.clsCaptionLang();

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Runs on postbacks too, so any earlier sign-in is dropped whenever this page is requested
        // or posted.
        Mession.GlbUser = null;
        Mession.GlbUserID = null;
        Framework.Com.DataCache.RemoveCache("LangMess");
        // Kept in view state so btnLogin_Click can pass the assembly name to the login check.
        ViewState["GlbAssembly"] = Assembly.GetAssembly(typeof(Login)).GetName().Name.ToString();

        if (!IsPostBack)
        {
            txtUserName.Text = Mession.GlbEmpID;
        }
        txtUserName.Focus();
    }

    protected void btnLogin_Click(object sender, System.EventArgs e)
    {
        lg.LangID = Mession.GlbLangID;
        lg.UserName = txtUserName.Text;
        lg.Password = txtPassword.Text;
        lg.IsDomain = rdDomain.Checked;
        lg.sAssembly = ViewState["GlbAssembly"].ToString();
        lblError.Text = lg.FormLogin();

        if (lblError.Text == "")
        {
            if (Request.Params["HyperLink"] != null && IsLocalUrl(Request.Params["HyperLink"].ToString()))
            {
                Response.Redirect(Request.Params["HyperLink"].ToString());
            }
            else Response.Redirect("Default.aspx");
        }
    }

    /// <summary>
    /// Accepts relative URLs and absolute http or https URLs on the current host. It rejects empty
    /// or space-padded text, control characters, and anything starting with //, /\ or \, which
    /// browsers may treat as another host. For example, /Default.aspx gives true and //other.host/x
    /// gives false.
    /// </summary>
    private bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url) || url != url.Trim())
            return false;
        foreach (char c in url)
        {
            if (char.IsControl(c))
                return false;
        }
        if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
            return false;
        Uri uri;
        if (!Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uri))
            return false;
        if (!uri.IsAbsoluteUri)
            return true;
        return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
            && string.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
    }

}
