/*
 * User control with no load logic that exposes the application path as the public field strApp.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Class;
using Framework.Com;
using System.Data.SqlClient;
using Framework.Controls;
using eYourKeyToolWeb.Reports.v12;
using eYourKeyToolWeb.ToolExportExcel;

namespace HRMCore.Include
{
    public class HeaderText_bottom : System.Web.UI.UserControl
    {
        /// <summary>
        /// A field initializer, so GetMyApplicationPath is called each time the control is
        /// constructed, before Page_Load runs.
        /// </summary>
        public string strApp = clsCommon.GetMyApplicationPath();

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
