/*
 * Enforces the current user's page permissions on top of the base page's loading of page info and
 * user data. Because the base constructor runs first, its Load handler is subscribed and invoked
 * before this one, so the page-info row behind PageReadAccess, PageEditAccess and PageDeleteAccess
 * is already loaded when this handler reads it. Users without read access are sent to the error
 * page. Otherwise the save, edit, update, delete and remove buttons found in the master page's
 * placeholder are enabled or disabled to match the user's rights.
 */
using System;
using Framework.Com;

namespace Framework.Class
{
	/// <summary>
	/// Summary description for PageCom.
	/// </summary>
	public class PageCom : PageComNotPer
	{
		public PageCom()
		{
			this.Load += new System.EventHandler(this.PageCom_Load);
		}
		private void PageCom_Load(object sender, System.EventArgs e)
		{
			#region ASP.NET 2.0
			// Runs only on the first request, so postbacks skip both the read-access redirect and
			// the button setup.
			if (!IsPostBack)
			{
				if (!PageReadAccess)
				{
					Session["msgError"] = "You not permission <b>" + PagePageName + "</b>";
					// Redirect with a single argument ends the response here, so the button setup
					// below is reached only when read access is granted.
					Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
				}
				System.Web.UI.WebControls.Button cmdSave,cmdEdit,cmdUpdate,btnSave,btnUpdate,btnEdit,cmdRemove,btnDelete,btnRemove,cmdDelete;
				// Requires a master page that has a control with ID CPH. The direct cast throws if
				// a control with the searched ID is not a Button, while the as-cast used for
				// btnUpdate yields null and the button is then skipped.
				cmdSave = (System.Web.UI.WebControls.Button)Master.FindControl("CPH").FindControl("cmdSave");
				btnSave = (System.Web.UI.WebControls.Button)Master.FindControl("CPH").FindControl("btnSave");
				cmdEdit = (System.Web.UI.WebControls.Button)Master.FindControl("CPH").FindControl("cmdEdit");
				btnEdit = (System.Web.UI.WebControls.Button)Master.FindControl("CPH").FindControl("btnEdit");
				cmdUpdate = (System.Web.UI.WebControls.Button)Master.FindControl("CPH").FindControl("cmdUpdate");
				btnUpdate = Master.FindControl("CPH").FindControl("btnUpdate") as System.Web.UI.WebControls.Button;


				// Each save, edit or update button that exists ends up enabled exactly when
				// PageEditAccess is true; missing buttons are ignored.
				if(cmdSave != null)
				{
					if(PageEditAccess)
					{
						cmdSave.Enabled = true;
					}
					else
					{
						cmdSave.Enabled = false;
					}
				}
				if(btnSave != null)
				{
					if(PageEditAccess)
					{
						btnSave.Enabled = true;
					}
					else
					{
						btnSave.Enabled = false;
					}
				}
				if(cmdEdit != null)
				{
					if(PageEditAccess)
					{
						cmdEdit.Enabled = true;
					}
					else
					{
						cmdEdit.Enabled = false;
					}
				}
				if(btnEdit != null)
				{
					if(PageEditAccess)
					{
						btnEdit.Enabled = true;
					}
					else
					{
						btnEdit.Enabled = false;
					}
				}
				if(cmdUpdate != null)
				{
					if(PageEditAccess)
					{
						cmdUpdate.Enabled = true;
					}
					else
					{
						cmdUpdate.Enabled = false;
					}
				}
				if(btnUpdate != null)
				{
					if(PageEditAccess)
					{
						btnUpdate.Enabled = true;
					}
					else
					{
						btnUpdate.Enabled = false;
					}
				}

				cmdDelete = (System.Web.UI.WebControls.Button)Master.FindControl("CPH").FindControl("cmdDelete");
				btnDelete = (System.Web.UI.WebControls.Button)Master.FindControl("CPH").FindControl("btnDelete");
				btnRemove = (System.Web.UI.WebControls.Button)Master.FindControl("CPH").FindControl("btnRemove");
				cmdRemove = (System.Web.UI.WebControls.Button)Master.FindControl("CPH").FindControl("cmdRemove");

				// Delete and remove buttons follow PageDeleteAccess in the same way.
				if(cmdDelete != null)
				{
					if (PageDeleteAccess)cmdDelete.Enabled = true;
					else cmdDelete.Enabled = false;
				}
				if(btnDelete != null)
				{
					if (PageDeleteAccess)btnDelete.Enabled = true;
					else btnDelete.Enabled = false;
				}
				if(btnRemove != null)
				{
					if (PageDeleteAccess)btnRemove.Enabled = true;
					else btnRemove.Enabled = false;
				}
				if(cmdRemove != null)
				{
					if (PageDeleteAccess)cmdRemove.Enabled = true;
					else cmdRemove.Enabled = false;
				}



			}
			#endregion
		}
		
		#region ASP.NET 2.0
		/// <summary>
		/// Routes rendering through the virtual RenderBody, so a derived page overriding RenderBody
		/// still controls the output.
		/// </summary>
		protected override void Render(System.Web.UI.HtmlTextWriter writer)
		{
			RenderBody(writer);
		}
		#endregion
	}
}
