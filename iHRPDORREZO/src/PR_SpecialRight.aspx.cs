/*
 * Page code-behind based on PageCom whose load handler is empty, so any behaviour comes from the
 * base class or markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Class;

public partial class VELREVAN_SpecialRight : PageCom
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
