public partial class MasterPageHRP
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lblAccount;
    protected global::System.Web.UI.WebControls.ImageButton btn;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor ChangePass;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor logout;
    protected global::HRMCore.Menu.TopMenu TopMenu1;
    protected global::HRMCore.Include.Table1_top Table1_top1;
    protected global::HRMCore.Include.HeaderText_top HeaderText_top1;
    protected global::System.Web.UI.WebControls.Label lblTitle;
    protected global::HRMCore.Include.HeaderText_bottom HeaderText_bottom1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.ContentPlaceHolder CPH;
    protected global::AjaxControlToolkit.ModalPopupExtender mdlPopup;
    protected global::System.Web.UI.WebControls.Panel pnlPopup;
    protected global::HRMCore.Include.Table1_bottom Table1_bottom1;
    protected global::System.Web.UI.WebControls.Label lblFooter;
}
