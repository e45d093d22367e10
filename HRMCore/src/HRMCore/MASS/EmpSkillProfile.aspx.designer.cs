namespace HRMCore.MASS
{
    public partial class EmpSkillProfile
    {
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.TextBox txtEmp;
        protected global::System.Web.UI.WebControls.DropDownList cboYear;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.DropDownList cboNo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.DropDownList cboEmpList;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.Label lblCompany;
        protected global::System.Web.UI.WebControls.Label lblDepartment;
        protected global::System.Web.UI.WebControls.Label lblSection;
        protected global::System.Web.UI.WebControls.DropDownList cboSkillA;
        protected global::System.Web.UI.WebControls.DropDownList cboSkillB;
        protected global::System.Web.UI.WebControls.DropDownList cboSkillC;
        protected global::System.Web.UI.WebControls.DropDownList cboSkillD;
        protected global::System.Web.UI.WebControls.DropDownList cboAreaID;
        protected global::System.Web.UI.WebControls.TextBox txtGap;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender4;
        protected global::System.Web.UI.WebControls.TextBox txtStart;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected global::System.Web.UI.WebControls.TextBox txtCurrect;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender2;
        protected global::System.Web.UI.WebControls.TextBox txtTarget;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender3;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.ValidationSummary valErrorSum;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::AjaxControlToolkit.CascadingDropDown ccdYear;
        protected global::AjaxControlToolkit.CascadingDropDown ccdNo;
        protected global::AjaxControlToolkit.CascadingDropDown ccdSkillA;
        protected global::AjaxControlToolkit.CascadingDropDown ccdSkillB;
        protected global::AjaxControlToolkit.CascadingDropDown ccdSkillC;
        protected global::AjaxControlToolkit.CascadingDropDown ccdSkillD;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnReset;
        protected global::HRMCore.Include.ColumnList ColumnList1;
        protected global::System.Web.UI.WebControls.DataGrid dtgList;
        protected global::System.Web.UI.WebControls.Button cmdSave;
        protected global::System.Web.UI.WebControls.Button cmdComplete;
        protected global::System.Web.UI.WebControls.TextBox txtSelectCurrent;
        protected global::System.Web.UI.WebControls.Literal ltlAlert;
    }
}
