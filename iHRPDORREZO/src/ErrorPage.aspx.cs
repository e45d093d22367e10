/*
 * Copies the error text that other pages store in Session["msgError"] before redirecting here into
 * the public field sErr.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class ErrorPage : System.Web.UI.Page
{
    public string sErr;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["msgError"] != null)
            sErr = Session["msgError"].ToString();
    }
}
