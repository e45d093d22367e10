#region Using Directive

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using HRMCore.Com;
using Framework.Con;
using Framework.Com;
using Framework.Lib;
using Mscc.Security;
using Framework.Class;

#endregion

public partial class SELNERIO_Menu1 : PageCom
{
    #region Defind Control
    /// <summary>
    /// PageLinks control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::Framework.Controls.PageLinks PageLinks;

    /// <summary>
    /// Label1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label1;

    /// <summary>
    /// lblError control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblError;

    /// <summary>
    /// Label7 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label7;

    /// <summary>
    /// txtMenuID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtMenuID;

    /// <summary>
    /// cmdSearch control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button cmdSearch;

    /// <summary>
    /// Label5 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label5;

    /// <summary>
    /// cboModuleID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList cboModuleID;

    /// <summary>
    /// Requiredfieldvalidator8 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator8;

    /// <summary>
    /// ccd1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::AjaxControlToolkit.CascadingDropDown ccd1;

    /// <summary>
    /// Label2 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label2;

    /// <summary>
    /// txtFunctionNameV control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtFunctionNameV;

    /// <summary>
    /// Requiredfieldvalidator1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;

    /// <summary>
    /// Label8 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label8;

    /// <summary>
    /// txtFunctionNameE control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtFunctionNameE;

    /// <summary>
    /// Requiredfieldvalidator2 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;

    /// <summary>
    /// Label4 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label4;

    /// <summary>
    /// txtNavigateUrl control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtNavigateUrl;

    /// <summary>
    /// Label3 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label3;

    /// <summary>
    /// txtRank control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtRank;

    /// <summary>
    /// FilteredTextBoxExtender1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;

    /// <summary>
    /// Label6 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label6;

    /// <summary>
    /// chkDisplay control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.CheckBox chkDisplay;

    /// <summary>
    /// cmdAddNew control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button cmdAddNew;

    /// <summary>
    /// cmdSave control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button cmdSave;

    /// <summary>
    /// cmdDelete control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button cmdDelete;

    /// <summary>
    /// dtgList control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DataGrid dtgList;
    #endregion

    #region Event handler
    /// <summary>
    /// With an ID in the request, the page opens that menu entry for update and sets the session
    /// flag to "true"; otherwise it lists all entries in new mode. The flag is stored in the
    /// session, so it is shared by every open tab of the same session.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!IsPostBack)
        {
            //Page Links
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "ListUser.aspx");
            PageLinks.AddLink(PagePageName, "");

            // ClearControl sets the flag to "false". It runs before the ID check so that the
            // branch below gets the final say.
            ClearControl();

            if (Request.Params["ID"] != null)
            {
                ViewState["blnStatusFlag"] = "true";
                LoadData(Request.Params["ID"]);
            }
            else
            {
                ViewState["blnStatusFlag"] = "false";
                Load_dtgGrid("");
            }
        }

        // This is reattached on every request because the delete button must show the confirm
        // dialog after each postback too.
        cmdDelete.Attributes["OnClick"] = "return confirm('Would you like to delete checked?');";

    }



    /// <summary>
    /// Fills the form from the first row of the lookup. An unknown ID gives an empty table, and
    /// dt.Rows[0] then throws into the catch, which logs the error and redirects. Display must
    /// parse as a Boolean string, otherwise Convert throws.
    /// </summary>
    private void LoadData(string strID)
    {
        try
        {
            using (DataTable dt = Framework.Class.clsModuleMenu.GetMenu1ID(strID))
            {
                DataRow dr = dt.Rows[0];
                txtMenuID.Text = strID;
                // The module is set on the cascading extender rather than on the drop-down, so
                // that the client-side cascade selects it once the list loads.
                ccd1.SelectedValue = dr["ModuleID"].ToString();
                txtFunctionNameV.Text = dr["FunctionNameV"].ToString();
                txtFunctionNameE.Text = dr["FunctionNameE"].ToString();
                txtNavigateUrl.Text = dr["NavigateUrl"].ToString();
                txtRank.Text = dr["Rank"].ToString();
                chkDisplay.Checked = Convert.ToBoolean(dr["Display"].ToString());
                Load_dtgGrid(dr["ModuleID"].ToString());
            }
        }
        catch (Exception Exce)
        {
            Session["msgError"] = Exce.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, Exce);
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    #endregion

    #region Bind Datagrid
    /// <summary>
    /// An empty ModuleID is passed through as is. The first load without an ID calls this with "".
    /// </summary>
    private void Load_dtgGrid(string ModuleID)
    {
        try
        {
            dtgList.DataSource = Framework.Class.clsModuleMenu.GetAllMenuLevel1(ModuleID);
            dtgList.DataBind();
        }
        catch (Exception Exce)
        {
            Session["msgError"] = Exce.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, Exce);
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    #endregion

    #region Custom Function

    /// <summary>
    /// The flag is reset to "false" together with the controls, so a save after Add New or after a
    /// completed save inserts a new entry instead of updating.
    /// </summary>
    private void ClearControl()
    {
        Framework.Com.clsCommon.ClearControlValue(this);
        ViewState["blnStatusFlag"] = "false";
    }

    #endregion

    protected void cmdAddNew_Click(object sender, EventArgs e)
    {
        ClearControl();
    }

    protected void cmdSave_Click(object sender, EventArgs e)
    {
        try
        {
            Framework.Com.clsDB.sConnection = Config.ConnectionString_SYS;
            string Result = "";

            // ViewState["blnStatusFlag"] is set on every first load, so each open page keeps its own.
            if (ViewState["blnStatusFlag"].ToString() == "true")
            {
                Result = Framework.Com.clsDB.sImpactDB(this.Page, "Update", 
                        "spfrmSYS_MenuLevel1", "@UserID", this.Session["GlbUser"].ToString() , base.PageUserID);
            }
            else
            {

                Result = Framework.Com.clsDB.sImpactDB(this.Page, "Save", 
                    "spfrmSYS_MenuLevel1", "@UserID", this.Session["GlbUser"].ToString() , base.PageUserID);
            }


            Load_dtgGrid(cboModuleID.SelectedValue);
            Framework.Com.clsDB.sConnection = Config.ConnectionString;
            ClearControl();

            lblError.Text = Result;
        }
        catch (Exception exce)
        {
            Session["msgError"] = exce.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, exce);
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    /// <summary>
    /// Deletes each checked row on the page one by one, using the menu ID in cell 0. Any failure
    /// redirects, and rows deleted before it stay deleted. That Redirect throws no abort, so the
    /// procedure's message is what the error page shows.
    /// </summary>
    protected void cmdDelete_Click(object sender, EventArgs e)
    {
        try
        {
            CheckBox chk = new CheckBox();
            Framework.Com.clsDB.sConnection = Config.ConnectionString_SYS;

            string MenuID = "";
            for (int i = 0; i < dtgList.Items.Count; i++)
            {
                string result = "";
                chk = (CheckBox)dtgList.Items[i].FindControl("chkDelete");
                if (chk.Checked == true)
                {
                    try
                    {
                        MenuID = dtgList.Items[i].Cells[0].Text.ToString().Trim();
                        result = Framework.Com.clsDB.sImpactDB("Delete", "spfrmSYS_MenuLevel1", "@MenuID", MenuID , base.PageUserID);
                        if (result != "")
                        {
                            Session["msgError"] = result;
                            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx", false);
                            return;
                        }
                    }
                    catch (Exception exce)
                    {
                        Session["msgError"] = exce.Message.ToString();
                        Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                    }
                }
            }
            Load_dtgGrid(cboModuleID.SelectedValue);

            Framework.Com.clsDB.sConnection = Config.ConnectionString;
        }
        catch (Exception Exce)
        {
            Framework.Com.clsDB.sConnection = Config.ConnectionString;
            Session["msgError"] = Exce.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, Exce);
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    /// <summary>
    /// The list is reloaded from the database, the new page index is set, and it is bound a second
    /// time so that index takes effect.
    /// </summary>
    protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        try
        {
            Load_dtgGrid(cboModuleID.SelectedValue);
            dtgList.CurrentPageIndex = e.NewPageIndex;
            dtgList.DataBind();
        }
        catch (Exception Exce)
        {
            Session["msgError"] = Exce.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, Exce);
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    protected void cboModuleID_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            Load_dtgGrid(cboModuleID.SelectedValue);
        }
        catch (Exception Exce)
        {
            Session["msgError"] = Exce.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, Exce);
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
}
