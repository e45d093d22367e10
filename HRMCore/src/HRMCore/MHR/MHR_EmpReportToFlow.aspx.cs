/*
 * Searches employees for a report-to flow view and shows them in a sortable, paged grid. Search
 * criteria live in the Mession search properties. btnSearch_Click copies the form into them, and
 * bindDataGrid(true) runs the stored procedure from those values and caches the result in
 * Mession.SearchData. Paging and sorting call bindDataGrid(false), which reuses the cached table
 * instead of querying again. The first load restores the saved criteria into the form before it
 * searches.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Class;
using Framework.Com;
using HRMCore.Com;
using System.Data.SqlClient;
namespace HRMCore.MHR
{
    public class EmpReportToFlow : PageComNotPer
    {
        protected HRMCore.Include.TableField_top TableField_top1;
        protected HiddenField HiddenField1;
        protected DropDownList cboCompanyID;
        protected DropDownList cboDeptID;
        protected DropDownList cboSectionID;
        protected DropDownList cboAreaID;
        protected TextBox txtEmployeeCode;
        protected TextBox txtFullName;
        protected DropDownList cboJobTitleID;
        protected DropDownList cboJobLevelID;
        protected DropDownList cboStatus;
        protected Label lblMessage;
        protected Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected Button btnSearch;
        protected Button btnReset;
        protected Button btnClose;
        protected HRMCore.Include.ColumnList ColumnList1;
        protected DataGrid dtgList;
        protected Literal ltlAlert;
        protected AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected AjaxControlToolkit.CascadingDropDown ccdSectionID;
        protected AjaxControlToolkit.CascadingDropDown ccdAreaID;
        protected AjaxControlToolkit.CascadingDropDown ccdJobTitle;
        protected AjaxControlToolkit.CascadingDropDown ccdJobLevel;
        protected AjaxControlToolkit.CascadingDropDown ccdStatus;

        /// <summary>
        /// Used by bindDataGrid, the header binding and the sort handler, which share the current
        /// sort expression through the grid's "SortExpression" attribute.
        /// </summary>
        GridSort cl = new GridSort();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                loadDropDown();
                // Saved criteria go to the cascading extenders, which set the selection in their
                // lists. This brings back the previous filter when the page is opened again.
                ccdCompanyID.SelectedValue = Mession.SearchCompany;
                ccdDeptID.SelectedValue = Mession.SearchDept;
                ccdSectionID.SelectedValue = Mession.SearchSection;
                ccdAreaID.SelectedValue = Mession.SearchArea;
                ccdJobTitle.SelectedValue = Mession.SearchJobTitle;
                ccdJobLevel.SelectedValue = Mession.SearchJobLevel;
                ccdStatus.SelectedValue = Mession.SearchStatus;
                txtFullName.Text = Mession.SearchEmpName;
                txtEmployeeCode.Text = Mession.SearchEmpID;
                // A fresh query runs on every first load, so the grid reflects current data for
                // the restored filter.
                bindDataGrid(true);
            }
        }

        #region Functions
        /// <summary>
        /// When blnAll is true, the method queries the database and starts at page one. When it is
        /// false, it redisplays the table cached by an earlier true call and keeps the current page
        /// and sort, so it needs that cache to exist. Errors are shown in a message box and are not
        /// rethrown.
        /// </summary>
        private void bindDataGrid(bool blnAll)
        {
            try
            {
                DataTable dt;

                if (blnAll)
                {
                    using (SqlCommand cmd = new SqlCommand("spfrmHR_Employee"))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Activity", "GetDataReportToFlow");
                        // Filters are read from Mession, not from the form controls, so callers
                        // must copy the form into Mession before a true call.
                        cmd.Parameters.AddWithValue("@EmployeeCode", Mession.SearchEmpID);
                        cmd.Parameters.AddWithValue("@FullName", Mession.SearchEmpName);
                        cmd.Parameters.AddWithValue("@CompanyID", Mession.SearchCompany);
                        cmd.Parameters.AddWithValue("@DeptID", Mession.SearchDept);
                        cmd.Parameters.AddWithValue("@SectionID", Mession.SearchSection);
                        cmd.Parameters.AddWithValue("@AreaID", Mession.SearchArea);
                        cmd.Parameters.AddWithValue("@JobTitleID", Mession.SearchJobTitle);
                        cmd.Parameters.AddWithValue("@JobLevelID", Mession.SearchJobLevel);
                        cmd.Parameters.AddWithValue("@EmployeeStatusID",  Mession.SearchStatus);
                        cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                        dt = clsCommon.GetData(cmd);
                    }
                    // The result is cached so that paging and sorting can skip the stored
                    // procedure. The page index resets because a new result may have fewer pages,
                    // such as a 2-page result after viewing page 4.
                    Mession.SearchData = dt;
                    dtgList.CurrentPageIndex = 0;
                }

                dt = (DataTable)Mession.SearchData;
                // The page size comes from ColumnList1 on each bind, and the row count goes back
                // to it. For example, with 45 cached rows ColumnList1.iTotalRows becomes 45, while
                // PageSize takes whatever iPageRows holds, such as 20.
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;

                // The cached table, the grid and the expression stored by dtgList_SortCommand go
                // to cl together, so a sort chosen earlier stays in effect while paging.
                cl.DisplaySortedData(dt, dtgList, dtgList.Attributes["SortExpression"]);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page, HRMCore.Com.clsSysParam.Msg.Error, ex.Message, true);
            }

        }

        private void loadDropDown()
        {

        }

        private void doCheckRole()
        {
          
        }

        /// <summary>
        /// Clears the form, the extenders' selections and the grid, and resets the page index. The
        /// Mession search values and the cached table are left as they were, so the next first load
        /// restores the old criteria. blnIsAll also clears lblMessage.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue((Control)this);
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
           if(blnIsAll) lblMessage.Text = "";

        }
        #endregion

        #region Control Events
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            clsUtil.HideMsgBox(this.Page);
            // Criteria are copied into Mession before bindDataGrid(true) because that call reads
            // only Mession, not the controls. HideMsgBox first removes any message left from an
            // earlier error.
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

        protected void btnReset_Click(object sender, System.EventArgs e)
        {
            doReset(true);
        }

        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new index is set before rebinding. bindDataGrid(false) keeps it, whereas a true
            // call would reset it to 0.
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }

        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Sort indicators are handled only for the header row; item and footer rows return at
            // once.
            if (e.Item.ItemType != ListItemType.Header) return;

            if (dtgList.Attributes["SortExpression"] != String.Empty)
                cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
        }

        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // The new sort expression is stored on the grid's attributes, where bindDataGrid and
            // the header binding read it back. The cached table is then rebound without a new
            // query.
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        }
  
        #endregion
    }
}
