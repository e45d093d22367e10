public partial class SELNERIO_LanguageMess
{
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.WebControls.Label Label7;
    protected global::System.Web.UI.WebControls.TextBox txtID;
    protected global::System.Web.UI.WebControls.Label Label6;
    protected global::System.Web.UI.WebControls.TextBox txtFormID;
    protected global::System.Web.UI.WebControls.Button cmdSearch;
    protected global::System.Web.UI.WebControls.Label Label5;
    protected global::System.Web.UI.WebControls.TextBox txtLSLanguageCode;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.Label Label4;
    protected global::System.Web.UI.WebControls.TextBox txtVNName;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::System.Web.UI.WebControls.TextBox txtNote;
    protected global::System.Web.UI.WebControls.Button cmdAddNew;
    protected global::System.Web.UI.WebControls.Button cmdSave;
    protected global::System.Web.UI.WebControls.Button cmdTest;
    protected global::System.Web.UI.WebControls.Button cmdDelete;
    protected global::System.Web.UI.WebControls.DataGrid dtgLANG;
}
