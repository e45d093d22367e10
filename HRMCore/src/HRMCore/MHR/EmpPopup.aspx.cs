/*
 * Runs an employee search popup that returns the checked employees to the page that opened it. The
 * search filters live in Mession's Search properties: the search button copies the form into them,
 * and bindDataGrid(true) runs the stored procedure and caches the result in
 * Mession.SearchDataPopup. Paging and sorting call bindDataGrid(false), which rebinds from that
 * cache without querying again. The LockCom and LockDept query parameters swap the style strings
 * and fill the company or department name label, and reset keeps a locked filter.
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
using HRMCore.Include;
using Framework.Class;
using System.Data.SqlClient;
using Framework.Com;
using Msg = HRMCore.Com.clsSysParam.Msg;

namespace HRMCore.MHR
{
    public partial class EmpPopup : System.Web.UI.Page
    {
        private GridSort cl = new GridSort();
        /// <summary>
        /// Set from Mession only on the first GET; on postbacks they keep their empty defaults.
        /// </summary>
        public string sCompanyID = "";
        public string sDeptID = "";
        /// <summary>
        /// The Style strings hold either "" or "Display: None", and each locked/unlocked pair
        /// always holds opposite values.
        /// </summary>
        public string strStyleCom = "";
        public string strStyleLockCom = "";
        public string strStyleDept = "";
        public string strStyleLockDept = "";
        /// <summary>
        /// Used as the procedure name whenever bindDataGrid(true) queries; the Store property lets
        /// other code replace it.
        /// </summary>
        private string store = "spfrmHR_Employee";
        public string Store
        {
            set { store = value; }
            get { return store; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing parameter counts as "false"; any other value, such as "true" or "1", locks
            // the filter.
            string LockCom = Request.Params["LockCom"] == null ? "false" : Request.Params["LockCom"].ToString();
            string LockDept = Request.Params["LockDept"] == null ? "false" : Request.Params["LockDept"].ToString();
            // A Store parameter may name only the employee list procedure.
            store = Request.Params["Store"] != "spfrmHR_Employee" ? store : Request.Params["Store"].ToString();

            if (!IsPostBack)
            {
                // The form is filled from the stored filters only on the first GET, so after a
                // reset redirect it shows the cleared values.
                sCompanyID = Mession.SearchCompany;
                sDeptID = Mession.SearchDept;
                
                ccdCompanyID.SelectedValue = Mession.SearchCompany;
                ccdDeptID.SelectedValue = Mession.SearchDept;
                ccdSectionID.SelectedValue = Mession.SearchSection;
                ccdAreaID.SelectedValue = Mession.SearchArea;
                ccdJobTitle.SelectedValue = Mession.SearchJobTitle;
                ccdJobLevel.SelectedValue = Mession.SearchJobLevel;
                ccdStatus.SelectedValue = Mession.SearchStatus;
                txtFullName.Text = Mession.SearchEmpName;
                txtEmployeeCode.Text = Mession.SearchEmpID;

                // An empty sort expression tells dtgList_ItemDataBound to draw no sort images
                // until the user sorts.
                this.dtgList.Attributes.Add("SortExpression", "");
                bindDataGrid(true);
            }
            //Check Hide/Show
            if (LockCom == "false")
            {
                strStyleLockCom = "";
                strStyleCom = "Display: None";
            }
            else
            {
                strStyleLockCom = "Display: None";
                strStyleCom = "";
                // Runs on every request, postbacks included, so the locked company name is always
                // looked up again from Mession.SearchCompany.
                using (SqlCommand dbc = new SqlCommand("select CompanyName from tblLS_Company where CompanyID = @CompanyID"))
                {
                    // A null SearchCompany becomes "", and when no row matches, the label is left
                    // empty.
                    dbc.Parameters.AddWithValue("@CompanyID", Mession.SearchCompany ?? "");
                    DataTable dtCompany = clsCommon.GetData(dbc);
                    lblCompanyName.Text = dtCompany.Rows.Count > 0 ? dtCompany.Rows[0]["CompanyName"].ToString() : "";
                }
            }

            if (LockDept == "false")
            {
                strStyleLockDept = "";
                strStyleDept = "Display: None";
            }
            else
            {
                strStyleLockDept = "Display: None";
                strStyleDept = "";
                // Same lookup as the company one, keyed on Mession.SearchDept.
                using (SqlCommand dbc = new SqlCommand("select DeptName from tblLS_Dept where DeptID = @DeptID"))
                {
                    dbc.Parameters.AddWithValue("@DeptID", Mession.SearchDept ?? "");
                    DataTable dtDept = clsCommon.GetData(dbc);
                    lblDeptName.Text = dtDept.Rows.Count > 0 ? dtDept.Rows[0]["DeptName"].ToString() : "";
                }
            }
        }

        /// <summary>
        /// bln true queries the database and replaces the cached table; false reuses
        /// Mession.SearchDataPopup, so the current filters, sort and page apply to the same rows.
        /// Any exception is shown as a message box instead of being thrown.
        /// </summary>
        private void bindDataGrid(bool bln)
        {
            try
            {
                DataTable dt;
                if (bln)
                {
                    using (SqlCommand dbc = new SqlCommand(store))
                    {
                        dbc.CommandType = CommandType.StoredProcedure;
                        dbc.Parameters.AddWithValue("@Activity", "GetData");
                        dbc.Parameters.AddWithValue("@EmployeeCode", Mession.SearchEmpID);
                        dbc.Parameters.AddWithValue("@FullName", Mession.SearchEmpName);
                        dbc.Parameters.AddWithValue("@CompanyID", Mession.SearchCompany);
                        dbc.Parameters.AddWithValue("@DeptID", Mession.SearchDept);
                        dbc.Parameters.AddWithValue("@SectionID", Mession.SearchSection);
                        dbc.Parameters.AddWithValue("@AreaID", Mession.SearchArea);
                        dbc.Parameters.AddWithValue("@JobTitleID", Mession.SearchJobTitle);
                        dbc.Parameters.AddWithValue("@JobLevelID", Mession.SearchJobLevel);
                        dbc.Parameters.AddWithValue("@EmployeeStatusID", Mession.SearchStatus);
                        // The current user's ID is passed along with the filters.
                        dbc.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                        dt = clsCommon.GetData(dbc);
                    }

                    Mession.SearchDataPopup = dt;
                    // A new result set starts at the first page, so an old page index can't point
                    // past the end of a shorter list.
                    dtgList.CurrentPageIndex = 0;
                }
                dt = Mession.SearchDataPopup;

                // Page size comes from ColumnList1, and the total row count is passed back to it.
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;
                cl.DisplaySortedData(dt, dtgList, dtgList.Attributes["SortExpression"]);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, Msg.alErr, ex.Message, true);
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            
            // The filters are read from the cbo controls, while Page_Load writes the stored values
            // into the ccd controls.
            Mession.SearchEmpID = txtEmployeeCode.Text;
            Mession.SearchEmpName = txtFullName.Text;
            Mession.SearchCompany = cboCompanyID.SelectedValue;
            Mession.SearchDept = cboDeptID.SelectedValue;
            Mession.SearchSection = cboSectionID.SelectedValue;
            Mession.SearchArea = cboAreaID.SelectedValue;
            Mession.SearchJobTitle = cboJobTitleID.SelectedValue;
            Mession.SearchJobLevel = cboJobLevelID.SelectedValue;
            Mession.SearchStatus = cboStatus.SelectedValue;
            
            bindDataGrid(true);
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            // Uses the same rule as Page_Load: locked unless the parameter is missing or "false".
            bool lockCom = Request.Params["LockCom"] != null && Request.Params["LockCom"].ToString() != "false";
            bool lockDept = Request.Params["LockDept"] != null && Request.Params["LockDept"].ToString() != "false";
            Mession.SearchEmpID = "";
            Mession.SearchEmpName = "";
            // A locked company or department filter survives the reset, so the popup stays limited
            // to it.
            if (!lockCom) Mession.SearchCompany = "";
            if (!lockDept) Mession.SearchDept = "";
            Mession.SearchSection = "";
            Mession.SearchArea = "";
            Mession.SearchJobTitle = "";
            Mession.SearchJobLevel = "";
            Mession.SearchStatus = "";
            // Redirecting with the same query string keeps LockCom, LockDept and Store, and the
            // new GET reloads the form and grid from the cleared filters.
            Response.Redirect("EmpPopup.aspx" + Request.Url.Query);
        }

        protected void cmdSelect_Click(object sender, EventArgs e)
        {
            string sEmpID = "";
            string sEmpName = "";
            string sDeptName = "";

            // Only the rows of the grid page now shown are in Items, so checked rows on other
            // pages aren't returned.
            for (int i = 0; i < dtgList.Items.Count; i++)
            {
                if (((CheckBox)dtgList.Items[i].FindControl("chkSelect")).Checked == true)
                {
                    // The first checked row starts each list, and later rows are appended after a
                    // comma, so checking rows "E1" and "E2" gives "E1,E2". The three lists stay
                    // aligned by position.
                    if (sEmpID == "")
                    {
                        sEmpID = dtgList.Items[i].Cells[0].Text.Trim();
                        sEmpName = dtgList.Items[i].Cells[1].Text.Trim();
                        sDeptName = dtgList.Items[i].Cells[2].Text.Trim();
                    }
                    else
                    {
                        sEmpID = sEmpID + "," + dtgList.Items[i].Cells[0].Text.Trim();
                        sEmpName = sEmpName + "," + dtgList.Items[i].Cells[1].Text.Trim();
                        sDeptName = sDeptName + "," + dtgList.Items[i].Cells[2].Text.Trim();
                    }
                }
            }
            
            // JavaScriptStringEncode escapes quotes and backslashes, so each value can sit inside
            // a single-quoted script argument.
            this.ltlAlert.Text = "ReturnDataToOpener('" + HttpUtility.JavaScriptStringEncode(sEmpID) + "','" + HttpUtility.JavaScriptStringEncode(sEmpName) + "','" + HttpUtility.JavaScriptStringEncode(sDeptName) + "')";
        }

        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dtgList.CurrentPageIndex = e.NewPageIndex;
            // Paging rebinds from the cached table instead of searching again.
            bindDataGrid(false);
        }
        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                // Sort images are drawn on the header only after a sort expression has been set.
                if (dtgList.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
            }
        }
        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // The new expression is stored on the grid's attributes, so later paging keeps the
            // sort. The current page index is kept.
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        }
    }
}
