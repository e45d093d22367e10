namespace HRMCore.MTools
{
    public partial class ToolCaption
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.LinkButton btnBack;
        protected global::System.Web.UI.WebControls.DataGrid dtgDish;
        protected global::System.Web.UI.WebControls.Button cmdDeleteAll;
    }
}
