/*
 * Sends the visitor to Login.aspx when Framework.Com.Mession.GlbUser is null; otherwise the page
 * loads without further setup.
 */
using System;
using System.Web;
using System.Web.UI;
using Framework.Class;

public partial class Default : PageComNotPer
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (Framework.Com.Mession.GlbUser == null) Response.Redirect("Login.aspx");

        if (!IsPostBack)
        {

        }
    }
}
