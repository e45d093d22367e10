namespace HRMCore.ELNEBEX
{
    public partial class RequestRemindPopup
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.WebControls.TextBox txtYear;
        protected global::System.Web.UI.WebControls.TextBox txtCompanyName;
        protected global::System.Web.UI.WebControls.TextBox txtDeptName;
        protected global::System.Web.UI.WebControls.TextBox txtCourseName;
        protected global::System.Web.UI.WebControls.TextBox txtStatus;
        protected global::System.Web.UI.WebControls.TextBox txtEmployeeCode;
        protected global::System.Web.UI.WebControls.TextBox txtFullName;
        protected global::System.Web.UI.WebControls.Label lblMailTo;
        protected global::System.Web.UI.WebControls.DropDownList cboLineManager;
        protected global::System.Web.UI.WebControls.DropDownList cboTraining;
        protected global::System.Web.UI.WebControls.TextBox txtStaff;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnSendMail;
        protected global::System.Web.UI.WebControls.Button btnClose;
    }
}
