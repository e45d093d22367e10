/*
 * Master page for popup windows that on every load reads the application path and exposes it
 * through the public field strApp.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using System.Data.Sql;
using Framework.Com;

public class MasterPagePopup : System.Web.UI.MasterPage
{
    protected HtmlHead Head1;
    protected ContentPlaceHolder head;
    protected HtmlForm form1;
    protected HRMCore.Include.Table1_top Table1_top1;
    protected iHRP_DORREZO.Include.HeaderText_top HeaderText_top1;
    protected Label lblTitle;
    protected iHRP_DORREZO.Include.HeaderText_bottom HeaderText_bottom1;
    protected ScriptManager ScriptManager1;
    protected ContentPlaceHolder CPH;
    protected HRMCore.Include.Table1_bottom Table1_bottom1;

    /// <summary>
    /// Stays empty until this master's Load runs, which in ASP.NET comes after the content page's
    /// Load, so a content page's Page_Load still reads an empty string here.
    /// </summary>
    public string strApp = "";

    protected void Page_Load(object sender, EventArgs e)
    {
       strApp = Framework.Com.clsCommon.GetMyApplicationPath();
    }
}
