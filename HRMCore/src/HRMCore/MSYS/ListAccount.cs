/*
 * Lists employees that match a set of search filters and lets a user set login names and passwords
 * for them, either one grid row at a time or in bulk for checked rows. The filter values live in
 * Framework.Com.Mession. Page_Load copies them into the cascading drop-downs and text boxes on
 * first load, btnSearch_Click copies the controls back into them, and bindDataGrid(true) reruns
 * the stored procedure with them. The result table is cached in Mession.SearchData, so paging and
 * sorting rebind from that cache through bindDataGrid(false). Saving and password reset read each
 * row's employee code from its first cell and pass it to clsUser.AddUser.
 */
using Framework.Class;
using HRMCore.Com;
using System;
using System.Data;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace HRMCore.MSYS
{
    public class ListAccount : Framework.Class.PageCom
    {
        protected Button cmdSearch2;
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
        protected Label lblMessage;
        protected Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected Button btnSearch;
        protected Button btnReset;
        protected Button btnSave;
        protected Button btnResetPass;
        protected Button btnUserLocal;
        protected Button btnDomain;
        protected HRMCore.Include.ColumnList ColumnList1;
        protected DataGrid dtgList;
        protected DataGrid grdUser;
        protected Literal ltlAlert;
        protected AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected AjaxControlToolkit.CascadingDropDown ccdSectionID;
        protected AjaxControlToolkit.CascadingDropDown ccdAreaID;
        protected AjaxControlToolkit.CascadingDropDown ccdJobTitle;
        protected AjaxControlToolkit.CascadingDropDown ccdJobLevel;
        protected AjaxControlToolkit.CascadingDropDown ccdStatus;

        public string strStyleTR = "";
        public string strStyleLM = "";

        private Framework.Class.GridSort cl = new Framework.Class.GridSort();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request. On postbacks the controls keep their posted values,
            // and restoring them from session again would overwrite what the user just chose.
            if (!Page.IsPostBack)
            {
                loadDropDown();

                // The saved values go to the CascadingDropDown extenders rather than to the
                // DropDownLists, because the extenders fill their lists on the client and select
                // the value once the items exist.
                ccdCompanyID.SelectedValue = Framework.Com.Mession.SearchCompany;
                ccdDeptID.SelectedValue = Framework.Com.Mession.SearchDept;
                ccdSectionID.SelectedValue = Framework.Com.Mession.SearchSection;
                ccdAreaID.SelectedValue = Framework.Com.Mession.SearchArea;
                ccdJobTitle.SelectedValue = Framework.Com.Mession.SearchJobTitle;
                ccdJobLevel.SelectedValue = Framework.Com.Mession.SearchJobLevel;
                ccdStatus.SelectedValue = Framework.Com.Mession.SearchStatus;

                txtFullName.Text = Framework.Com.Mession.SearchEmpName;
                txtEmployeeCode.Text = Framework.Com.Mession.SearchEmpID;

                // This starts the grid with no sort. Without the attribute, reading it would give
                // null, which is not equal to string.Empty, so dtgList_ItemDataBound would try to
                // draw sort images for a null expression. Grid attributes are kept in view state,
                // so later sort changes carry over between postbacks.
                dtgList.Attributes.Add("SortExpression", "");
                bindDataGrid(true);
            }
        }

        /// <summary>
        /// With blnAll true, this runs spfrmHR_Employee with Activity GetData, the session filters
        /// and Mession.GlbUserID. It caches the table in Mession.SearchData and goes back to page
        /// one. With false it reuses the cached table, so paging and sorting show the data as of
        /// the last search. In both cases the page size comes from ColumnList1 and the total row
        /// count is reported back to it before the sorted bind. Any exception, including a null
        /// cached table, is shown in a message box instead of propagating.
        /// </summary>
        private void bindDataGrid(bool blnAll)
        {  
            try
            {
                DataTable dt;  
                if (blnAll)
                {
                    using (SqlCommand myCommand = new SqlCommand("spfrmHR_Employee"))
                    {
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Parameters.AddWithValue("@Activity", "GetData");
                        myCommand.Parameters.AddWithValue("@EmployeeCode", Framework.Com.Mession.SearchEmpID);
                        myCommand.Parameters.AddWithValue("@FullName", Framework.Com.Mession.SearchEmpName);
                        myCommand.Parameters.AddWithValue("@CompanyID", Framework.Com.Mession.SearchCompany);
                        myCommand.Parameters.AddWithValue("@DeptID", Framework.Com.Mession.SearchDept);
                        myCommand.Parameters.AddWithValue("@SectionID", Framework.Com.Mession.SearchSection);
                        myCommand.Parameters.AddWithValue("@AreaID", Framework.Com.Mession.SearchArea);
                        myCommand.Parameters.AddWithValue("@JobTitleID", Framework.Com.Mession.SearchJobTitle);
                        myCommand.Parameters.AddWithValue("@JobLevelID", Framework.Com.Mession.SearchJobLevel);
                        myCommand.Parameters.AddWithValue("@EmployeeStatusID", Framework.Com.Mession.SearchStatus);
                        myCommand.Parameters.AddWithValue("@UserID", Framework.Com.Mession.GlbUserID);

                        dt = Framework.Com.clsCommon.GetData(myCommand);
                    }

                    Framework.Com.Mession.SearchData = dt;
                    // The page index is reset because a new result can have fewer pages than the
                    // index left over from the previous search. A DataGrid bound with an
                    // out-of-range CurrentPageIndex throws.
                    dtgList.CurrentPageIndex = 0;
                }

                dt = Framework.Com.Mession.SearchData;

                dtgList.PageSize = ColumnList1.iPageRows;

                // The total counts the whole cached table, not just the visible page. For example,
                // 45 rows with a page size of 20 give three pages.
                ColumnList1.iTotalRows = dt.Rows.Count;

                // The sort expression stored on the grid is passed along with the table, so a sort
                // chosen earlier survives paging and new searches.
                cl.DisplaySortedData(dt, dtgList, dtgList.Attributes["SortExpression"]);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.err_Disconnect, ex.Message, true);
            }
        }

        private void loadDropDown()
        {
        }

        private void doCheckRole()
        {
        }

        /// <summary>
        /// Clears the page's input controls and cascading selections, then binds an empty table so
        /// the grid shows no rows. The session filters and Mession.SearchData are left untouched,
        /// so a later first-time page load restores the previous search. lblMessage is cleared only
        /// when blnIsAll is true.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            Framework.Com.clsCommon.ClearControlValue(this);

            ccdAreaID.SelectedValue = "";
            ccdCompanyID.SelectedValue = "";
            ccdDeptID.SelectedValue = "";
            ccdSectionID.SelectedValue = "";
            ccdJobLevel.SelectedValue = "";
            ccdJobTitle.SelectedValue = "";
            ccdStatus.SelectedValue = "";

            // Binding an empty DataTable is what removes the old rows. The page index is set back
            // to 0 so it stays valid for the next bind.
            DataTable dt = new DataTable();
            dtgList.DataSource = dt;
            dtgList.CurrentPageIndex = 0;
            dtgList.DataBind();

            if (blnIsAll)
                lblMessage.Text = "";
        }

        /// <summary>
        /// The control values are copied into session before the query because bindDataGrid reads
        /// its parameters only from Mession, never from the controls. The plain DropDownLists are
        /// read here, not the extenders.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this.Page);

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
        /// Walks the rows of the current grid page. For each checked row it sends the typed
        /// username and the MD5 hash of the typed password to AddUser under the first cell's
        /// employee code. A checked row with a blank username is sent with empty username and
        /// password. A blank password or a failed AddUser stops the loop at once with a message,
        /// and rows already handled are not undone here. str becomes non-empty once any checked row
        /// is processed, which selects the success message; with no checked row the "Please select
        /// record to save" text is shown.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                TextBox txtUser = new TextBox();
                TextBox txtPass = new TextBox();
                CheckBox chkSelect = new CheckBox();
                string NVPassWord = "";
                string str = "";
                string strMsgError = "Please select record to save";

                // dtgList.Items holds only the rows of the page being displayed, so rows checked
                // on other pages are not included.
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    string strEmpCode = dtgList.Items[i].Cells[0].Text.ToString().Trim();
                    chkSelect = (CheckBox)((CheckBox)dtgList.Items[i].FindControl("chkSelect"));
                    txtUser = (TextBox)((TextBox)dtgList.Items[i].FindControl("txtUsername"));
                    txtPass = (TextBox)((TextBox)dtgList.Items[i].FindControl("txtPassword"));
                    if (chkSelect.Checked == true)
                    {
                        // HashPasswordForStoringInConfigFile returns the digest as an uppercase
                        // hexadecimal string, and that string is what AddUser receives instead of
                        // the typed text.
                        NVPassWord = FormsAuthentication.HashPasswordForStoringInConfigFile(txtPass.Text, "md5");

                        if (txtUser.Text != "")
                        {
                            // A username without a password is refused for the whole request. A
                            // password without a username goes to the else branch, where the
                            // password is ignored.
                            if (txtPass.Text == "")
                            {
                                strMsgError = "Password is not blank";
                                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.err_Disconnect, strMsgError, true);
                                return;
                            }
                            bool blnAddKq = clsUser.AddUser(strEmpCode, txtUser.Text, NVPassWord);
                            if (blnAddKq == false)
                            {
                                clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.err_Disconnect,"Cann't update username & password",true);
                                return;
                            }
                        }
                        else
                        {
                            bool blnAddKq = clsUser.AddUser(strEmpCode, "", "");
                            if (blnAddKq == false)
                            {
                                clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.err_Disconnect,"Cann't update username & password",true);
                                return;
                            }
                        }
                        
                        str = "1";
                    }

                }
                if (str != "")
                {
                    clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.Save_Complete);
                }
                else
                {
                    clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.err_Disconnect,strMsgError,true);
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.err_Disconnect,ex.Message,true);
            }
        }
        private DataTable SearchLDAP(string struser, string strpass, string strdomain, string strfiter)
        {
            DataTable dtData = new DataTable();
            try
            {

                DirectoryEntry myLdapConnection = new DirectoryEntry("LDAP://" + strdomain, struser, strpass);

                DirectorySearcher deSearch = new DirectorySearcher();
                deSearch.SearchRoot = myLdapConnection;
                deSearch.Filter = "(&(objectClass=user))";
                deSearch.SearchScope = System.DirectoryServices.SearchScope.Subtree;

                SearchResultCollection results = deSearch.FindAll();
                if (results != null)
                {
                    DataRow rNew;
                    string susergroupID = "";
                    string sdisplayname = "";
                    dtData.Columns.Add("UserGroupID", typeof(string));
                    dtData.Columns.Add("UserGroupName", typeof(string));


                    foreach (SearchResult rs in results)
                    {
                        rNew = dtData.NewRow();
                        // If an entry lacks samaccountname or name, Value is null and ToString
                        // throws. The catch then turns the whole search into a null result, not
                        // just that one row.
                        susergroupID = rs.GetDirectoryEntry().Properties["samaccountname"].Value.ToString();
                        rNew[0] = susergroupID.ToString();
                        sdisplayname = rs.GetDirectoryEntry().Properties["name"].Value.ToString();
                        if (sdisplayname != null)
                            rNew[1] = sdisplayname.ToString();
                        else
                            rNew[1] = "";
                        dtData.Rows.Add(rNew);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            return dtData;
        }

        protected void btnDomain_Click(object sender, EventArgs e)
        {
            Response.Redirect("ListAccountDomain.aspx");
        }


        /// <summary>
        /// Uses the same row walk as btnSave_Click, but each checked row with a username gets the
        /// MD5 hash of Config.PassDefault. The password boxes are never read. Checked rows without
        /// a username are sent to AddUser with empty username and password, and the first failed
        /// AddUser stops the loop.
        /// </summary>
        protected void btnResetPass_Click(object sender, EventArgs e)
        {
            try
            {
                CheckBox chkSelect = new CheckBox();
                string strPss = Framework.Com.Config.PassDefault;

                TextBox txtUser = new TextBox();
                string NVPassWord = "";
                string str = "";
                string strMsgError = "Please select record to save";
               

                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    string strEmpCode = dtgList.Items[i].Cells[0].Text.ToString().Trim();
                    chkSelect = (CheckBox)((CheckBox)dtgList.Items[i].FindControl("chkSelect"));
                    txtUser = (TextBox)((TextBox)dtgList.Items[i].FindControl("txtUsername"));
                   
                    if (chkSelect.Checked == true)
                    {
                        // Every row gets the same hash, because the default password does not
                        // change inside the loop.
                        NVPassWord = FormsAuthentication.HashPasswordForStoringInConfigFile(strPss, "md5");

                        if (txtUser.Text != "")
                        {
                            bool blnAddKq = clsUser.AddUser(strEmpCode, txtUser.Text, NVPassWord);
                            if (blnAddKq == false)
                            {
                                clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.err_Disconnect, "Error",true);
                                return;
                            }
                        }
                        else
                        {
                            bool blnAddKq = clsUser.AddUser(strEmpCode, "", "");
                            if (blnAddKq == false)
                            {
                                clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.err_Disconnect,"Error",true);
                                return;
                            }
                        }
                        
                        str = "1";
                    }

                }
                if (str != "")
                {
                    clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.err_Disconnect,string.Format("Reset password successful. Pass default is {0}",Framework.Com.Config.PassDefault),false);
                }
                else
                {
                    clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.err_Disconnect,strMsgError,true);
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.err_Disconnect,ex.Message,true);
            }


        }

        /// <summary>
        /// Handles the per-row Save command by applying the bulk-save rules to the clicked row
        /// only, without checking its checkbox. Any other command name does nothing. The grid is
        /// not requeried afterwards.
        /// </summary>
        protected void dtgList_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            if (e.CommandName == "Save")
            {
                lblMessage.Text = "";
                string ssql = "";
                string strEmpCode = e.Item.Cells[0].Text.Trim();
                TextBox txtUser = new TextBox();
                TextBox txtPass = new TextBox();
                txtUser = (TextBox)((TextBox)e.Item.FindControl("txtUsername"));
                txtPass = (TextBox)((TextBox)e.Item.FindControl("txtPassword"));

                String NVPassWord = FormsAuthentication.HashPasswordForStoringInConfigFile(txtPass.Text, "md5");

                if (txtUser.Text != "")
                {
                    if (txtPass.Text == "")
                    {
                        ssql = "Password is not blank";
                        clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.err_Disconnect, ssql, true);
                        return;
                    }
                    bool blnAddKq = clsUser.AddUser(strEmpCode, txtUser.Text, NVPassWord);
                    if (blnAddKq == false)
                    {
                        clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.err_Disconnect,"Cann't update username & password",true);
                        return;
                    }
                }
                else
                {
                    bool blnAddKq = clsUser.AddUser(strEmpCode, "", "");
                    if (blnAddKq == false)
                    {
                        clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.err_Disconnect,"Cann't update username & password",true);
                        return;
                    }
                }
                
                clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.Save_Complete);
            }
        }

        protected void dtgList_PageIndexChanged(
            object source,
            DataGridPageChangedEventArgs e)
        {
            // Only the page index changes, and the grid rebinds from the cached table, so changing
            // pages never queries the database.
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }

        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Sort images are added only to the header row, and only after a sort expression has
            // been set.
            if (e.Item.ItemType == ListItemType.Header)
                if (dtgList.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
        }

        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // The new expression is stored on the grid before rebinding, because both bindDataGrid
            // and dtgList_ItemDataBound read it from there.
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        }

        protected void cmdSearch2_Click(object sender, EventArgs e)
        {
            // The second search button delegates to btnSearch_Click, so both buttons copy the
            // filters and requery in the same way.
            btnSearch_Click(sender, e);
        }
    }
}
