/*
 * Declares the controls of an employee allowance form: a kind selector, a seniority field with a
 * range validator, start and end dates each with a custom validator, and a note with a
 * regular-expression validator. It also declares two hidden ID fields, add, save and delete
 * buttons, and the DGdAllowance grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Framework.Com;
using Framework.Class;
using System.Data.SqlClient;

public class VELREVAN_Allowance : PageCom
{
    protected Label Label14;
    protected Label LblError;
    protected Label Label5;
    protected Label LblName;
    protected Label Label2;
    protected Label LblCode;
    protected Label Label6;
    protected DropDownList cboKind;
    protected Label lblSenior;
    protected TextBox txtSenior;
    protected RangeValidator RangeValidator3;
    protected Label Label1;
    protected Label LblMoney;
    protected Label Label4;
    protected TextBox txtStartDate;
    protected CustomValidator CustomValidator2;
    protected Label Label7;
    protected TextBox txtEndDate;
    protected CustomValidator CustomValidator1;
    protected Label Label10;
    protected TextBox txtNote;
    protected RegularExpressionValidator RegularExpressionValidator2;
    protected HtmlInputHidden txtHideID;
    protected Button cmdAddNew;
    protected Button cmdSave;
    protected Button cmdDelete;
    protected HtmlInputHidden txtHideEmpID;
    protected DataGrid DGdAllowance;
    /// <summary>
    /// Has an empty body, so no control is filled or bound from this class on any request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
