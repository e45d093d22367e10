/*
 * Lets an administrator set which menu functions of a module a user may use, and with which
 * rights. Clicking a user in the filtered user grid stores its ID in txtUserID and its row index
 * in txtRowth, then loads the function grid for that user and the module in cboModuleID. Each
 * assigned function row carries a permission code, which BindDataGridFunction turns into four
 * checkboxes. cmdUpdate_Click turns the checkboxes back into that code plus five flags, after
 * deleting the user's existing rights for the module.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using Framework.Controls;
using Framework.Class;
using Framework.Com;

public partial class MSYS_SetFunctionToUser : PageCom
{
    

    protected void Page_Load(object sender, EventArgs e)
    {
       
        if (!IsPostBack)
        {
            // Breadcrumb links and the first user grid bind run only on the first request.
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "ListUser.aspx");
            PageLinks.AddLink(PagePageName, "");

            BindDataGridUser();
        }
    }
   
    private void BindDataGridUser()
    {
                
        try
        {
            DataTable dtbStt = new DataTable();
          
           
            dtbStt = clsUser.GetAllUser(cboCompany.SelectedValue,cboDept.SelectedValue);
            dgUser.DataSource = dtbStt;
            dgUser.DataBind();

            // After DataBind, the flag for the selected user is drawn again at the row index kept
            // in txtRowth, since binding resets cell text.
            if (txtRowth.Text != "")
            dgUser.Items[Convert.ToInt16(txtRowth.Text)].Cells[0].Text = "<img border=0 Alt='Chọn' src=../Images/flag-red.jpg>";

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
        // The stored index belongs to the old page, so it is cleared.
        txtRowth.Text = "";
        BindDataGridUser();
    }
    protected void dgUser_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        try
        {
            e.Item.Cells[0].Text = "<img border=0 Alt='Edit this category' src=../Images/flag-red.jpg>";

            // Cell 2 holds the user ID that the function grid and the save both use.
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
        Response.Redirect("NewUser.aspx?ID="+e.Item.Cells[2].Text);
    }

  
    protected void cboCompany_SelectedIndexChanged(object sender, EventArgs e)
    {
        txtUserID.Text = "";
        txtRowth.Text = "";
        // txtUserID was just cleared, so BindDataGridFunction returns at once and the function
        // grid keeps its old rows.
        if (dgFunction != null) BindDataGridFunction();
        BindDataGridUser();
    }
    protected void cboDept_SelectedIndexChanged(object sender, EventArgs e)
    {
        txtUserID.Text = "";
        txtRowth.Text = "";
        if (dgFunction != null) BindDataGridFunction();
        BindDataGridUser();
    }
    protected void cboModuleID_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // Changing the module keeps the selected user and reloads that user's functions for
            // the new module.
            BindDataGridFunction();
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
            // With no user selected there is nothing to load.
            if (txtUserID.Text == "") return;
           
            dgFunction.DataSource = clsModuleMenu.GetAllFunctionUserByModuleID(txtUserID.Text, cboModuleID.SelectedValue);
            dgFunction.DataBind();


            //Load checkbox
            CheckBox chkSelect, cbRead, cbSave, cbApprove, cbDel;
            Int16 yPermission;
            chkSelect = new CheckBox();
            cbRead = new CheckBox();
            cbSave = new CheckBox();
            cbApprove = new CheckBox();
            cbDel = new CheckBox();

            for (int i = 0; i < dgFunction.Items.Count; i++)
            {
                // A row is treated as granted to the user when cell 3 matches txtUserID; its
                // permission code is read from cell 4.
                if (dgFunction.Items[i].Cells[3].Text.ToString().Trim() == txtUserID.Text)
                {                    
                    chkSelect = (CheckBox)dgFunction.Items[i].FindControl("chkSelect");                  
                    chkSelect.Checked = true;
                    
                    //Load Permission
                    yPermission = Convert.ToInt16(dgFunction.Items[i].Cells[4].Text.ToString().Trim());

                    // Load 4 Checkbox
                    cbRead = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBread");
                    // All four boxes are cleared before the code is applied, so each case only
                    // sets the boxes it needs.
                    cbRead.Checked = false;
                    cbSave = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBSave");
                    cbSave.Checked = false;
                    cbApprove = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CbApprove");
                    cbApprove.Checked = false;
                    cbDel = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBDel");
                    cbDel.Checked = false;

                    // Codes are sums of Read 1, Save 2, Approve 3 and Delete 4, with Read added
                    // whenever any other right is set. For example, Save gives 1+2=3, Approve plus
                    // Delete gives 1+3+4=8, and all four give 10. These cases are exactly the sums
                    // cmdUpdate_Click can produce. Code 0, or any unlisted code, leaves every box
                    // clear.
                    switch (yPermission)
                    {
                        case 0: 
                            //Khong duoc phep
                            break;
                        case 1:
                            //Read
                            cbRead.Checked = true;
                            break;
                        case 3:
                            //Save
                            cbRead.Checked = true;
                            cbSave.Checked = true;
                            break;
                        case 4:
                            //Approve
                            cbRead.Checked = true;
                            cbApprove.Checked = true;
                            break;
                        case 5:
                            //Del
                            cbRead.Checked = true;
                            cbDel.Checked = true;                           
                            break;
                        case 6:
                            //Save Approve
                            cbRead.Checked = true;
                            cbSave.Checked = true;
                            cbApprove.Checked = true;                            
                            break;
                        case 7: 
                            //Save Del
                            cbRead.Checked = true;
                            cbSave.Checked = true;
                            cbDel.Checked = true;                            
                            break;
                        case 8:
                            //Approve Del
                            cbRead.Checked = true;
                            cbApprove.Checked = true;
                            cbDel.Checked = true;                           
                            break;
                        case 10:
                            cbRead.Checked = true;
                            cbSave.Checked = true;
                            cbApprove.Checked = true;
                            cbDel.Checked = true;
                            //Approve Del Save
                            break;
                    }//End Switch
                }//End IF check lai user may
            }//End for tren cac dong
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
            // The button is disabled while the update runs and switched back on after the rebind
            // or on the early return.
            cmdUpdate.Enabled = false;
            CheckBox chkSelect   = new CheckBox();
            CheckBox cbRead      = new CheckBox();
            CheckBox cbSave      = new CheckBox();
            CheckBox cbApprove   = new CheckBox();
            CheckBox cbDel       = new CheckBox();  
            int yActbit;
            bool bActivity, bSave, bDel, bRun, bApp;
            string iMenuID="";
            string sResult = "";
            int i;
            bActivity = false;            
            bSave = false;
            bDel = false;
            bRun = false;
            bApp = false;

            // Nothing is deleted or saved until a user is selected.
            if (txtUserID.Text == "") { cmdUpdate.Enabled = true; return; }
            
            //*****Xoa Nhung User cua Module*********//
            clsDB.sConnection = Config.ConnectionString_SYS;

            // This is delete then reinsert: every right this user holds in the selected module is
            // removed first, so a function whose chkSelect is cleared ends up with no rights. A
            // non-empty result string is treated as an error.
            sResult = clsDB.sImpactDB("DeleteByUserID", "spfrmSYS_UserGroupRight", "@UserID$@ModuleID",
                                        txtUserID.Text + "$" + cboModuleID.SelectedValue, PageUserID);

            if (sResult != "")
            {
                Session["msgError"] = sResult;
                Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
            }

            for ( i= 0; i < dgFunction.Items.Count; i++)
            {
                // The code and all five flags are reset for each row, so one row's rights never
                // carry into the next.
                yActbit = 0;
                Int16 bit1 = 0, bit2 = 0, bit3 = 0, bit4 = 0;
                bActivity = false;
                bSave = false;
                bDel = false;
                bRun = false;
                bApp = false;
                // Only rows with chkSelect checked are saved; the right boxes of an unchecked row
                // are ignored.
                chkSelect = (CheckBox)dgFunction.Items[i].FindControl("chkSelect");
                if (chkSelect.Checked)
                {                    
                    string sFields = "";
                    string sValues = "";
                    sFields = "@MenuID$@UserID$@yPermission$@FRun$@FEdit$@FDel$@FAdd$@FApp";
                    iMenuID = dgFunction.Items[i].Cells[2].Text.ToString().Trim();
                    //Lay 4 Checkbox
                    cbRead = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBread");
                    if (cbRead.Checked)
                    {
                        bit1 = 1;  // Read
                        bActivity = true;
                    }
                    cbSave = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBSave");
                    if (cbSave.Checked)
                    {
                        // Save, Approve and Delete each also set bit1, so any other right implies
                        // Read even when the Read box is unchecked.
                        bit1 = 1;
                        bit2 = 2;    // Save
                        bActivity = true;
                        bSave = true;
                        // bRun is set only here, so it is true exactly when bSave is.
                        bRun = true;
                    }
                    cbApprove = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CbApprove");
                    if (cbApprove.Checked)
                    {
                        bit1 = 1;
                        bit3 = 3; // Approve
                        bActivity = true;
                        bApp = true;
                    }
                    cbDel = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBDel");
                    if (cbDel.Checked)
                    {
                        bit1 = 1;
                        bit4 = 4; // Del
                        bActivity = true;
                        bDel = true;
                    }

                    // For example, Save and Delete checked give 1+2+0+4=7, which
                    // BindDataGridFunction maps back to Read, Save and Delete. A selected row with
                    // no boxes checked saves 0, with every flag false.
                    yActbit = Convert.ToInt16(bit1) + Convert.ToInt16(bit2) + Convert.ToInt16(bit3) + Convert.ToInt16(bit4);                    

                    sValues = iMenuID + "$" + txtUserID.Text + "$" + yActbit ;

                    string sValues1 = sValues;
                    // Values follow sFields by position: MenuID, UserID and the code come first.
                    // Then bActivity goes to @FRun, bSave to @FEdit, bDel to @FDel, bRun to @FAdd
                    // and bApp to @FApp, each written as the text True or False.
                    sValues = sValues1 + "$" + bActivity + "$" + bSave + "$" + bDel + "$" + bRun +"$"+ bApp ;

                    sResult = clsDB.sImpactDB("SaveByUserID", "spfrmSYS_UserGroupRight", sFields, sValues, PageUserID);
                    if (sResult != "")
                    {
                        Session["msgError"] = sResult;
                        Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                    }
                }
            }


            // The main connection is restored before rebinding, and in the catch as well, so later
            // clsDB calls no longer use the system connection.
            clsDB.sConnection = Config.ConnectionString;           
            BindDataGridFunction();
            BindDataGridUser();
            cmdUpdate.Enabled = true;
        }
        catch (Exception ex)
        {
            // The connection is restored here too, so a failure during delete or save does not
            // leave the system connection in place.
            clsDB.sConnection = Config.ConnectionString;
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
}
