/*
 * Page class whose load handler does nothing, leaving all behaviour to PageCom.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Framework.Class;
using Framework.Com;

public partial class MSYS_SetUserToGoup : PageCom
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
