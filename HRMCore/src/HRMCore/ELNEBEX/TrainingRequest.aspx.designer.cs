namespace HRMCore.ELNEBEX
{
    public partial class TrainingRequest
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.TextBox txtRequestID;
        protected global::System.Web.UI.WebControls.HiddenField txtDeptID;
        protected global::System.Web.UI.WebControls.HiddenField txtEmpListID;
        protected global::System.Web.UI.WebControls.HiddenField txtEmpListCode;
        protected global::System.Web.UI.WebControls.HiddenField txtEmpListName;
        protected global::System.Web.UI.WebControls.HiddenField txtEmpListJobTitle;
        protected global::System.Web.UI.WebControls.HiddenField txtEmpListDept;
        protected global::System.Web.UI.WebControls.Label lblEmployeeMaster;
        protected global::System.Web.UI.WebControls.Label lblFullName;
        protected global::System.Web.UI.WebControls.Label lblCompanyName;
        protected global::System.Web.UI.WebControls.Label lblDeptName;
        protected global::System.Web.UI.WebControls.TextBox txtYear;
        protected global::System.Web.UI.WebControls.RadioButton optFromCourse;
        protected global::System.Web.UI.WebControls.RadioButton optOtherCourse;
        protected global::System.Web.UI.WebControls.Panel pnlStandardCourse;
        protected global::System.Web.UI.WebControls.DropDownList cboCourseType;
        protected global::System.Web.UI.WebControls.DropDownList cboCourse;
        protected global::System.Web.UI.WebControls.Panel pnlOtherCourse;
        protected global::System.Web.UI.WebControls.TextBox txtCourseName;
        protected global::System.Web.UI.WebControls.TextBox txtReason;
        protected global::System.Web.UI.WebControls.RadioButton optIndividual;
        protected global::System.Web.UI.WebControls.RadioButton optTeam;
        protected global::System.Web.UI.WebControls.CheckBox chkMailNotify;
        protected global::System.Web.UI.WebControls.Panel pnlEmp;
        protected global::System.Web.UI.HtmlControls.HtmlTable TableEmp;
        protected global::System.Web.UI.WebControls.DataGrid dgrEmp;
        protected global::System.Web.UI.WebControls.Button btnAddEmpBack;
        protected global::System.Web.UI.WebControls.Button btnAddEmp;
        protected global::System.Web.UI.WebControls.Button btnDeleteEmp;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected global::System.Web.UI.WebControls.Button btnReset;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
