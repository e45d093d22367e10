public partial class Login
{
    protected global::HRMCore.Include.TableField_top TableField_top1;
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.WebControls.RadioButton rdDomain;
    protected global::System.Web.UI.WebControls.RadioButton rdLocal;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.TextBox txtPassword;
    protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
    protected global::System.Web.UI.WebControls.Button btnLogin;
    protected global::System.Web.UI.WebControls.Button btnReset;
}
