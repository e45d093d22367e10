/*
 * Shows the relatives page for one employee. On first load it builds the breadcrumb and either
 * links the header control to the base page's sEmpID or sends the user back to the list. It then
 * marks the session as adding a new entry, binds the grid and keeps the current year for the form.
 */
using System;
using System.Data;

public class MHR_Relation : Framework.Class.PageCom
{
    protected Framework.Controls.PageLinks PageLinks;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.Label LblError;
    protected HRMCore.Include.ucEmpHeader UcEmpHeader1;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.TextBox txtRelationName;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator9;
    protected System.Web.UI.WebControls.Label Label6;
    protected System.Web.UI.WebControls.RadioButton RBMale;
    protected System.Web.UI.WebControls.RadioButton RBFemale;
    protected System.Web.UI.WebControls.Label Label7;
    protected System.Web.UI.WebControls.DropDownList cboRelativeID;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
    protected System.Web.UI.WebControls.Label Label9;
    protected System.Web.UI.WebControls.TextBox txtYear;
    protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
    protected System.Web.UI.WebControls.Label Label8;
    protected System.Web.UI.WebControls.DropDownList cboOccupationID;
    protected System.Web.UI.WebControls.CompareValidator CompareVBirthYear;
    protected System.Web.UI.WebControls.Label Label4;
    protected System.Web.UI.WebControls.TextBox txtNote;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
    protected AjaxControlToolkit.CascadingDropDown ccdRelativeID;
    protected AjaxControlToolkit.CascadingDropDown ccdOccupationID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtHideID;
    protected System.Web.UI.WebControls.Button cmdSave;
    protected System.Web.UI.WebControls.Button cmdDelete;
    protected System.Web.UI.WebControls.Button cmdAddNew;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtHideEmpID;
    protected System.Web.UI.WebControls.TextBox txtDateNow;
    protected System.Web.UI.WebControls.Label LblErrorDel;
    protected System.Web.UI.WebControls.DataGrid dtgList;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!base.IsPostBack)
        {
            this.PageLinks.AddLink(base.GetText(true, "HomePage"), "../Default.aspx");
            this.PageLinks.AddLink(base.PageModuleName, "List.aspx");
            this.PageLinks.AddLink(base.PagePageName, "");
            if (this.sEmpID != "")
            {
                base.Session.Add("blnStatusFlag", "true");
                this.UcEmpHeader1.sEmpID = this.sEmpID;
                this.UcEmpHeader1.sHyperLink = "M" + base.PageModuleID + "/" + base.PageFormID;
            }
            else
            {
                // Passes the same "M" + module + "/" + form value the header receives, as the
                // HyperLink query value.
                base.Response.Redirect("List.aspx?HyperLink=M" + base.PageModuleID + "/" + base.PageFormID);
            }
            // Runs after the first branch, so the "true" set above is replaced at once by
            // "AddNew". After the redirect branch it is never reached, because Redirect ends the
            // request.
            base.Session["blnStatusFlag"] = "AddNew";
            this.BindDataGrid();
            // The four-digit year from the server clock, as text.
            this.txtDateNow.Text = DateTime.Now.ToString("yyyy");
        }
    }

    /// <summary>
    /// Binds an empty DataTable, so the grid renders with no rows. Any failure stores the message
    /// in Session["msgError"] and redirects to ErrorPage.aspx.
    /// </summary>
    private void BindDataGrid()
    {
        try
        {
            this.dtgList.DataSource = new DataTable();
            this.dtgList.DataBind();
        }
        catch (Exception exception)
        {
            base.Session["msgError"] = exception.Message.ToString();
            base.Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
}
