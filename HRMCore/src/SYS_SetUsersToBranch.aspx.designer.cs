public partial class MSYS_SetUsersToBranch
{
    protected global::System.Web.UI.WebControls.TextBox txtRowth;
    protected global::System.Web.UI.WebControls.TextBox txtBranchID;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.DataGrid dgBranch;
    protected global::System.Web.UI.WebControls.DataGrid dgUser;
    protected global::System.Web.UI.WebControls.HyperLink HyperLink2;
    protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
    protected global::System.Web.UI.WebControls.LinkButton BtnUpdate;
}
