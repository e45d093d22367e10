namespace iHRP_DORREZO.ELNEBEX
{
    public partial class TrainingRequestManagement
    {
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.DropDownList cboCompanyID;
        protected global::System.Web.UI.WebControls.DropDownList cboDeptID;
        protected global::System.Web.UI.WebControls.Label lblCompanyName;
        protected global::System.Web.UI.WebControls.Label lblDeptName;
        protected global::System.Web.UI.WebControls.TextBox txtEmployeeCode;
        protected global::System.Web.UI.WebControls.TextBox txtFullName;
        protected global::System.Web.UI.WebControls.Label lblEmployeeCode;
        protected global::System.Web.UI.WebControls.Label lblFullName;
        protected global::System.Web.UI.WebControls.TextBox txtYear;
        protected global::System.Web.UI.WebControls.TextBox txtCourseName;
        protected global::System.Web.UI.WebControls.DropDownList cboStatus;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnReset;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::ComponentArt.Web.UI.Grid grdList;
        protected global::ComponentArt.Web.UI.ClientTemplate GroupHeadingTemplate;
        protected global::ComponentArt.Web.UI.ClientTemplate LoadingFeedbackTemplate;
        protected global::ComponentArt.Web.UI.ClientTemplate SliderTemplate;
        protected global::System.Web.UI.WebControls.Literal ltlAlert;
        protected global::AjaxControlToolkit.CascadingDropDown ccd1;
        protected global::AjaxControlToolkit.CascadingDropDown ccd2;
    }
}
