/*
 * Handles a web form that creates a user account or edits an existing one. On first load it builds
 * breadcrumb links, and an ID in the request switches the page to edit mode. Edit mode is stored
 * in session as the string "true" or "false", which the save handler reads back later. Edit mode
 * fills the form from the stored user, the grid of that department's users and the employee list.
 * Save hashes the password, then either updates the user and returns to the list, or adds a user,
 * refreshes the grid and clears the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Security;
using Framework.Class;
using Framework.Controls;
using Framework.Com;
using HRMCore.Class.HR;
using AjaxControlToolkit;

public class MSYS_NewUser : PageCom
{
    #region Web Form Designer generated code

    protected PageLinks PageLinks;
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
    protected CascadingDropDown ccd1;
    protected CascadingDropDown ccd2;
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

    #endregion

    #region LOAD

    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!IsPostBack)
        {
            PageLinks.AddLink(this.GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(this.PageModuleName, "ListUser.aspx");
            PageLinks.AddLink(this.PagePageName, "");
        
            // An ID parameter means edit mode; without one, save takes the add path.
            if (Request.Params["ID"] != null)
            {
                Session.Add("blnStatusFlag", "true");
                LoadData(Request.Params["ID"]);
            }
            else
            {
                Session.Add("blnStatusFlag", "false");
            }
        }

        // This runs on every request, postbacks included, so the employee list is rebuilt from the
        // current company and department each time, and it stays disabled until a department is
        // chosen.
        if (cboDept.SelectedValue != "")
        {
            cboEmp.Enabled = true;
            LoadCombox(cboCompany.SelectedValue, cboDept.SelectedValue);
        }
        else
            cboEmp.Enabled = false;
    }
    private void LoadData(string strID)
    {
        try
        {
            // Only the first row is read. An unknown ID gives an empty table, so Rows[0] throws,
            // and the catch below sends the message to the error page.
            using (DataTable dtb = clsUser.GetUserID(strID))
            {
                DataRow dr = dtb.Rows[0];
                txtID.Text = strID;
                // The selections are set through the cascading extenders rather than on the
                // drop-down lists themselves.
                ccd1.SelectedValue = dr["LSCompanyID"].ToString();
                ccd2.SelectedValue = dr["LSDeptID"].ToString();
                txtUserName.Text = dr["sUserName"].ToString();
                Load_dtgGrid(dr["LSCompanyID"].ToString(), dr["LSDeptID"].ToString());
                LoadCombox(dr["LSCompanyID"].ToString(), dr["LSDeptID"].ToString());
                // The employee is selected only after LoadCombox has filled the list, so that the
                // stored EmployeeID is among the items.
                cboEmp.SelectedValue = dr["EmployeeID"].ToString();
                cboEmp.Enabled = true;
            }
        }
        catch (Exception Exc)
        {
            Session["msgError"] = Exc.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    public void LoadCombox(string ComID, string sDeptID)
    {
        // The null arguments and 2 are passed as they stand; only company, department and the
        // page's user ID narrow the search.
        DataTable dt = clsEmployee.SearchEmployee(null, null, ComID, sDeptID, null, null, 2, this.PageUserID);
        // Employee IDs become the item values and EmpName the displayed text.
        clsCommon.LoadDropDownListControl(cboEmp, dt, "EmployeeID", "EmpName", false);
    }
    private void Load_dtgGrid(string CompanyID, string DeptID)
    {
        try
        {
            DataTable dtb = new DataTable();
            dtb = clsUser.GetAllUser(CompanyID, DeptID);
            dtgList.DataSource = dtb;
            dtgList.DataBind();
        }
        catch (Exception Exc)
        {
            // Errors take the same route as LoadData: the message goes into session, then the
            // browser is redirected to the error page.
            Session["msgError"] = Exc.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    #endregion

    #region EVENT
    protected void cboDept_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Only the grid is refreshed here; Page_Load already reloads the employee list for the new
        // department on this postback.
        Load_dtgGrid(cboCompany.SelectedValue, cboDept.SelectedValue);
    }
    protected void cmdCancel_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("ListUser.aspx");
    }
    protected void cmdSave_Click(object sender, System.EventArgs e)
    {

        try
        {

            // The hash is computed before the branch, so both paths use the same MD5 text of
            // whatever the password box holds.
            string newPass = FormsAuthentication.HashPasswordForStoringInConfigFile(txtPassword.Text, "md5");
            // The flag set in Page_Load on first load picks update or add.
            if (this.Session["blnStatusFlag"].ToString() == "true")
            {
                // With the password rows hidden (Domain), the stored password stays (null).
                if (clsUser.UpdateUser(txtID.Text, cboEmp.SelectedValue, txtUserName.Text, trPass.Visible ? (object)newPass : DBNull.Value))
                {
                    Response.Redirect("ListUser.aspx");
                }
            }
            else
            {
                // Adding always stores the hash, whether or not the password rows are visible.
                if (clsUser.AddUser(cboEmp.SelectedValue, txtUserName.Text, newPass))
                {
                    LblResponse.Text = "OK";
                    Load_dtgGrid(cboCompany.SelectedValue, cboDept.SelectedValue);
                    // The grid is rebound before the form is cleared, so it uses the company and
                    // department still selected.
                    clsCommon.ClearControlValue(this);
                }
            }
        }
        catch (Exception Exc)
        {
            // Save errors appear in the response label rather than on the error page.
            LblResponse.Text = Exc.Message;
        }
    }
    protected void rdbStyle_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Only the value "1" shows both password rows. Any other choice hides them, and then an
        // update leaves the stored password as it is.
        if (rdbStyle.SelectedValue != "1")
        {
            trPass.Visible = false;
            trPass1.Visible = false;
        }
        else
        {
            trPass.Visible = true;
            trPass1.Visible = true;
        }
    }
    #endregion
}
