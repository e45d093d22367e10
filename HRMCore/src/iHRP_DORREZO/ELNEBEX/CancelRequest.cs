/*
 * On first load only, this page adds three breadcrumbs: the home page, the module entry pointing
 * at ListCourse.aspx, and the current page name with an empty link.
 */
using System;
using Framework.Com;
using System.Web.UI.WebControls;
using Framework.Class;
using Framework.Controls;

namespace iHRP_DORREZO.ELNEBEX
{
    public class Cancelrequest : PageCom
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
