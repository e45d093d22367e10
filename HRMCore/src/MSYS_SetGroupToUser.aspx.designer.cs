public partial class MSYS_SetGroupToUser
{
    protected global::Framework.Controls.PageLinks PageLinks;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::System.Web.UI.WebControls.DropDownList cboCompany;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator5;
    protected global::System.Web.UI.WebControls.Label Label5;
    protected global::System.Web.UI.WebControls.DropDownList cboDept;
    protected global::AjaxControlToolkit.CascadingDropDown ccd1;
    protected global::AjaxControlToolkit.CascadingDropDown ccd2;
    protected global::System.Web.UI.WebControls.DataGrid dgUser;
    protected global::System.Web.UI.WebControls.DataGrid dgGroup;
    protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
    protected global::System.Web.UI.WebControls.HyperLink HyperLink2;
    protected global::System.Web.UI.WebControls.Button cmdUpdate;
    protected global::System.Web.UI.WebControls.TextBox txtRowth;
    protected global::System.Web.UI.WebControls.TextBox txtUserID;
}
