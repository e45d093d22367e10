/*
 * Adds or edits one skill record in a page opened from another window, saving through
 * spfrmLS_Skill and reporting back by writing a ReturnDataToOpener script call into ltlAlert. The
 * SkillID, ParentID and Level query values are read on first load. A SkillID switches the page to
 * edit mode, loads the record and hides the save-and-add button. Saving either returns the result
 * to the opener at once or clears the name and rank for another entry, and txtStatusClose records
 * that such a save happened so that closing reports OK.
 */
namespace HRMCore.SELNERIO
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Framework.Class;
	using HRMCore.Com;
	using AjaxPro;
	using ComponentArt.Web.UI;

	public class SkillAddEdit : Framework.Class.PageComNotPer
	{
		protected System.Web.UI.WebControls.Label lblSkillHearder;
		protected System.Web.UI.WebControls.TextBox txtSkillID;
		protected System.Web.UI.WebControls.TextBox txtParentID;
		protected System.Web.UI.WebControls.TextBox txtLevel;
		protected System.Web.UI.WebControls.TextBox txtStatusClose;
		protected System.Web.UI.WebControls.TextBox txtSkillName;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator5;
		protected System.Web.UI.WebControls.TextBox txtRank;
		protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
		protected System.Web.UI.WebControls.LinkButton btnCheckList;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.ValidationSummary valErrorSum;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button btnSaveAdd;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnClose;
		protected System.Web.UI.WebControls.Literal ltlAlert;
				
		/// <summary>
		///		Trang load
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			Utility.RegisterTypeForAjax(typeof(SkillAddEdit));
			
			if (!Page.IsPostBack) 
			{
				try
				{
					// A missing query value becomes an empty string, so an empty txtSkillID means
					// a new skill.
					txtSkillID.Text = Request.Params["SkillID"]==null?"":Request.Params["SkillID"].ToString();
					txtParentID.Text = Request.Params["ParentID"]==null?"":Request.Params["ParentID"].ToString();
					txtLevel.Text = Request.Params["Level"]==null?"":Request.Params["Level"].ToString();
						
					if (txtSkillID.Text != "")
					{
						doLoadData(txtSkillID.Text);
						btnSave.Text = "Update";
						btnSaveAdd.Visible =false;
					}
				}
				catch (Exception ex) 
				{
					clsUtil.ShowMsgBox(this,clsSysParam.Msg.ERROR,ex.Message,true); 				
				}
			}
		}

		private void doLoadData(String strKeyValue) 
		{			
			// Only a non-blank key is looked up; the found record fills the parent, name and rank
			// fields.
			if (strKeyValue.Trim() == "") return;
			DataTable dtbRecord = new DataTable();
			using(SqlCommand curCommand = new SqlCommand("spfrmLS_Skill")) 
			{
				curCommand.CommandType = CommandType.StoredProcedure;
				curCommand.Parameters.AddWithValue( "@Activity", "GetDataByID");
				curCommand.Parameters.AddWithValue( "@SkillID", strKeyValue);
				dtbRecord = Framework.Com.clsCommon.GetData(curCommand);
			}
			if (dtbRecord == null) return;
			if (dtbRecord.Rows.Count <= 0) return;
			// Columns are read from the first row only.
			string strParentID = dtbRecord.Rows[0]["ParentID"].ToString();
			string strSkillName = dtbRecord.Rows[0]["SkillName"].ToString();
			string strRank = dtbRecord.Rows[0]["Rank"].ToString();
			string strLevel = dtbRecord.Rows[0]["Level"].ToString();
			string strCheckListTitle = dtbRecord.Rows[0]["CheckListTitle"].ToString();
			
			// Show data onto Form
			txtParentID.Text = strParentID;		
			txtSkillName.Text = strSkillName;	
			txtRank.Text = strRank;						
			// Only a level "4" skill gets the checklist link captioned with its CheckListTitle.
			if (strLevel == "4")
			{
				btnCheckList.Text = strCheckListTitle;
			}
		}

		/// <summary>
		///		Nut Save / Close
		/// </summary>
		protected void btnSaveClose_Click(object sender, System.EventArgs e)
		{
			string strErr="";			
			
			// An empty string from the shared save helper means success.
			strErr = Framework.Com.clsDB.sImpactDB(this.Page,"Save","spfrmLS_Skill","","","");
			if (strErr == "")
			{
				// Both values are escaped with EncodeJsString because they sit inside
				// single-quoted JavaScript literals; the third argument tells the opener the save
				// went through.
				ltlAlert.Text = "ReturnDataToOpener('" + EncodeJsString(txtSkillID.Text) + "','" + EncodeJsString(txtSkillName.Text) + "','OK')";
			} 
			else
			{				
				clsUtil.ShowMsgBox(this,clsSysParam.Msg.ERROR,strErr,true);
			}			
		}

		private static string EncodeJsString(string strValue)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (char c in strValue ?? "")
			{
				if (char.IsLetterOrDigit(c) || c == ' ' || c == '_' || c == '-' || c == '.') sb.Append(c);
				else sb.AppendFormat("\\u{0:x4}", (int)c);
			}
			return sb.ToString();
		}
		protected void btnCheckList_Click(object sender, System.EventArgs e)
		{
			// Runs only when the page has a skill ID, which comes from the query string on first
			// load.
			if (txtSkillID.Text != "")
			{				
				Response.Redirect("ChecklistTemplate.aspx?SkillID=" + txtSkillID.Text);
			}
		}

		protected void btnClose_Click(object sender, System.EventArgs e)
		{
			// txtStatusClose is "1" only after a successful save-and-add on this page, so closing
			// then reports OK; otherwise the opener receives NotOK.
			if (txtStatusClose.Text == "1")
			{
				ltlAlert.Text = "ReturnDataToOpener('" + EncodeJsString(txtSkillID.Text) + "','" + EncodeJsString(txtSkillName.Text) + "','OK')";
			}
			else
			{
				ltlAlert.Text = "ReturnDataToOpener('" + EncodeJsString(txtSkillID.Text) + "','" + EncodeJsString(txtSkillName.Text) + "','NotOK')";
			}
		}

		protected void btnSaveAdd_Click(object sender, System.EventArgs e)
		{
			string strErr="";			
			
			strErr = Framework.Com.clsDB.sImpactDB(this.Page,"Save","spfrmLS_Skill","","","");
			if (strErr == "")
			{
				// After success, name and rank are cleared for the next entry while parent and
				// level stay, and the status flag is set so that a later close reports OK.
				txtSkillName.Text = "";
				txtRank.Text = "";
				clsUtil.ShowMsgBox(this,clsSysParam.Msg.SAVE_SUCCESS,"",false);
				txtStatusClose.Text ="1";
			} 
			else
			{				
				clsUtil.ShowMsgBox(this,clsSysParam.Msg.ERROR,strErr,true);
			}	
		}
	}
}
