/*
 * Breadcrumb-only page: the first request links home, then the module at ListCourse.aspx, then the
 * current page with an empty URL, and postbacks skip this setup entirely.
 */
using System;
using Framework.Com;
using System.Web.UI.WebControls;
using Framework.Class;
using Framework.Controls;

namespace iHRP_DORREZO.ELNEBEX
{
    public class Collectingdemand : PageCom
    {
        #region BaseProperty

        protected PageLinks PageLinks;

        #endregion

        #region PageEvent

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
                PageLinks.AddLink(PageModuleName, "ListCourse.aspx");
                PageLinks.AddLink(PagePageName, "");
            }
        }

        #endregion
    }
}
