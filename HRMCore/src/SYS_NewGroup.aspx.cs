/*
 * Maintains user groups: the grid lists groups filtered by the name box, the form edits one group,
 * and checked rows can be deleted. Session "blnStatusFlag" picks update ("true", when the page
 * opens with a GroupID) or insert ("false", on a blank form, after AddNew or after a save). Saves
 * and deletes switch clsDB to the system connection. Errors are shown with ShowMsgBox and the page
 * stays, except in LoadData, which redirects.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using Framework.Com;
using Framework.Controls;
using HRMCore.Com;
using Framework.Class;
public class MSYS_NewGroup : PageCom
{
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

    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            // The form is cleared before the grid loads, so the first listing uses an empty name
            // filter. LoadData fills the fields only afterwards.
            ClearControl();
            Load_dtgGrid();
            if (Request.Params["GroupID"] != null)
            {
                Session.Add("blnStatusFlag", "true");
                LoadData(Request.Params["GroupID"]);
            }
            else
            {
                Session.Add("blnStatusFlag", "false");
                // Only the new-group path makes the ID box editable.
                txtID.ReadOnly = false;

            }

        }
      
        


       

    }
    /// <summary>
    /// An empty result makes Rows[0] throw, which sends the user to ErrorPage.aspx through
    /// Session["msgError"].
    /// </summary>
    private void LoadData(string strID)
    {

        try
        {
            using (DataTable tbl = clsGroup.GetGroupID(strID))
            {
                DataRow dr = tbl.Rows[0];

                txtID.Text = strID;
                txtGroupName.Text = dr["GroupName"].ToString();
                txtNote.Text = dr["Note"].ToString();
            }
        }
        catch (Exception ex)
        {
            this.Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }


    }
    private void Load_dtgGrid()
    {
        try
        {
            // The name box doubles as the search filter, so whatever text it holds limits the
            // listing.
            dtgList.DataSource = clsGroup.GetAllGroup(txtGroupName.Text);
            dtgList.DataBind();
        }
        catch (Exception ex)
        {

            clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Error, ex.Message, true);
            return;

        }


    }
    private void ClearControl()
    {
        clsCommon.ClearControlValue(this);

    }

    protected void cmdAddNew_Click(object sender, EventArgs e)
    {
        ClearControl();
        Session.Add("blnStatusFlag", "false");
    }
    protected void cmdSave_Click(object sender, EventArgs e)
    {
        try
        {
            // The system connection is switched in before the save and switched back afterwards.
            // Any path that skips the restore leaves the system connection in place for the rest
            // of the request.
            clsDB.sConnection = Framework.Com.Config.ConnectionString_SYS;
            string strMess = "";
            if (Session["blnStatusFlag"].ToString() == "true")
            {
                // Update passes txtID.Text as @GroupID; Save passes an empty name and value.
                strMess = clsDB.sImpactDB(this.Page, "Update", "spfrmSYS_Group"
                                                              , "@GroupID", txtID.Text
                        , PageUserID
                        );

            }

            else
            {
                strMess = clsDB.sImpactDB(this.Page,
                        "Save",
                        "spfrmSYS_Group"
                        , "", ""
                        , PageUserID
                          );


            }


            // The form is cleared before the reload, so the grid refreshes with an empty name
            // filter. The flag then returns to "false" so that the next save inserts.
            ClearControl();
            Load_dtgGrid();
            clsDB.sConnection = Framework.Com.Config.ConnectionString;
            Session.Add("blnStatusFlag", "false");

            lblMessage.Text = strMess;
        }
        catch (Exception ex)
        {
            clsDB.sConnection = Framework.Com.Config.ConnectionString;
            clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Error, ex.Message, true);
            return;
        }
    }
    protected void cmdDelete_Click(object sender, EventArgs e)
    {


        try
        {
            clsDB.sConnection = Framework.Com.Config.ConnectionString_SYS;
            CheckBox chkSelect = new CheckBox();
            string strID = "";
            int index;
            string strMess;

            // When a row's delete fails, a message box is shown and the loop goes on to later
            // checked rows.
            for (index = 0; index < dtgList.Items.Count; index++)
            {
                strMess = "";
                chkSelect = (CheckBox)dtgList.Items[index].FindControl("chkDelete");
                if (chkSelect.Checked)
                {
                    try
                    {
                        strID = dtgList.Items[index].Cells[0].Text.ToString().Trim();
                        strMess = clsDB.sImpactDB("Delete", "spfrmSYS_Group", "@GroupID", strID, PageUserID);
                        if (strMess != "")
                        {
                            clsUtil.ShowMsgBox(this.Page, HRMCore.Com.clsSysParam.Msg.Error, strMess, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        clsUtil.ShowMsgBox(this.Page, HRMCore.Com.clsSysParam.Msg.Error, ex.Message, true);
                    }

                }


            }


            // The grid reloads while the system connection is still set. The default connection is
            // restored only afterwards.
            Load_dtgGrid();

            clsDB.sConnection = Framework.Com.Config.ConnectionString;
        }
        catch (Exception ex)
        {
            clsUtil.ShowMsgBox(this.Page, HRMCore.Com.clsSysParam.Msg.Error, ex.Message, true);
            return;

        }
    }

    protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        try
        {

            Load_dtgGrid();
            // Load_dtgGrid binds once. The new page index is then set and the grid is bound again.
            dtgList.CurrentPageIndex = e.NewPageIndex;
            dtgList.DataBind();
        }
        catch (Exception ex)
        {

            clsUtil.ShowMsgBox(this.Page, HRMCore.Com.clsSysParam.Msg.Error, ex.Message, true);
            return;
        }

    }
    protected void cmdSearch_Click(object sender, EventArgs e)
    {
        try
        {
            // Runs the same query as Load_dtgGrid, filtering by the text now in the name box. The
            // current page index is kept.
            dtgList.DataSource = clsGroup.GetAllGroup(txtGroupName.Text);
            dtgList.DataBind();
        }
        catch (Exception ex)
        {
            clsUtil.ShowMsgBox(this.Page, HRMCore.Com.clsSysParam.Msg.Error, ex.Message, true);
            return;
        }
    }



}
