public partial class MSYS_UserDataPermission
{
    protected global::System.Web.UI.WebControls.TextBox txtUserID;
    protected global::System.Web.UI.WebControls.TextBox txtRowth;
    protected global::HRMCore.Include.TableField_top TableField_top1;
    protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
    protected global::System.Web.UI.WebControls.DropDownList cboCompanyID;
    protected global::System.Web.UI.WebControls.DropDownList cboDeptID;
    protected global::System.Web.UI.WebControls.DropDownList cboSectionID;
    protected global::System.Web.UI.WebControls.DropDownList cboAreaID;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeCode;
    protected global::System.Web.UI.WebControls.TextBox txtFullName;
    protected global::System.Web.UI.WebControls.DropDownList cboJobTitleID;
    protected global::System.Web.UI.WebControls.DropDownList cboJobLevelID;
    protected global::System.Web.UI.WebControls.DropDownList cboStatus;
    protected global::System.Web.UI.WebControls.Label lblMessage;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
    protected global::System.Web.UI.WebControls.Button btnSearch;
    protected global::System.Web.UI.WebControls.Button btnReset;
    protected global::HRMCore.Include.ColumnList ColumnList1;
    protected global::System.Web.UI.WebControls.DataGrid dgUser;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.HtmlControls.HtmlTable tblEmpPer;
    protected global::System.Web.UI.WebControls.DataGrid dgPermission;
    protected global::System.Web.UI.WebControls.Button cmdAddNew;
    protected global::System.Web.UI.WebControls.Button cmdDelete;
    protected global::System.Web.UI.WebControls.Button cmdSaveAndBin;
    protected global::System.Web.UI.WebControls.TextBox txtEmpList;
    protected global::System.Web.UI.WebControls.Literal ltlAlert;
    protected global::AjaxControlToolkit.CascadingDropDown ccdCompanyID;
    protected global::AjaxControlToolkit.CascadingDropDown ccdDeptID;
    protected global::AjaxControlToolkit.CascadingDropDown ccdSectionID;
    protected global::AjaxControlToolkit.CascadingDropDown ccdAreaID;
    protected global::AjaxControlToolkit.CascadingDropDown ccdJobTitle;
    protected global::AjaxControlToolkit.CascadingDropDown ccdJobLevel;
    protected global::AjaxControlToolkit.CascadingDropDown ccdStatus;
}
