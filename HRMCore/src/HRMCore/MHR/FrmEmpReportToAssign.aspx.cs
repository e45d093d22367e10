/*
 * Lets a user filter employees, set a role and a report-to person per employee in a grid, and save
 * the checked rows. The filter values live in Mession. Page_Load restores them on first load,
 * btnSearch_Click writes them back, and bindDataGrid(true) passes them to spfrmHR_Employee and
 * caches the result in Mession.SearchData. Paging and sorting call bindDataGrid(false), which
 * shows the cached table again without a new query. Saving runs spfrmHR_EmpReportTo once per
 * checked row and then queries again so the grid shows the stored values.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;

using Framework.Class;
using Framework.Com;
using Framework.LicenceKey;
using HRMCore.Com;


namespace HRMCore.MHR
{
    public partial class EmpReportToAssign : PageCom
    {
        public string strStyleTR = "";
        public string strStyleLM = "";
        /// <summary>
        /// Sorts the cached table for display and draws the sort arrows; the current expression
        /// lives in the grid's SortExpression attribute, which view state carries across postbacks.
        /// </summary>
        private GridSort cl = new GridSort();
        #region Event
        protected void Page_Load(object sender, EventArgs e)
        {
            

            // Only the first request fills the lists and restores filters; on postback the
            // controls keep their posted values.
            if (!Page.IsPostBack)
            {
                // Added only once, because control attributes are kept in view state across
                // postbacks.
                btnViewFlow.Attributes.Add("onclick", "OpenWindowViewFlow();");

                // The role and report-to filter lists must be filled before bindDataGrid reads
                // their selected values below.
                loadDropDown();
                // Restores the last search from session, so returning to the page shows the same
                // filters and, through bindDataGrid(true), the same results.
                ccdCompanyID.SelectedValue = Mession.SearchCompany;
                ccdDeptID.SelectedValue = Mession.SearchDept;
                ccdSectionID.SelectedValue = Mession.SearchSection;
                ccdAreaID.SelectedValue = Mession.SearchArea;
                ccdJobTitle.SelectedValue = Mession.SearchJobTitle;
                ccdJobLevel.SelectedValue = Mession.SearchJobLevel;
                ccdStatus.SelectedValue = Mession.SearchStatus;
                
               
                txtFullName.Text = Mession.SearchEmpName;
                txtEmployeeCode.Text = Mession.SearchEmpID;
                bindDataGrid(true);
            }
        }

        /// <summary>
        /// With blnAll true, runs the search, caches the table in Mession.SearchData and returns to
        /// page 0; with false, reuses the cached table so paging and sorting need no query. Either
        /// way it hands the table to DisplaySortedData and then fills the controls of each visible
        /// row.
        /// </summary>
        private void bindDataGrid(bool blnAll)
        {
            try
            {
                DataTable dt;
                if (blnAll)
                {
                    SqlCommand cmd = new SqlCommand("spfrmHR_Employee");
                    try
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // The procedure picks its query by @Activity; the filters come from
                        // session, so they are those saved by the last search, not whatever is
                        // typed now.
                        cmd.Parameters.AddWithValue("@Activity", "GetDataReportTo");
                        cmd.Parameters.AddWithValue("@EmployeeCode", Mession.SearchEmpID);
                        cmd.Parameters.AddWithValue("@FullName", Mession.SearchEmpName);
                        cmd.Parameters.AddWithValue("@CompanyID", Mession.SearchCompany);
                        cmd.Parameters.AddWithValue("@DeptID", Mession.SearchDept);
                        cmd.Parameters.AddWithValue("@SectionID", Mession.SearchSection);
                        cmd.Parameters.AddWithValue("@AreaID", Mession.SearchArea);
                        cmd.Parameters.AddWithValue("@JobTitleID", Mession.SearchJobTitle);
                        cmd.Parameters.AddWithValue("@JobLevelID", Mession.SearchJobLevel);
                        cmd.Parameters.AddWithValue("@EmployeeStatusID", Mession.SearchStatus);
                        cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                        // Role and report-to filters are read straight from the page lists, not
                        // from session: their first item sends -1 and "Not set" sends an empty
                        // string.
                        cmd.Parameters.AddWithValue("@RoleID", cboRole.SelectedValue);
                        cmd.Parameters.AddWithValue("@ReportToID", cboReportTo.SelectedValue);
                        dt = clsCommon.GetData(cmd);
                    }
                    finally
                    {
                        if (cmd != null)
                            cmd.Dispose();
                    }

                    // Cached in session so bindDataGrid(false) can page and sort without querying
                    // again; page 0 because the result set has changed.
                    Mession.SearchData = dt;
                    dtgList.CurrentPageIndex = 0;
                }
                dt = Mession.SearchData;
                // ColumnList1 supplies the rows per page and receives the count of the whole
                // result, not just of the current page.
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;


                // The loop below casts DataSource to DataView, so it relies on this call leaving a
                // sorted view there.
                cl.DisplaySortedData(dt, dtgList, dtgList.Attributes["SortExpression"]);

                
                // Per row, @1@ and @2@ become the client IDs of that row's name box and hidden ID
                // field, so the popup can write the chosen person back into them.
                string link = "javascript:var PopUpWin = ShowDialog('../MHR/PopupEmpReportTo.aspx?NameClientID=@1@&IDClientID=@2@')";
                string link2 = "javascript:var PopUpWin = ShowDialog('../MHR/EmpDelegateTo.aspx?Value=@EmpID@')";
                string strEmp = "";
                // Controls are looked up by position in the grid's item list, and each item reads
                // the data row it was bound to.
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    DropDownList cboRole = (DropDownList)dtgList.Items[i].FindControl("cboRole");
                    DropDownList cboReportTo = (DropDownList)dtgList.Items[i].FindControl("cboReportTo");
                    // DataSetIndex is the item's position in the whole view, so rows on later
                    // pages still read their own data row.
                    DataRowView row = ((DataView)dtgList.DataSource)[dtgList.Items[i].DataSetIndex];
                    // Each row's role list is rebuilt on every bind before the row's own RoleID is
                    // selected in it.
                    clsUtil.CreateDropDown(cboRole, "tblLS_Roles", "RoleID as ID, RoleName as Name", "Level", true, "");
                    cboRole.SelectedValue = row["RoleID"].ToString();

                    TextBox txtReportToName = (TextBox)dtgList.Items[i].FindControl("txtReportToName");
                    HiddenField txtReportToID = (HiddenField)dtgList.Items[i].FindControl("txtReportToID");
                    txtReportToName.Text = row["ReportToName"].ToString();
                    // The visible name and the hidden ID are filled together; btnSave_Click reads
                    // only the hidden ID.
                    txtReportToID.Value = row["ReportToID"].ToString();

                    HyperLink hlReportTo = (HyperLink)dtgList.Items[i].FindControl("hlReportTo");
                    hlReportTo.NavigateUrl = link.Replace("@1@", txtReportToName.ClientID).Replace("@2@", txtReportToID.ClientID);

                    HyperLink hlDelete = (HyperLink)dtgList.Items[i].FindControl("hlDelete");
                    // DeleteReportTo gets both client IDs; the change reaches the database only if
                    // the row is then checked and saved.
                    hlDelete.NavigateUrl = "javascript: DeleteReportTo('" + txtReportToName.ClientID + "','" + txtReportToID.ClientID + "')";

                    // The third cell holds the employee ID, which btnSave_Click also reads for
                    // @EmployeeID.
                    strEmp = dtgList.Items[i].Cells[2].Text;

                    HyperLink hlDelegate = (HyperLink)dtgList.Items[i].FindControl("hlDelegate");
                    hlDelegate.NavigateUrl = link2.Replace("@EmpID@", strEmp);
                }

            }
            catch (Exception ex){
                // Any failure while querying or filling rows is shown in the message box instead
                // of being thrown.
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }

        /// <summary>
        /// Index 0 keeps its text but gets value -1, and a "Not set" item with an empty value goes
        /// in at index 1, so the query receives two distinct values for these choices.
        /// </summary>
        private void loadDropDown()
        {
            clsUtil.CreateDropDown(cboRole, "tblLS_Roles", "RoleID as ID, RoleName as Name", "Level", true);
            clsUtil.CreateDropDown(cboReportTo, "vHR_Employee", "EmployeeID as ID, FullName as Name", "FullName", true);
            cboRole.Items[0].Value = "-1";
            cboReportTo.Items[0].Value = "-1";
            cboRole.Items.Insert(1, new ListItem("Not set", ""));
            cboReportTo.Items.Insert(1, new ListItem("Not set", ""));
        
        }

        private void doCheckRole()
        {
        }
        /// <summary>
        /// Clears inputs, cascading selections and both filter lists and shows an empty grid; the
        /// session search values are left as they are, so a later first load restores the old
        /// filters.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            ccdAreaID.SelectedValue = "";
            ccdCompanyID.SelectedValue = "";
            ccdDeptID.SelectedValue = "";
            ccdSectionID.SelectedValue = "";
            ccdJobLevel.SelectedValue = "";
            ccdJobTitle.SelectedValue = "";
            ccdStatus.SelectedValue = "";

            cboRole.SelectedValue = "";
            cboReportTo.SelectedValue = "";
            // Binding an empty table empties the grid without touching Mession.SearchData.
            DataTable dt = new DataTable();
            dtgList.DataSource = dt;
            dtgList.CurrentPageIndex = 0;
            dtgList.DataBind();
            if (blnIsAll) lblMessage.Text = "";
        }
        #endregion

        #region Event of Buttom
        /// <summary>
        /// Saves the typed filters to session first, because bindDataGrid(true) reads its query
        /// parameters from there.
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
            bindDataGrid(true);

        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }
        #endregion
        /// <summary>
        /// Runs one command once per checked row. For example, with rows 0 and 2 checked it
        /// executes twice and icount ends at 2; with none checked it shows a message and saves
        /// nothing.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            SqlCommand cmd = new SqlCommand("spfrmHR_EmpReportTo");
            try
            {
            cmd.CommandType = CommandType.StoredProcedure;
            // The three parameters are created once with placeholder values and overwritten for
            // each checked row below.
            cmd.Parameters.AddWithValue("@Activity", "Save");
            cmd.Parameters.AddWithValue("@EmployeeID", "");
            cmd.Parameters.AddWithValue("@ReportToID", "");
            cmd.Parameters.AddWithValue("@RoleID", "");
            try
            {
                DropDownList cboRole = new DropDownList();
                DropDownList cboReportTo = new DropDownList();
                CheckBox chkSelect = new CheckBox();

                int icount = 0;
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    chkSelect = (CheckBox)dtgList.Items[i].FindControl("chkSelect");
                    // Items without a chkSelect control, such as rows of other types, are skipped.
                    if (chkSelect != null)
                    {
                        if (chkSelect.Checked == true)
                        {
                            icount +=1;
                            cboRole = (DropDownList)dtgList.Items[i].FindControl("cboRole");
                            HiddenField txtReportToID = (HiddenField)dtgList.Items[i].FindControl("txtReportToID");
                            // Cells[2] is the same employee ID cell that bindDataGrid puts into
                            // the delegate link.
                            cmd.Parameters["@EmployeeID"].Value = dtgList.Items[i].Cells[2].Text;
                            // An empty selected value is sent as database NULL rather than as an
                            // empty string.
                            if (cboRole.SelectedValue =="")
                                cmd.Parameters["@RoleID"].Value = DBNull.Value; 
                            else
                                cmd.Parameters["@RoleID"].Value = cboRole.SelectedValue;
                            // An empty hidden ID, as left when no report-to is chosen, is likewise
                            // stored as NULL.
                            if (txtReportToID.Value =="")
                                cmd.Parameters["@ReportToID"].Value = DBNull.Value;
                            else
                                cmd.Parameters["@ReportToID"].Value = txtReportToID.Value;
                            clsCommon.ExecuteNonQuery(cmd);
                        }
                    }
                }
                // Checked after the loop, so nothing has run when this message appears; the
                // finally block still disposes the command.
                if (icount ==0)
                {
                    clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Error, "Please select at least an item to Save.", true);
                    return;
                }

            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Error, ex.Message, true);
                return;
            }

            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            // Reached only when at least one row was saved without error; the new query shows what
            // the database now holds.
            clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Normal, null, false);
            bindDataGrid(true);
        }
        /// <summary>
        /// Only the page index changes, so the cached table is shown again without a new query.
        /// </summary>
        protected void dtgList_PageIndexChanged(Object source, DataGridPageChangedEventArgs e)
        {
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }

        /// <summary>
        /// Header items get the arrow for the current sort column; other items need no handling
        /// here.
        /// </summary>
        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType != ListItemType.Header)
            {
                
            }
            else
            {
                if (dtgList.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
            }
        }

        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // GetSortExpression works out the new expression from the grid and the clicked column;
            // storing it on the grid lets bindDataGrid and the header handler read it.
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        }
    }
}
