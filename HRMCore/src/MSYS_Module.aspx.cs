/*
 * Maintains module entries: a grid lists all modules, a form edits one, and checked rows can be
 * deleted. The blnStatusFlag session value decides whether Save updates the loaded entry or
 * inserts a new one. It is set to true when the page opens with an ID and to false otherwise and
 * after each save. Save and delete point clsDB.sConnection at Config.ConnectionString_SYS for
 * their writes and set it back to Config.ConnectionString afterwards. Every catch block stores the
 * message in msgError and redirects to ErrorPage.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Framework.Class;
using Framework.Com;
using Framework.Controls;

public partial class SELNERIO_Module : PageCom
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Navigation links lead home, then to ListUser.aspx under the module name, then to the
            // page name with an empty URL.
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "ListUser.aspx");
            PageLinks.AddLink(PagePageName, "");
            ClearControl();
            Load_dtgGrid();
            // With an ID, the entry is loaded with its key locked and the flag makes Save an
            // update. Without one, the key box stays editable for a new entry.
            if (Request.Params["ID"] != null)
            {
                this.Session.Add("blnStatusFlag", "true");
                LoadData(Request.Params["ID"]);
            }
            else
            {
                this.Session.Add("blnStatusFlag", "false");
                txtModuleID.ReadOnly = false;
            }
        }
        // Set on every request, so the delete button always asks for confirmation in the browser
        // before posting.
        cmdDelete.Attributes["OnClick"] = "return confirm('Would you like to delete checked Module?');";
    }

    private void LoadData(string strID)
    {
        try
        {
            // Rows[0] assumes the ID matched a row. An empty result throws and ends on the error
            // page, as does a Display value whose text is not True or False.
            using (DataTable dtb = clsModuleMenu.GetModuleID(strID))
            {
                DataRow dtr = dtb.Rows[0];
                txtMenuID.Text = strID;
                txtModuleID.Text = dtr["ModuleID"].ToString();
                txtFunctionNameV.Text = dtr["FunctionNameV"].ToString();
                txtFunctionNameE.Text = dtr["FunctionNameE"].ToString();
                txtNavigateUrl.Text = dtr["NavigateUrl"].ToString();
                txtRank.Text = dtr["Rank"].ToString();
                chkDisplay.Checked = Convert.ToBoolean(dtr["Display"].ToString());
                txtModuleID.ReadOnly = true;
            }
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    private void Load_dtgGrid()
    {
        try
        {
            dtgList.DataSource = clsModuleMenu.GetAllModule();
            dtgList.DataBind();
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    private void ClearControl()
    {
        clsCommon.ClearControlValue(this);
        txtModuleID.ReadOnly = false;
    }

    protected void cmdAddNew_Click(object sender, EventArgs e)
    {
        ClearControl();
    }

    protected void cmdSave_Click(object sender, EventArgs e)
    {
        try
        {
            // The write runs with the system connection string, which is restored right after the
            // call and again in the catch block.
            clsDB.sConnection = Config.ConnectionString_SYS;
            string sIn = "";
            // The flag set on first load picks Update for an entry opened by ID and Save
            // otherwise. The text the call returns is shown in lblError.
            if (Session["blnStatusFlag"].ToString() == "true")
            {
                sIn = clsDB.sImpactDB(this.Page, "Update", "spfrmSYS_Module"
                      , "@UserID", this.Session["GlbUser"].ToString(), PageUserID);
            }
            else
            {
                sIn = clsDB.sImpactDB(this.Page, "Save", "spfrmSYS_Module"
                    , "@UserID", this.Session["GlbUser"].ToString(), PageUserID);
            }
            clsDB.sConnection = Config.ConnectionString;
            Load_dtgGrid();
            ClearControl();
            // After saving, the form is cleared and the flag reset, so the next save inserts
            // unless an entry is opened by ID again.
            this.Session.Add("blnStatusFlag", "false");

            lblError.Text = sIn;
        }
        catch (Exception ex)
        {
            clsDB.sConnection = Config.ConnectionString;
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    protected void cmdDelete_Click(object sender, EventArgs e)
    {
        try
        {
            CheckBox chkTMP = new CheckBox();
            string sMenuID = "";
            clsDB.sConnection = Config.ConnectionString_SYS;
            // Each checked row is deleted by the MenuID in cell 0. The first non-empty result
            // stops the loop, restores the connection and redirects with that text; later rows
            // stay undeleted and earlier deletions remain.
            for (int i = 0; i < dtgList.Items.Count; i++)
            {
                string sIn = "";
                chkTMP = (CheckBox)dtgList.Items[i].FindControl("chkDelete");
                if (chkTMP.Checked)
                {
                    try
                    {
                        sMenuID = dtgList.Items[i].Cells[0].Text.ToString().Trim();
                        sIn = clsDB.sImpactDB("Delete", "spfrmSYS_Module"
                             , "@MenuID", sMenuID, PageUserID);
                        if (sIn != "")
                        {
                            this.Session["msgError"] = sIn;
                            clsDB.sConnection = Config.ConnectionString;
                            // Passing false and completing the request ends processing without an
                            // abort exception, so the outer catch does not run for this redirect.
                            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx", false);
                            Context.ApplicationInstance.CompleteRequest();
                            return;
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        Session["msgError"] = ex.Message.ToString();
                        Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                    }
                }
            }
            clsDB.sConnection = Config.ConnectionString;
            Load_dtgGrid();
        }
        catch (Exception ex)
        {
            clsDB.sConnection = Config.ConnectionString;
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    /// <summary>
    /// Load_dtgGrid binds once with the old index; setting the new index and binding again shows
    /// the requested page.
    /// </summary>
    protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        try
        {
            this.Load_dtgGrid();
            dtgList.CurrentPageIndex = e.NewPageIndex;
            dtgList.DataBind();
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

}
