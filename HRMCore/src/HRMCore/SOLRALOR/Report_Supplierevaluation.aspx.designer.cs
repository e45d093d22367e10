namespace HRMCore.SOLRALOR
{
    public partial class Report_Supplierevaluation
    {
        protected Framework.Controls.PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected System.Web.UI.HtmlControls.HtmlTable tblExport;
        protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnBack;
        protected System.Web.UI.WebControls.Button btnExport;
    }
}
