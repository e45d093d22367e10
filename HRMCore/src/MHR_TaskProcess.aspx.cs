/*
 * Code-behind for an employee task page whose only work happens on the first request. It adds a
 * three-step breadcrumb and binds the employee header control to the employee in sEmpID, or
 * redirects to the list page when sEmpID is empty. It then sets the session flag blnStatusFlag to
 * "AddNew" and binds the grid to an empty table. Any error during binding is put in session and
 * the user is sent to the shared error page.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.VisualBasic;
using AjaxControlToolkit;
using HRMCore.Class.LS;
using Framework.Com;
using Framework.Class;
using Framework.Controls;
using HRMCore.Class.HR;

public class MHR_TaskProcess : PageCom

{
    /// <summary>
    /// ASP.NET sets these fields from markup controls with the same IDs, so names here and in the
    /// page must match.
    /// </summary>
    protected PageLinks PageLinks;
    protected Label Label11;
    protected HRMCore.Include.ucEmpHeader UcEmpHeader1;
    protected Label LblError;
    protected Label Label8;
    protected DropDownList cboPositionID;
    protected Label Label6;
    protected DropDownList cboJobTitleID;
    protected Label Label4;
    protected TextBox txtStartDate;
    protected CalendarExtender CalendarExtender2;
    protected CustomValidator CVdStartDate;
    protected RequiredFieldValidator Requiredfieldvalidator9;
    protected Label Label7;
    protected TextBox txtEndDate;
    protected CalendarExtender CalendarExtender1;
    protected CustomValidator Customvalidator1;
    protected RequiredFieldValidator Requiredfieldvalidator1;
    protected Label Label1;
    protected TextBox txtDayAmount;
    protected RegularExpressionValidator RegularExpressionValidator2;
    protected Label Label12;
    protected DropDownList cboBusinessID;
    protected Label Label2;
    protected TextBox txtEstimate;
    protected Label Label3;
    protected TextBox txtSales;
    protected DropDownList cboCurencyID;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected Label Label9;
    protected TextBox txtOrganization;
    protected Label Label10;
    protected TextBox txtNote;
    protected CascadingDropDown ccdPositionID;
    protected CascadingDropDown ccdJobTitleID;
    protected CascadingDropDown ccdBusinessID;
    protected CascadingDropDown ccdCurencyID;
    protected HtmlInputHidden txtHideID;
    protected Button cmdSave;
    protected Button cmdDelete;
    protected Button cmdAddNew;
    protected DataGrid dtgList;

    #region "Page Load"
    /// <summary>
    /// Guarded by IsPostBack, so postbacks skip every step.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(this.PageModuleName, "List.aspx");
            PageLinks.AddLink(this.PagePageName, "");
            if (sEmpID != "")
            {
                Session.Add("blnStatusFlag", "true");
                UcEmpHeader1.sEmpID = sEmpID;
                // Module 3 and form 12 give "M3/12", which the redirect below also passes as
                // HyperLink.
                UcEmpHeader1.sHyperLink = "M" + PageModuleID + "/" + PageFormID;
            }
            else
            {
                // Response.Redirect(url) ends the response, so the lines below only run when an
                // employee ID is present.
                Response.Redirect("List.aspx?HyperLink=M" + PageModuleID + "/" + PageFormID);
            }
            // This replaces the "true" value set above, leaving "AddNew" in the flag after a first
            // load.
            Session["blnStatusFlag"] = "AddNew";
            BindDataGrid();
        }
    }
    private void BindDataGrid()
    {
        try
        {
            // An empty, column-less table makes the grid render with no rows.
            DataTable dtb = new DataTable();
            dtgList.DataSource = dtb;
            dtgList.DataBind();
        }
        catch (Exception err)
        {
            // The error text is carried to ErrorPage.aspx in session under msgError.
            Session["msgError"] = err.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    #endregion
}
