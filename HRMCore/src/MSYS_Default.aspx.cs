/*
 * Page whose load handler does nothing; it derives directly from System.Web.UI.Page instead of
 * PageCom.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.DirectoryServices;
using Framework.Com;
using Framework.Controls;

public partial class MSYS_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {        
    }
}
