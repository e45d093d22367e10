public partial class MHR_List
{
    protected global::Framework.Controls.PageLinks PageLinks;
    protected global::System.Web.UI.WebControls.Label lblErr;
    protected global::Include_ucEmpSearch UcEmpSearch1;
    protected global::System.Web.UI.WebControls.Button cmdSearch;
    protected global::System.Web.UI.WebControls.Button cmdAdd;
    protected global::System.Web.UI.WebControls.DataGrid dtgList;
}
