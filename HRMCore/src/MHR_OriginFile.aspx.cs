/*
 * On its first request, the page sets breadcrumbs and the employee header, or returns to List.aspx
 * when no employee ID is present, then fills the grid. The grid data comes from
 * clsOriginFile.GetDataOriginFile(), which is called without any employee argument. Errors go to
 * ErrorPage.aspx, with the message in Session["msgError"].
 */
using System;
using System.Data;
using Framework.Com;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Framework.Class;
using Framework.Controls;
using HRMCore.Class.HR;
using HRMCore.Include;

public class MHR_OriginFile : PageCom
{
    #region BaseProperty

    protected PageLinks PageLinks;
    protected Label Label1;
    protected Label LblError;
    protected ucEmpHeader UcEmpHeader1;
    protected DataGrid dtgList;
    protected Button cmdSave;
    protected HtmlInputHidden txtHideEmpID;

    #endregion
    #region PageEvent

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "List.aspx");
            PageLinks.AddLink(PagePageName, "");
            if (sEmpID != "")
            {
                Session.Add("blnStatusFlag", "true");
                UcEmpHeader1.sEmpID = sEmpID;
                UcEmpHeader1.sHyperLink = "M" + PageModuleID + "/" + PageFormID;
            }
            else
            {
                // Redirect ends the response, so BindDataGrid is skipped when there is no
                // employee.
                Response.Redirect("List.aspx?HyperLink=M" + PageModuleID + "/" + PageFormID);
            }
            Session["blnStatusFlag"] = "AddNew";
            BindDataGrid();
        }
    }

                    #endregion
    private void BindDataGrid()
    {
        try
        {
            DataTable dtbTemp = new DataTable();
            // The empty table created above is replaced at once by the query result.
            dtbTemp = clsOriginFile.GetDataOriginFile();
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
