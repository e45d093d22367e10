#region Using Directive

using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using HRMCore.Com;
using Framework.Con;
using Framework.Com;
using Framework.Lib;
using Mscc.Security;

#endregion
public partial class MSYS_UserPermission : Framework.Class.PageCom
{
    #region Defind Control



    protected global::System.Web.UI.WebControls.TextBox txtUserID;

    /// <summary>
    /// txtRowth control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtRowth;

    /// <summary>
    /// TableField_top1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::HRMCore.Include.TableField_top TableField_top1;

    /// <summary>
    /// HiddenField1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField HiddenField1;

    /// <summary>
    /// cboCompanyID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList cboCompanyID;

    /// <summary>
    /// cboDeptID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList cboDeptID;

    /// <summary>
    /// cboSectionID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList cboSectionID;

    /// <summary>
    /// cboAreaID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList cboAreaID;

    /// <summary>
    /// txtEmployeeCode control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeCode;

    /// <summary>
    /// txtFullName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtFullName;

    /// <summary>
    /// cboJobTitleID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList cboJobTitleID;

    /// <summary>
    /// cboJobLevelID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList cboJobLevelID;

    /// <summary>
    /// cboStatus control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList cboStatus;

    /// <summary>
    /// cboGroupName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList cboGroupName;

    /// <summary>
    /// lblMessage control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblMessage;

    /// <summary>
    /// Label1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label1;

    /// <summary>
    /// TableField_bottom1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::HRMCore.Include.TableField_bottom TableField_bottom1;

    /// <summary>
    /// btnSearch control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnSearch;

    /// <summary>
    /// btnReset control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnReset;

    /// <summary>
    /// dgUser control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DataGrid dgUser;

    /// <summary>
    /// cboModuleID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList cboModuleID;

    /// <summary>
    /// CascadingDropDown1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::AjaxControlToolkit.CascadingDropDown CascadingDropDown1;

    /// <summary>
    /// dgFunction control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DataGrid dgFunction;

    /// <summary>
    /// cmdUpdate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button cmdUpdate;

    /// <summary>
    /// ltlAlert control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal ltlAlert;

    /// <summary>
    /// ccdCompanyID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::AjaxControlToolkit.CascadingDropDown ccdCompanyID;

    /// <summary>
    /// ccdDeptID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::AjaxControlToolkit.CascadingDropDown ccdDeptID;

    /// <summary>
    /// ccdSectionID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::AjaxControlToolkit.CascadingDropDown ccdSectionID;

    /// <summary>
    /// ccdAreaID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::AjaxControlToolkit.CascadingDropDown ccdAreaID;

    /// <summary>
    /// ccdJobTitle control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::AjaxControlToolkit.CascadingDropDown ccdJobTitle;

    /// <summary>
    /// ccdJobLevel control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::AjaxControlToolkit.CascadingDropDown ccdJobLevel;

    /// <summary>
    /// ccdStatus control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::AjaxControlToolkit.CascadingDropDown ccdStatus;

    #endregion

    /// <summary>
    /// Page_Load binds the user grid to nothing on the first request only, so the grid renders
    /// empty until a search fills it. Later postbacks rebind from the cached search result instead
    /// of clearing it.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            dgUser.DataSource = null;
            dgUser.DataBind();
        }
    }

    #region Bind DataGrid

    /// <summary>
    /// Binds the employee grid. When bl is true the search runs against the database and the result
    /// is cached in Mession.SearchData; when false the cached table is reused, so paging and module
    /// changes keep the last search without another query. Calling it with false before any search
    /// has run binds whatever Mession.SearchData holds at that point.
    /// </summary>
    private void BindDataGridUser(bool bl)
    {
        try
        {
            DataTable dt;
            if (bl == true)
            {
                using (SqlCommand comm = new SqlCommand("spfrmSYS_UserGroupAssign"))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    // Every filter is passed as the raw text or selected value, so an empty box or
                    // an unselected drop-down reaches the procedure as an empty string rather than
                    // as a null.
                    comm.Parameters.AddWithValue("@Activity", "GetData");
                    comm.Parameters.AddWithValue("@EmployeeCode", txtEmployeeCode.Text);
                    comm.Parameters.AddWithValue("@FullName", txtFullName.Text);
                    comm.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                    comm.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue);
                    comm.Parameters.AddWithValue("@SectionID", cboSectionID.SelectedValue);
                    comm.Parameters.AddWithValue("@JobTitleID", cboJobTitleID.SelectedValue);
                    comm.Parameters.AddWithValue("@JobLevelID", cboJobLevelID.SelectedValue);
                    comm.Parameters.AddWithValue("@EmployeeStatusID", cboStatus.SelectedValue);
                    dt = Framework.Com.clsCommon.GetData(comm);
                }
                // The extra Boolean "Select" column defaults to false for every row. AcceptChanges
                // then marks the rows unchanged, so the added column does not show up as pending
                // edits.
                DataColumn c = new DataColumn();
                c.DataType = System.Type.GetType("System.Boolean");
                c.ColumnName = "Select";
                c.DefaultValue = false;
                dt.Columns.Add(c);
                dt.AcceptChanges();

                Mession.SearchData = dt;
            }

            dt = Mession.SearchData;
            dgUser.DataSource = dt;
            // The page index is kept and falls back to 0 only when it lies past the bound rows.
            // The paging handler sets the new CurrentPageIndex and binds again afterwards.
            if (dt == null || dgUser.CurrentPageIndex * dgUser.PageSize >= dt.Rows.Count)
                dgUser.CurrentPageIndex = 0;
            dgUser.DataBind();
            // txtRowth holds the item index of the selected row within the current page. The red
            // flag is redrawn into cell 1 after each rebind. Convert.ToInt16 throws on non-numeric
            // text, and the indexer throws when the stored index is past the end of the rebound
            // page. Either exception lands in the catch below and shows a message box instead of
            // redirecting.
            if (txtRowth.Text != "")
            {
                dgUser.Items[Convert.ToInt16(txtRowth.Text)].Cells[1].Text = "<img border=0 Alt='Select' src=../Images/flag-red.jpg>";
            }
        }
        catch (Exception exce)
        {
            clsUtil.ShowMsgBox(this, clsSysParam.Msg.System, exce.Message, true);
        }
    }

    #endregion

    /// <summary>
    /// Changing page drops the current selection and clears the function grid, because the stored
    /// row index would point at a different employee on the new page. The grid is bound once at
    /// the current page inside BindDataGridUser and then bound again at the new index.
    /// </summary>
    protected void dgUser_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        txtUserID.Text = "";
        txtRowth.Text = "";
        dgFunction.DataSource = null;
        dgFunction.DataBind();
        BindDataGridUser(false);
        dgUser.CurrentPageIndex = e.NewPageIndex;
        dgUser.DataBind();
    }

    /// <summary>
    /// On "Select" the clicked row's cell 2 gets the flag image, cell 0 is taken as the user ID,
    /// and the row's page-relative index is saved so BindDataGridUser can redraw the flag later.
    /// The function grid is then loaded for that user and the currently selected module.
    /// </summary>
    protected void dgUser_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        try
        {
            if (e.CommandName == "Select")
            {
                e.Item.Cells[2].Text = "<img border=0 Alt='select' src=../Images/flag-red.jpg>";

                txtUserID.Text = e.Item.Cells[0].Text;
                txtRowth.Text = e.Item.ItemIndex.ToString();
                BindDataGridFunction();
            }
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    protected void dgUser_EditCommand(object source, DataGridCommandEventArgs e)
    {
        // Cell 0 of the row is used as the ID and concatenated into the query string as is,
        // without encoding.
        Response.Redirect("NewUser.aspx?ID=" + e.Item.Cells[0].Text);
    }

    /// <summary>
    /// The function grid is rebound for the new module. The user grid is rebound from the cache so
    /// the selected-row flag stays visible.
    /// </summary>
    protected void cboModuleID_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            BindDataGridFunction();
            BindDataGridUser(false);
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    #region Bind Database

    /// <summary>
    /// Loads the functions of the selected module for the user in txtUserID, and nothing happens
    /// while no user is selected. A row counts as granted only when cell 3 equals the user ID
    /// exactly; for those rows the select box is checked and the four right boxes are set from the
    /// permission code in cell 4. The codes are sums of read 1, save 2, approve 3 and delete 4, so
    /// for example 6 = 1 + 2 + 3 gives read, save and approve. Codes that are not listed, such as 2
    /// or 9, leave all four boxes unchecked, because they are cleared before the switch.
    /// </summary>
    private void BindDataGridFunction()
    {
        try
        {
            if (txtUserID.Text == "")
                return;
            dgFunction.DataSource = Framework.Class.clsModuleMenu.GetAllFunctionUserByModuleID(txtUserID.Text, cboModuleID.SelectedValue);
            dgFunction.DataBind();
            CheckBox CBPerm = new CheckBox();
            CheckBox CBread = new CheckBox();
            CheckBox CBSave = new CheckBox();
            CheckBox CBDel = new CheckBox();
            CheckBox CBApprove = new CheckBox();

            for (int i = 0; i < dgFunction.Items.Count; i++)
            {
                if (dgFunction.Items[i].Cells[3].Text.ToString().Trim() == txtUserID.Text)
                {
                    CBPerm = (CheckBox)dgFunction.Items[i].FindControl("chkSelect");
                    CBPerm.Checked = true;

                    // Convert.ToInt16 throws on an empty or non-numeric cell. That ends the whole
                    // loop through the catch and redirects to the error page.
                    int intPer = Convert.ToInt16(dgFunction.Items[i].Cells[4].Text.ToString().Trim());

                    // All four right boxes are cleared first, so that a code with no matching case
                    // leaves none of them set.
                    CBread = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBread");
                    CBread.Checked = false;
                    CBSave = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBSave");
                    CBSave.Checked = false;
                    CBApprove = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CbApprove");
                    CBApprove.Checked = false;
                    CBDel = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBDel");
                    CBDel.Checked = false;

                    switch (intPer)
                    {
                        case 0:
                            break;
                        case 1:
                            CBread.Checked = true;
                            break;
                        case 3:
                            CBread.Checked = true;
                            CBSave.Checked = true;
                            break;
                        case 4:
                            CBread.Checked = true;
                            CBApprove.Checked = true;
                            break;
                        case 5:
                            CBread.Checked = true;
                            CBDel.Checked = true;
                            break;
                        case 6:
                            CBread.Checked = true;
                            CBSave.Checked = true;
                            CBApprove.Checked = true;
                            break;
                        case 7:
                            CBread.Checked = true;
                            CBSave.Checked = true;
                            CBDel.Checked = true;
                            break;
                        case 8:
                            CBread.Checked = true;
                            CBApprove.Checked = true;
                            CBDel.Checked = true;
                            break;
                        case 10:
                            CBread.Checked = true;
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
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    #endregion

    #region Event Handler
    /// <summary>
    /// Replaces every right the user has in the selected module. First one delete for the user and
    /// module runs, then one save runs per checked row. If a save fails partway, rows saved before
    /// it stay written and the rest are lost. The shared clsDB.sConnection is switched to the
    /// system database for these calls and set back to the default afterwards, including in the
    /// catch.
    /// </summary>
    protected void cmdUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            // The button is disabled while the save runs and enabled again only on success. A
            // redirect leaves it disabled for the rendered page.
            cmdUpdate.Enabled = false;

            CheckBox ch = new CheckBox();
            CheckBox CBread = new CheckBox();
            CheckBox CBSave = new CheckBox();
            CheckBox CBDel = new CheckBox();
            CheckBox CBApproval = new CheckBox();

            int Read;
            int Save;
            int Del;
            int App;
            int Per;
            bool r, s, d, a, p;
            r = false;
            s = false;
            d = false;
            a = false;
            p = false;

            string MenuID = "";
            string Para = "", Value = "", Result = "";

            // This return comes after the button was disabled, so leaving with no user selected
            // keeps it disabled.
            if (txtUserID.Text == "")
                return;

            Framework.Com.clsDB.sConnection = Config.ConnectionString_SYS;
            // Parameter names and values are passed as '$'-separated lists matched by position. A
            // '$' inside the user ID or module value would shift the pairing.
            Result = Framework.Com.clsDB.sImpactDB("DeleteByUserID", "spfrmSYS_UserGroupRight",
                       "@UserID$@ModuleID", txtUserID.Text + "$" + cboModuleID.SelectedValue, base.PageUserID);

            if (Result != "")
            {
                Session["msgError"] = Result;
                // Response.Redirect ends the request through a ThreadAbortException. The outer
                // catch intercepts it and redirects again with the exception text.
                Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
            }


            // Every counter and flag is reset for each row, so one row's rights never carry over
            // to the next.
            for (int i = 0; i < dgFunction.Items.Count; i++)
            {
                Read = 0;
                Save = 0;
                Del = 0;
                App = 0;
                r = false;
                s = false;
                d = false;
                a = false;
                p = false;
                ch = (CheckBox)dgFunction.Items[i].FindControl("chkSelect");
                if (ch.Checked == true)
                {
                    Para = "";
                    Value = "";
                    Para = "@MenuID$@UserID$@yPermission$@FRun$@FEdit$" +
                        "@FDel$@FAdd$@FApp";
                    MenuID = dgFunction.Items[i].Cells[2].Text.ToString().Trim();
                    CBread = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBread");

                    if (CBread.Checked == true)
                    {
                        Read = 1;
                        r = true;
                    }

                    CBSave = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBSave");
                    // Checking save also sets the d flag, which is paired with @FAdd.
                    if (CBSave.Checked == true)
                    {
                        Read = 1;
                        Save = 2;
                        r = true;
                        s = true;
                        d = true;
                    }

                    CBDel = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBDel");
                    // The box found as "CBDel" adds 4 and sets a, paired with @FDel. The box found
                    // as "CbApprove" adds 3 and sets p, paired with @FApp.
                    if (CBDel.Checked == true)
                    {
                        Read = 1;
                        Del = 4;
                        r = true;
                        a = true;
                    }

                    CBApproval = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CbApprove");
                    if (CBApproval.Checked == true)
                    {
                        Read = 1;
                        App = 3;
                        r = true;
                        p = true;
                    }

                    // Worked example: read with save gives 1 + 2 = 3, and adding the "CBDel"
                    // box gives 7. Read alone gives 1, and read with "CBDel" gives 5.
                    Per = Convert.ToInt16(Read) + Convert.ToInt16(Save) + Convert.ToInt16(Del) +
                        Convert.ToInt16(App);

                    // The value order is MenuID, user, code, then r, s, a, d, p. This must match
                    // the parameter order given in Para, which pairs a with @FDel and d with
                    // @FAdd.
                    Value = MenuID + "$" + txtUserID.Text + "$" + Per.ToString();
                    Value = Value + "$" + r.ToString() + "$" + s.ToString() + "$" + a.ToString()
                           + "$" + d.ToString() + "$" + p.ToString();
                    Result = Framework.Com.clsDB.sImpactDB("SaveByUserID", "spfrmSYS_UserGroupRight",
                                    Para, Value, base.PageUserID);

                    if (Result != "")
                    {
                        Session["msgError"] = Result;
                        Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                    }
                }
            }
            // The default connection is restored before rebinding, so the reload reads from the
            // normal database. The search is run again and the cache refreshed, which also
            // reapplies the selected-row flag.
            Framework.Com.clsDB.sConnection = Config.ConnectionString;
            BindDataGridFunction();
            BindDataGridUser(true);
            cmdUpdate.Enabled = true;
        }
        catch (Exception ex)
        {
            Framework.Com.clsDB.sConnection = Config.ConnectionString;
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // A new search clears the selected user and row, because the row index would no longer
        // refer to the same employee.
        txtUserID.Text = "";
        txtRowth.Text = "";
        dgFunction.DataSource = null;
        dgFunction.DataBind();
        dgUser.CurrentPageIndex = 0;
        BindDataGridUser(true);
    }

    protected void btnReset_Click(object sender, EventArgs e)
    {
        // Reset reloads the page with a plain GET, which discards all filters, the view state and
        // the selection.
        Response.Redirect("UserPermission.aspx");
    }
    #endregion
}
