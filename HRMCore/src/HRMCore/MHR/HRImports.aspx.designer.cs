namespace HRMCore.MHR
{
    public partial class Imports
    {
        protected global::System.Web.UI.WebControls.Label lblErr;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trTypeImport;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.RadioButtonList optTypeImport;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile txtFile;
        protected global::System.Web.UI.WebControls.Button btnViewGrid;
        protected global::System.Web.UI.WebControls.Button btnSaveGrid;
        protected global::System.Web.UI.WebControls.Button btnTemplate;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.DataGrid grdList;
        protected global::System.Web.UI.WebControls.LinkButton btnImport;
        protected global::System.Web.UI.WebControls.Literal ltlAlert;
    }
}
