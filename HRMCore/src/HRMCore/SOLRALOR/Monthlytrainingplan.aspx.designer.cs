namespace HRMCore.SOLRALOR
{
    public partial class Monthlytrainingplan
    {
        protected HRMCore.Include.TableField_top TableField_top1;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
        protected System.Web.UI.WebControls.TextBox txtFromDate;
        protected AjaxControlToolkit.MaskedEditExtender MaskedEditExtender5;
        protected AjaxControlToolkit.MaskedEditValidator MaskedEditValidator5;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender2;
        protected System.Web.UI.WebControls.CustomValidator Customvalidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.TextBox txtToDate;
        protected AjaxControlToolkit.MaskedEditExtender MaskedEditExtender1;
        protected AjaxControlToolkit.MaskedEditValidator MaskedEditValidator1;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected System.Web.UI.WebControls.CustomValidator Customvalidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.DropDownList cboCompanyID;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.ValidationSummary valErrorSum;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Button cmdExport;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected AjaxControlToolkit.CascadingDropDown ccdCompanyID;
    }
}
