public partial class ErrorPage
{
    protected System.Web.UI.WebControls.HyperLink HyperLink1;
}
