/*
 * Lists training plans that match the search filters and lets the user page, sort, edit, record
 * results for, add and delete them. A search stores the filter values in Mession and calls
 * bindDataGrid(true), which runs spfrmTR_TrainingPlan and keeps the result table in
 * Mession.SearchData. Paging and sorting call bindDataGrid(false), which rebinds from that stored
 * table instead of querying again. On first load, Page_Load puts the last saved filters back into
 * the controls before querying. Row commands and deletion read plan values from fixed cell
 * positions. The add and delete buttons and grid columns 11 and 12 are shown only when UserRoles
 * is above 2.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using HRMCore.Com;
using Framework.Class;
using Framework.Com;

namespace HRMCore.ELNEBEX
{
    public class PlanManagement : PageComNotPer
    {
        /// <summary>
        /// Cell indexes of plan ID, status and result ID in each grid row. dgUser_ItemCommand and
        /// btDelete_Click read row values at these positions, so they must match the column order
        /// of dgUser.
        /// </summary>
        private const int colPlanID = 1;
        private const int colStatus = 8;
        private const int colResultID = 10;

        private GridSort cl = new GridSort();
        protected Framework.Controls.PageLinks PageLinks;
        protected TextBox txtUserID;
        protected TextBox txtRowth;
        protected HRMCore.Include.TableField_top TableField_top2;
        protected HiddenField HiddenField1;
        protected TextBox txtFromDate;
        protected TextBox txtToDate;
        protected DropDownList cboCompanyID;
        protected DropDownList cboDeptID;
        protected DropDownList cboCourseID;
        protected TextBox txtCourseDesc;
        protected DropDownList cboStatusID;
        protected DropDownList cboReasonID;
        protected DropDownList cboLossCategory;
        protected Label lblMessage;
        protected HRMCore.Include.TableField_bottom TableField_bottom2;
        protected Button btnSnearch;
        protected Button btnReset;
        protected HRMCore.Include.ColumnList ColumnList1;
        protected DataGrid dgUser;
        protected Button btAddNew;
        protected Button btDelete;
        protected AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected AjaxControlToolkit.CascadingDropDown ccdCourseID;
        protected AjaxControlToolkit.CascadingDropDown ccdStatusID;
        protected AjaxControlToolkit.CascadingDropDown ccdReasonID;

        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Only the page index changes, and the grid is rebound from the stored search table
            // (false), so no new query runs.
            dgUser.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }

        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                // The expression comes from the grid attribute set in dtgList_SortCommand. When it
                // is empty, no sort images are drawn on the header.
                if (dgUser.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages((string)dgUser.Attributes["SortExpression"], e.Item);
            };
        }

        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // The expression is kept in the grid's attributes so later rebinds also use it,
            // including page changes and header rendering. The rebind uses the stored table.
            dgUser.Attributes["SortExpression"] = cl.GetSortExpression(dgUser, e);
            bindDataGrid(false);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Filled before the saved loss category is assigned below, so that selection has
                // list items to match.
                HRMCore.Com.clsUtil.CreateDropDown(cboLossCategory, "tblLS_LossCategory", "LossCategoryID as ID, LossCategoryName as Name", "LossCategoryName", true, "Select Loss Category");

                // An empty saved from-date means no search has been stored yet. The range then
                // defaults to the first day of the current year through today, in day/month/year
                // text.
                if (Mession.SearchFromDate != "")
                {
                    txtFromDate.Text = Mession.SearchFromDate;
                    txtToDate.Text = Mession.SearchToDate;
                }
                else
                {
                    txtFromDate.Text = "01/01/" + DateTime.Today.Year.ToString();
                    txtToDate.Text = DateTime.Today.ToString("dd/MM/yyyy");
                }
                // The saved values are set on the cascading extenders, not on the lists, so each
                // list selects its value once its items load.
                ccdCompanyID.SelectedValue = Mession.SearchCompany;
                ccdDeptID.SelectedValue = Mession.SearchDept;
                ccdCourseID.SelectedValue = Mession.SearchParam1;
                txtCourseDesc.Text = Mession.SearchParam2;
                ccdStatusID.SelectedValue = Mession.SearchParam3;
                ccdReasonID.SelectedValue = Mession.SearchParam4;
                cboLossCategory.SelectedValue = Mession.SearchParam5;
                // The first load always queries (true), so the grid shows results for the filters
                // just restored.
                bindDataGrid(true);
               
            }

            // Runs on every request, so button visibility always follows the current role level.
            if (UserRoles > 2)
            {
                btAddNew.Visible = true;
                btDelete.Visible = true;
            }
            else
            {
                btAddNew.Visible = false;
                btDelete.Visible = false;
            }
        }

        /// <summary>
        /// With bln true, runs the GetData activity using the current filter controls and user ID,
        /// stores the table in Mession.SearchData and returns to the first page. With false, it
        /// reuses the stored table. In both cases the table is then sorted, paged and bound. Any
        /// exception is shown in an error box, including a stored table that is missing on the
        /// false path.
        /// </summary>
        private void bindDataGrid(bool bln)
        {
            try
            {
                DataTable dt;

                if (bln)
                {
                    using (SqlCommand cmd = new SqlCommand("spfrmTR_TrainingPlan"))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;

                        cmd.Parameters.AddWithValue("@Activity", "GetData");
                        cmd.Parameters.AddWithValue("@FromDate", txtFromDate.Text);
                        cmd.Parameters.AddWithValue("@ToDate", txtToDate.Text);
                        cmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                        cmd.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue);
                        cmd.Parameters.AddWithValue("@CourseID", cboCourseID.SelectedValue);
                        cmd.Parameters.AddWithValue("@CourseDesc", txtCourseDesc.Text);
                        cmd.Parameters.AddWithValue("@StatusID", cboStatusID.SelectedValue);
                        cmd.Parameters.AddWithValue("@ReasonID", cboReasonID.SelectedValue);
                        cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                        cmd.Parameters.AddWithValue("@LossCategoryID", cboLossCategory.SelectedValue);

                        //doc tu store
                        dt = Framework.Com.clsCommon.GetData(cmd);
                    }
                    //dua vao data
                    Mession.SearchData = dt;
                    // Reset because the new result may have fewer pages than the old page index.
                    dgUser.CurrentPageIndex = 0;
                }

                dt = Mession.SearchData;
                // The page size is taken from ColumnList1, and the row count is passed back to it.
                dgUser.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;

                cl.DisplaySortedData(dt, dgUser, (string)dgUser.Attributes["SortExpression"]);

                // Columns 11 and 12 follow the same role rule as the add and delete buttons.
                if (UserRoles > 2)
                {
                    dgUser.Columns[11].Visible = true;
                    dgUser.Columns[12].Visible = true;
                }
                else
                {
                    dgUser.Columns[11].Visible = false;
                    dgUser.Columns[12].Visible = false;
                }
            }
            catch (System.Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.ErrMessage, ex.Message, true);
            }
        }
        /// <summary>
        /// Clears the controls, blanks the cascading selections, restores the default date range
        /// and queries again. The Mession search values are not changed, so a later fresh load
        /// still restores the last searched filters. blnIsAll also clears the message label.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            Framework.Com.clsCommon.ClearControlValue(this);

            ccdCompanyID.SelectedValue = "";
            ccdDeptID.SelectedValue = "";
            ccdCourseID.SelectedValue = "";
            ccdReasonID.SelectedValue = "";
            ccdStatusID.SelectedValue = "";

            txtFromDate.Text = "01/01/" + DateTime.Today.Year.ToString();
            txtToDate.Text = DateTime.Today.ToString("dd/MM/yyyy");

            bindDataGrid(true);

            if (blnIsAll)
            {
                lblMessage.Text = "";
            }
        }
        private string doValidate()
        {
            string sErr = "";
            if (txtFromDate.Text == "") sErr += " From date;";
            if (txtToDate.Text == "") sErr += " To date;";
            if (sErr != "") sErr = HRMCore.Com.clsUtil.GetMessage(HRMCore.Com.clsSysParam.Msg.InputValidation).Replace("@text@", sErr);

            if (txtFromDate.Text != "" && txtToDate.Text != "")
            {
                DateTime dtFrom = HRMCore.Com.clsUtil.GetDate(txtFromDate.Text);
                DateTime dtTo = HRMCore.Com.clsUtil.GetDate(txtToDate.Text);

                if (dtFrom > dtTo)
                    sErr = sErr + sErr + "<br> [From date] must less than [To date];";
            }

            return sErr;
        }

        protected void dgUser_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                // Cell text is read before the command name is checked, using the column
                // constants.
                string sPlanID = e.Item.Cells[colPlanID].Text;
                string sStatus = e.Item.Cells[colStatus].Text;
                string sResultID = e.Item.Cells[colResultID].Text;
                
                if (e.CommandName == "Edit")
                {
                    // A row whose status text is exactly "Plan" opens CreatePlan in mode 1; every
                    // other status opens it in mode 2.
                    if (sStatus == "Plan")
                        Response.Redirect("CreatePlan.aspx?Mode=1&PlanID=" + sPlanID);
                    else
                        Response.Redirect("CreatePlan.aspx?Mode=2&PlanID=" + sPlanID);
                }

                if (e.CommandName == "Record")
                {
                    // The Back parameter gives the record page the address to return to.
                    Response.Redirect("TrainingRecord.aspx?PlanID=" + sPlanID + "&ResultID=" + sResultID + "&Back=PlanManagement.aspx");
                }

            }
            catch (Exception)
            { 
            
            }
        }
        
        /// <summary>
        /// Binds dgUser to the permission rows for the user in txtUserID. It does nothing when that
        /// box is empty.
        /// </summary>
        private void BinUserPermission()
        {
            try
            {
                if (txtUserID.Text == "") return;
                dgUser.DataSource = Framework.Class.clsSetPermission.GetAllDataByUserID(txtUserID.Text);
                dgUser.DataBind();
            }
            catch (System.Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.ErrMessage, ex.Message, true);
            }
        }

        protected void btSearch_Click(object sender, EventArgs e)
        {
            // Any earlier message box is hidden so only this search's result or error is shown.
            HRMCore.Com.clsUtil.HideMsgBox(this);

            string sError = doValidate();

            if (sError != "")
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.ErrMessage, sError, true);
            }
            else
            {
                // Filters are saved before querying, so Page_Load can restore them when the user
                // comes back to this page.
                Mession.SearchCompany = cboCompanyID.SelectedValue;
                Mession.SearchDept = cboDeptID.SelectedValue;
                Mession.SearchParam1 = cboCourseID.SelectedValue;
                Mession.SearchParam2 = txtCourseDesc.Text;
                Mession.SearchParam3 = cboStatusID.SelectedValue;
                Mession.SearchParam4 = cboReasonID.SelectedValue;
                Mession.SearchParam5 = cboLossCategory.SelectedValue;
                Mession.SearchFromDate = txtFromDate.Text;
                Mession.SearchToDate = txtToDate.Text;

                bindDataGrid(true);
            }

        }

        protected void btReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }

        protected void btDelete_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the check after the catch can still read the count.
            int iCheck = 0;
            try
            {
                string sErr = "";

                // dgUser.Items holds only the rows of the current grid page, so only selections on
                // that page are deleted.
                for (int i = 0; i < dgUser.Items.Count; i++)
                {
                    CheckBox chkSelect = new CheckBox();
                    chkSelect = (CheckBox)dgUser.Items[i].FindControl("chkSelect");
                    if (chkSelect.Checked)
                    {
                        iCheck = iCheck + 1;

                        string sWhereClause = "";
                        string sOldData = "";

                        sWhereClause = "@PlanID";
                        sOldData = dgUser.Items[i].Cells[colPlanID].Text.ToString().Trim();
                        
                        // Each checked plan is deleted by its own call, keyed by @PlanID and
                        // passing PageUserID. A non-empty return is error text.
                        sErr = Framework.Com.clsDB.sImpactDB("Delete", "spfrmTR_TrainingPlan", sWhereClause, sOldData, PageUserID);

                        // Stops at the first failure. Plans deleted earlier in the loop stay
                        // deleted, and the grid is not refreshed.
                        if (sErr != "")
                        {
                            HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.ErrMessage, sErr, true);
                            return;
                        }

                    }
                }

                // With no checked row, a warning is shown and the method returns without querying.
                if (iCheck == 0)
                {
                    HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Warning, null, true);
                    return;
                }

                // Queries again so the deleted plans drop out of the stored table and the grid.
                bindDataGrid(true);

                BinUserPermission();

                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.DeleteOK, null, false);
            }
            catch (System.Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.ErrMessage, ex.Message, true);
            }

            // Because the no-selection branch above returns, iCheck is zero here only when an
            // exception was raised before any checked row was counted.
            if (iCheck == 0)
            {
                lblMessage.Text = "Please select at least one item to delete";
            }

        }

        protected void btAddNew_Click(object sender, EventArgs e)
        {
            Response.Redirect("CreatePlan.aspx");
        }

    }
}
