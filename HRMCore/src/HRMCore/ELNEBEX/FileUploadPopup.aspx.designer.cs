namespace HRMCore.ELNEBEX
{
    public partial class FileUploadPopup
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.WebControls.HyperLink hlFile;
        protected global::System.Web.UI.WebControls.FileUpload FileAttachUpload;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnUpload;
        protected global::System.Web.UI.WebControls.Button btnClose;
        protected global::System.Web.UI.WebControls.Literal ltlAlert;
    }
}
