/*
 * Stores the application path from clsCommon in a public field when the control is constructed;
 * its Page_Load does nothing.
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
    public class Table1_bottom : System.Web.UI.UserControl
    {
        public string strApp = clsCommon.GetMyApplicationPath();

        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
    }
}
