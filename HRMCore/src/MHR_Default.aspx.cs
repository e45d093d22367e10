/*
 * Redirects every request for this page straight to List.aspx without rendering anything.
 */
using System;
using Framework.Com;
using System.Web.UI.WebControls;
using Framework.Class;

public class MHR_Default : PageCom
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Redirect("List.aspx");
    }
} 
