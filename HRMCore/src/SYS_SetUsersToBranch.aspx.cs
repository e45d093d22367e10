/*
 * Page code-behind whose load handler is empty, so no code here fills the branch and user grids or
 * the text boxes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.Services;
using FPTToolWeb.Reports;
using Framework.Class;
using Framework.Com;
using Framework.Controls;

public partial class MSYS_SetUsersToBranch : PageCom
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
