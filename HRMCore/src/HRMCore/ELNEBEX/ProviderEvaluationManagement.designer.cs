namespace HRMCore.ELNEBEX
{
    public partial class ProviderEvaluationManagement
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.TextBox ID;
        protected global::System.Web.UI.WebControls.TextBox txtProviderCode;
        protected global::System.Web.UI.WebControls.TextBox txtProviderName;
        protected global::System.Web.UI.WebControls.TextBox txtMarkFrom;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        protected global::System.Web.UI.WebControls.TextBox txtMarkTo;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.ValidationSummary valErrorSum;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender ftbFrom;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender ftbTo;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnReset;
        protected global::HRMCore.Include.ColumnList ColumnList1;
        protected global::System.Web.UI.WebControls.DataGrid dtgList;
        protected global::System.Web.UI.WebControls.Button btnAddNew;
        protected global::System.Web.UI.WebControls.Button btnDelete;
    }
}
