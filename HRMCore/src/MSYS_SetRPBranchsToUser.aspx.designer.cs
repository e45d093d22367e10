public partial class MSYS_SetRPBranchsToUser
{
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.DataGrid dgUser;
    protected global::System.Web.UI.WebControls.HyperLink HPLSelectUser;
    protected global::System.Web.UI.WebControls.CheckBox CbSelectAll;
    protected global::System.Web.UI.WebControls.LinkButton BtnUpdate;
    protected global::System.Web.UI.WebControls.TextBox txtUserID;
    protected global::System.Web.UI.WebControls.TextBox txtRowth;
}
