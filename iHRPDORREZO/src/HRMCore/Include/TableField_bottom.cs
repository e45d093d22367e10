/*
 * User control that only exposes strApp, taken from clsCommon.GetMyApplicationPath when the
 * control is constructed, for use by its markup; Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace HRMCore.Include
{
    public class TableField_bottom : System.Web.UI.UserControl
    {
        public string strApp = Framework.Com.clsCommon.GetMyApplicationPath();
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
