public partial class MasterPageOLD
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lblAccount;
    protected global::System.Web.UI.WebControls.ImageButton btn;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor logout;
    protected global::HRMCore.Include.TopMenu2 TopMenu2;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.ContentPlaceHolder CPH;
    protected global::AjaxControlToolkit.ModalPopupExtender mdlPopup;
    protected global::System.Web.UI.WebControls.Panel pnlPopup;
    protected global::Framework.Controls.Footer Footer1;
    protected global::System.Web.UI.WebControls.Panel PNLSystem;
    protected global::System.Web.UI.WebControls.Panel CollapseHeader;
    protected global::System.Web.UI.WebControls.Label lblShowDetails;
    protected global::System.Web.UI.WebControls.Panel Panel2;
    protected global::System.Web.UI.WebControls.Button cmdSaveLang;
    protected global::System.Web.UI.WebControls.LinkButton btnEditLang;
    protected global::System.Web.UI.WebControls.LinkButton btnMessLang;
    protected global::System.Web.UI.WebControls.LinkButton btnGenClass;
    protected global::AjaxControlToolkit.CollapsiblePanelExtender cpe1;
}
