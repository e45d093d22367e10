/*
 * Edits which menu functions a user group may use within one module, and at what level. Picking a
 * row in the group grid stores that group's ID in txtGroupID and its row index in txtRowth. It
 * then fills the function grid for the module chosen in cboModuleID, ticking each function already
 * granted and setting its read, save, approve and delete boxes from a stored number. Saving
 * deletes the group's rights for that module and writes one row per ticked function, turning the
 * boxes back into that number. The two text boxes carry the chosen group across postbacks.
 */
using System;
using System.Data;
using System.Web;

using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Framework.Class;

public partial class MSYS_GroupPermission : PageCom
{ 
    protected void Page_Load(object sender, EventArgs e)
    {
        // On first load only, the function grid is bound to an empty table, so it lists no
        // functions until a group is chosen.
        if (!(IsPostBack))
        {
            BindDataGridGroup();
            DataTable table = new DataTable(); 
            dgFunction.DataSource = table;
            dgFunction.DataBind();
        }
    }

    #region "BIND DATA"

    /// <summary>
    /// Binds every group, then puts the red flag back into column 4 of the row whose index txtRowth
    /// holds. Rebinding recreates the items and drops the flag set in dgGroup_ItemCommand.
    /// </summary>
    private void BindDataGridGroup()
    {
        try
        {
            dgGroup.DataSource = clsGroup.GetAllGroup();
            dgGroup.DataBind();
            if (txtRowth.Text!="") dgGroup.Items[Convert.ToInt16(txtRowth.Text)].Cells[4].Text = "<img border=0 Alt='Chọn' src=../Images/flag-red.jpg>";
        }
        catch (Exception ex)
        {
            // Any failure stores the message in session and sends the user to the shared error
            // page.
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    /// <summary>
    /// Loads the selected module's functions for the selected group. Column 3 holds the group ID
    /// when that group already has the function. Only those rows get their select box ticked and
    /// their four right boxes set from the number in column 4.
    /// </summary>
    private void BindDataGridFunction()
    {
        try
        {
            dgFunction.DataSource = clsModuleMenu.GetAllFunctionByModuleID(txtGroupID.Text, cboModuleID.SelectedValue);
            dgFunction.DataBind();

            CheckBox chkroot = new CheckBox();

            CheckBox chkread = new CheckBox();
            CheckBox chksave = new CheckBox();
            CheckBox chkapp = new CheckBox();
            CheckBox chkdel = new CheckBox();
            short zRole;
            for (int i = 0; i < dgFunction.Items.Count; i++)
            {
                if (dgFunction.Items[i].Cells[3].Text.ToString().Trim() == txtGroupID.Text)
                {
                    chkroot = (CheckBox)dgFunction.Items[i].FindControl("chkSelect");
                    chkroot.Checked = true;
                    // Column 4 holds the number cmdUpdate_Click builds: read 1 + save 2 + approve
                    // 3 + delete 4, each added only when its box is ticked.
                    zRole = Convert.ToInt16(dgFunction.Items[i].Cells[4].Text.ToString().Trim());
                    chkread = (CheckBox)dgFunction.Items[i].Cells[8].FindControl("CBread");
                    // All four boxes are cleared first, so the switch only has to tick the rights
                    // the number contains.
                    chkread.Checked = false;
                    chksave = (CheckBox)dgFunction.Items[i].Cells[9].FindControl("CBSave");
                    chksave.Checked = false;
                    chkapp = (CheckBox)dgFunction.Items[i].Cells[10].FindControl("CbApprove");
                    chkapp.Checked = false;
                    chkdel = (CheckBox)dgFunction.Items[i].Cells[11].FindControl("CBDel");
                    chkdel.Checked = false;
                    // Each number maps back to one set of boxes. For example 6 = 1 + 2 + 3 ticks
                    // read, save and approve, and 10 = 1 + 2 + 3 + 4 ticks all four. A number not
                    // listed, such as 2 or 9, leaves all four clear.
                    switch (zRole)
                    {
                        case (short)0: //0000
                            break;
                        case (short)1://0001
                            chkread.Checked = true;
                            break;
                        case (short)3://0011
                            chkread.Checked = true;
                            chksave.Checked = true;
                            break;
                        case (short)4://0100
                            chkread.Checked = true;
                            chkapp.Checked = true;
                            break;
                        case (short)5://0101
                            chkread.Checked = true;
                            chkdel.Checked = true;
                            break;
                        case (short)6://0110
                            chkread.Checked = true;
                            chksave.Checked = true;
                            chkapp.Checked = true;
                            break;
                        case (short)7://0111
                            chkread.Checked = true;
                            chksave.Checked = true;
                            chkdel.Checked = true;
                            break;
                        case (short)8://1000
                            chkread.Checked = true;
                            chkapp.Checked = true;
                            chkdel.Checked = true;
                            break;
                        case (short)10://1010
                            chkread.Checked = true;
                            chksave.Checked = true;
                            chkapp.Checked = true;
                            chkdel.Checked = true;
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
    #region "Events"
    //Xu Ly Event ItemCommand of dgGroup:
    protected void dgGroup_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        try
        {
            // Flags the clicked row and keeps its group ID from column 2 and its row index, so
            // later rebinds can restore both.
            e.Item.Cells[4].Text = "<img border=0 Alt='Edit this category' src=../Images/flag-red.jpg>";
            txtGroupID.Text = e.Item.Cells[2].Text;
            txtRowth.Text = e.Item.ItemIndex.ToString();
            BindDataGridFunction();
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    protected void dgGroup_EditCommand(object source, DataGridCommandEventArgs e)
    {
        Response.Redirect("NewGroup.aspx?GroupID=" + e.Item.Cells[2].Text);
    }
    protected void cboModuleID_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // Reloads functions for the new module, then rebinds groups so the flag is drawn
            // again.
            BindDataGridFunction();
            BindDataGridGroup();
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    /// <summary>
    /// Replaces the group's rights in the chosen module. It deletes them all first, then writes one
    /// row for each ticked function, so unticked functions end up with no right.
    /// </summary>
    protected void cmdUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            CheckBox chkroot = new CheckBox();

            CheckBox chkread = new CheckBox();
            CheckBox chksave = new CheckBox();
            CheckBox chkapp = new CheckBox();
            CheckBox chkdel = new CheckBox();
            int zRun, zEdit, zApp, zDel, zPermission;
            bool zbolRun = false;
            bool zbolEdit = false;
            bool zbolDel = false;
            bool zbolAdd = false;
            bool zbolApp = false;
            string zstrValue = "";
            string zstr = "";
            #region "xoa menu function"
            // sConnection is set through the class, so it is shared. It points at the system
            // database only for the delete and the saves, and is set back afterwards, in the catch
            // block too.
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString_SYS;
            // Parameter names and values are each joined with '$' in matching order. A non-empty
            // return is treated as an error message.
            zstr = Framework.Com.clsDB.sImpactDB("DeleteByGroupID", "spfrmSYS_UserGroupRight", "@GroupID$@ModuleID", txtGroupID.Text + "$" + cboModuleID.SelectedValue, PageUserID);

            if (zstr != "")
            {
                Session["msgError"] = zstr;
                Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
            }
            #endregion
            for (int i = 0; i < dgFunction.Items.Count; i++)
            {
                zRun =0;
                zEdit = 0;
                zApp = 0;
                zDel = 0;
                zbolRun = false;
                zbolEdit = false;
                zbolDel = false;
                zbolAdd = false;
                zbolApp= false;

                chkroot = (CheckBox)dgFunction.Items[i].FindControl("chkSelect");
                if (chkroot.Checked == true)
                {
                    string zstrPar = ""; string zstrVal = "";
                    zstrPar = "@MenuID$@GroupID$@yPermission$@FRun$@FEdit$@FDel$@FAdd$@FApp";

                    zstrValue = dgFunction.Items[i].Cells[2].Text.ToString().Trim();
                    chkread = (CheckBox)dgFunction.Items[i].Cells[8].FindControl("CBread");
                    // Every ticked right also sets read (zRun = 1), so save, approve or delete
                    // implies read. Save sets both the edit and the add flag.
                    if (chkread.Checked == true) { zRun = 1; zbolRun = true; }
                    chksave = (CheckBox)dgFunction.Items[i].Cells[9].FindControl("CBSave");
                    if (chksave.Checked == true) { zRun = 1; zEdit = 2; zbolRun = true; zbolEdit = true; zbolAdd = true; }
                    chkapp = (CheckBox)dgFunction.Items[i].Cells[10].FindControl("CbApprove");
                    if (chkapp.Checked == true) { zRun = 1; zApp = 3; zbolRun = true; zbolApp = true; }
                    chkdel = (CheckBox)dgFunction.Items[i].Cells[11].FindControl("CBDel");
                    if (chkdel.Checked == true) { zRun = 1; zDel = 4; zbolRun = true; zbolDel = true; }
                    // Example: read and delete ticked gives 1 + 0 + 0 + 4 = 5, and save with
                    // approve gives 1 + 2 + 3 + 0 = 6.
                    zPermission = Convert.ToInt16(zRun) + Convert.ToInt16(zEdit) + Convert.ToInt16(zApp) + Convert.ToInt16(zDel);

                    // Values follow zstrPar's order: menu ID from column 2, group ID, the number,
                    // then the five flags as bool text.
                    zstrVal = zstrValue + "$" + txtGroupID.Text + "$" + zPermission.ToString();
                    zstrVal = zstrVal + "$" + zbolRun.ToString() + "$" + zbolEdit.ToString() + "$" + zbolDel.ToString() + "$" + zbolAdd.ToString() + "$" + zbolApp.ToString();
                    zstr = Framework.Com.clsDB.sImpactDB("SaveByGroupID", "spfrmSYS_UserGroupRight", zstrPar, zstrVal, PageUserID);
                    if (zstr != "")
                    {
                        Session["msgError"] = zstr;
                        Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                    }
                }
            }
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString;
            BindDataGridFunction();
            BindDataGridGroup();
        }
        catch (Exception ex)
        {
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString;
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    #endregion
    
}
