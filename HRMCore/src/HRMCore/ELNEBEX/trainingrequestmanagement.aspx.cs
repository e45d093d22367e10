/*
 * Lists training requests filtered by company, department, employee, year, course and review
 * state, and lets reviewers approve or reject, delete, copy or create requests. Page_Load attaches
 * one handler to the four radio buttons, and that handler sets which filters and Save are usable
 * and then re-queries. The user's role from UserRoles then overrides those control states.
 * bindDataGrid(true) calls spfrmTR_TrainingRequest and keeps the table in Mession.SearchData,
 * while paging and sorting rebind from that stored table. Save, delete and copy read request data
 * from fixed cell positions in the grid rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Framework.Com;

using Framework.Class;
using System.Data.SqlClient;
using AjaxControlToolkit;
using HRMCore.Com;
using HRMCore.Class.TR;
using Framework.Com;

namespace HRMCore.ELNEBEX
{
    public class TrainingRequestManagement : PageCom
    {
        #region fields

        protected HRMCore.Include.TableField_top TableField_top1;
        protected HiddenField HiddenField1;
        protected DropDownList cboCompanyID;
        protected DropDownList cboDeptID;
        protected TextBox txtEmployeeCode;
        protected TextBox txtFullName;
        protected TextBox txtYear;
        protected TextBox txtCourseName;
        protected DropDownList cboStatus;
        protected DropDownList cboRole;
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected Label lblMessage;
        protected Button btnSearch;
        protected Button btnReset;
        protected Button btnNew;
        protected Button btnSave;
        protected Button btnDelete;
        protected Button btnCreateLike;
        protected Button Button1;
        protected HRMCore.Include.ColumnList ColumnList1;
        protected RadioButton optUnAnswered;
        protected RadioButton optAnswered;
        protected RadioButton optUnReplied;
        protected RadioButton optReplied;
        protected DataGrid dtgList;
        protected Literal ltlAlert;
        protected CascadingDropDown ccd1;
        protected CascadingDropDown ccd2;

        /// <summary>
        /// Supplies the current employee's code, name, company and department, which stand in for
        /// the filters whenever those controls are locked.
        /// </summary>
        clsEmpInfo emp = new clsEmpInfo();
        /// <summary>
        /// Sort helper. The active sort expression is kept in the grid's "SortExpression" attribute
        /// rather than in this object.
        /// </summary>
        GridSort cl = new GridSort();
        #endregion

        #region Events - Grid

        /// <summary>
        /// Rebinds from the stored result with false, so changing pages never re-runs the stored
        /// procedure.
        /// </summary>
        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }

        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Only the header row is touched, to draw the sort indicator for the current
            // expression.
            if (e.Item.ItemType == ListItemType.Header)
            {
                if (dtgList.Attributes["SortExpression"] != string.Empty) cl.DisplaySortOrderImages( dtgList.Attributes["SortExpression"],e.Item);
            }

        }

        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // Builds the new expression from the clicked column and stores it on the grid, so
            // later rebinds from paging or saving keep the same order.
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        }


        protected void Page_Load(object sender, EventArgs e)
        {

            // The handlers are attached on every request, postbacks included, because handlers
            // added in code are not kept between requests. Without this, CheckedChanged would not
            // be raised on postback.
            optUnAnswered.CheckedChanged += new EventHandler(optCheckedChanged);
            optAnswered.CheckedChanged += new EventHandler(optCheckedChanged);
            optUnReplied.CheckedChanged += new EventHandler(optCheckedChanged);
            optReplied.CheckedChanged += new EventHandler(optCheckedChanged);

            if (!this.Page.IsPostBack)
            {
                txtYear.Text = DateTime.Today.Year.ToString();
                loadDropDown();
                // On first load, Unanswered is selected and the handler is called directly to set
                // control states and run the initial query.
                optUnAnswered.Checked = true;
                optCheckedChanged(null, null);

                // This runs after the handler. For the admin role, the switch below re-enables the
                // role list in the same request.
                cboRole.Enabled = false;

            }


             // Runs on every request after the radio handler. Role 0 is redirected away, and 4
             // gets the status and role filters. 2 and 3 lose Delete. Any other value, such as 1,
             // is locked to the user's own company, department and identity, with Save and Delete
             // off.
             switch (UserRoles)
             {
                 case 0:
                     Response.Redirect("../Default.aspx");
                     break;
                 case 4: //Admin
                     cboStatus.Enabled = cboRole.Enabled = true;
                     break;
                 case 2:
                 case 3:
                     btnDelete.Enabled = false;
                     break;
                 default:
                     ccd1.Enabled = false;
                     ccd2.Enabled = false;
                     cboCompanyID.Enabled = false;
                     cboDeptID.Enabled = false;
                     txtEmployeeCode.Enabled = false;
                     txtFullName.Enabled = false;

                     // These locked boxes are sent as @EmployeeCode and @FullName, so the query is
                     // limited to this user.
                     txtEmployeeCode.Text = emp.EmployeeMaster;
                     txtFullName.Text = emp.FullName;

                     btnSave.Enabled = false;
                     btnDelete.Enabled = false;
                     break; 
             }
     
        }
        #endregion

        #region Method
        /// <summary>
        /// Each mode sets the controls differently. Answered alone enables the status and role
        /// filters, and Unreplied alone enables Save. Because control change events are raised
        /// after Page_Load, on a postback these settings are applied after the role switch there.
        /// Every call ends with a fresh query.
        /// </summary>
        private void optCheckedChanged(object sender, EventArgs e)
        {
            if (optUnAnswered.Checked)
            {
                cboStatus.Enabled = false;
                cboRole.Enabled = false;
                btnSave.Enabled = false;
            }
            else if (optAnswered.Checked)
            {
                cboStatus.Enabled = true;
                cboRole.Enabled = true;
                btnSave.Enabled = false;
            }
            else if (optUnReplied.Checked)
            {
                cboStatus.Enabled = false;
                cboRole.Enabled = false;
                btnSave.Enabled = true;
            }
            else if (optReplied.Checked)
            {
                cboStatus.Enabled = false;
                cboRole.Enabled = false;
                btnSave.Enabled = false;
            }

            bindDataGrid(true);
        }
        /// <summary>
        /// With bln true it queries the database, stores the table and goes back to the first page.
        /// With false it reuses the stored table, so it depends on an earlier true call. Errors go
        /// to a message box rather than being rethrown.
        /// </summary>
        private void bindDataGrid(bool bln)
        {
            try
            {
                DataTable dtbl;
                // A disabled dropdown means the user is locked to their own unit, so the
                // employee's CompanyID and DeptID are used instead of the cascading selections.
                string CompanyID = cboCompanyID.Enabled ? clsUtil.getSelectedValue(ccd1) : emp.CompanyID.ToString();
                string DeptID = cboDeptID.Enabled ? clsUtil.getSelectedValue(ccd2) : emp.DeptID.ToString();

                if (bln)
                {
                    using (SqlCommand cmd = new SqlCommand( "spfrmTR_TrainingRequest"))
                    { 
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@EmployeeCode", txtEmployeeCode.Text);
                        cmd.Parameters.AddWithValue("@FullName", txtFullName.Text);
                        cmd.Parameters.AddWithValue("@CompanyID", CompanyID);
                        cmd.Parameters.AddWithValue("@DeptID", DeptID);
                        cmd.Parameters.AddWithValue("@Year", txtYear.Text);
                        cmd.Parameters.AddWithValue("@CourseName", txtCourseName.Text);
                        cmd.Parameters.AddWithValue("@UserID", Framework.Com.Mession.GlbUserID);
                        cmd.Parameters.AddWithValue("@EmployeeID", sEmpID);
                        // The admin branch is checked first. An admin always gets GetDataByAdmin
                        // with the status and role filters, whichever radio option is checked.
                        if (UserRoles == 4) //Admin
                        {
                            cmd.Parameters.AddWithValue("@Activity", "GetDataByAdmin");
                            cmd.Parameters.AddWithValue("@Status", cboStatus.SelectedValue);
                            cmd.Parameters.AddWithValue("@RoleID", cboRole.SelectedValue);
                        }
                        else if (optUnAnswered.Checked)
                        {
                            cmd.Parameters.AddWithValue("@Activity", "GetDataUnAnswered");
                        }
                        else if (optAnswered.Checked)
                        {
                            cmd.Parameters.AddWithValue("@Activity", "GetDataAnswered");
                            cmd.Parameters.AddWithValue("@Status", cboStatus.SelectedValue);
                            cmd.Parameters.AddWithValue("@RoleID", cboRole.SelectedValue);
                        }
                        else if (optUnReplied.Checked)
                        {
                            cmd.Parameters.AddWithValue("@Activity", "GetDataUnReplied");
                        }
                        else if (optReplied.Checked)
                        {
                            cmd.Parameters.AddWithValue("@Activity", "GetDataReplied");
                        }

                        dtbl = Framework.Com.clsCommon.GetData(cmd);
                    } // end using

                    Mession.SearchData = dtbl;
                    // A new result may have fewer pages than the old page index, so paging
                    // restarts at zero.
                    dtgList.CurrentPageIndex = 0;
                }
                dtbl = Mession.SearchData;

                // Page size comes from the column-list control, and the full row count is passed
                // back to it for display.
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dtbl.Rows.Count;
                // Binds the grid to a view sorted by the stored expression. The cast to DataView
                // below relies on DataSource being set this way.
                cl.DisplaySortedData(dtbl, dtgList,dtgList.Attributes["SortExpression"]);
                // Only items on the current page exist here, so the per-row setup is repeated on
                // every rebind.
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    DropDownList cboStatus = (DropDownList)dtgList.Items[i].FindControl("cboStatus");
                    Label lblStatus = (Label)dtgList.Items[i].FindControl("lblStatus");
                    TextBox txtComment = (TextBox)dtgList.Items[i].FindControl("txtComment");
                    Label lblComment = (Label)dtgList.Items[i].FindControl("lblComment");
                    CheckBox chkSelect = (CheckBox)dtgList.Items[i].FindControl("chkSelect");
                    LinkButton btnReviewHistory = (LinkButton)dtgList.Items[i].FindControl("btnReviewHistory");
                
                    // Cells 0 and 1 are taken to be the request ID and year, so the column order
                    // in the grid markup must stay in step with this.
                    string RequestID = dtgList.Items[i].Cells[0].Text.Trim();
                    string Year = dtgList.Items[i].Cells[1].Text.Trim();

                    // The client-side click opens the review history for this request and year.
                    // The function's return value decides whether the postback goes ahead.
                    btnReviewHistory.Attributes.Add("Onclick", "return OpenWindowTrainingRequestFlow('" + RequestID + "','" + Year + "');");

                    // Each item is matched to its row of the sorted view the grid was bound to.
                    if (((DataView)dtgList.DataSource)[dtgList.Items[i].DataSetIndex]["RequestType"].ToString() == "1")
                    {
                        // Rows whose RequestType is "1" show read-only labels. All other rows show
                        // the editable status dropdown and comment box, which Save later uses to
                        // pick reviewable rows.
                        cboStatus.Visible = false;
                        txtComment.Visible = false;
                    }
                    else
                    {
                        lblStatus.Visible = false;
                        lblComment.Visible = false;
                    }

                }
            }
            catch (Exception ex) { clsUtil.ShowMsgBox(this, clsSysParam.Msg.ExceptionError, ex.Message, true); }
        }

        /// <summary>
        /// "-1" marks no selection. cboStatus_SelectedIndexChanged treats any value other than "1"
        /// or "2" as no status.
        /// </summary>
        private void loadDropDown()
        {
            cboStatus.Items.Add(new ListItem("Select...","-1"));
            cboStatus.Items.Add(new ListItem("Approved", "1"));
            cboStatus.Items.Add(new ListItem("Rejected", "2"));

            // Fills the role filter from tblLS_Roles, with RoleID as the value and RoleName as the
            // text.
            clsUtil.CreateDropDown(cboRole, "tblLS_Roles", "RoleID as ID, RoleName as Name", "Level", true);
        }
        private void doCheckRole()
        {
        }
        /// <summary>
        /// Clears every control, restores the current year and, for role 1, puts the user's own
        /// company and department back into the cascading lists. It then re-queries. Only when
        /// blnIsAll is true is lblMessage cleared.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            ccd1.SelectedValue = "";
            ccd2.SelectedValue = "";
            txtYear.Text = DateTime.Today.Year.ToString();
            if (UserRoles == 1) //Staff
            {
                ccd1.SelectedValue = emp.CompanyID.ToString();
                ccd2.SelectedValue = emp.DeptID.ToString();
            }
            bindDataGrid(true);
            if (blnIsAll) lblMessage.Text = "";

        }

        #endregion

        #region Validate
        private string doValidate()
        {
            string strStatus = "";
            if (txtYear.Text == "") strStatus += " Year;";

            if (strStatus != "")
                strStatus = clsUtil.GetMessage(clsSysParam.Msg.MandatoryError).Replace("@text@", strStatus);
            return strStatus;
        }

        #endregion


        #region Button.Event
        /// <summary>
        /// The query runs only if validation returned nothing, so an empty year blocks the search.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            string strMessage = doValidate();
            if (strMessage != "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ExceptionError, strMessage, true);
            }
            else this.bindDataGrid(true);
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }

        /// <summary>
        /// A single command is reused for all rows. Its parameters are declared once with empty
        /// values, and each checked row overwrites them before executing.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            using (SqlCommand cmd = new SqlCommand("spfrmTR_TrainingRequest"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "SaveReview");
                cmd.Parameters.AddWithValue("@RequestID", "");
                cmd.Parameters.AddWithValue("@ReviewActionCode", "");
                cmd.Parameters.AddWithValue("@Comment", "");
                cmd.Parameters.AddWithValue("@EmployeeID", "");
                cmd.Parameters.AddWithValue("@DelegateID", "");

                try
                {
                    DropDownList ddlStatus = new DropDownList();
                    CheckBox chkSelect = new CheckBox();
                    TextBox txtComment = new TextBox();
                    string RequestID = "";
                    string EmployeeID = "";
                    string EmployeeCode = "";
                    string DelegateID = "";
                    int count = 0;

                    for (int i = 0; i < dtgList.Items.Count; i++)
                    {
                        chkSelect = (CheckBox)dtgList.Items[i].FindControl("chkSelect");
                        if (chkSelect != null)
                        {
                            if (chkSelect.Checked)
                            {
                                // The count goes up before the visibility check, so checked
                                // read-only rows still count as a selection even though they are
                                // skipped.
                                count++;
                                ddlStatus = (DropDownList)dtgList.Items[i].FindControl("cboStatus");
                                // Rows with a hidden status dropdown, meaning RequestType "1", are
                                // not saved.
                                if (!ddlStatus.Visible) continue;
                                txtComment = (TextBox)dtgList.Items[i].FindControl("txtComment");
                                RequestID = dtgList.Items[i].Cells[0].Text.Trim();
                                EmployeeCode = dtgList.Items[i].Cells[2].Text.Trim();
                                DelegateID = dtgList.Items[i].Cells[3].Text.Trim();
                                // With an empty delegate cell, the review is recorded under the
                                // current user's sEmpID. Otherwise it is recorded under the row's
                                // employee code from cell 2.
                                EmployeeID = (DelegateID == "" ? sEmpID : EmployeeCode);

                                cmd.Parameters["@RequestID"].Value = RequestID;
                                cmd.Parameters["@ReviewActionCode"].Value = ddlStatus.SelectedValue;
                                cmd.Parameters["@Comment"].Value = txtComment.Text;
                                cmd.Parameters["@EmployeeID"].Value = EmployeeID;
                                cmd.Parameters["@DelegateID"].Value = DelegateID;
                                Framework.Com.clsCommon.ExecuteNonQuery(cmd);
                                // An "Approved" action (value "1") also calls saveNextReview for
                                // the same request and employee.
                                if(ddlStatus.SelectedValue=="1") clsTrainingRequest.saveNextReview(RequestID, EmployeeID);
                            }
                        }
                    }
                    // The empty-selection check comes after the loop. Nothing was executed when it
                    // fires, and the early return skips the success message.
                    if (count == 0)
                    {
                        clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.ExceptionError, "Please select at least an item to Save.", true);
                        return;
                    }
                }
                catch (Exception ex) { clsUtil.ShowMsgBox(Page, clsSysParam.Msg.ExceptionError, ex.Message, true); return; }
            }
            // Reached only when the loop finished without an exception and at least one row was
            // checked. doReset(false) then re-queries.
            clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.SaveSuccess, null, false);
            doReset(false);
        }

        /// <summary>
        /// Each checked row is deleted by its request ID from cell 0. The first non-empty message
        /// stops the loop and returns, so earlier deletions stay done and the grid is not rebound.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            int iCount = 0;
            try
            {
                string ms = "";
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    CheckBox chkSelect = new CheckBox();
                    chkSelect = (CheckBox)dtgList.Items[i].FindControl("chkSelect");
                    if (chkSelect.Checked)
                    {
                        iCount++;

                        string p = "@RequestID";
                        string v = dtgList.Items[i].Cells[0].Text.ToString().Trim();

                        ms = clsDB.sImpactDB("Delete", "spfrmTR_TrainingRequest", p, v, PageUserID);
                        if (ms != "")
                        {
                            clsUtil.ShowMsgBox(this, clsSysParam.Msg.ExceptionError, ms, true);
                            return;
                        }
                    }
                }
                bindDataGrid(true);
            }
            catch (Exception ex) { clsUtil.ShowMsgBox(this, clsSysParam.Msg.ExceptionError, ex.Message, true); }

            // Runs after the rebind, so the grid is refreshed even when no item was checked.
            if (iCount == 0)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.DeleteNoItem, null, true);
            }
        }

        protected void btnNew_Click(object sender, EventArgs e)
        {
            Response.Redirect("TrainingRequest.aspx");
        }

        /// <summary>
        /// Copying needs exactly one checked row. That row's request ID is passed with Mode=1 to
        /// the request form. Checking two rows, for example, shows the "only one" message and stays
        /// on the page.
        /// </summary>
        protected void btnCreateLike_Click(object sender, EventArgs e)
        {
            int iCount = 0;
            string RequestID = "";
            for (int i = 0; i < dtgList.Items.Count; i++)
            {
                CheckBox chkSelect = new CheckBox();
                chkSelect = (CheckBox)dtgList.Items[i].FindControl("chkSelect");
                if (chkSelect.Checked)
                {
                    iCount++;
                    RequestID = dtgList.Items[i].Cells[0].Text;
                }
            }

            if (iCount == 0)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ExceptionError, "Please select at least one item to Create like!", true); return;
            }
            else if (iCount > 1)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ExceptionError, "Only select one items to Create like!", true); return;
            }
            else
            {
                Response.Redirect("TrainingRequest.aspx?Mode=1&RequestID=" + RequestID);
            }
        }
        #endregion


        /// <summary>
        /// The placeholder "-1", or any value other than Approved ("1") or Rejected ("2"), clears
        /// and disables the role filter. Picking either real status turns it back on.
        /// </summary>
        protected void cboStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboStatus.SelectedValue != "1" && cboStatus.SelectedValue != "2")
            {
                cboRole.SelectedValue = "";
                cboRole.Enabled = false;
            }
            else
            {
                cboRole.Enabled = true;
            }
        }
    }
}
