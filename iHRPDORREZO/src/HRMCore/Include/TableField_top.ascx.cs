/*
 * Gives this user control's markup the application path through a public field. The empty load
 * handler means the control has no other server-side logic.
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
    public partial class TableField_top : System.Web.UI.UserControl
    {
        public string strApp = clsCommon.GetMyApplicationPath();
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
