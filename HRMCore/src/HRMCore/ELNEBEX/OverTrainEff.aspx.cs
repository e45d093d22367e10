/*
 * Shows and saves an overall training-effectiveness evaluation. Each category is rated A, B or C
 * and can carry a suggestion for each option. Every request rebuilds the form in phControls from
 * the category list, then fills the header and the detail of the record named by the
 * OverTrainEff_ID request parameter. The three methods are linked by the control IDs
 * optA_/optB_/optC_ and txtA_/txtB_/txtC_ followed by the category ID: createFormDetail creates
 * controls with these IDs, and loadDetail and doSave find them by the same IDs. loadDetail adds up
 * a score, and the form can be edited only when Mode is "1". Saving writes one record per
 * category.
 */
namespace HRMCore.ELNEBEX
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using Framework.Class;
	using HRMCore.Com;
	using Framework.Com;
	using Framework.Controls;
	using HRMCore.Include;

	/// <summary>
	/// Summary description OverTrainEff.
	/// </summary>

	public class OverTrainEff: Framework.Class.PageComNotPer
	{
		protected PageLinks PageLinks1;
		protected HRMCore.Include.TableField_top TableField_top1;
		protected System.Web.UI.WebControls.TextBox txtOverTrainEff_ID;
		protected System.Web.UI.WebControls.Label lblYear;
		protected System.Web.UI.WebControls.Label lblNo;
		protected System.Web.UI.WebControls.Label lblDate;
		protected System.Web.UI.WebControls.Label lblDescription;
		/// <summary>
		/// Label, despite its prefix, that shows the score computed in loadDetail.
		/// </summary>
		protected System.Web.UI.WebControls.Label txtTotalScore;
		protected HRMCore.Include.TableField_bottom TableField_bottom1;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.PlaceHolder phControls;
 
		/// <summary>
		/// createFormDetail must run first and on every request. loadDetail finds the generated
		/// controls by ID, and dynamically added controls have to be recreated on each postback to
		/// get their posted values and events.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			createFormDetail();
			loadHeader();
			loadDetail();
		}
		#region Page Utils
		
		/// <summary>
		/// Request.Params searches the query string, form, cookies and server variables. The value
		/// is trimmed and "&amp;nbsp;" is removed; a missing parameter gives "", which stops
		/// loadHeader and doSave.
		/// </summary>
		private string getOverTrainEff_ID()
		{
			if (Request.Params["OverTrainEff_ID"] != null)
				return Request.Params["OverTrainEff_ID"].ToString().Trim().Replace("&nbsp;","");
			else
				return "";
		}
		/// <summary>
		/// Without an EmpID parameter, the detail is loaded for the base page's sEmpID.
		/// </summary>
		private string getEmpID()
		{
			if (Request.Params["EmpID"] != null)
				return Request.Params["EmpID"].ToString().Trim().Replace("&nbsp;","");
			else
				return base.sEmpID;
		}
		/// <summary>
		/// loadDetail compares the result with "1" to decide whether the form can be edited.
		/// </summary>
		private string getMode()
		{
			if (Request.Params["Mode"]!= null)
				return Request.Params["Mode"].ToString().Trim().Replace("&nbsp;","");
			else
				return base.sEmpID;
		}
		/// <summary>
		/// Hien thi du lieu tu csdl len Table header
		/// </summary>
		private void loadHeader()
		{
			string _id=getOverTrainEff_ID();
			// With no ID the header labels stay empty and no query runs.
			if(_id=="") return;
			try
			{
				DataTable _item;
				using(SqlCommand _cmd=new SqlCommand("[spfrmTR_OverTrainEff]"))
				{
					_cmd.CommandType=CommandType.StoredProcedure;
					_cmd.Parameters.AddWithValue("@Activity","GetDataByID");
					_cmd.Parameters.AddWithValue("@OverTrainEff_ID",_id);
					_item=clsCommon.GetData(_cmd);
				}
				// The first row is read without a row-count check; if no row comes back, Rows[0]
				// throws and the catch shows the error in a message box.
				lblYear.Text=_item.Rows[0]["Year"].ToString();
				lblNo.Text=_item.Rows[0]["No"].ToString();
				lblDate.Text=_item.Rows[0]["Date"].ToString();
				lblDescription.Text=_item.Rows[0]["Description"].ToString();
			}
			catch (Exception ex)
			{
				clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error,ex.Message,true);
			}
		}
		/// <summary>
		/// Hien thi chi tiet du lieu tu csdl len tung thanh phan cua foam detail
		/// </summary>
		private void loadDetail()
		{
			try
			{
                long _score=0;
                bool _enable=true;
                string Mode=getMode();
				// Only Mode "1" makes the radios, suggestion boxes and Save button enabled; any
				// other value makes the form read-only.
				if(Mode=="1")
					_enable=true;
				else
					_enable=false;
				RadioButton _opt;
				TextBox _txt;
				string _id=getOverTrainEff_ID();
				string _EmpID=getEmpID();
				DataTable _table;
				using(SqlCommand _cmd=new SqlCommand("[spfrmTR_OverTrainEff]"))
				{
					_cmd.CommandType=CommandType.StoredProcedure;
					_cmd.Parameters.AddWithValue("@Activity","GetDataDetail");
					_cmd.Parameters.AddWithValue("@OverTrainEff_ID",_id);
					_cmd.Parameters.AddWithValue("@EmployeeID",_EmpID);
					_table=clsCommon.GetData(_cmd);
				}
                foreach (DataRow _row in _table.Rows)
                {
					_opt=(RadioButton)(phControls.FindControl("optA_"+_row["OverTrainEffCateID"].ToString()));
					// A bit column prints as "True" or "False"; DBNull prints as "", so a missing
					// value leaves the option unchecked.
					_opt.Checked=((_row["A_Value"].ToString()=="True")?true:false);
					_opt.Enabled=_enable;
                    // Score weights are A = 1, B = 3 and C = 5 per category. For example, three
                    // categories answered A, C and C give 1 + 5 + 5 = 11.
                    if (_opt.Checked == true)
						_score+=1;
					_opt=(RadioButton)(phControls.FindControl("optB_"+_row["OverTrainEffCateID"].ToString()));
					_opt.Checked=((_row["B_Value"].ToString()=="True")?true:false);
					_opt.Enabled=_enable;
					if (_opt.Checked==true)
						_score+=3;
					_opt=(RadioButton)(phControls.FindControl("optC_"+_row["OverTrainEffCateID"].ToString()));
					_opt.Checked=((_row["C_Value"].ToString()=="True")?true:false);
					_opt.Enabled=_enable;
					if (_opt.Checked==true)
						_score+=5;
					_txt=(TextBox)(phControls.FindControl("txtA_"+_row["OverTrainEffCateID"].ToString()));
					_txt.Text=_row["A_Suggestion"].ToString();
					_txt.Enabled=_enable;
					_txt=(TextBox)(phControls.FindControl("txtB_"+_row["OverTrainEffCateID"].ToString()));
					_txt.Text=_row["B_Suggestion"].ToString();
					_txt.Enabled=_enable;
					_txt=(TextBox)(phControls.FindControl("txtC_"+_row["OverTrainEffCateID"].ToString()));
					_txt.Text=_row["C_Suggestion"].ToString();
					_txt.Enabled=_enable;
				}
				// The Save button follows the same edit flag as the inputs.
				btnSave.Enabled=_enable;
				txtTotalScore.Text=_score.ToString();
			}
			catch (Exception ex)
			{
				clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error,ex.Message,true);
			}
		}
		private void createFormDetail()
		{
			// Builds a four-column table with a header row. Each category then gets a title row
			// spanning all columns, followed by three rows for options A, B and C, each with a
			// read-only description, a radio button and a suggestion box.
			Label _header1 = new Label();
			Label _header2 = new Label();
			Label _header3 = new Label();
			Label _header4 = new Label();
			Label lblCate;
			RadioButton optA,optB,optC;
			TextBox txtA_Weight,txtB_Weight,txtC_Weight;
			TextBox txtA_Desc,txtB_Desc,txtC_Desc;
			TextBox txtA_Suggestion,txtB_Suggestion,txtC_Suggestion;

			Table _table=new Table();
			_table.CellPadding=0;
			_table.CellSpacing=5;
			_table.BorderWidth=0;
			_table.Width=Unit.Percentage(100);
			
			TableRow _row=new TableRow();
			TableCell _cell1=new TableCell();
			TableCell _cell2=new TableCell();
			TableCell _cell3=new TableCell();
			TableCell _cell4=new TableCell();

			_header1.Font.Bold=true;_header1.Font.Underline=true;
			_header2.Font.Bold=true;_header2.Font.Underline=true;
			_header3.Font.Bold=true;_header3.Font.Underline=true;
			_header4.Font.Bold=true;_header4.Font.Underline=true;
			_header1.Text="QUESTIONS";
			_header2.Text="DESCRIPTION";
			_header3.Text="RATE";
			_header4.Text="PROPOSED ACTION";
			_cell1.Controls.Add(_header1);
			_cell2.Controls.Add(_header2);
			_cell3.Controls.Add(_header3);
			_cell4.Controls.Add(_header4);
			_row.Cells.Add(_cell1);
			_row.Cells.Add(_cell2);
			_row.Cells.Add(_cell3);
			_row.Cells.Add(_cell4);
			_table.Rows.Add(_row);

			// The category query fixes the display order. doSave runs the same query, so both work
			// over the same categories.
			DataTable _table1=clsCommon.GetDataTable("spfrmTR_OverTrainEffCategory @Activity='GetDataAll'");
			foreach (DataRow _row1 in _table1.Rows)
			{
				_row=new TableRow();
				lblCate=new Label();
				optA=new RadioButton();
				optB=new RadioButton();
				optC=new RadioButton();
				txtA_Weight=new TextBox();
				txtB_Weight=new TextBox();
				txtC_Weight=new TextBox();
				txtA_Desc=new TextBox();
				txtB_Desc=new TextBox();
				txtC_Desc=new TextBox();
				txtA_Suggestion=new TextBox();
				txtB_Suggestion=new TextBox();
				txtC_Suggestion=new TextBox();

				lblCate.Font.Bold=true;
				// Description boxes are read-only multiline text, while suggestion boxes are
				// editable multiline text.
				txtA_Desc.Width=txtB_Desc.Width=txtC_Desc.Width=Unit.Percentage(100);
				txtA_Desc.TextMode=txtB_Desc.TextMode=txtC_Desc.TextMode=TextBoxMode.MultiLine;
				txtA_Desc.ReadOnly=txtB_Desc.ReadOnly=txtC_Desc.ReadOnly=true;
				txtA_Suggestion.Width=txtB_Suggestion.Width=txtC_Suggestion.Width=Unit.Percentage(100);
				txtA_Suggestion.TextMode=txtB_Suggestion.TextMode=txtC_Suggestion.TextMode=TextBoxMode.MultiLine;

				// The title reads as the STT value, a dash and the category name.
				lblCate.Text=_row1["STT"].ToString() + " - " + _row1["CateName"].ToString();
				optA.Text="A"; optB.Text="B";optC.Text="C";
				// These IDs are the only link to loadDetail and doSave, which rebuild the same
				// prefix plus category ID to find the controls.
				optA.ID="optA_" + _row1["OverTrainEffCateID"].ToString();
				optB.ID="optB_" + _row1["OverTrainEffCateID"].ToString();
				optC.ID="optC_" + _row1["OverTrainEffCateID"].ToString();
				// The three radios share the category ID as their group, so only one of A, B or C
				// can be checked per category.
				optA.GroupName=optB.GroupName=optC.GroupName=_row1["OverTrainEffCateID"].ToString();
				txtA_Weight.Text=_row1["A_Weight"].ToString();
				txtB_Weight.Text=_row1["B_Weight"].ToString();
				txtC_Weight.Text=_row1["C_Weight"].ToString();
				txtA_Desc.Text=_row1["A_Desc"].ToString();
				txtB_Desc.Text=_row1["B_Desc"].ToString();
				txtC_Desc.Text=_row1["C_Desc"].ToString();
				txtA_Suggestion.ID="txtA_" + _row1["OverTrainEffCateID"].ToString();
				txtB_Suggestion.ID="txtB_" + _row1["OverTrainEffCateID"].ToString();
				txtC_Suggestion.ID="txtC_" + _row1["OverTrainEffCateID"].ToString();

				_cell1=new TableCell();
				_cell1.Controls.Add(lblCate);
				_cell1.Width=Unit.Percentage(5);
				_cell1.HorizontalAlign=HorizontalAlign.Left;
				_cell1.ColumnSpan=4;
				_row.Cells.Add(_cell1);
				_table.Rows.Add(_row);
				
				_row=new TableRow();
				_cell1=new TableCell();
				_cell2=new TableCell();
				_cell3=new TableCell();
				_cell4=new TableCell();
				_cell2.Controls.Add(txtA_Desc);
				_cell3.Controls.Add(optA);
				_cell4.Controls.Add(txtA_Suggestion);
				_cell2.Width=Unit.Percentage(50);
				_cell2.HorizontalAlign=HorizontalAlign.Left;
				_cell3.Width=Unit.Percentage(5);
				_cell3.HorizontalAlign=HorizontalAlign.Center;
				_cell4.Width=Unit.Percentage(40);
				_cell4.HorizontalAlign=HorizontalAlign.Left;			
				// The empty first cell keeps each option row lined up under the DESCRIPTION, RATE
				// and PROPOSED ACTION headers.
				_row.Cells.Add(_cell1);
				_row.Cells.Add(_cell2);
				_row.Cells.Add(_cell3);
				_row.Cells.Add(_cell4);
				_table.Rows.Add(_row);
				
				_row=new TableRow();
				_cell1=new TableCell();
				_cell2=new TableCell();
				_cell3=new TableCell();
				_cell4=new TableCell();
				_cell2.Controls.Add(txtB_Desc);
				_cell3.Controls.Add(optB);
				_cell4.Controls.Add(txtB_Suggestion);			
				_row.Cells.Add(_cell1);
				_row.Cells.Add(_cell2);
				_row.Cells.Add(_cell3);
				_row.Cells.Add(_cell4);
				_table.Rows.Add(_row);

				_row=new TableRow();
				_cell1=new TableCell();
				_cell2=new TableCell();
				_cell3=new TableCell();
				_cell4=new TableCell();
				_cell2.Controls.Add(txtC_Desc);
				_cell3.Controls.Add(optC);
				_cell4.Controls.Add(txtC_Suggestion);			
				_row.Cells.Add(_cell1);
				_row.Cells.Add(_cell2);
				_row.Cells.Add(_cell3);
				_row.Cells.Add(_cell4);
				_table.Rows.Add(_row);
			}
			// The finished table is added to the placeholder once per request.
			phControls.Controls.Add(_table);
		}
		/// <summary>
		/// dung de luu du lieu
		/// </summary>
		protected void doSave()
		{
			string _id=getOverTrainEff_ID();
			// Without an evaluation ID nothing is saved and no message is shown.
			if(_id=="") return;
			RadioButton _opt = new RadioButton();
			TextBox _txt = new TextBox();
			try
			{
				// Each category is written by its own SaveDetail call. A failure stops the loop at
				// that category and is reported in the catch.
				DataTable _table=clsCommon.GetDataTable("spfrmTR_OverTrainEffCategory @Activity='GetDataAll'");
				foreach (DataRow _row in _table.Rows)
				{
                    using (SqlCommand _cmd = new SqlCommand("[spfrmTR_OverTrainEff]"))
                    {
                        _cmd.CommandType = CommandType.StoredProcedure;
                        _cmd.Parameters.AddWithValue("@Activity", "SaveDetail");
                        _cmd.Parameters.AddWithValue("@OverTrainEff_ID", _id);
                        _opt = (RadioButton)(phControls.FindControl("optA_" + _row["OverTrainEffCateID"].ToString()));
                        // A checked radio is sent as "1" and an unchecked one as "0", so each
                        // category sends at most one "1" among A, B and C.
                        _cmd.Parameters.AddWithValue("@A_Value", (_opt.Checked == true ? "1" : "0"));
                        _opt = (RadioButton)(phControls.FindControl("optB_" + _row["OverTrainEffCateID"].ToString()));
                        _cmd.Parameters.AddWithValue("@B_Value", (_opt.Checked == true ? "1" : "0"));
                        _opt = (RadioButton)(phControls.FindControl("optC_" + _row["OverTrainEffCateID"].ToString()));
                        _cmd.Parameters.AddWithValue("@C_Value", (_opt.Checked == true ? "1" : "0"));
                        _txt = (TextBox)(phControls.FindControl("txtA_" + _row["OverTrainEffCateID"].ToString()));
                        _cmd.Parameters.AddWithValue("@A_Suggestion", _txt.Text);
                        _txt = (TextBox)(phControls.FindControl("txtB_" + _row["OverTrainEffCateID"].ToString()));
                        _cmd.Parameters.AddWithValue("@B_Suggestion", _txt.Text);
                        _txt = (TextBox)(phControls.FindControl("txtC_" + _row["OverTrainEffCateID"].ToString()));
                        _cmd.Parameters.AddWithValue("@C_Suggestion", _txt.Text);
                        // The saved employee is the base page's sEmpID, while loadDetail reads
                        // with the EmpID parameter when one is given.
                        _cmd.Parameters.AddWithValue("@EmployeeID", base.sEmpID);
                        _cmd.Parameters.AddWithValue("@OverTrainEffCateID", _row["OverTrainEffCateID"].ToString());
                        clsCommon.ExecuteNonQuery(_cmd);
                    }
				}
				// A success box is shown only after every category has been written.
				clsUtil.ShowMsgBox(this, clsSysParam.Msg.OK,"",false);
			}
			catch (Exception ex)
			{
				clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message,true);
			}
		}
		#endregion
		#region Event utils
		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			doSave();
		}
		protected void btnBack_Click(object sender, System.EventArgs e)
		{
			// Back always returns to OverTrainEffManagement.aspx, whatever page opened this one.
			Response.Redirect("OverTrainEffManagement.aspx");
		}
		#endregion
	}
}
