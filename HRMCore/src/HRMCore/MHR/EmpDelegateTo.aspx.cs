/*
 * Lets a user view and edit the date ranges during which one employee hands work to another
 * employee. The employee comes from the Value request parameter or the signed-in employee, and
 * their details fill the read-only labels. Saves go through the spfrmHR_EmpDelegateTo procedure,
 * and the grid lists that employee's existing delegations. Clicking a grid row loads it into the
 * edit fields, and that filled txtDelegateID makes the next save skip the overlap check. Reset
 * clears the fields back to a new entry.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using HRMCore.Com;
using Framework.Com;

namespace HRMCore.MHR
{
    /// <summary>
    /// The base class supplies sEmpID and PageUserID, which this page reads through base.
    /// </summary>
    public class EmpDelegateTo : Framework.Class.PageComNotPer
    {
        protected Framework.Controls.PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected HiddenField HiddenField1;
        /// <summary>
        /// Holds the employee whose delegations are shown; every grid, lookup and check query
        /// filters on it.
        /// </summary>
        protected TextBox txtEmployeeID;
        /// <summary>
        /// Empty means the form holds a new delegation; a grid row click fills it with that row's
        /// DelegateID.
        /// </summary>
        protected TextBox txtDelegateID;
        protected Label lblEmployeeCode;
        protected Label lblFullName;
        protected Label lblCompanyName;
        protected Label lblDeptName;
        protected Label lblSectionName;
        protected Label lblAreaName;
        protected Label lblJobTitleName;
        protected Label lblJobLevelName;
        protected Label lblDateOfBirth;
        protected Label lblAddress;
        protected Label lblTelephone;
        protected Label lblStatus;
        protected Label Label2;
        /// <summary>
        /// Filled from vHR_Employee with EmployeeID as value and FullName as text, sorted by name.
        /// </summary>
        protected DropDownList cboEmpDelegateID;
        protected TextBox txtFromDate;
        protected TextBox txtToDate;
        protected Label lblMessage;
        protected ValidationSummary valErrorSum;
        protected Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected Button btnReset;
        protected Button btnSave;
        protected Button btnDelete;
        protected Button cmdClose;
        protected DataGrid grdDelegateTo;
        protected Literal ltlAlert;

        protected void Page_Load(object sender, EventArgs e)
        {
            string sID;

            // A Value parameter in the request wins over the base page's employee, so the page can
            // open for any employee.
            sID = Request.Params["Value"] == null ? base.sEmpID : Request.Params["Value"].ToString();
            txtEmployeeID.Text = sID;
            
            // Wired on every request, postbacks included, because a handler added in code is not
            // kept between requests and the grid's row commands would otherwise not fire.
            grdDelegateTo.ItemCommand += new DataGridCommandEventHandler(grdDelegateTo_ItemCommand);
            
            if (!this.Page.IsPostBack)
            {
                // Both dates default to today in day/month/four-digit-year text, the same format
                // doReset writes.
                txtFromDate.Text = DateTime.Today.ToString("dd/MM/yyyy");
                txtToDate.Text = DateTime.Today.ToString("dd/MM/yyyy");

                loadDropDown();
                bindDataGrid();

                doLoadData();
            }
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside the quoted literals of the command
        /// strings below; null becomes an empty string.
        /// </summary>
        private static string sqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }
        private void bindDataGrid()
        {
            try
            {
                // Reloads the grid for the current employee; a failure is shown as an error box
                // instead of breaking the page.
                DataTable dt = clsCommon.GetDataTable("spfrmHR_EmpDelegateTo @Activity ='GetData', @EmployeeID='" + sqlText(txtEmployeeID.Text) + "'");

                grdDelegateTo.DataSource = dt;
                grdDelegateTo.DataBind();
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Error, ex.Message, true);
            }
        }
        private void loadDropDown()
        {
            clsUtil.CreateDropDown(cboEmpDelegateID, "vHR_Employee", "EmployeeID as ID, FullName as Name", "FullName", true);
        }
        /// <summary>
        /// Has an empty body and no caller on this page.
        /// </summary>
        private void doCheckRole()
        {
        }
        private void doReset()
        {
            txtDelegateID.Text = "";
            // An empty selected value assumes the list has an empty entry, likely added by the
            // final true argument.
            cboEmpDelegateID.SelectedValue = "";
            txtFromDate.Text = DateTime.Today.ToString("dd/MM/yyyy");
            txtToDate.Text = DateTime.Today.ToString("dd/MM/yyyy");

            bindDataGrid();
        }
        /// <summary>
        /// Copies one employee row into the labels; an empty ID, a null result or zero rows leave
        /// the labels as they were.
        /// </summary>
        private void doLoadData()
        {
            if (txtEmployeeID.Text.Trim() == "") return;

            // Hides any earlier message box before the lookup.
            clsUtil.HideMsgBox(this.Page);

            DataTable dt = new DataTable();
            dt = clsCommon.GetData("spfrmHR_Employee @Activity='GetDataByID', @EmployeeID='" + sqlText(txtEmployeeID.Text) + "'");

            if (dt == null) return;
            if (dt.Rows.Count <= 0) return;

            DataRow dr;
            // Only the first row is used when the procedure returns several.
            dr = dt.Rows[0];

            lblCompanyName.Text = dr["CompanyName"].ToString() ;
            lblDeptName.Text = dr["DeptName"].ToString();
            lblSectionName.Text = dr["SectionName"].ToString();
            lblAreaName.Text = dr["AreaName"].ToString();

            lblEmployeeCode.Text = dr["EmployeeCode"].ToString();
            lblFullName.Text = dr["FullName"].ToString();
            lblJobTitleName.Text = dr["JobTitleName"].ToString();
            lblJobLevelName.Text = dr["JobLevelName"].ToString();

            lblDateOfBirth.Text = dr["DateOfBirth"].ToString();
            lblAddress.Text = dr["Address"].ToString();
            lblTelephone.Text = dr["Telephone"].ToString();
            lblStatus.Text = dr["StatusName"].ToString();
        }
        /// <summary>
        /// Returns an empty string when input passes, otherwise the message to show.
        /// </summary>
        private string doValidate()
        {
            string sSql, sResult;

            sResult = "";

            // Blank fields add to a list: with both dates blank the list reads " From date; To
            // date;" and replaces @text@ in the empty-input message.
            if (txtFromDate.Text == "") sResult += " From date;";
            if (txtToDate.Text == "") sResult += " To date;";

            if (sResult != "")
            {
                sResult = clsUtil.GetMessage(clsSysParam.Msg.EmptyInput).Replace("@text@", sResult);
                return sResult;
            }

            // The overlap check runs only for a new delegation; an edited one, with txtDelegateID
            // set, skips it.
            if (txtDelegateID.Text == "")
            {
                sSql = "spfrmHR_EmpDelegateTo @Activity ='GetDataCheck', @EmployeeID='" + sqlText(txtEmployeeID.Text) + "', @FromDate='" + sqlText(txtFromDate.Text) +
                   "', @ToDate='" + sqlText(txtToDate.Text) + "'";

                DataTable dt = clsCommon.GetDataTable(sSql);

                if (dt != null)
                {
                    // Any returned row counts as a clash with an existing range for this employee.
                    if (dt.Rows.Count > 0)
                    {
                        return "This From Date [" + txtFromDate.Text + "] and To Date [" + txtToDate.Text + "] is exist! Please choose another date!";
                    }
                }
            }
                   
            return sResult;
        }

         #region "Event"

        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset();
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            //Gia tri cac textbox
            string sResult = doValidate();

            //Neu nhu textbox empty -> khong cho luu
            if (sResult != "")
            {
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Error, sResult, true);
                return;
            }

            string sErrNum;
            sErrNum = "";

            // An empty return counts as success; anything else shows a generic error without the
            // returned text.
            sErrNum = clsDB.sImpactDB(this.Page, "Save", "spfrmHR_EmpDelegateTo", "", "", "");

            if (sErrNum == "")
            {
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Information, "", false);
                
                // Clears the form and rebinds the grid so the new or changed row shows.
                doReset();
            }
            else
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Error, "", true);
        }
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            int i;
            int ntmp = 0;
            try
            {
                string sResult, sCondition1;
                sResult = "";

                // Walks every grid row and deletes each one whose chkSelect box is ticked,
                // counting them in ntmp.
                for (i = 0; i < grdDelegateTo.Items.Count; i++)
                {
                    CheckBox chkSelect = new CheckBox();
                    chkSelect = (CheckBox)grdDelegateTo.Items[i].FindControl("chkSelect");

                    if (chkSelect.Checked == true)
                    {
                        ntmp = ntmp + 1;

                        sCondition1 = "";

                        sCondition1 = "@DelegateID";

                        // The row's first cell text is sent as @DelegateID, along with the current
                        // user's ID.
                        sResult = clsDB.sImpactDB("Delete", "spfrmHR_EmpDelegateTo", sCondition1 , grdDelegateTo.Items[i].Cells[0].Text, base.PageUserID);
                        // The first failed delete shows its message and returns, so rows after it
                        // stay unprocessed and the grid is not rebound.
                        if (sResult != "")
                        {
                            clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Error, sResult, true);
                            return;
                        }
                    }
                }
                bindDataGrid();
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Error, ex.Message, true);
            }
            // Runs after the try block, so with no ticked rows the grid is rebound and then the
            // no-selection message is shown.
            if (ntmp == 0) clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.NoSelect, null, true);
        }
         #endregion
        /// <summary>
        /// Any command raised from a grid row loads that delegation by the ID in its first cell
        /// into the edit fields, putting the form into edit mode through txtDelegateID.
        /// </summary>
        private void grdDelegateTo_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                DataTable dt;
                dt = clsCommon.GetDataTable("spfrmHR_EmpDelegateTo @Activity ='GetDataByID', @DelegateID='" + sqlText(e.Item.Cells[0].Text) + "'");

                if (dt != null)
                    if (dt.Rows.Count > 0)
                    {
                        txtDelegateID.Text = dt.Rows[0]["DelegateID"].ToString();
                        cboEmpDelegateID.SelectedValue = dt.Rows[0]["EmpDelegateID"].ToString();
                        // The dates come from the row's ToString, so their text format depends on
                        // the stored type and server culture rather than the format set in
                        // Page_Load.
                        txtFromDate.Text = dt.Rows[0]["FromDate"].ToString();
                        txtToDate.Text = dt.Rows[0]["ToDate"].ToString();
                    }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Error, ex.Message, true);
            }
        }
    }
}
