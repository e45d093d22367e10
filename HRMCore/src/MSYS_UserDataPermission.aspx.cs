/*
 * Lets a user account be picked from an employee search and edits the set of employees whose data
 * that account is granted. Search criteria are kept in Mession so they survive postbacks.
 * bindDataGrid(true) queries spfrmHR_Employee and caches the result in Mession.SearchData, while
 * paging, sorting and edits call bindDataGrid(false) to redisplay the cached table. The selected
 * user's ID lives in txtUserID and its row index on the current page lives in txtRowth.
 * BinUserPermission loads dgPermission for that ID, and the add and delete handlers change rows
 * through clsSetPermission before rebinding both grids.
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
using System.Data.SqlClient;
using HRMCore.Com;


public partial class MSYS_UserDataPermission : PageCom
{
    /// <summary>
    /// Sorting helper: GetSortExpression turns a header click into the expression kept in dgUser's
    /// SortExpression attribute, which DisplaySortedData and DisplaySortOrderImages then read.
    /// </summary>
    GridSort cl = new GridSort();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Restores the last search into the cascading lists and text boxes, so returning to
            // the page shows the same criteria and results.
            ccdCompanyID.SelectedValue = Mession.SearchCompany;
            ccdDeptID.SelectedValue = Mession.SearchDept;
            ccdSectionID.SelectedValue = Mession.SearchSection;
            ccdAreaID.SelectedValue = Mession.SearchArea;
            ccdJobTitle.SelectedValue = Mession.SearchJobTitle;
            ccdJobLevel.SelectedValue = Mession.SearchJobLevel;
            ccdStatus.SelectedValue = Mession.SearchStatus;
            txtFullName.Text = Mession.SearchEmpName;
            txtEmployeeCode.Text =Mession.SearchEmpID;
            bindDataGrid(true);
            // No user is selected yet, so the permission grid starts empty.
            dgPermission.DataSource = null;
            dgPermission.DataBind();
        }
    }
    private void bindDataGrid(bool blStatus)
    {
        try
        {

            DataTable temp;
            // True runs a new query and resets to the first page, since a new result may have
            // fewer pages than the current index; false redisplays the cached table.
            if (blStatus == true)
            {

                using (SqlCommand cmd = new SqlCommand("spfrmHR_Employee"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetData");
                    cmd.Parameters.AddWithValue("@EmployeeCode", Mession.SearchEmpID);
                    cmd.Parameters.AddWithValue("@FullName", Mession.SearchEmpName);
                    cmd.Parameters.AddWithValue("@CompanyID", Mession.SearchCompany);
                    cmd.Parameters.AddWithValue("@DeptID", Mession.SearchDept);
                    cmd.Parameters.AddWithValue("@SectionID", Mession.SearchSection);
                    cmd.Parameters.AddWithValue("@AreaID", Mession.SearchArea);
                    cmd.Parameters.AddWithValue("@JobTitleID", Mession.SearchJobTitle);
                    cmd.Parameters.AddWithValue("@JobLevelID", Mession.SearchJobLevel);
                    cmd.Parameters.AddWithValue("@EmployeeStatusID", Mession.SearchStatus);
                    cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                    temp = Framework.Com.clsCommon.GetData(cmd);
                }
                Mession.SearchData = temp;
                dgUser.CurrentPageIndex = 0;
            }

            // Both paths read the table from Mession.SearchData, so bindDataGrid(false) requires
            // an earlier true call in the same session. Any failure here is shown in the error
            // message box.
            temp = Mession.SearchData;            
            // Page size comes from ColumnList1, which is also given the total row count.
            dgUser.PageSize = ColumnList1.iPageRows;
            ColumnList1.iTotalRows = temp.Rows.Count;
            cl.DisplaySortedData(temp, dgUser, dgUser.Attributes["SortExpression"]);

            // Rebinding drops the selection marker, so the flag is redrawn on the row whose page
            // index is stored in txtRowth, and Mession.SearchUserID is refreshed from that row's
            // third cell.
            if (txtRowth.Text != "")
            {
                dgUser.Items[Convert.ToInt16(txtRowth.Text)].Cells[0].Text = "<img border=0 Alt='Select' src=../Images/flag-red.jpg>";
                Mession.SearchUserID = dgUser.Items[Convert.ToInt16(txtRowth.Text)].Cells[2].Text;
            }

        }
        catch (Exception ex)
        {
            clsUtil.ShowMsgBox(this, clsSysParam.Msg.cError, ex.Message, true);
        }
    }
    protected void dgUser_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        try
        {
            // Cell 2 holds the user ID. The ID and the row's index on the page are stored in text
            // boxes so later postbacks can find the selection again.
            if (e.CommandName.ToString() == "Select")
            {

                e.Item.Cells[0].Text = "<img border=0 Alt='Edit this category' src=../Images/flag-red.jpg>";
                txtUserID.Text = e.Item.Cells[2].Text;
                txtRowth.Text = e.Item.ItemIndex.ToString();
                BinUserPermission();

            }
        }
        catch (Exception ex)
        {
            clsUtil.ShowMsgBox(this, clsSysParam.Msg.cError, ex.Message, true);
        }
    }


    protected void dgUser_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        // After paging, the stored row index would point at a different user, so the selection and
        // the permission grid are cleared first.
        txtUserID.Text = "";
        txtRowth.Text = "";
        dgPermission.DataSource = null;
        dgPermission.DataBind();
        dgUser.CurrentPageIndex = e.NewPageIndex;
        bindDataGrid(false);
    }
    protected void dgUser_ItemDataBound(object sender, DataGridItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Header)
        {
            if (dgUser.Attributes["SortExpression"] != string.Empty)
                cl.DisplaySortOrderImages(dgUser.Attributes["SortExpression"], e.Item);
        }

    }
    protected void dgUser_SortCommand(object source, DataGridSortCommandEventArgs e)
    {
        // Sorting reorders rows, so the stored selection is cleared for the same reason as when
        // paging.
        txtUserID.Text = "";
        txtRowth.Text = "";
        dgPermission.DataSource = null;
        dgPermission.DataBind();
        dgUser.Attributes["SortExpression"] = cl.GetSortExpression(dgUser, e);
        bindDataGrid(false);
    }

    private void BinUserPermission()
    {
        try
        {
            // Without a selected user there is nothing to load, and dgPermission is left as it is.
            if (txtUserID.Text == "")
                return;

            dgPermission.DataSource = clsSetPermission.GetAllDataByUserID(txtUserID.Text);
            dgPermission.DataBind();

        }
        catch (Exception ex)
        {
            clsUtil.ShowMsgBox(this, clsSysParam.Msg.cError, ex.Message, true);
        }
    }

    protected void cmdUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            // Refreshes both grids for the selected user; nothing happens when no user is
            // selected.
            if (txtUserID.Text == "")
                return;

            bindDataGrid(false);
            BinUserPermission();

        }
        catch (Exception ex)
        {
            clsUtil.ShowMsgBox(this, clsSysParam.Msg.cError, ex.Message, true);
        }
    }
   

    protected void cmdDelete_Click(object sender, EventArgs e)
    {
        try
        {
            string strEmployeeID;
            strEmployeeID = "";
            CheckBox iChild;

            iChild = new CheckBox();
            // Removes the employee in cell 0 of each checked permission row for the selected user.
            // On the first failure it reports that employee ID and stops, leaving earlier removals
            // done and the grids not rebound.
            for (int i = 0; i < dgPermission.Items.Count; i++)
            {
                iChild = (CheckBox)dgPermission.Items[i].FindControl("chkSelect");
                if (iChild.Checked == true)
                {
                    strEmployeeID = "";
                    strEmployeeID = dgPermission.Items[i].Cells[0].Text.ToString().Trim();
                    if (clsSetPermission.RemoveUserDataPermisstionByEmpID(txtUserID.Text, strEmployeeID) == false)
                    {
                        clsUtil.ShowMsgBox(this, clsSysParam.Msg.cError, "Error: EmployeeID =" + strEmployeeID, true);
                        return;
                    }
                }

            }
            bindDataGrid(false);
            BinUserPermission();
            // After rebinding, a permission grid holding exactly one row triggers the message
            // below.
            if (dgPermission.Items.Count == 1)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.cError, "You not delete that employee", true);                
            }

        }
        catch (Exception ex)
        {
            clsUtil.ShowMsgBox(this, clsSysParam.Msg.cError, ex.Message, true);
        }
    }
    /// <summary>
    /// Clears the selection and saves the criteria into Mession so Page_Load can restore them, then
    /// runs a fresh query.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        txtUserID.Text = "";
        txtRowth.Text = "";
        dgPermission.DataSource = null  ;
        dgPermission.DataBind();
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
        Response.Redirect("UserDataPermission.aspx");
    }
    /// <summary>
    /// Only rebinds both grids; it inserts nothing itself.
    /// </summary>
    protected void cmdAddNew_Click(object sender, EventArgs e)
    {       
        bindDataGrid(false);
        BinUserPermission();

    }
    protected void cmdSaveAndBin_Click(object sender, EventArgs e)
    {
        try
        {
            lblMessage.Text = "";
            string strArrEmployee = txtEmpList.Text;
            string strEmpList = strArrEmployee.ToString();
            // txtEmpList is a comma-separated list, so "E01, E02" gives E01 and E02 after
            // trimming. An empty box still yields one empty ID, which is passed to the insert.
            string[] arrEmployee = strEmpList.Split(',');
            
            for (int x = 0; x < arrEmployee.Length; x++)
            {
                string strEmployeeID =arrEmployee.GetValue(x).ToString().Trim();
                // Inserts stop at the first failure, whose employee ID is reported; earlier
                // inserts stay in place and the grids are not rebound.
                if (clsSetPermission.InsUserDataPermisstionByEmpID(txtUserID.Text, strEmployeeID) == false)
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.cError, "Error: EmployeeID = " + strEmployeeID, true);
                    return;
                }
            }
            bindDataGrid(false);
            BinUserPermission();

        }
        catch (Exception ex)
        {
            clsUtil.ShowMsgBox(this, clsSysParam.Msg.cError, ex.Message, true);
        }
    }
    protected void dgUser_PageIndexChanged1(object source, DataGridPageChangedEventArgs e)
    {

    }
}
