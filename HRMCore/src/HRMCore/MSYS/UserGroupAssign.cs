/*
 * Lists employees found by the same session-stored filters as the account page and lets a user
 * assign each checked row to a group chosen in that row's drop-down. bindDataGrid(true) queries
 * spfrmHR_Employee, also passing the page-level group selection as @GroupID, and caches the result
 * in Mession.SearchData. Every bind then refills each row's group list from tblSYS_Group in the
 * system database and selects the row's current group. btnSave_Click passes each checked row's
 * employee code and chosen group to clsUser.AssignUserToGroup, then reruns the search so the grid
 * shows the stored groups.
 */
using Framework.Class;
using HRMCore.Com;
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

namespace HRMCore.MSYS
{
    public class UserGroupAssign : Framework.Class.PageCom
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
        protected DropDownList cboGroupName;
        protected Label lblMessage;
        protected Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected Button btnSearch;
        protected Button btnReset;
        protected Button btnSave;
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
        protected AjaxControlToolkit.CascadingDropDown ccdGroupName;

        public string strStyleTR = "";
        public string strStyleLM = "";

        private Framework.Class.GridSort cl = new Framework.Class.GridSort();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                loadDropDown();

                ccdCompanyID.SelectedValue = Framework.Com.Mession.SearchCompany;
                ccdDeptID.SelectedValue = Framework.Com.Mession.SearchDept;
                ccdSectionID.SelectedValue = Framework.Com.Mession.SearchSection;
                ccdAreaID.SelectedValue = Framework.Com.Mession.SearchArea;
                ccdJobTitle.SelectedValue = Framework.Com.Mession.SearchJobTitle;
                ccdJobLevel.SelectedValue = Framework.Com.Mession.SearchJobLevel;
                ccdStatus.SelectedValue = Framework.Com.Mession.SearchStatus;

                txtFullName.Text = Framework.Com.Mession.SearchEmpName;
                txtEmployeeCode.Text = Framework.Com.Mession.SearchEmpID;

                bindDataGrid(true);
            }
        }

        /// <summary>
        /// blnAll chooses between running a new query and reusing Mession.SearchData, as on the
        /// account page. The per-row group lists are rebuilt on every call, because the grid's row
        /// controls are recreated each time it is bound.
        /// </summary>
        private void bindDataGrid(bool blnAll)
        {
            try
            {
                DataTable dt;
                SqlCommand myCommand;
                if (blnAll)
                {
                    myCommand = new SqlCommand("spfrmHR_Employee");
                    using (myCommand)
                    {
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Parameters.AddWithValue("@Activity", "GetData");
                        myCommand.Parameters.AddWithValue("@EmployeeCode", Framework.Com.Mession.SearchEmpID);
                        myCommand.Parameters.AddWithValue("@FullName", Framework.Com.Mession.SearchEmpName);
                        myCommand.Parameters.AddWithValue("@CompanyID", Framework.Com.Mession.SearchCompany);
                        myCommand.Parameters.AddWithValue("@DeptID", Framework.Com.Mession.SearchDept);
                        myCommand.Parameters.AddWithValue("@SectionID", Framework.Com.Mession.SearchSection);
                        myCommand.Parameters.AddWithValue("@AreaID", Framework.Com.Mession.SearchArea);
                        myCommand.Parameters.AddWithValue("@JobTitleID", Framework.Com.Mession.SearchJobTitle);
                        myCommand.Parameters.AddWithValue("@JobLevelID", Framework.Com.Mession.SearchJobLevel);
                        myCommand.Parameters.AddWithValue("@EmployeeStatusID", Framework.Com.Mession.SearchStatus);
                        myCommand.Parameters.AddWithValue("@UserID", Framework.Com.Mession.GlbUserID);
                        // Unlike the other parameters, @GroupID comes straight from the page's
                        // cboGroupName control rather than from session, and btnSearch_Click does
                        // not save it.
                        myCommand.Parameters.AddWithValue("@GroupID", cboGroupName.SelectedValue);

                        dt = Framework.Com.clsCommon.GetData(myCommand);
                    }

                    Framework.Com.Mession.SearchData = dt;
                    dtgList.CurrentPageIndex = 0;
                }

                dt = Framework.Com.Mession.SearchData;

                dtgList.PageSize = ColumnList1.iPageRows;

                ColumnList1.iTotalRows = dt.Rows.Count;

                cl.DisplaySortedData(dt, dtgList, dtgList.Attributes["SortExpression"]);

                DataTable dtGroupName = new DataTable();
                // clsDB.sConnection is set through the type, so the switch to the system
                // connection string affects every later clsDB query. The finally block restores
                // the normal string even if this query throws.
                Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString_SYS;
                try
                {
                    dtGroupName = Framework.Com.clsDB.GetData("select * from tblSYS_Group order by GroupName");
                }
                finally
                {
                    Framework.Com.clsDB.sConnection = Framework.Com.Config.ConnectionString;
                }

                // This runs after the sorted bind because the row controls exist only once the
                // grid is bound. Only the rows of the current page are filled.
                for (int i = 0; i < dtgList.Items.Count;i++ )
                {
                    // This local cboGroupName hides the page-level field of the same name. Inside
                    // the loop it refers to the drop-down of row i.
                    DropDownList cboGroupName = (DropDownList)dtgList.Items[i].FindControl("cboGroupName");
                    // The list is cleared before loading so that repeated binds of the same row do
                    // not stack duplicate items.
                    cboGroupName.Items.Clear();

                    Framework.Com.clsCommon.LoadDropDownListControl(cboGroupName, dtGroupName, "GroupID", "GroupName",true);
                    // The second cell is taken as the row's current GroupID and selected in the
                    // list. A value that matches no item makes the setter throw, which the outer
                    // catch reports, and the rows after it are not filled.
                    string strGroupName = dtgList.Items[i].Cells[1].Text.Trim();
                    cboGroupName.SelectedValue = strGroupName;
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.err_Disconnect, ex.Message, true);
            }
           
        }

        private void loadDropDown()
        {
        }

        private void doCheckRole()
        {
        }

        private void doReset(bool blnIsAll)
        {
            Framework.Com.clsCommon.ClearControlValue(this);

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

            if (blnIsAll)
                lblMessage.Text = "";
        }

        /// <summary>
        /// Copies the filters to session as on the account page. The page-level group drop-down is
        /// not saved; bindDataGrid reads it directly.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this.Page);

            Framework.Com.Mession.SearchEmpID = txtEmployeeCode.Text;
            Framework.Com.Mession.SearchEmpName = txtFullName.Text;
            Framework.Com.Mession.SearchCompany = cboCompanyID.SelectedValue;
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

        /// <summary>
        /// Each checked row on the current page is assigned to the group selected in its own
        /// drop-down. Unlike the account page, a failed assignment shows an error and the loop
        /// continues with the remaining rows. blnError stops the success message from replacing
        /// that error.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
						
                CheckBox chkSelect = new CheckBox();
                DropDownList cboGroupName = new DropDownList();
                string str = "";
                string strMsgError = "Please select record to save";
                bool blnError = false;

                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    string strEmpCode = dtgList.Items[i].Cells[0].Text.ToString().Trim();

                    chkSelect = (CheckBox)((CheckBox)dtgList.Items[i].FindControl("chkSelect"));
                    cboGroupName = (DropDownList)((DropDownList)dtgList.Items[i].FindControl("cboGroupName"));

                   
                    if (chkSelect.Checked == true)
                    {
                        bool blnKq = clsUser.AssignUserToGroup(strEmpCode, cboGroupName.SelectedValue);
                        if (blnKq == false) { clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.err_Disconnect, "Error",true); blnError = true; }
                        str = "1";
                    }
                }
                if (str != "")
                {
                    if (!blnError) clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.Save_Complete);
                    // The search is rerun so that the group cells reflect the assignments just
                    // made. This also returns the grid to page one.
                    bindDataGrid(true);
                }
                else
                {
                    clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.err_Disconnect, strMsgError, true);
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page,clsSysParam.Msg.err_Disconnect,ex.Message,true);
            }


        }

        protected void dtgList_PageIndexChanged(
            object source,
            DataGridPageChangedEventArgs e)
        {
            // Only the page index changes, and the rebind uses the cached table, so the row group
            // lists are rebuilt for the new page.
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }

        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
                if (dtgList.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
        }

        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // The expression is stored on the grid before the rebind, which reads it back to sort
            // the cached table.
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false); 
        }
    }
}
