namespace HRMCore.MASS
{
    public partial class AssEmpReportToFlow
    {
        protected HRMCore.Include.TableField_top TableField_top1;
        protected System.Web.UI.WebControls.HiddenField HiddenField1;
        protected System.Web.UI.WebControls.DropDownList cboCompanyID;
        protected System.Web.UI.WebControls.DropDownList cboDeptID;
        protected System.Web.UI.WebControls.DropDownList cboSectionID;
        protected System.Web.UI.WebControls.DropDownList cboAreaID;
        protected System.Web.UI.WebControls.TextBox txtEmployeeCode;
        protected System.Web.UI.WebControls.TextBox txtFullName;
        protected System.Web.UI.WebControls.DropDownList cboJobTitleID;
        protected System.Web.UI.WebControls.DropDownList cboJobLevelID;
        protected System.Web.UI.WebControls.DropDownList cboStatus;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnReset;
        protected System.Web.UI.WebControls.Button btnClose;
        protected HRMCore.Include.ColumnList ColumnList1;
        protected System.Web.UI.WebControls.DataGrid dtgList;
        protected System.Web.UI.WebControls.Literal ltlAlert;
        protected AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected AjaxControlToolkit.CascadingDropDown ccdSectionID;
        protected AjaxControlToolkit.CascadingDropDown ccdAreaID;
        protected AjaxControlToolkit.CascadingDropDown ccdJobTitle;
        protected AjaxControlToolkit.CascadingDropDown ccdJobLevel;
        protected AjaxControlToolkit.CascadingDropDown ccdStatus;
    }
}
