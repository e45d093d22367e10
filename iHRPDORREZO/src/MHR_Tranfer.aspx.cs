/*
 * Code-behind for a page that records transfers of the employee named by sEmpID between company,
 * department, group, position and job title. On first load it builds the breadcrumb, the employee
 * header and the history grid, and shows the employee's current placement as the "from" values.
 * Clicking Edit on a grid row loads that record into the form and sets the session so the next
 * save runs as an update; otherwise a save inserts. Save and delete both call the spfrmHR_Tranfer
 * procedure and then redirect back to this form, so each completed action reloads the page as a
 * fresh first visit.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Framework.Class;
using Framework.Com;
using AjaxPro;

/// <summary>
/// Whether cmdSave_Click updates or inserts depends only on the session entry blnStatusFlag: the
/// value "true" selects the update branch, and any other value selects the insert branch.
/// </summary>
public class MHR_Tranfer : PageCom
{
    protected Framework.Controls.PageLinks PageLinks;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.Label LblError;
    protected HRMCore.Include.ucEmpHeader UcEmpHeader1;
    /// <summary>
    /// These text boxes hold the IDs of the employee's placement before the transfer.
    /// LoadDataDefault fills them from the current info, and an edit fills them from the record's
    /// ...Old columns.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox txtLSCompanyIDOld;
    protected System.Web.UI.WebControls.TextBox txtLSDeptIDOld;
    protected System.Web.UI.WebControls.TextBox txtLSGroupIDOld;
    protected System.Web.UI.WebControls.TextBox txtPositionIDOld;
    protected System.Web.UI.WebControls.TextBox txtJobTitleIDOld;
    protected System.Web.UI.WebControls.TextBox txtWorkingRecordID;
    protected System.Web.UI.WebControls.Label Label5;
    protected System.Web.UI.WebControls.Label lblCompanyData;
    protected System.Web.UI.WebControls.Label Label8;
    protected System.Web.UI.WebControls.DropDownList cboLSCompanyID;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator5;
    protected System.Web.UI.WebControls.Label Label6;
    protected System.Web.UI.WebControls.Label lblFromDepartmentData;
    protected System.Web.UI.WebControls.Label Label11;
    protected System.Web.UI.WebControls.DropDownList cboLSDeptID;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
    protected System.Web.UI.WebControls.Label Label17;
    protected System.Web.UI.WebControls.Label lblFromGroupNameData;
    protected System.Web.UI.WebControls.Label Label19;
    protected System.Web.UI.WebControls.DropDownList cboLSGroupID;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label lblFromPositionData;
    protected System.Web.UI.WebControls.Label Label9;
    protected System.Web.UI.WebControls.DropDownList cboPositionID;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.Label lblFromJobTitle;
    protected System.Web.UI.WebControls.Label Label12;
    protected System.Web.UI.WebControls.DropDownList cboJobTitleID;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
    protected System.Web.UI.WebControls.Label Label14;
    protected System.Web.UI.WebControls.DropDownList cboStatusChangeID;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator6;
    protected System.Web.UI.WebControls.Label Label13;
    protected System.Web.UI.WebControls.TextBox txtDecisionNo;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
    protected System.Web.UI.WebControls.Label Label4;
    protected System.Web.UI.WebControls.TextBox txtFromDate;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender2;
    protected System.Web.UI.WebControls.CustomValidator CVdFromDate;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator9;
    protected System.Web.UI.WebControls.Label Label7;
    protected System.Web.UI.WebControls.TextBox txtToDate;
    protected System.Web.UI.WebControls.Label Label16;
    protected System.Web.UI.WebControls.DropDownList cboDecisionType;
    protected System.Web.UI.WebControls.Label Label15;
    protected System.Web.UI.WebControls.DropDownList cbolevelUnit;
    protected System.Web.UI.WebControls.Label Label10;
    protected System.Web.UI.WebControls.TextBox txtNote;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtHideID;
    protected System.Web.UI.WebControls.Button cmdSave;
    protected System.Web.UI.WebControls.Button cmdDelete;
    protected System.Web.UI.WebControls.Button cmdAddNew;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtHideEmpID;
    protected System.Web.UI.WebControls.DataGrid dtgList;
    protected AjaxControlToolkit.CascadingDropDown ccdCompanyID;
    protected AjaxControlToolkit.CascadingDropDown ccdDeptID;
    protected AjaxControlToolkit.CascadingDropDown ccdGroupID;
    protected AjaxControlToolkit.CascadingDropDown ccdPositionID;
    protected AjaxControlToolkit.CascadingDropDown ccdJobTitleID;
    protected AjaxControlToolkit.CascadingDropDown ccdDecisionType;
    protected AjaxControlToolkit.CascadingDropDown ccdlevelUnit;
    protected AjaxControlToolkit.CascadingDropDown ccdStatusChangeID;

	/// <summary>
	/// A redirect back to this page arrives as a GET, so the !IsPostBack block runs again and
	/// resets the form, the grid and the status flag.
	/// </summary>
	protected void Page_Load(object sender, System.EventArgs e)
	{
        Utility.RegisterTypeForAjax(typeof(MHR_Tranfer));
		if(!IsPostBack)
		{
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "List.aspx");
            PageLinks.AddLink(PagePageName, "");
            // With no employee selected, the user is sent back to the list. Response.Redirect ends
            // the response here, so the grid and the defaults below are never loaded.
            if (this.sEmpID != "")
			{
				this.Session.Add("blnStatusFlag", "true");
				UcEmpHeader1.sEmpID = this.sEmpID;
				// The header link is "M" + module ID + "/" + form ID. For example, module "5" and
				// form "MHR_Tranfer.aspx" give "M5/MHR_Tranfer.aspx".
				UcEmpHeader1.sHyperLink = "M" +this.PageModuleID + "/"  + this.PageFormID;
			}
			else
			{
				Response.Redirect("List.aspx?HyperLink=M" + this.PageModuleID  + "/"  + this.PageFormID);
			}
            // Every cascading drop-down uses the same prompt text key.
            this.ccdCompanyID.PromptText = GetText(true, "0002");
            this.ccdDecisionType.PromptText = GetText(true, "0002");
            this.ccdDeptID.PromptText = GetText(true, "0002");
            this.ccdGroupID.PromptText = GetText(true, "0002");
            this.ccdJobTitleID.PromptText = GetText(true, "0002");
            this.ccdlevelUnit.PromptText = GetText(true, "0002");
            this.ccdPositionID.PromptText = GetText(true, "0002");
            this.ccdStatusChangeID.PromptText = GetText(true, "0002");
			BindDataGrid();
			LoadDataDefault();
			// This overwrites the "true" set above. A freshly loaded page therefore saves through
			// the insert ("Save") branch until a grid row is edited.
			this.Session["blnStatusFlag"] = "AddNew";
		}
	}

	#region Private function
	/// <summary>
	/// The grid's first cell (Cells[0]) holds the working record ID, and the second cell (Cells[1])
	/// holds a True/False text. That text decides whether the row can be selected for deletion.
	/// </summary>
	private void BindDataGrid()
	{
		try
		{
			System.Data.DataTable dtbTmp = new DataTable();
            dtbTmp = HRMCore.Class.HR.clsTranfer.GetDataEmpTranfer(this.sEmpID);
			this.dtgList.DataSource = dtbTmp;
			this.dtgList.DataBind();
			for (int i = 0; i < this.dtgList.Items.Count; i++)
			{
				// Convert.ToBoolean accepts only "True" or "False" in any case. Any other cell
				// text throws, which ends in the catch below and sends the user to the error page.
				// cmdDelete_Click checks the same cell again before deleting.
				if (!System.Convert.ToBoolean(this.dtgList.Items[i].Cells[1].Text))
					((CheckBox)this.dtgList.Items[i].FindControl("chkSelect")).Enabled = false;
			}
		}
		catch(Exception ex)
		{
            // This error path is shared by all the helpers. It stores the message in the session,
            // logs the exception and redirects to the application's ErrorPage.aspx.
            this.Session["msgError"] = ("BindDataGrid:" + ex.Message.ToString());
			Framework.Com.clsEventLog.eventlog_create(Mession.GlbUser, "",this, ex);
			Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
		}
	}
	/// <summary>
	/// This fills the "from" labels and the old-ID boxes with the employee's current placement.
	/// When no row is returned, the controls keep whatever they already held.
	/// </summary>
	private void LoadDataDefault()
	{
		try
		{
            DataRow dtbCurrInfo = HRMCore.Class.HR.clsTranfer.GetCurrentInfo(sEmpID);
			if ( dtbCurrInfo != null)
			{
                lblCompanyData.Text = dtbCurrInfo["Company"].ToString().Trim();
                lblFromDepartmentData.Text = dtbCurrInfo["Department"].ToString().Trim();
                lblFromGroupNameData.Text = dtbCurrInfo["GroupName"].ToString().Trim();
                lblFromPositionData.Text = dtbCurrInfo["Position"].ToString().Trim();
                lblFromJobTitle.Text = dtbCurrInfo["JobTitle"].ToString().Trim();
                txtLSCompanyIDOld.Text = dtbCurrInfo["LSCompanyID"].ToString().Trim();
                txtLSDeptIDOld.Text = dtbCurrInfo["LSDeptID"].ToString().Trim();
                txtLSGroupIDOld.Text = dtbCurrInfo["LSGroupID"].ToString().Trim();
                txtPositionIDOld.Text = dtbCurrInfo["PositionID"].ToString().Trim();
                txtJobTitleIDOld.Text = dtbCurrInfo["JobTitleID"].ToString().Trim();
			}
		}
		catch(Exception ex)
		{
            this.Session["msgError"] = ("LoadDataDefault:" + ex.Message.ToString());
			Framework.Com.clsEventLog.eventlog_create(Mession.GlbUser, "",this, ex);
			Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
		}
	}
	/// <summary>
	/// This clears every control value on the page and sets the flag to "false", which
	/// cmdSave_Click treats as an insert.
	/// </summary>
	private void ClearControl()
	{
		Framework.Com.clsCommon.ClearControlValue(this);
		this.Session.Add("blnStatusFlag", "false");
	}
	#endregion

	protected void cmdSave_Click(object sender, System.EventArgs e)
	{
		string strErrMessage = "";
		if (this.Session["blnStatusFlag"].ToString() == "true")
		{
			strErrMessage = Framework.Com.clsDB.sImpactDB(this.Page, "Update", "spfrmHR_Tranfer", "@EmployeeID$@User", this.sEmpID + "$" + this.PageUserName , this.PageUserID);
		}
		else
		{
			strErrMessage = Framework.Com.clsDB.sImpactDB(this.Page, "Save", "spfrmHR_Tranfer", "@EmployeeID$@User", this.sEmpID + "$" + this.PageUserName, this.PageUserID);
		}
		// An empty string from sImpactDB means success, and the page then reloads. Any other text
		// is treated as the error message.
		if (strErrMessage == "")
		{
			Response.Redirect(this.PageFormID);
		}
		else
		{
			this.Session["msgError"] = strErrMessage.ToString();
			Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
		}
    }

	/// <summary>
	/// Only the EDIT command is handled. The row's ID is read from the first cell of the clicked
	/// item.
	/// </summary>
	protected void dtgList_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
	{
		try
		{
            if (e.CommandName.Trim().ToUpper() == "EDIT")
            {
                string strID = dtgList.Items[e.Item.ItemIndex].Cells[0].Text.Trim();
                DataRow dtbTmp = HRMCore.Class.HR.clsTranfer.GetDataByID(strID);
                if (dtbTmp != null)
                {
                    txtWorkingRecordID.Text = strID;
                    lblCompanyData.Text = dtbTmp["Company"].ToString().Trim();
                    lblFromDepartmentData.Text = dtbTmp["Department"].ToString().Trim();
                    lblFromGroupNameData.Text = dtbTmp["GroupName"].ToString().Trim();
                    lblFromPositionData.Text = dtbTmp["Position"].ToString().Trim();
                    lblFromJobTitle.Text = dtbTmp["JobTitle"].ToString().Trim();

                    // The old-placement IDs come from the record's ...Old columns, not from the
                    // employee's current info. Editing an older transfer therefore shows the
                    // placement that transfer started from.
                    txtLSCompanyIDOld.Text = dtbTmp["LSCompanyIDOld"].ToString().Trim();
                    txtLSDeptIDOld.Text = dtbTmp["LSDeptIDOld"].ToString().Trim();
                    txtLSGroupIDOld.Text = dtbTmp["LSGroupIDOld"].ToString().Trim();
                    txtPositionIDOld.Text = dtbTmp["PositionIDOld"].ToString().Trim();
                    txtJobTitleIDOld.Text = dtbTmp["JobTitleIDOld"].ToString().Trim();

                    txtDecisionNo.Text = dtbTmp["DecisionNo"].ToString().Trim();
                    txtFromDate.Text = FormatDateTime(dtbTmp["FromDate"]);
                    // The start date is locked while an existing record is being edited. It stays
                    // locked until the page is reloaded.
                    txtFromDate.Enabled = false;
                    txtToDate.Text = FormatDateTime(dtbTmp["ToDate"]);
                    txtNote.Text = dtbTmp["Note"].ToString().Trim();
                    // The new placement and the decision fields are set through the cascading
                    // drop-down extenders' SelectedValue.
                    this.ccdCompanyID.SelectedValue = dtbTmp["LSCompanyID"].ToString().Trim();
                    this.ccdDeptID.SelectedValue = dtbTmp["LSDeptID"].ToString().Trim();
                    this.ccdGroupID.SelectedValue = dtbTmp["LSGroupID"].ToString().Trim();
                    this.ccdPositionID.SelectedValue = dtbTmp["PositionID"].ToString().Trim();
                    this.ccdJobTitleID.SelectedValue = dtbTmp["JobTitleID"].ToString().Trim();
                    this.ccdStatusChangeID.SelectedValue = dtbTmp["StatusChangeID"].ToString().Trim();
                    this.ccdDecisionType.SelectedValue = dtbTmp["DecisionType"].ToString().Trim();
                    this.ccdlevelUnit.SelectedValue = dtbTmp["levelUnit"].ToString().Trim();
                }
                // The update flag is set even when GetDataByID returns no row. In that case a save
                // still runs the "Update" branch.
                this.Session.Add("blnStatusFlag", "true");
            }
		}
		catch(Exception ex)
		{
            this.Session["msgError"] = ex.Message.ToString();
			Framework.Com.clsEventLog.eventlog_create(Mession.GlbUser, "",this, ex);
			Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
		}
	}

	/// <summary>
	/// This redirects to the form itself, so the first-load path resets the flag to "AddNew" and
	/// clears the inputs.
	/// </summary>
	protected void cmdAddNew_Click(object sender, System.EventArgs e)
	{
		Response.Redirect(this.PageFormID);
	}

	/// <summary>
	/// This deletes every checked grid row whose second cell reads True, one stored-procedure call
	/// per row, and then reloads the page.
	/// </summary>
	protected void cmdDelete_Click(object sender, System.EventArgs e)
	{
		try
		{
			CheckBox chkSelect = new CheckBox();
			string strInterviewerID = "";
			for (int i = 0; i < this.dtgList.Items.Count; i++)
			{
				string sErrMessage = "";
				chkSelect = (CheckBox)this.dtgList.Items[i].FindControl("chkSelect");
				if (chkSelect.Checked)
				{
					try
					{
                        strInterviewerID = dtgList.Items[i].Cells[0].Text.ToString().Trim();
                        // Rows flagged False are skipped even when checked, and sErrMessage stays
                        // empty for them.
                        if (System.Convert.ToBoolean(dtgList.Items[i].Cells[1].Text))
					    {
						    sErrMessage = Framework.Com.clsDB.sImpactDB("Delete", "spfrmHR_Tranfer", "@WorkingRecordID", strInterviewerID,this.PageUserID);
					    }
					    // The first failed delete stops the loop, so the remaining checked rows
					    // are left alone. Redirect with false does not end the response, so the
					    // return is what stops further processing.
					    if (sErrMessage != "")
					    {
						    this.Session["msgError"] = sErrMessage;
						    Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx", false);
						    return;
					    }
					}
					catch(Exception ex)
					{
						this.Session["msgError"] = ex.Message.ToString();
						Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
					}
				}
			}
			// The page reloads only after every checked row has been processed without error.
			Response.Redirect(this.PageFormID);
		}
		catch
		{
		}
	}

}
