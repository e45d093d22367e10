namespace HRMCore.SOLRALOR
{
    public partial class Budgetcontrol
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.DropDownList cboCompanyID;
        protected global::System.Web.UI.WebControls.DropDownList cboDeptID;
        protected global::System.Web.UI.WebControls.DropDownList cboYear;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::AjaxControlToolkit.CascadingDropDown ccdCompany;
        protected global::AjaxControlToolkit.CascadingDropDown ccdYear;
        protected global::AjaxControlToolkit.CascadingDropDown ccdDept;
        protected global::System.Web.UI.WebControls.ValidationSummary valErrorSum;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator ReqTitle;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator reqCompany;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator reqYear;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnExport;
        protected global::System.Web.UI.WebControls.DataGrid dgrList;
    }
}
