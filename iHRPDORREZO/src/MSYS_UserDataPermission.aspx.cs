/*
 * Assigns data permissions to a user. A filtered search lists users in dgUser, selecting a row
 * lists that user's permitted employees in dgPermission, and the commands add or remove employee
 * codes for the selected user through clsSetPermission. The search result is fetched once by
 * BindDataGridUser(true), kept in Mession.SearchData, and rebound from there by
 * BindDataGridUser(false) on later postbacks. Two text boxes carry the selection across postbacks:
 * txtUserID holds the user ID from cell 2 of the chosen row, and txtRowth holds that row's index
 * on the current page. Handlers that change the search or the page clear both, and a successful
 * add or remove ends by rebinding both grids.
 */
using Framework.Class;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using iHRP_DORREZO.Include;
using System.Web.Configuration;
using Framework.Com;

public class MSYS_UserDataPermission : PageCom
{
    protected TextBox txtUserID;
    protected TextBox txtRowth;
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
    protected DataGrid dgUser;
    protected Label Label2;
    protected HtmlTable tblEmpPer;
    protected DataGrid dgPermission;
    protected Button cmdAddNew;
    protected Button cmdDelete;
    protected Button cmdSaveAndBin;
    protected TextBox txtEmpList;
    protected Literal ltlAlert;
    protected AjaxControlToolkit.CascadingDropDown ccdCompanyID;
    protected AjaxControlToolkit.CascadingDropDown ccdDeptID;
    protected AjaxControlToolkit.CascadingDropDown ccdSectionID;
    protected AjaxControlToolkit.CascadingDropDown ccdAreaID;
    protected AjaxControlToolkit.CascadingDropDown ccdJobTitle;
    protected AjaxControlToolkit.CascadingDropDown ccdJobLevel;
    protected AjaxControlToolkit.CascadingDropDown ccdStatus;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Both grids start empty on the first request; no search runs until btnSearch is clicked.
        if (!IsPostBack)
        {
            dgUser.DataSource = null;
            dgUser.DataBind();
            dgPermission.DataSource = null;
            dgPermission.DataBind();
        }
    }

    /// <summary>
    /// A blStatus of true queries the database and replaces the cached table; false only rebinds
    /// whatever Mession.SearchData already holds.
    /// </summary>
    private void BindDataGridUser(Boolean blStatus)
    {
        try
        {

            DataTable _dataTable;
            if (blStatus == true)
            {
                using (SqlCommand cmd = new SqlCommand("spfrmSYS_UserGroupAssign"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetData");
                    cmd.Parameters.AddWithValue("@EmployeeCode", txtEmployeeCode.Text);
                    cmd.Parameters.AddWithValue("@FullName", txtFullName.Text);
                    cmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                    cmd.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue);
                    cmd.Parameters.AddWithValue("@SectionID", cboSectionID.SelectedValue);
                    cmd.Parameters.AddWithValue("@JobTitleID", cboJobTitleID.SelectedValue);
                    cmd.Parameters.AddWithValue("@JobLevelID", cboJobLevelID.SelectedValue);
                    cmd.Parameters.AddWithValue("@EmployeeStatusID", cboStatus.SelectedValue);
                    _dataTable = Framework.Com.clsCommon.GetData(cmd);
                }
                
                // An extra Boolean column named Select is appended to the query result, and every
                // existing row gets its default of false; AcceptChanges then marks all rows
                // unchanged before the table is cached.
                DataColumn _dataColumn = new DataColumn();
                _dataColumn.DataType = System.Type.GetType("System.Boolean");
                _dataColumn.ColumnName = "Select";
                _dataColumn.DefaultValue = false;

                _dataTable.Columns.Add(_dataColumn); 

                _dataTable.AcceptChanges();   
            
                Framework.Com.Mession.SearchData =_dataTable;
            }
            _dataTable = Framework.Com.Mession.SearchData;
            dgUser.DataSource = _dataTable;
            dgUser.DataBind();
            // Rebinding recreates the grid items, so the flag image on the selected row is put
            // back here from txtRowth. The index is relative to the current page, matching
            // dgUser.Items, and a non-numeric value throws into the catch below.
            if (txtRowth.Text != "")
            {
                dgUser.Items[Convert.ToInt16(txtRowth.Text)].Cells[0].Text = "<img border=0 Alt='Select' src=../Images/flag-red.jpg>";
                Framework.Com.Mession.SearchUserID = dgUser.Items[Convert.ToInt16(txtRowth.Text)].Cells[2].Text;
                }
            

        }
        catch (Exception ex)
        {
            HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Err, ex.Message, true);
        }


    }

    protected void dgUser_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        txtUserID.Text = "";
        txtRowth.Text = "";
        dgPermission.DataSource = null;
        dgPermission.DataBind();
        BindDataGridUser(false);
        // The cached table is bound first so the grid has data, then the new page index is set and
        // the grid is bound again. The selection was cleared above because row indexes change with
        // the page.
        dgUser.CurrentPageIndex = e.NewPageIndex;
        dgUser.DataBind();
    }

    protected void dgUser_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        try
        {
            if (e.CommandName == "Select")
            {
                // Cell 2 of the clicked row holds the user ID; the row index is stored so later
                // rebinds can redraw the flag.
                e.Item.Cells[0].Text = "<img border=0 Alt='Edit this category' src=../Images/flag-red.jpg>";
                txtUserID.Text = e.Item.Cells[2].Text;
                txtRowth.Text = e.Item.ItemIndex.ToString();
                BinUserPermission();
            }

        }
        catch (Exception ex)
        {
            HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Err, ex.Message, true);
        }
    }


    private void BinUserPermission()
    {
        try
        {
            // Without a selected user nothing is bound, and dgPermission stays as it was.
            if (txtUserID.Text == "")
                return;
            dgPermission.DataSource = clsSetPermission.GetAllDataByUserID(txtUserID.Text);
            dgPermission.DataBind();

        } catch (Exception ex)
        {
            HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Err, ex.Message, true);
        }
        
    }

    /// <summary>
    /// Refresh only: it rebinds the user grid from the cache and reloads the selected user's
    /// permissions, and it does nothing when no user is selected.
    /// </summary>
    protected void cmdUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            if (txtUserID.Text == "")
                return;
            BindDataGridUser(false);
            BinUserPermission();

        }
        catch (Exception ex)
        {
            HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Err, ex.Message, true);
        }
    }

    protected void cmdDelete_Click(object sender, EventArgs e)
    {
        try
        {
            CheckBox _chkBoxControl = new CheckBox();
            string _bkID = "";
            // Cell 0 of each checked permission row is the employee ID removed for txtUserID. The
            // loop stops at the first failed removal: removals already done stay, and the grids
            // are not rebound.
            for (int N = 0; N < dgPermission.Items.Count; N++)
            {
                _chkBoxControl = (CheckBox)dgPermission.Items[N].FindControl("chkSelect");
                if (_chkBoxControl.Checked == true)
                {
                    string _Per;
                    _Per = "";
                    _Per = dgPermission.Items[N].Cells[0].Text.ToString().Trim();
                    if (!clsSetPermission.RemoveUserDataPermisstionByEmpID(txtUserID.Text, _Per))
                    {
                        HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Err, "Error: EmployeeID =" + _Per , true);
                        return;
                    }

                }
            }
            BindDataGridUser(false);
            BinUserPermission();
        } catch (Exception ex)
        {
            HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Err, ex.Message, true);
        }
        
    }

  

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        txtUserID.Text = "";
        txtRowth.Text = "";
        dgPermission.DataSource = null;
        dgPermission.DataBind();
        BindDataGridUser(true);
    }

    protected void btnReset_Click(object sender, EventArgs e)
    {
        // Reloads the page from scratch, which drops the filters and both selection text boxes.
        Response.Redirect("UserDataPermission.aspx");
    }

    /// <summary>
    /// Same refresh as cmdUpdate_Click; BinUserPermission itself skips binding when no user is
    /// selected.
    /// </summary>
    protected void cmdAddNew_Click(object sender, EventArgs e)
    {
        BindDataGridUser(false);
        BinUserPermission();
    }

    protected void cmdSaveAndBin_Click(object sender, EventArgs e)
    {
        try
        {
            string _empCodeList = txtEmpList.Text;

            // txtEmpList is a comma-separated list, and each piece is trimmed and inserted for the
            // selected user, so "E1, E2" adds E1 and then E2. Empty pieces, such as the one after
            // a trailing comma, are still passed on. The first failed insert stops the loop, and
            // earlier inserts are kept.
            string[] _arrEmpCode = _empCodeList.ToString().Split(Convert.ToChar(","));
            for (int i = 0; i < _arrEmpCode.Length; i++ )
            {
                string _EmpCode = _arrEmpCode.GetValue(i).ToString().Trim();
                if (!clsSetPermission.InsUserDataPermisstionByEmpID(txtUserID.Text, _EmpCode))
                {
                    HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Err, "Error: EmployeeID = " + _EmpCode, true);
                    return;
                }

            }
            BindDataGridUser(false);
            BinUserPermission();
        }
        catch (Exception ex)
        {
            HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Err, ex.Message, true);
        }
    
    }
    protected void dgUser_PageIndexChanged1(object source, DataGridPageChangedEventArgs e)
    {

    }
}
