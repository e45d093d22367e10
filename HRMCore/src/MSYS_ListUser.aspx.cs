/*
 * Lists all users in a grid, with paging, deletion of checked rows and a link to the new-user
 * page. Deletion switches clsDB to the system connection for the loop. It switches back on
 * success, on the redirect abort and on error, and it restores the connection before the grid
 * reloads. Errors are stored in Session["msgError"] and the user is sent to ErrorPage.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Com;
using Framework.Controls;
using HRMCore.Com;

using System.Drawing.Imaging;
using System.Data.SqlClient;
using Framework.Class;
public class MSYS_ListUser : Framework.Class.PageCom
{
    protected Framework.Controls.PageLinks PageLinks;
    protected Label Label4;
    protected Button cmdAddNew;
    protected Button cmdDelete;
    protected Label LblResponse;
    protected DataGrid dtgList;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Breadcrumb links are built and the grid is filled only on the first load. Later
            // events rebind the grid themselves.
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "ListUser.aspx");
            PageLinks.AddLink(PagePageName, "");
            BindDataGrid();
        }
        // Set on every request. When the user declines the browser prompt, the click returns false
        // and no postback happens.
        cmdDelete.Attributes["OnClick"] = "return confirm('Would you like to delete checked ?');";
    }
    private void BindDataGrid()
    {
        try
        {
            DataTable tblShow = new DataTable();
            tblShow = clsUser.GetAllUser("","");

            dtgList.DataSource = tblShow;
            dtgList.DataBind();
        }
        catch (Exception ex)
        {
            // On failure the message is kept in Session["msgError"], the exception is logged
            // against Mession.GlbUser, and Redirect ends the request.
            this.Session["msgError"] = ex.Message.ToString();
            Framework.Com.clsEventLog.eventlog_create(Mession.GlbUser, "", this, ex);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {

        try
        {

            // BindDataGrid reloads and binds the data source. The index is then changed and the
            // grid is bound again so the requested page is shown.
            BindDataGrid();
            dtgList.CurrentPageIndex = e.NewPageIndex;
            dtgList.DataBind();

        }
        catch (Exception ex)
        {
            this.Session["msgError"] = ex.Message.ToString();
            Framework.Com.clsEventLog.eventlog_create(Mession.GlbUser, "", this, ex);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    protected void cmdDelete_Click(object sender, EventArgs e)
    {
        try
        {
            CheckBox chkSelect = new CheckBox();
            string strID = "";
            int index;
            string strMess;
            // All deletes in the loop share the system connection set here.
            clsDB.sConnection = Framework.Com.Config.ConnectionString_SYS;
            // Cells[0] must hold the UserID. The first failed delete redirects, which ends the
            // request, so later checked rows stay; the outer catch restores the connection.
            for (index = 0; index < dtgList.Items.Count; index++)
            {
                strMess = "";
                chkSelect = (CheckBox)dtgList.Items[index].FindControl("chkDelete");
                if (chkSelect.Checked)
                {
                    try
                    {
                        strID = dtgList.Items[index].Cells[0].Text.ToString().Trim();
                        // A non-empty string returned by sImpactDB is treated as an error message.
                        strMess = clsDB.sImpactDB("Delete", "spfrmSYS_User", "@UserID", strID, PageUserID);
                        if (strMess != "")
                        {
                           this.Session["msgError"] = strMess;
                           Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                        }

                    }
                    catch (System.Threading.ThreadAbortException)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        this.Session["msgError"] = ex.Message.ToString();
                        Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                    }

                }
            }
            clsDB.sConnection = Framework.Com.Config.ConnectionString;
            // The grid reloads only after the connection is restored, so the user query runs on
            // the default connection.
            BindDataGrid();
        }
        catch (System.Threading.ThreadAbortException)
        {
            // The abort raised by Redirect arrives here. The connection is restored and the abort
            // continues.
            clsDB.sConnection = Framework.Com.Config.ConnectionString;
            throw;
        }
        catch (Exception ex)
        {
            // The default connection is restored before redirecting, so a failure does not leave
            // the connection pointing at the system database.
            clsDB.sConnection = Framework.Com.Config.ConnectionString;
            this.Session["msgError"] = ex.Message.ToString();
            Framework.Com.clsEventLog.eventlog_create(Mession.GlbUser, "", this, ex);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");

        }
    }

    protected void cmdAddNew_Click(object sender, EventArgs e)
    {
        // Leaves the list for NewUser.aspx.
        Response.Redirect("NewUser.aspx");
    }
}
