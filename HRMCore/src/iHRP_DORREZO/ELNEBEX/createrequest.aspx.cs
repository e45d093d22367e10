/*
 * Code-behind for an ELNEBEX page that sets the breadcrumb trail on the first request only.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using Framework.Class;
using Framework.Com;
using Framework.Controls;
using AjaxControlToolkit;

namespace iHRP_DORREZO.ELNEBEX
{
    public class Createrequest : PageCom
    {
        protected Framework.Controls.PageLinks PageLinks;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack) 
            {
                // Home, then the module pointing at ListCourse.aspx, then the current page with no
                // link.
                PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
                PageLinks.AddLink(PageModuleName, "ListCourse.aspx");
                PageLinks.AddLink(PagePageName, "");
            }
        }
    }
}
