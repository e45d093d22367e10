/*
 * Lets a user filter employees, then pick an assessment role and a report-to employee for each
 * checked grid row and save them. Filter values live in Mession: btnSearch_Click copies the
 * controls there, bindDataGrid(true) queries spfrmHR_Employee with them and caches the table in
 * Mession.SearchData, and first load restores the controls from them. Paging and sorting rebind
 * from that cache with bindDataGrid(false) instead of querying again. btnSave_Click runs
 * spfrmHR_AssEmpReportTo once per checked row, then queries again so the grid shows the saved
 * values.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxControlToolkit;
using Framework.Com;
using Framework.Class;
using HRMCore.Com;
using System.Data.SqlClient;

namespace HRMCore.MASS
{
public partial class AssEmpReportToAssign : Framework.Class.PageCom
{
    public string strStyleTR = "";
    public string strStyleLM = "";
    /// <summary>
    /// Helper both for binding sorted data and for drawing header sort images; the current sort
    /// expression itself is kept in dtgList.Attributes["SortExpression"].
    /// </summary>
    GridSort cl = new GridSort();
    
    protected void Page_Load(object sender, EventArgs e)
        {
        // The grid is not bound here, so it stays empty until the user searches, even though the
        // filters are restored.
        if (!this.Page.IsPostBack)
        {
            // button view flow
            this.btnViewFlow.Attributes.Add("onclick", "OpenWindowViewFlow();");
            this.loadDropDown();
            // Gan gia tri tu State
            this.ccdCompanyID.SelectedValue = Mession.SearchCompany; this.ccdDeptID.SelectedValue = Mession.SearchDept;
            this.ccdSectionID.SelectedValue = Mession.SearchSection; this.ccdAreaID.SelectedValue = Mession.SearchArea;
            this.ccdJobTitle.SelectedValue = Mession.SearchJobTitle; this.ccdJobLevel.SelectedValue = Mession.SearchJobLevel;
            this.ccdStatus.SelectedValue = Mession.SearchStatus;
            this.txtFullName.Text = Mession.SearchEmpName; this.txtEmployeeCode.Text = Mession.SearchEmpID;
        }
    }
        
    /// <summary>
    /// With blnAll true, the database is queried and the grid returns to page 0, because a new
    /// result can have fewer pages than the old index. With false, the cached table is reused with
    /// the current page and sort. Any exception is shown in a message box.
    /// </summary>
    private void bindDataGrid(bool blnAll)
        {           
        try
        {
            DataTable dt;
            if (blnAll)
            {
                using (SqlCommand SPcmd = new SqlCommand("spfrmHR_Employee"))
                {
                SPcmd.CommandType = CommandType.StoredProcedure;
                SPcmd.Parameters.AddWithValue("@Activity", "GetDataAssReportTo");
                                
                SPcmd.Parameters.AddWithValue("@EmployeeCode", Mession.SearchEmpID);
                SPcmd.Parameters.AddWithValue("@FullName", Mession.SearchEmpName);
                SPcmd.Parameters.AddWithValue("@CompanyID", Mession.SearchCompany);
                SPcmd.Parameters.AddWithValue("@DeptID", Mession.SearchDept);
                SPcmd.Parameters.AddWithValue("@SectionID", Mession.SearchSection);
                SPcmd.Parameters.AddWithValue("@AreaID", Mession.SearchArea);
                SPcmd.Parameters.AddWithValue("@JobTitleID", Mession.SearchJobTitle);
                SPcmd.Parameters.AddWithValue("@JobLevelID", Mession.SearchJobLevel);
                SPcmd.Parameters.AddWithValue("@EmployeeStatusID", Mession.SearchStatus);
                SPcmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                // The page-level role and report-to lists act as extra filters; their values pass
                // through unchanged, so the first item sends "-1" and "Not set" sends an empty
                // string.
                SPcmd.Parameters.AddWithValue("@AssRoleID", cboRole.SelectedValue);
                SPcmd.Parameters.AddWithValue("@ReportToID", cboReportTo.SelectedValue);

                dt = clsCommon.GetData(SPcmd);
                }
                Mession.SearchData = dt;
                this.dtgList.CurrentPageIndex = 0;
            }
            else
                dt = Mession.SearchData;
            
            // Page size comes from ColumnList1; for example, 45 rows at 20 per page give three
            // grid pages.
            dtgList.PageSize = ColumnList1.iPageRows;
            this.ColumnList1.iTotalRows = dt.Rows.Count;
            // This call must leave dtgList.DataSource as a DataView, because the loop below casts
            // it to one to find each item's row.
            this.cl.DisplaySortedData(dt, dtgList, dtgList.Attributes["SortExpression"]);

            // set combobox selected value by id
            for (int i = 0; i < dtgList.Items.Count; i++)
            {
                // These locals hide the page-level cboRole and cboReportTo fields; they are the
                // lists inside each grid row's template.
                DropDownList cboRole = (DropDownList)this.dtgList.Items[i].FindControl("cboRole");
                DropDownList cboReportTo = (DropDownList)this.dtgList.Items[i].FindControl("cboReportTo");
                // Create items
                clsUtil.CreateDropDown(cboRole, "tblLS_AssRoles", "AssRoleID as ID, AssRoleName as Name", "Level", true, "");
                // Each row's lists are rebuilt on every bind, so their choices are reloaded each
                // time the grid is bound.
                clsUtil.CreateDropDown(cboReportTo, "vHR_Employee", "EmployeeID as ID, FullName as Name", "FullName", true, "");

                // Reads the row bound to this grid item, so sorting and paging keep values aligned.
                DataRowView row = ((DataView)this.dtgList.DataSource)[this.dtgList.Items[i].DataSetIndex];
                // If a stored id is not among the list's items, setting SelectedValue throws. The
                // catch then shows the message and leaves the later rows with default selections.
                cboRole.SelectedValue = row["AssRoleID"].ToString();
                cboReportTo.SelectedValue = row["ReportToID"].ToString();
            }
        }
        catch (Exception ex)
        {
            clsUtil.ShowMsgBox(this, clsSysParam.Msg.Fail, ex.Message);
        }
        }        
        
    /// <summary>
    /// Item 0 of each list gets the value "-1" and a "Not set" item with an empty value goes in at
    /// position 1, so the search can tell the first entry apart from an explicit "Not set". This
    /// needs CreateDropDown to have added at least one item.
    /// </summary>
    private void loadDropDown()
        {
        clsUtil.CreateDropDown(cboRole, "tblLS_AssRoles", "AssRoleID as ID, AssRoleName as Name", "Level", true);
        clsUtil.CreateDropDown(cboReportTo, "vHR_Employee", "EmployeeID as ID, FullName as Name", "FullName", true);
        cboRole.Items[0].Value = "-1"; cboReportTo.Items[0].Value = "-1";
        cboRole.Items.Insert(1, new System.Web.UI.WebControls.ListItem("Not set", ""));
        cboReportTo.Items.Insert(1, new System.Web.UI.WebControls.ListItem("Not set", ""));        
        }

    private void doCheckRole()
    {
    }
    
    /// <summary>
    /// Only controls are cleared. Mession filters and SearchData stay, so a later first load
    /// restores the previous search.
    /// </summary>
    private void doReset(bool blnIsAll)
        {
        clsCommon.ClearControlValue((Control)this);
        // nhung dang combo bi 2 lan value = empty nen sua lai
        ccdAreaID.SelectedValue = ""; ccdCompanyID.SelectedValue = ""; ccdDeptID.SelectedValue = ""; 
        ccdSectionID.SelectedValue = ""; ccdJobLevel.SelectedValue = ""; ccdJobTitle.SelectedValue = ""; 
        ccdStatus.SelectedValue = "";
        // An empty value selects the "Not set" item inserted by loadDropDown, because item 0 now
        // has the value "-1".
        cboRole.SelectedValue = ""; cboReportTo.SelectedValue = "";
        
        DataTable dt = new DataTable();
        this.dtgList.DataSource = dt;
        this.dtgList.CurrentPageIndex = 0;
        this.dtgList.DataBind();
        // Only btnReset_Click calls this, always passing true.
        if (blnIsAll)
            lblMessage.Text = "";
        }
    #region Event

    /// <summary>
    /// The filters must be copied to Mession first, because bindDataGrid reads Mession rather than
    /// the controls.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
      {
        clsUtil.HideMsgBox(this);
        Mession.SearchEmpID = txtEmployeeCode.Text;
        Mession.SearchEmpName = txtFullName.Text; 
        Mession.SearchCompany = cboCompanyID.SelectedValue; 
        Mession.SearchDept = cboDeptID.SelectedValue;
        Mession.SearchSection = cboSectionID.SelectedValue; 
        Mession.SearchArea = cboAreaID.SelectedValue;
        Mession.SearchJobTitle = cboJobTitleID.SelectedValue;
        Mession.SearchJobLevel = cboJobLevelID.SelectedValue;
        Mession.SearchStatus = cboStatus.SelectedValue; 

        this.bindDataGrid(true);
      }
    
    protected void btnReset_Click(object sender, EventArgs e)
      {
        this.doReset(true);
      }
    
    /// <summary>
    /// One command serves every checked row: its parameters are created once and their values are
    /// overwritten before each execution. If a row throws, the loop stops there, the error is
    /// shown, and the grid is not reloaded.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
      {                  
        SqlCommand SPcmd = new SqlCommand("spfrmHR_AssEmpReportTo");
        try
            {
            SPcmd.CommandType = CommandType.StoredProcedure;
            SPcmd.Parameters.AddWithValue("@Activity", "Save");
            SPcmd.Parameters.AddWithValue("@EmployeeID", "");
            SPcmd.Parameters.AddWithValue("@ReportToID", "");
            SPcmd.Parameters.AddWithValue("@AssRoleID", "");
            
            DropDownList cboRole = new DropDownList();
            DropDownList cboReportTo = new DropDownList();
            CheckBox chkSelect = new CheckBox();
            // j counts the checked rows; zero means nothing ran and the user is asked to select
            // one.
            int i, j = 0;
            for (i = 0; i < dtgList.Items.Count; i++)
                {
                chkSelect = (CheckBox)dtgList.Items[i].FindControl("chkSelect");
                if (chkSelect != null)
                    {
                    if (chkSelect.Checked == true)
                        {
                        j += 1;
                        cboRole = (DropDownList)dtgList.Items[i].FindControl("cboRole");
                        cboReportTo = (DropDownList)dtgList.Items[i].FindControl("cboReportTo");
                        
                        // Takes the employee id from the third cell's text, so it depends on the
                        // grid's column order.
                        SPcmd.Parameters["@EmployeeID"].Value = dtgList.Items[i].Cells[2].Text;
                        // An empty selection ("Not set") is sent as NULL; any other value is sent
                        // as it is.
                        if (cboRole.SelectedValue == "") SPcmd.Parameters["@AssRoleID"].Value = DBNull.Value; else SPcmd.Parameters["@AssRoleID"].Value = cboRole.SelectedValue;
                        if (cboReportTo.SelectedValue == "") SPcmd.Parameters["@ReportToID"].Value = DBNull.Value; else SPcmd.Parameters["@ReportToID"].Value = cboReportTo.SelectedValue;

                        clsCommon.ExecuteNonQuery(SPcmd);
                        }
                    }
                }
                
            if (j == 0)
                {
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Fail, "Please select at least an item to Save.");
                return;
                }
            }
        catch (Exception ex)
            {
            clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Fail, ex.Message);
                return;
            }
        finally
            {
            // Runs on both early returns as well, so the command is disposed on every path.
            if (SPcmd != null) SPcmd.Dispose();
            }

        // Reached only when at least one row was saved without an exception. The re-query shows
        // the saved values and returns to page 0.
        clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Success);
        bindDataGrid(true); 
    }
    
    /// <summary>
    /// Rebinds from the cache, so the new page reflects the last search and not any change made
    /// since then.
    /// </summary>
    protected void dtgList_PageIndexChanged(Object source, DataGridPageChangedEventArgs e)
        {
        dtgList.CurrentPageIndex = e.NewPageIndex;
        this.bindDataGrid(false);
        }

    protected void dtgList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
        if (e.Item.ItemType == ListItemType.Header)
            if (dtgList.Attributes["SortExpression"] != string.Empty)
                this.cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
        }
    
    protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
        // The expression is stored in the grid's attributes so the next bind and the header images
        // can use it.
        dtgList.Attributes["SortExpression"] = this.cl.GetSortExpression(dtgList, e);
        this.bindDataGrid(false);
        }
    
    #endregion
    
    }
}
