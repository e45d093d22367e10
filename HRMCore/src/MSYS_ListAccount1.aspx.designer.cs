public partial class MSYS_ListAccount1
{
    protected Framework.Controls.PageLinks PageLinks;
    protected System.Web.UI.WebControls.Label Label4;
    protected Include_ucEmpSearch ucEmpSearch1;
    protected System.Web.UI.WebControls.Button btnSearch;
    protected System.Web.UI.WebControls.Button btnReset;
    protected System.Web.UI.WebControls.Button btnSave;
    protected System.Web.UI.WebControls.Button btnDelete;
    protected System.Web.UI.WebControls.Label LblResponse;
    protected System.Web.UI.WebControls.Label lblMessage;
    protected ComponentArt.Web.UI.Grid grdList;
    protected ComponentArt.Web.UI.GridServerTemplate EditTemplate;
    protected ComponentArt.Web.UI.ClientTemplate textUsername;
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected ComponentArt.Web.UI.ClientTemplate GroupHeadingTemplate;
    protected ComponentArt.Web.UI.ClientTemplate LoadingFeedbackTemplate;
    protected ComponentArt.Web.UI.ClientTemplate SliderTemplate;
}
