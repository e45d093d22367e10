namespace iHRP_DORREZO.MTools
{
    public partial class Test
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DataGrid dgUser;
    }
}
