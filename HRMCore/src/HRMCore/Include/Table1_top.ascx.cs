/*
 * A user control that, when created, reads the application path from
 * clsCommon.GetMyApplicationPath into the public field strApp; its Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Com;

namespace HRMCore.Include
{
    public partial class Table1_top : System.Web.UI.UserControl
    {
        public string strApp = Framework.Com.clsCommon.GetMyApplicationPath();
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
