/*
 * Builds this page's breadcrumb on first load and does nothing else.
 */
namespace iHRP_DORREZO.ELNEBEX
{
    using Framework.Class;
    using Framework.Controls;
    using System;
    using System.Data.SqlClient;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web;
    public class ListDemand : Framework.Class.PageCom
    {
        protected Framework.Controls.PageLinks PageLinks;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request adds the crumbs: home, the module linked to ListCourse.aspx,
            // then this page with an empty URL.
            if (!base.IsPostBack)
            {
                this.PageLinks.AddLink(base.GetText(true, "HomePage"), "../Default.aspx");
                this.PageLinks.AddLink(base.PageModuleName, "ListCourse.aspx");
                this.PageLinks.AddLink(base.PagePageName, "");
            }
        }
    }
}
