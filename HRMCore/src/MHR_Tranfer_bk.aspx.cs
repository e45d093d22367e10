/*
 * Code-behind for an employee form built on clsTranfer. On first load it shows the employee's
 * current company, department, group, position and job title, keeps their IDs in the *Old text
 * boxes, and lists the employee's records from clsTranfer.GetDataEmpTranfer in dtgList. Editing a
 * row copies that record into the form and sets Session["blnStatusFlag"] to "true", which makes
 * cmdSave_Click call spfrmHR_Tranfer with "Update" instead of "Save". The grid's second column
 * decides both whether a row's checkbox is enabled and whether Delete acts on it. Failures store a
 * message in Session["msgError"] and redirect to ErrorPage.aspx.
 */
using System;
using System.Data;
using Framework.Com;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Framework.Class;
using Framework.Controls;
using System.Web.Services;
using AjaxControlToolkit;
using AjaxPro;
using HRMCore.Class.HR;
using HRMCore.Include;
public class Tranfer_bk : PageCom
{
    #region BaseProperty

    protected PageLinks PageLinks;
    protected Label Label2;
    protected Label LblError;
    protected ucEmpHeader UcEmpHeader1;
    /// <summary>
    /// These five boxes hold the IDs of the starting company, department, group, position and job
    /// title; LoadDataDefault fills them with current values and the edit command with the record's
    /// ...Old columns.
    /// </summary>
    protected TextBox txtLSCompanyIDOld;
    protected TextBox txtLSDeptIDOld;
    protected TextBox txtLSGroupIDOld;
    protected TextBox txtPositionIDOld;
    protected TextBox txtJobTitleIDOld;
    /// <summary>
    /// Holds the WorkingRecordID of the row being edited; only the edit command sets it.
    /// </summary>
    protected TextBox txtWorkingRecordID;
    protected Label Label5;
    protected Label lblCompanyData;
    protected Label Label8;
    protected DropDownList cboLSCompanyID;
    protected RequiredFieldValidator Requiredfieldvalidator5;
    protected Label Label6;
    protected Label lblFromDepartmentData;
    protected Label Label11;
    protected DropDownList cboLSDeptID;
    protected RequiredFieldValidator Requiredfieldvalidator4;
    protected Label Label17;
    protected Label lblFromGroupNameData;
    protected Label Label19;
    protected DropDownList cboLSGroupID;
    protected Label Label1;
    protected Label lblFromPositionData;
    protected Label Label9;
    protected DropDownList cboPositionID;
    protected RequiredFieldValidator Requiredfieldvalidator3;
    protected Label Label3;
    protected Label lblFromJobTitle;
    protected Label Label12;
    protected DropDownList cboJobTitleID;
    protected RequiredFieldValidator Requiredfieldvalidator2;
    protected Label Label14;
    protected DropDownList cboStatusChangeID;
    protected RequiredFieldValidator Requiredfieldvalidator6;
    protected Label Label13;
    protected TextBox txtDecisionNo;
    protected RequiredFieldValidator Requiredfieldvalidator1;
    protected Label Label4;
    protected TextBox txtFromDate;
    protected CalendarExtender CalendarExtender2;
    protected CustomValidator CVdFromDate;
    protected RequiredFieldValidator Requiredfieldvalidator9;
    protected Label Label7;
    protected TextBox txtToDate;
    protected Label Label16;
    protected DropDownList cboDecisionType;
    protected Label Label15;
    protected DropDownList cbolevelUnit;
    protected Label Label10;
    protected TextBox txtNote;
    protected RegularExpressionValidator RegularExpressionValidator2;
    protected HtmlInputHidden txtHideID;
    protected Button cmdSave;
    protected Button cmdDelete;
    protected Button cmdAddNew;
    protected HtmlInputHidden txtHideEmpID;
    protected DataGrid dtgList;
    /// <summary>
    /// The edit command sets these extenders' SelectedValue from the loaded record's current-value
    /// columns.
    /// </summary>
    protected CascadingDropDown ccdCompanyID;
    protected CascadingDropDown ccdDeptID;
    protected CascadingDropDown ccdGroupID;
    protected CascadingDropDown ccdPositionID;
    protected CascadingDropDown ccdJobTitleID;
    protected CascadingDropDown ccdDecisionType;
    protected CascadingDropDown ccdlevelUnit;
    protected CascadingDropDown ccdStatusChangeID;

    #endregion

    #region PageEvent

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registers MHR_Tranfer with AjaxPro on every request, postbacks included, before the
        // first-load check.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(MHR_Tranfer));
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
                // Redirect ends the response, so with no employee ID neither the grid nor the
                // default data is loaded.
                Response.Redirect("List.aspx?HyperLink=M" + PageModuleID + "/" + PageFormID);
            }
            // Grid first, then current data; the flag is set last so the page starts in add-new
            // mode and the next save inserts.
            BindDataGrid();
            LoadDataDefault();
            Session["blnStatusFlag"] = "AddNew";
        }
    }

    #endregion

    #region PublicFunction and Procedure

    private void BindDataGrid()
    {
        try
        {
            DataTable dtbTemp = new DataTable();
            dtbTemp = clsTranfer.GetDataEmpTranfer(sEmpID);
            dtgList.DataSource = dtbTemp;
            dtgList.DataBind();
            // Cell 1 must hold text Convert.ToBoolean accepts, such as "True" or "False". A false
            // row gets its chkSelect box disabled so it cannot be picked for deletion, and any
            // other text throws and lands in the catch below.
            for(int i = 0;i<dtgList.Items.Count ;i++)
            {
                if (!Convert.ToBoolean(dtgList.Items[i].Cells[1].Text))
                    ((CheckBox)dtgList.Items[i].FindControl("chkSelect")).Enabled = false;   
            }
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    /// <summary>
    /// Fills the read-only labels with the employee's current placement and stores the matching IDs
    /// in the *Old boxes; a null row leaves all of them untouched.
    /// </summary>
    private void LoadDataDefault()
    {
        try
        {
            DataRow dtr = clsTranfer.GetCurrentInfo(sEmpID);
            if (dtr != null)
            {
                lblCompanyData.Text = dtr["Company"].ToString().Trim();
                lblFromDepartmentData.Text = dtr["Department"].ToString().Trim();
                lblFromGroupNameData.Text = dtr["GroupName"].ToString().Trim();
                lblFromPositionData.Text = dtr["Position"].ToString().Trim();
                lblFromJobTitle.Text = dtr["JobTitle"].ToString().Trim();
                txtLSCompanyIDOld.Text = dtr["LSCompanyID"].ToString().Trim();
                txtLSDeptIDOld.Text = dtr["LSDeptID"].ToString().Trim();
                txtLSGroupIDOld.Text = dtr["LSGroupID"].ToString().Trim();
                txtPositionIDOld.Text = dtr["PositionID"].ToString().Trim();
                txtJobTitleIDOld.Text = dtr["JobTitleID"].ToString().Trim();
            }
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    /// <summary>
    /// Clears control values through clsCommon.ClearControlValue(this) and sets the flag to
    /// "false", which cmdSave_Click treats like any non-"true" value and saves as new.
    /// </summary>
    private void ClearControl()
    {
        clsCommon.ClearControlValue(this);
        Session.Add("blnStatusFlag", "false");
    }
    #endregion

    #region ControlEvent

    protected void cmdSave_Click(object sender, EventArgs e)
    {
        string strResult = "";

        // Reads the flag with ToString(), so it relies on Page_Load or the edit command having
        // stored a value first.
        if (Session["blnStatusFlag"].ToString() == "true")
        {
            strResult = clsDB.sImpactDB(Page, "Update", "spfrmHR_Tranfer", "@EmployeeID$@User", (sEmpID + "$" + PageUserName), PageUserID);
        }
        else
        {
            strResult = clsDB.sImpactDB(Page, "Save", "spfrmHR_Tranfer", "@EmployeeID$@User", (sEmpID + "$" + PageUserName), PageUserID);
        }
        if (strResult == "")
        {
            Response.Redirect(PageFormID);
        }
        else
        {
            Session["msgError"] = strResult.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }

    }
    protected void dtgList_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        try
        {
            // Matches the command name after trimming and upper-casing, so "Edit" and " edit "
            // both qualify.
            if (e.CommandName.Trim().ToUpper() == "EDIT")
            {
                // Cell 0 of the clicked row carries the WorkingRecordID used as the lookup key.
                string strWorkingRecordID = dtgList.Items[e.Item.ItemIndex].Cells[0].Text.Trim();
                DataRow dtrTemp = clsTranfer.GetDataByID(strWorkingRecordID);
                if (dtrTemp != null)
                {
                    txtWorkingRecordID.Text = strWorkingRecordID;
                    lblCompanyData.Text = dtrTemp["Company"].ToString().Trim();
                    lblFromDepartmentData.Text = dtrTemp["Department"].ToString().Trim();
                    lblFromGroupNameData.Text = dtrTemp["GroupName"].ToString().Trim();
                    lblFromPositionData.Text = dtrTemp["Position"].ToString().Trim();
                    lblFromJobTitle.Text = dtrTemp["JobTitle"].ToString().Trim();
                    
                    // The *Old boxes take the record's ...Old columns here, replacing the
                    // employee's current IDs loaded on first view.
                    txtLSCompanyIDOld.Text = dtrTemp["LSCompanyIDOld"].ToString().Trim();
                    txtLSDeptIDOld.Text = dtrTemp["LSDeptIDOld"].ToString().Trim();
                    txtLSGroupIDOld.Text = dtrTemp["LSGroupIDOld"].ToString().Trim();
                    txtPositionIDOld.Text = dtrTemp["PositionIDOld"].ToString().Trim();
                    txtJobTitleIDOld.Text = dtrTemp["JobTitleIDOld"].ToString().Trim();
                    
                    txtDecisionNo.Text = dtrTemp["DecisionNo"].ToString().Trim();
                    txtFromDate.Text = FormatDateTime(dtrTemp["FromDate"]);
                    // The start date is locked while an existing record is being edited.
                    txtFromDate.Enabled = false;
                    txtToDate.Text = FormatDateTime(dtrTemp["ToDate"]);
                    txtNote.Text = dtrTemp["Note"].ToString().Trim();

                    // The cascading lists are pointed at the record's stored selections.
                    ccdCompanyID.SelectedValue = dtrTemp["LSCompanyID"].ToString().Trim();
                    ccdDeptID.SelectedValue =  dtrTemp["LSDeptID"].ToString().Trim();
                    ccdGroupID.SelectedValue = dtrTemp["LSGroupID"].ToString().Trim();
                    ccdPositionID.SelectedValue = dtrTemp["PositionID"].ToString().Trim();
                    ccdJobTitleID.SelectedValue = dtrTemp["JobTitleID"].ToString().Trim();
                    ccdStatusChangeID.SelectedValue = dtrTemp["StatusChangeID"].ToString().Trim();
                    ccdDecisionType.SelectedValue = dtrTemp["DecisionType"].ToString().Trim();
                    ccdlevelUnit.SelectedValue = dtrTemp["levelUnit"].ToString().Trim();
                }
                // Set even when no record was found, so the next save calls Update.
                Session.Add("blnStatusFlag", "true");
            }
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    /// <summary>
    /// Reloads the form by URL; the fresh first load resets the flag to "AddNew".
    /// </summary>
    protected void cmdAddNew_Click(object sender, EventArgs e)
    {
        Response.Redirect(PageFormID);
    }
    /// <summary>
    /// Walks every grid row. For a checked box, the row's ID is in cell 0, and the delete call runs
    /// only when cell 1 parses as true; otherwise strRes stays empty and the row is passed over. A
    /// non-empty result stops at the error page, and after the loop the page reloads.
    /// </summary>
    protected void cmdDelete_Click(object sender, EventArgs e)
    {
        try
        {
            CheckBox ck = new CheckBox();
            String sID = "";
            for (int i = 0; i < dtgList.Items.Count; i++)
            {
                // Reset per row so a previous row's result is not reported for a row that was
                // skipped.
                String strRes = "";
                ck = (CheckBox)dtgList.Items[i].FindControl("chkSelect");
                if (ck.Checked == true)
                {
                
                    try
                    {
                        sID = dtgList.Items[i].Cells[0].Text.ToString().Trim();
                        if(Convert.ToBoolean(dtgList.Items[i].Cells[1].Text))
                        {
                            strRes = clsDB.sImpactDB("Delete", "spfrmHR_Tranfer", "@WorkingRecordID", sID, PageUserID);
                        }
                        if (strRes != "")
                        {
                            Session["msgError"] = strRes;
                            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                        }
                    }
                    catch (Exception ex)
                    {
                        Session["msgError"] = ex.Message.ToString();
                        Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                    }
                }
            }
            Response.Redirect(PageFormID);
        }
        catch
        {
        }
    }
    #endregion
}
