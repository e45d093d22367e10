/*
 * Exposes the application path through the public field strApp, which
 * clsCommon.GetMyApplicationPath computes each time the control is created.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Framework.Com;

namespace iHRP_DORREZO.Include
{
    public class HeaderText_top : System.Web.UI.UserControl
    {
        public string strApp = clsCommon.GetMyApplicationPath();
        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
