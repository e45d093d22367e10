public partial class SOLRALOR_HR_EmpCV
{
    protected global::Framework.Controls.PageLinks PageLinks;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::HRMCore.Include.ucEmpReport UcEmpReport1;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.TextBox txtTitle;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
    protected global::System.Web.UI.WebControls.Label lblDate;
    protected global::System.Web.UI.WebControls.TextBox txtFromDate;
    protected global::AjaxControlToolkit.CalendarExtender defaultCalendarExtender;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVBrithDay;
    protected global::System.Web.UI.WebControls.CustomValidator CVdBrithDay;
    protected global::System.Web.UI.WebControls.TextBox txtToDate;
    protected global::AjaxControlToolkit.CalendarExtender defaultCalendarExtender1;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
    protected global::System.Web.UI.WebControls.CustomValidator Customvalidator1;
    protected global::System.Web.UI.WebControls.Button cmdExport;
    protected global::AjaxControlToolkit.ModalPopupExtender mdlPopup;
    protected global::System.Web.UI.WebControls.Panel pnlPopup;
}
