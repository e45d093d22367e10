/*
 * Clears the stored user state on every load, then on the login button passes the typed
 * credentials, the domain choice and the page's assembly name to clsLogin.FormLogin. An empty
 * string from FormLogin counts as success and any other text is shown as the error. On success the
 * user goes to the HyperLink parameter when IsLocalUrl accepts it, otherwise to Default.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Login : System.Web.UI.Page
{

    #region public & Priavte
    Framework.Class.clsLogin lg = new Framework.Class.clsLogin();
    Framework.LicenceKey.Key k = new Framework.LicenceKey.Key();
    Framework.Class.clsCaptionLang Cap = new Framework.Class.clsCaptionLang();
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        Framework.Com.Mession.GlbUser = null;
        Framework.Com.Mession.GlbUserID = null;
        Framework.Com.DataCache.RemoveCache("LangMess");
        // The assembly name is kept in view state so the click handler, which runs on a postback,
        // can pass it to FormLogin.
        this.ViewState["GlbAssembly"] = System.Reflection.Assembly.GetAssembly(typeof(Login)).GetName().Name.ToString();
        if (!IsPostBack)
        {
            txtUserName.Text = Framework.Com.Mession.GlbEmpID;
        }
        txtUserName.Focus();
    }

    protected void btnLogin_Click(object sender, EventArgs e)
    {
        lg.LangID = Framework.Com.Mession.GlbLangID;

        lg.UserName = txtUserName.Text;
        lg.Password = txtPassword.Text;
        lg.IsDomain = rdDomain.Checked;
        lg.sAssembly = (string)this.ViewState["GlbAssembly"];
        lblError.Text = lg.FormLogin();
        if (lblError.Text == "")
        {
            string target = Request.Params["HyperLink"];
            if (target != null && IsLocalUrl(target))
            {
                Response.Redirect(target);
            }
            else
                Response.Redirect("Default.aspx");
        }
    }

    private bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url)) return false;
        foreach (char c in url)
        {
            if (char.IsControl(c) || c == '\\') return false;
        }
        // A URL such as //host/path can pass as relative yet point to another host, so it is
        // rejected here.
        if (url.TrimStart().StartsWith("//")) return false;
        Uri uri;
        if (Uri.TryCreate(url, UriKind.Absolute, out uri))
        {
            return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                && string.Equals(uri.Authority, Request.Url.Authority, StringComparison.OrdinalIgnoreCase);
        }
        return Uri.TryCreate(url, UriKind.Relative, out uri);
    }

}
