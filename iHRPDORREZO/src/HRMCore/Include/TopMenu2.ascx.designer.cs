namespace HRMCore.Include
{
    public partial class TopMenu2
    {
        protected System.Web.UI.WebControls.Menu Menu1;
        protected System.Web.UI.WebControls.XmlDataSource xmlDataSource;
        protected System.Web.UI.WebControls.Menu Menu;
    }
}
