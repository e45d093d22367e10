/*
 * Lets a user search employees by organisational and job filters, then set each employee's
 * assessment role and report-to person in an editable grid. Search filters are kept in
 * Framework.Com.Mession, so they survive postbacks and restore the form when the page is opened
 * again. bindDataGrid(true) queries the database and caches the result in Mession.SearchData.
 * bindDataGrid(false) rebinds from that cache for paging and sorting, so it needs an earlier true
 * call. Save sends every checked row to a stored procedure one at a time, then requeries so the
 * grid shows the stored values.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Class;
using Framework.Com;
using HRMCore.Com;
using System.Data.SqlClient;

namespace HRMCore.MHR
{
    public class AssReportToAssign : PageCom
    {
        #region Controls
        protected HRMCore.Include.TableField_top TableField_top1;
        protected HiddenField HiddenField1;
        protected DropDownList cboCompanyID;
        protected DropDownList cboDeptID;
        protected DropDownList cboSectionID;
        protected DropDownList cboAreaID;
        protected TextBox txtEmployeeCode;
        protected TextBox txtFullName;
        protected DropDownList cboJobTitleID;
        protected DropDownList cboJobLevelID;
        protected DropDownList cboStatus;
        protected DropDownList cboRole;
        protected DropDownList cboReportTo;
        protected Label lblMessage;
        protected Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected Button btnSearch;
        protected Button btnReset;
        protected Button btnSave;
        protected Button btnViewFlow;
        protected HRMCore.Include.ColumnList ColumnList1;
        protected DataGrid dtgList;
        protected Literal ltlAlert;
        protected AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected AjaxControlToolkit.CascadingDropDown ccdSectionID;
        protected AjaxControlToolkit.CascadingDropDown ccdAreaID;
        protected AjaxControlToolkit.CascadingDropDown ccdJobTitle;
        protected AjaxControlToolkit.CascadingDropDown ccdJobLevel;
        protected AjaxControlToolkit.CascadingDropDown ccdStatus;
        #endregion

        #region Declare variable
        /// <summary>
        /// Sorts the cached table into the grid and builds the sort expression that is kept in the
        /// grid's SortExpression attribute.
        /// </summary>
        private GridSort cl = new GridSort();
        public string strStyleTR = "";
        public string strStyleLM = "";        
        #endregion

        #region Evenment
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only on the first request: later postbacks keep the controls' own state and must not
            // overwrite what the user typed with session values.
            if (!Page.IsPostBack)
            {
                btnViewFlow.Attributes.Add("onclick", "OpenWindowViewFlow();");
                // Fills the page-level role and report-to filters before bindDataGrid reads their
                // SelectedValue.
                loadDropDown();

                // Selection is set on the cascading extenders rather than the lists, so the
                // client-side cascade reselects each value after it loads the items.
                ccdCompanyID.SelectedValue = Framework.Com.Mession.SearchCompany;
                ccdDeptID.SelectedValue = Framework.Com.Mession.SearchDept;
                ccdSectionID.SelectedValue = Framework.Com.Mession.SearchSection;
                ccdAreaID.SelectedValue = Framework.Com.Mession.SearchArea;
                ccdJobTitle.SelectedValue = Framework.Com.Mession.SearchJobTitle;
                ccdJobLevel.SelectedValue = Framework.Com.Mession.SearchJobLevel;
                ccdStatus.SelectedValue = Framework.Com.Mession.SearchStatus;
                txtFullName.Text = Framework.Com.Mession.SearchEmpName;
                txtEmployeeCode.Text = Framework.Com.Mession.SearchEmpID;

                bindDataGrid(true);
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// With blnAll true, runs the search and replaces the cached table; with false, reuses
        /// Mession.SearchData as is. After binding, it fills each visible row's role list,
        /// report-to fields and popup links from that row's cells. Any exception is shown in a
        /// message box instead of propagating.
        /// </summary>
        private void bindDataGrid(bool blnAll)
        {
            try
            {
                if (blnAll)
                {
                    using (SqlCommand cmd = new SqlCommand("spfrmHR_Employee"))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Activity", "GetDataAssReportTo");
                        // Filters come from session, not from the controls, so btnSearch_Click
                        // must store them before calling this method.
                        cmd.Parameters.AddWithValue("@EmployeeCode",Framework.Com.Mession.SearchEmpID);
                        cmd.Parameters.AddWithValue("@FullName", Framework.Com.Mession.SearchEmpName);
                        cmd.Parameters.AddWithValue("@CompanyID", Framework.Com.Mession.SearchCompany);
                        cmd.Parameters.AddWithValue("@DeptID", Framework.Com.Mession.SearchDept);
                        cmd.Parameters.AddWithValue("@SectionID", Framework.Com.Mession.SearchSection);
                        cmd.Parameters.AddWithValue("@AreaID", Framework.Com.Mession.SearchArea); 
                        cmd.Parameters.AddWithValue("@JobTitleID", Framework.Com.Mession.SearchJobTitle); 
                        cmd.Parameters.AddWithValue("@JobLevelID", Framework.Com.Mession.SearchJobLevel);
                        cmd.Parameters.AddWithValue("@EmployeeStatusID", Framework.Com.Mession.SearchStatus);
                        cmd.Parameters.AddWithValue("@UserID", Framework.Com.Mession.GlbUserID); 
                        
                        // Role and report-to filters are read straight from the page-level lists
                        // and are never saved to session; on first load they hold "-1", the first
                        // item's value set by loadDropDown.
                        cmd.Parameters.AddWithValue("@AssRoleID", cboRole.SelectedValue);
                        cmd.Parameters.AddWithValue("@ReportToID", cboReportTo.SelectedValue);
                        
                        DataTable dtResult = Framework.Com.clsCommon.GetData(cmd);
                        Framework.Com.Mession.SearchData = dtResult;
                        // A new result can have fewer pages than the current index, so paging
                        // restarts at the first page.
                        dtgList.CurrentPageIndex = 0;
                    }
                }
                DataTable dt;

                dt = Framework.Com.Mession.SearchData;
                // Page size comes from the ColumnList control, and the total row count is handed
                // back to it for display.
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;
                cl.DisplaySortedData(dt, dtgList, dtgList.Attributes["SortExpression"]);

                // @1@ and @2@ are replaced per row with the client IDs of that row's name box and
                // hidden ID, so the popup knows which fields to fill.
                string sUrl = "javascript:var PopUpWin = ShowDialog('../MHR/PopupEmpReportTo.aspx?NameClientID=@1@&IDClientID=@2@')";

                // Items holds only the rows of the current page, so these controls must be
                // refilled after every bind.
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    // These locals hide the page-level cboRole and cboReportTo fields; inside the
                    // loop they refer to the row's own controls.
                    DropDownList cboRole;
                    DropDownList cboReportTo;
                    cboRole = (DropDownList)dtgList.Items[i].FindControl("cboRole");
                    cboReportTo = (DropDownList)dtgList.Items[i].FindControl("cboReportTo");

                    clsUtil.CreateDropDown(cboRole, "tblLS_AssRoles", "AssRoleID as ID, AssRoleName as Name", "Level", true, "");
                    // Cells 3, 4 and 5 are read by position as role ID, report-to name and
                    // report-to ID, so reordering the grid columns changes what is loaded. An
                    // empty cell renders as "&nbsp;", which is stripped so that it becomes an
                    // empty value.
                    string strRoleID = dtgList.Items[i].Cells[3].Text.Trim();
                    cboRole.SelectedValue = strRoleID.Replace("&nbsp;", "");

                    TextBox txtReportToName = (TextBox)dtgList.Items[i].FindControl("txtReportToName");
                    HiddenField txtReportToID = (HiddenField)dtgList.Items[i].FindControl("txtReportToID");
                    string strReportToName = dtgList.Items[i].Cells[4].Text.Trim();
                    string strReportToID = dtgList.Items[i].Cells[5].Text.Trim();
                    txtReportToName.Text = strReportToName.Replace("&nbsp;", "");
                    txtReportToID.Value = strReportToID.Replace("&nbsp;", "");

                    HyperLink linkReportTo = (HyperLink)dtgList.Items[i].FindControl("hlReportTo");
                    // For example, a name box with client ID dtgList_ctl03_txtReportToName gives
                    // the URL ...?NameClientID=dtgList_ctl03_txtReportToName&IDClientID=... for
                    // that row.
                    linkReportTo.NavigateUrl = sUrl.Replace("@1@", txtReportToName.ClientID).Replace("@2@", txtReportToID.ClientID);

                    HyperLink linkDelete = (HyperLink)dtgList.Items[i].FindControl("hlDelete");
                    // Passes the same two client IDs to the client-side DeleteReportTo function.
                    linkDelete.NavigateUrl = "javascript: DeleteReportTo('" + txtReportToName.ClientID + "','" + txtReportToID.ClientID + "')";
                }
                
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Message, ex.Message, true);
            }
        }
        /// <summary>
        /// CreateDropDown supplies a first item whose value is then set to "-1". "Not set" is
        /// inserted after it with value "", so the stored procedure receives "-1" and "" as two
        /// distinct filter values.
        /// </summary>
        private void loadDropDown()
        {
            clsUtil.CreateDropDown(cboRole, "tblLS_AssRoles", "AssRoleID as ID, AssRoleName as Name", "Level", true);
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
        /// Clears the form and binds an empty table, so no rows show. Mession filters and
        /// Mession.SearchData are left as they are, so the next first load restores the old search.
        /// Only a full reset (blnIsAll) clears the message label.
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

            // "" selects the "Not set" item at index 1, not the first item.
            cboRole.SelectedValue = "";
            cboReportTo.SelectedValue = "";

            DataTable dt = new DataTable();
            dtgList.DataSource = dt;
            dtgList.CurrentPageIndex = 0;
            dtgList.DataBind();            
            if (blnIsAll)
                lblMessage.Text = "";
        }
        #endregion

        #region Action
        /// <summary>
        /// Copies the current form values into session first, because bindDataGrid(true) reads its
        /// filters only from there.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);

            Framework.Com.Mession.SearchEmpID = txtEmployeeCode.Text;
            Framework.Com.Mession.SearchEmpName = txtFullName.Text;
            Framework.Com.Mession.SearchCompany = cboCompanyID.SelectedValue;
            Framework.Com.Mession.SearchDept = cboDeptID.SelectedValue;
            Framework.Com.Mession.SearchSection = cboSectionID.SelectedValue;
            Framework.Com.Mession.SearchArea = cboAreaID.SelectedValue;
            Framework.Com.Mession.SearchJobTitle = cboJobTitleID.SelectedValue;
            Framework.Com.Mession.SearchJobLevel = cboJobLevelID.SelectedValue;
            Framework.Com.Mession.SearchStatus = cboStatus.SelectedValue;

            bindDataGrid(true);
        }
        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);    
        }
        /// <summary>
        /// One command is reused for all rows. Its parameters are created once with placeholder
        /// values and overwritten for each checked row before it is executed.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            using (SqlCommand cmd = new SqlCommand("spfrmHR_AssEmpReportTo"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "Save");
                cmd.Parameters.AddWithValue("@EmployeeID", "");
                cmd.Parameters.AddWithValue("@ReportToID", "");
                cmd.Parameters.AddWithValue("@AssRoleID", "");

                try
                {
                    string sErr = "";
                    DropDownList cboRole = new DropDownList();
                    DropDownList cboReportTo = new DropDownList();
                    CheckBox chkSelect = new CheckBox();

                    // nNum counts checked rows; if none are checked, a message is shown and the
                    // method returns before the success message and the requery.
                    int nNum = 0;
                    for (int i = 0; i < dtgList.Items.Count; i++)
                    {
                        chkSelect = (CheckBox)dtgList.Items[i].FindControl("chkSelect");
                        if (chkSelect != null)
                            if (chkSelect.Checked == true)
                            {
                                nNum += 1;
                                cboRole = (DropDownList)dtgList.Items[i].FindControl("cboRole");

                                HiddenField txtReportToID;
                                txtReportToID = (HiddenField)dtgList.Items[i].FindControl("txtReportToID");

                                // Cell 2 is taken as the employee ID; unlike the cells read in
                                // bindDataGrid, its text is used without stripping "&nbsp;".
                                cmd.Parameters["@EmployeeID"].Value = dtgList.Items[i].Cells[2].Text;

                                // An empty selection ("Not set") is stored as a database NULL
                                // rather than an empty string; the report-to ID below follows the
                                // same rule.
                                if (cboRole.SelectedValue == "")
                                    cmd.Parameters["@AssRoleID"].Value = DBNull.Value;
                                else
                                    cmd.Parameters["@AssRoleID"].Value = cboRole.SelectedValue;

                                if (txtReportToID.Value == "")
                                    cmd.Parameters["@ReportToID"].Value = DBNull.Value;
                                else
                                    cmd.Parameters["@ReportToID"].Value = txtReportToID.Value;

                                Framework.Com.clsCommon.ExecuteNonQuery(cmd);
                            }
                    }
                    if (nNum == 0)
                    {
                        clsUtil.ShowMsgBox(Page, clsSysParam.Msg.Message, "Please select at least an item to Save.", true);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    clsUtil.ShowMsgBox(Page, clsSysParam.Msg.Message, ex.Message, true);
                    // Returning here skips the requery, so the user's unsaved grid edits stay on
                    // screen.
                    return;
                }

            }
            clsUtil.ShowMsgBox(Page, clsSysParam.Msg.SaveSucceed);
            // Requeries so the grid and the cache hold the values just saved.
            bindDataGrid(true);
        }

        #region Event data grid
        /// <summary>
        /// Paging rebinds from the cached table without querying the database again.
        /// </summary>
        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }
        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                // Sort arrows are drawn in the header only after a sort expression has been set.
                if (dtgList.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
            }
        }
        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // The expression is stored on the grid's attributes, which are kept across postbacks
            // by view state, so later binds keep the same order.
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        } 
        #endregion
        #endregion

    }

}
