/*
 * On the first request, builds a breadcrumb of the localized home link to ../Default.aspx, the
 * module name linking to ListCourse.aspx and the page name.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.VisualBasic;
using HRMCore.Class.LS;
using Framework.Com;
using Framework.Class;
using Framework.Controls;
using HRMCore.Class.HR;
namespace iHRP_DORREZO.ELNEBEX
{
public class Overalltraining : PageCom

{
    protected PageLinks PageLinks;

    #region "Page Load"
    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks add nothing, so the trail is built once.
        if (!Page.IsPostBack)
        {
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(this.PageModuleName, "ListCourse.aspx");
            PageLinks.AddLink(this.PagePageName, "");
        }
    }


    #endregion
}
}
