public partial class MasterPagePopup
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::HRMCore.Include.Table1_top Table1_top1;
    protected global::HRMCore.Include.HeaderText_top HeaderText_top1;
    protected global::System.Web.UI.WebControls.Label lblTitle;
    protected global::HRMCore.Include.HeaderText_bottom HeaderText_bottom1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.ContentPlaceHolder CPH;
    protected global::HRMCore.Include.Table1_bottom Table1_bottom1;
}
