/*
 * Serves the start page, which requires a signed-in user in Mession.GlbUser and sends anyone else
 * to Login.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Framework.Class;
using Framework.Com;
using Framework.LicenceKey;
using HRMCore.Com;
using System.Xml.Xsl;
using System.Xml.XPath;

using System.Data.OleDb;
using System.Web.Configuration;

using Framework.Controls;
using System.Net.Mail;

public partial class Default : PageComNotPer
{
    protected void Page_Load(object sender, EventArgs e)
    {            
        // Runs on every request, postbacks included.
        if (Mession.GlbUser == null)
            Response.Redirect("Login.aspx");
    }
}
