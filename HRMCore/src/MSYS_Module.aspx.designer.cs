public partial class SELNERIO_Module
{
    protected global::Framework.Controls.PageLinks PageLinks;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.WebControls.Label Label7;
    protected global::System.Web.UI.WebControls.TextBox txtMenuID;
    protected global::System.Web.UI.WebControls.Button cmdSearch;
    protected global::System.Web.UI.WebControls.Label Label5;
    protected global::System.Web.UI.WebControls.TextBox txtModuleID;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator8;
    protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender2;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.TextBox txtFunctionNameV;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
    protected global::System.Web.UI.WebControls.Label Label8;
    protected global::System.Web.UI.WebControls.TextBox txtFunctionNameE;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
    protected global::System.Web.UI.WebControls.Label Label4;
    protected global::System.Web.UI.WebControls.TextBox txtNavigateUrl;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::System.Web.UI.WebControls.TextBox txtRank;
    protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
    protected global::System.Web.UI.WebControls.Label Label6;
    protected global::System.Web.UI.WebControls.CheckBox chkDisplay;
    protected global::System.Web.UI.WebControls.Button cmdAddNew;
    protected global::System.Web.UI.WebControls.Button cmdSave;
    protected global::System.Web.UI.WebControls.Button cmdDelete;
    protected global::System.Web.UI.WebControls.DataGrid dtgList;
}
