namespace HRMCore.MTools
{
    public partial class Caption
    {
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.WebControls.DataGrid dtgDish;
        protected System.Web.UI.HtmlControls.HtmlInputHidden scrollLeft;
        protected System.Web.UI.HtmlControls.HtmlInputHidden scrollTop;
    }
}
