/*
 * Lists training results so that business-impact evaluations can be searched and opened. On the
 * first load the filters get defaults: the current year, a date range from 1 January of that year
 * to today, and the organisation filters last saved in Mession. It then calls bindDataGrid(true),
 * which runs the stored procedure and caches the result in Mession.SearchData. Paging and sorting
 * call bindDataGrid(false), which rebinds only that cached table. Search copies the dropdowns into
 * Mession before it queries, because the procedure reads the organisation filters from session
 * rather than from the controls. Edit redirects to BusinessImpactEvaluation.aspx with IDs taken
 * from grid cells.
 */
namespace HRMCore.ELNEBEX
{
	using System;
	using System.Data;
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
	/// Summary description BusImpEvalManagement.
	/// </summary>

	public class BusImpEvalManagement: Framework.Class.PageComNotPer
	{
		#region Variable constants
		/// <summary>
		/// Cell indexes into a dtgList row, read by dtgList_ItemCommand; they follow the grid's
		/// column order, so adding or moving a column in front of them shifts these values.
		/// </summary>
		const int colPlanID = 1;
		const int colResultID = 2;
		const int colBusImpEval_ID = 3;
		const int colEmployeeID = 4;
		#endregion

		#region Controls.
		protected PageLinks PageLinks;
		protected TextBox txtUserID;
		protected TextBox txtRowth;
		
		protected HRMCore.Include.TableField_top TableField_top2;
		protected System.Web.UI.WebControls.HiddenField HiddenField1;
		protected System.Web.UI.WebControls.TextBox txtYear;
		protected System.Web.UI.WebControls.TextBox txtFromDate;
		protected System.Web.UI.WebControls.TextBox txtToDate;
		protected System.Web.UI.WebControls.DropDownList cboCourseID;
		protected System.Web.UI.WebControls.TextBox txtCourseDesc;
		protected System.Web.UI.WebControls.DropDownList cboCompanyID;
		protected System.Web.UI.WebControls.DropDownList cboDeptID;
		protected System.Web.UI.WebControls.DropDownList cboSectionID;
		protected System.Web.UI.WebControls.DropDownList cboAreaID;
		protected System.Web.UI.WebControls.DropDownList cboEvaStatusID;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.ValidationSummary valErrorSum;
		protected System.Web.UI.WebControls.Label Label2;
		protected HRMCore.Include.TableField_bottom TableField_bottom2;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.Button btnReset;
		protected HRMCore.Include.ColumnList ColumnList1;
		protected System.Web.UI.WebControls.DataGrid dtgList;
        protected AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected AjaxControlToolkit.CascadingDropDown ccdSectionID;
        protected AjaxControlToolkit.CascadingDropDown ccdAreaID;
        protected AjaxControlToolkit.CascadingDropDown ccdCourseID;
		#endregion

		#region Local Variables.
		/// <summary>
		/// Sorting helper used by bindDataGrid, header binding and the sort command; the current
		/// sort expression is kept in dtgList.Attributes["SortExpression"].
		/// </summary>
		GridSort cl = new GridSort();
		#endregion
    
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, postbacks included, to register a type for AjaxPro client
			// calls.
			AjaxPro.Utility.RegisterTypeForAjax(typeof(LearnEvalManagement));
			if (!Page.IsPostBack)
			{
				txtYear.Text=System.DateTime.Today.Year.ToString();
				txtFromDate.Text="01/01/"+ System.DateTime.Today.Year.ToString();
				txtToDate.Text=System.DateTime.Today.ToString("dd/MM/yyyy");
                // Restores the organisation filters saved by an earlier search, so coming back to
                // the page keeps the last selection.
                ccdCompanyID.SelectedValue = Mession.SearchCompany;
                ccdDeptID.SelectedValue = Mession.SearchDept;
                ccdSectionID.SelectedValue = Mession.SearchSection;
                ccdAreaID.SelectedValue = Mession.SearchArea;
				cboEvaStatusID.Items.Clear();
				// The empty first item has the value "", which is passed to the procedure as the
				// status filter when nothing is chosen.
				cboEvaStatusID.Items.Add(new ListItem(""));
				cboEvaStatusID.Items.Add(new ListItem("Yes","Yes"));
				cboEvaStatusID.Items.Add(new ListItem("No","No"));

				bindDataGrid(true);
			}
			// Roles 2 and 3 may change the organisation filters; any other role has them disabled
			// on every request, and its searches use whatever Mession already holds.
			switch(base.UserRoles)
			{
				case 2: case 3:
					break;
				default:
					ccdCompanyID.Enabled=false;
					ccdDeptID.Enabled=false;
					cboCompanyID.Enabled=false;
					cboDeptID.Enabled=false;
					ccdSectionID.Enabled=false;
					ccdAreaID.Enabled=false;
					cboSectionID.Enabled=false;
					cboAreaID.Enabled=false;
					break;
			}
		}

        /// <summary>
		/// Load du lieu len DataGrid
		/// </summary>
		private void bindDataGrid(bool bln)
		{
			try
			{
				DataTable _table;
				// True re-queries the database and resets paging; false only rebinds the cached
				// Mession.SearchData, so paging and sorting do not hit the database.
				if (bln==true)
				{
					using(SqlCommand _cmd=new SqlCommand("spfrmTR_TrainingResult"))
					{
						_cmd.CommandType=CommandType.StoredProcedure;
						_cmd.Parameters.AddWithValue("@Activity","GetTrainingResultForBusImpEval");
						_cmd.Parameters.AddWithValue("@Year",txtYear.Text);
						_cmd.Parameters.AddWithValue("@FromDate",txtFromDate.Text);
						_cmd.Parameters.AddWithValue("@ToDate",txtToDate.Text);
						_cmd.Parameters.AddWithValue("@LearningEvalStatus",cboEvaStatusID.SelectedValue);
						_cmd.Parameters.AddWithValue("@CourseID",cboCourseID.SelectedValue);
						_cmd.Parameters.AddWithValue("@CourseDesc",txtCourseDesc.Text);
						_cmd.Parameters.AddWithValue("@CompanyID",Mession.SearchCompany);
						_cmd.Parameters.AddWithValue("@DeptID",Mession.SearchDept);
						_cmd.Parameters.AddWithValue("@SectionID",Mession.SearchSection);
						_cmd.Parameters.AddWithValue("@AreaID",Mession.SearchArea);
						_cmd.Parameters.AddWithValue("@UserID",Mession.GlbUserID);
						_cmd.Parameters.AddWithValue("@EmployeeID",sEmpID);
						_table=clsCommon.GetData(_cmd);
					}
					// The result is cached in session, and the page index goes back to 0 because
					// the new result may have fewer pages than the old index.
					Mession.SearchData=_table;
					dtgList.CurrentPageIndex=0;				//refresh current page index
				}
				_table=Mession.SearchData;
				// The page size comes from ColumnList1, and the row count is passed back to it.
				dtgList.PageSize =  ColumnList1.iPageRows;
				ColumnList1.iTotalRows = _table.Rows.Count;
				cl.DisplaySortedData(_table,dtgList,dtgList.Attributes["SortExpression"]);
				// Roles below 2 lose grid columns 6 to 8. Roles above 3 keep these columns even
				// though Page_Load disables their organisation filters.
				if (UserRoles < 2)	//user khong phai la ql nc
				{
					dtgList.Columns[6].Visible=false;
					dtgList.Columns[7].Visible=false;
					dtgList.Columns[8].Visible=false;
				}
			}
			catch (Exception ex)
			{
				// Any failure in the query or binding is shown in an error message box instead of
				// being thrown.
				clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error,ex.Message,true);
			}
		}

		private void doReset(bool blnIsAll)
		{
			// Clears every control, then puts back the default year and dates. It also empties the
			// session filters, so the following re-query is not filtered by organisation. blnIsAll
			// only decides whether lblMessage is cleared.
			clsCommon.ClearControlValue(this);
			txtYear.Text=System.DateTime.Today.Year.ToString();
			txtFromDate.Text="01/01/"+ System.DateTime.Today.Year.ToString();
			txtToDate.Text=System.DateTime.Today.ToString("dd/MM/yyyy");
			ccdCompanyID.SelectedValue="";
			ccdDeptID.SelectedValue="";
			ccdSectionID.SelectedValue="";
			ccdAreaID.SelectedValue="";
			ccdCourseID.SelectedValue="";
			Mession.SearchCompany="";
			Mession.SearchDept="";
			Mession.SearchSection="";
			Mession.SearchArea="";
			cboEvaStatusID.SelectedValue="";
			bindDataGrid(true);
			if (blnIsAll) 
			{
				lblMessage.Text="";
			}
		}

        
		private string doValidate()
		{
			string s="";
			// Collects the names of empty fields; for example, a blank year and to-date give "
			// Year; To date;", which replaces the @text@ placeholder in the empty-field message.
			if (txtYear.Text=="") s=s+" Year;";
			if (txtFromDate.Text=="") s=s+" From date;";
			if (txtToDate.Text=="") s=s+" To date;";
			if (s!="")
                s = clsUtil.GetMessage(clsSysParam.Msg.Emty).Replace("@text@", s);
			// The order check runs only when both dates are filled, and it appends its text, so
			// one message can report missing fields and a bad range together.
			if(txtFromDate.Text!="" && txtToDate.Text!="")
			{
				DateTime _dtFromData=clsUtil.GetDate(txtFromDate.Text);
				DateTime _dtToData=clsUtil.GetDate(txtToDate.Text);
				if(_dtFromData>_dtToData) 
					s=s + "<br> [From date] must less than [To date];";
			}
			return s;
		}
		#region Event utils
		protected void btnReset_Click(object sender, System.EventArgs e)
		{
			doReset(true);
		}
		protected void btnSearch_Click(object sender, System.EventArgs e)
		{
			clsUtil.HideMsgBox(this);
            // The session filters are updated before validation, so a search that fails validation
            // still changes the stored filters.
            Mession.SearchCompany = cboCompanyID.SelectedValue;
            Mession.SearchDept = cboDeptID.SelectedValue;
            Mession.SearchSection = cboSectionID.SelectedValue;
            Mession.SearchArea = cboAreaID.SelectedValue;
			string _ss=doValidate();
			if (_ss!="") 
			{
				clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error,_ss,true);
			}
			else
				bindDataGrid(true);
		}
		#endregion
		
		#region Event Datagrid
		/// <summary>
		/// Redirect de edit dong du lieu da chon
		/// </summary>
		protected void dtgList_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if (e.CommandName.ToString()=="Edit")
			{
				string planID = e.Item.Cells[colPlanID].Text;
				string resultID = e.Item.Cells[colResultID].Text;
				// An empty cell renders as "&nbsp;", so a row without an evaluation yet sends an
				// empty BusImpEval_ID to the edit page.
				string busImpEvalID = e.Item.Cells[colBusImpEval_ID].Text.Replace("&nbsp;","");
				string Emp_ID = e.Item.Cells[colEmployeeID].Text;
				Response.Redirect("BusinessImpactEvaluation.aspx?ResultID=" + resultID + "&BusImpEval_ID=" + busImpEvalID +"&EmpID="+Emp_ID+ "&Back=BusImpEvalManagement.aspx");
			}
		}
		protected void dtgList_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Sets the new page, then rebinds from the cached table without a new query.
			dtgList.CurrentPageIndex = e.NewPageIndex;
			bindDataGrid(false);
     	}
		protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Header)
			{
				// Sort images are drawn into the header only when a sort expression has been set.
				if(dtgList.Attributes["SortExpression"]!=string.Empty)
					cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"],e.Item);
			}
           
		}
		protected void dtgList_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// GetSortExpression works out the new expression from the grid and the clicked column;
			// it is stored on the grid so that bindDataGrid(false) sorts by it.
			dtgList.Attributes["SortExpression"]=cl.GetSortExpression(dtgList,e);
			bindDataGrid(false);
		}
		#endregion
	}
}
