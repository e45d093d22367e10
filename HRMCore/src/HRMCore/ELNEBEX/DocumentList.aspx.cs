/*
 * Searches documents through the [spfrmLS_Document] stored procedure, shows the matches in a
 * sortable, paged grid, and turns the names of checked rows into a mailto link. Only a search runs
 * the query. It stores the table in Mession.SearchData, and paging, sorting and the mail button
 * rebind from that stored table. The sort expression is carried between postbacks in the grid's
 * SortExpression attribute: the sort handler writes it, and binding and header rendering read it.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using HRMCore.Com;
using Framework.Com;
using Framework.Class;
using Framework.Controls;

namespace HRMCore.ELNEBEX
{
    public partial class DocumentList : PageCom
    {
        private ArrayList arrSelected = new ArrayList();
        private GridSort cl = new GridSort();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered for full postback so that the script block written by btnMailTo_Click
            // reaches the browser instead of arriving inside a partial update.
            ScriptManager.GetCurrent(this).RegisterPostBackControl(btnMailTo);
            if (!Page.IsPostBack)
            {
                string strID = Request.Params["Value"] == null ? "" : Request.Params["Value"].ToString();
                bindDataGrid(true);
            }
        }
        #region Procedure
        /// <summary>
        /// With bln true, the trimmed filters are sent, the result replaces Mession.SearchData and
        /// paging restarts at page 0. With false, only the stored table is rebound, so a search
        /// must have run first. ColumnList1 supplies the page size and receives the total row
        /// count.
        /// </summary>
        private void bindDataGrid(bool bln)
        {
            try
            {

                if (bln)
                {
                    DataTable dt;
                    using (SqlCommand cmd = new SqlCommand("[spfrmLS_Document]"))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Activity", "GetData");
                        cmd.Parameters.AddWithValue("@DocumentID", txtDocumentID.Text.Trim());
                        cmd.Parameters.AddWithValue("@DocumentCode", txtDocumentCode.Text.Trim());
                        cmd.Parameters.AddWithValue("@DocumentName", txtDocumentName.Text.Trim());
                        cmd.Parameters.AddWithValue("@DocTypeID", cboDocTypeID.SelectedValue);
                        cmd.Parameters.AddWithValue("@DocDomainID", cboDocDomainID.SelectedValue);
                        cmd.Parameters.AddWithValue("@BriefInfo", txtBriefInfo.Text.Trim());
                        cmd.Parameters.AddWithValue("@Author", txtAuthor.Text.Trim());
                        cmd.Parameters.AddWithValue("@Link", txtLink.Text.Trim());
                        dt = Framework.Com.clsCommon.GetData(cmd);
                    }
                    Mession.SearchData = dt;
                    // Going back to page 0 keeps a smaller new result from leaving the grid on a
                    // page index past its last page.
                    dtgList.CurrentPageIndex = 0;
                }
                DataTable dt1 = Mession.SearchData;
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt1.Rows.Count;
                cl.DisplaySortedData(dt1, dtgList, dtgList.Attributes["SortExpression"]);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }

        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            ccd1.SelectedValue = "";
            ccd2.SelectedValue = "";
            DataTable dt = new DataTable();
            dtgList.DataSource = dt;
            dtgList.CurrentPageIndex = 0;
            dtgList.DataBind();
            if (blnIsAll) lblMessage.Text = "";
        }
        #endregion
        #region Event Controls Changed

        #endregion
        #region Event Controls Click
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            bindDataGrid(true);
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }

        /// <summary>
        /// For each checked row, the ID in cell 0 is looked up with GetDataByID and its
        /// DocumentName plus a comma is appended. Rows whose lookup returns nothing add nothing.
        /// The joined names become the mailto subject, so checking documents named A and B gives
        /// the subject A,B, with its trailing comma.
        /// </summary>
        protected void btnMailTo_Click(object sender, EventArgs e)
        {
            try
            {
                CheckBox chkTMP = new CheckBox();
                string address = "address_here";
                string to = "";
                string sDocID;
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    // Items holds only data rows, so header and footer rows never reach this cast.
                    chkTMP = (CheckBox)dtgList.Items[i].FindControl("chkSelect");
                    if (chkTMP.Checked)
                    {
                        sDocID = dtgList.Items[i].Cells[0].Text.ToString().Trim();
                        DataTable dt;
                        using (SqlCommand cmd = new SqlCommand("[spfrmLS_Document]"))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@Activity", "GetDataByID");
                            cmd.Parameters.AddWithValue("@DocumentID", sDocID);
                            dt = Framework.Com.clsCommon.GetData(cmd);
                        }
                        if (dt.Rows.Count > 0)
                        {
                            to += dt.Rows[0]["DocumentName"].ToString() + ",";
                        }
                    }
                }
                string ToCC = "mailto:" + address + "?subject=" + to + "&body=Message here";
                Response.Write("<script language='javascript'>window.open('" + ToCC + "','','menubar=yes,resizable=yes,toolbars=yes');</script>");
                bindDataGrid(false);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }
        #endregion
        #region Event DataGrids

        protected void dtgList_ItemCommand(object source, DataGridCommandEventArgs e)
        {
        }
        /// <summary>
        /// The stored result is rebound, so the rows are those of the last search even if the
        /// filter boxes have changed since.
        /// </summary>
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

        /// <summary>
        /// The new expression is kept in the grid's attributes for later binds and applied to the
        /// stored table without a new query.
        /// </summary>
        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        }
        #endregion

    }

}
