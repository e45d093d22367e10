/*
 * Serves a web page that shows one training plan or training result and lets the user edit its
 * budget lines, participants, certificate and status. The page is opened with a PlanID or ResultID
 * query value. On the first request it binds the budget, employee and department grids from stored
 * procedures and keeps each grid's DataTable in session as dtAccountCode, dtEmp and dtDept. The
 * add and delete buttons copy edited grid values back into those session tables, change the rows,
 * rebind, and write the values into the new controls, so table rows and grid items must stay in
 * the same order. Saving either stores only a status change or, for status 4 or 5, validates the
 * form, sends '@'-joined parallel lists to spfrmTR_TrainingResult and reloads the page with the
 * returned ResultID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Class;
using Framework.Com;
using System.Data.SqlClient;
using Framework.Controls;

namespace HRMCore.ELNEBEX
{
    /// <summary>
    /// State between postbacks lives in hidden fields (plan, result, company, loaded status) and in
    /// the three session DataTables that mirror the budget, employee and department grids.
    /// </summary>
    public class TrainingRecord : PageComNotPer
    {
        /// <summary>
        /// Cell index in dgrBudget whose text is sent as the account code ID when saving.
        /// </summary>
        private const int colAccountCodeID = 0;
        private const int colPlanCost = 4;
        private const int colActualCost = 5;

        /// <summary>
        /// Cell index of the ID column in dgrEmp and, on the next line, in dgrDept;
        /// saveTrainingRunningFinished reads these cells' Text as the IDs it sends.
        /// </summary>
        private const int colEmpID = 0;
        private const int colDeptID = 0;
        /// <summary>
        /// Column indexes in dgrEmp: 8 learning evaluation, 9 business-impact line manager, 10
        /// business-impact evaluation. bindTrainingRecord hides them from the record's flags, and
        /// doValidate requires a manager only while column 9 is visible.
        /// </summary>
        private const int colLearningEval = 8;
        private const int colBusinessImpactLM = 9;
        private const int colBusinessImpactEval = 10;

        /// <summary>
        /// Public and empty by default; getTotalEmp sets it to a fixed height style once the
        /// employee table passes 10 rows.
        /// </summary>
        public string strDivEmp = "";
        string strManagerEmpPopup = "javascript:var PopUpWin = ShowDialog('../MHR/PopupEmpReportTo.aspx?NameClientID=@1@&IDClientID=@2@')";

        #region -- Controls --
        protected PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected TextBox txtCoursePlanID;
        /// <summary>
        /// txtStatusID holds the status loaded from the database, which btnSave_Click compares with
        /// the status chosen in cboStatus; the other hidden fields carry keys across postbacks.
        /// </summary>
        protected HiddenField txtPlanID;
        protected HiddenField txtResultID;
        protected HiddenField txtCompanyID;
        protected HiddenField txtDeptID;
        protected HiddenField txtStatusID;
        /// <summary>
        /// Read as '@'-separated lists in which index i of each field describes the same employee;
        /// btnAddEmpBack_Click splits them.
        /// </summary>
        protected HiddenField txtEmpListID;
        protected HiddenField txtEmpListCode;
        protected HiddenField txtEmpListName;
        protected HiddenField txtEmpListJobTitle;
        protected HiddenField txtEmpListDept;
        /// <summary>
        /// Holds the file name of an uploaded reaction evaluation, which
        /// btnReactionUploadBack_Click turns into the link.
        /// </summary>
        protected HiddenField txtReactionEval;
        /// <summary>
        /// Their handlers read the hidden fields above: btnAddEmpBack the employee lists,
        /// btnReactionUploadBack the reaction file name.
        /// </summary>
        protected Button btnAddEmpBack;
        protected Button btnReactionUploadBack;
        protected TextBox txtCompanyName;
        protected TextBox txtDeptName;
        protected CheckBox chkIsAddition;
        protected CheckBox chkIsOther;
        protected TextBox txtCourseTypeName;
        protected TextBox txtCourseName;
        protected TextBox txtCourseDesc;
        protected TextBox txtYear;
        protected TextBox txtFromDate;
        protected TextBox txtToDate;
        protected TextBox txtDuration;
        protected DropDownList cboMethod;
        protected Label Label12;
        protected DropDownList cboTrainLocation;
        protected DropDownList cboProviderID;
        protected DropDownList cboLossCategory;
        protected DropDownList cboTrainerID;
        protected HtmlTable Table3;
        protected DropDownList cboAccountCode;
        protected Button btnAddAccountCode;
        protected Button btnDelAccountCode;
        protected DataGrid dgrBudget;
        protected TextBox txtCertification;
        protected TextBox txtEffectiveDate;
        protected TextBox txtExpiredDate;
        protected Panel pnlReactionEval;
        protected HyperLink hlReactionEval;
        protected Button btnReactionAdd;
        protected Button btnReactionRemove;
        protected RadioButton optEmp;
        protected RadioButton optDept;
        protected Panel pnlEmp;
        protected DataGrid dgrEmp;
        protected TextBox txtTotal;
        protected TextBox txtTrainingCost;
        protected Button btnAddEmp;
        protected Button btnDeleteEmp;
        protected Panel pnlDept;
        protected HtmlTable Table2;
        protected DropDownList cboDeptID;
        protected Button btnAddDept;
        protected Button btnDelDept;
        protected DataGrid dgrDept;
        protected Panel pnlStatusCBO;
        protected DropDownList cboStatus;
        protected DropDownList cboReason;
        protected Panel pnlStatusTXT;
        protected TextBox txtStatus;
        protected TextBox txtReason;
        protected Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        /// <summary>
        /// bindTrainingRecord sets their selected values from StatusID and ReasonID; the save
        /// methods read cboStatus and cboReason.
        /// </summary>
        protected AjaxControlToolkit.CascadingDropDown ccdStatus;
        protected AjaxControlToolkit.CascadingDropDown ccdReason;
        protected Label lblMessage;
        protected Button btnBack;
        protected Button btnSave;
        protected Literal ltlAlert;
        #endregion

        #region -----Event Handles-----        

        #region -- Page load and add events --
        /// <summary>
        /// Postbacks do not rebind; handlers work on the grid items the page restores and on the
        /// session tables written during the first request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the request, so nothing is bound without a key. On a first
            // request the hidden plan field is still empty, so only the query values count here.
            if (getPlanID() == "" && getResultID() == "") Response.Redirect("PlanManagement.aspx");
            // getBack returns the Back value only when it is a relative URL, so saving is disabled
            // only for that exact page name.
            if (getBack() == "EmployeeTrainingInfomation.aspx") btnSave.Enabled = false;

            // Attached on every request because a handler added in code does not outlive the page
            // instance; without it the remove button would post back and run nothing.
            this.btnReactionRemove.Click += new EventHandler(btnReactionRemove_Click);

            if (!this.Page.IsPostBack)
            {
                this.cboProviderID.Enabled = false;
                // The client script runs first, and its return value decides whether the button
                // posts back.
                this.btnAddEmp.Attributes.Add("onclick", "return OpenWindowEmp();");
                this.btnReactionAdd.Attributes.Add("onclick", "return OpenFileUpload();");

                // bindBudget must come before bindEmp, because getTrainingCost inside bindEmp
                // reads the bound budget grid's controls.
                this.bindBudget();
                this.bindEmp();
                this.bindDept();
                // The drop-down lists read txtCompanyID, which bindTrainingRecord fills only
                // afterwards, so bindTrainingRecord loads them again once the company is known.
                this.loadDropDown();
                this.bindTrainingRecord();

                // Save is put in the query by the redirect at the end of
                // saveTrainingRunningFinished, so the success message appears after that reload.
                if (Request.Params["Save"] != null) HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.SaveSuccess);
            }
        }

        #endregion        
        
        #region -- Events by Controls --
        /// <summary>
        /// Asks the database through sImpactDB to drop the reaction evaluation file of the current
        /// result. A non-empty return string is error text and stops the handler. On success only
        /// the link on the page is reset; the hidden file name field keeps its value.
        /// </summary>
        void btnReactionRemove_Click(object sender, EventArgs e)
        {
            try
            {
                string ParamValue = "@ResultID";
                string ResultID = getResultID();
                string strMessError = Framework.Com.clsDB.sImpactDB("DeleteReactionFile", "spfrmTR_TrainingResult", ParamValue, 
                    ResultID, base.PageUserID);

                if (strMessError != "")
                {
                    HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Custome, strMessError, true);
                    return;
                }

                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Custome, "Reaction Evaluation removed success!");
                hlReactionEval.Text = "...";
                hlReactionEval.NavigateUrl = "";
            }
            catch (Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Custome, ex.Message, true);
            }
        }

        #endregion        

        #endregion       


        #region -----Control Events-----

        #region -- Button events --
        /// <summary>
        /// Chooses what to save from the chosen status (cboStatus) and the loaded status
        /// (txtStatusID). Example: loaded 4, chosen 2 runs deleteTrainingRecord and then
        /// saveTrainingStatus. Chosen 4 or 5 always takes the full save whatever was loaded. A
        /// chosen value outside 1 to 5, or a loaded status not listed in its branch, saves nothing
        /// and shows nothing.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string strStatus = txtStatusID.Value;
                string strAction = cboStatus.SelectedValue;
                switch (strAction)
                {
                    case "1":   //Plan
                        // Choosing Plan for a record that is already Plan is refused with a
                        // message.
                        if (strStatus == "1")
                        {
                            HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Custome, "Status can not be [Plan]!", true);
                        }
                        else if (strStatus == "2" || strStatus == "3")
                        {
                            saveTrainingStatus();
                        }
                        else if (strStatus == "5" || strStatus == "4")
                        {
                            // The result row is deleted first, then the plan's status and reason
                            // are written.
                            deleteTrainingRecord();
                            saveTrainingStatus();
                        }
                        break;
                    case "2":
                    case "3":
                        // Moving among statuses 1, 2 and 3 changes only the stored status.
                        if (strStatus == "1" || strStatus == "2" || strStatus == "3")
                        {
                            saveTrainingStatus();
                        }
                        else if (strStatus == "5" || strStatus == "4")
                        {
                            deleteTrainingRecord();
                            saveTrainingStatus();
                        }
                        break;
                    case "4":
                    case "5":
                        // The full save validates first and, on success, reloads the page.
                        saveTrainingRunningFinished();
                        break;
                }
            }
            catch (Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Custome, ex.Message, true);
            }
        }
        /// <summary>
        /// Adds the account code chosen in cboAccountCode as a new budget row. The order is: save
        /// typed costs into the session table's NewCost column, add the row, rebind, then write
        /// NewCost back into the new text boxes, because the rebind replaces every item's controls.
        /// </summary>
        protected void btnAddAccountCode_Click(object sender, EventArgs e)
        {
            if (cboAccountCode.SelectedValue.Trim() == "")
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Custome, "Please select Account Code.", true);
                return;
            }

            // Rows of this table are matched to grid items by index, so it must be the table
            // bindBudget stored, in the grid's order.
            DataTable dt = (DataTable)Session["dtAccountCode"];
            foreach (DataRow dr in dt.Rows)
            {
                // The same account code can appear only once; a repeat stops with a message.
                if (dr["AccountCodeID"].ToString() == cboAccountCode.SelectedValue)
                {
                    HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Custome, "This Account Code is already selected.", true);
                    return;
                }
            }

            for (int i = 0; i < dgrBudget.Items.Count; i++)
            {
                TextBox txtCost = (TextBox)dgrBudget.Items[i].FindControl("txtCost");
                DataRow dr = dt.Rows[i];
                dr["NewCost"] = HRMCore.Com.clsUtil.ToNumeric(txtCost.Text);
            }
            dt.AcceptChanges();

            string strAccountCode = cboAccountCode.SelectedItem.Text;
            DataRow drNew = dt.NewRow();
            drNew["AccountCodeID"] = cboAccountCode.SelectedValue;
            // Splits the item text at its first space: for '6210 - Travel' the code is '6210', and
            // reading from two characters after the space gives ' Travel', trimmed to 'Travel'. A
            // text with no space makes IndexOf return -1 and Substring throw, and this handler has
            // no catch.
            drNew["AccountCode"] = strAccountCode.Substring(0, strAccountCode.IndexOf(" "));
            drNew["Description"] = strAccountCode.Substring(strAccountCode.IndexOf(" ") + 2).Trim();
            dt.Rows.Add(drNew);
            dt.AcceptChanges();

            dgrBudget.DataSource = dt;
            dgrBudget.DataBind();

            for (int i = 0; i < dgrBudget.Items.Count; i++)
            {
                TextBox txtCost = (TextBox)dgrBudget.Items[i].FindControl("txtCost");
                // Item i of the rebound grid shows row i's NewCost; the new row has none yet.
                txtCost.Text = HRMCore.Com.clsUtil.ToCurrency(dt.Rows[i]["NewCost"].ToString());

                Label lblActCost = (Label)dgrBudget.Items[i].FindControl("lblActCost");
                // A label reading '00' is shown as '0'.
                if (lblActCost.Text.Trim() == "00") lblActCost.Text = "0";
            }
            // Stored again so the next postback works on the table with the added row.
            Session["dtAccountCode"] = dt;
        }
        /// <summary>
        /// Removes every budget row whose chkSelectAccountCode is ticked. Typed costs go into the
        /// Cost column first and are read back from it after the rebind, so edits to the rows that
        /// stay are kept.
        /// </summary>
        protected void btnDelAccountCode_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)Session["dtAccountCode"];
            for (int i = 0; i < dgrBudget.Items.Count; i++)
            {
                TextBox txtCost = (TextBox)dgrBudget.Items[i].FindControl("txtCost");
                DataRow dr = dt.Rows[i];
                dr["Cost"] = HRMCore.Com.clsUtil.ToNumeric(txtCost.Text);
            }

            CheckBox chkSelectAccountCode = new CheckBox();
            // Walks from the last item to the first so that a row removed from the collection
            // cannot shift the indexes still to be visited.
            for (int i = dgrBudget.Items.Count - 1; i >= 0; i--)
            {
                chkSelectAccountCode = (CheckBox)dgrBudget.Items[i].FindControl("chkSelectAccountCode");
                if (chkSelectAccountCode.Checked) dt.Rows[i].Delete();
            }
            // AcceptChanges removes the rows marked deleted before the table is rebound.
            dt.AcceptChanges();

            dgrBudget.DataSource = dt;
            dgrBudget.DataBind();

            for (int i = 0; i < dgrBudget.Items.Count; i++)
            {
                TextBox txtCost = (TextBox)dgrBudget.Items[i].FindControl("txtCost");
                txtCost.Text = HRMCore.Com.clsUtil.ToCurrency(dt.Rows[i]["Cost"].ToString());

                Label lblActCost = (Label)dgrBudget.Items[i].FindControl("lblActCost");
                if (lblActCost.Text.Trim() == "00") lblActCost.Text = "0";
            }
            Session["dtAccountCode"] = dt;
        }
        /// <summary>
        /// Merges the employees posted in the hidden '@' lists into the employee grid. Example:
        /// txtEmpListID '12@15@' splits into '12', '15' and a trailing empty entry that is skipped.
        /// The code, name, job title and department arrays need at least as many entries, index for
        /// index, or the lookups throw.
        /// </summary>
        protected void btnAddEmpBack_Click(object sender, EventArgs e)
        {
            string[] strEmpID = txtEmpListID.Value.Split('@');
            string[] strEmpCode = txtEmpListCode.Value.Split('@');
            string[] strEmpName = txtEmpListName.Value.Split('@');
            string[] strJobTitle = txtEmpListJobTitle.Value.Split('@');
            string[] strDeptName = txtEmpListDept.Value.Split('@');
            bool blnInsert = false;

            DataTable dt = (DataTable)Session["dtEmp"];

            // Saves what was typed in each current row (fail flag, contract end date, notes, line
            // manager) into the session table, because the rebind below replaces those controls.
            for (int i = 0; i < dgrEmp.Items.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                CheckBox chkFail = (CheckBox)dgrEmp.Items[i].FindControl("chkFail");
                TextBox txtContracted = (TextBox)dgrEmp.Items[i].FindControl("txtEndLearningContract");
                TextBox txtNotes = (TextBox)dgrEmp.Items[i].FindControl("txtNotes");
                TextBox txtManagerName = (TextBox)dgrEmp.Items[i].FindControl("txtManagerName");
                HiddenField txtManagerID = (HiddenField)dgrEmp.Items[i].FindControl("txtManagerID");

                dr["ResultFail"] = chkFail.Checked ? "True" : "False";
                dr["EndLearningContract"] = txtContracted.Text;
                dr["Notes"] = txtNotes.Text;

                dr["LineManagerName"] = txtManagerName.Text;
                dr["LineManager"] = txtManagerID.Value;
            }
            dt.AcceptChanges();

            // Always true, since Split returns at least one element even for an empty string.
            if (strEmpID.Length > 0)
            {
                for (int i = 0; i <= strEmpID.Length - 1; i++)
                {
                    if (strEmpID[i] != "")
                    {
                        // blnInsert becomes true when the employee is already listed, and such IDs
                        // are not added again, so picking a person twice keeps one row.
                        blnInsert = false;
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (dr["EmployeeID"].ToString() == strEmpID[i])
                            {
                                blnInsert = true;
                                break;
                            }
                        }

                        if (!blnInsert)
                        {
                            // New rows leave the evaluation ID columns empty; bindEmpLinks then
                            // gives them grey icons instead of links.
                            DataRow dr = dt.NewRow();

                            dr["EmployeeID"] = strEmpID[i];
                            dr["EmployeeCode"] = strEmpCode[i];
                            dr["FullName"] = strEmpName[i];
                            dr["JobTitleName"] = strJobTitle[i];
                            dr["DeptName"] = strDeptName[i];

                            dt.Rows.Add(dr);
                        }
                    }
                }
                dt.AcceptChanges();

                dgrEmp.DataSource = dt;
                dgrEmp.DataBind();

                // Writes the saved values into the rebuilt controls and rebuilds the manager
                // links, which embed the ClientIDs of each row's name box and ID field.
                for (int i = 0; i < dgrEmp.Items.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    CheckBox chkFail = (CheckBox)dgrEmp.Items[i].FindControl("chkFail");
                    TextBox txtContracted = (TextBox)dgrEmp.Items[i].FindControl("txtEndLearningContract");
                    TextBox txtNotes = (TextBox)dgrEmp.Items[i].FindControl("txtNotes");

                    chkFail.Checked = dr["ResultFail"].ToString() == "True" ? true : false;
                    txtContracted.Text = dr["EndLearningContract"].ToString();
                    txtNotes.Text = dr["Notes"].ToString();
                    bindEmpLinks(dgrEmp.Items[i], dr);

                    TextBox txtManagerName = (TextBox)dgrEmp.Items[i].FindControl("txtManagerName");
                    HiddenField txtManagerID = (HiddenField)dgrEmp.Items[i].FindControl("txtManagerID");
                    txtManagerName.Text = dr["LineManagerName"].ToString();
                    txtManagerID.Value = dr["LineManager"].ToString();
                    HyperLink hlManagerEmpPopup = (HyperLink)dgrEmp.Items[i].FindControl("hlManagerEmpPopup");
                    hlManagerEmpPopup.NavigateUrl = strManagerEmpPopup.Replace("@1@", txtManagerName.ClientID)
                                                                       .Replace("@2@", txtManagerID.ClientID);
                    HyperLink hlManagerEmpDelete = (HyperLink)dgrEmp.Items[i].FindControl("hlManagerEmpDelete");
                    hlManagerEmpDelete.NavigateUrl = "javascript: DeleteReportTo('" + txtManagerName.ClientID + "','" + txtManagerID.ClientID + "')";
                }

                Session["dtEmp"] = dt;
                // Cost per person is recalculated because getTrainingCost divides the budget by
                // the new number of grid items.
                this.txtTrainingCost.Text = getTrainingCost();
                this.txtTotal.Text = getTotalEmp();
            }
        }
        /// <summary>
        /// Same save, change, rebind and restore cycle as btnAddEmpBack_Click, but it removes the
        /// rows whose chkSelectEmp is ticked.
        /// </summary>
        protected void btnDeleteEmp_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)Session["dtEmp"];
            for (int i = 0; i < dgrEmp.Items.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                CheckBox chkFail = (CheckBox)dgrEmp.Items[i].FindControl("chkFail");
                TextBox txtContracted = (TextBox)dgrEmp.Items[i].FindControl("txtEndLearningContract");
                TextBox txtNotes = (TextBox)dgrEmp.Items[i].FindControl("txtNotes");
                TextBox txtManagerName = (TextBox)dgrEmp.Items[i].FindControl("txtManagerName");
                HiddenField txtManagerID = (HiddenField)dgrEmp.Items[i].FindControl("txtManagerID");

                dr["ResultFail"] = chkFail.Checked ? "True" : "False";
                dr["EndLearningContract"] = txtContracted.Text;
                dr["Notes"] = txtNotes.Text;
                dr["LineManagerName"] = txtManagerName.Text;
                dr["LineManager"] = txtManagerID.Value;
            }
            dt.AcceptChanges();

            CheckBox chkSelectEmp = new CheckBox();
            // Backwards, so a removed row does not shift the indexes still to be visited.
            for (int i = dgrEmp.Items.Count - 1; i >= 0; i--)
            {
                chkSelectEmp = (CheckBox)dgrEmp.Items[i].FindControl("chkSelectEmp");
                if (chkSelectEmp.Checked) dt.Rows[i].Delete();
            }
            dt.AcceptChanges();

            dgrEmp.DataSource = dt;
            dgrEmp.DataBind();

            for (int i = 0; i < dgrEmp.Items.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                CheckBox chkFail = (CheckBox)dgrEmp.Items[i].FindControl("chkFail");
                TextBox txtContracted = (TextBox)dgrEmp.Items[i].FindControl("txtEndLearningContract");
                TextBox txtNotes = (TextBox)dgrEmp.Items[i].FindControl("txtNotes");

                chkFail.Checked = dr["ResultFail"].ToString() == "True" ? true : false;
                txtContracted.Text = dr["EndLearningContract"].ToString();
                txtNotes.Text = dr["Notes"].ToString();
                bindEmpLinks(dgrEmp.Items[i], dr);

                TextBox txtManagerName = (TextBox)dgrEmp.Items[i].FindControl("txtManagerName");
                HiddenField txtManagerID = (HiddenField)dgrEmp.Items[i].FindControl("txtManagerID");
                txtManagerName.Text = dr["LineManagerName"].ToString();
                txtManagerID.Value = dr["LineManager"].ToString();
                HyperLink hlManagerEmpPopup = (HyperLink)dgrEmp.Items[i].FindControl("hlManagerEmpPopup");
                hlManagerEmpPopup.NavigateUrl = strManagerEmpPopup.Replace("@1@", txtManagerName.ClientID)
                                                                   .Replace("@2@", txtManagerID.ClientID);
                HyperLink hlManagerEmpDelete = (HyperLink)dgrEmp.Items[i].FindControl("hlManagerEmpDelete");
                hlManagerEmpDelete.NavigateUrl = "javascript: DeleteReportTo('" + txtManagerName.ClientID + "','" + txtManagerID.ClientID + "')";
            }
            Session["dtEmp"] = dt;

            // Fewer people raise each remaining person's share of the budget.
            this.txtTrainingCost.Text = getTrainingCost();
            this.txtTotal.Text = getTotalEmp();
        }
        /// <summary>
        /// Adds the department chosen in cboDeptID once; a repeat choice is refused. Typed
        /// quantities are saved with ',' removed and '' stored as '0'. The new row has no Quantity,
        /// so its box starts blank.
        /// </summary>
        protected void btnAddDept_Click(object sender, EventArgs e)
        {
            if (cboDeptID.SelectedValue.Trim() == "")
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Custome, "Please select a department.", true);
                return;
            }

            DataTable dt = (DataTable)Session["dtDept"];
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["DeptID"].ToString() == cboDeptID.SelectedValue)
                {
                    HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Custome, "This department is already selected.", true);
                    return;
                }
            }

            for (int i = 0; i < dgrDept.Items.Count; i++)
            {
                TextBox txtQuantity = (TextBox)dgrDept.Items[i].FindControl("txtQuantity");
                DataRow dr = dt.Rows[i];
                dr["Quantity"] = txtQuantity.Text == "" ? "0" : txtQuantity.Text.Replace(",", "");
            }
            dt.AcceptChanges();

            DataRow drNew = dt.NewRow();
            drNew["DeptID"] = cboDeptID.SelectedValue;
            drNew["DeptName"] = cboDeptID.SelectedItem.Text;
            dt.Rows.Add(drNew);
            dt.AcceptChanges();

            dgrDept.DataSource = dt;
            dgrDept.DataBind();

            for (int i = 0; i < dgrDept.Items.Count; i++)
            {
                TextBox txtQuantity = (TextBox)dgrDept.Items[i].FindControl("txtQuantity");
                txtQuantity.Text = dt.Rows[i]["Quantity"].ToString();
            }
            Session["dtDept"] = dt;
        }
        /// <summary>
        /// Deletes the ticked department rows after saving the typed quantities, walking backwards
        /// for the same index reason as the other delete handlers.
        /// </summary>
        protected void btnDelDept_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)Session["dtDept"];
            for (int i = 0; i < dgrDept.Items.Count; i++)
            {
                TextBox txtQuantity = (TextBox)dgrDept.Items[i].FindControl("txtQuantity");
                DataRow dr = dt.Rows[i];
                dr["Quantity"] = txtQuantity.Text == "" ? "0" : txtQuantity.Text.Replace(",", "");
            }

            CheckBox chkSelectDept = new CheckBox();
            for (int i = dgrDept.Items.Count - 1; i >= 0; i--)
            {
                chkSelectDept = (CheckBox)dgrDept.Items[i].FindControl("chkSelectDept");
                if (chkSelectDept.Checked) dt.Rows[i].Delete();
            }
            dt.AcceptChanges();

            dgrDept.DataSource = dt;
            dgrDept.DataBind();

            for (int i = 0; i < dgrDept.Items.Count; i++)
            {
                TextBox txtQuantity = (TextBox)dgrDept.Items[i].FindControl("txtQuantity");
                txtQuantity.Text = dt.Rows[i]["Quantity"].ToString();
            }
            Session["dtDept"] = dt;
        }
        /// <summary>
        /// Refills the provider and trainer lists by the method's position in cboMethod, not by its
        /// value. Position 1 enables providers and loads trainers of the selected provider.
        /// Position 2 loads internal trainers keyed by employee. Position 3 loads trainers with
        /// FromSource 2. Any other position, including 0, clears and disables both lists.
        /// </summary>
        protected void cboMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTable dt;
            if (cboMethod.SelectedIndex == 1)
            {
                cboProviderID.Enabled = true;
                cboTrainerID.Enabled = true;

                dt = Framework.Com.clsCommon.GetDataTable("select ProviderID, ProviderName from tblLS_Provider order by ProviderName");
                Framework.Com.clsCommon.LoadDropDownListControl(cboProviderID, dt, "ProviderID", "ProviderName", true, "Select...");
                // Called directly so the trainer list follows the provider list just loaded; when
                // the provider value is empty it returns and leaves the trainer list as it was.
                cboProviderID_SelectedIndexChanged(null, null);
            }
            else if (cboMethod.SelectedIndex == 2)
            {
                // Only position 1 uses a provider, so the list is emptied and locked for positions
                // 2 and 3.
                cboProviderID.Items.Clear();
                cboProviderID.Enabled = false;

                dt = Framework.Com.clsCommon.GetDataTable("spfrmLS_Trainer @Activity ='GetTrainerByInternal'");
                Framework.Com.clsCommon.LoadDropDownListControl(cboTrainerID, dt, "EmployeeID", "FullName", true, "Select...");
            }
            else if (cboMethod.SelectedIndex == 3)
            {
                cboProviderID.Items.Clear();
                cboProviderID.Enabled = false;

                dt = Framework.Com.clsCommon.GetDataTable("spfrmLS_Trainer @Activity ='GetTrainerByFromSource', @FromSource=2");
                Framework.Com.clsCommon.LoadDropDownListControl(cboTrainerID, dt, "TrainerID", "FromName", true, "Select...");
            }
            else
            {
                cboProviderID.Items.Clear();
                cboTrainerID.Items.Clear();
                cboProviderID.Enabled = false;
                cboTrainerID.Enabled = false;
            }
        }
        /// <summary>
        /// Loads trainers with FromSource 1 for the chosen provider. The value goes through
        /// toSqlNumber before it is joined into the query text, so a non-numeric value becomes NULL
        /// there.
        /// </summary>
        protected void cboProviderID_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strProviderID = cboProviderID.SelectedValue;
            if (strProviderID == "") return;

            DataTable dt = Framework.Com.clsCommon.GetDataTable("spfrmLS_Trainer @Activity ='GetTrainerByFromSource', @FromSource=1, @ProviderID=" + toSqlNumber(strProviderID));
            Framework.Com.clsCommon.LoadDropDownListControl(cboTrainerID, dt, "TrainerID", "TrainerName", true, "Select...");
        }
        /// <summary>
        /// getBack yields only a relative URL or PlanManagement.aspx, so the target is one of
        /// those.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect(getBack());
        }
        /// <summary>
        /// Shows the uploaded file: the link text is the file name, and the URL is the application
        /// path plus '\Upload\' plus that name; an empty name clears the URL.
        /// </summary>
        protected void btnReactionUploadBack_Click(object sender, EventArgs e)
        {
            this.hlReactionEval.Text = txtReactionEval.Value;
            this.hlReactionEval.NavigateUrl = txtReactionEval.Value == "" ? "" : Framework.Com.clsCommon.GetMyApplicationPath() + "\\Upload\\" + txtReactionEval.Value;
        }
        /// <summary>
        /// Shows exactly one participant panel: employees when optEmp is checked, departments
        /// otherwise. The full save also reads optEmp, so only that panel's list is sent.
        /// </summary>
        protected void optPart_CheckedChanged(object sender, EventArgs e)
        {
            if (optEmp.Checked)
            {
                pnlEmp.Visible = true;
                pnlDept.Visible = false;
            }
            else
            {
                pnlEmp.Visible = false;
                pnlDept.Visible = true;
            }
        }

        #endregion        

        #endregion


        #region -----Page methods-----

        #region -- Get and set Key  --
        /// <summary>
        /// Reads the PlanID query value, strips "&amp;nbsp;" and keeps it in a hidden field.
        /// Without that value (opened by ResultID) it returns the plan that bindTrainingRecord put in
        /// the hidden field, "" before that.
        /// </summary>
        private string getPlanID()
        {
            if (Request.Params["PlanID"] != null)
            {
                txtPlanID.Value = Request.Params["PlanID"].ToString().Replace("&nbsp;", "");
                return txtPlanID.Value;
            }
            return txtPlanID.Value;
        }
        /// <summary>
        /// Unlike getPlanID it never falls back to the hidden field. Without ResultID in the query
        /// it returns '', which the bind methods and the full save treat as working from the plan.
        /// </summary>
        private string getResultID()
        {
            if (Request.Params["ResultID"] != null)
            {
                txtResultID.Value = Request.Params["ResultID"].ToString().Replace("&nbsp;", "").Trim(); // Mono reads "&nbsp;" in a query as a no-break space
                return txtResultID.Value;
            }
            return "";
        }
        /// <summary>
        /// Returns the Back query value, with '&amp;nbsp;' removed, only when isLocalUrl accepts
        /// it; when it is absent or rejected, returns the plan list page.
        /// </summary>
        private string getBack()
        {
            if (Request.Params["Back"] != null)
            {
                string strBack = Request.Params["Back"].ToString().Replace("&nbsp;", "");
                if (isLocalUrl(strBack))
                {
                    txtResultID.Value = strBack;
                    return txtResultID.Value;
                }
            }
            return "PlanManagement.aspx";
        }
        private static bool isLocalUrl(string strUrl)
        {
            if (string.IsNullOrEmpty(strUrl)) return false;
            foreach (char ch in strUrl)
            {
                if (char.IsControl(ch)) return false;
            }
            string strTrimmed = strUrl.Trim();
            if (strTrimmed.StartsWith("//") || strTrimmed.StartsWith("/\\") || strTrimmed.StartsWith("\\")) return false;
            Uri uriValue;
            return Uri.TryCreate(strTrimmed, UriKind.Relative, out uriValue);
        }
        /// <summary>
        /// Returns the EmpID query value with '&amp;nbsp;' removed, or '' when it is absent;
        /// bindEmp uses it only when Back is EmployeeTrainingInfomation.aspx.
        /// </summary>
        private string getEmpID()
        {
            if (Request.Params["EmpID"] != null)
            {
                txtResultID.Value = Request.Params["EmpID"].ToString().Replace("&nbsp;", "");
                return txtResultID.Value;
            }
            return "";
        }

        #endregion

        #region -- Sql values --
        /// <summary>
        /// Normalises a value before it is spliced into SQL text: anything long.TryParse accepts
        /// comes back as plain digits, anything else as NULL. Example: ' 42 ' gives '42', while
        /// '4a' or '' gives 'NULL'.
        /// </summary>
        private string toSqlNumber(string strValue)
        {
            long lngValue;
            return long.TryParse(strValue, out lngValue) ? lngValue.ToString() : "NULL";
        }
        /// <summary>
        /// Doubles single quotes for a value the caller places inside quotes, and turns null into
        /// ''. Example: O'Neil becomes O''Neil.
        /// </summary>
        private string toSqlText(string strValue)
        {
            return strValue == null ? "" : strValue.Replace("'", "''");
        }
        #endregion
        
        #region -- Refesh Page --
        /// <summary>
        /// Clears every control value on the page and the provider selection; the message label is
        /// cleared only when blnIsAll is true.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            Framework.Com.clsCommon.ClearControlValue(this);
            this.cboProviderID.SelectedValue = "";
            if (blnIsAll) this.lblMessage.Text = "";
        }
        #endregion        

        #region -- Get total cost --
        /// <summary>
        /// Works out the cost per person: it adds the actual-cost label and the cost box of every
        /// budget row, then divides by the number of employee grid items, or by 1 when there are
        /// none. It reads grid controls, so the budget grid must already be bound.
        /// </summary>
        private string getTrainingCost()
        {
            try
            {
                long lngCost = 0;
                Label lblActCost;
                TextBox txtCost;

                for (int i = 0; i < dgrBudget.Items.Count; i++)
                {
                    lblActCost = (Label)this.dgrBudget.Items[i].FindControl("lblActCost");
                    txtCost = (TextBox)this.dgrBudget.Items[i].FindControl("txtCost");

                    // Thousands separators are removed and empty text counts as 0; long.Parse
                    // still throws on text such as decimals.
                    lngCost += long.Parse(lblActCost.Text == "" ? "0" : lblActCost.Text.Replace(",", ""));
                    lngCost += long.Parse(txtCost.Text == "" ? "0" : txtCost.Text.Replace(",", ""));
                }

                // Whole-number division: costs 1,000,000 and 500,000 with empty labels and 4
                // employees give 1,500,000 / 4 = 375000; with 7 employees the remainder is dropped
                // and the result is 214285.
                string strCost = (lngCost / (dgrEmp.Items.Count == 0 ? 1 : dgrEmp.Items.Count)).ToString();
                return HRMCore.Com.clsUtil.ToCurrency(strCost);
            }
            catch (Exception ex)
            {
                // Any parse error is shown, and '0' becomes the cost.
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Custome, ex.Message, true);
                return "0";
            }
        }
        /// <summary>
        /// Counts the rows of the session employee table and returns '0' when none is stored. Above
        /// 10 rows (the value of colBusinessImpactEval) it also sets strDivEmp to a fixed height.
        /// </summary>
        private string getTotalEmp()
        {
            if (Session["dtEmp"] != null)
            {
                DataTable dt = (DataTable)Session["dtEmp"];
                if (dt.Rows.Count > colBusinessImpactEval) strDivEmp = "height: 337px;";
                return dt.Rows.Count.ToString();
            }
            else return "0";
        }
        #endregion

        #region -- Load List to Control --
        /// <summary>
        /// Fills the department and account-code lists for the company in txtCompanyID, and the
        /// loss-category list. bindTrainingRecord calls it again after storing the record's
        /// company.
        /// </summary>
        private void loadDropDown()
        {
            // The company ID is passed through toSqlText because it is placed inside quotes in the
            // query text.
            DataTable dt = Framework.Com.clsCommon.GetDataTable("spfrmLS_CompanyDeptGroup @Activity='GetDeptByCompany', @CompanyID='" + toSqlText(txtCompanyID.Value) + "'");
            Framework.Com.clsCommon.LoadDropDownListControl(this.cboDeptID, dt, "ID", "Name", true, "Select...");

            HRMCore.Com.clsUtil.CreateDropDown(this.cboAccountCode, "vLS_AccountCode", "AccountCodeID as ID, AccountCodeDesc as Name", "And CompanyID='" + toSqlText(txtCompanyID.Value) + "'", " AccountCode", true);
            HRMCore.Com.clsUtil.CreateDropDown(this.cboLossCategory, "tblLS_LossCategory", "LossCategoryID as ID, LossCategoryName as Name", "LossCategoryName", true, "");
        }
        #endregion

        #region -- Get and Bind Data --
        /// <summary>
        /// Loads one row of the plan (no ResultID) or of the result (ResultID given) and copies it
        /// into the form. A null or empty result leaves the form unfilled, and any exception is
        /// shown as a message.
        /// </summary>
        private void bindTrainingRecord()
        {
            try
            {
                string strPlanID = getPlanID();
                string strResultID = getResultID();
                DataTable dt = new DataTable();
                DataRow dr;
                if (strResultID == "")
                    dt = Framework.Com.clsCommon.GetData("spfrmTR_TrainingPlan @Activity='GetDataByID', @PlanID=" + toSqlNumber(strPlanID));
                else
                    dt = Framework.Com.clsCommon.GetData("spfrmTR_TrainingResult @Activity='GetDataByID', @ResultID=" + toSqlNumber(strResultID));

                if (dt == null) return;
                if (dt.Rows.Count <= 0) return;

                dr = dt.Rows[0];
                this.txtPlanID.Value = dr["PlanID"].ToString();
                this.txtYear.Text = dr["Year"].ToString();
                this.txtCompanyName.Text = dr["CompanyName"].ToString();
                this.chkIsAddition.Checked = dr["IsAddition"].ToString() == "True" ? true : false;
                this.chkIsOther.Checked = dr["IsOther"].ToString() == "True" ? true : false;
                this.txtCourseName.Text = dr["CourseName"].ToString();
                this.txtCourseTypeName.Text = dr["CourseTypeName"].ToString();
                this.txtDeptName.Text = dr["DeptName"].ToString();
                this.txtCourseDesc.Text = dr["CourseDesc"].ToString();
                this.txtFromDate.Text = dr["FromDate"].ToString();
                this.txtToDate.Text = dr["ToDate"].ToString();
                this.txtDuration.Text = dr["Duration"].ToString();
                // Each list is filled before its value is chosen: the method handler loads
                // providers, the provider handler loads trainers, and the company ID is stored
                // before loadDropDown refills the company lists.
                this.cboMethod.SelectedValue = dr["Method"].ToString().Trim();
                this.cboMethod_SelectedIndexChanged(null, null);
                this.cboProviderID.SelectedValue = dr["ProviderID"].ToString();
                this.cboProviderID_SelectedIndexChanged(null, null);
                this.cboTrainerID.SelectedValue = dr["TeacherID"].ToString();
                this.txtCompanyID.Value = dr["CompanyID"].ToString();
                this.loadDropDown();
                this.txtDeptID.Value = dr["DeptID"].ToString();

                this.txtStatusID.Value = dr["StatusID"].ToString();
                ccdStatus.SelectedValue = dr["StatusID"].ToString();
                ccdReason.SelectedValue = dr["ReasonID"].ToString();
                // The evaluation columns and the reaction panel are hidden when their flags read
                // 'False'; for a plan, the branch at the end hides them whatever the flags say.
                if (dr["LearningEval"].ToString() == "False") this.dgrEmp.Columns[colLearningEval].Visible = false;
                if (dr["BusImpEval"].ToString() == "False")
                {
                    this.dgrEmp.Columns[colBusinessImpactLM].Visible = false;
                    this.dgrEmp.Columns[colBusinessImpactEval].Visible = false;
                }
                if (dr["IsReactionEval"].ToString() == "False") this.pnlReactionEval.Visible = false;
                this.txtStatus.Text = dr["StatusName"].ToString();
                this.txtReason.Text = dr["ReasonName"].ToString();

                // IsNoOfPart 'True' selects department mode and any other value selects employee
                // mode. The panel handler is called directly because setting Checked in code
                // raises no change event.
                this.optEmp.Checked = dr["IsNoOfPart"].ToString() == "True" ? false : true;
                this.optDept.Checked = dr["IsNoOfPart"].ToString() == "True" ? true : false;
                this.optPart_CheckedChanged(null, null);

                // Set after loadDropDown has refilled the loss-category list.
                this.cboLossCategory.SelectedValue = dr["LossCategoryID"].ToString().Trim();

                // Certificate fields and the reaction file exist only on a result; the link shows
                // '......' when no file is stored.
                if (strResultID != "")
                {
                    this.txtCertification.Text = dr["CertName"].ToString();
                    this.txtEffectiveDate.Text = dr["CertEffDate"].ToString();
                    this.txtExpiredDate.Text = dr["CertExpDate"].ToString();
                    this.hlReactionEval.NavigateUrl = dr["ReactionEval"].ToString() == "" ? "" : 
                            Framework.Com.clsCommon.GetMyApplicationPath() + "\\Upload\\" + dr["ReactionEval"].ToString();
                    this.hlReactionEval.Text = dr["ReactionEval"].ToString() == "" ? "......" : dr["ReactionEval"].ToString();
                }
                else
                {
                    // A plan has no results, so the learning and business-impact evaluation
                    // columns and the reaction panel stay hidden; the line-manager column 9 stays
                    // as the flag left it.
                    this.dgrEmp.Columns[colLearningEval].Visible = false;
                    this.dgrEmp.Columns[colBusinessImpactEval].Visible = false;
                    this.pnlReactionEval.Visible = false;
                }
            }
            catch (Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Custome, ex.Message, true);
            }
        }
        /// <summary>
        /// Binds the budget lines of the plan or result and stores the same table as dtAccountCode,
        /// which the add and delete handlers edit. A label or box reading '00' is shown as '0'.
        /// </summary>
        private void bindBudget()
        {
            try
            {
                string strPlanID = getPlanID();
                string strResultID = getResultID();
                DataTable dt = new DataTable();
                if (strResultID == "")
                    dt = Framework.Com.clsCommon.GetDataTable("spfrmTR_TrainingPlan @Activity ='GetBudgetByPlanID', @PlanID=" + toSqlNumber(strPlanID));
                else
                    dt = Framework.Com.clsCommon.GetDataTable("spfrmTR_TrainingResult @Activity ='GetBudgetByResultID', @ResultID=" + toSqlNumber(strResultID));

                dgrBudget.DataSource = dt;
                dgrBudget.DataBind();

                Session["dtAccountCode"] = dt;

                for (int i = 0; i < dgrBudget.Items.Count; i++)
                {
                    Label lblActCost = (Label)dgrBudget.Items[i].FindControl("lblActCost");
                    if (lblActCost.Text.Trim() == "00") lblActCost.Text = "0";

                    TextBox txtCost = (TextBox)dgrBudget.Items[i].FindControl("txtCost");
                    if (txtCost.Text.Trim() == "00") txtCost.Text = "0";
                }
            }
            catch (Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Custome, ex.Message, true);
            }
        }
        /// <summary>
        /// Binds the participants of the plan or result and stores the table as dtEmp. For a plan
        /// the manager fields start empty. For a result, the saved fail flag, contract date,
        /// manager and notes fill each row, and when the page was opened from
        /// EmployeeTrainingInfomation.aspx the query is narrowed to the EmpID employee.
        /// </summary>
        private void bindEmp()
        {
            try
            {
                string strPlanID = getPlanID();
                string strResultID = getResultID();
                DataTable dt;
                TextBox txtContracted = new TextBox();
                DropDownList cboReactionEval = new DropDownList();
                CheckBox chkFail = new CheckBox();
                TextBox txtNotes = new TextBox();
                if (strResultID == "")
                {
                    dt = Framework.Com.clsCommon.GetDataTable("spfrmTR_TrainingPlan @Activity ='GetEmpByPlanID', @PlanID=" + toSqlNumber(strPlanID));
                    dgrEmp.DataSource = dt;
                    dgrEmp.DataBind();
                    for (int i = 0; i < dgrEmp.Items.Count; i++)
                    {
                        // bindEmpLinks returns after the calendar link when there is no ResultID,
                        // so plan rows get no evaluation links.
                        bindEmpLinks(dgrEmp.Items[i], dt.Rows[i]);

                        TextBox txtManagerName = (TextBox)dgrEmp.Items[i].FindControl("txtManagerName");
                        HiddenField txtManagerID = (HiddenField)dgrEmp.Items[i].FindControl("txtManagerID");

                        txtManagerName.Text = "";
                        txtManagerID.Value = "";

                        HyperLink hlManagerEmpPopup = (HyperLink)dgrEmp.Items[i].FindControl("hlManagerEmpPopup");
                        hlManagerEmpPopup.NavigateUrl = strManagerEmpPopup.Replace("@1@", txtManagerName.ClientID)
                                                                           .Replace("@2@", txtManagerID.ClientID);
                        HyperLink hlManagerEmpDelete = (HyperLink)dgrEmp.Items[i].FindControl("hlManagerEmpDelete");
                        hlManagerEmpDelete.NavigateUrl = "javascript: DeleteReportTo('" + txtManagerName.ClientID + "','" + txtManagerID.ClientID + "')";
                    }
                }
                else
                {
                    string strEmpID = "";
                    if (getBack() == "EmployeeTrainingInfomation.aspx") strEmpID = getEmpID();

                    dt = Framework.Com.clsCommon.GetDataTable("spfrmTR_TrainingResult @Activity ='GetEmpByResultID', @ResultID=" + toSqlNumber(strResultID)
                        + ", @EmployeeID='" + toSqlText(strEmpID) + "'");

                    dgrEmp.DataSource = dt;
                    dgrEmp.DataBind();

                    for (int i = 0; i < dgrEmp.Items.Count; i++)
                    {
                        chkFail = (CheckBox)dgrEmp.Items[i].FindControl("chkFail");
                        // The fail flag is stored as text and counts as checked only when it reads
                        // exactly 'True'.
                        chkFail.Checked = dt.Rows[i]["ResultFail"].ToString() == "True" ? true : false;

                        txtContracted = (TextBox)dgrEmp.Items[i].FindControl("txtEndLearningContract");
                        txtContracted.Text = dt.Rows[i]["EndLearningContract"].ToString();

                        TextBox txtManagerName = (TextBox)dgrEmp.Items[i].FindControl("txtManagerName");
                        HiddenField txtManagerID = (HiddenField)dgrEmp.Items[i].FindControl("txtManagerID");
                        txtManagerName.Text = dt.Rows[i]["LineManagerName"].ToString();
                        txtManagerID.Value = dt.Rows[i]["LineManager"].ToString();
                        HyperLink hlManagerEmpPopup = (HyperLink)dgrEmp.Items[i].FindControl("hlManagerEmpPopup");
                        hlManagerEmpPopup.NavigateUrl = strManagerEmpPopup.Replace("@1@", txtManagerName.ClientID)
                                                                           .Replace("@2@", txtManagerID.ClientID);
                        HyperLink hlManagerEmpDelete = (HyperLink)dgrEmp.Items[i].FindControl("hlManagerEmpDelete");
                        hlManagerEmpDelete.NavigateUrl = "javascript: DeleteReportTo('" + txtManagerName.ClientID + "','" + txtManagerID.ClientID + "')";

                        txtNotes = (TextBox)dgrEmp.Items[i].FindControl("txtNotes");
                        txtNotes.Text = dt.Rows[i]["Notes"].ToString();

                        bindEmpLinks(dgrEmp.Items[i], dt.Rows[i]);
                    }
                }
                // Cost and count come after binding and after the table is stored, because they
                // read the bound grid and the session table.
                Session["dtEmp"] = dt;
                this.txtTrainingCost.Text = this.getTrainingCost();
                this.txtTotal.Text = this.getTotalEmp();
            }
            catch (Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Custome, ex.Message, true);
            }
        }
        /// <summary>
        /// Binds the participating departments and their quantities and stores the table as dtDept.
        /// </summary>
        private void bindDept()
        {
            try
            {
                string strPlanID = getPlanID();
                string strResultID = getResultID();
                DataTable dt;
                if (strResultID == "")
                    dt = Framework.Com.clsCommon.GetDataTable("spfrmTR_TrainingPlan @Activity ='GetDeptByPlanID', @PlanID=" + toSqlNumber(strPlanID));
                else
                    dt = Framework.Com.clsCommon.GetDataTable("spfrmTR_TrainingResult @Activity ='GetDeptByResultID', @ResultID=" + toSqlNumber(strResultID));

                dgrDept.DataSource = dt;
                dgrDept.DataBind();

                for (int i = 0; i < dgrDept.Items.Count; i++)
                {
                    TextBox txtQuantity = (TextBox)dgrDept.Items[i].FindControl("txtQuantity");
                    txtQuantity.Text = dt.Rows[i]["Quantity"].ToString();
                }
                Session["dtDept"] = dt;
            }
            catch (Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Custome, ex.Message, true);
            }
        }
        /// <summary>
        /// Budget before employees, since binding employees calculates cost from the budget grid.
        /// </summary>
        private void bindDataGrid() { this.bindBudget(); this.bindEmp(); }
        /// <summary>
        /// Sets the links in one employee row. The calendar for the contract end date is always set
        /// up; the evaluation links need a ResultID and the row's evaluation IDs, and each one
        /// returns with Back=TrainingRecord.aspx.
        /// </summary>
        private void bindEmpLinks(DataGridItem item, DataRow dr)
        {
            TextBox txtContracted = (TextBox)item.FindControl("txtEndLearningContract");
            HyperLink hlContracted = (HyperLink)item.FindControl("hlEndLearningContract");
            hlContracted.NavigateUrl = "javascript: ;";
            // Passes the row's text box, addressed by ClientID under aspnetForm, and the
            // dd/mm/yyyy pattern to popUpCalendar.
            hlContracted.Attributes.Add("onclick", "javascript:popUpCalendar(this,aspnetForm." + txtContracted.ClientID + ",'dd/mm/yyyy');");

            string strResultID = getResultID();
            if (strResultID == "") return;

            HyperLink hlLearning = (HyperLink)item.FindControl("hlLearning");
            // Without a learning evaluation ID the link gets no target and a grey icon; the
            // business-impact link below follows the same rule.
            if (dr["LnEval_ID"].ToString() != "")
                hlLearning.NavigateUrl = "LearnEval.aspx?LnEval_ID=" + dr["LnEval_ID"].ToString() + "&ResultID=" + strResultID + "&Back=TrainingRecord.aspx";
            else hlLearning.ImageUrl = "~/images/edit_gray.gif";

            HyperLink hlBusImp = (HyperLink)item.FindControl("hlBusImp");
            if (dr["BusImpEval_ID"].ToString() != "")
                hlBusImp.NavigateUrl = "BusinessImpactEvaluation.aspx?BusImpEval_ID=" + dr["BusImpEval_ID"].ToString() + "&ResultID=" + strResultID + "&Back=TrainingRecord.aspx";
            else hlBusImp.ImageUrl = "~/images/edit_gray.gif";

            HyperLink hlReaction = (HyperLink)item.FindControl("hlReaction");
            // The reaction popup is keyed by both the result and the row's EmployeeID.
            hlReaction.NavigateUrl = "javascript:var PopUpWin = ShowDialog('ReactionEvalPopup.aspx?ResultID=" + strResultID + "&EmpID=" + dr["EmployeeID"].ToString() + "')";
        }
        #endregion
        
        #region -- Validate on data --
        private string doValidate()
        {
            string strMessErr = "";

            if (txtYear.Text == "") strMessErr += " Year;";
            if (txtFromDate.Text == "") strMessErr += " From date;";
            if (txtToDate.Text == "") strMessErr += " To date;";
            if (txtDuration.Text == "") strMessErr += " Duration;";

            if (optEmp.Checked)
            {
                if (dgrEmp.Items.Count == 0) strMessErr += " Part. --> Employee;";
                // A line manager is required for every employee only while the business-impact
                // manager column is visible; the first blank one adds the message once and ends
                // the scan.
                if (dgrEmp.Columns[colBusinessImpactLM].Visible)
                {
                    HiddenField txtManagerID;
                    for (int i = 0; i < dgrEmp.Items.Count; i++)
                    {
                        txtManagerID = (HiddenField)dgrEmp.Items[i].FindControl("txtManagerID");
                        if (txtManagerID.Value.Trim() == "")
                        {
                            strMessErr += " Bus. Imp. Manager;";
                            break;
                        }
                    }
                }
            }
            else
            {
                if (dgrDept.Items.Count == 0) strMessErr += " Part. --> Department;";
            }

            if (strMessErr != "") strMessErr = HRMCore.Com.clsUtil.GetMessage(HRMCore.Com.clsSysParam.Msg.MissingData).Replace("@text@", strMessErr);

            if (txtFromDate.Text != "" && txtToDate.Text != "")
            {
                // Both dates are parsed by GetDate and compared; equal dates pass.
                DateTime dtmValueFrom = HRMCore.Com.clsUtil.GetDate(txtFromDate.Text);
                DateTime dtmValueTo = HRMCore.Com.clsUtil.GetDate(txtToDate.Text);
                if (dtmValueFrom > dtmValueTo)
                    strMessErr = strMessErr + "<br> [From date] must less than [To date];";
            }
            if (txtEffectiveDate.Text != "" && txtExpiredDate.Text != "")
            {
                DateTime dtmValueFrom = HRMCore.Com.clsUtil.GetDate(txtEffectiveDate.Text);
                DateTime dtmValueTo = HRMCore.Com.clsUtil.GetDate(txtExpiredDate.Text);
                if (dtmValueFrom > dtmValueTo)
                    strMessErr = strMessErr + "<br> [Effective date] must less than [Expired date];";
            }
            return strMessErr;
        }
        #endregion

        #region -- Save Status data --
        /// <summary>
        /// Stores only the chosen status and reason against the plan and shows the save message.
        /// The page is not reloaded, so txtStatusID keeps the old status until the next load.
        /// </summary>
        private void saveTrainingStatus()
        {
            using (SqlCommand cmdDB = new SqlCommand("spfrmTR_TrainingResult"))
            {
                cmdDB.CommandType = CommandType.StoredProcedure;
                cmdDB.Parameters.AddWithValue("@Activity", "SaveStatus");
                cmdDB.Parameters.AddWithValue("@PlanID", getPlanID());
                cmdDB.Parameters.AddWithValue("@StatusID", cboStatus.SelectedValue);
                cmdDB.Parameters.AddWithValue("@ReasonID", cboReason.SelectedValue);

                Framework.Com.clsCommon.ExecuteNonQuery(cmdDB);

                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.SaveSuccess);
            }
        }
        #endregion

        #region -- Training is Running or Finished --
        /// <summary>
        /// Full save for status 4 or 5. Grid rows become '@'-joined lists with matching positions,
        /// sent with the form fields; afterwards the page reloads itself with the returned
        /// ResultID.
        /// </summary>
        private void saveTrainingRunningFinished()
        {
            string strMessErr = doValidate();
            if (strMessErr != "")
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Custome, strMessErr, true);
                return;
            }

            string strPlanID = getPlanID();
            string strResultID = getResultID();

            // Budget
            string strAccountCode = "";
            string strListActualCost = "";

            // Employee
            string strEmpList = "";
            string strEmpListFail = "";
            string strEmpListContracted = "";
            string strEmpListCost = "";
            string strEmpListNotes = "";
            string strEmpListLineManager = "";

            // Department
            string strDeptList = "";
            string strDeptListQuantity = "";
            using (SqlCommand cmdDB = new SqlCommand("spfrmTR_TrainingResult"))
            {
                cmdDB.CommandType = CommandType.StoredProcedure;
                cmdDB.Parameters.AddWithValue("@Activity", "Save");
                cmdDB.Parameters.AddWithValue("@PlanID", strPlanID);
                cmdDB.Parameters.AddWithValue("@CourseDesc", txtCourseDesc.Text);
                cmdDB.Parameters.AddWithValue("@FromDate", txtFromDate.Text);
                cmdDB.Parameters.AddWithValue("@ToDate", txtToDate.Text);
                cmdDB.Parameters.AddWithValue("@Duration", HRMCore.Com.clsUtil.ToNumeric(txtDuration.Text));
                cmdDB.Parameters.AddWithValue("@Method", cboMethod.SelectedValue);

                cmdDB.Parameters.AddWithValue("@CertName", txtCertification.Text);
                // An empty certificate date is sent as database NULL rather than as empty text.
                if (txtEffectiveDate.Text == "") cmdDB.Parameters.AddWithValue("@CertEffDate", DBNull.Value);
                else cmdDB.Parameters.AddWithValue("@CertEffDate", txtEffectiveDate.Text);

                if (txtExpiredDate.Text == "") cmdDB.Parameters.AddWithValue("@CertExpDate", DBNull.Value);
                else cmdDB.Parameters.AddWithValue("@CertExpDate", txtExpiredDate.Text);

                // The provider is sent only when the method's value is 'External'; otherwise
                // @ProviderID is left out of the call.
                if (cboMethod.SelectedValue == "External")
                    cmdDB.Parameters.AddWithValue("@ProviderID", cboProviderID.SelectedValue);

                cmdDB.Parameters.AddWithValue("@TeacherID", cboTrainerID.SelectedValue);

                // Budget
                Label lblActCost;
                TextBox txtCost;
                for (int i = 0; i < dgrBudget.Items.Count; i++)
                {
                    // The account code ID is the text of the row's first cell.
                    strAccountCode = strAccountCode + dgrBudget.Items[i].Cells[colAccountCodeID].Text + "@";

                    lblActCost = (Label)dgrBudget.Items[i].FindControl("lblActCost");
                    txtCost = (TextBox)dgrBudget.Items[i].FindControl("txtCost");

                    string strPlanCost = HRMCore.Com.clsUtil.ToNumeric(txtCost.Text);
                    string strActualCost = HRMCore.Com.clsUtil.ToNumeric(lblActCost.Text);
                    // The amount sent as actual cost for each account code is the typed cost plus
                    // the actual cost shown before: 300000 typed and 200000 shown give '500000'.
                    long lngActualCost = long.Parse(strPlanCost) + long.Parse(strActualCost);

                    strListActualCost = strListActualCost + lngActualCost.ToString() + "@";
                }
                // '0' means the participants are employees, '1' means departments.
                cmdDB.Parameters.AddWithValue("@IsNoOfPart", optEmp.Checked ? "0" : "1");

                // Employee
                for (int i = 0; i < dgrEmp.Items.Count; i++)
                {
                    strEmpList = strEmpList + dgrEmp.Items[i].Cells[colEmpID].Text + "@";

                    CheckBox chkFail = (CheckBox)dgrEmp.Items[i].FindControl("chkFail");
                    strEmpListFail = strEmpListFail + (chkFail.Checked ? "1" : "0") + "@";

                    TextBox txtContracted = (TextBox)dgrEmp.Items[i].FindControl("txtEndLearningContract");
                    strEmpListContracted = strEmpListContracted + txtContracted.Text + "@";

                    TextBox txtNotes = (TextBox)dgrEmp.Items[i].FindControl("txtNotes");
                    strEmpListNotes = strEmpListNotes + txtNotes.Text + "@";

                    HiddenField txtManagerID = (HiddenField)dgrEmp.Items[i].FindControl("txtManagerID");
                    strEmpListLineManager = strEmpListLineManager + txtManagerID.Value.Trim() + "@";

                    // Every employee gets the same amount, the per-person share shown in
                    // txtTrainingCost.
                    strEmpListCost = strEmpListCost + HRMCore.Com.clsUtil.ToNumeric(txtTrainingCost.Text == "" ? "0" : txtTrainingCost.Text) + "@";
                }

                // Department
                for (int i = 0; i < dgrDept.Items.Count; i++)
                {
                    strDeptList = strDeptList + dgrDept.Items[i].Cells[colDeptID].Text + "@";

                    TextBox txtQuantity = (TextBox)dgrDept.Items[i].FindControl("txtQuantity");
                    strDeptListQuantity = strDeptListQuantity + txtQuantity.Text + "@";
                }

                // Drops the trailing '@': for employees 101 and 205, '101@205@' becomes '101@205';
                // an empty list stays empty.
                if (strAccountCode.Length > 0) strAccountCode = strAccountCode.Substring(0, strAccountCode.Length - 1);
                if (strListActualCost.Length > 0) strListActualCost = strListActualCost.Substring(0, strListActualCost.Length - 1);
                if (strEmpList.Length > 0) strEmpList = strEmpList.Substring(0, strEmpList.Length - 1);
                if (strEmpListFail.Length > 0) strEmpListFail = strEmpListFail.Substring(0, strEmpListFail.Length - 1);
                if (strEmpListContracted.Length > 0) strEmpListContracted = strEmpListContracted.Substring(0, strEmpListContracted.Length - 1);
                if (strEmpListCost.Length > 0) strEmpListCost = strEmpListCost.Substring(0, strEmpListCost.Length - 1);
                if (strEmpListNotes.Length > 0) strEmpListNotes = strEmpListNotes.Substring(0, strEmpListNotes.Length - 1);
                if (strEmpListLineManager.Length > 0) strEmpListLineManager = strEmpListLineManager.Substring(0, strEmpListLineManager.Length - 1);

                if (strDeptList.Length > 0) strDeptList = strDeptList.Substring(0, strDeptList.Length - 1);
                if (strDeptListQuantity.Length > 0) strDeptListQuantity = strDeptListQuantity.Substring(0, strDeptListQuantity.Length - 1);

                // Only the lists for the selected participant mode are sent.
                if (optEmp.Checked)
                {
                    cmdDB.Parameters.AddWithValue("@ListEmp", strEmpList);
                    cmdDB.Parameters.AddWithValue("@ListEmpCert", strEmpListFail);
                    cmdDB.Parameters.AddWithValue("@ListEmpContractedBy", strEmpListContracted);
                    cmdDB.Parameters.AddWithValue("@ListEmpCost", strEmpListCost);
                    cmdDB.Parameters.AddWithValue("@ListEmpNotes", strEmpListNotes);
                    cmdDB.Parameters.AddWithValue("@ListEmpLineManager", strEmpListLineManager);
                }
                else
                {
                    cmdDB.Parameters.AddWithValue("@ListDept", strDeptList);
                    cmdDB.Parameters.AddWithValue("@ListDeptQuantity", HRMCore.Com.clsUtil.ToNumeric(strDeptListQuantity));
                }
                cmdDB.Parameters.AddWithValue("@ListAccountCode", strAccountCode);
                cmdDB.Parameters.AddWithValue("@ListActualCost", strListActualCost);
                cmdDB.Parameters.AddWithValue("@StatusID", cboStatus.SelectedValue);
                cmdDB.Parameters.AddWithValue("@ReasonID", cboReason.SelectedValue);

                SqlParameter spmResultID = new SqlParameter();
                spmResultID.ParameterName = "@ResultID";
                spmResultID.SqlDbType = SqlDbType.Int;
                spmResultID.Direction = ParameterDirection.InputOutput;
                // -1 is sent when there is no ResultID. The parameter is both input and output and
                // is read back after the call.
                spmResultID.Value = strResultID == "" ? -1 : int.Parse(strResultID);
                cmdDB.Parameters.Add(spmResultID);

                Framework.Com.clsCommon.ExecuteNonQuery(cmdDB);

                strResultID = cmdDB.Parameters["@ResultID"].Value.ToString();
                // Reloading with Save=1 makes Page_Load show the success message, and the returned
                // ResultID makes the page open the stored result rather than the plan.
                string strBack = "TrainingRecord.aspx?Save=1&PlanID=@0@&ResultID=@1@&Back=@2@";
                strBack = strBack.Replace("@0@", strPlanID).Replace("@1@", strResultID).Replace("@2@", getBack());
                Response.Redirect(strBack);
            }
        }
        #endregion

        #region -- Delete training record --
        /// <summary>
        /// Deletes the result named by the ResultID query value; btnSave_Click calls it before
        /// storing a status when leaving status 4 or 5.
        /// </summary>
        private void deleteTrainingRecord()
        {
            using (SqlCommand cmdDB = new SqlCommand("spfrmTR_TrainingResult"))
            {
                cmdDB.CommandType = CommandType.StoredProcedure;
                cmdDB.Parameters.AddWithValue("@Activity", "Delete");
                cmdDB.Parameters.AddWithValue("@ResultID", getResultID());

                Framework.Com.clsCommon.ExecuteNonQuery(cmdDB);
            }
        }
        #endregion

        #endregion


    }
}
