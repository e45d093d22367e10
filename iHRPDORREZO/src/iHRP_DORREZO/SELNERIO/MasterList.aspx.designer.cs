namespace iHRP_DORREZO.SELNERIO
{
    public partial class MasterList
    {
        protected Framework.Controls.PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected System.Web.UI.WebControls.PlaceHolder phControls;
        protected System.Web.UI.WebControls.Label lblErr;
        protected System.Web.UI.WebControls.Label Label2;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnReset;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnDelete;
        protected ComponentArt.Web.UI.Grid grdList;
        protected ComponentArt.Web.UI.GridServerTemplate EditTemplate;
        protected ComponentArt.Web.UI.ClientTemplate GroupHeadingTemplate;
        protected ComponentArt.Web.UI.ClientTemplate LoadingFeedbackTemplate;
        protected ComponentArt.Web.UI.ClientTemplate SliderTemplate;
    }
}
