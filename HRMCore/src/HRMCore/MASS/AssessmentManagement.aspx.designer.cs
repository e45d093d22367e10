namespace HRMCore.MASS
{
    public partial class AssessmentManagement
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.TextBox txtAssID;
        protected global::System.Web.UI.WebControls.DropDownList cboYear;
        protected global::System.Web.UI.WebControls.DropDownList cboNo;
        protected global::System.Web.UI.WebControls.TextBox txtDate;
        protected global::AjaxControlToolkit.MaskedEditExtender MaskedEditExtender5;
        protected global::AjaxControlToolkit.MaskedEditValidator MaskedEditValidator5;
        protected global::AjaxControlToolkit.CalendarExtender cldDate;
        protected global::System.Web.UI.WebControls.DropDownList cboCompanyID;
        protected global::System.Web.UI.WebControls.DropDownList cboDeptID;
        protected global::System.Web.UI.WebControls.DropDownList cboStatus;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.ValidationSummary valErrorSum;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::AjaxControlToolkit.CascadingDropDown ccd1;
        protected global::AjaxControlToolkit.CascadingDropDown ccd2;
        protected global::AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdStatus;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnReset;
        protected global::System.Web.UI.WebControls.Button btnReview;
        protected global::System.Web.UI.WebControls.Button btnAddNew;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.Button btnExport;
        protected global::System.Web.UI.WebControls.DataGrid dtgList;
    }
}
