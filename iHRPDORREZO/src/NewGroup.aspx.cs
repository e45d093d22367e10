/*
 * Maintains user groups through a form of ID, name and note above a grid of groups filtered by
 * name. The session value "blnStatusFlag" decides whether Save updates a group or adds one. It is
 * set to "true" when the page opens with a GroupID query parameter, and to "false" otherwise, on
 * Add New and after a save. Saves and deletes run against the system connection on the shared
 * clsDB setting, which is then set back to the default.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Framework.Class;
using Framework.Controls;
using Framework.Com;
using HRMCore.Com;

public class MSYS_NewGroup : PageCom
{
    #region Web Form Designer generated code
    protected HRMCore.Include.TableField_top tableField_top1;
    protected Label Label7;
    protected TextBox txtID;
    protected Label Label1;
    protected TextBox txtGroupName;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected Label Label2;
    protected TextBox txtNote;
    protected Label lblMessage;
    protected Label Label3;
    protected HRMCore.Include.TableField_bottom tableField_bottom1;
    protected Button cmdSearch;
    protected Button cmdAddNew;
    protected Button cmdSave;
    protected Button cmdDelete;
    protected DataGrid dtgList;
    #endregion

    #region LOAD

    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!IsPostBack)
        {
            ClearControl();
            Load_dtgGrid();
            // With a GroupID in the query string, the form is filled from that group. Without it,
            // the ID box is made editable for a new group.
            if (Request.Params["GroupID"] != null)
            {
                Session.Add("blnStatusFlag", "true");
                LoadData(Request.Params["GroupID"]);

            }
            else
            {
                Session.Add("blnStatusFlag", "false");
                txtID.ReadOnly = false;
            }
        }
    }
    /// <summary>
    /// Fills the form from the first row returned for the ID. If no row comes back, Rows[0] throws
    /// and the user is sent to the error page.
    /// </summary>
    private void LoadData(string strID)
    {
        try
        {
            using (DataTable dtb = clsGroup.GetGroupID(strID))
            {
                DataRow dr = dtb.Rows[0];
                txtID.Text = strID;
                txtGroupName.Text = dr["GroupName"].ToString();
                txtNote.Text = dr["Note"].ToString();
            }
        }
        catch (Exception Exc)
        {
            Session["msgError"] = Exc.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    /// <summary>
    /// Binds the grid to groups filtered by the text in the name box; on first load that box has
    /// just been cleared. Errors are shown in a message box instead of redirecting.
    /// </summary>
    private void Load_dtgGrid()
    {
        try
        {
            dtgList.DataSource = clsGroup.GetAllGroup(txtGroupName.Text);
            dtgList.DataBind();
        }
        catch (Exception lsExc)
        {
            clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.OK, lsExc.Message, true);
        }
    }

    private void ClearControl()
    {
        clsCommon.ClearControlValue(this);
    }
    #endregion

    #region EVENT
    protected void cmdAddNew_Click(object sender, System.EventArgs e)
    {
        ClearControl();
        Session.Add("blnStatusFlag", "false");

    }
    protected void cmdSave_Click(object sender, System.EventArgs e)
    {
        try
        {
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString_SYS;

            string sReturn = "";
            // "true" means the form holds an existing group, so Update is called with the ID box
            // as @GroupID. Otherwise Save is called.
            if ((this.Session["blnStatusFlag"].ToString() == "true"))
            {
                sReturn = clsDB.sImpactDB(this.Page, "Update", "spfrmSYS_Group", "@GroupID", txtID.Text, this.PageUserID);
            }
            else
            {
                sReturn = clsDB.sImpactDB(this.Page, "Save", "spfrmSYS_Group", "", "", this.PageUserID);
            }

            ClearControl();
            Load_dtgGrid();
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString;
            // After a save, the form goes back to new-group mode.
            Session.Add("blnStatusFlag", "false");

        }
        catch (Exception cmdex)
        {
            clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.OK, cmdex.Message, true);
        }
        finally
        {
            // The finally block restores the default connection even when the save throws.
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString;
        }
    }

    protected void cmdDelete_Click(object sender, System.EventArgs e)
    {
        try
        {
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString_SYS;

            CheckBox chkDelete = new CheckBox();
            string stCode;
            int ij;
            // Each checked row's delete has its own try, so a failure is shown and the loop goes
            // on with the remaining rows. The group code comes from the row's first cell.
            for (ij = 0; ij < dtgList.Items.Count; ij++)
            {
                string sReturn = "";
                chkDelete = (CheckBox)dtgList.Items[ij].FindControl("chkDelete");
                if (chkDelete.Checked == true)
                {
                    try
                    {
                        stCode = dtgList.Items[ij].Cells[0].Text.ToString().Trim();
                        sReturn = clsDB.sImpactDB("Delete", "spfrmSYS_Group", "@GroupID", stCode, this.PageUserID);


                        if (sReturn != "")
                        {
                            clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.OK, sReturn, true);
                        }


                    }
                    catch (Exception e_Debug)
                    {
                        clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.OK, e_Debug.Message, true);
                    }
                }
            }

            Load_dtgGrid();
            Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString;
        }
        catch (Exception ex)
        {
            clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.OK, ex.Message, true);
        }





    }
    /// <summary>
    /// The data source is set again before the page changes, because a DataGrid does not keep its
    /// source across postbacks. The second DataBind renders the new page.
    /// </summary>
    protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        try
        {
            Load_dtgGrid();
            dtgList.CurrentPageIndex = e.NewPageIndex;
            dtgList.DataBind();
        }
        catch (Exception lsExc)
        {
            clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.OK, lsExc.Message, true);
        }
    }
    protected void cmdSearch_Click(object sender, System.EventArgs e)
    {
        try
        {
            dtgList.DataSource = clsGroup.GetAllGroup(txtGroupName.Text);
            dtgList.DataBind();
        }
        catch (Exception lsExc)
        {
            clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.OK, lsExc.Message, true);
        }
    }
    #endregion
}
