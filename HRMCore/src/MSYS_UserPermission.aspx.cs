/*
 * Searches employees by company, department, section, area, job title, level, status, code and
 * name, then lets an administrator select one user and edit that user's read, save, approve and
 * delete rights for each function of a chosen module. Search filters and the result table are
 * stored in Mession, so paging and sorting reuse the cached table instead of querying again. The
 * selected user's ID and row index live in txtUserID and txtRowth, and the function grid loads
 * only once a user is selected. Rights are stored as one number summing 1 for read, 2 for save, 3
 * for approve and 4 for delete. cmdUpdate_Click writes that number, and BindDataGridFunction
 * decodes it back into checkboxes.
 */
#region
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxPro;
using ComponentArt.Web.UI;
using Framework.Class;
using HRMCore.Class;
using HRMCore.Class.HR;
using HRMCore.Class.LS;
using HRMCore.Class.TR;
using HRMCore.Com;
using Framework.Com;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.Xml.XPath;
using HRMCore.Include;
#endregion
public partial class MSYS_UserPermission : PageCom
{
    /// <summary>
    /// Sort helper that produces the expression kept in dgUser's SortExpression attribute, orders
    /// the table when binding and draws the header arrows.
    /// </summary>
    GridSort cl=new GridSort();
    #region "Standard Page Function"
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack != true)
        {
            // Filters are restored from Mession before binding, because bindDataGrid(true) reads
            // its parameters from Mession and not from these controls.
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
            DataTable dt = new DataTable();
            // The group list is read from the system database, so the connection is switched for
            // this one query and restored right after.
            clsDB.sConnection = Config.ConnectionString_SYS;
            dt = clsDB.GetData("select * from tblSYS_Group order by GroupName");
            clsDB.sConnection = Config.ConnectionString;
            cboGroupName.Items.Clear();
            clsCommon.LoadDropDownListControl(cboGroupName, dt, "GroupID", "GroupName", true);
        }
    }
    #endregion

    #region "User"
    /// <summary>
    /// When bl is true, the employee query runs, its result replaces Mession.SearchData and the
    /// grid returns to page 0. When false, the cached table is only re-sorted and redisplayed,
    /// which is what paging, sorting and module changes need.
    /// </summary>
    private void bindDataGrid(Boolean bl)
    {
        try
        {
            DataTable dt;
            if (bl==true)
            {
                using (SqlCommand command = new SqlCommand("spfrmHR_Employee"))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@Activity", "GetData");
                    command.Parameters.AddWithValue("@EmployeeCode", Framework.Com.Mession.SearchEmpID);
                    command.Parameters.AddWithValue("@FullName", Framework.Com.Mession.SearchEmpName);
                    command.Parameters.AddWithValue("@CompanyID", Framework.Com.Mession.SearchCompany);
                    command.Parameters.AddWithValue("@DeptID", Framework.Com.Mession.SearchDept);
                    command.Parameters.AddWithValue("@SectionID", Framework.Com.Mession.SearchSection);
                    command.Parameters.AddWithValue("@AreaID", Framework.Com.Mession.SearchArea);
                    command.Parameters.AddWithValue("@JobTitleID", Framework.Com.Mession.SearchJobTitle);
                    command.Parameters.AddWithValue("@JobLevelID", Framework.Com.Mession.SearchJobLevel);
                    command.Parameters.AddWithValue("@EmployeeStatusID", Framework.Com.Mession.SearchStatus);
                    // The logged-in user's ID is passed as well, so the stored procedure can
                    // narrow the result for that user.
                    command.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                    dt = clsCommon.GetData(command);
                }
                Framework.Com.Mession.SearchData = dt;
                dgUser.CurrentPageIndex = 0;
            }
            dt = Framework.Com.Mession.SearchData; 
            dgUser.PageSize = ColumnList1.iPageRows;
            // ColumnList1 supplies the rows per page and is given the total row count; for
            // example, 45 rows at 20 per page gives three pages.
            ColumnList1.iTotalRows = dt.Rows.Count;
            cl.DisplaySortedData(dt, dgUser, dgUser.Attributes["SortExpression"]);
            // The flag image in column 2 is restored on the selected row after every rebind; the
            // index is relative to the current page.
            if (txtRowth.Text !="")
                dgUser.Items[(Int16.Parse(txtRowth.Text))].Cells[2].Text = "<img border=0 Alt='Select' src=../Images/flag-red.jpg>";
        }
        catch (Exception ex)
        {
            clsUtil.ShowMsgBox(this, clsSysParam.Msg.GetStr, ex.Message, true);
        }
    }

    protected void dgUser_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        try
        {
            if (e.CommandName == "Select")
            {
                e.Item.Cells[2].Text = "<img border=0 Alt='select' src=../Images/flag-red.jpg>";
                // Column 0 holds the user ID on this page, while the group assignment page reads
                // it from column 2.
                txtUserID.Text = e.Item.Cells[0].Text;txtRowth.Text =e.Item.ItemIndex.ToString() ;
                BindDataGridFunction();
            }
        }
        catch (Exception ex)
        {
            
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    protected void dgUser_EditCommand(object source, DataGridCommandEventArgs e)
    {
        Response.Redirect("NewUser.aspx?ID=" + e.Item.Cells[0].Text);
    }

    protected void dgUser_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        // Selection and the function grid are cleared because the stored row index would name a
        // different row after paging.
        txtUserID.Text = "";
        txtRowth.Text = "";
        dgFunction.DataSource = null;
        dgFunction.DataBind();
        dgUser.CurrentPageIndex = e.NewPageIndex;
        bindDataGrid(false);
    }
    protected void dgUser_ItemDataBound(object sender, DataGridItemEventArgs e)
    {
        // Only the header row gets sort arrows; every other item returns at once.
        if (e.Item.ItemType != ListItemType.Header)
            return;
        if (dgUser.Attributes["SortExpression"] != string.Empty) 

            cl.DisplaySortOrderImages(dgUser.Attributes["SortExpression"], e.Item);
    }

    protected void dgUser_SortCommand(object source, DataGridSortCommandEventArgs e)
    {
        txtUserID.Text = "";
        txtRowth.Text = "";
        dgFunction.DataSource = null;
        dgFunction.DataBind();
        // Sorting reorders the rows, so the selection and function grid are cleared above before
        // the new expression is stored.
        dgUser.Attributes["SortExpression"] = cl.GetSortExpression(dgUser, e);
        bindDataGrid(false);
    }
    #endregion

    #region "User Right"
    protected void cboModuleID_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            BindDataGridFunction();
            // The user grid is redrawn from the cached table so the selection flag stays visible
            // after the postback.
            bindDataGrid(false);
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    private void BindDataGridFunction()
    {
        try
        {
            // Without a selected user, the function grid is left unchanged.
            if (txtUserID.Text == "")
                return;

            dgFunction.DataSource = clsModuleMenu.GetAllFunctionUserByModuleID(txtUserID.Text,cboModuleID.SelectedValue);
             dgFunction.DataBind(); 

            CheckBox chk = new CheckBox();
            CheckBox chkRead = new CheckBox();
            CheckBox CBSave = new CheckBox();
            CheckBox CBApprove = new CheckBox();
            CheckBox CBDel = new CheckBox();
            for (int i = 0; i < dgFunction.Items.Count; i++)
            {
                // Rows whose column 3 equals the user ID are functions already granted to that
                // user; column 4 holds their stored permission sum.
                if (dgFunction.Items[i].Cells[3].Text.ToString().Trim() == txtUserID.Text)
                {
                    chk = (CheckBox)dgFunction.Items[i].FindControl("chkSelect");
                    chk.Checked = true;
                    Int16 yPermission = Convert.ToInt16(dgFunction.Items[i].Cells[4].Text.ToString().Trim());

                    chkRead = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBread");
                    // All four right boxes are cleared first, so the switch only has to tick the
                    // rights contained in the sum.
                    chkRead.Checked = false;

                    CBSave = (CheckBox)dgFunction.Items[i].Cells[8].FindControl("CBSave");
                    CBSave.Checked = false;
                    
                    CBApprove = (CheckBox)dgFunction.Items[i].Cells[9].FindControl("CbApprove");
                    CBApprove.Checked = false;

                    CBDel = (CheckBox)dgFunction.Items[i].Cells[10].FindControl("CBDel");
                    CBDel.Checked = false;

                    // Each case is one sum produced by cmdUpdate_Click: 3 is read+save, 4 is
                    // read+approve, 5 is read+delete, 6 is read+save+approve, 7 is
                    // read+save+delete, 8 is read+approve+delete and 10 is all four. Any other
                    // value, including 0, leaves every right box unticked while the row itself
                    // stays selected.
                    switch (yPermission)
                    {
                        case 0:
                            break;
                        case 1:
                            chkRead.Checked = true;
                            break;
                        case 3:
                            chkRead.Checked = true;
                            CBSave.Checked = true;
                            break;
                        case 4:
                            chkRead.Checked = true;
                            CBApprove.Checked = true;
                            break;
                        case 5:
                            chkRead.Checked = true;
                            CBDel.Checked = true;
                            break;
                        case 6:
                            chkRead.Checked = true;
                            CBSave.Checked = true;
                            CBApprove.Checked = true;
                            break;
                        case 7:
                            chkRead.Checked = true;
                            CBSave.Checked = true;
                            CBDel.Checked = true;
                            break;
                        case 8:
                            chkRead.Checked = true;
                            CBApprove.Checked = true;
                            CBDel.Checked = true;
                            break;
                        case 10:
                            chkRead.Checked = true;
                            CBSave.Checked = true;
                            CBApprove.Checked = true;
                            CBDel.Checked = true;
                            break;

                    }

                }
            }
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }


    protected void cmdUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            lblMessage.Text = "";
            // The button is disabled while saving and re-enabled only at the end of the success
            // path.
            cmdUpdate.Enabled = false;
            CheckBox chk = new CheckBox();
            CheckBox CBread = new CheckBox();
            CheckBox CBSave = new CheckBox();
            CheckBox CBApp = new CheckBox();
            CheckBox CBDel = new CheckBox();
            Int32 yFRun = 0;
            Int32 yFSave = 0;
            Int32 yFApp = 0;
            Int32 yFDel = 0;
            Int32 yPermission;
            bool bRead = false;
            bool bSave = false;
            bool bApp = false;
            bool bDel = false;
            bool bSet = false;
            string MenuID = "";
            string strErr = "";
            if (txtUserID.Text == "")
                return;

            clsDB.sConnection = Config.ConnectionString_SYS;
            // All rights the user holds in the selected module are deleted first, so unticked
            // functions lose their rights and ticked ones are written fresh.
            strErr = clsDB.sImpactDB("DeleteByUserID", "spfrmSYS_UserGroupRight", "@UserID$@ModuleID", txtUserID.Text + "$" + cboModuleID.SelectedValue, base.PageUserID);
            if (strErr != "")
            {
                Session["msgError"] = strErr;
                Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
            }
            for (int i = 0; i < dgFunction.Items.Count; i++)
            {
                // Every accumulator is reset per row so one function's rights never carry into the
                // next.
                yFRun = 0;
                yFSave = 0;
                yFApp = 0;
                yFDel = 0;
                bRead = false;
                bSave = false;
                bApp = false;
                bDel = false;
                bSet = false;

                chk = (CheckBox)dgFunction.Items[i].FindControl("chkSelect");
                if (chk.Checked == true)
                {
                    string yFInput = "";
                    string yFValue = "";
                    yFInput = "@MenuID$@UserID$@yPermission$@FRun$@FEdit$@FDel$@FAdd$@FApp";
                    MenuID = dgFunction.Items[i].Cells[2].Text.ToString().Trim();
                    CBread = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBread");
                    if (CBread.Checked == true)
                    {
                        yFRun = 1;
                        bRead = true;
                    }
                    CBSave = (CheckBox)dgFunction.Items[i].Cells[8].FindControl("CBSave");
                    // Ticking any right also sets the read weight and flag, so no stored right
                    // lacks read. Save additionally sets bApp, which is sent as the add flag.
                    if (CBSave.Checked == true)
                    {
                        yFRun = 1;
                        yFSave = 2;
                        bRead = true;
                        bSave = true;
                        bApp = true;
                    }
                    CBApp = (CheckBox)dgFunction.Items[i].Cells[9].FindControl("CbApprove");
                    if (CBApp.Checked == true)
                    {
                        yFRun = 1;
                        yFApp = 3;
                        bRead = true;
                        bSet = true;
                    }
                    CBDel = (CheckBox)dgFunction.Items[i].Cells[10].FindControl("CBDel");
                    if (CBDel.Checked == true)
                    {
                        yFRun = 1;
                        yFDel = 4;
                        bRead = true;
                        bDel = true;
                    }
                    // Each right has its own weight. For example, save and delete ticked gives 1 +
                    // 2 + 4 = 7, and approve alone gives 1 + 3 = 4. A selected row with no right
                    // box ticked gives 0.
                    yPermission = Convert.ToInt16(yFRun) + Convert.ToInt16(yFSave) +
                              Convert.ToInt16(yFApp) + Convert.ToInt16(yFDel);


                    yFValue = MenuID + "$" + txtUserID.Text + "$" + yPermission;
                    // The flags follow the order of yFInput, so bSave fills @FEdit, bDel @FDel,
                    // bApp @FAdd and bSet @FApp; the booleans are concatenated as True or False
                    // text.
                    yFValue = yFValue + "$" + bRead + "$" + bSave + "$" + bDel + "$" + bApp + "$" + bSet;
                    strErr = clsDB.sImpactDB("SaveByUserID", "spfrmSYS_UserGroupRight", yFInput, yFValue, base.PageUserID);

                    if (strErr != "")
                    {
                        Session["msgError"] = strErr;
                        Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                    }
                }
            }
            // The default connection is restored before rebinding, so later clsDB calls no longer
            // go to the system database.
            clsDB.sConnection = Config.ConnectionString;
            BindDataGridFunction();bindDataGrid(false);
            cmdUpdate.Enabled = true;

        }
        catch (Exception ex)
        {
            clsDB.sConnection = Config.ConnectionString;
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    #endregion

    #region "Search"
    protected void btnSearch_Click(object sender, System.EventArgs e)
    {
        txtUserID.Text = "";
        txtRowth.Text = "";
        dgFunction.DataSource = null;
        dgFunction.DataBind();
        // Control values are copied into Mession before bindDataGrid(true), which reads its
        // filters only from there; Page_Load also restores them from there on a fresh visit.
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
        // Redirecting reloads the page without a postback, which discards view state, including
        // the selected user and row.
        Response.Redirect("UserPermission.aspx");
    }

    #endregion
   

}
