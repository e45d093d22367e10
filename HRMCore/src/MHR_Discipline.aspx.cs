/*
 * Code-behind for an employee record page. On the first request it builds the breadcrumb, passes
 * the employee ID and a module/form link to the header control, and resets a session flag. It then
 * binds the list grid. With no employee ID it sends the user back to List.aspx instead. A failure
 * while binding stores the message in session and redirects to ErrorPage.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Framework.Class;
using Framework.Com;
using Framework.Controls;
using HRMCore.Class.HR;
using AjaxControlToolkit;
public class MHR_Discipline : PageCom
{
    /// <summary>
    /// ASP.NET wires these protected fields to the markup controls that carry the same ID.
    /// </summary>
    protected Framework.Controls.PageLinks PageLinks;
    protected System.Web.UI.WebControls.Label Label2;
    protected HRMCore.Include.ucEmpHeader UcEmpHeader1;
    protected System.Web.UI.WebControls.Label LblError;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.TextBox txtDecideNo;
    protected System.Web.UI.WebControls.Label Label6;
    protected System.Web.UI.WebControls.DropDownList cboDisciplineFormID;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
    protected System.Web.UI.WebControls.Label Label7;
    protected System.Web.UI.WebControls.TextBox txtDateDecide;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender2;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator9;
    protected System.Web.UI.WebControls.CustomValidator CValid;
    protected System.Web.UI.WebControls.Label Label9;
    protected System.Web.UI.WebControls.TextBox txtMoney;
    protected System.Web.UI.WebControls.DropDownList cboCurencyID;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
    protected System.Web.UI.WebControls.Label Label4;
    protected System.Web.UI.WebControls.TextBox txtReason;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.DropDownList cboLevelUnit;
    protected System.Web.UI.WebControls.Label Label8;
    protected System.Web.UI.WebControls.DropDownList cboCompanySalary;
    protected System.Web.UI.WebControls.CheckBox CBSalary;
    protected System.Web.UI.WebControls.Label Label10;
    protected System.Web.UI.WebControls.TextBox txtNote;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
    protected AjaxControlToolkit.CascadingDropDown ccdDisciplineFormID;
    protected AjaxControlToolkit.CascadingDropDown ccdlevelUnit;
    protected AjaxControlToolkit.CascadingDropDown ccdCurencyID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtHideID;
    protected System.Web.UI.WebControls.Button cmdSave;
    protected System.Web.UI.WebControls.Button cmdDelete;
    protected System.Web.UI.WebControls.Button cmdAddNew;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtHideEmpID;
    protected System.Web.UI.WebControls.DataGrid dtgList;

    //--------------------------------------------------------------------------------------------

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so postbacks do not append the breadcrumb links a second
        // time.
        if (!IsPostBack) 
        {
            // Three breadcrumb entries in order: home, the module list, and then the current page,
            // which gets an empty link.
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "List.aspx");
            PageLinks.AddLink(PagePageName, "");
            // sEmpID is inherited from PageCom. An empty value skips the header setup and
            // redirects. Response.Redirect(url) ends the response, so the lines after the if/else
            // do not run on that path.
            if (sEmpID != "") 
			{
				Session.Add("blnStatusFlag", "true");
                UcEmpHeader1.sEmpID = sEmpID;
                // The header link has the form M<module>/<form>. For module 3 and form 12 it is
                // M3/12.
                UcEmpHeader1.sHyperLink = "M" + PageModuleID + "/" + PageFormID;
			}
            else 
				Response.Redirect("List.aspx?HyperLink=M" + PageModuleID + "/" + PageFormID);

            // Replaces the value added above, so after any first load that is not redirected the
            // flag reads AddNew.
            Session["blnStatusFlag"] = "AddNew";
            BindDataGrid();
        }
    }

    //--------------------------------------------------------------------------------------------

    #region Function
    //--------------------------------------------------------------------------------------------
    private void BindDataGrid()
    {
        try
        {
            // An empty table with no columns, so the grid renders without any rows.
            DataTable dt = new DataTable();
            dtgList.DataSource = dt;
            dtgList.DataBind();
        }
        catch (Exception ex)
        {
            // The message goes through session because the redirect starts a new request, and
            // ErrorPage.aspx reads it there.
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    #endregion

    //--------------------------------------------------------------------------------------------
}
