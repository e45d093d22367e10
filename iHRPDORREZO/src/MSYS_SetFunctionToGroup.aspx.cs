/*
 * Lets a user pick a user group and a module, see which of the module's functions the group holds,
 * and rewrite those rights. Choosing a group row stores its ID and row index in two text boxes,
 * which are posted back with the form, and then binds the function grid. Changing the module
 * rebinds both grids. Rights appear as four check boxes decoded from one stored number. Saving
 * deletes the group's rights in the module and then saves one record for each selected function.
 * Database writes run against the system connection, set on the shared clsDB setting and set back
 * afterwards.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Framework.Class;
using Framework.Controls;
using Framework.Com;
using AjaxControlToolkit;

public class MSYS_SetFunctionToGroup : PageCom
{
    protected PageLinks PageLinks;
    protected Label Label1;
    protected Label Label2;
    protected DropDownList cboModuleID;
    protected CascadingDropDown ccd1;
    protected DataGrid dgGroup;
    protected DataGrid dgFunction;
    protected HyperLink HyperLink2;
    protected Button cmdUpdate;
    protected TextBox txtGroupID;
    protected TextBox txtRowth;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Breadcrumbs and the group grid are built only on the first request. On postbacks the
        // event handlers below do the rebinding.
        if (!IsPostBack)
        {
            PageLinks.AddLink(this.GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(this.PageModuleName, "ListUser.aspx");
            PageLinks.AddLink(this.PagePageName, "");
            BindDataGridGroup();
        }
    }
    
    /// <summary>
    /// Rebinding replaces every cell, so the red flag that marks the chosen group is written again
    /// into the first cell of the row whose index txtRowth holds. An empty txtRowth means no group
    /// has been chosen yet, and no row is flagged. Any failure stores the message in session and
    /// sends the user to the error page.
    /// </summary>
    private void BindDataGridGroup()
    {
        try
        {
            dgGroup.DataSource = clsGroup.GetAllGroup();
            dgGroup.DataBind();
            if (txtRowth.Text != "")
                dgGroup.Items[Convert.ToInt16(txtRowth.Text)].Cells[0].Text = "<img border=0 Alt='Chọn' src=../Images/flag-red.jpg>";
        }
        catch (Exception Exc)
        {
            Session["msgError"] = Exc.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    
    /// <summary>
    /// Loads the selected module's functions for the current group and ticks the boxes of each row
    /// that belongs to the group. A row belongs to the group when its fourth cell equals
    /// txtGroupID. Its fifth cell holds the stored permission number that the switch below decodes.
    /// </summary>
    private void BindDataGridFunction()
    {
        try
        {
            dgFunction.DataSource = Framework.Class.clsModuleMenu.GetAllFunctionByModuleID(txtGroupID.Text, cboModuleID.SelectedValue);
            dgFunction.DataBind();
            for (int i = 0; i < dgFunction.Items.Count; i++)
            {
                if (dgFunction.Items[i].Cells[3].Text.ToString().Trim() == txtGroupID.Text)
                {
                    CheckBox chkSelect = new CheckBox();
                    chkSelect = (CheckBox)dgFunction.Items[i].FindControl("chkSelect");
                    chkSelect.Checked = true;
                    short yPermiss = Convert.ToInt16(dgFunction.Items[i].Cells[4].Text.ToString().Trim());
                    CheckBox CBread = new CheckBox();
                    CBread = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBread");
                    CBread.Checked = false;
                    CheckBox CBSave = new CheckBox();
                    CBSave = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBSave");
                    CBSave.Checked = false;
                    CheckBox CbApprove = new CheckBox();
                    CbApprove = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CbApprove");
                    CbApprove.Checked = false;
                    CheckBox CBDel = new CheckBox();
                    CBDel = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBDel");
                    CBDel.Checked = false;

                    // The number is the sum of the weights used in cmdUpdate_Click: read 1, save
                    // 2, approve 3, delete 4, with read added whenever any box is ticked. For
                    // example, read, save and delete give 1 + 2 + 4 = 7. The reachable sums are
                    // all distinct, so each case maps back to one set of boxes. A value not listed
                    // leaves all four unticked.
                    switch (yPermiss)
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
                            CbApprove.Checked = true;
                            break;
                        case 5:
                            CBread.Checked = true;
                            CBDel.Checked = true;
                            break;
                        case 6:
                            CBread.Checked = true;
                            CBSave.Checked = true;
                            CbApprove.Checked = true;
                            break;
                        case 7:
                            CBread.Checked = true;
                            CBSave.Checked = true;
                            CBDel.Checked = true;
                            break;
                        case 8:
                            CBread.Checked = true;
                            CbApprove.Checked = true;
                            CBDel.Checked = true;
                            break;
                        case 10:
                            CBread.Checked = true;
                            CBSave.Checked = true;
                            CbApprove.Checked = true;
                            CBDel.Checked = true;
                            break;
                    }
                }
            }
        }
        catch (Exception Exc)
        {
            Session["msgError"] = Exc.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    
    /// <summary>
    /// Handles a command from a group row. It flags the clicked row, keeps the group ID from the
    /// row's third cell and the row index, then shows that group's functions for the current
    /// module.
    /// </summary>
    protected void dgGroup_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
    {
        try
        {
            e.Item.Cells[0].Text = "<img border=0 Alt='Edit this category' src=../Images/flag-red.jpg>";
            txtGroupID.Text = e.Item.Cells[2].Text;
            txtRowth.Text = e.Item.ItemIndex.ToString();
            BindDataGridFunction();
        }
        catch (Exception Exc)
        {
            Session["msgError"] = Exc.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    
    protected void dgGroup_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
    {
        Response.Redirect("NewGroup.aspx?GroupID=" + e.Item.Cells[2].Text);
    }
    
    /// <summary>
    /// The function grid is rebound for the new module. The group grid is rebound too, so that
    /// BindDataGridGroup restores the flag on the remembered row.
    /// </summary>
    protected void cboModuleID_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        try
        {
            BindDataGridFunction();
            BindDataGridGroup();
        }
        catch (Exception Exc)
        {
            Session["msgError"] = Exc.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    
    /// <summary>
    /// Rewrites the chosen group's rights for the selected module. The delete runs first and clears
    /// the group's rights in that module, so a function left unselected keeps no right. Each
    /// selected row is then saved with its permission number and five flags.
    /// </summary>
    protected void cmdUpdate_Click(object sender, System.EventArgs e)
    {
        try
        {
            CheckBox chkSelect = new CheckBox();
            CheckBox CBread = new CheckBox();
            CheckBox CBSave = new CheckBox();
            CheckBox CbApprove = new CheckBox();
            CheckBox CBDel = new CheckBox();
            int sRead;
            int sSave;
            int sApp;
            int sDel;
            int iPer;
            bool blnRead = false;
            bool blnSave = false;
            bool blnApp = false;
            bool blnDel = false;
            bool blnSpecial = false;
            string sMenuID = "";
            string strSQL = "";
            // The shared connection setting points at the system database for the writes below. It
            // is set back to the default after the loop and in the catch block.
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString_SYS;
            strSQL = Framework.Com.clsDB.sImpactDB("DeleteByGroupID", "spfrmSYS_UserGroupRight", "@GroupID$@ModuleID", txtGroupID.Text + "$" + cboModuleID.SelectedValue, this.PageUserID);
            // A non-empty return from sImpactDB is treated as an error message and shown on the
            // error page.
            if (strSQL != "")
            {
                this.Session["msgError"] = strSQL;
                Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
            }
            for (int i = 0; i < dgFunction.Items.Count; i++)
            {
                // Weights and flags are reset for every row, so values from an earlier selected
                // row do not carry over.
                sRead = 0;
                sSave = 0;
                sApp = 0;
                sDel = 0;
                blnRead = false;
                blnSave = false;
                blnApp = false;
                blnDel = false;
                blnSpecial = false;
                chkSelect = (CheckBox)dgFunction.Items[i].FindControl("chkSelect");
                if (chkSelect.Checked)
                {
                    string sParameter = "";
                    string sValue = "";
                    // Names and values are joined with '$' in matching order, so the eight values
                    // built in sValue must follow this order.
                    sParameter = "@MenuID$@GroupID$@yPermission$@FRun$@FEdit$@FDel$@FAdd$@FApp";
                    sMenuID = dgFunction.Items[i].Cells[2].Text.ToString().Trim();
                    //CBread
                    CBread = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBread");
                    if (CBread.Checked)
                    {
                        sRead = 1;
                        blnRead = true;
                    }
                    //CBSave
                    CBSave = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBSave");
                    // Save, approve and delete each imply read, so each also sets sRead and
                    // blnRead. Only save sets blnSpecial, which is sent as @FAdd.
                    if (CBSave.Checked)
                    {
                        sRead = 1;
                        sSave = 2;
                        blnRead = true;
                        blnSave = true;
                        blnSpecial = true;
                    }
                    //CbApprove
                    CbApprove = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CbApprove");
                    if (CbApprove.Checked)
                    {
                        sRead = 1;
                        sApp = 3;
                        blnRead = true;
                        blnApp = true;
                    }
                    //CBDel
                    CBDel = (CheckBox)dgFunction.Items[i].Cells[7].FindControl("CBDel");
                    if (CBDel.Checked)
                    {
                        sRead = 1;
                        sDel = 4;
                        blnRead = true;
                        blnDel = true;
                    }

                    // For example, read and approve ticked give 1 + 0 + 3 + 0 = 4, which
                    // BindDataGridFunction decodes back to those two boxes.
                    iPer = Convert.ToInt16(sRead) + Convert.ToInt16(sSave) + Convert.ToInt16(sApp) + Convert.ToInt16(sDel);
                    sValue = sMenuID + "$" + txtGroupID.Text + "$" + iPer.ToString();
                    // The flags follow the parameter order @FRun, @FEdit, @FDel, @FAdd, @FApp, so
                    // blnDel comes before blnSpecial and blnApp comes last.
                    sValue = sValue + "$" + blnRead.ToString() + "$" + blnSave.ToString() + "$" + blnDel.ToString() + "$" + blnSpecial.ToString() + "$" + blnApp.ToString();


                    strSQL = Framework.Com.clsDB.sImpactDB("SaveByGroupID", "spfrmSYS_UserGroupRight", sParameter, sValue, this.PageUserID);
                    if (strSQL != "")
                    {
                        this.Session["msgError"] = strSQL;
                        Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                    }
                }
            }
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString;

            BindDataGridFunction();
            BindDataGridGroup();
        }
        catch (Exception Exc)
        {
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString;
            this.Session["msgError"] = Exc.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
}
