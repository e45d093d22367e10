/*
 * Lists employees matching the search criteria and links each to a domain account name. The
 * criteria live in Mession. btnSearch_Click copies the form into them, and a first load copies
 * them back. bindDataGrid(true) queries with them and caches the rows in Mession.SearchData, while
 * paging and sorting rebind from that cache. Each row gets a dropdown of names from
 * tblSYS_UserDomain. Saving links the ticked rows, and btnGetUser_Click imports directory users
 * into that table.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Framework.Class;
using HRMCore.Class;
using HRMCore.Com;
using Framework.Com; 


namespace HRMCore.MSYS
{
    public partial class ListAccountDomain : PageCom
    { 
        public string strStyleTR = "";
        public string strStyleLM = "";
        /// <summary>
        /// Applies and reads back the sort order kept in the grid's SortExpression attribute.
        /// </summary>
        GridSort cl = new GridSort();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers the ListAccount type for AjaxPro client calls, and makes btnSearch do a
            // full postback rather than a partial update.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(ListAccount));
            ScriptManager.GetCurrent(this).RegisterPostBackControl(btnSearch);

            if (Page.IsPostBack == false)
            {
                loadDropDown();
                ccdCompanyID.SelectedValue = Mession.SearchCompany ;
                ccdDeptID.SelectedValue = Mession.SearchDept ;
                ccdSectionID.SelectedValue = Mession.SearchSection;
                ccdAreaID.SelectedValue = Mession.SearchArea ;
                ccdJobTitle.SelectedValue = Mession.SearchJobTitle ;
                ccdJobLevel.SelectedValue = Mession.SearchJobLevel ;
                ccdStatus.SelectedValue  = Mession.SearchStatus;
                txtFullName.Text = Mession.SearchEmpName ;
                txtEmployeeCode.Text = Mession.SearchEmpID ;
                // An empty sort expression means unsorted, and dtgList_ItemDataBound then draws no
                // sort image.
                dtgList.Attributes.Add("SortExpression", "");
                bindDataGrid(true);
            }
        }

        /// <summary>
        /// With blnAll true, it runs the stored procedure with the Mession criteria, caches the
        /// rows and returns to page 1. Otherwise it reuses the cached table, which must already
        /// exist.
        /// </summary>
        private void bindDataGrid(bool blnAll)
        {
            try
            {
                if (blnAll == true)
                {  
                    DataTable zdt_Data;
                    SqlCommand zComMain = new SqlCommand("spfrmHR_Employee");
                    using (zComMain)
                    {
                        zComMain.CommandType = CommandType.StoredProcedure;
                        zComMain.Parameters.AddWithValue("@Activity", "GetData");
                        zComMain.Parameters.AddWithValue("@EmployeeCode", Mession.SearchEmpID);
                        zComMain.Parameters.AddWithValue("@FullName", Mession.SearchEmpName);
                        zComMain.Parameters.AddWithValue("@CompanyID", Mession.SearchCompany);
                        zComMain.Parameters.AddWithValue("@DeptID", Mession.SearchDept);
                        zComMain.Parameters.AddWithValue("@SectionID", Mession.SearchSection);
                        zComMain.Parameters.AddWithValue("@AreaID", Mession.SearchArea);
                        zComMain.Parameters.AddWithValue("@JobTitleID", Mession.SearchJobTitle);
                        zComMain.Parameters.AddWithValue("@JobLevelID", Mession.SearchJobLevel);
                        zComMain.Parameters.AddWithValue("@EmployeeStatusID", Mession.SearchStatus);
                        zComMain.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                        zdt_Data = Framework.Com.clsCommon.GetData(zComMain);
                    }
                    Mession.SearchData = zdt_Data;
                    dtgList.CurrentPageIndex = 0;
                }

                DataTable intTable = Mession.SearchData;
                // Page size comes from ColumnList1, which is also given the total row count.
                // DisplaySortedData binds the cache in the current sort order.
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = intTable.Rows.Count;
                cl.DisplaySortedData(intTable, dtgList, dtgList.Attributes["SortExpression"]);

                DataTable dt = new DataTable();
                // sConnection is shared through the class, so it points at the system database
                // only for this read and is set back at once.
                clsDB.sConnection = Framework.Com.Config.ConnectionString_SYS;
                
                // Names with NotDisplay set to 1 are left out. The table is read once and shared
                // by every row's dropdown.
                dt = clsDB.GetData("select * from tblSYS_UserDomain where isnull(NotDisplay,0) <> 1 order by UserName");
                clsDB.sConnection = Framework.Com.Config.ConnectionString;
                // Only rows on the current page exist as items, so each bind refills just those
                // dropdowns. Each is selected to column 1, the account already linked.
                for (int i = 0; i < dtgList.Items.Count; i++ )
                {
                    DropDownList zcboGroup;
                    zcboGroup = (DropDownList)dtgList.Items[i].FindControl("cboListUser");
                    zcboGroup.Items.Clear();
                    clsCommon.LoadDropDownListControl(zcboGroup, dt, "UserName", "UserName", true);
                    string zstrGroupID = dtgList.Items[i].Cells[1].Text.Trim();
                    zcboGroup.SelectedValue = zstrGroupID;
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Failed, ex.Message, true);
            }
        }
         
        /// <summary>
        /// Load DropDownList
        /// </summary>
        private void loadDropDown()
        { 
        }
        /// <summary>   
        /// Check Role
        /// </summary>
        private void doCheckRole()
        { 
        }

        /// <summary>
        /// Reset
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            // Clears the form, the cascading selections and the grid, and returns to page 1.
            // blnIsAll also clears lblMessage. The criteria in Mession are kept, so a later fresh
            // load fills the form from them again.
            clsCommon.ClearControlValue(this);
            ccdAreaID.SelectedValue = "";
            ccdCompanyID.SelectedValue = "";
            ccdDeptID.SelectedValue = "";
            ccdSectionID.SelectedValue = "";
            ccdJobLevel.SelectedValue = "";
            ccdJobTitle.SelectedValue = "";
            ccdStatus.SelectedValue = "";
            DataTable zdtbEmpty = new DataTable();
            dtgList.DataSource = zdtbEmpty;
            dtgList.CurrentPageIndex = 0;
            dtgList.DataBind();
            if (blnIsAll == true) lblMessage.Text = "";
        }
        
        #region Events
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            // Stores the criteria for first loads, paging and sorting, then runs a new query.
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
        /// <summary>
        /// Links the employee code in column 0 of each ticked row to the name chosen in its
        /// dropdown. The first failed link shows a message and stops, so earlier rows stay saved.
        /// zChk marks that at least one row was saved; with none ticked, a prompt is shown.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                CheckBox chk = new CheckBox();
                DropDownList cboList = new DropDownList();
                string zChk = "";
                string zMes = "Please select record to save";

                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    string zUser = dtgList.Items[i].Cells[0].Text.ToString().Trim();
                    chk = (CheckBox)dtgList.Items[i].FindControl("chkSelect");
                    cboList = (DropDownList)dtgList.Items[i].FindControl("cboListUser");
                    if (chk.Checked == true)
                    {
                        bool zbol_check = Framework.Class.clsUser.AddUserDomain(zUser, cboList.SelectedValue);
                        if (zbol_check == false)
                        {
                            HRMCore.Com.clsUtil.ShowMsgBox(this.Page, HRMCore.Com.clsSysParam.Msg.Failed, "User name exits", true);
                            return;
                        }
                        zChk = "1";

                    }
                }
                if (zChk != "")
                {
                    HRMCore.Com.clsUtil.ShowMsgBox(this.Page, HRMCore.Com.clsSysParam.Msg.Success, null, false);
                    bindDataGrid(true);
                }
                else
                {
                    HRMCore.Com.clsUtil.ShowMsgBox(this.Page, HRMCore.Com.clsSysParam.Msg.Failed, zMes, true);

                }
            }
            catch (Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this.Page, HRMCore.Com.clsSysParam.Msg.Failed, ex.Message, true);

            }
        }
        protected void btnGetUser_Click(object sender, EventArgs e)
        {
            try
        {
                HRMCore.Com.clsUtil.HideMsgBox(this); 
                // The filter becomes (&(objectclass=user)(mail=*@*)): user objects whose mail
                // contains an @. Login name, password and domain come from configuration.
                string struser = ""; string strpass = ""; string strdomain = ""; string strfiter = "&(objectclass=user)";
                struser = Framework.Com.Config.Ldap_UserLogin;
                strpass = Framework.Com.Config.Ldap_PassLogin;
                strdomain = Framework.Com.Config.Ldap_Domain;
                strfiter += "(mail=*@*)";
                strfiter = @"(" + strfiter + @")";

                DataTable zdtbUser = SearchLDAP(struser, strpass, strdomain, strfiter);
                // The dropdowns are refilled from tblSYS_UserDomain on every bind, so rebinding
                // the cache is enough to show imported names.
                Framework.Class.clsUser.InsertUserDomain(zdtbUser);
                bindDataGrid(false);
        }
            catch (Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Failed, ex.Message, true);
            }

        }
        /// <summary>
        /// Searches the whole subtree under the domain root with the given credentials. It returns
        /// UserName from samaccountname and UserGroupName from name. Any exception returns null,
        /// and a null result set gives a table with no columns.
        /// </summary>
        private DataTable SearchLDAP(string struser, string strpass, string strdomain, string strfiter)
        {
            DataTable zdt = new DataTable();
            try
            {
                System.DirectoryServices.DirectoryEntry entry = new System.DirectoryServices.DirectoryEntry("LDAP://" + strdomain, struser, strpass);
                System.DirectoryServices.DirectorySearcher search = new System.DirectoryServices.DirectorySearcher();
                search.SearchRoot = entry;
                search.Filter = strfiter;
                search.SearchScope = System.DirectoryServices.SearchScope.Subtree;

                System.DirectoryServices.SearchResultCollection results = search.FindAll();
                if (results != null)
                {
                    DataRow zrow;
                    zdt.Columns.Add("UserName", typeof(System.String));
                    zdt.Columns.Add("UserGroupName", typeof(System.String));
                    string zUser = ""; string zGroup = "";
                    foreach (System.DirectoryServices.SearchResult result in results)
                    {
                        zrow = zdt.NewRow();
                        zUser = (result.GetDirectoryEntry().Properties["samaccountname"].Value).ToString();
                        // Names containing '$' are skipped; in Active Directory that ending marks
                        // computer accounts, which also match objectclass=user.
                        if (zUser.ToString().IndexOf('$') == -1)
                        {
                            zrow[0] = zUser.ToString();
                            zGroup = result.GetDirectoryEntry().Properties["name"].Value.ToString();
                            if (zGroup != null)
                                zrow[1] = zGroup.ToString();
                            else zrow[1] = "";
                            zdt.Rows.Add(zrow);
                        }
                    }
                }
            }
            catch {
                return null;
            }
            return zdt;
        }
        protected void cmdUserLocal_Click(object sender, EventArgs e)
        {
            Response.Redirect("ListAccount.aspx?cid=51");
        } 
        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Paging rebinds from the cached table without querying again.
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }
        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                // Sort arrows are drawn in the header only once a sort expression is set.
                if (dtgList.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
            }
        }
        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // GridSort derives the new expression from the clicked column and the current one, and
            // stores it on the grid for later binds.
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        }
 
        
       
        #endregion

        protected void btnCheckUser_Click(object sender, EventArgs e)
        {
        }
    }
}
