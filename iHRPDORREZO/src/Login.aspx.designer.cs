public partial class Login
{
    protected HRMCore.Include.TableField_top TableField_top1;
    protected System.Web.UI.WebControls.Label lblError;
    protected System.Web.UI.WebControls.RadioButton rdDomain;
    protected System.Web.UI.WebControls.RadioButton rdLocal;
    protected System.Web.UI.WebControls.TextBox txtUserName;
    protected System.Web.UI.WebControls.TextBox txtPassword;
    protected HRMCore.Include.TableField_bottom TableField_bottom1;
    protected System.Web.UI.WebControls.Button btnLogin;
    protected System.Web.UI.WebControls.Button btnReset;
}
