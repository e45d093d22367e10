namespace HRMCore.SOLRALOR
{
    public partial class rptEmpSkillprofile2
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator7;
        protected global::System.Web.UI.WebControls.DropDownList cboYear;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.DropDownList cboNo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList cboSkillA;
        protected global::System.Web.UI.WebControls.DropDownList cboSkillB;
        protected global::System.Web.UI.WebControls.DropDownList cboSkillC;
        protected global::System.Web.UI.WebControls.DropDownList cboSkillD;
        protected global::System.Web.UI.WebControls.TextBox txtEmpID;
        protected global::System.Web.UI.WebControls.TextBox txtEmpName;
        protected global::System.Web.UI.WebControls.DropDownList cboCompanyID;
        protected global::System.Web.UI.WebControls.DropDownList cboDeptID;
        protected global::System.Web.UI.WebControls.DropDownList cboSectionID;
        protected global::System.Web.UI.WebControls.DropDownList cboAreaID;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.ValidationSummary valErrorSum;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::System.Web.UI.WebControls.Button btnExport;
        protected global::AjaxControlToolkit.CascadingDropDown ccdYear;
        protected global::AjaxControlToolkit.CascadingDropDown ccdNo;
        protected global::AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdSectionID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdAreaID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdSkillA;
        protected global::AjaxControlToolkit.CascadingDropDown ccdSkillB;
        protected global::AjaxControlToolkit.CascadingDropDown ccdSkillC;
        protected global::AjaxControlToolkit.CascadingDropDown ccdSkillD;
    }
}
