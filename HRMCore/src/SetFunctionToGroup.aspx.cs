/*
 * Assigns module functions and their access rights to user groups. Clicking a group row stores its
 * ID in txtGroupID and its row index in txtRowth. The function grid then shows which functions of
 * the module chosen in cboModuleID the group holds, and with which rights. Rights are stored as
 * one access type number that adds read 1, save 2, approve 3 and delete 4, and
 * BindDataGridFunction turns that sum back into checkboxes. Saving first deletes the group's
 * rights for the module and then inserts one row per checked function, with both steps run against
 * the system connection string set on clsDB.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Framework.Com;
using Framework.Class;

public partial class MSYS_SetFunctionToGroup : Framework.Class.PageCom
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Breadcrumb links are added once, on the first request.
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "ListUser.aspx");
            PageLinks.AddLink(PagePageName, "");
            BindDataGridGroup();
        }
    }

    private void BindDataGridGroup()
    {
        try
        {
            dgGroup.DataSource = clsGroup.GetAllGroup();
            dgGroup.DataBind();

            // Rebinding rebuilds the cells, so the selected group row remembered in txtRowth gets
            // its marker image again; an empty txtRowth means no group is selected yet.
            if (txtRowth.Text!="") dgGroup.Items[Convert.ToInt16(txtRowth.Text)].Cells[0].Text = "<img border=0 Alt='Chọn' src=../Images/flag-red.jpg>";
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
            // Rows whose cell 3 equals the group ID are the functions already granted to that
            // group.
            dgFunction.DataSource = clsModuleMenu.GetAllFunctionByModuleID(txtGroupID.Text, cboModuleID.SelectedValue);
            dgFunction.DataBind();
            CheckBox pActive = new CheckBox();

            CheckBox pRead = new CheckBox();
            CheckBox pSave = new CheckBox();
            CheckBox pApp = new CheckBox();
            CheckBox pDel = new CheckBox();            
            Int16 vAccessType;
            for (int _item = 0; _item < dgFunction.Items.Count; _item++)
            {
                if (dgFunction.Items[_item].Cells[3].Text.ToString().Trim() == txtGroupID.Text)
                {
                    
                    pActive = (CheckBox)dgFunction.Items[_item].FindControl("chkSelect");
                    pActive.Checked = true;

                    // Cell 4 holds the stored access type. All four rights boxes are cleared
                    // first, so only the switch decides which ones are ticked.
                    vAccessType = Convert.ToInt16(dgFunction.Items[_item].Cells[4].Text.ToString().Trim());
                    pRead = (CheckBox)dgFunction.Items[_item].Cells[7].FindControl("CBread");
                    pRead.Checked = false;
                    pSave = (CheckBox)dgFunction.Items[_item].Cells[7].FindControl("CBSave");
                    pSave.Checked = false;
                    pApp = (CheckBox)dgFunction.Items[_item].Cells[7].FindControl("CbApprove");
                    pApp.Checked = false;
                    pDel = (CheckBox)dgFunction.Items[_item].Cells[7].FindControl("CBDel");
                    pDel.Checked = false;

                    // Each case is the sum of its rights, e.g. 6 = read 1 + save 2 + approve 3,
                    // and 10 = all four; 0 and any value without a case leave every box clear.
                    switch (vAccessType)
                    {
                        case 0:
                            //None
                            break;
                        case 1:
                            //Read 1
                            pRead.Checked = true;
                            break;
                        case 3:
                            //Read, Save 3
                            pRead.Checked = true;
                            pSave.Checked = true;                            
                            break;
                        case 4:
                            //Read, Approve 4
                            pRead.Checked = true;
                            pApp.Checked = true;
                            break;
                        case 5:                            
                            //Read, Delete 5
                            pRead.Checked = true;
                            pDel.Checked = true;
                            break;
                        case 6:
                            //Read, Save, Approve 6
                            pRead.Checked = true;
                            pSave.Checked = true;
                            pApp.Checked = true;
                            break;
                        case 7:                            
                            //Read, Save, Delete 7
                            pRead.Checked = true;
                            pSave.Checked = true;
                            pDel.Checked = true;
                            break;                        
                        case 8:
                            //Read, Approve, Delete 8
                            pRead.Checked = true;
                            pApp.Checked = true;
                            pDel.Checked = true;
                            break;
                        case 10:
                            //Full 10
                            pRead.Checked = true;
                            pSave.Checked = true;
                            pApp.Checked = true;
                            pDel.Checked = true;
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
    protected void dgGroup_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        try
        {            
            // Marks the clicked row; txtGroupID and txtRowth keep the selection for later binds
            // and for the save.
            e.Item.Cells[0].Text = "<img border=0 Alt='Edit this category' src=../Images/flag-red.jpg>";
            txtGroupID.Text = e.Item.Cells[2].Text;
            txtRowth.Text = e.Item.ItemIndex.ToString();
            BindDataGridFunction();
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    protected void dgGroup_EditCommand(object source, DataGridCommandEventArgs e)
    {
        // The edit command opens the group page for the group ID in cell 2.
        Response.Redirect("NewGroup.aspx?GroupID=" + e.Item.Cells[2].Text);
    }
    protected void cboModuleID_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // The function grid is rebound for the new module, and then the group grid so the
            // selected row stays marked.
            BindDataGridFunction();
            BindDataGridGroup();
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
            CheckBox pActive = new CheckBox();
            CheckBox pRead = new CheckBox();
            CheckBox pSave = new CheckBox();
            CheckBox pApp = new CheckBox();
            CheckBox pDel = new CheckBox();
            int iRead, iSave, iApp, iDel, iTotal;
            Boolean blRead = false, blSave = false, blApp = false, blDel = false, blPermission = false;
            string sMenuID = "", strOut ="";

            // clsDB.sConnection is static shared state. It points at the system database for the
            // delete and the inserts, and is set back to the normal string afterwards and in the
            // catch.
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString_SYS;

            //--- Step 1: Delete the function permission of group by module id
            strOut = clsDB.sImpactDB("DeleteByGroupID", "spfrmSYS_UserGroupRight", "@GroupID$@ModuleID",
                                                        txtGroupID.Text + "$" + cboModuleID.SelectedValue, base.PageUserID);

            // A non-empty result is an error text; it is placed in Session and the user is sent to
            // the error page.
            if (strOut != "")
            {
                Session["msgError"] = strOut;
                Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");                
            }

            //--- Step 2: Save the new function permission of group by module id

            for (int _item = 0; _item < dgFunction.Items.Count; _item++)
            {
                // Counters and flags are reset for each row so one function's rights never carry
                // into the next.
                iRead = 0; iSave = 0; iApp = 0; iDel = 0;
                blRead = false; blSave = false; blApp = false; blDel = false; blPermission = false;
                pActive = (CheckBox)dgFunction.Items[_item].FindControl("chkSelect");
                if (pActive.Checked)
                {
                    string strFieldID;
                    string strValueID;
                    strFieldID = "";
                    strValueID = "";                   
                    strFieldID = "@MenuID$@GroupID$@yPermission$@FRun$@FEdit$@FDel$@FAdd$@FApp";

                    sMenuID = dgFunction.Items[_item].Cells[2].Text.ToString().Trim();
                    pRead = (CheckBox)dgFunction.Items[_item].Cells[7].FindControl("CBread");
                    if (pRead.Checked)
                    {
                        iRead = 1;                
                        blRead = true;
                    }
                    pSave = (CheckBox)dgFunction.Items[_item].Cells[7].FindControl("CBSave");
                    // Ticking save, approve or delete also forces read on, so the stored sum
                    // always includes the 1; blPermission follows the save box alone.
                    if (pSave.Checked)
                    {
                        iRead = 1;
                        iSave = 2;                
                        blRead = true;blSave = true;
                        blPermission = true;
                    }

                    pApp = (CheckBox)dgFunction.Items[_item].Cells[7].FindControl("CbApprove");
                    if (pApp.Checked)
                    {
                        iRead = 1;
                        iApp = 3;                
                        blRead = true;blApp=true;
                    }
                    pDel = (CheckBox)dgFunction.Items[_item].Cells[7].FindControl("CBDel");
                    if (pDel.Checked)
                    {
                        iRead = 1;
                        iDel = 4;                        
                        blRead = true; blDel = true;                        
                    }

                    // For example, read and delete ticked gives 1 + 0 + 0 + 4 = 5, which
                    // BindDataGridFunction decodes back to read and delete.
                    iTotal = Convert.ToInt16(iRead) + Convert.ToInt16(iSave) + Convert.ToInt16(iApp) + Convert.ToInt16(iDel);

                    // Values follow the order of strFieldID: menu, group, access sum, then read,
                    // save, delete, the save-driven flag and approve, with each bool written as
                    // "True" or "False".
                    strValueID = sMenuID + "$" + txtGroupID.Text + "$" + iTotal;
                    strValueID += "$" + blRead + "$" + blSave + "$" + blDel + "$" + blPermission + "$" + blApp;

                    strOut = clsDB.sImpactDB("SaveByGroupID", "spfrmSYS_UserGroupRight", strFieldID, strValueID, base.PageUserID);
                    if (strOut != "")
                    {
                        Session["msgError"] = strOut;
                        Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");                
                    }
                }
            }
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString;
            // Rebinding shows the saved state and keeps the group marker.
            BindDataGridFunction();
            BindDataGridGroup();
        }
        catch (Exception ex)
        {
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString;
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
}
