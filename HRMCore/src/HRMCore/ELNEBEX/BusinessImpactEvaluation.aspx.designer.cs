namespace HRMCore.ELNEBEX
{
    public partial class BusinessImpactEvaluation
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.TextBox txtBusImpEval_ID;
        protected global::System.Web.UI.WebControls.TextBox txtCourseDesc;
        protected global::System.Web.UI.WebControls.TextBox txtCourseName;
        protected global::System.Web.UI.WebControls.TextBox txtCompanyName;
        protected global::System.Web.UI.WebControls.TextBox txtDeptName;
        protected global::System.Web.UI.WebControls.TextBox txtCreateDate;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.DataGrid dgrList;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
