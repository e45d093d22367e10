namespace HRMCore.SOLRALOR
{
    public partial class Coverage
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
        protected global::System.Web.UI.WebControls.TextBox txtYear;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected global::System.Web.UI.WebControls.TextBox txtEmployeeCode;
        protected global::System.Web.UI.WebControls.TextBox txtFullName;
        protected global::System.Web.UI.WebControls.DropDownList cboCompanyID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.DropDownList cboDeptID;
        protected global::System.Web.UI.WebControls.DropDownList cboSectionID;
        protected global::System.Web.UI.WebControls.DropDownList cboAreaID;
        protected global::System.Web.UI.WebControls.DropDownList cboJobTitleID;
        protected global::System.Web.UI.WebControls.DropDownList cboJobLevelID;
        protected global::System.Web.UI.WebControls.DropDownList cboStatus;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.ValidationSummary valErrorSum;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::System.Web.UI.WebControls.Button btnExport;
        protected global::AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdSectionID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdAreaID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdJobTitle;
        protected global::AjaxControlToolkit.CascadingDropDown ccdJobLevel;
        protected global::AjaxControlToolkit.CascadingDropDown ccdStatus;
    }
}
