namespace HRMCore.ELNEBEX
{
    public partial class TrainingRequestHistory
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.TextBox txtRequestID;
        protected global::System.Web.UI.WebControls.HiddenField txtDeptID;
        protected global::System.Web.UI.WebControls.Label lblEmployeeMaster;
        protected global::System.Web.UI.WebControls.Label lblFullName;
        protected global::System.Web.UI.WebControls.Label lblCompanyName;
        protected global::System.Web.UI.WebControls.Label lblDeptName;
        protected global::System.Web.UI.WebControls.Label lblYear;
        protected global::System.Web.UI.WebControls.Label lblCourse;
        protected global::System.Web.UI.WebControls.Label lblCourseType;
        protected global::System.Web.UI.WebControls.Label lblCourseName;
        protected global::System.Web.UI.WebControls.Label lblReason;
        protected global::System.Web.UI.WebControls.Label lblPart;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.Button btnDeleteAll;
        protected global::System.Web.UI.WebControls.Button btnClose;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.DataGrid dtgList;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.DataGrid dtgListNext;
    }
}
