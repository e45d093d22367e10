namespace HRMCore.MASS
{
    public partial class EmpSkillProfile_Online
    {
        protected HRMCore.Include.TableField_top TableField_top1;
        protected System.Web.UI.WebControls.HiddenField HiddenField1;
        protected System.Web.UI.WebControls.TextBox txtEmp;
        protected System.Web.UI.WebControls.DropDownList cboYear;
        protected System.Web.UI.WebControls.DropDownList cboNo;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.DropDownList cboEmpList;
        protected System.Web.UI.WebControls.Label lblYear;
        protected System.Web.UI.WebControls.Label lblNo;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label lblFullName;
        protected System.Web.UI.WebControls.Label lblCompany;
        protected System.Web.UI.WebControls.Label lblDepartment;
        protected System.Web.UI.WebControls.Label lblSection;
        protected System.Web.UI.WebControls.DropDownList cboAreaID;
        protected System.Web.UI.WebControls.DropDownList cboSkill;
        protected System.Web.UI.WebControls.TextBox txtGap;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender4;
        protected System.Web.UI.WebControls.TextBox txtStart;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected System.Web.UI.WebControls.TextBox txtCurrect;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender2;
        protected System.Web.UI.WebControls.TextBox txtTarget;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender3;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.ValidationSummary valErrorSum;
        protected System.Web.UI.WebControls.Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected AjaxControlToolkit.CascadingDropDown ccdYear;
        protected AjaxControlToolkit.CascadingDropDown ccdNo;
        protected AjaxControlToolkit.CascadingDropDown ccdSkill;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnReset;
        protected System.Web.UI.WebControls.DataGrid dtgList;
        protected System.Web.UI.WebControls.Button cmdSave;
        protected System.Web.UI.WebControls.TextBox txtSelectCurrent;
        protected System.Web.UI.WebControls.Literal ltlAlert;
    }
}
