	/*
	 * Shows the current employee's account ID and user name and lets them set a new password. The
	 * first load builds the breadcrumb links and reads the account for Mession.GlbEmpID. Saving
	 * hashes the entered password and updates that account, then returns to ListAccount.aspx on
	 * success.
	 */
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Security;

	using Framework.Class;
	using Framework.Com;


	public  class MSYS_NewAccountLocal: Framework.Class.PageComNotPer
	{
		protected Framework.Controls.PageLinks PageLinks;
		protected HRMCore.Include.TableField_top TableField_top1;
		protected System.Web.UI.WebControls.ValidationSummary valErrorSum;
		protected System.Web.UI.WebControls.CompareValidator ValOrder;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox txtID;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtUserName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.HtmlControls.HtmlTableRow trPass;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.HtmlControls.HtmlTableRow trPass1;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox txtComfirmPass;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected HRMCore.Include.TableField_bottom TableField_bottom1;
		protected System.Web.UI.WebControls.Button cmdSave;
		protected System.Web.UI.WebControls.Button cmdCancel;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// Breadcrumb order: the home page, then the module linked to ListAccount.aspx,
				// then the current page with no link.
				PageLinks.AddLink (GetText (true, "HomePage"), "../Default.aspx");
				PageLinks.AddLink (PageModuleName, "ListAccount.aspx");
				PageLinks.AddLink (PagePageName, "");

				LoadData();
			}
		}
		
		/// <summary>
		/// Load Data
		/// </summary>
		private void LoadData()
		{
			try
			{		
				// Only the first returned row is used; an empty table makes Rows[0] throw, and the
				// catch below stores the message in Session["msgError"] and redirects to the error
				// page.
				using (DataTable dtbUser=HRMCore.Com.clsAccount.GetEmpID(Mession.GlbEmpID))
				{
					DataRow dtrUser=dtbUser.Rows[0];
					txtID.Text = dtrUser["UserID"].ToString();
					txtUserName.Text = dtrUser["sUserName"].ToString();
				}
			}
			catch(Exception e)
			{
				Session["msgError"]= e.Message.ToString();
				Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath()+"/ErrorPage.aspx");
			}
		}


		public void LoadCombox(string ComID, string sDeptID)
		{
		}

		protected void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ListAccount.aspx");
		}

		protected void cmdSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The password is stored as the MD5 hex digest from
				// HashPasswordForStoringInConfigFile, not as entered.
				string strComfirmPass = FormsAuthentication.HashPasswordForStoringInConfigFile(txtPassword.Text, "md5");
				// The update runs only when the session holds an employee ID. The ID and user name
				// come from the fields LoadData filled, the second argument is passed empty, and
				// the page moves to the list only when UpdateUser returns true.
				if(Mession.GlbEmpID != "")
				{					
					//Update
					if(clsUser.UpdateUser(txtID.Text,"",txtUserName.Text,strComfirmPass))
					{
						Response.Redirect("ListAccount.aspx");
					}
				}
			}
			catch
			{
			}
		}
	}
