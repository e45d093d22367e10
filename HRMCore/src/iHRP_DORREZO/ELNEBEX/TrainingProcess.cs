/*
 * On the first request this page builds its breadcrumb trail of home page, module entry linked to
 * ListCourse.aspx, and current page with an empty link; later postbacks leave it unchanged.
 */
using System;
using Framework.Com;
using System.Web.UI;
using System.Web.UI.WebControls;
using Framework.Class;
using Framework.Controls;

namespace iHRP_DORREZO.ELNEBEX
{
    public class Trainingprocess : PageCom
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
