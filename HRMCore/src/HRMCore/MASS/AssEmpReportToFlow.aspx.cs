/*
 * Searches employees by company, department, section, area, job title, job level, status, code and
 * name, and lists them in a pageable, sortable grid. The search values live in Mession: btnSearch
 * copies them from the form, the first load copies them back into the form, and bindDataGrid(true)
 * runs the query with them. The result is also kept in Mession.SearchData, so paging and sorting
 * rebind from that table through bindDataGrid(false) without querying again. The sort expression
 * is kept in the grid's SortExpression attribute.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using AjaxPro;
using HRMCore.Com;
using Framework.Class;
using Framework.Com;


namespace HRMCore.MASS
{
    public partial class AssEmpReportToFlow : PageComNotPer
    {
        /// <summary>
        /// One GridSort instance serves the sorted display, the sort expression and the header sort
        /// images.
        /// </summary>
        private GridSort cl = new GridSort(); //khai bao su dung lop GridSort


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                loadDropDown();
                // The criteria kept from the last search are restored on every first visit, and
                // the grid is then queried with them.
                ccdCompanyID.SelectedValue = Mession.SearchCompany;
                ccdDeptID.SelectedValue = Mession.SearchDept;
                ccdSectionID.SelectedValue = Mession.SearchSection;
                ccdAreaID.SelectedValue = Mession.SearchArea;
                ccdJobTitle.SelectedValue = Mession.SearchJobTitle;
                ccdJobLevel.SelectedValue = Mession.SearchJobLevel;
                ccdStatus.SelectedValue = Mession.SearchStatus;
                txtFullName.Text = Mession.SearchEmpName;
                txtEmployeeCode.Text = Mession.SearchEmpID;
                bindDataGrid(true);


            }
        }

        #region Function

        /// <summary>
        ///   Binding data to dtgList
        /// </summary>
        private void bindDataGrid(bool blnAll)
        {
            try
            {
                DataTable dt;

                if (blnAll) //blnAll = true thi load lai data
                {
                    using (SqlCommand _cmd = new SqlCommand("spfrmHR_Employee"))
                    {
                        _cmd.CommandType=CommandType.StoredProcedure;
                        _cmd.Parameters.AddWithValue("@Activity","GetDataAssReportToFlow");  
                        _cmd.Parameters.AddWithValue("@EmployeeCode",Mession.SearchEmpID);
                        _cmd.Parameters.AddWithValue("@FullName",Mession.SearchEmpName);
                        _cmd.Parameters.AddWithValue("@CompanyID",Mession.SearchCompany);
                        _cmd.Parameters.AddWithValue("@DeptID",Mession.SearchDept);
                        _cmd.Parameters.AddWithValue("@SectionID",Mession.SearchSection);
                        _cmd.Parameters.AddWithValue("@AreaID",Mession.SearchArea);
                        _cmd.Parameters.AddWithValue("@JobTitleID",Mession.SearchJobTitle);
                        _cmd.Parameters.AddWithValue("@JobLevelID",Mession.SearchJobLevel);
                        _cmd.Parameters.AddWithValue("@EmployeeStatusID",Mession.SearchStatus);
                        _cmd.Parameters.AddWithValue("@UserID",Mession.GlbUserID );
                        dt = clsCommon.GetData(_cmd);
                    }
                    // Stored so that paging and sorting can rebind without a new query. A new
                    // search goes back to the first page because the old page index may exceed the
                    // new row count.
                    Mession.SearchData = dt;
                    dtgList.CurrentPageIndex = 0; // reset trang dtgList ve trang dau tien
                }


                // With blnAll false, this is the table of the last search. If none was stored yet,
                // reading its rows throws and the catch shows the message.
                dt = Mession.SearchData;

                //thiet lap cac thong so cho grid
                dtgList.PageSize = ColumnList1.iPageRows;
                // The row count goes to ColumnList1, which also supplies the page size above.
                ColumnList1.iTotalRows = dt.Rows.Count;

                //Display Sorted data
                cl.DisplaySortedData(dt, dtgList, dtgList.Attributes["SortExpression"]);
            }

            catch (Exception ex)
            {
                //Show loi
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.SaveUnSucc, ex.Message, true);
            }

        }


        private void loadDropDown()
        {
        }

       

        private void doCheckRole()
        {
        }

        //Reset form
        private void doReset(bool blnIsAll)
        {
            //Clear control
            clsCommon.ClearControlValue(this);
            // The extender selections are cleared separately from the control values.
            ccdAreaID.SelectedValue = "";
            ccdCompanyID.SelectedValue = "";
            ccdDeptID.SelectedValue = "";
            ccdSectionID.SelectedValue = "";
            ccdJobLevel.SelectedValue = "";
            ccdJobTitle.SelectedValue = "";
            ccdStatus.SelectedValue = "";
            //reset gird 
            ///Reset DataSource
            DataTable dt = new DataTable();

            // Binding an empty table empties the grid. The Mession criteria and SearchData are
            // kept, so the next paging or sorting event, or the next first visit, brings the last
            // search back.
            dtgList.DataSource = dt;
            dtgList.CurrentPageIndex = 0;
            dtgList.DataBind();

            if (blnIsAll)
                lblMessage.Text = "";
        }

        #endregion

        #region Event

        //Click vào nút TÌM KIẾM
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Hides any message left from an earlier action before searching again.
            clsUtil.HideMsgBox(this);
            //Muc dich de trnhg viec bi mat cac thong tin update khi search lai , khi pb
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

        //Reset form
        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }


        //Chuyển trang khi gridview có nhiều trang dữ liệu  
        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new page index is set before rebinding from the stored table.
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }

        // set item style cho datagrid
        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                // An unset attribute reads as null, which is not string.Empty, so the images call
                // also runs before any sort has been chosen.
                if (dtgList.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
            }
        }

        // Sap xep du lieu
        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // The expression is kept in the grid's attributes, which persist through view state,
            // so the sort survives later paging postbacks.
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        }


        #endregion
    }
}
