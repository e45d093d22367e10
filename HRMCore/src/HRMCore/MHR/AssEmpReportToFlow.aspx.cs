/*
 * Searches employees by code, name, company, department, section, area, job title, job level and
 * status, and lists them in a sortable, paged grid. The filter values live in Mession. Page_Load
 * copies them into the controls and searches on the first request, while btnSearch copies the
 * controls back before searching, so the last search is restored when the page is reopened.
 * bindDataGrid(true) queries spfrmHR_Employee and caches the table in Mession.SearchData, and
 * paging and sorting rebind from that cache without querying again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using HRMCore.Com;
using HRMCore.Class.HR;
using Framework.Com;
using Framework.Controls;
using Framework.Class;
using AjaxControlToolkit;
using HRMCore.Class.Reports;

namespace HRMCore.MHR
{
    public class AssEmpReportToFlow : Framework.Class.PageComNotPer
    {
        protected HRMCore.Include.TableField_top TableField_top1;
        protected System.Web.UI.WebControls.HiddenField HiddenField1;
        protected System.Web.UI.WebControls.DropDownList cboCompanyID;
        protected System.Web.UI.WebControls.DropDownList cboDeptID;
        protected System.Web.UI.WebControls.DropDownList cboSectionID;
        protected System.Web.UI.WebControls.DropDownList cboAreaID;
        protected System.Web.UI.WebControls.TextBox txtEmployeeCode;
        protected System.Web.UI.WebControls.TextBox txtFullName;
        protected System.Web.UI.WebControls.DropDownList cboJobTitleID;
        protected System.Web.UI.WebControls.DropDownList cboJobLevelID;
        protected System.Web.UI.WebControls.DropDownList cboStatus;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnReset;
        protected System.Web.UI.WebControls.Button btnClose;
        protected HRMCore.Include.ColumnList ColumnList1;
        protected System.Web.UI.WebControls.DataGrid dtgList;
        protected System.Web.UI.WebControls.Literal ltlAlert;
        protected AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected AjaxControlToolkit.CascadingDropDown ccdSectionID;
        protected AjaxControlToolkit.CascadingDropDown ccdAreaID;
        protected AjaxControlToolkit.CascadingDropDown ccdJobTitle;
        protected AjaxControlToolkit.CascadingDropDown ccdJobLevel;
        protected AjaxControlToolkit.CascadingDropDown ccdStatus;

        /// <summary>
        /// GridSort helper shared by the sort handlers; the expression is kept in dtgList's
        /// SortExpression attribute.
        /// </summary>
        GridSort cl = new GridSort();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Only the first request restores the filters and searches; later postbacks are
            // handled by the button and grid events.
            if (!this.Page.IsPostBack)
            {
                loadDropDown();
                // Selections are set on the CascadingDropDown extenders, which fill the lists on
                // the client, rather than on the DropDownLists themselves.
                ccdCompanyID.SelectedValue = Framework.Com.Mession.SearchCompany;
                ccdDeptID.SelectedValue = Framework.Com.Mession.SearchDept;
                ccdSectionID.SelectedValue = Framework.Com.Mession.SearchSection;
                ccdAreaID.SelectedValue = Framework.Com.Mession.SearchArea;
                ccdJobTitle.SelectedValue = Framework.Com.Mession.SearchJobTitle;
                ccdJobLevel.SelectedValue = Framework.Com.Mession.SearchJobLevel;
                ccdStatus.SelectedValue = Framework.Com.Mession.SearchStatus;
                txtFullName.Text = Framework.Com.Mession.SearchEmpName;
                txtEmployeeCode.Text = Framework.Com.Mession.SearchEmpID;
                // Searches with the Mession values, which match what was just placed in the
                // controls.
                bindDataGrid(true);
            }
        }

        #region Private function
        /// <summary>
        /// Load lên datagrid
        /// </summary>
        private void bindDataGrid(bool blnAll)
        {
            // A true blnAll queries with the Mession filters and the current user, caches the
            // result in Mession.SearchData and returns to page 1. A false value reuses the cached
            // table, so it needs an earlier full search in this session; with no cache, dt is null
            // and the catch shows the error box.
            try
            {
                DataTable dt;
                if (blnAll)// Nếu load lại toàn bộ 
                {

                    const string _sql = "spfrmHR_Employee";
                    using (SqlCommand cmd = new SqlCommand(_sql))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Activity", "GetDataAssReportToFlow");
                        cmd.Parameters.AddWithValue("@EmployeeCode", Framework.Com.Mession.SearchEmpID);
                        cmd.Parameters.AddWithValue("@FullName", Framework.Com.Mession.SearchEmpName);
                        cmd.Parameters.AddWithValue("@CompanyID", Framework.Com.Mession.SearchCompany);
                        cmd.Parameters.AddWithValue("@DeptID", Framework.Com.Mession.SearchDept);
                        cmd.Parameters.AddWithValue("@SectionID", Framework.Com.Mession.SearchSection);
                        cmd.Parameters.AddWithValue("@AreaID", Framework.Com.Mession.SearchArea);
                        cmd.Parameters.AddWithValue("@JobTitleID", Framework.Com.Mession.SearchJobTitle);
                        cmd.Parameters.AddWithValue("@JobLevelID", Framework.Com.Mession.SearchJobLevel);
                        cmd.Parameters.AddWithValue("@EmployeeStatusID", Framework.Com.Mession.SearchStatus);
                        cmd.Parameters.AddWithValue("@UserID", Framework.Com.Mession.GlbUserID);

                        dt = clsCommon.GetData(cmd);
                    }

                    // Paging and sorting later read this cache instead of running the procedure
                    // again.
                    Mession.SearchData = dt;
                    dtgList.CurrentPageIndex = 0;
                }
                dt = Mession.SearchData;

                // Page size comes from ColumnList1 and the row count is reported back to it, then
                // GridSort sorts by the stored expression and binds.
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;
                cl.DisplaySortedData(dt, dtgList, dtgList.Attributes["SortExpression"]);

            }
            catch (System.Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Error, ex.Message, true);
            }

        }
 
        private void loadDropDown()
        {
        }

        private void doCheckRole()
        {
        }

        /// <summary>
        /// Clears all controls and extender selections and binds an empty table at page 1; blnIsAll
        /// also clears lblMessage. The Mession filters and Mession.SearchData are left as they
        /// were.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            ccdAreaID.SelectedValue = "";
            ccdCompanyID.SelectedValue = "";
            ccdDeptID.SelectedValue = "";
            ccdSectionID.SelectedValue = "";
            ccdJobLevel.SelectedValue = "";
            ccdJobTitle.SelectedValue = "";
            ccdStatus.SelectedValue = "";
            DataTable dt = new DataTable();
            dtgList.DataSource = dt; 
            dtgList.CurrentPageIndex = 0;
            dtgList.DataBind();
            if (blnIsAll) lblMessage.Text = "";
        }
        #endregion


        #region Public Function

        #endregion

        #region Event


        #region Search Event
        /// <summary>
        /// Stores the current inputs as the Mession filters, then runs a fresh search from page 1.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            Framework.Com.Mession.SearchEmpID = txtEmployeeCode.Text;
            Framework.Com.Mession.SearchEmpName = txtFullName.Text;
            Framework.Com.Mession.SearchCompany = cboCompanyID.SelectedValue ;
            Framework.Com.Mession.SearchDept = cboDeptID.SelectedValue;
            Framework.Com.Mession.SearchSection = cboSectionID.SelectedValue;
            Framework.Com.Mession.SearchArea = cboAreaID.SelectedValue;
            Framework.Com.Mession.SearchJobTitle = cboJobTitleID.SelectedValue;
            Framework.Com.Mession.SearchJobLevel = cboJobLevelID.SelectedValue;
            Framework.Com.Mession.SearchStatus = cboStatus.SelectedValue;
            bindDataGrid(true);
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }
        #endregion

        #region Data Grid Event
        /// <summary>
        /// Keeps the page the user picked and rebinds from the cached table without querying.
        /// </summary>
        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);

        }

        /// <summary>
        /// Marks the sorted column on the header row whenever the stored expression is not empty.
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
        /// GridSort works out the new expression from the clicked column; it is stored in the grid
        /// attribute and the cached table is rebound on the current page.
        /// </summary>
        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        }

        #endregion
        #endregion
    }
}
