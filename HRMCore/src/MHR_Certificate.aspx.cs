/*
 * Employee certificate page: on its first request it builds breadcrumbs, shows the header for the
 * employee in sEmpID, and binds both grids. Without an employee ID it sends the user back to the
 * list page instead. The session key blnStatusFlag is the add-or-edit flag these pages share, and
 * it is left as "AddNew" after a first load. Both grids are bound to new, empty DataTables, so
 * they render with no rows. Any exception while binding is stored in Session["msgError"], and the
 * user is redirected to ErrorPage.aspx.
 */
using System;
using System.Data;
using Framework.Com;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Framework.Class;
using Framework.Controls;
using System.Web.Services;
using AjaxControlToolkit;
using AjaxPro;
using HRMCore.Class.HR;
using HRMCore.Include;
public class MHR_Certificate : PageCom
{
    #region BaseProperty

    protected PageLinks PageLinks;
    protected Label lbTitle;
    protected Label lbError;
    protected ucEmpHeader UcEmpHeader1;
    protected Label Label5;
    protected DropDownList cboFormTypeID;
    protected Label Label3;
    protected DropDownList cboFormDomainID;
    protected Label Label8;
    protected DropDownList cboFormStyleID;
    protected Label Label4;
    protected DropDownList cboFieldID;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected Label Label10;
    protected TextBox txtCertificateCode;
    protected Label Label13;
    protected TextBox txtFee;
    protected DropDownList cboCurencyID;
    protected RegularExpressionValidator RegularExpressionValidator3;
    protected CompareValidator CompareValidator2;
    protected Label Label12;
    protected DropDownList cboHasCertificate;
    protected Label Label14;
    protected TextBox txtFeeOther;
    protected DropDownList cboCurency1ID;
    protected RegularExpressionValidator Regularexpressionvalidator2;
    protected Label Label9;
    protected DropDownList cboTrainingLocationID;
    protected Label lblNation;
    protected DropDownList cboNation;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected Label Label6;
    protected TextBox txtStartDate;
    protected RequiredFieldValidator Requiredfieldvalidator3;
    protected CalendarExtender CalendarExtender2;
    protected CustomValidator CustomValidator1;
    protected Label Label7;
    protected TextBox txtEndDate;
    protected RequiredFieldValidator Requiredfieldvalidator4;
    protected CalendarExtender CalendarExtender1;
    protected CustomValidator Customvalidator2;
    protected Label Label11;
    protected TextBox txtNumDay;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected Label Label15;
    protected DropDownList cboCompanySalary;
    protected CheckBox CBSalary;
    protected Label lbFormField;
    protected DropDownList cboTrainingPlaceID;
    protected Label Label16;
    protected TextBox txtNote;
    protected RegularExpressionValidator RegularExpressionValidator4;
    protected CascadingDropDown ccdCurencyID;
    protected CascadingDropDown ccdCurency1ID;
    protected CascadingDropDown ccdFormTypeID;
    protected CascadingDropDown ccdFormDomainID;
    protected CascadingDropDown ccdFieldID;
    protected CascadingDropDown ccdFormStyleID;
    protected CascadingDropDown ccdTrainingLocationID;
    protected CascadingDropDown ccdTrainingPlaceID;
    protected Button cmdSave;
    protected Button cmdAddNew;
    protected Label Label2;
    protected Label lbErrorDel;
    protected DataGrid dtgList;
    protected Button cmdDelete;
    protected Label Label1;
    protected DataGrid dtgList2;
    protected HtmlInputHidden hidEmployeeID;
    protected HtmlInputHidden hidCertificateID;

    #endregion

    #region PageEvent

    protected void Page_Load(object sender, EventArgs e)
    {
        
        // Setup runs only on the first request; postbacks skip this block, so breadcrumbs and
        // grids are not rebuilt here on later requests.
        if (!IsPostBack)
        {
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "List.aspx");
            PageLinks.AddLink(PagePageName, "");
            // An empty sEmpID means there is no employee to show.
            if (sEmpID != "")
            {
                Session.Add("blnStatusFlag", "true");
                UcEmpHeader1.sEmpID = sEmpID;
                // The header link is built as "M" + module ID + "/" + form ID; for example, module
                // 5 and form F give M5/F.
                UcEmpHeader1.sHyperLink = "M" + PageModuleID + "/" + PageFormID;
            }
            else
            {
                // Redirect ends the response, so the lines below do not run when there is no
                // employee; the same M<module>/<form> value travels as the HyperLink query
                // parameter.
                Response.Redirect("List.aspx?HyperLink=M" + PageModuleID + "/" + PageFormID);
            }
          
            // Whatever the branch above stored, the flag ends as "AddNew", marking the form as
            // ready for a new entry.
            Session["blnStatusFlag"] = "AddNew";
            BindDataGrid();
            BindDataGrid2();

        }
    }

    #endregion

    #region PublicFunction and Procedure

    /// <summary>
    /// Binds dtgList to a freshly created DataTable with no rows, so the grid shows empty; on
    /// failure the message goes to Session["msgError"] and the user is sent to the shared error
    /// page.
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
    /// <summary>
    /// Same empty binding as BindDataGrid, applied to the second grid, dtgList2, with the same
    /// error handling.
    /// </summary>
    private void BindDataGrid2()
    {
        try
        {
            DataTable dtbTemp = new DataTable();
            dtgList2.DataSource = dtbTemp;
            dtgList2.DataBind();
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    #endregion
}
