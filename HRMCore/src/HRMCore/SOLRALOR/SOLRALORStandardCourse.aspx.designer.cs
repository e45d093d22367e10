namespace HRMCore.SOLRALOR
{
    public partial class StandardCourse
    {
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
        protected global::System.Web.UI.WebControls.DropDownList cboCompanyID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.DropDownList cboCourseTypeID;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.ValidationSummary valErrorSum;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Button cmdExport;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::AjaxControlToolkit.CascadingDropDown ccdCompanyID;
    }
}
