/*
 * Edits one assessment period (year, number, date, company, department) and the employees attached
 * to it, which are held per user in spfrmASS_AssessEmp_Temp rows while the page is open. When the
 * page is opened with a Value query key, it loads the period and copies its employees into those
 * rows. It then shows the header as read-only labels. Without a key, it shows blank inputs for a
 * new period. Saving a new period fetches its ID and reloads the page with that key, while saving
 * an existing one runs the SaveEmpAssID step for the current user. Adding and deleting employees
 * only touch the per-user rows, and each change rebinds the grid from them through
 * bindDataGrid_Temp.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using HRMCore.Com;
using Framework.Com;
using Framework.Controls;
using Framework.Class;
using AjaxControlToolkit;


namespace HRMCore.MASS
{
    public class NewAssessment : Framework.Class.PageCom
    {
        protected Framework.Controls.PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected System.Web.UI.WebControls.TextBox txtAssID;
        protected System.Web.UI.WebControls.TextBox txtStatus;
        protected System.Web.UI.WebControls.TextBox txtYear;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected System.Web.UI.WebControls.Label lblYear;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected System.Web.UI.WebControls.TextBox txtNo;
        protected System.Web.UI.WebControls.Label lblPerfNo;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected System.Web.UI.WebControls.TextBox txtDate;
        protected System.Web.UI.WebControls.Label lblDate;
        protected AjaxControlToolkit.MaskedEditExtender MaskedEditExtender5;
        protected AjaxControlToolkit.MaskedEditValidator MaskedEditValidator5;
        protected AjaxControlToolkit.CalendarExtender cldDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.DropDownList cboCompanyID;
        protected System.Web.UI.WebControls.Label lblCompanyName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        protected System.Web.UI.WebControls.DropDownList cboDeptID;
        protected System.Web.UI.WebControls.Label lblDeptName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.ValidationSummary valErrorSum;
        protected System.Web.UI.WebControls.Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected HRMCore.Include.ColumnList ColumnList1;
        protected System.Web.UI.WebControls.DataGrid dtgList;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnDelete;
        protected System.Web.UI.WebControls.TextBox txtEmpListID;
        protected System.Web.UI.WebControls.Button cmdSaveData;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnClose;
        protected System.Web.UI.WebControls.Literal ltlAlert;

        /// <summary>
        /// GridSort helper shared by the bind and sort handlers; the sort expression it uses is
        /// kept in dtgList's SortExpression attribute, which starts empty on the first request.
        /// </summary>
        GridSort cl = new GridSort();
        /// <summary>
        /// CSS style strings set in Page_Load: with a key, strStyle is "Display: None" and
        /// strStyleLock is empty, and without a key it is the reverse, so exactly one of the two
        /// groups is hidden.
        /// </summary>
        public string strStyle = "";
        public string strStyleLock = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(NewAssessment));
            // A missing Value becomes "", and an empty key means a new period everywhere in
            // Page_Load.
            string strKeyValue = Request.Params["Value"] == null ? "" : Request.Params["Value"].ToString();


            if (!this.Page.IsPostBack)
            {
                // Starts with no sort, so dtgList_ItemDataBound sees an empty expression and draws
                // no sort image.
                dtgList.Attributes.Add("SortExpression", "");
                if (strKeyValue != "")
                {
                    // Runs only on the first request; later postbacks keep the values that were
                    // loaded then.
                    doLoadData(strKeyValue);
                }
            }
            // Add and Delete work on the employees of a saved period, so they stay disabled until
            // txtAssID holds an ID.
            if (txtAssID.Text == "")
            {
                btnAdd.Enabled = false;
                btnDelete.Enabled = false;
            }
            else
            {
                btnAdd.Enabled = true;
                btnDelete.Enabled = true;
            }
            if (strKeyValue != "")
            {
                strStyleLock = "";
                strStyle = "Display: None";
                // This runs after doLoadData, so the labels show what the inputs hold after
                // loading. The company and department names are looked up from the IDs in Mession,
                // which doLoadData, btnSave and btnAdd keep current.
                lblYear.Text = txtYear.Text;
                lblPerfNo.Text = txtNo.Text;
                lblDate.Text = txtDate.Text;
                lblCompanyName.Text = LookUpName("select * from tblLS_Company where CompanyID = @CompanyID", "@CompanyID", Mession.SearchCompany, "CompanyName");
                lblDeptName.Text = LookUpName("select * from tblLS_Dept where DeptID = @DeptID", "@DeptID", Mession.SearchDept, "DeptName");
                // With status "2", Add, Delete and Save are all disabled, so the period can only
                // be viewed here.
                if (txtStatus.Text == "2")
                {
                    btnAdd.Enabled = false;
                    btnDelete.Enabled = false;
                    btnSave.Enabled = false;
                }
            }
            else
            {
                strStyleLock = "Display: None";
                strStyle = "";
            }
        }

        #region Private function

        #endregion
        #region Private Function
        /// <summary>
        /// Load lên datagrid
        /// </summary>
        private void bindDataGrid_Temp(bool bln)
        {
            // Always re-reads this user's rows for the period from spfrmASS_AssessEmp_Temp. A true
            // bln also returns to the first page, while false keeps the current page for paging
            // and sorting. txtYear, txtAssID and the user ID must parse as integers; otherwise
            // Convert throws and the catch shows the error box instead of binding.
            try
            {
                DataTable dt = new DataTable();
                if (bln)// Nếu load lại toàn bộ 
                {
                    dtgList.CurrentPageIndex = 0;
                }
                const string _sql = "spfrmASS_AssessEmp_Temp";
                using (SqlCommand cmd = new SqlCommand(_sql))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetData");
                    cmd.Parameters.AddWithValue("@Year", Convert.ToInt32(txtYear.Text.Trim()));
                    cmd.Parameters.AddWithValue("@No", txtNo.Text.Trim());
                    cmd.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue.ToString());
                    cmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue.ToString());
                    cmd.Parameters.AddWithValue("@UserID", Convert.ToInt32(Mession.GlbUserID));
                    cmd.Parameters.AddWithValue("@AssID", Convert.ToInt32(txtAssID.Text.Trim()));



                    dt = clsCommon.GetData(cmd);
                }

                // Page size comes from ColumnList1 and the total row count is reported back to it,
                // then GridSort sorts by the stored expression and binds.
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;
                cl.DisplaySortedData(dt, dtgList, dtgList.Attributes["SortExpression"]);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }
        /// <summary>
        /// Copies the period's employees into this user's rows with the AddDataTemp activity. The
        /// scalar result is ignored, and an exception is shown in the error box rather than thrown,
        /// so doLoadData goes on to bind either way.
        /// </summary>
        private void AddDataToTEmp(string AssID)
        {
            try
            {
                const string _sql = "spfrmASS_AssessEmp";
                using (SqlCommand cmd = new SqlCommand(_sql))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "AddDataTemp");
                    cmd.Parameters.AddWithValue("@AssID", AssID);
                    cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                    clsCommon.ExecuteScalar(cmd);
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }

        /// <summary>
        /// Runs a parameterized text query and returns strColumn from the first row, or "" when no
        /// row matches; a null value is sent as DBNull. Example: a company ID with no tblLS_Company
        /// row leaves the label empty.
        /// </summary>
        private string LookUpName(string strSql, string strParamName, string strValue, string strColumn)
        {
            DataTable dt;
            using (SqlCommand cmd = new SqlCommand(strSql))
            {
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue(strParamName, (object)strValue ?? DBNull.Value);
                dt = clsCommon.GetData(cmd);
            }
            if (dt == null || dt.Rows.Count <= 0) return "";
            return dt.Rows[0][strColumn].ToString();
        }

        /// <summary>
        /// Loads a saved period by its key. A blank key does nothing, and a non-empty message from
        /// the impact check is shown as an error and stops loading. Otherwise the header row sets
        /// the dropdowns, status and the Mession company and department, then the employees are
        /// copied in and bound from page 1.
        /// </summary>
        private void doLoadData(string strKeyValue)
        {
            if (strKeyValue.Trim() == "") return;
            clsUtil.HideMsgBox(this);
            //Check The other person is using
            string strMsg = clsUtil.sImpactFromDB("@AssID", strKeyValue, "GetDataByID", this, "spfrmASS_Assessment");
            if (strMsg != "")
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, strMsg, true);

            if (strMsg != "") return;

            //Get data
            DataTable dt;
            using (SqlCommand cmd = new SqlCommand("spfrmASS_Assessment"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetDataByID");
                cmd.Parameters.AddWithValue("@AssID", strKeyValue);
                dt = clsCommon.GetData(cmd);
            }
            if (dt == null) return;
            if (dt.Rows.Count <= 0) return;

            // Selection is set on the CascadingDropDown extenders, which fill their lists on the
            // client and apply the selected value there.
            ccdDeptID.SelectedValue = dt.Rows[0]["DeptID"].ToString();
            ccdCompanyID.SelectedValue = dt.Rows[0]["CompanyID"].ToString();
            txtStatus.Text = dt.Rows[0]["Status"].ToString();
            Mession.SearchCompany = dt.Rows[0]["CompanyID"].ToString();
            Mession.SearchDept = dt.Rows[0]["DeptID"].ToString();
            // Copying must come before binding, because the grid reads only the per-user rows.
            AddDataToTEmp(strKeyValue);
            bindDataGrid_Temp(true);
        }

        /// <summary>
        /// Clears every control, blanks the header fields and dropdown selections, disables Add and
        /// rebinds the grid; blnIsAll also clears lblMessage.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            txtAssID.Text = "";
            txtEmpListID.Text = "";
            txtYear.Text = "";
            txtNo.Text = "";
            txtDate.Text = "";
            ccdDeptID.SelectedValue = "";
            ccdCompanyID.SelectedValue = "";
            btnAdd.Enabled = false;
            bindDataGrid_Temp(true);
            if (blnIsAll) lblMessage.Text = "";
        }

        /// <summary>
        /// Returns true when the GetData activity finds any period with the same year, number,
        /// company and department, that is, when the entered period already exists. txtYear must
        /// parse as an integer.
        /// </summary>
        private bool CheckYearNoValid()
        {
            const string _sql = "spfrmASS_Assessment";
            DataTable dt;
            using (SqlCommand cmd = new SqlCommand(_sql))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetData");
                cmd.Parameters.AddWithValue("@Year", Convert.ToInt32(txtYear.Text));
                cmd.Parameters.AddWithValue("@No", txtNo.Text);
                cmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                cmd.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue);
                dt = clsCommon.GetData(cmd);
            }
            if (dt.Rows.Count > 0) return true;
            else return false;
        }
        #endregion


        #region Event

        /// <summary>
        /// A new period is refused when its year, number, company and department already exist.
        /// Because &amp;&amp; short-circuits, CheckYearNoValid runs only when txtAssID is empty; an
        /// existing period skips the check.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            string MsgID;
            if (txtAssID.Text == "" && CheckYearNoValid())
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, "Period is exists", true);
            }
            else
            {
                // An empty return from sImpactDB means the save succeeded; any other text is shown
                // as the error and the handler stops.
                MsgID = clsDB.sImpactDB(this.Page, "Save", "spfrmASS_Assessment", "", "", "");

                if (MsgID != "")
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, MsgID, true);
                    return;
                }
                else
                {
                    // An empty txtAssID here means the period was just inserted, so its new ID is
                    // fetched and the page reopens in edit mode.
                    if (txtAssID.Text == "")
                    {
                        const string _sql = "spfrmASS_Assessment";
                        DataTable dt;
                        using (SqlCommand cmd = new SqlCommand(_sql))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            // The highest ID of the period just saved: its year, number, company and
                            // department, which no other period shares.
                            cmd.Parameters.AddWithValue("@Activity", "GetMaxID");
                            cmd.Parameters.AddWithValue("@Year", Convert.ToInt32(txtYear.Text));
                            cmd.Parameters.AddWithValue("@No", txtNo.Text);
                            cmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                            cmd.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue);
                            dt = clsCommon.GetData(cmd);
                        }
                        if (dt.Rows.Count > 0)
                        {
                            // Example: a returned ID of 57 redirects to
                            // NewAssessment.aspx?Value=57, so Page_Load runs doLoadData for that
                            // key on the new request.
                            txtAssID.Text = dt.Rows[0][0].ToString();
                            btnAdd.Enabled = true;
                            btnDelete.Enabled = true;
                            // Redirect with one argument ends the response, so the lines after it
                            // run only when no ID row came back.
                            Response.Redirect("NewAssessment.aspx?Value=" + txtAssID.Text);

                        }
                        if (MsgID == "")
                        {
                            clsUtil.ShowMsgBox(this, clsSysParam.Msg.Information, "", false);
                        }
                    }
                    else
                    {
                        // For an existing period, SaveEmpAssID runs for this AssID and user. The
                        // grid is then rebound, and the Mession company and department are
                        // refreshed from the dropdowns so the read-only labels follow the saved
                        // values.
                        const string _sql = "spfrmASS_AssessEmp";
                        using (SqlCommand cmd = new SqlCommand(_sql))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@Activity", "SaveEmpAssID");
                            cmd.Parameters.AddWithValue("@AssID", txtAssID.Text);
                            cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                            clsCommon.ExecuteNonQuery(cmd);
                        }
                        if (MsgID == "")
                        {
                            clsUtil.ShowMsgBox(this, clsSysParam.Msg.Information, "", false);
                            bindDataGrid_Temp(true);
                            Mession.SearchCompany = cboCompanyID.SelectedValue;
                            Mession.SearchDept = cboDeptID.SelectedValue;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Deletes each checked row of the grid from this user's rows, one sImpactDB call per row.
        /// The first error is shown and stops the loop; deletions made before it stay, and the grid
        /// is not rebound. Without errors the grid is rebound from page 1.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "";

                System.Web.UI.WebControls.CheckBox CHK = new System.Web.UI.WebControls.CheckBox();
                string del = "";
                // dtgList.Items holds only the rows of the current page, so boxes checked on other
                // pages are not seen.
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    CHK = (System.Web.UI.WebControls.CheckBox)dtgList.Items[i].FindControl("chkSelect");
                    if (CHK.Checked == true)
                    {
                        // Parameter names and values are joined by '$' in the same order; user 5
                        // and employee 102 give "5$102". The employee ID is read from the grid's
                        // second cell.
                        del = "@UserID$@EmployeeID";
                        string val = Mession.GlbUserID + "$" + dtgList.Items[i].Cells[1].Text.ToString().Trim();
                        del = clsDB.sImpactDB("Delete", "spfrmASS_AssessEmp_Temp", del, val, base.PageUserID);
                        if (del != "")
                        {
                            clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, del, true);
                            return;
                        }
                    }
                }
                bindDataGrid_Temp(true);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }
        

        /// <summary>
        /// Only records the chosen company and department in Mession for the later label lookups;
        /// nothing else runs here on the server.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {

            Mession.SearchCompany = cboCompanyID.SelectedValue;
            Mession.SearchDept = cboDeptID.SelectedValue;
        }

        #endregion

        /// <summary>
        /// Leaves for AssessmentManagement.aspx without saving anything on this page.
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            Response.Redirect("AssessmentManagement.aspx");
        }

        /// <summary>
        /// Adds the employees listed in txtEmpListID to this period's rows, with one Save call per
        /// comma-separated ID; "12,15" gives two calls, with EmployeeID 12 and then 15. Each piece
        /// and txtAssID must parse as integers. An empty list splits into one empty piece, which
        /// Convert.ToInt32 rejects, and this handler does not catch the exception.
        /// </summary>
        protected void cmdSaveData_Click(object sender, EventArgs e)
        {
            int UserID = Convert.ToInt32(Mession.GlbUserID);
            string EmpList = txtEmpListID.Text.Trim();
            string[] EmpSplit = EmpList.Split(',');
            for (int i = 0; i < EmpSplit.Length; i++)
            {
                const string _sqlSP = "spfrmASS_AssessEmp_Temp";
                using (SqlCommand cmd = new SqlCommand(_sqlSP))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "Save");
                    cmd.Parameters.AddWithValue("@UserID", UserID);
                    cmd.Parameters.AddWithValue("@AssID", Convert.ToInt32(txtAssID.Text));
                    cmd.Parameters.AddWithValue("@EmployeeID", Convert.ToInt32(EmpSplit[i].ToString()));
                    clsCommon.ExecuteNonQuery(cmd);
                }
            }
            // Rebinds from page 1 so the new rows show.
            bindDataGrid_Temp(true);
        }

        #region Data Grid Event
        protected void dtgList_ItemCommand(object source, DataGridCommandEventArgs e)
        {

        }

        /// <summary>
        /// Keeps the page the user picked and rebinds without resetting to page 1.
        /// </summary>
        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid_Temp(false);

        }

        /// <summary>
        /// Marks the sorted column on the header row whenever a sort expression is stored.
        /// </summary>
        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                if (dtgList.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
            }
        }

        /// <summary>
        /// GridSort works out the new expression from the clicked column; it is kept in the grid
        /// attribute, which persists across postbacks, and the grid is rebound on its current page.
        /// </summary>
        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid_Temp(false);
        }

        #endregion
    }
}
