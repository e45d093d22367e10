public partial class MSYS_ListUser
{
    protected Framework.Controls.PageLinks PageLinks;
    protected System.Web.UI.WebControls.Label Label4;
    protected System.Web.UI.WebControls.Button cmdAddNew;
    protected System.Web.UI.WebControls.Button cmdDelete;
    protected System.Web.UI.WebControls.Label LblResponse;
    protected System.Web.UI.WebControls.DataGrid dtgList;
}
