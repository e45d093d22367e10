/*
 * Popup master page that stores the application path in the public strApp on every request,
 * postbacks included, and sets nothing else.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Com;

public partial class MasterPagePopup : System.Web.UI.MasterPage
{
    public string strApp = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        
        strApp = clsCommon.GetMyApplicationPath();
        if (!this.Page.IsPostBack) { }
    }
}
