/*
 * Code-behind for an employee diploma page that does its setup only on the first request. It
 * builds the breadcrumb trail and, when sEmpID holds an employee, ties the employee header control
 * to that employee. Otherwise it redirects to the list page with the module and form IDs in the
 * HyperLink parameter. After that check it sets the session flag blnStatusFlag to "AddNew", binds
 * the grid to an empty table and gives all eight cascading drop-downs the same localized prompt. A
 * failure while binding the grid stores the message in session and redirects to the shared error
 * page.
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

public class MHR_Diploma : PageCom

{
    /// <summary>
    /// Each field is assigned by ASP.NET from the markup control whose ID equals its name. Renaming
    /// a field without changing the control ID leaves it null.
    /// </summary>
    protected PageLinks PageLinks;
    protected Label Label1;
    protected HtmlInputHidden hidEmployeeDiplomaID;
    protected HtmlInputHidden hidEmployeeID;
    protected HRMCore.Include.ucEmpHeader UcEmpHeader1;
    protected Label lbError;
    protected Label Label17;
    protected CheckBox chkMain;
    protected Label Label2;
    protected DropDownList cboFormTypeID;
    protected Label Label4;
    protected DropDownList cboLevel;
    protected Label Label3;
    protected TextBox txtStartYear;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected RangeValidator RangeValidator1;
    protected Label Label5;
    protected TextBox txtEndYear;
    protected RegularExpressionValidator RegularExpressionValidator2;
    protected RangeValidator RangeValidator2;
    protected Label Label8;
    protected DropDownList cboSkill;
    protected Label Label7;
    protected DropDownList cboRanking;
    protected Label Label6;
    protected DropDownList cboGraduatedPlace;
    protected Label Label9;
    protected TextBox txtFee;
    protected DropDownList cboCurencyID;
    protected RegularExpressionValidator RegularExpressionValidator3;
    protected CompareValidator CompareValidator2;
    protected Label Label10;
    protected DropDownList cboNationalID;
    protected Label Label14;
    protected TextBox txtFeeOther;
    protected DropDownList cboCurency1ID;
    protected RegularExpressionValidator Regularexpressionvalidator4;
    protected Label Label12;
    protected TextBox txtNote;
    protected RegularExpressionValidator RegularExpressionValidator5;
    protected CascadingDropDown ccdCurencyID;
    protected CascadingDropDown ccdCurency1ID;
    protected CascadingDropDown ccdFormTypeID;
    protected CascadingDropDown ccdNational;
    protected CascadingDropDown ccdLevel;
    protected CascadingDropDown ccdSkill;
    protected CascadingDropDown ccdRanking;
    protected CascadingDropDown ccdGraduatedPlace;
    protected Button cmdSave;
    protected Button cmdDelete;
    protected Button cmdAddNew;
    protected Label Label13;
    protected Label lbErrorDel;
    protected DataGrid dtgList;

    #region "Page Load"
    /// <summary>
    /// On postbacks nothing here runs, because every step sits inside the IsPostBack check.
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
                // For module 3 and form 12 this gives "M3/12", the same value the redirect below
                // sends in HyperLink.
                UcEmpHeader1.sHyperLink = "M" + PageModuleID + "/" + PageFormID;
            }
            else
            {
                // A one-argument Response.Redirect ends the response, so the flag, grid and prompt
                // steps that follow only run when an employee ID is present.
                Response.Redirect("List.aspx?HyperLink=M" + PageModuleID + "/" + PageFormID);
            }

            // Replaces the "true" added just above, so the flag always reads "AddNew" once a first
            // load completes.
            Session["blnStatusFlag"] = "AddNew";
            BindDataGrid();
            // CascadingDropDown shows PromptText as its entry while no value is chosen. Each of
            // the eight extenders gets the text that GetText(true, "0002") returns.
            ccdCurencyID.PromptText = GetText(true, "0002");   
            ccdCurency1ID.PromptText = GetText(true, "0002");   
            ccdFormTypeID.PromptText = GetText(true, "0002");        
            ccdNational.PromptText = GetText(true, "0002");        
            ccdLevel.PromptText = GetText(true, "0002");        
            ccdGraduatedPlace.PromptText = GetText(true, "0002");        
            ccdRanking.PromptText = GetText(true, "0002");
            ccdSkill.PromptText = GetText(true, "0002");   
        }
    }
    
        private void BindDataGrid()
    {
        try
        {
            // The table is new and empty, so the grid is bound with no rows to show.
            DataTable dtb = new DataTable();
            dtgList.DataSource = dtb;
            dtgList.DataBind();        
        }
        catch (Exception err)
        {
            // Only the message text travels to ErrorPage.aspx, through session. The redirect path
            // is rooted at clsCommon.GetMyApplicationPath().
            Session["msgError"] = err.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    } 
    #endregion
}
