/*
 * Page whose own code only builds breadcrumbs on the first request: home page, the module name
 * linked to ListCourse.aspx, then the current page name with an empty link; postbacks add nothing.
 */
using System;
using Framework.Com;
using System.Web.UI.WebControls;
using Framework.Class;
using Framework.Controls;

namespace iHRP_DORREZO.ELNEBEX
{
    public class Approvedemand : PageCom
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
