public partial class MSYS_SetUserToGoup
{
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.DataGrid dgGroup;
    protected global::System.Web.UI.WebControls.DataGrid dgUser;
    protected global::System.Web.UI.WebControls.HyperLink HyperLink2;
    protected global::System.Web.UI.WebControls.LinkButton BtnDel;
    protected global::System.Web.UI.WebControls.Label lblResponse;
    protected global::System.Web.UI.WebControls.TextBox txtGroupID;
}
