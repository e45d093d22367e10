/*
 * Master page that greets the current user in Vietnamese or English and shows a logout link only
 * when a session user exists. It uses a PNLSystem helper to decide whether the language-tools
 * panel is visible. Its buttons pass the current request path to that helper to save captions, or
 * redirect to the caption, message and class-generation tools.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Com;
using Framework.Class;

public partial class MasterPageOLD : System.Web.UI.MasterPage
{
    public string strApp = "";
    /// <summary>
    /// Assigned only on the first load, so it stays empty on postbacks.
    /// </summary>
    public string strLogout = "";
    Framework.Class.PNLSystem PNL = new Framework.Class.PNLSystem();
    protected void Page_Load(object sender, EventArgs e)
    {
        strApp = Framework.Com.clsCommon.GetMyApplicationPath();
        if (!Page.IsPostBack)
        {
            // A LangID of VN picks the Vietnamese texts; any other value picks English.
            if (Config.LangID == "VN")
                strLogout = "Bạn có chắc muốn thoát!?";
            else
                strLogout = "Do you want to logout!?";
            if (Session["GlbUser"] != null)
            {
                if (Config.LangID == "VN")
                    lblAccount.Text = "Xin chào: " + Session["GlbUser"].ToString();
                else
                    lblAccount.Text = "Welcome: " + Session["GlbUser"].ToString();
                logout.Visible = true;
            }
            else
            {
                if (Config.LangID == "VN")
                    lblAccount.Text = "Xin chào: Khách";
                else
                    lblAccount.Text = "Welcome: User";
                logout.Visible = false;
            }
            PNL.cPage = this.Page;
            // The PNLSystem panel is shown or hidden by the helper's answer for this page.
            PNLSystem.Visible = PNL.checkedStatusPNL();
        }
    }
    protected void cmdSaveLang_Click(object sender, EventArgs e)
    {
        // The request file path is set before sPathFile is called, and that result is stored in
        // sPath before SaveLanguage runs.
        PNL.cPage = this.Page;
        PNL.sFilePath = HttpContext.Current.Request.FilePath;
        string strPathFile = PNL.sPathFile();
        PNL.sPath = strPathFile;
        PNL.SaveLanguage();
    }

    protected void btnEditLang_Click(object sender, EventArgs e)
    {
        PNL.sFilePath = HttpContext.Current.Request.FilePath;
        string strPathFile = PNL.sPathFile();
        // The derived path is passed as the ID query value to the caption tool; the message tool
        // below receives it the same way.
        Response.Redirect(Config.App_Domain + "/MTools/ToolCaption.aspx?ID=" + strPathFile);
    }
    protected void btnMessLang_Click(object sender, EventArgs e)
    {
        PNL.sFilePath = HttpContext.Current.Request.FilePath;
        string strPathFile = PNL.sPathFile();
        Response.Redirect(Config.App_Domain + "/MTools/ToolLanguages.aspx?ID=" + strPathFile);
    }

    protected void btnGenClass_Click(object sender, EventArgs e)
    {
        Response.Redirect(Config.App_Domain + "/MTools/Gen_Class.aspx");
    }

}
