/*
 * Creates a new login account tied to an employee, or edits an existing one when the query string
 * carries an ID. On first load the presence of that ID is stored in session as "blnStatusFlag",
 * and cmdSave_Click later reads it to choose between updating and adding. On every request,
 * including postbacks, the employee list is rebuilt from the selected company and department. A
 * radio list shows or hides the password rows, and that visibility decides whether an update sends
 * a new password.
 */
using System;
using System.Data;
using Framework.Com;
using Framework.Class;
using HRMCore.Class.HR;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class MSYS_NewUser : PageCom
{
    protected Framework.Controls.PageLinks PageLinks;
    protected Label Label4;
    protected RadioButtonList rdbStyle;
    protected ValidationSummary valErrorSum;
    protected CompareValidator ValOrder;
    protected Label Label3;
    protected DropDownList cboCompany;
    protected RequiredFieldValidator Requiredfieldvalidator5;
    protected Label Label5;
    protected DropDownList cboDept;
    protected RequiredFieldValidator Requiredfieldvalidator7;
    protected Label Label2;
    protected DropDownList cboEmp;
    protected RequiredFieldValidator Requiredfieldvalidator4;
    protected AjaxControlToolkit.CascadingDropDown ccd1;
    protected AjaxControlToolkit.CascadingDropDown ccd2;
    protected Label Label8;
    protected TextBox txtID;
    protected Label Label1;
    protected TextBox txtUserName;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected HtmlTableRow trPass;
    protected Label Label6;
    protected TextBox txtPassword;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected HtmlTableRow trPass1;
    protected Label Label7;
    protected TextBox txtComfirmPass;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected Label Label9;
    protected DropDownList cboCopyPer;
    protected Label Label10;
    protected DropDownList cboGroupPer;
    protected Button cmdSave;
    protected Button cmdCancel;
    protected Label LblResponse;
    protected DataGrid dtgList;

    protected void Page_Load(object sender, EventArgs e)
    {
        // This local shadows the page property and is reused below as a scratch flag for two more
        // conditions.
        bool IsPostBack = Page.IsPostBack;
        if (!IsPostBack)
        {
            this.PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            this.PageLinks.AddLink(PageModuleName, "ListUser.aspx");
            this.PageLinks.AddLink(PagePageName, "");
            // An ID in the query string means edit mode; the session flag set here outlives this
            // request so the save handler can read it.
            IsPostBack = this.Request.Params["ID"] != null;
            if (IsPostBack)
            {
                Session.Add("blnStatusFlag", "true");
                LoadData(Request.Params["ID"]);
            }
            else
                Session.Add("blnStatusFlag", "false");
        }
        // With no department chosen the employee list is disabled, since it is filtered by
        // department.
        IsPostBack =cboDept.SelectedValue != "";
        if (IsPostBack)
        {
            cboEmp.Enabled = true;
            // The selection is captured before the list is reloaded and reapplied only if that
            // employee is still present, so a value the new list lacks is never assigned.
            string sEmpID = cboEmp.SelectedValue;
            LoadCombox(cboCompany.SelectedValue, cboDept.SelectedValue);
            if (cboEmp.Items.FindByValue(sEmpID) != null)
                cboEmp.SelectedValue = sEmpID;
        }
        else
            cboEmp.Enabled = false;
    }
    #region Load Data
    private void LoadData(string strID)
    {
        try
        {
            // Only the first row is read; an empty result makes Rows[0] throw, which the catch
            // turns into a redirect to the error page.
            using (DataTable dt = clsUser.GetUserID(strID))
            {
                DataRow dr = dt.Rows[0];
                this.txtID.Text = strID;
                // The cascading dropdowns take the stored company and department, while the grid
                // and employee list are loaded straight from the row values rather than from
                // posted selections.
                ccd1.SelectedValue = dr["LSCompanyID"].ToString();
                ccd2.SelectedValue = dr["LSDeptID"].ToString();
                this.txtUserName.Text = dr["sUserName"].ToString();
                Load_dtgGrid(dr["LSCompanyID"].ToString(), dr["LSDeptID"].ToString());
                LoadCombox(dr["LSCompanyID"].ToString(), dr["LSDeptID"].ToString());
                // This is set after LoadCombox so the employee value already exists among the
                // items.
                cboEmp.SelectedValue = dr["EmployeeID"].ToString();
                cboEmp.Enabled = true;
            }
        }
        catch (Exception ex)
        {
            // The message reaches ErrorPage.aspx through session state.
            this.Session["msgError"] = ex.Message.ToString();
            this.Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    public void LoadCombox(string ComID,string sDeptID)
    {
        // Results are bound with EmployeeID as each item's value and EmpName as its text.
        DataTable dtbSouce = clsEmployee.SearchEmployee(null, null, ComID, sDeptID, null, null, 2, PageUserID);
        clsCommon.LoadDropDownListControl(cboEmp, dtbSouce, "EmployeeID", "EmpName", false);
    }
    private void Load_dtgGrid(string CompanyID,string DeptID)
    {
        try
        {
            DataTable dt = new DataTable();
            dt = clsUser.GetAllUser(CompanyID, DeptID);
            this.dtgList.DataSource = dt;
            this.dtgList.DataBind();

        }
        catch (Exception ex)
        {
            this.Session["msgError"] = ex.Message.ToString();
            this.Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    #endregion
    /// <summary>
    /// Only the grid is refreshed here; the employee list is rebuilt in Page_Load on the same
    /// postback.
    /// </summary>
    protected void cboDept_SelectedIndexChanged(object sender, EventArgs e)
    {
        Load_dtgGrid(cboCompany.SelectedValue,cboDept.SelectedValue);
    }
    protected void cmdCancel_Click(object sender, EventArgs e)
    {
        this.Response.Redirect("ListUser.aspx");
    }
    protected void cmdSave_Click(object sender, EventArgs e)
    {
        try
        {
            // The hash is computed before branching, so both add and update receive the MD5 hex
            // form rather than the typed text.
            string sPassword = FormsAuthentication.HashPasswordForStoringInConfigFile(this.txtPassword.Text, "md5");
            // "true" is written only when Page_Load found an ID, so this selects update.
            bool isOK = this.Session["blnStatusFlag"].ToString()=="true";
            if (isOK)
            {
                // With the password rows hidden (Domain), the stored password stays (null).
                isOK = clsUser.UpdateUser(this.txtID.Text,cboEmp.SelectedValue, txtUserName.Text, this.trPass.Visible ? (object)sPassword : DBNull.Value);
                if (isOK)
                {
                    // A successful update leaves the page; a successful add stays on it for the
                    // next entry.
                    Response.Redirect("ListUser.aspx");
                }
            }
            else
            {
                isOK = clsUser.AddUser(cboEmp.SelectedValue, txtUserName.Text, sPassword);
                if (isOK)
                {
                    LblResponse.Text = "OK";
                    // The grid is rebound with the current filters before ClearControlValue resets
                    // the form fields.
                    Load_dtgGrid(cboCompany.SelectedValue, cboDept.SelectedValue);
                    clsCommon.ClearControlValue(this);
                    
                }
            }
        }
        catch
        {
        }
    }
    protected void rdbStyle_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Only the value "1" shows the password rows; any other value hides them.
        if (this.rdbStyle.SelectedValue != "1")
        {
            this.trPass.Visible = false;
            this.trPass1.Visible = false;
        }
        else
        {
            this.trPass.Visible = true;
            this.trPass1.Visible = true;
        }
    }
}
