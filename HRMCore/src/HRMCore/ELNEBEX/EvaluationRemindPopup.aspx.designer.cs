namespace HRMCore.ELNEBEX
{
    public partial class EvaluationRemindPopup
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.WebControls.TextBox txtYear;
        protected global::System.Web.UI.WebControls.TextBox txtCompanyName;
        protected global::System.Web.UI.WebControls.TextBox txtDeptName;
        protected global::System.Web.UI.WebControls.TextBox txtCourseName;
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        protected global::System.Web.UI.WebControls.TextBox txtToDate;
        protected global::System.Web.UI.WebControls.TextBox txtCourseDesc;
        protected global::System.Web.UI.WebControls.TextBox txtEmployeeCode;
        protected global::System.Web.UI.WebControls.TextBox txtFullName;
        protected global::System.Web.UI.WebControls.DropDownList cboRemindTo;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnSendMail;
        protected global::System.Web.UI.WebControls.Button btnClose;
    }
}
