public partial class VELREVAN_Allowance
{
    protected global::System.Web.UI.WebControls.Label Label14;
    protected global::System.Web.UI.WebControls.Label LblError;
    protected global::System.Web.UI.WebControls.Label Label5;
    protected global::System.Web.UI.WebControls.Label LblName;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.Label LblCode;
    protected global::System.Web.UI.WebControls.Label Label6;
    protected global::System.Web.UI.WebControls.DropDownList cboKind;
    protected global::System.Web.UI.WebControls.Label lblSenior;
    protected global::System.Web.UI.WebControls.TextBox txtSenior;
    protected global::System.Web.UI.WebControls.RangeValidator RangeValidator3;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label LblMoney;
    protected global::System.Web.UI.WebControls.Label Label4;
    protected global::System.Web.UI.WebControls.TextBox txtStartDate;
    protected global::System.Web.UI.WebControls.CustomValidator CustomValidator2;
    protected global::System.Web.UI.WebControls.Label Label7;
    protected global::System.Web.UI.WebControls.TextBox txtEndDate;
    protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
    protected global::System.Web.UI.WebControls.Label Label10;
    protected global::System.Web.UI.WebControls.TextBox txtNote;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtHideID;
    protected global::System.Web.UI.WebControls.Button cmdAddNew;
    protected global::System.Web.UI.WebControls.Button cmdSave;
    protected global::System.Web.UI.WebControls.Button cmdDelete;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtHideEmpID;
    protected global::System.Web.UI.WebControls.DataGrid DGdAllowance;
}
