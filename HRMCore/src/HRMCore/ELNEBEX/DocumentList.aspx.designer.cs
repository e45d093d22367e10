namespace HRMCore.ELNEBEX
{
    public partial class DocumentList
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentID;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentCode;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentName;
        protected global::System.Web.UI.WebControls.DropDownList cboDocTypeID;
        protected global::System.Web.UI.WebControls.DropDownList cboDocDomainID;
        protected global::System.Web.UI.WebControls.TextBox txtBriefInfo;
        protected global::System.Web.UI.WebControls.TextBox txtAuthor;
        protected global::System.Web.UI.WebControls.TextBox txtLink;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::AjaxControlToolkit.CascadingDropDown ccd1;
        protected global::AjaxControlToolkit.CascadingDropDown ccd2;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnReset;
        protected global::System.Web.UI.WebControls.Button btnMailTo;
        protected global::HRMCore.Include.ColumnList ColumnList1;
        protected global::System.Web.UI.WebControls.DataGrid dtgList;
    }
}
