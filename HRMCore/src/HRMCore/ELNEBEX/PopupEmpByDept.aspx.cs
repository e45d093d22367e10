/*
 * Serves a pop-up that lists employees in a paged, sortable grid, lets the user filter them and
 * check several rows, and hands the checked rows back to the page that opened it. The first
 * request loads an unfiltered list. Search and Reset query again with the filter controls, while
 * paging and sorting rebind from the table kept in Mession.SearchData instead of querying.
 * bindDataGrid is the shared binding path, and cmdSelect_Click turns the checked rows into five
 * '@'-terminated strings passed to a ReturnDataToOpener call.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxControlToolkit;
using System.Data.SqlClient;
using Framework.Class;
using HRMCore.Com;

using Framework.Com;

namespace HRMCore.ELNEBEX
{
    public partial class PopupEmpByDept : System.Web.UI.Page
    {
        private GridSort cl = new GridSort();
        
        public PopupEmpByDept()
        {
        }

        /// <summary>
        /// Paging only moves the page index and rebinds the stored table; passing false avoids a
        /// new query, so the current filter result stays in place.
        /// </summary>
        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dgUser.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }

        /// <summary>
        /// Only the header row gets sort images, and only when a sort expression has been stored on
        /// the grid.
        /// </summary>
        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
                if (dgUser.Attributes["SortExpression"] != String.Empty)
                    cl.DisplaySortOrderImages(dgUser.Attributes["SortExpression"], e.Item);
        }

        /// <summary>
        /// The sort expression is kept in the grid's Attributes so later binds, including page
        /// changes, apply the same order.
        /// </summary>
        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            dgUser.Attributes["SortExpression"] = cl.GetSortExpression(dgUser, e);
            bindDataGrid(false);
        }

        /// <summary>
        /// Cell positions in dgUser rows that cmdSelect_Click reads; they must match the grid's
        /// column layout.
        /// </summary>
        private const int colEmpID = 0;
        private const int colEmpCode = 2;
        private const int colEmpName = 3;
        private const int colJobTitle = 7;
        private const int colDeptName = 5;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The initial list is loaded once, with @UserID set to "-1" and no filter values, and
            // the cascading drop-downs are preset from the CompanyID and DeptID request values.
            if (!IsPostBack)
            {
                ccdCompanyID.SelectedValue = getCompanyID();
                ccdDeptID.SelectedValue = getDeptID();

                DataTable dt;
                using (SqlCommand cm = new SqlCommand("spfrmHR_Employee"))
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Parameters.AddWithValue("@Activity", "GetEmpByDept");
                    cm.Parameters.AddWithValue("@UserID", "-1");
                    dt = clsCommon.GetData(cm);
                }
                // Stored so paging and sorting can rebind without another database call.
                Mession.SearchData = dt;

                dgUser.CurrentPageIndex = 0;
                dgUser.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;
                cl.DisplaySortedData(dt, dgUser, dgUser.Attributes["SortExpression"]);
            }

        }

        /// <summary>
        /// Returns the CompanyID request value with any "&amp;nbsp;" text removed, or an empty
        /// string when the value is absent.
        /// </summary>
        private string getCompanyID()
        {
            if (Request.Params["CompanyID"] != null)
                return Request.Params["CompanyID"].ToString().Replace("&nbsp;", "");
            else
                return "";
        }

        private string getDeptID()
        {
            if (Request.Params["DeptID"] != null)
                return Request.Params["DeptID"].ToString().Replace("&nbsp;", "");
            else
                return "";
        }

        /// <summary>
        /// With bln true, runs the filtered query with the current user's ID, stores the result and
        /// returns to the first page; with false, only rebinds the stored table. Both paths apply
        /// the page size, the total row count and the stored sort expression, and any exception is
        /// shown in a message box instead of being thrown.
        /// </summary>
        private void bindDataGrid(bool bln)
        {
            try
            {
                if (bln)
                {
                    DataTable dt;
                    using (SqlCommand cm = new SqlCommand("spfrmHR_Employee"))
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.Parameters.AddWithValue("@Activity", "GetEmpByDept");
                        cm.Parameters.AddWithValue("@EmployeeCode", txtEmployeeCode.Text);
                        cm.Parameters.AddWithValue("@FullName", txtFullName.Text);
                        cm.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                        cm.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue);
                        cm.Parameters.AddWithValue("@SectionID", cboSectionID.SelectedValue);
                        cm.Parameters.AddWithValue("@AreaID", cboAreaID.SelectedValue);
                        cm.Parameters.AddWithValue("@JobTitleID", cboJobTitleID.SelectedValue);
                        cm.Parameters.AddWithValue("@JobLevelID", cboJobLevelID.SelectedValue);
                        cm.Parameters.AddWithValue("@EmployeeStatusID", cboStatus.SelectedValue);
                        cm.Parameters.AddWithValue("@UserID", Framework.Com.Mession.GlbUserID);
                        dt = clsCommon.GetData(cm);
                    }

                    Mession.SearchData = dt;
                    dgUser.CurrentPageIndex = 0;
                }

                DataTable dtS = Mession.SearchData;
                dgUser.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dtS.Rows.Count;
                cl.DisplaySortedData(dtS, dgUser, dgUser.Attributes["SortExpression"]);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_000, ex.Message, true);
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            bindDataGrid(true);
        }

        /// <summary>
        /// Clears every filter, setting the cascading ones through their extenders, then queries
        /// again so the grid shows the unfiltered result.
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            txtEmployeeCode.Text = "";
            txtFullName.Text = "";
            ccdCompanyID.SelectedValue = "";
            ccdDeptID.SelectedValue = "";
            ccdSectionID.SelectedValue = "";
            ccdAreaID.SelectedValue = "";
            cboJobTitleID.SelectedValue = "";
            cboJobLevelID.SelectedValue = "";
            cboStatus.SelectedValue = "";
            bindDataGrid(true);
        }

        /// <summary>
        /// Collects checked rows from the current page only, since dgUser.Items holds just the rows
        /// rendered on that page.
        /// </summary>
        protected void cmdSelect_Click(object sender, EventArgs e)
        {
            int iCount = 0;
            String strListEmpID = "";
            String strListEmpCode = "";
            String strListEmpName = "";
            String strListJobTitle = "";
            String strListDeptName = "";

            int iStart = 0;
            for (int r = iStart; r < dgUser.Items.Count; r++)
            {
                if (((CheckBox)dgUser.Items[r].FindControl("chkSelect")).Checked)
                {
                    iCount++;
                    // Each value ends with '@', so two checked rows with IDs 12 and 15 give
                    // "12@15@"; a receiver must skip the empty piece after the last separator.
                    strListEmpID += dgUser.Items[r].Cells[colEmpID].Text.Trim() + "@";
                    strListEmpCode += dgUser.Items[r].Cells[colEmpCode].Text.Trim() + "@";
                    strListEmpName += dgUser.Items[r].Cells[colEmpName].Text.Trim() + "@";
                    strListJobTitle += dgUser.Items[r].Cells[colJobTitle].Text.Trim() + "@";
                    strListDeptName += dgUser.Items[r].Cells[colDeptName].Text.Trim() + "@";
                }
            }
            // With nothing checked, a Msg_003 message is shown and no script text is produced.
            if (iCount == 0)
            { clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_003, null, true); }
            else
            {
                // JavaScriptStringEncode escapes quotes and other characters so each list fits
                // inside its single-quoted literal in the generated call.
                ltlAlert.Text = "ReturnDataToOpener('" + HttpUtility.JavaScriptStringEncode(strListEmpID) + "','"
                                            + HttpUtility.JavaScriptStringEncode(strListEmpCode) + "','"
                                            + HttpUtility.JavaScriptStringEncode(strListEmpName) + "','"
                                            + HttpUtility.JavaScriptStringEncode(strListJobTitle) + "','"
                                            + HttpUtility.JavaScriptStringEncode(strListDeptName) + "')";
            }

        }
    }
}
