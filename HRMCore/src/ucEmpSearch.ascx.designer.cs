public partial class Include_ucEmpSearch
{
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeCode;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.TextBox txtEmployeeName;
    protected global::System.Web.UI.WebControls.Label Label7;
    protected global::System.Web.UI.WebControls.DropDownList cboEmployeeStatusID;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::System.Web.UI.WebControls.DropDownList cboCompanyID;
    protected global::System.Web.UI.WebControls.Label Label4;
    protected global::System.Web.UI.WebControls.DropDownList cboDeptID;
    protected global::System.Web.UI.WebControls.Label Label6;
    protected global::System.Web.UI.WebControls.DropDownList cboPositionID;
    protected global::System.Web.UI.WebControls.Label Label5;
    protected global::System.Web.UI.WebControls.DropDownList cboSectionID;
    protected global::System.Web.UI.WebControls.Label Label8;
    protected global::System.Web.UI.WebControls.DropDownList cboArea;
    protected global::AjaxControlToolkit.CascadingDropDown cboArea_CascadingDropDown;
    protected global::AjaxControlToolkit.CascadingDropDown ccdCompanyID;
    protected global::AjaxControlToolkit.CascadingDropDown ccdDeptID;
    protected global::AjaxControlToolkit.CascadingDropDown ccdSectionID;
    protected global::AjaxControlToolkit.CascadingDropDown ccdPositionID;
    protected global::AjaxControlToolkit.CascadingDropDown ccdStatus;
}
