/*
 * Declares the controls of a page holding a label, a link button, a data grid and two hidden
 * inputs named for scroll offsets. Its load handler is empty, so the code binds and changes
 * nothing.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AjaxControlToolkit;
using Framework.Com;
using HRMCore.Com;
using HRMCore.Class.LS;
using HRMCore.Class.HR;

namespace HRMCore.MTools
{
	/// <summary>
	/// Summary description for Caption.
	/// </summary>
	public class Caption : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected System.Web.UI.WebControls.DataGrid dtgDish;
		protected System.Web.UI.HtmlControls.HtmlInputHidden scrollLeft;
		protected System.Web.UI.HtmlControls.HtmlInputHidden scrollTop;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
