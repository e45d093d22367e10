/*
 * Lets an operator pick a user from a paged grid and choose which department and company rows that
 * user is linked to. Clicking a user row stores the user ID from cell 2 in txtUserID and the row
 * index in txtRowth. Those hidden values carry the selection across postbacks. The branch grid is
 * then bound for that user and the cboCompanyID company, with the user's current rows ticked.
 * Update deletes the user's links for that company, saves one link per ticked row on the system
 * connection, restores the default connection and rebinds both grids.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Class;
using Framework.Com;
using HRMCore.Com;
using Framework.Controls;

public partial class MSYS_SetBranchsToUser : PageCom
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The breadcrumb trail is built only on the first request, since PageLinks presumably
            // keeps its links across postbacks.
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
            DataTable dsTmp = new DataTable();
            // The user list is filtered by the cboCompany and cboDept selections, not by
            // cboCompanyID.
            dsTmp = clsUser.GetAllUser(cboCompany.SelectedValue, cboDept.SelectedValue);
            dgUser.DataSource = dsTmp;
            dgUser.DataBind();
            // txtRowth holds an item index within the current page, so after rebinding the flag is
            // put back on the selected row. For example, "2" marks Items[2].
            if (txtRowth.Text != "")
                dgUser.Items[Convert.ToInt16((txtRowth.Text))].Cells[0].Text = "<img border=0 Alt='Chọn' src=../Images/flag-red.jpg>";

        }
        catch (Exception ex)
        {
            // Any failure sends the message through Session to the shared error page.
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    protected void dgUser_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        dgUser.CurrentPageIndex = e.NewPageIndex;
        // The stored row index is cleared on paging because it is relative to a page and would
        // point at the wrong user on the new one.
        txtRowth.Text = "";
        BindDataGridUser();
    }

    protected void dgUser_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        try
        {
            // Cell 0 shows the red flag, cell 2 holds the user ID, and the item index is kept for
            // BindDataGridBranch to re-flag the row after rebinding.
            e.Item.Cells[0].Text = "<img border=0 Alt='Edit this category' src=../Images/flag-red.jpg>";
            txtUserID.Text = e.Item.Cells[2].Text;
            txtRowth.Text = e.Item.ItemIndex.ToString();
            BindDataGridBranch();
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    protected void dgUser_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
    {
        // Editing opens NewUser.aspx for the user whose ID is in cell 2.
        Response.Redirect("NewUser.aspx?ID=" + e.Item.Cells[2].Text);
    }

    protected void cboCompany_SelectedIndexChanged(object sender, EventArgs e)
    {
        // With the selection cleared, BindDataGridBranch returns at once and leaves dgBranch as it
        // was.
        txtUserID.Text = "";
        txtRowth.Text = "";
        BindDataGridBranch();
        BindDataGridUser();
    }
    protected void cboDept_SelectedIndexChanged(object sender, EventArgs e)
    {
        txtUserID.Text = "";
        txtRowth.Text = "";
        BindDataGridBranch();
        BindDataGridUser();
    }
    protected void cboCompanyID_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            BindDataGridBranch();
            BindDataGridUser();
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    /// <summary>
    /// Needs a user selected in txtUserID. Otherwise it does nothing.
    /// </summary>
    private void BindDataGridBranch()
    {
        try
        {
            if (txtUserID.Text == "")
                return;
            dgBranch.DataSource = clsSetPermission.GetAllBranchUserByComID(txtUserID.Text, cboCompanyID.SelectedValue);
            dgBranch.DataBind();

            CheckBox chk = new CheckBox();
            for (int i = 0; i < dgBranch.Items.Count; i++)
            {
                // A row counts as linked to the user when its cell 3, trimmed, equals the selected
                // user ID. Such rows get their chkSelect box ticked.
                if (dgBranch.Items[i].Cells[3].Text.ToString().Trim() == txtUserID.Text)
                {
                    chk = ((CheckBox)dgBranch.Items[i].FindControl("chkSelect"));
                    chk.Checked = true;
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
            CheckBox chkSelect = new CheckBox();
            string lstID = "";
            string strError = "";
            if (txtUserID.Text == "")
                return;

            // The delete and saves run on the system connection. It is set back to
            // Config.ConnectionString afterwards and in the catch block.
            clsDB.sConnection = Config.ConnectionString_SYS;
            // Parameter names and values are joined with "$" in the same order. For example, user
            // "12" and company "3" give "12$3" for "@UserID$@LSCompanyID".
            strError = clsDB.sImpactDB("DeleteByUserID", "spfrmSYS_UserByComByDept", "@UserID$@LSCompanyID", txtUserID.Text + "$" + cboCompanyID.SelectedValue, PageUserID);
            if (strError != "")
            {
                Session["msgError"] = strError;
                Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
            }

            // The delete comes first, so unticked rows end up unlinked and ticked rows are saved
            // again.
            for (int i = 0; i < dgBranch.Items.Count; i++)
            {
                chkSelect = ((CheckBox)dgBranch.Items[i].FindControl("chkSelect"));
                if (chkSelect.Checked == true)
                {
                    string strField = "";
                    string strValue = "";
                    strField = "@LSDeptID$@LSCompanyID$@UserID";
                    // Builds "deptID$companyID$userID" from cells 2 and 4 and the selected user,
                    // matching the order in strField.
                    lstID = dgBranch.Items[i].Cells[2].Text.ToString().Trim();
                    lstID += "$" + dgBranch.Items[i].Cells[4].Text.ToString().Trim();
                    strValue = lstID + "$" + txtUserID.Text;
                    strError = clsDB.sImpactDB("SaveByUserID", "spfrmSYS_UserByComByDept", strField, strValue, PageUserID);
                    if (strError != "")
                    {
                        Session["msgError"] = strError;
                        Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                    }
                }
            }
            clsDB.sConnection = Config.ConnectionString;
            // Rebinding re-ticks the saved rows and keeps the selected user row flagged.
            BindDataGridBranch();
            BindDataGridUser();
        }
        catch (Exception ex)
        {
            clsDB.sConnection = Config.ConnectionString;
            Session["msgError"] = ex.Message;
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
}
