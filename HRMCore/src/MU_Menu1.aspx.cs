/*
 * Maintains level-1 menu entries through a form for one entry and a grid listing the entries of
 * the selected module. Opening the page with an ID parameter loads that entry and puts the form in
 * update mode; otherwise the form starts empty in insert mode. The mode is kept in the view-state
 * key blnStatusFlag, which cmdSave_Click reads to choose the "Update" or "Save" activity of
 * spfrmSYS_MenuLevel1. Save and delete point clsDB.sConnection at the system connection string for
 * their calls and set it back after them. Unexpected exceptions send the user to ErrorPage.aspx
 * with the message in Session["msgError"].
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


public class SELNERIO_Menu1 : PageCom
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
    protected AjaxControlToolkit.CascadingDropDown ccd1;
    protected Label Label2;
    protected TextBox txtFunctionNameV;
    protected RequiredFieldValidator Requiredfieldvalidator1;
    protected Label Label8;
    protected TextBox txtFunctionNameE;
    protected RequiredFieldValidator Requiredfieldvalidator2;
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
            //Tao masternavigation
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "ListUser.aspx");
            PageLinks.AddLink(PagePageName, "");

            //Khoi tao form
            ClearControl();

            //Kiem tra trang thai form
            if (Request.Params["ID"] != null)
            {
                // The flag in the page's view state tells cmdSave to update ("true") rather than
                // insert ("false"); each open page keeps its own.
                this.ViewState["blnStatusFlag"] = "true";
                // LoadData also binds the grid, for the loaded entry's module.
                LoadData(Request.Params["ID"]);
            }
            else
            {
                this.ViewState["blnStatusFlag"] = "false";
                // No entry to load, so the grid is bound with an empty module ID.
                Load_dtgGrid("");
            }
        }
        //tao gop y hoi xac nhan xoa
        cmdDelete.Attributes["OnClick"] = "return confirm('Would you like to delete checked?');";
    }

    /// <summary>
    /// Fills the form from the first row returned for strID and shows the grid for that entry's
    /// module. An ID with no matching row makes Rows[0] throw, which lands in the catch and
    /// redirects to the error page.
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
                txtFunctionNameV.Text = dr["FunctionNameV"].ToString();
                txtFunctionNameE.Text = dr["FunctionNameE"].ToString();
                txtNavigateUrl.Text = dr["NavigateUrl"].ToString();
                txtRank.Text = dr["Rank"].ToString();
                // Display must hold text that Convert.ToBoolean accepts, such as "True" or
                // "False". Any other value throws and leads to the error page.
                chkDisplay.Checked = Convert.ToBoolean(dr["Display"].ToString());
                //load dtgList
                Load_dtgGrid(dr["ModuleID"].ToString());
            }

        }
        catch (Exception err)
        {
            //Tran ban ghi loi
            Session["msgError"] = err.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, err);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }

    }

    /// <summary>
    /// Binds the grid to the level-1 entries for ModuleID. Paging and module changes call it again
    /// because a DataGrid keeps no data source across postbacks.
    /// </summary>
    private void Load_dtgGrid(string ModuleID)
    {
        try
        {
            dtgList.DataSource = clsModuleMenu.GetAllMenuLevel1(ModuleID);
            dtgList.DataBind();
        }
        catch (Exception err)
        {
            //Tran ban ghi loi
            Session["msgError"] = err.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, err);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    #region Button Event
    /// <summary>
    /// Clears the form controls and returns the page to insert mode, so the next save creates a new
    /// entry.
    /// </summary>
    private void ClearControl()
    {
        clsCommon.ClearControlValue(this);
        this.ViewState["blnStatusFlag"] = "false";
    }

    protected void cmdAddNew_Click(object sender, EventArgs e)
    {
        ClearControl();
    }

    protected void cmdSave_Click(object sender, EventArgs e)
    {
        try
        {
            //Tao viec ket noi db luu tren file config
            clsDB.sConnection = Config.ConnectionString_SYS;

            string result = "";
            // Page_Load and ClearControl both set this view-state key, so it holds "true" or
            // "false" by the time a save button is clicked.
            if (ViewState["blnStatusFlag"].ToString() == "true")
            {
                result = clsDB.sImpactDB(
                    this.Page,
                    "Update", "spfrmSYS_MenuLevel1", "@UserID", Session["GlbUser"].ToString(), PageUserID);
            }
            else
            {
                result = clsDB.sImpactDB(
                    this.Page,
                    "Save", "spfrmSYS_MenuLevel1", "@UserID", Session["GlbUser"].ToString(), PageUserID);
            }
            // The grid reload reads cboModuleID before ClearControl runs. ClearControl also resets
            // the page to insert mode, so a second save after an update inserts a new entry.
            Load_dtgGrid(cboModuleID.SelectedValue);
            clsDB.sConnection = Config.ConnectionString;
            ClearControl();
            // The text returned by the save is shown as-is; an empty result leaves the label
            // blank.
            lblError.Text = result;
        }
        catch (Exception err)
        {
            //Tran ban ghi loi
            Session["msgError"] = err.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, err);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    /// <summary>
    /// Deletes each grid row whose chkDelete check box is ticked, with one stored-procedure call
    /// per row. The menu ID is taken from the text of the row's first cell.
    /// </summary>
    protected void cmdDelete_Click(object sender, EventArgs e)
    {
        CheckBox chkDelete = new CheckBox();
        try
        {
            //Tao viec ket noi db luu tren file config
            clsDB.sConnection = Config.ConnectionString_SYS;
            string ID = "";
            for (int i = 0; i < dtgList.Items.Count; i++)
            {
                string result = "";
                chkDelete = (CheckBox)dtgList.Items[i].FindControl("chkDelete");
                if (chkDelete.Checked)
                {
                    try
                    {
                        ID = dtgList.Items[i].Cells[0].Text.ToString().Trim();

                        result = clsDB.sImpactDB("Delete", "spfrmSYS_MenuLevel1", "@MenuID", ID, PageUserID);
                        if (result != "")
                        {
                            Session["msgError"] = result;
                            // Any failed delete stops the loop and leaves entries after it
                            // undeleted.
                            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx", false);
                            // Redirect with false lets the response continue, so this return is
                            // what ends the handler.
                            return;
                        }
                    }
                    catch (Exception Err)
                    {
                        //Tran ban ghi loi
                        Session["msgError"] = Err.Message.ToString();
                        Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                    }
                }
            }
            // The grid is rebound only after all ticked rows are processed, so the check boxes are
            // read before the grid items are replaced.
            Load_dtgGrid(cboModuleID.SelectedValue);
            clsDB.sConnection = Config.ConnectionString;

        }
        catch (Exception err)
        {
            //Tran ban ghi loi
            clsDB.sConnection = Config.ConnectionString;
            Session["msgError"] = err.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, err);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    /// <summary>
    /// Load_dtgGrid supplies the data source again; then the new page index is set and the grid is
    /// bound a second time so the chosen page is rendered.
    /// </summary>
    protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        try
        {
            Load_dtgGrid(cboModuleID.SelectedValue);
            dtgList.CurrentPageIndex = e.NewPageIndex;
            dtgList.DataBind();
        }
        catch (Exception err)
        {
            //Tran ban ghi loi
            Session["msgError"] = err.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, err);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    /// <summary>
    /// Changing the module reloads the grid with that module's entries.
    /// </summary>
    protected void cboModuleID_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            Load_dtgGrid(cboModuleID.SelectedValue);
        }
        catch (Exception err)
        {
            //Tran ban ghi loi
            Session["msgError"] = err.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, err);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    #endregion Button Event
}
