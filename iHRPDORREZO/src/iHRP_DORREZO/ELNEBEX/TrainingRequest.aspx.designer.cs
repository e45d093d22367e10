namespace iHRP_DORREZO.ELNEBEX
{
    public partial class TrainingRequest
    {
        protected Framework.Controls.PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected System.Web.UI.WebControls.TextBox txtRequestID;
        protected System.Web.UI.WebControls.Label lblEmployeeMaster;
        protected System.Web.UI.WebControls.Label lblFullName;
        protected System.Web.UI.WebControls.Label lblCompanyName;
        protected System.Web.UI.WebControls.Label lblDeptName;
        protected System.Web.UI.WebControls.TextBox txtYear;
        protected System.Web.UI.WebControls.RadioButton optFromCourse;
        protected System.Web.UI.WebControls.RadioButton optOtherCourse;
        protected System.Web.UI.WebControls.TextBox txtCourseName;
        protected System.Web.UI.WebControls.DropDownList cboCourse;
        protected System.Web.UI.WebControls.TextBox txtReason;
        protected System.Web.UI.WebControls.RadioButton optIndividual;
        protected System.Web.UI.WebControls.RadioButton optTeam;
        protected System.Web.UI.WebControls.CheckBox chkMailNotify;
        protected System.Web.UI.WebControls.DropDownList cboStatus;
        protected System.Web.UI.WebControls.Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnReset;
        protected System.Web.UI.WebControls.Button btnSave;
    }
}
