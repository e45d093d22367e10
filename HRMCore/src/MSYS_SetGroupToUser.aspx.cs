/*
 * Lets an administrator pick a company and department, list its users, select one user and tick
 * the groups that user belongs to. The selected user's ID and grid row index are kept in the
 * txtUserID and txtRowth text boxes, so they survive postbacks. They drive the red flag marker in
 * the user grid and decide which groups are loaded. Saving replaces the user's whole group set on
 * the system connection: every existing link is deleted, one link is inserted per ticked group,
 * then the default connection is restored and both grids are rebound.
 */
#region
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Framework.Controls;
using Framework.Class;

#endregion

public partial class MSYS_SetGroupToUser : PageCom
{


    
    #region "Standard Page Function"
    protected void Page_Load(object sender, EventArgs e)
    {
        // Breadcrumb links and the first user list are built only on the first request; later
        // postbacks rely on view state.
        if (IsPostBack != true )
        {
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "ListUser.aspx");
            PageLinks.AddLink(PagePageName, "");
            BindDataGridUser();
        }
    }
    #endregion

    #region "User"
    private void BindDataGridUser()
    {
        try
        {
            DataTable dt=new DataTable();
            // With no company chosen, the grid is bound to an empty table and the user query is
            // not called.
            if (cboCompany.SelectedValue  !="")
                dt = clsUser.GetAllUser(cboCompany.SelectedValue,cboDept.SelectedValue);
           
            dgUser.DataSource = dt;
            dgUser.DataBind();
            // DataBind rebuilds every cell, so the flag is put back on the selected row
            // afterwards. The index is relative to the current page, which is why paging and
            // filter changes clear it.
            if (txtRowth.Text !="")
                dgUser.Items[(Int16.Parse(txtRowth.Text))].Cells[0].Text = "<img border=0 Alt='Chọn' src=../Images/flag-red.jpg>";
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    protected void dgUser_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        dgUser.CurrentPageIndex = e.NewPageIndex;
        // The stored row index would point at a different user on the new page, so the selection
        // is dropped.
        txtRowth.Text = "";
        txtUserID.Text = "";
        BindDataGridUser();
    }

    protected void dgUser_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        try
        {
            e.Item.Cells[0].Text = "<img border=0 Alt='Edit this category' src=../Images/flag-red.jpg>";
            // Column 2 carries the user ID used both for the group query and for the save.
            txtUserID.Text = e.Item.Cells[2].Text;
            txtRowth.Text = e.Item.ItemIndex.ToString();
            BindDataGridGroup();
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    protected void dgUser_EditCommand(object source, DataGridCommandEventArgs e)
    {
        Response.Redirect("NewUser.aspx?ID=" + e.Item.Cells[2].Text);
    }
    #endregion

    #region "Group"
    private void BindDataGridGroup()
    {
        try
        {
            dgGroup.DataSource = clsGroup.GetAllGroupByUserID(txtUserID.Text);
            dgGroup.DataBind();
            CheckBox chk = new CheckBox();
            for (int i = 0; i < dgGroup.Items.Count; i++)
            {
                // A group row whose column 3 equals the selected user ID is one already linked to
                // that user, so its box starts ticked; other rows stay unticked.
                if (dgGroup.Items[i].Cells[3].Text.ToString().Trim() == txtUserID.Text)
                {
                    chk = (CheckBox)dgGroup.Items[i].FindControl("chkSelect");
                    chk.Checked = true;
                }

            }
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
    #endregion

    #region "Set Group To User"
    protected void cmdUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            CheckBox chk = new CheckBox();
            string GroupID = "";string strErr = "";
            // The connection is set on the clsDB class itself, so every later clsDB call uses the
            // system database until it is switched back below or in the catch block.
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString_SYS;
            
            // Deleting all existing links first makes the ticked boxes the complete new set;
            // unticked groups are dropped by this delete alone.
            strErr = Framework.Com.clsDB.sImpactDB("DeleteByUserID", "spfrmSYS_UserGroup", "@UserID", txtUserID.Text, PageUserID);
             if (strErr != "")
            {
                Session["msgError"] = strErr;

                Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
            }
            for (int i = 0; i < dgGroup.Items.Count; i++)
            {
                chk = (CheckBox)dgGroup.Items[i].FindControl("chkSelect");
                if (chk.Checked == true)
                {
                    GroupID = dgGroup.Items[i].Cells[2].Text.ToString().Trim();

                    // Parameter names and values are passed as parallel $-separated lists, for
                    // example "@GroupID$@UserID" with "G01$U05". A non-empty return string is
                    // treated as an error message.
                    strErr = Framework.Com.clsDB.sImpactDB("Save", "spfrmSYS_UserGroup", "@GroupID$@UserID", GroupID + "$" + txtUserID.Text, PageUserID);
                    if (strErr != "")
                    {
                        Session["msgError"] = strErr;

                        Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                    }
                }
            }
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString;
            // Both grids are rebound so the flag marker and the ticked groups reflect what was
            // just saved.
            BindDataGridUser();
            BindDataGridGroup();

        }
        catch (Exception ex)
        {
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString;
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    

    protected void cboCompany_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A different company or department yields a different user list, so the previous
        // selection is cleared.
        txtRowth.Text = "";
        txtUserID.Text = "";
        BindDataGridUser();
    }

    #endregion

    protected void cboDept_SelectedIndexChanged(object sender, EventArgs e)
    {
        txtRowth.Text = "";
        txtUserID.Text = "";
        BindDataGridUser();
    }
}
