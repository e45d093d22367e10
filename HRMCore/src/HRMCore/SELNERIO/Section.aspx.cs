/*
 * Lists, searches, edits and deletes section records through the spfrmLS_Section stored procedure,
 * with the @Activity parameter choosing the operation. The first load fills the Used dropdown,
 * binds the grid and, when the URL carries Value, loads that section. Clicking a grid row
 * redirects back to this page with the row key as Value, which closes that loop. On every load,
 * Page_Load copies the keys of checked grid rows into arrSelected, which btnDelete_Click then
 * deletes. Save and delete both end in doReset, which clears the form and rebinds the grid.
 */
namespace HRMCore.SELNERIO
{
	using System;
	using System.Data;
	using System.Collections;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using HRMCore.Com;
	using AjaxPro;
	using ComponentArt.Web.UI;

	public class Section : Framework.Class.PageCom
	{
		protected Framework.Controls.PageLinks PageLinks;
		protected HRMCore.Include.TableField_top TableField_top1;
		protected System.Web.UI.WebControls.TextBox txtSectionID;
		protected System.Web.UI.WebControls.DropDownList cboCompanyID;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.DropDownList cboDeptID;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.TextBox txtSectionCode;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.TextBox txtSectionName;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.WebControls.TextBox txtRemark;
		protected System.Web.UI.WebControls.TextBox txtRank;
		protected System.Web.UI.WebControls.DropDownList cboUsed;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator5;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.ValidationSummary valErrorSum;
		protected System.Web.UI.WebControls.Label Label1;
		protected HRMCore.Include.TableField_bottom TableField_bottom1;
		protected AjaxControlToolkit.CascadingDropDown ccd1;
		protected AjaxControlToolkit.CascadingDropDown ccd2;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.Button btnReset;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnDelete;
		protected ComponentArt.Web.UI.Grid grdList;
		protected ComponentArt.Web.UI.GridServerTemplate EditTemplate;
		protected ComponentArt.Web.UI.ClientTemplate GroupHeadingTemplate;
		protected ComponentArt.Web.UI.ClientTemplate LoadingFeedbackTemplate;
		protected ComponentArt.Web.UI.ClientTemplate SliderTemplate;
		/// <summary>
		/// Holds the data-key values of the rows ticked in the grid's Select column; it is cleared
		/// and rebuilt on each request, so it never carries keys from an earlier postback.
		/// </summary>
		private System.Collections.ArrayList arrSelected = new System.Collections.ArrayList();		

		/// <summary>
		///		Trang load
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			Utility.RegisterTypeForAjax(typeof(Section));
			// The handler is attached on every request, postbacks included, because event wiring
			// is not kept between requests.
			grdList.ItemCommand += new Grid.ItemCommandEventHandler(grdList_ItemCommand);
			if (!Page.IsPostBack) 
			{
				clsUtil.CreateDropDownTrueFalse(cboUsed);
				bindDataGrid();
				string strValue = Request.Params["Value"]==null?"":Request.Params["Value"].ToString();
				doLoadData(strValue);
			}
			// Page_Load runs before button click handlers in the ASP.NET page cycle, so filling
			// the list here makes it ready for btnDelete_Click.
			arrSelected.Clear();
			GridItemCollection grdItems = grdList.GetCheckedItems(grdList.Levels[0], grdList.Levels[0].Columns["Select"]);
			foreach (GridItem item in grdItems) 
			{
				// Each entry is the row's value in the level's DataKeyField column, turned into a
				// string.
				arrSelected.Add(item[grdList.Levels[0].DataKeyField].ToString());
			}
		}

		[AjaxPro.AjaxMethod()]
		private void grdList_ItemCommand(object sender, GridItemCommandEventArgs e) 
		{
			try 
			{
				// The row key goes into the query string; the redirected request is not a
				// postback, so Page_Load passes it to doLoadData.
				string strValue = e.Item[grdList.Levels[0].DataKeyField].ToString();
				Response.Redirect("Section.aspx?Value=" + strValue);
			} 
			catch (Exception ex) 
			{
				lblMessage.Text = ex.Message;
			}
		}

		/// <summary>
		///		Load lai datagrid
		/// </summary>
		private void bindDataGrid()
		{
			try
			{
				DataTable tblData;
				using(SqlCommand curCommand = new SqlCommand("spfrmLS_Section")) 
				{
					curCommand.CommandType = CommandType.StoredProcedure;
					// The search values are read from the same controls used for editing, so
					// whatever the form holds at the time acts as the grid filter.
					curCommand.Parameters.AddWithValue( "@Activity", "GetData");
					curCommand.Parameters.AddWithValue( "@SectionName", txtSectionName.Text);
					curCommand.Parameters.AddWithValue( "@Remark", txtRemark.Text);
					curCommand.Parameters.AddWithValue( "@Rank", txtRank.Text);
					curCommand.Parameters.AddWithValue( "@CompanyID", cboCompanyID.SelectedValue);
					curCommand.Parameters.AddWithValue( "@DeptID", cboDeptID.SelectedValue);
					curCommand.Parameters.AddWithValue( "@Used", cboUsed.SelectedValue);
					tblData = Framework.Com.clsCommon.GetData(curCommand);
				}
				// Adds an unbound Select column, false for every row, which the grid's checkbox
				// column uses and GetCheckedItems in Page_Load reads back; AcceptChanges then
				// marks every row unchanged.
				DataColumn colNew = new DataColumn();
				colNew.DataType = System.Type.GetType("System.Boolean");
				colNew.ColumnName = "Select";
				colNew.DefaultValue = false;
				tblData.Columns.Add(colNew);
				tblData.AcceptChanges();

				grdList.DataSource = tblData;
				grdList.DataBind();
			}
			catch (Exception ex) 
			{
				clsUtil.ShowMsgBox(this,clsSysParam.Msg.ERROR,ex.Message,true); 
			}
		}

		/// <summary>
		///		Kiem tra tinh hop le cua data
		/// </summary>
		/// <returns></returns>
		private string doValidate()
		{
			// Builds one message. Empty required fields are joined, for example as " Company;
			// Section Name;", and put into the NULL template at @text@. A Rank that is not an
			// integer adds a second message after a <br />. An empty result means the form passed.
			string strMsg="";
			
			// Check null
			if (cboCompanyID.SelectedValue == "") strMsg += " Company;";
			if (cboDeptID.SelectedValue == "") strMsg += " Department;";
			if (txtSectionCode.Text == "") strMsg += " Section Code;";
			if (txtSectionName.Text == "") strMsg += " Section Name;";
			// The Used dropdown counts as unset when its value is "-1".
			if (cboUsed.SelectedValue == "-1") strMsg += " Used;";
			if (strMsg != "") strMsg = clsUtil.GetMessage(clsSysParam.Msg.NULL).Replace("@text@",strMsg);

			
			// Check integer							
			if (!clsUtil.IsInteger(txtRank.Text)) strMsg = strMsg + "<br />" + clsUtil.GetMessage(clsSysParam.Msg.NOT_INTEGER).Replace("@text@","Rank");
			

			return strMsg;
		}

		/// <summary>
		///		Lam moi
		/// </summary>
		private void doReset(bool blnIsAll)
		{
			// Clears the page's input controls through the shared helper; the cascading extenders
			// ccd1 and ccd2 are cleared on their own below.
			Framework.Com.clsCommon.ClearControlValue(this);
			ccd1.SelectedValue = "";
			ccd2.SelectedValue = "";
			// Rebinding after the clear reloads the grid with empty filters; only the reset button
			// passes true, so after save and delete lblMessage is kept.
			bindDataGrid();
			// Remove messge
			if (blnIsAll) lblMessage.Text = "";
		}

		private void doLoadData(String strKeyValue) 
		{			
			// A blank or whitespace-only key means there is nothing to load.
			if (strKeyValue.Trim() == "") return;
			clsUtil.HideMsgBox(this);
			// The helper is given the key, the GetDataByID activity, this page and the procedure
			// name; if it returns a non-empty string, that text is shown as an error and loading
			// stops.
			string strErr = clsUtil.sImpactFromDB("@SectionID",strKeyValue,"GetDataByID",this,"spfrmLS_Section");			
			if (strErr != "") 
			{
				clsUtil.ShowMsgBox(this,clsSysParam.Msg.ERROR,strErr,true);
				return;
			}
			DataTable dtbRecord = new DataTable();
			// A second GetDataByID call fetches the same record to read CompanyID for ccd1 and
			// DeptID for ccd2.
			using(SqlCommand curCommand = new SqlCommand("spfrmLS_Section")) 
			{
				curCommand.CommandType = CommandType.StoredProcedure;
				curCommand.Parameters.AddWithValue( "@Activity", "GetDataByID");
				curCommand.Parameters.AddWithValue( "@SectionID", strKeyValue);
				dtbRecord = Framework.Com.clsCommon.GetData(curCommand);
			}
			// A null result or no matching row leaves both extenders as they were.
			if (dtbRecord == null) return;
			if (dtbRecord.Rows.Count <= 0) return;
			ccd1.SelectedValue = dtbRecord.Rows[0]["CompanyID"].ToString();
			ccd2.SelectedValue = dtbRecord.Rows[0]["DeptID"].ToString();
		}

		protected void btnSearch_Click(object sender, System.EventArgs e)
		{                        
			clsUtil.HideMsgBox(this);
			bindDataGrid();
		}

		protected void btnReset_Click(object sender, System.EventArgs e)
		{
			doReset(true);
		}

		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			// check data
			string strMsg = doValidate();
			// Nothing is written unless doValidate returns an empty string.
			if (strMsg != "") clsUtil.ShowMsgBox(this,clsSysParam.Msg.ERROR,strMsg,true); 
			else
			{
				string strErr = "";			
				// The shared helper saves through spfrmLS_Section with the Save activity for this
				// page; an empty return means success, after which the form is cleared.
				strErr = Framework.Com.clsDB.sImpactDB(this.Page,"Save","spfrmLS_Section","","","");						
				if (strErr == "")
				{
					clsUtil.ShowMsgBox(this,clsSysParam.Msg.SAVE_SUCCESS,"",false);
					doReset(false);

				} 
				else
				{				
					clsUtil.ShowMsgBox(this,clsSysParam.Msg.ERROR,strErr,true);
				}
			}
		}
		protected void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Error texts from each delete are appended here. Every selected key is tried even
				// after one fails, and any non-empty total shows one generic refusal instead of
				// the details.
				string strErr="";
				// Check select data
				if (arrSelected.Count <= 0)
				{
					// arrSelected was filled in Page_Load from the checked rows; with none ticked,
					// the user is asked to pick one and nothing is deleted.
					clsUtil.ShowMsgBox(this,clsSysParam.Msg.CHECK_ONE_ITEM,"",true);
					return;
				}

				// Delete function(s) items
				for (int i = 0; i < arrSelected.Count; i++)					
				{
					// Del
					strErr += Framework.Com.clsDB.sImpactDB("Delete","spfrmLS_Section","@SectionID",arrSelected[i].ToString(),"");
				}

				// If errors
				if (strErr != "")
					clsUtil.ShowMsgBox(this,clsSysParam.Msg.ERROR,"Can't allow to delete this record!",true);
				else
				{
					clsUtil.ShowMsgBox(this,clsSysParam.Msg.DEL_SUCCESS,"",false);
					// Refresh
					doReset(false);
				}
			}
			catch (Exception ex) 
			{
				clsUtil.ShowMsgBox(this,clsSysParam.Msg.ERROR,ex.Message,true); 
			}
		}
	}
}
