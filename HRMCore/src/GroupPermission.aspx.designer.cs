public partial class MSYS_GroupPermission
{
    protected System.Web.UI.WebControls.DataGrid dgGroup;
    protected System.Web.UI.WebControls.DropDownList cboModuleID;
    protected AjaxControlToolkit.CascadingDropDown ccd1;
    protected System.Web.UI.WebControls.DataGrid dgFunction;
    protected System.Web.UI.WebControls.Button cmdUpdate;
    protected System.Web.UI.WebControls.TextBox txtGroupID;
    protected System.Web.UI.WebControls.TextBox txtRowth;
}
