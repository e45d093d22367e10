/*
 * Lists all users in a paged grid and deletes the users whose row is checked. Any failure stores
 * its message in Session["msgError"] and redirects to ErrorPage.aspx, which reads it back.
 * Deletions run against the system connection by switching clsDB.sConnection. Every exit path of
 * the delete handler switches it back to the default connection.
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
using Framework.Class;

public partial class MSYS_ListUser : PageCom
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "ListUser.aspx");
            PageLinks.AddLink(PagePageName, "");

            BindDataGrid();
        }
        // Asks the browser for confirmation first; returning false from confirm cancels the delete
        // postback.
        this.cmdDelete.Attributes["OnClick"] = "return confirm('Would you like to delete checked ?');";
    }
    #region Event

    private void BindDataGrid()
    {
        try
        {
            DataTable dt = new DataTable();
            // Both filters are empty strings, so the grid gets every user the call returns.
            dt = clsUser.GetAllUser("", "");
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

    protected void cmdDelete_Click(object sender, EventArgs e)
    {
        try
        {
            CheckBox chkSelect = new CheckBox();
            string strUserID = "";
            clsDB.sConnection = Framework.Com.Config.ConnectionString_SYS;

            for (int i = 0; i < dtgList.Items.Count; i++)
            {
                string strResult = "";
                chkSelect = (CheckBox)dtgList.Items[i].FindControl("chkDelete");
                if (chkSelect.Checked)
                {
                    try
                    {
                        // The user ID is read from the text of the first grid column.
                        strUserID = dtgList.Items[i].Cells[0].Text.ToString().Trim();
                        // A non-empty result is treated as an error message from the delete and
                        // ends the request with a redirect.
                        strResult = clsDB.sImpactDB("Delete", "spfrmSYS_User", "@UserID", strUserID, base.PageUserID);
                        if (strResult != "")
                        {
                            Session["msgError"] = strResult;
                            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                        }

                    }
                    catch (System.Threading.ThreadAbortException)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        // This redirect also throws ThreadAbortException, which reaches the outer
                        // handler and restores the default connection.
                        Session["msgError"] = ex.Message.ToString();
                        Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                    }
                }


            }

            // Restores the default connection before rebinding, so the list is read through it
            // rather than the system connection.
            clsDB.sConnection = Framework.Com.Config.ConnectionString;
            BindDataGrid();


        }
        catch (System.Threading.ThreadAbortException)
        {
            // Reached by every redirect made inside the loop, so the connection is restored before
            // the abort carries on.
            clsDB.sConnection = Framework.Com.Config.ConnectionString;
            throw;
        }
        catch (Exception ex)
        {
            clsDB.sConnection = Framework.Com.Config.ConnectionString;
            Session["msgError"] = ex.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, ex);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    protected void cmdAddNew_Click(object sender, EventArgs e)
    {
        Response.Redirect("NewUser.aspx");
    }

    protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        try
        {
            // Data is fetched again first, then the new page index is applied and bound again so
            // the grid shows the chosen page.
            BindDataGrid();
            dtgList.CurrentPageIndex = e.NewPageIndex;

            dtgList.DataBind();
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, ex);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }

    }
}
