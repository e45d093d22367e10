/*
 * Lists overall training-effectiveness records from spfrmTR_OverTrainEff by year, number, date,
 * description and line manager. Results appear in a paged, sortable grid whose rows open a popup
 * editor or the OverTrainEff.aspx detail page. The first request fills the line-manager list,
 * applies role rules and queries. The result is cached in Mession.SearchData, so paging and
 * sorting rebind without calling the database. Users in the User role are pinned to themselves as
 * line manager and cannot add, delete or edit. Delete calls the Delete activity once for each
 * checked row, then queries again.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Framework.Class;
using HRMCore.Com;
using Framework.Com;
using HRMCore.Class.HR;
using HRMCore.Include;
using Framework.Controls;

namespace HRMCore.ELNEBEX
{
    public class OverTrainEffManagement : PageCom
    {
        private GridSort cl = new GridSort();

        /// <summary>
        /// Cell 0 of each row holds the record id and cell colEmpID holds the employee id; colEdit
        /// is the column hidden from the User role.
        /// </summary>
        const int colEmpID = 1;
        const int colEdit = 8;

        protected PageLinks PageLinks;
        protected TableField_top TableField_top1;
        protected TextBox txtOverTrainEff_ID;
        protected TextBox txtYear;
        protected TextBox txtNo;
        protected TextBox txtDate;
        protected TextBox txtDescription;
        protected DropDownList cboLineManager;
        protected Label Label1;
        protected TableField_bottom TableField_bottom1;
        protected Label lblMessage;
        protected Button btnReset;
        protected Button btnSearch;
        protected Button btnAddNew;
        protected Button btnDelete;
        protected ColumnList ColumnList1;
        protected DataGrid dtgList;

        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }

        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                if (dtgList.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
            }
        }

        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // When the client function returns false, the click's postback is cancelled;
                // adding a record happens in the popup.
                btnAddNew.Attributes.Add("onclick", "return openPopupAddOverTrainEff();");

                txtYear.Text = DateTime.Today.Year.ToString();
                //* Load LM Code
                DataTable dtLM = clsDB.GetData("spfrmASS_Perfomance @Activity ='GetListLm'");
                // Items use EmployeeID as their value, so SelectedValue can be compared with
                // sEmpID below and sent as @EmployeeID.
                clsCommon.LoadDropDownListControl(cboLineManager, dtLM, "EmployeeID", "FullName", true);

                // Roles are checked only on the first request; on postbacks the disabled controls
                // and hidden column persist through view state. Administrator and Supervisor are
                // redirected, and Manager and any other role keep full access.
                switch (UserRoles)
                {
                    case (int)clsCommon.UserRoles.Administrator:
                    case (int)clsCommon.UserRoles.Supervisor:
                        Response.Redirect("../Default.aspx");
                        break;
                    case (int)clsCommon.UserRoles.User:
                        btnAddNew.Enabled = false;
                        btnDelete.Enabled = false;
                        dtgList.Columns[colEdit].Visible = false;
                        cboLineManager.SelectedValue = sEmpID;
                        cboLineManager.Enabled = false;
                        break;
                }
                bindDataGrid(true);
            }
        }

        /// <summary>
        /// Only the year is required here; the message is built from the Msg_04 template in the
        /// same way as the other search pages.
        /// </summary>
        private String doValidate()
        {
            string funcResult = "";

            if (txtYear.Text == "")
                funcResult += " Year;";

            if (funcResult != "")
                funcResult = clsUtil.GetMessage(clsSysParam.Msg.Msg_04).Replace("@text@", funcResult);
            return funcResult;
        }

        /// <summary>
        /// Clears all controls, restores the current year and puts the line-manager filter back on
        /// the item whose value is empty.
        /// </summary>
        protected void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            txtYear.Text = DateTime.Today.Year.ToString();
            cboLineManager.SelectedValue = "";
             if (blnIsAll) lblMessage.Text = "";
        }

        protected void bindDataGrid(bool bln)
        {
            try
            {
                string strEmpID = "";
                DataTable dt;
                // Managers send -1 as the current employee id; every other role sends its own id.
                // The stored procedure interprets @CurrEmployeeID.
                if (UserRoles == (int)clsCommon.UserRoles.Manager)
                    strEmpID = "-1";
                else
                    strEmpID = sEmpID;

                if (bln)
                {
                    using (SqlCommand myCmd = new SqlCommand("[spfrmTR_OverTrainEff]"))
                    {
                        myCmd.CommandType = CommandType.StoredProcedure;
                        myCmd.Parameters.AddWithValue("@Activity", "GetData");
                        myCmd.Parameters.AddWithValue("@Year", txtYear.Text);
                        myCmd.Parameters.AddWithValue("@No", txtNo.Text);
                        myCmd.Parameters.AddWithValue("@Description", txtDescription.Text);
                        myCmd.Parameters.AddWithValue("@Date", txtDate.Text);

                        // @EmployeeID is the line-manager filter chosen in the list, separate from
                        // @CurrEmployeeID, the signed-in employee.
                        myCmd.Parameters.AddWithValue("@EmployeeID", cboLineManager.SelectedValue);
                        myCmd.Parameters.AddWithValue("@CurrEmployeeID", strEmpID);
                        dt = clsCommon.GetData(myCmd);
                    }
                    Mession.SearchData = dt;
                    dtgList.CurrentPageIndex = 0;
                }
                dt = Mession.SearchData;
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;
                cl.DisplaySortedData(dt, dtgList, dtgList.Attributes["SortExpression"]);


                // Runs after every bind, because the links are rebuilt from each row's cell 0. For
                // example, a record id of 15 yields javascript:
                // ShowDialog('PopupAddOverTrainEff.aspx?OverTrainEff_ID=15'). Only rows on the
                // displayed page are in Items.
                const string strNavigateUrlPopup = "javascript: ShowDialog('PopupAddOverTrainEff.aspx?OverTrainEff_ID=@OverTrainEff_ID@')";
                HyperLink hl;
                for (int k = 0; k < dtgList.Items.Count; k++)
                {
                    hl = (HyperLink)dtgList.Items[k].FindControl("hlPopup");
                    hl.NavigateUrl = strNavigateUrlPopup.Replace("@OverTrainEff_ID@", dtgList.Items[k].Cells[0].Text.Trim());
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_00_Error, ex.Message, true);
            }
        }
        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
            bindDataGrid(true);
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            string strValidate = doValidate();
            if (strValidate != "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_00_Error, strValidate, true);
            }
            else
                bindDataGrid(true);
        }

        /// <summary>
        /// Walks the rows of the displayed page and deletes each checked one with its record and
        /// employee ids. If a delete throws, the loop stops and the error is shown; rows deleted
        /// before that stay deleted. With nothing checked, Msg_03 is shown and the grid is not
        /// reloaded.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                CheckBox chk = new CheckBox();
                string strErrorList = "";
                int k = 0, kCheck = 0;
                while (k < dtgList.Items.Count)
                {
                    chk = (CheckBox)dtgList.Items[k].FindControl("chkSelect");
                    if (chk.Checked == true)
                    {
                        kCheck++;
                        const string sFieldName_OverTrainEff_ID = "@OverTrainEff_ID";
                        string OverTrainEff_ID = dtgList.Items[k].Cells[0].Text.ToString().Trim();
                        string EmployeeID = dtgList.Items[k].Cells[colEmpID].Text.ToString().Trim();
                        using (SqlCommand myCmd = new SqlCommand("spfrmTR_OverTrainEff"))
                        {
                            myCmd.CommandType = CommandType.StoredProcedure;
                            myCmd.Parameters.AddWithValue("@Activity", "Delete");
                            myCmd.Parameters.AddWithValue(sFieldName_OverTrainEff_ID, OverTrainEff_ID);
                            myCmd.Parameters.AddWithValue("@EmployeeID", EmployeeID);
                            clsCommon.ExecuteNonQuery(myCmd);
                        }
                    }
                    k++;
                }
                if (kCheck == 0)
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_03, null, true);
                    return;
                }
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_02, null, false);

                // Requeries so the cached table and grid no longer contain the deleted rows.
                bindDataGrid(true);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_00_Error, ex.Message, true);
            }
        }

        /// <summary>
        /// A blank key returns at once. Otherwise sImpactFromDB calls the GetDataByID activity for
        /// this record; a non-empty result is treated as an error text and shown.
        /// </summary>
        private void doLoadDataEdit(String strKeyValue)
        {
            if (strKeyValue.Trim() == "") return;
            clsUtil.HideMsgBox(this);
            string sResult = clsUtil.sImpactFromDB("@OverTrainEff_ID", strKeyValue, "GetDataByID", this, "spfrmTR_OverTrainEff");
            if (sResult != "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_00_Error, sResult, true);
            }
        }


        /// <summary>
        /// Link opens the detail page: Mode=1 for the User role and Mode=2 for other roles allowed
        /// on this page. The ThreadAbortException raised by Response.Redirect is caught by the
        /// empty handler but re-raised automatically at the end of the catch, so the redirect still
        /// ends the request.
        /// </summary>
        protected void dtgList_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                string OverTrainEff_ID;
                string EmpID;
                if (e.CommandName == "Edit")
                {
                    OverTrainEff_ID = e.Item.Cells[0].Text.Trim();
                }
                if (e.CommandName == "Link")
                {
                    OverTrainEff_ID = e.Item.Cells[0].Text.Trim();
                    EmpID = e.Item.Cells[1].Text.Trim();

                    switch (UserRoles)
                    {
                        case (int)clsCommon.UserRoles.Administrator:
                        case (int)clsCommon.UserRoles.Supervisor:

                            Response.Redirect("../Default.aspx");
                            break;
                        case (int)clsCommon.UserRoles.User:

                            Response.Redirect("OverTrainEff.aspx?Mode=1&OverTrainEff_ID=" + OverTrainEff_ID + "&EmpID=" + EmpID);
                            break;
                        default:

                            Response.Redirect("OverTrainEff.aspx?Mode=2&OverTrainEff_ID=" + OverTrainEff_ID + "&EmpID=" + EmpID);
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
