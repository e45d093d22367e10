/*
 * Lists provider evaluations that match a code, a name and a mark range, with paging, column
 * sorting, multi-row delete and links to the view and add pages. A fresh search runs the stored
 * procedure and caches the resulting table in Mession.SearchData. Paging and sort events rebind
 * from that cache without querying again, so the grid keeps showing the last searched result. The
 * current sort expression is kept in the grid's Attributes: the sort handler writes it, and both
 * the header-row handler and the binding step read it. Search, reset and delete all finish by
 * rebinding with a new query.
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

using Framework.Class;
using Framework.Com;
using System.Data.SqlClient;
using Framework.Class;
using HRMCore.Com;

using HRMCore.Class.LS;
using HRMCore.Class.TR;
using Framework.Controls;

namespace HRMCore.ELNEBEX
{  
    public partial class ProviderEvaluationManagement : Framework.Class.PageCom
    {
        private GridSort cl = new GridSort();
        /// <summary>
        /// Paging Changeing Event Handler
        /// </summary>
        
        protected void dtgList_PageIndexChanged(object source,
           System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // Only the page index changes here; passing false rebinds from the cached search
            // table, so the query is not run again for each page.
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }

        /// <summary>
        /// Item Databounding event hanlder
        /// </summary>
        protected void dtgList_ItemDataBound(Object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                // Sort images are added to the header row only when the stored sort expression is
                // not the empty string.
                if (dtgList.Attributes["SortExpression"] != String.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
            }
                
        }

        /// <summary>
        /// Grid Header Clicking event handler
        /// </summary>
        protected void dtgList_SortCommand(Object source, DataGridSortCommandEventArgs e)
        {
            // The expression is stored on the grid's Attributes, so the header binding and later
            // paging rebinds use the same sort.
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        }

        /// <summary>
        /// Loads the Page
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The first request runs an initial search with the still-empty criteria; on
                // postbacks the event handlers do the rebinding.
                bindDataGrid(true);
            }
        }

        /// <summary>
        /// Binds the Data Grid with data and Do sorting when Sorting Event Happened
        /// </summary>
        protected void bindDataGrid(Boolean bln)
        {
            try
            {
                DataTable dt;

                // When true, the query runs and replaces the cache; when false, Mession.SearchData
                // is reused as it stands.
                if (bln)
                {
                    // Query 
                    using (SqlCommand cmd = new SqlCommand("[spfrmLS_Provider]"))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Activity", "GetDataProviderEval");
                        cmd.Parameters.AddWithValue("@ProviderCode", txtProviderCode.Text);
                        cmd.Parameters.AddWithValue("@ProviderName", txtProviderName.Text);
                        // An empty mark bound is sent as "0", so a blank From and To reach the
                        // procedure as 0 and 0.
                        cmd.Parameters.AddWithValue("@MarkFrom", txtMarkFrom.Text == "" ? "0" : txtMarkFrom.Text);
                        cmd.Parameters.AddWithValue("@MarkTo", txtMarkTo.Text == "" ? "0" : txtMarkTo.Text);
                        dt = clsCommon.GetData(cmd);
                    }

                    // Session data
                    Mession.SearchData = dt;
                    // A new result set starts at the first page, because the old index may be
                    // beyond the new page count.
                    dtgList.CurrentPageIndex = 0;
                }

                //Page process
                dt = Mession.SearchData;
                // The page size comes from the column list control, and its total row count is
                // updated before the grid is bound.
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;
                cl.DisplaySortedData(dt, dtgList, dtgList.Attributes["SortExpression"]);
            }
            catch (Exception ex)
            {
                // Any failure while querying or binding is shown in a message box instead of being
                // thrown further.
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Failed, ex.Message, true);
            }
        }

        #region Event
        /// <summary>
        /// Clears every input on the page; the message label is cleared only when blnIsAll is true.
        /// </summary>
        protected void doReset(Boolean blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            if (blnIsAll)
                lblMessage.Text = "";
        }
        /// <summary>
        /// Resets the search criteria and reloads the list
        /// </summary>
        protected void btnReset_Click(Object sender, EventArgs e)
        {
            doReset(true);
            // After clearing, a new query runs with the emptied criteria and marks of 0.
            bindDataGrid(true);
        }

        /// <summary>
        /// Search Page
        /// </summary>
        protected void btnSearch_Click(Object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            bindDataGrid(true);
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {

            try
            {
                CheckBox chk = new CheckBox();
                string strOut = "";
                int intSel = 0;
                string strFieldID;
                string strValueID;
                // Items holds only the rows of the current grid page, so only checked rows on that
                // page are deleted; cell 1 holds the provider ID passed to DeleteProEval.
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    chk = (CheckBox)dtgList.Items[i].FindControl("chkSelect");
                    if (chk.Checked)
                    {
                        intSel = intSel + 1;
                        strFieldID = "@ProviderID";
                        strValueID = dtgList.Items[i].Cells[1].Text;
                        strOut = clsDB.sImpactDB("DeleteProEval", "spfrmLS_Provider", strFieldID, strValueID, base.PageUserID);
                        // A non-empty return is an error text. The loop stops at the first one,
                        // and rows deleted earlier in the loop stay deleted.
                        if (strOut != "")
                        {
                            clsUtil.ShowMsgBox(this, clsSysParam.Msg.Failed, strOut, true);
                            return;
                        }
                    }
                }
                // If no row was checked, nothing was deleted, so the user is asked to choose one
                // and the grid is not rebound.
                if (intSel == 0)
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.ChooseItemToDelete, "", true);
                    return;
                }
                // Querying again instead of using the cache removes the deleted rows from the
                // list.
                bindDataGrid(true);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Failed, ex.Message, true);
            }

        }
        #endregion

        protected void dtgList_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                // Only the "Link" command opens the view page, with the cell 1 value as ProviderID
                // in the query string; other commands do nothing.
                if (e.CommandName == "Link")
                {
                    string strUserID = e.Item.Cells[1].Text.Trim();
                    Response.Redirect("ProviderEvaluationView.aspx?ProviderID=" + strUserID);
                }
            }
            catch (Exception)
            {
            }
       
        }

        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            Response.Redirect("ProviderEvaluation.aspx");
        }
    }
}
