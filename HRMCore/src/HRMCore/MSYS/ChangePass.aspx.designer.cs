namespace HRMCore.MSYS
{
    public partial class ChangePass
    {
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label lblFullName;
        protected global::System.Web.UI.WebControls.Label lblUserName1;
        protected global::System.Web.UI.WebControls.Label lblUserName;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtOldPass;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trPass;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.TextBox txtPassword;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trPass1;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.TextBox txtComfirmPass;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.ValidationSummary valErrorSum;
        protected global::System.Web.UI.WebControls.CompareValidator ValOrder;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::System.Web.UI.WebControls.Button cmdSave;
    }
}
