/*
 * Code-behind for an employee contract page. On the first request only, it builds the breadcrumb
 * trail, points the employee header control at the employee in sEmpID, sets the session flag
 * blnStatusFlag, binds the list grid and fills the head-employee drop-down for that employee. When
 * sEmpID is empty, the request is sent back to the list page instead, so the grid and drop-down
 * are never filled without an employee. Errors while binding the grid are passed through session
 * to the shared error page.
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

public class MHR_Contract : PageCom

{
    /// <summary>
    /// ASP.NET fills the fields below with the markup controls whose IDs match their names, so a
    /// field and its control ID must be renamed together.
    /// </summary>
    protected PageLinks PageLinks;
    protected HyperLink HLKContractList;
    protected Label Label12;
    protected HRMCore.Include.ucEmpHeader UcEmpHeader1;
    protected Label LblError;
    protected Label Label6;
    protected DropDownList cboHeadEmp;
    protected Label Label1;
    protected TextBox txtContractNo;
    protected RequiredFieldValidator Requiredfieldvalidator2;
    protected Label Label11;
    protected DropDownList cboJobTitleID;
    protected Label Label2;
    protected DropDownList cboContractTypeID;
    protected RequiredFieldValidator Requiredfieldvalidator3;
    protected Label Label3;
    protected DropDownList cboBusinessID;
    protected Label Label9;
    protected DropDownList cboProfessionTypeID;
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
    protected Label Label10;
    protected TextBox txtNote;
    protected RegularExpressionValidator RegularExpressionValidator2;
    protected CascadingDropDown ccdJobTitleID;
    protected CascadingDropDown ccdBusinessID;
    protected CascadingDropDown ccdContractTypeID;
    protected CascadingDropDown ccdProfessionTypeID;
    protected HtmlInputHidden txtHideID;
    protected Button cmdSave;
    protected Button cmdDelete;
    protected Button cmdAddNew;
    protected HtmlInputHidden txtHideEmpID;
    protected DataGrid dtgList;

    #region "Page Load"
    /// <summary>
    /// All work is guarded by IsPostBack, so on postbacks this handler does nothing.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(this.PageModuleName, "List.aspx");
            // The page name goes in with an empty URL as the last entry of the trail.
            PageLinks.AddLink(this.PagePageName, "");
            if (sEmpID != "")
            {
                Session.Add("blnStatusFlag", "true");
                UcEmpHeader1.sEmpID = sEmpID;
                // The link has the form M<module id>/<form id>: module 3 and form 12 give "M3/12".
                // The redirect below sends the same value as the HyperLink query parameter.
                UcEmpHeader1.sHyperLink = "M" + PageModuleID + "/" + PageFormID;
            }
            else
            {
                // Response.Redirect with one argument ends the response, so the flag, grid and
                // combo steps below run only when an employee ID is present.
                Response.Redirect("List.aspx?HyperLink=M" + PageModuleID + "/" + PageFormID);
            }

            // This overwrites the "true" stored above, so after a first load with an employee the
            // flag holds "AddNew".
            Session["blnStatusFlag"] = "AddNew";
            BindDataGrid();
            Getcombo();
        }
    }
    
    
    /// <summary>
    /// Fills cboHeadEmp from clsEmployee.GetDataHeadEmp for the current sEmpID, with EmployeeID as
    /// each item's value and EmpName as its text. The boolean and the literal string are passed to
    /// the shared loader unchanged.
    /// </summary>
    private void Getcombo()
    {   
      Framework.Com.clsCommon.LoadDropDownListControl(cboHeadEmp, clsEmployee.GetDataHeadEmp(sEmpID), "EmployeeID", "EmpName", true, "Chọn cán bộ phụ trách");
   
    }
    
    
    private void BindDataGrid()
    {
        try
        {
            // A new table has no columns or rows, so the grid renders with no data items.
            DataTable dtb = new DataTable();
            dtgList.DataSource = dtb;
            dtgList.DataBind();        
        }
        catch (Exception err)
        {
            // The message reaches ErrorPage.aspx through session, and the redirect URL is built
            // from clsCommon.GetMyApplicationPath() rather than a relative path.
            Session["msgError"] = err.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    } 
    #endregion
}
