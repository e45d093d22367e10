public partial class ErrorPage
{
    protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
}
