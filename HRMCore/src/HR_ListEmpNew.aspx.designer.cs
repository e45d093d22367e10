public partial class SOLRALOR_HR_ListEmpNew
{
    protected Framework.Controls.PageLinks PageLinks;
    protected HRMCore.Include.ucEmpReport UcEmpReport1;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.TextBox txtTitle;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
    protected System.Web.UI.WebControls.Label lblDate;
    protected System.Web.UI.WebControls.TextBox txtFromDate;
    protected AjaxControlToolkit.CalendarExtender defaultCalendarExtender;
    protected System.Web.UI.WebControls.RequiredFieldValidator RFVBrithDay;
    protected System.Web.UI.WebControls.CustomValidator CVdBrithDay;
    protected System.Web.UI.WebControls.TextBox txtToDate;
    protected AjaxControlToolkit.CalendarExtender defaultCalendarExtender1;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
    protected System.Web.UI.WebControls.CustomValidator Customvalidator1;
    protected System.Web.UI.WebControls.Button cmdExport;
}
