/*
 * Lists employees. On first load, Page_Load adds breadcrumb links and binds with
 * clsEmployee.SearchEmployee, using no filters, 2 in the status position, and the current user ID.
 * The search and paging rebind from the inputs inside UcEmpSearch1. Clicking a row's link stores
 * that employee's ID in Mession.GlbEmpID and redirects to Employee.aspx, or to the page named by
 * the "HyperLink" request parameter. A bind failure stores the message in Session["msgError"],
 * logs it, and redirects to ErrorPage.aspx.
 */
using System;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Web.UI.WebControls.Adapters;
using System.Web.UI.Adapters;

using Framework.Com;
using Framework.Class;
using Framework.Controls;

using HRMCore.Class.HR;
using HRMCore.Class.TR;

public partial class MHR_List :PageCom
{
    #region Events Handler
    //  >> Page Load
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(this.PageModuleName, "List.aspx");
            // The last breadcrumb has an empty URL because it names the current page.
            PageLinks.AddLink(this.PagePageName, "");
            BindDataGrid2();
        }
    }

    #endregion
    #region Private Methods

    //--- Paging, Sorting, Binding
    private void BindDataGrid2()
    {
        try
        {
           
            DataTable dt = new DataTable();
            // Passes 2 where BindDataGrid passes the selected employee status.
            dt = clsEmployee.SearchEmployee(null, null, null, null, null, null, 2, this.PageUserID);
            dtgList.DataSource = dt;
            dtgList.DataBind();           
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, ex);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }

    }

    private void BindDataGrid()
    {
        try
        {
            // The inputs are found by ID inside the user control. A missing ID gives null, the
            // property access throws, and the catch sends the user to the error page.
            System.Web.UI.WebControls.TextBox text = ((System.Web.UI.WebControls.TextBox)(UcEmpSearch1.FindControl("txtEmployeeCode")));
            System.Web.UI.WebControls.TextBox text1 = ((System.Web.UI.WebControls.TextBox)(UcEmpSearch1.FindControl("txtEmployeeName")));
            DropDownList ddlCom = ((System.Web.UI.WebControls.DropDownList)(UcEmpSearch1.FindControl("cboCompanyID")));
            DropDownList ddlDep = ((System.Web.UI.WebControls.DropDownList)(UcEmpSearch1.FindControl("cboDeptID")));
            DropDownList ddlGroup = ((System.Web.UI.WebControls.DropDownList)(UcEmpSearch1.FindControl("cboSectionID")));
            DropDownList ddlPosition = ((System.Web.UI.WebControls.DropDownList)(UcEmpSearch1.FindControl("cboPositionID")));
            DropDownList ddlStatus = ((System.Web.UI.WebControls.DropDownList)(UcEmpSearch1.FindControl("cboEmployeeStatusID")));
            
                      
            // Only the two free-text values go through SafeDataString. The list selections are
            // passed as they are.
            string custID = clsCommon.SafeDataString(text.Text);
            string fName = clsCommon.SafeDataString(text1.Text);

            DataTable dt = new DataTable();
            dt = clsEmployee.SearchEmployee(custID, fName, ddlCom.SelectedValue, ddlDep.SelectedValue, ddlGroup.SelectedValue, ddlPosition.SelectedValue, ddlStatus.SelectedValue, this.PageUserID);
            dtgList.DataSource = dt;
            dtgList.DataBind();
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, ex);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }

    }

    #endregion
    #region Event

    protected void cmdAddNew_Click(object sender, EventArgs e)
    {
        Response.Redirect("EmployeeNew.aspx");
    }

    //--- Search button
    protected void cmdSearch_Click(object sender, EventArgs e)
    {
        BindDataGrid();
    }

    //--- Paging, Sorting
    protected void dtgList_PageIndexChanged(Object source, DataGridPageChangedEventArgs e)
    {
        // The first bind uses the old index. The second DataBind reuses the DataSource that
        // BindDataGrid set, so the new page is shown. Paging always uses the search inputs, even
        // after the unfiltered first-load list.
        BindDataGrid();

        dtgList.CurrentPageIndex = e.NewPageIndex;
        dtgList.DataBind();
    }

    //-- Edit, Delete
    protected void dtgList_ItemCommand(Object source, DataGridCommandEventArgs e)
    {
        // The empty catch swallows every failure here. Response.Redirect's ThreadAbortException is
        // rethrown by the runtime at the end of the catch, so the redirect still takes place.
        try
        {
            string sLink = clsCommon.GetMyApplicationPath() + "/MHR/Employee.aspx";
            String sEmpID = "";

            if (e.CommandName == "hpLink")
            {
                // The override is a path relative to the application root.
                if (Request.Params["HyperLink"] != null)
                    sLink = clsCommon.GetMyApplicationPath() + "/" +
                        Request.Params["HyperLink"];

                // Cell 1 holds the employee ID. Mession.GlbEmpID carries it to the target page.
                sEmpID = e.Item.Cells[1].Text.Trim();
                Mession.GlbEmpID = sEmpID;
                
                Response.Redirect(sLink);
            }
        }
        catch
        {
        }
    }
   

    #endregion

}
