/*
 * Page whose code does nothing on load; the allowance form's grid, fields and buttons get no
 * server-side behavior from this class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Class;
using HRMCore;
using Framework.Controls;
using ComponentArt.Web.UI;
using ComponentArt;
using System.Data.SqlClient;
using System.Web.Services;

public partial class VELREVAN_Allowance : Framework.Class.PageCom
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
