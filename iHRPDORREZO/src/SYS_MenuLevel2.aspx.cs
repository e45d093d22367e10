/*
 * Edits level-2 menu entries through the spfrmSYS_MenuLevel2 procedure: a form holds one entry and
 * a grid lists the level-2 entries under the selected parent. On the first load, an ID in the
 * query string fills the form through LoadData and sets the session flag blnStatusFlag to "true";
 * without an ID the flag is "false". cmdSave_Click reads that flag to choose an Update or a Save
 * call. Save and delete point the static clsDB.sConnection at the SYS connection string and set it
 * back to the default afterwards. Errors are stored in Session["msgError"] and the user is
 * redirected to ErrorPage.aspx.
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

public class SELNERIO_Menu2 : PageCom
{
    protected Framework.Controls.PageLinks PageLinks;
    protected Label Label1;
    protected Label lblError;
    protected Label Label7;
    protected TextBox txtMenuID;
    protected Button cmdSearch;
    protected Label Label5;
    protected DropDownList cboModuleID;
    protected RequiredFieldValidator Requiredfieldvalidator8;
    /// <summary>
    /// LoadData sets the module through this extender's SelectedValue, not through cboModuleID.
    /// </summary>
    protected AjaxControlToolkit.CascadingDropDown ccd1;
    protected Label Label8;
    protected DropDownList cboParent;
    protected RequiredFieldValidator Requiredfieldvalidator2;
    protected AjaxControlToolkit.CascadingDropDown ccd2;
    protected Label Label2;
    protected TextBox txtFunctionNameV;
    protected RequiredFieldValidator Requiredfieldvalidator1;
    protected Label Label9;
    protected TextBox txtFunctionNameE;
    protected RequiredFieldValidator Requiredfieldvalidator3;
    protected Label Label4;
    protected TextBox txtNavigateUrl;
    protected Label Label3;
    protected TextBox txtRank;
    protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
    protected Label Label6;
    protected CheckBox chkDisplay;
    protected Button cmdAddNew;
    protected Button cmdSave;
    protected Button cmdDelete;
    protected DataGrid dtgList;

    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            PageLinks.AddLink(GetText(true,"HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "ListUser.aspx");
            PageLinks.AddLink(PagePageName, "");

            // ClearControl also sets blnStatusFlag to "false", so it must run before the branch
            // below, which may set it to "true".
            ClearControl();
            // With an ID parameter the page opens in edit mode; without it the grid is bound with
            // an empty parent ID.
            if (Request.Params["ID"] != null)
            {
                Session.Add("blnStatusFlag", "true");
                LoadData(Request.Params["ID"]);
            }
            else
            {
                Session.Add("blnStatusFlag", "false");
                Load_dtgGrid("");
            }
        }
        // This is set on every request, outside the IsPostBack check, so each delete click asks
        // for confirmation; a false answer from confirm stops the postback.
        cmdDelete.Attributes["OnClick"] = "return confirm('Would you like to delete checked?');";

    }
    #region Ham minh tu tao
    /// <summary>
    /// Fills the form from the first row returned for strID, then binds the grid to the entries
    /// under that row's Parent. An empty result makes Rows[0] throw, which lands in the catch and
    /// redirects to the error page. Display must be text that Convert.ToBoolean accepts, such as
    /// "True" or "False".
    /// </summary>
    private void LoadData(string strID)
    {
        try
        {
            using (DataTable dt = clsModuleMenu.GetMenu1ID(strID))
            {
                DataRow dr = dt.Rows[0];
                txtMenuID.Text = strID;
                ccd1.SelectedValue = dr["ModuleID"].ToString();
                ccd2.SelectedValue = dr["Parent"].ToString();
                txtFunctionNameV.Text = dr["FunctionNameV"].ToString();
                txtFunctionNameE.Text = dr["FunctionNameE"].ToString();
                txtNavigateUrl.Text = dr["NavigateUrl"].ToString();
                txtRank.Text = dr["Rank"].ToString();
                chkDisplay.Checked = Convert.ToBoolean(dr["Display"].ToString());

                Load_dtgGrid(dr["Parent"].ToString());
            }
        }
        catch (Exception ex)
        { Session["msgError"] = ex.Message.ToString(); Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx"); }
    }
    /// <summary>
    /// Binds the grid to the level-2 menus whose parent is MenuID. Callers pass
    /// cboParent.SelectedValue, the loaded row's Parent, or "" on a fresh page.
    /// </summary>
    private void Load_dtgGrid(string MenuID)
    {
        try
        {
            dtgList.DataSource = clsModuleMenu.GetAllMenuLevel2ByMenu1(MenuID);
            dtgList.DataBind(); //load ra datagrid
        }
        catch (Exception ex)
        { Session["msgError"] = ex.Message.ToString(); Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx"); }
    }
    /// <summary>
    /// Resets the form through clsCommon.ClearControlValue and returns the page to insert mode, so
    /// the next save sends "Save" instead of "Update".
    /// </summary>
    private void ClearControl()
    {
        clsCommon.ClearControlValue(this);
        Session.Add("blnStatusFlag", "false");
    }
    #endregion
    #region Cac ham su kien
    protected void cmdAddNew_Click(object sender, EventArgs e)
    {
        ClearControl();
    }
    protected void cmdSave_Click(object sender, EventArgs e)
    {
        try
        {
            string msg = "";
            Framework .Com.clsDB.sConnection = Framework.Com.Config.ConnectionString_SYS;
            // The flag is "true" only after a record was loaded by ID; ClearControl and a plain
            // first load leave it "false".
            if (Session["blnStatusFlag"].ToString() == "true")
            {
                msg = clsDB.sImpactDB(this.Page, "Update", "spfrmSYS_MenuLevel2", "@UserID", Session["GlbUser"].ToString(), PageUserID);
            }
            else
            {
                msg = clsDB.sImpactDB(this.Page, "Save", "spfrmSYS_MenuLevel2", "@UserID", Session["GlbUser"].ToString(), PageUserID);
            }
            // The default connection is restored before the grid reload, so Load_dtgGrid uses it.
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString;
            Load_dtgGrid(cboParent.SelectedValue);
            ClearControl();
            lblError.Text = msg;
        }
        catch (Exception ex)
        {
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString;
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    protected void cmdDelete_Click(object sender, EventArgs e)
    {

        try
        {
            CheckBox Ck = new CheckBox();
            string strID = "";
            // The connection stays on SYS for the whole loop and is restored when the handler
            // ends.
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString_SYS;
            // Rows are deleted one call at a time, so if a later row fails, the rows before it in
            // the loop have already been sent for deletion.
            for (int i = 0; i < dtgList.Items.Count; i++)
            {
                string msg = "";
                Ck = (CheckBox)dtgList.Items[i].FindControl("chkDelete");
                if (Ck.Checked == true)
                {
                    try
                    {
                        // Cell 0 of each grid row holds the MenuID that is passed as @MenuID.
                        strID = dtgList.Items[i].Cells[0].Text.ToString().Trim();
                        msg = clsDB.sImpactDB("Delete", "spfrmSYS_MenuLevel2", "@MenuID", strID, PageUserID);
                        // A non-empty message from the procedure stops the loop. Redirect with
                        // false plus CompleteRequest ends the request without throwing, and the
                        // finally block still restores the connection.
                        if (msg != "")
                        {
                            Session["msgError"] = msg;
                            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx", false);
                            Context.ApplicationInstance.CompleteRequest();
                            return;
                        }

                    }
                    catch (Exception ex) { Session["msgError"] = ex.Message.ToString(); Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx"); }

                }

            }
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString;
            Load_dtgGrid(cboParent.SelectedValue);

        }
        catch (Exception ex) { Session["msgError"] = ex.Message.ToString(); Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx"); }
        finally { Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString; }
    }
    protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        try
        {
            Load_dtgGrid(cboParent.SelectedValue);
            // Load_dtgGrid has already bound the grid at the old page. Setting the new index and
            // calling DataBind again on the same DataSource shows the requested page.
            dtgList.CurrentPageIndex = e.NewPageIndex;
            dtgList.DataBind(); //load ra datagrid
        }
        catch (Exception ex)
        { Session["msgError"] = ex.Message.ToString(); Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx"); }

    }
    /// <summary>
    /// Re-lists the level-2 menus under the newly chosen parent.
    /// </summary>
    protected void cboParent_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            Load_dtgGrid(cboParent.SelectedValue);

        }
        catch (Exception ex) { Session["msgError"] = ex.Message.ToString(); Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx"); }
    }
    #endregion
}
