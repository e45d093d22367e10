/*
 * Reward and discipline page for one employee. The first request sets breadcrumbs, loads the
 * employee header and binds the list grid, while a missing employee ID sends the user back to
 * List.aspx. The grid is bound to an empty DataTable, so it shows no rows. Binding errors are
 * reported through Session["msgError"] and ErrorPage.aspx. The session flag blnStatusFlag is left
 * as "AddNew" after the first load.
 */
using System;
using System.Data;
using Framework.Com;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Framework.Class;
using Framework.Controls;
using AjaxControlToolkit;
using HRMCore.Include;

public class MHR_Commend_Discipline : PageCom
{
    #region BaseProperty

    protected PageLinks PageLinks;
    protected Label Label11;
    protected Label LblError;
    protected ucEmpHeader UcEmpHeader1;
    protected Label Label6;
    protected DropDownList cboRewardFormID;
    protected RequiredFieldValidator Requiredfieldvalidator9;
    protected Label Label2;
    protected DropDownList cboAppellationID;
    protected RequiredFieldValidator Requiredfieldvalidator1;
    protected Label Label1;
    protected TextBox txtDecideNo;
    protected Label Label9;
    protected TextBox txtMoney;
    protected DropDownList cboCurencyID;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected Label Label7;
    protected TextBox txtDateDecide;
    protected CalendarExtender CalendarExtender2;
    protected CustomValidator CValid;
    protected Label Label3;
    protected DropDownList cboLevelUnit;
    protected RequiredFieldValidator Requiredfieldvalidator2;
    protected Label Label8;
    protected DropDownList cboCompanySalary;
    protected CheckBox CBSalary;
    protected Label Label10;
    protected TextBox txtNote;
    protected RegularExpressionValidator RegularExpressionValidator2;
    protected TextBox txtReason;
    protected CascadingDropDown ccdRewardFormID;
    protected CascadingDropDown ccdAppellationID;
    protected CascadingDropDown ccdlevelUnit;
    protected CascadingDropDown ccdCurencyID;
    protected HtmlInputHidden txtHideID;
    protected Button cmdSave;
    protected Button cmdDelete;
    protected Button cmdAddNew;
    protected DataGrid dtgList;

    #endregion
    #region PageEvent

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "List.aspx");
            PageLinks.AddLink(PagePageName, "");
            // An empty sEmpID means no employee is selected; the else branch redirects, which ends
            // the response so nothing below runs.
            if (sEmpID != "")
            {
                Session.Add("blnStatusFlag", "true");
                UcEmpHeader1.sEmpID = sEmpID;
                // The header link format is "M" + module ID + "/" + form ID; for example, module 5
                // and form F give M5/F.
                UcEmpHeader1.sHyperLink = "M" + PageModuleID + "/" + PageFormID;
            }
            else
            {
                Response.Redirect("List.aspx?HyperLink=M" + PageModuleID + "/" + PageFormID);
            }
            // Overwrites the "true" stored above, so a first load with an employee starts in
            // add-new mode.
            Session["blnStatusFlag"] = "AddNew";
            BindDataGrid();
        }
    }

                    #endregion

    /// <summary>
    /// Binds an empty table; the catch turns any failure into a redirect to the error page, with
    /// the message kept in session.
    /// </summary>
    private void BindDataGrid()
    {
        try
        {
            DataTable dtbTemp = new DataTable();
            dtgList.DataSource = dtbTemp;
            dtgList.DataBind();
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
}
