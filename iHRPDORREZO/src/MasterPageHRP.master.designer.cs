public partial class MasterPageHRP
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.ImageButton btn;
    protected global::System.Web.UI.WebControls.Label lblAccount;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor logout;
    protected global::HRMCore.Include.TopMenu2 TopMenu2;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.ContentPlaceHolder CPH;
}
