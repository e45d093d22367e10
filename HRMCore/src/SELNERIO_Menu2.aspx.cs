/*
 * Maintains second-level menu entries: a form edits one entry and a grid lists the entries under
 * the selected parent. Session "blnStatusFlag" decides what cmdSave_Click does. "true" (set when
 * the page opens with an ID) makes it update; "false" (set by ClearControl) makes it save a new
 * entry. Saves and deletes switch clsDB to the system connection and switch back before the grid
 * reloads. Errors store Session["msgError"] and redirect to ErrorPage.aspx, while a save message
 * from sImpactDB is shown in lblError.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Framework.Com;
using Framework.Controls;
using HRMCore.Com;
using Framework.Class;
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
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "ListUser.aspx");
            PageLinks.AddLink(PagePageName, "");


            ClearControl();
            // ClearControl has already set the flag to "false". Session.Add replaces it with
            // "true" only when an ID is given, so that entry is edited instead of added.
            if (Request.Params["ID"] != null)
            {
                this.Session.Add("blnStatusFlag", "true");
                LoadData(Request.Params["ID"]);
            }
            else
            {
                this.Session.Add("blnStatusFlag", "false");
                // Without an ID, the grid is loaded for an empty parent value.
                Load_dtgGrid("");
            }
        }
        // Set on every request. Declining the prompt returns false and cancels the postback.
        cmdDelete.Attributes["OnClick"] = "return confirm('Would you like to delete checked?');";
    }

    /// <summary>
    /// Reads the entry by ID and fills the form. Two cases send the user to the error page: an
    /// empty result, which makes Rows[0] throw, and a Display value other than true or false in any
    /// letter case, which makes Convert.ToBoolean throw.
    /// </summary>
    private void LoadData(string strID)
    {

        try
        {
            using (DataTable tbl = clsModuleMenu.GetMenu2ID(strID))
            {
                DataRow dr = tbl.Rows[0];
                txtMenuID.Text = strID;
                // The cascading extenders receive the module and parent so that their lists select
                // those values when filled.
                ccd1.SelectedValue = dr["ModuleID"].ToString();
                ccd2.SelectedValue = dr["Parent"].ToString();
                txtFunctionNameV.Text = dr["FunctionNameV"].ToString();
                txtFunctionNameE.Text = dr["FunctionNameE"].ToString();
                txtNavigateUrl.Text = dr["NavigateUrl"].ToString();
                txtRank.Text = dr["Rank"].ToString();
                chkDisplay.Checked = Convert.ToBoolean(dr["Display"].ToString());
                // After the form is filled, the grid shows the entries under the same parent.
                Load_dtgGrid(dr["Parent"].ToString());

            }

        }
        catch (Exception ex)
        {
            this.Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }


    }
    /// <summary>
    /// The argument is the parent value whose entries GetAllMenuLevel2ByMenu1 returns. Callers pass
    /// cboParent.SelectedValue or the loaded entry's Parent.
    /// </summary>
    private void Load_dtgGrid(string MenuID)
    {
        try
        {
            dtgList.DataSource = clsModuleMenu.GetAllMenuLevel2ByMenu1(MenuID);
            dtgList.DataBind();
        }
        catch (Exception ex)
        {
            this.Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }


    }
    /// <summary>
    /// Clears every control value and resets the flag, so a save after clearing inserts instead of
    /// updating.
    /// </summary>
    private void ClearControl()
    {
        clsCommon.ClearControlValue((Control)this);
        this.Session.Add("blnStatusFlag", "false");
    }
    protected void cmdAddNew_Click(object sender, EventArgs e)
    {
        ClearControl();
    }
    protected void cmdSave_Click(object sender, EventArgs e)
    {
        try
        {
            string strMess = "";

            // The system connection is used only for this write. The catch restores the default
            // connection as well, so a failed save does not leave the connection switched.
            clsDB.sConnection = Framework.Com.Config.ConnectionString_SYS;
            // Session["blnStatusFlag"] must exist; if it is missing, ToString throws and the user
            // goes to the error page. Both branches send Session["GlbUser"] as @UserID.
            if (Session["blnStatusFlag"].ToString() == "true")
            {
                strMess = clsDB.sImpactDB(this.Page, "Update", "spfrmSYS_MenuLevel2"
                    , "@UserID", Session["GlbUser"].ToString(), PageUserID);
            }
            else
            {
                strMess = clsDB.sImpactDB(this.Page,
                        "Save",
                        "spfrmSYS_MenuLevel2"
                        , "@UserID", Session["GlbUser"].ToString(),PageUserID);

            }
            // Restored before the grid reloads, so the read uses the default connection.
            clsDB.sConnection = Framework.Com.Config.ConnectionString;

            // The parent is read for the reload before ClearControl runs. ClearControl also resets
            // the flag, so the next save inserts.
            Load_dtgGrid(cboParent.SelectedValue);
            ClearControl();
            // The message returned by sImpactDB is shown on the page as it is, whether it is empty
            // or not.
            lblError.Text = strMess;
        }
        catch (Exception ex)
        {
            clsDB.sConnection = Framework.Com.Config.ConnectionString;
            this.Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    protected void cmdDelete_Click(object sender, EventArgs e)
    {


        try
        {
            CheckBox chkSelect = new CheckBox();
            string strID = "";
            int index;
            string strMess;
            clsDB.sConnection = Framework.Com.Config.ConnectionString_SYS;
            // Rows are deleted one by one. The first error message or exception restores the
            // default connection and redirects to the error page, so later checked rows are not deleted.
            for (index = 0; index < dtgList.Items.Count; index++)
            {
                strMess = "";
                chkSelect = (CheckBox)dtgList.Items[index].FindControl("chkDelete");
                if (chkSelect.Checked)
                {
                    try
                    {
                        strID = dtgList.Items[index].Cells[0].Text.ToString().Trim();
                        strMess = clsDB.sImpactDB("Delete", "spfrmSYS_MenuLevel2", "@MenuID", strID, PageUserID);
                        if (strMess != "")
                        {
                            clsDB.sConnection = Framework.Com.Config.ConnectionString;
                            this.Session["msgError"] = strMess;
                            // Redirect with false does not abort the thread. CompleteRequest skips
                            // the rest of the pipeline, and return leaves the loop at once.
                            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx", false);
                            Context.ApplicationInstance.CompleteRequest();
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        clsDB.sConnection = Framework.Com.Config.ConnectionString;
                        this.Session["msgError"] = ex.Message.ToString();
                        Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx", false);
                        Context.ApplicationInstance.CompleteRequest();
                        return;
                    }

                }

            }
            // Reached only when every checked row was deleted with an empty message.
            clsDB.sConnection = Framework.Com.Config.ConnectionString;
            Load_dtgGrid(cboParent.SelectedValue);
        }
        catch (Exception ex)
        {
            clsDB.sConnection = Framework.Com.Config.ConnectionString;
            this.Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");

        }
    }

    protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        try
        {

            // Load_dtgGrid binds once. The new index is then set and the grid is bound again to
            // show that page.
            Load_dtgGrid(cboParent.SelectedValue);
            dtgList.CurrentPageIndex = e.NewPageIndex;
            dtgList.DataBind();
        }
        catch (Exception ex)
        {
            this.Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }

    }


    protected void cboParent_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // Changing the parent reloads the grid for the new parent value.
            Load_dtgGrid(cboParent.SelectedValue);
        }
        catch (Exception ex)
        {
            this.Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
}
