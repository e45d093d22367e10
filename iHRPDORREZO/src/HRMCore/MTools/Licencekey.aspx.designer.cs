namespace HRMCore.MTools
{
    public partial class LicenceKey
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.TextBox txtMainkey;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtServerName;
        protected global::System.Web.UI.WebControls.TextBox txtRServer;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtProjectName;
        protected global::System.Web.UI.WebControls.TextBox txtRProjectName;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtDateOff;
        protected global::System.Web.UI.WebControls.TextBox txtRDateOff;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtLicencekey;
        protected global::System.Web.UI.WebControls.TextBox txtRLicenceKey;
        protected global::System.Web.UI.WebControls.Button btnMahoa;
        protected global::System.Web.UI.WebControls.Button btnGiaima;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
