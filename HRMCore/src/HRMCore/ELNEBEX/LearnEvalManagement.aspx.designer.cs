namespace HRMCore.ELNEBEX
{
    public partial class LearnEvalManagement
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtRowth;
        protected global::HRMCore.Include.TableField_top TableField_top2;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.TextBox txtYear;
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        protected global::System.Web.UI.WebControls.TextBox txtToDate;
        protected global::System.Web.UI.WebControls.DropDownList cboCourseID;
        protected global::System.Web.UI.WebControls.TextBox txtCourseDesc;
        protected global::System.Web.UI.WebControls.DropDownList cboCompanyID;
        protected global::System.Web.UI.WebControls.DropDownList cboDeptID;
        protected global::System.Web.UI.WebControls.DropDownList cboSectionID;
        protected global::System.Web.UI.WebControls.DropDownList cboAreaID;
        protected global::System.Web.UI.WebControls.DropDownList cboEvaStatusID;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.ValidationSummary valErrorSum;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom2;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnReset;
        protected global::HRMCore.Include.ColumnList ColumnList1;
        protected global::System.Web.UI.WebControls.DataGrid dtgList;
        protected global::AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdSectionID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdAreaID;
        protected global::AjaxControlToolkit.CascadingDropDown ccdCourseID;
    }
}
