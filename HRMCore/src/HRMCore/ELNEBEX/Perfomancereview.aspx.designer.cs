namespace HRMCore.ELNEBEX
{
    public partial class Perfomancereview
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.DropDownList cboYear;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.DropDownList cboNo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtDate;
        protected global::AjaxControlToolkit.MaskedEditExtender MaskedEditExtender5;
        protected global::AjaxControlToolkit.MaskedEditValidator MaskedEditValidator5;
        protected global::AjaxControlToolkit.CalendarExtender cldDate;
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
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnReset;
        protected global::HRMCore.Include.ColumnList ColumnList1;
        protected global::System.Web.UI.WebControls.DataGrid dtgList;
        protected global::System.Web.UI.WebControls.Button cmdBack;
        protected global::System.Web.UI.WebControls.Button cmdSave;
        protected global::System.Web.UI.WebControls.Button cmdMail;
        protected global::AjaxControlToolkit.CascadingDropDown ccdYear;
        protected global::AjaxControlToolkit.CascadingDropDown ccdNo;
        protected global::AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdSectionID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdAreaID;
        protected global::System.Web.UI.WebControls.Literal ltlAlert;
    }
}
