namespace HRMCore.MHR
{
    public partial class Default
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.DataGrid grdList;
    }
}
