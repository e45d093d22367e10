/*
 * Shows a popup grid of employees that the user can filter, sort and page, and lets them pick one
 * row. The first load and the Search and Reset buttons call the spfrmHR_Employee procedure and
 * keep the result table in Mession.SearchData. Paging and sorting only redisplay that stored table
 * and do not query again. GridSort (cl) keeps the sort state in the grid's SortExpression
 * attribute and draws the header sort images. Picking a row writes a ReturnDataToOpener script
 * call into ltlAlert, carrying the employee values and the opener control IDs taken from the
 * request.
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

namespace HRMCore.ELNEBEX
{
    public partial class PopupEmpReportTo : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by the sort, header-binding and display steps, which all exchange sort state
        /// through dgUser.Attributes["SortExpression"].
        /// </summary>
        private GridSort cl = new GridSort();

        /// <summary>
        /// Only the page index changes here. bindDataGrid(false) redisplays the table cached in
        /// Mession.SearchData, so the filters from the last search stay in effect.
        /// </summary>
        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dgUser.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }
        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Only the header row gets sort-direction images, based on the expression that the
            // last sort stored on the grid.
            if (e.Item.ItemType == ListItemType.Header)
            {
                if (dgUser.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages(dgUser.Attributes["SortExpression"], e.Item);
            }
        }

        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // GetSortExpression works out the new expression from the clicked column and the
            // current one. It is stored on the grid so that bindDataGrid and the header binding
            // both use it.
            dgUser.Attributes["SortExpression"] = cl.GetSortExpression(dgUser, e);
            bindDataGrid(false);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on the first request only. Postbacks keep the control state and rely on the
            // session copy of the data.
            if (!IsPostBack)
            {
                // Preselects the cascading lists from the request, e.g. "?CompanyID=3&DeptID=12"
                // picks company 3 and department 12. A missing parameter gives "", which means no
                // selection.
                ccdCompanyID.SelectedValue = getCompanyID();
                ccdDeptID.SelectedValue = getDeptID();
                ccdStatus.SelectedValue = Mession.SearchStatus;


                // The initial list sends only the activity and a UserID of "-1", whereas the
                // search sends every filter and the session user.
                DataTable dt = new DataTable();
                using (SqlCommand dbc = new SqlCommand("spfrmHR_Employee"))
                {
                    dbc.CommandType = CommandType.StoredProcedure;
                    dbc.Parameters.AddWithValue("@Activity", "GetEmpByDept");
                    dbc.Parameters.AddWithValue("@UserID", "-1");
                    dt = clsCommon.GetData(dbc);
                }

                // Cached so that later paging and sorting can redisplay the data without a new
                // query.
                Mession.SearchData = dt;
                dgUser.CurrentPageIndex = 0;
                // ColumnList1 supplies the rows per page and is told the total row count.
                dgUser.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;
                cl.DisplaySortedData(dt, dgUser, dgUser.Attributes["SortExpression"]);
            }
        }
        private string getCompanyID()
        {
            // Request.Params searches the query string, form, cookies and server variables. The
            // literal "&nbsp;" text is stripped, so "12&nbsp;" becomes "12".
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
        /// Client ID of the opener's name field, passed through to the script built in
        /// dgUser_ItemCommand.
        /// </summary>
        private string getNameClientID()
        {
            if (Request.Params["NameClientID"] != null)
                return Request.Params["NameClientID"].ToString().Replace("&nbsp;", "");
            else
                return "";
        }
        private string getIDClientID()
        {
            if (Request.Params["IDClientID"] != null)
                return Request.Params["IDClientID"].ToString().Replace("&nbsp;", "");
            else
                return "";
        }

        /// <summary>
        /// When bln is true, it runs the filtered search, caches the result and returns to page 0,
        /// because the old page index may not exist in the new result. When bln is false, it only
        /// redisplays the cached table. Errors appear in a message box and are not rethrown.
        /// </summary>
        private void bindDataGrid(bool bln)
        {
            try
            {
                DataTable dt;
                //bind data again
                if (bln)
                {
                    using (SqlCommand dbc = new SqlCommand("spfrmHR_Employee"))
                    {
                        dbc.CommandType = CommandType.StoredProcedure;
                        dbc.Parameters.AddWithValue("@Activity", "GetEmpByDept");
                        dbc.Parameters.AddWithValue("@EmployeeCode", txtEmployeeCode.Text);
                        dbc.Parameters.AddWithValue("@FullName", txtFullName.Text);
                        dbc.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                        dbc.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue);
                        dbc.Parameters.AddWithValue("@SectionID", cboSectionID.SelectedValue);
                        dbc.Parameters.AddWithValue("@AreaID", cboAreaID.SelectedValue);
                        dbc.Parameters.AddWithValue("@JobTitleID", cboJobTitleID.SelectedValue);
                        dbc.Parameters.AddWithValue("@JobLevelID", cboJobLevelID.SelectedValue);
                        dbc.Parameters.AddWithValue("@EmployeeStatusID", cboStatus.SelectedValue);
                        dbc.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                        dt = clsCommon.GetData(dbc);
                    }
                    
                    Mession.SearchData = dt;
                    dgUser.CurrentPageIndex = 0;
                }
                // Both paths read the table from the session, so the display step is the same
                // either way.
                dt = Mession.SearchData;

                dgUser.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;
                cl.DisplaySortedData(dt, dgUser, dgUser.Attributes["SortExpression"]);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, Msg.alErr, ex.Message, true);
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            bindDataGrid(true);
        }

        /// <summary>
        /// Clears every filter, then runs a fresh search so the grid shows the unfiltered result.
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

        protected void dgUser_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                // The cell positions come from the constants at the end of the class and must
                // match the grid's column order.
                string sEmpID = e.Item.Cells[colEmpID].Text;
                string sEmpName = e.Item.Cells[colEmpName].Text;

                // JavaScriptStringEncode escapes quotes and backslashes so each value stays inside
                // its single-quoted argument. The literal then emits the call into the page
                // response.
                this.ltlAlert.Text = "ReturnDataToOpener('" + HttpUtility.JavaScriptStringEncode(sEmpID) + "','" + HttpUtility.JavaScriptStringEncode(sEmpName) + "','" + HttpUtility.JavaScriptStringEncode(getNameClientID()) + "','" + HttpUtility.JavaScriptStringEncode(getIDClientID()) + "')";
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, Msg.alErr, ex.Message, true);
            }
        }

        /// <summary>
        /// Zero-based indexes into a grid row's Cells collection.
        /// </summary>
        private const int colEmpID = 0;
        private const int colEmpCode = 2;
        private const int colEmpName = 3;
        private const int colJobTitle = 7;
        private const int colDeptName = 5;
    }
}
