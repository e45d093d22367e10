/*
 * Shared layout for the HR pages. Every request records the application path in strApp. On first
 * load it picks Vietnamese or English text for the logout prompt and greeting from Config.LangID.
 * It shows the logout link only when Session["GlbUser"] is set and asks PNL whether to show the
 * system panel. The panel's buttons turn the current request path into a key with PNL.sPathFile
 * and either open a tool page under App_Domain with it or save language data for the page.
 */
using System;
using System.Web;

public class MasterPage : System.Web.UI.MasterPage
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.WebControls.ContentPlaceHolder head;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.ImageButton btn;
    protected System.Web.UI.WebControls.Label lblAccount;
    protected System.Web.UI.HtmlControls.HtmlAnchor logout;
    protected HRMCore.Include.TopMenu2 TopMenu2;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.ContentPlaceHolder CPH;
    protected AjaxControlToolkit.ModalPopupExtender mdlPopup;
    protected System.Web.UI.WebControls.Panel pnlPopup;
    protected Framework.Controls.Footer Footer1;
    protected System.Web.UI.WebControls.Panel PNLSystem;
    protected System.Web.UI.WebControls.Panel CollapseHeader;
    protected System.Web.UI.WebControls.Label lblShowDetails;
    protected System.Web.UI.WebControls.Panel Panel2;
    protected System.Web.UI.WebControls.Button cmdSaveLang;
    protected System.Web.UI.WebControls.LinkButton btnEditLang;
    protected System.Web.UI.WebControls.LinkButton btnMessLang;
    protected System.Web.UI.WebControls.LinkButton btnGenClass;
    protected AjaxControlToolkit.CollapsiblePanelExtender cpe1;

    /// <summary>
    /// One helper per master page instance, so each request gets its own. Every handler sets
    /// sFilePath from the request before calling sPathFile.
    /// </summary>
    private Framework.Class.PNLSystem PNL = new Framework.Class.PNLSystem();
    public string strApp = "";
    public string strLogout = "";

    protected void btnEditLang_Click(object sender, EventArgs e)
    {
        this.PNL.sFilePath = HttpContext.Current.Request.FilePath;
        string str = this.PNL.sPathFile();
        // The caption tool receives the page key as its ID query value.
        base.Response.Redirect(Framework.Com.Config.App_Domain + "/MTools/ToolCaption.aspx?ID=" + str);
    }

    protected void btnGenClass_Click(object sender, EventArgs e)
    {
        base.Response.Redirect(Framework.Com.Config.App_Domain + "/MTools/Gen_Class.aspx");
    }

    protected void btnMessLang_Click(object sender, EventArgs e)
    {
        this.PNL.sFilePath = HttpContext.Current.Request.FilePath;
        string str = this.PNL.sPathFile();
        base.Response.Redirect(Framework.Com.Config.App_Domain + "/MTools/ToolLanguages.aspx?ID=" + str);
    }

    protected void cmdSaveLang_Click(object sender, EventArgs e)
    {
        // cPage, sFilePath and sPath are all set before SaveLanguage runs. sPath is the key
        // computed from this request's path.
        this.PNL.cPage = this.Page;
        this.PNL.sFilePath = HttpContext.Current.Request.FilePath;
        string str = this.PNL.sPathFile();
        this.PNL.sPath = str;
        this.PNL.SaveLanguage();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Set on postbacks too, unlike the texts below, which are set only on first load.
        this.strApp = Framework.Com.clsCommon.GetMyApplicationPath();
        if (!this.Page.IsPostBack)
        {
            // Any LangID other than "VN" falls back to the English texts.
            if (Framework.Com.Config.LangID == "VN")
            {
                this.strLogout = "Bạn có chắc muốn thoát!?";
            }
            else
            {
                this.strLogout = "Do you want to logout!?";
            }
            if (this.Session["GlbUser"] != null)
            {
                if (Framework.Com.Config.LangID == "VN")
                {
                    this.lblAccount.Text = "Xin chào: " + this.Session["GlbUser"].ToString();
                }
                else
                {
                    this.lblAccount.Text = "Welcome: " + this.Session["GlbUser"].ToString();
                }
                // The logout link shows only when a user name is stored in the session.
                this.logout.Visible = true;
            }
            else
            {
                if (Framework.Com.Config.LangID == "VN")
                {
                    this.lblAccount.Text = "Xin chào: Khách";
                }
                else
                {
                    this.lblAccount.Text = "Welcome: User";
                }
                this.logout.Visible = false;
            }
            this.PNL.cPage = this.Page;
            // Uses the page assigned to PNL just above to decide whether the system panel shows.
            this.PNLSystem.Visible = this.PNL.checkedStatusPNL();
        }
    }
}
