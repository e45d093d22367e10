/*
 * Assigns menu functions and permission levels to a user within one module. Picking a row in the
 * user grid (filtered by company and department) stores that user's ID and row index in two text
 * boxes. Those two values carry the selection across postbacks and drive both grids.
 * BindDataGridFunction turns each stored permission sum into four checkboxes, and cmdUpdate_Click
 * does the reverse: it deletes all of the user's rights in the module, then saves one row for each
 * selected function. Errors put their message in Session["msgError"] and redirect to the error
 * page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using Framework.Class;
using Framework.Com;


public class MSYS_SetFunctionToUser : PageCom
{
    protected Framework.Controls.PageLinks PageLinks;
    /// <summary>
    /// Holds the selected user's ID, taken from cell 2 of the clicked user row; an empty value
    /// means no user is selected and stops both function binding and saving.
    /// </summary>
    protected TextBox txtUserID;
    /// <summary>
    /// Holds the clicked row's ItemIndex, which counts from the start of the current grid page; an
    /// empty value means no flag is drawn.
    /// </summary>
    protected TextBox txtRowth;
    protected Label Label1;
    protected Label Label2;
    protected Label Label3;
    protected DropDownList cboCompany;
    protected Label Label5;
    protected DropDownList cboDept;
    protected AjaxControlToolkit.CascadingDropDown ccd1;
    protected AjaxControlToolkit.CascadingDropDown ccd2;
    protected DropDownList cboModuleID;
    protected AjaxControlToolkit.CascadingDropDown CascadingDropDown1;
    protected DataGrid dgUser;
    protected DataGrid dgFunction;
    protected Button cmdUpdate;

    #region General

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            
            // Runs only on the first load; later requests keep the links and the user grid from
            // view state.
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "ListUser.aspx");
            PageLinks.AddLink(PagePageName);
            // The function grid stays empty here because no user is selected yet.
            BindDataGridUser();
        }
    }
    #endregion

    #region Frame User DataGrid

    private void BindDataGridUser()
    {
        try
        { 
            DataTable dtb = new DataTable();
            // Lists users for the currently selected company and department values.
            dtb = clsUser.GetAllUser(cboCompany.SelectedValue, cboDept.SelectedValue);
            dgUser.DataSource = dtb;
            dgUser.DataBind();
            // DataBind rebuilds the items, so the flag on the selected row is drawn again from the
            // stored index after each rebind. An index outside the current page's items throws
            // into the catch.
            if (txtRowth.Text != "")
                dgUser.Items[(Convert.ToInt16(txtRowth.Text))].Cells[0].Text = "<img border=0 Alt='Chọn' src=../Images/flag-red.jpg>";            
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
   
    protected void dgUser_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {        
        dgUser.CurrentPageIndex = e.NewPageIndex;
        // The stored index counts within a page, so it is cleared when the page changes to avoid
        // flagging a row on the new page.
        txtRowth.Text = "";
        BindDataGridUser();
    }

    protected void dgUser_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        try
        {
            // Flags the row at once, and stores its index so later rebinds of the user grid draw
            // the flag again.
            e.Item.Cells[0].Text = "<img border=0 Alt='Edit this category' src=../Images/flag-red.jpg>";
            txtUserID.Text = e.Item.Cells[2].Text;
            txtRowth.Text = e.Item.ItemIndex.ToString();
            BindDataGridFunction();
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    protected void dgUser_EditCommand(object source, DataGridCommandEventArgs e)
    {
        // Opens the user edit page for the ID in cell 2.
        Response.Redirect("NewUser.aspx?ID=" + e.Item.Cells[2].Text);
    }

    #endregion

    protected void cboCompany_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Clearing the user ID makes BindDataGridFunction return at its first check, so the
        // function grid is not rebound for the new filter.
        txtUserID.Text = "";
        txtRowth.Text = "";
        if (dgFunction != null)
            BindDataGridFunction();
         BindDataGridUser();
    }

    protected void cboDept_SelectedIndexChanged(object sender, EventArgs e)
    {
        txtUserID.Text = "";
        txtRowth.Text = "";
        if (dgFunction != null)
            BindDataGridFunction();
        BindDataGridUser();
    }

    protected void cboModuleID_SelectedIndexChanged(object sender, EventArgs e)
    {

        try
        {
            BindDataGridFunction();
            // Rebinding the user grid redraws the flag on the still-selected row.
            BindDataGridUser();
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
            if (txtUserID.Text == "") return;
            DataTable dtb = new DataTable();
            dtb = clsModuleMenu.GetAllFunctionUserByModuleID(txtUserID.Text,cboModuleID.SelectedValue);
            dgFunction.DataSource = dtb;
            dgFunction.DataBind();
   
            CheckBox chkSelect = new CheckBox();
            CheckBox chkRead = new CheckBox();
            CheckBox chkSave = new CheckBox();
            CheckBox chkApprove = new CheckBox();
            CheckBox chkDel = new CheckBox();
           

            for (int i = 0; i < dgFunction.Items.Count; i++)
            {
                // Only rows whose cell 3 matches the selected user are selected and decoded; other
                // rows keep their bound state. Text in cell 4 that is not a number makes Convert
                // throw into the catch.
                if (dgFunction.Items[i].Cells[3].Text.ToString().Trim() == txtUserID.Text)
                {
                    chkSelect = (CheckBox)dgFunction.Items[i].FindControl("chkSelect");
                    chkSelect.Checked = true;
                    short yFlag = Convert.ToInt16(dgFunction.Items[i].Cells[4].Text.ToString().Trim());
                    chkRead = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBread");
                    // All four boxes are cleared before the switch, so a sum with no matching
                    // case, such as 2 or 9, leaves them all unchecked.
                    chkRead.Checked = false;
                    chkSave = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBSave");
                    chkSave.Checked = false;
                    chkApprove = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CbApprove");
                    chkApprove.Checked = false;
                    chkDel = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBDel");
                    chkDel.Checked = false;

                    // Decodes the sum written by cmdUpdate_Click, where Read=1, Save=2, Approve=3
                    // and Delete=4, and any checked right adds Read. For example, 8 = 1+3+4 gives
                    // Read, Approve and Delete.
                    switch (yFlag)
                    {
                        case 0:
                            break;
                        case 1:
                            chkRead.Checked = true;
                            break;
                        case 3:
                            chkRead.Checked = true;
                            chkSave.Checked = true;
                            break;
                        case 4:
                            chkRead.Checked = true;
                            chkApprove.Checked = true;
                            break;
                        case 5:
                            chkRead.Checked = true;
                            chkDel.Checked = true;
                            break;
                        case 6:
                            chkRead.Checked = true;
                            chkSave.Checked = true;
                            chkApprove.Checked = true;
                            break;
                        case 7:
                            chkRead.Checked = true;
                            chkSave.Checked = true;
                            chkDel.Checked = true;
                            break;
                        case 8:
                            chkRead.Checked = true;
                            chkApprove.Checked = true;
                            chkDel.Checked = true;
                            break;
                        case 10:
                            chkRead.Checked = true;
                            chkSave.Checked = true;
                            chkApprove.Checked = true;
                            chkDel.Checked = true;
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

            // The button is disabled during the save and enabled again only after a save that
            // finishes.
            cmdUpdate.Enabled = false;
            CheckBox chkSelect = new CheckBox();
            CheckBox chkRead = new CheckBox();
            CheckBox chkSave = new CheckBox();
            CheckBox chkApprove = new CheckBox();
            CheckBox chkDel = new CheckBox();
            int fRead , fSave, fApp, fDel;
            
            bool FRun = false;
            bool FEdit = false;
            bool FDel = false;
            bool FAdd = false;
            bool FApp = false;
            string _sFun = "";
            string sPermission = "";
            if (txtUserID.Text == "") return;
            
            // The delete and save calls run on the system connection string, which is restored
            // after the loop and in the catch.
            clsDB.sConnection = Config.ConnectionString_SYS;

            //xoa het permission cu

            sPermission = clsDB.sImpactDB("DeleteByUserID", "spfrmSYS_UserGroupRight", "@UserID$@ModuleID", txtUserID.Text + "$" + cboModuleID.SelectedValue  , this.PageUserID);
            // A non-empty result from the procedure is treated as an error message.
            if (sPermission != "") { Session["msgError"] = sPermission; Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx"); };



            for (int i = 0; i < dgFunction.Items.Count; i++)
            {
                // Resets all flags for each row so values from the previous function do not carry
                // over.
                fRead = 0; fSave = 0; fApp = 0;fDel=0;
                FRun = false; FEdit = false; FDel = false; FAdd = false; FApp = false;
                
                chkSelect = (CheckBox)dgFunction.Items[i].FindControl("chkSelect");
                if (chkSelect.Checked == true)
                {
                    string _sPramNames = "";
                    string _spramValue = "";
                    _sPramNames = "@MenuID$@UserID$@yPermission$@FRun$@FEdit$@FDel$@FAdd$@FApp";
                    _sFun = dgFunction.Items[i].Cells[2].Text.ToString().Trim();
                    chkRead = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBread");

                    if (chkRead.Checked == true)
                    {                     
                        fRead = 1;
                        FRun = true;
                    }

                    chkSave = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBSave");

                    // Save also grants Run, Edit and Add, and it forces Read.
                    if (chkSave.Checked == true)
                    {
                        fRead = 1;
                        fSave = 2;
                        FRun = true;
                        FEdit = true;
                        FAdd = true;
                    }

                    chkApprove = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CbApprove");

                    if (chkApprove.Checked == true)
                    {
                        fRead = 1;
                        fApp = 3;
                        FRun = true;
                        FApp = true;
                    }

                    chkDel = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBDel");

                    if (chkDel.Checked == true)
                    {
                        fRead = 1;
                        fDel = 4;
                        FRun = true;                        
                        FDel = true;
                    } 
                    
                    int iyPermission;
                    // Example: Save and Delete checked gives fRead 1 + fSave 2 + fDel 4 = 7, with
                    // FRun, FEdit, FAdd and FDel true and FApp false.
                    iyPermission = Convert.ToInt16(fRead) + Convert.ToInt16(fSave) + Convert.ToInt16(fApp) + Convert.ToInt16(fDel);



                    _spramValue = _sFun + "$" + txtUserID.Text + "$" +iyPermission ;
                    // The Boolean values are concatenated as "True" or "False".
                    _spramValue = _spramValue + "$" + FRun  + "$" + FEdit  + "$" + FDel  + "$" + FAdd  + "$" + FApp;
                    //goi ham cap nhat vao DB.
                    
                    sPermission = clsDB.sImpactDB("SaveByUserID", "spfrmSYS_UserGroupRight", _sPramNames, _spramValue, this.PageUserID);
                    if (sPermission != "") { Session["msgError"] = sPermission; Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx"); };
                }

               


            }
            clsDB.sConnection = Config.ConnectionString; 
            // Rebinds from the database so the grid shows the rights as stored.
            BindDataGridFunction();
            BindDataGridUser();
            cmdUpdate.Enabled = true;
        }
        catch (Exception ex)
        {
            clsDB.sConnection = Config.ConnectionString; 
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    
}
