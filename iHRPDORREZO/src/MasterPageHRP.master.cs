/*
 * Master page that stores clsCommon.GetMyApplicationPath in strApp on every request. On the first,
 * non-postback request only, it greets the user held in Session["GlbUser"] and shows the logout
 * link, or greets a generic user and hides the link.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MasterPageHRP : System.Web.UI.MasterPage
{
    public string strApp = "";
    protected void Page_Load(object sender, EventArgs e)
    {        
         // Assigned before the postback check, so strApp is set on postbacks too.
         strApp = Framework.Com.clsCommon.GetMyApplicationPath();
        if (!(Page.IsPostBack))
        {
            if (Session["GlbUser"] != null)
            {
                lblAccount.Text = "Welcome: " + Session["GlbUser"].ToString();
                logout.Visible = true;
            }
            else
            {
                lblAccount.Text = "Welcome: User";
                logout.Visible = false;
            }
        }
    }
}
