public partial class MSYS_SetFunctionToGroup
{
    protected global::Framework.Controls.PageLinks PageLinks;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.DropDownList cboModuleID;
    protected global::AjaxControlToolkit.CascadingDropDown ccd1;
    protected global::System.Web.UI.WebControls.DataGrid dgGroup;
    protected global::System.Web.UI.WebControls.DataGrid dgFunction;
    protected global::System.Web.UI.WebControls.HyperLink HyperLink2;
    protected global::System.Web.UI.WebControls.Button cmdUpdate;
    protected global::System.Web.UI.WebControls.TextBox txtGroupID;
    protected global::System.Web.UI.WebControls.TextBox txtRowth;
}
