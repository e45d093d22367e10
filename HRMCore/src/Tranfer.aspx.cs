/*
 * Lets the user record, edit and delete work transfers for the employee in sEmpID. The first load
 * sets links and dropdown prompts, fills the grid of existing records and shows the employee's
 * current placement. Session "blnStatusFlag" decides whether Save calls the procedure with
 * "Update" or "Save": editing a grid row sets it to "true", and a fresh first load leaves it at
 * "AddNew". Every failure stores a message in session "msgError" and redirects to ErrorPage.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxPro;
using Framework.Class;
using System.Data.OleDb;

public partial class MHR_Tranfer : PageCom
{
   
   
    protected void Page_Load(object sender, EventArgs e)
    {
        // AjaxPro registration runs on every request, postbacks included.
        Utility.RegisterTypeForAjax(typeof(MHR_Tranfer));
        if (!IsPostBack)
        {
            //Page Title
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(this.PageModuleName, "List.aspx");
            PageLinks.AddLink(this.PagePageName, "");
            // Without an employee the page cannot work, so the user is sent to the list to pick
            // one.
            if (sEmpID != "")
            {
                // This "true" is overwritten by "AddNew" at the end of the same first load.
                this.Session.Add("blnStatusFlag", "true");
                UcEmpHeader1.sEmpID = sEmpID;
                UcEmpHeader1.sHyperLink = "M" + PageModuleID + "/" + PageFormID;
            }
            else
            {
                Response.Redirect("List.aspx?HyperLink=M" + PageModuleID + "/" + PageFormID);
            }
            //Caption 
            ccdCompanyID.PromptText = GetText(true, "0002");
            ccdDecisionType.PromptText = GetText(true, "0002");
            ccdDeptID.PromptText = GetText(true, "0002");
            ccdGroupID.PromptText = GetText(true, "0002");

            ccdJobTitleID.PromptText = GetText(true, "0002");
            ccdlevelUnit.PromptText = GetText(true, "0002");
            ccdPositionID.PromptText = GetText(true, "0002");
            ccdStatusChangeID.PromptText = GetText(true, "0002");

            //Init
            BindDataGrid();
            LoadDataDefault();
            Session["blnStatusFlag"] = "AddNew";
        }
    }
    private void BindDataGrid()
    {
        try
        {
            DataTable dt = new DataTable();
            dt = HRMCore.Class.HR.clsTranfer.GetDataEmpTranfer(sEmpID);
            dtgList.DataSource = dt;
            dtgList.DataBind();

            // Cells[1] must hold "True" or "False". Rows whose value is false get a disabled
            // checkbox, and any other text makes Convert throw, which the catch turns into the
            // error page.
            for (int i = 0; i < dtgList.Items.Count; i++)
            {
                if (!Convert.ToBoolean(dtgList.Items[i].Cells[1].Text))
                    ((CheckBox)dtgList.Items[i].FindControl("chkSelect")).Enabled = false;
            }
        }
        catch (Exception ex)
        {
            Session["msgError"] = "BindDataGrid:" + ex.Message.ToString();
            Framework.Com.clsEventLog.eventlog_create(Framework.Com.Mession.GlbUser, "", this, ex);
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    private void LoadDataDefault()
    {
        try
        {
            // Names go to the labels and the matching IDs to the "Old" text boxes; when no row
            // comes back, both stay as they were.
            DataRow dr = HRMCore.Class.HR.clsTranfer.GetCurrentInfo(sEmpID);
            if (dr != null)
            {
                lblCompanyData.Text = dr["Company"].ToString().Trim();
                lblFromDepartmentData.Text = dr["Department"].ToString().Trim();
                lblFromGroupNameData.Text = dr["GroupName"].ToString().Trim();
                lblFromPositionData.Text = dr["Position"].ToString().Trim();
                lblFromJobTitle.Text = dr["JobTitle"].ToString().Trim();
                //Current
                txtLSCompanyIDOld.Text = dr["LSCompanyID"].ToString().Trim();
                txtLSDeptIDOld.Text = dr["LSDeptID"].ToString().Trim();
                txtLSGroupIDOld.Text = dr["LSGroupID"].ToString().Trim();
                txtPositionIDOld.Text = dr["PositionID"].ToString().Trim();
                txtJobTitleIDOld.Text = dr["JobTitleID"].ToString().Trim();
            }
        }
        catch (Exception ex)
        {
            Session["msgError"] = "LoadDataDefault:" + ex.Message.ToString();
            Framework.Com.clsEventLog.eventlog_create(Framework.Com.Mession.GlbUser, "", this, ex);
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    /// <summary>
    /// Clears every control value and sets the flag to "false", which sends the next save down the
    /// "Save" branch.
    /// </summary>
    private void ClearControl()
    {
        Framework.Com.clsCommon.ClearControlValue(this);
        this.Session.Add("blnStatusFlag", "false");
    }
    protected void cmdSave_Click(object sender, EventArgs e)
    {
        string msg="";
        // The flag has to be set before this runs, or ToString throws. Only "true" selects Update.
        // Parameter names and values are paired by the "$" separator: "@EmployeeID$@User" matches
        // sEmpID + "$" + PageUserName, for example "E01$admin".
        if (this.Session["blnStatusFlag"].ToString() == "true")
        {
            msg = Framework.Com.clsDB.sImpactDB(this.Page, "Update",
                "spfrmHR_Tranfer", "@EmployeeID$@User", sEmpID + "$" + PageUserName, PageUserID);
        }
        else
        {
            msg = Framework.Com.clsDB.sImpactDB(this.Page, "Save",
                "spfrmHR_Tranfer", "@EmployeeID$@User", sEmpID + "$" + PageUserName, PageUserID);
        }
        // An empty message means success. Redirecting to the form reloads it fresh, which resets
        // the flag to "AddNew".
        if (msg == "")
        {
            Response.Redirect(PageFormID);
        }
        else
        {
            Session["msgError"] = msg.ToString();
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    protected void dtgList_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        try
        {
            // The command name is trimmed and upper-cased first, so "Edit" and " edit " both
            // match. Cells[0] of the clicked row holds the record ID.
            if (e.CommandName.Trim().ToUpper() == "EDIT")
            {
                String WorkingRecordID = dtgList.Items[e.Item.ItemIndex].Cells[0].Text.Trim();
                DataRow dr = HRMCore.Class.HR.clsTranfer.GetDataByID(WorkingRecordID);
                if (dr != null)
                {
                    txtWorkingRecordID.Text = WorkingRecordID;
                    lblCompanyData.Text = dr["Company"].ToString().Trim();
                    lblFromDepartmentData.Text = dr["Department"].ToString().Trim();
                    lblFromGroupNameData.Text = dr["GroupName"].ToString().Trim();
                    lblFromPositionData.Text = dr["Position"].ToString().Trim();
                    lblFromJobTitle.Text = dr["JobTitle"].ToString().Trim();
                    //Current
                    txtLSCompanyIDOld.Text = dr["LSCompanyIDOld"].ToString().Trim();
                    txtLSDeptIDOld.Text = dr["LSDeptIDOld"].ToString().Trim();
                    txtLSGroupIDOld.Text = dr["LSGroupIDOld"].ToString().Trim();
                    txtPositionIDOld.Text = dr["PositionIDOld"].ToString().Trim();
                    txtJobTitleIDOld.Text = dr["JobTitleIDOld"].ToString().Trim();
                    txtDecisionNo.Text = dr["DecisionNo"].ToString().Trim();
                    txtFromDate.Text = FormatDateTime(dr["FromDate"]);
                    // The start date is locked while an existing record is edited.
                    txtFromDate.Enabled = false;
                    txtToDate.Text = FormatDateTime(dr["ToDate"]);
                    txtNote.Text = dr["Note"].ToString().Trim();
                    // Drop List Cascading
                    ccdCompanyID.SelectedValue = dr["LSCompanyID"].ToString().Trim();
                    ccdDeptID.SelectedValue = dr["LSDeptID"].ToString().Trim();
                    ccdGroupID.SelectedValue = dr["LSGroupID"].ToString().Trim();
                    ccdPositionID.SelectedValue = dr["PositionID"].ToString().Trim();
                    ccdJobTitleID.SelectedValue = dr["JobTitleID"].ToString().Trim();
                    ccdStatusChangeID.SelectedValue = dr["StatusChangeID"].ToString().Trim();
                    ccdDecisionType.SelectedValue = dr["DecisionType"].ToString().Trim();
                    ccdlevelUnit.SelectedValue = dr["levelUnit"].ToString().Trim();
                }
                // The flag is set even when no row was found, so a later save still takes the
                // Update branch.
                this.Session.Add("blnStatusFlag", "true");
            }
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Framework.Com.clsEventLog.eventlog_create(Framework.Com.Mession.GlbUser, "", this, ex);
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    /// <summary>
    /// Reloading the page reruns the first-load path, which clears the form and resets the flag.
    /// </summary>
    protected void cmdAddNew_Click(object sender, EventArgs e)
    {
        Response.Redirect(PageFormID);
    }
    protected void cmdDelete_Click(object sender, EventArgs e)
    {
        try
        {
            CheckBox chk = new CheckBox();
            string strTraining;
            for (int i = 0; i < dtgList.Items.Count; i++)
            {
                string msg = "";
                chk = (CheckBox)dtgList.Items[i].FindControl("chkSelect");
                if (chk.Checked == true)
                {
                    try
                    {
                        strTraining = dtgList.Items[i].Cells[0].Text.ToString().Trim();
                        // A checked row is deleted only when Cells[1] is true; otherwise msg stays
                        // empty and the loop moves on.
                        if (Convert.ToBoolean(dtgList.Items[i].Cells[1].Text))
                        {
                            msg = Framework.Com.clsDB.sImpactDB("Delete",
                                 "spfrmHR_Tranfer", "@WorkingRecordID", strTraining, PageUserID);
                        }
                        if (msg != "")
                        {
                            Session["msgError"] = msg;
                            // Passing false means Redirect does not end the request, so the return
                            // is needed to stop the loop and skip the final redirect.
                            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx", false);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        Session["msgError"] = ex.Message.ToString();
                        Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                    }
                }

            }
            // Redirect raises a thread abort here. The empty catch receives it, but the runtime
            // raises it again, so the redirect still takes effect.
            Response.Redirect(PageFormID);
        }
        catch { }
    }
}
