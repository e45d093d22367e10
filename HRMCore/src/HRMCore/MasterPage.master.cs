/*
 * Sets up the shared page frame around every page. On every request, postbacks included, it stores
 * the application path and a logout confirmation text in public fields. On the first load only, it
 * sets the welcome label, shows or hides the logout and change-password links, and looks up the
 * page title.
 */
namespace HRMCore
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.DirectoryServices;
	using Framework.Com;
	using Framework.LicenceKey;
	using Framework.Controls;

	/// <summary>
	///		Summary description for MasterPage.
	/// </summary>
	public class MasterPage : System.Web.UI.MasterPage
	{

		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.ImageButton Imagebutton1;
		protected System.Web.UI.WebControls.Label lblAccount;
		protected System.Web.UI.WebControls.ImageButton btn;
		protected System.Web.UI.HtmlControls.HtmlAnchor ChangePass;
		protected System.Web.UI.HtmlControls.HtmlAnchor logout;
		protected HRMCore.Menu.TopMenu TopMenu1;
		protected HRMCore.Include.Table1_top Table1_top1;
		protected HRMCore.Include.HeaderText_top HeaderText_top1;
		protected System.Web.UI.WebControls.Label lblTitle;
		protected HRMCore.Include.HeaderText_bottom HeaderText_bottom1;
		protected System.Web.UI.ScriptManager ScriptManager1;
		protected System.Web.UI.UpdatePanel UpdatePanel1;
		protected System.Web.UI.WebControls.ContentPlaceHolder CPH;
		protected AjaxControlToolkit.ModalPopupExtender mdlPopup;
		protected System.Web.UI.WebControls.Panel pnlPopup;
		protected HRMCore.Include.Table1_bottom Table1_bottom1;
		protected System.Web.UI.WebControls.Label lblFooter;


		public string strApp = "";
		public string strLogout = "";

		public DataTable tblModule=new DataTable();
		

		protected void Page_Load(object sender, System.EventArgs e)
		{
			strApp= clsCommon.GetMyApplicationPath();
			strLogout= "Do you want to logout!?";
			if(!IsPostBack) 
			{	
				initPage();
			}
		}

		private void initPage()
		{
			//Kiem tra user da login hay chua
			if(Mession.GlbUser!=null)
			{				
				// When Mession.GlbUser is set, the label greets that user and the logout link is
				// shown; the change-password link is shown only when GlbIsAccDomain is the string
				// "0".
				lblAccount.Text = "Welcome: "+ Mession.GlbUser;
				logout.Visible = true;
				if (Mession.GlbIsAccDomain == "0")
				{
					ChangePass.Visible = true;
				}
			}
			else
			{
				// With no user, the greeting has no name and the logout link is hidden.
				lblAccount.Text = "Welcome." ;	
				logout.Visible = false;
			}
			// The title is looked up from the full request URL, query string included, and is set
			// whether or not anyone is logged in.
			lblTitle.Text = HRMCore.Com.clsUtil.GetFunctionTitle(Request.Url.ToString());
		}
	}
}
