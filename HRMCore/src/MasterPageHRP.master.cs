/*
 * Master layout that greets the signed-in user, shows the logout link and, for non-domain
 * accounts, the change-password link, and sets the page title from the request URL. strApp and
 * strLogout are refilled on every request, while initPage runs on first load only.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Com;
using Framework.Class;
using HRMCore.Com;

public partial class MasterPageHRP : System.Web.UI.MasterPage
{
    public string strApp = "";
    public string strLogout = "";
    public DataTable tblModule = new DataTable();    
    protected void Page_Load(object sender, EventArgs e)
    {
        strApp = clsCommon.GetMyApplicationPath();
        strLogout = "Do you want to logout!?";
        if (!this.Page.IsPostBack) { initPage(); }
    }

    private void initPage()
    {
        if ((Mession.GlbUser) != null)
            {
            lblAccount.Text = "Welcome: " + Mession.GlbUser;
            logout.Visible = true;
            // The change-password link is shown only when GlbIsAccDomain is exactly "0".
            if (Mession.GlbIsAccDomain == "0")
                {
                ChangePass.Visible = true;
                }
            }
        else { lblAccount.Text = "Welcome."; logout.Visible = false; }
        
        lblTitle.Text = clsUtil.GetFunctionTitle(Request.Url.ToString());
    }
}
