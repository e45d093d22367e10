public partial class MSYS_GroupPermission
{
    protected global::System.Web.UI.WebControls.DataGrid dgGroup;
    protected global::System.Web.UI.WebControls.DropDownList cboModuleID;
    protected global::AjaxControlToolkit.CascadingDropDown ccd1;
    protected global::System.Web.UI.WebControls.DataGrid dgFunction;
    protected global::System.Web.UI.WebControls.Button cmdUpdate;
    protected global::System.Web.UI.WebControls.TextBox txtGroupID;
    protected global::System.Web.UI.WebControls.TextBox txtRowth;
}
