namespace HRMCore.Include
{
    public partial class ucEmpReport
    {
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtEmployeeCode;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox txtEmployeeName;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.DropDownList cboCompanyID;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.DropDownList cboDeptID;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.DropDownList cboGroupID;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.DropDownList cboPositionID;
        protected AjaxControlToolkit.CascadingDropDown ccd1;
        protected AjaxControlToolkit.CascadingDropDown ccd2;
        protected AjaxControlToolkit.CascadingDropDown CascadingDropDown8;
        protected AjaxControlToolkit.CascadingDropDown CascadingDropDown5;
    }
}
