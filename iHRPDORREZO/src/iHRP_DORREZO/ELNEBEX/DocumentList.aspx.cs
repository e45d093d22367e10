/*
 * Searches documents through the spfrmLS_Document procedure and lists them in grdList, where each
 * row can be ticked or followed to its web link. bindDataGrid runs the search from the current
 * filter fields and is called on first load, on search, on reset and on paging. The mail button
 * collects the names of ticked documents into the subject of a mailto redirect. The LinkSite row
 * command redirects to the document's link.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using HRMCore.Class;
using Framework.Com;
using Framework.Controls;
using System.Data.SqlClient;
using Framework.Class;
using AjaxPro;

namespace iHRP_DORREZO.ELNEBEX
{
    public class DocumentList : PageComNotPer
    {
        protected PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected TextBox txtDocumentID;
        protected TextBox txtDocumentName;
        protected TextBox txtDocumentCode;
        protected DropDownList cboDocDomainID;
        protected TextBox txtBriefInfo;
        protected DropDownList cboDocTypeID;
        protected TextBox txtAuthor;
        protected TextBox txtLink;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected AjaxControlToolkit.CascadingDropDown ccd1;
        protected AjaxControlToolkit.CascadingDropDown ccd2;
        protected Label lblMessage;
        protected Button btnReset;
        protected Button btnSearch;
        protected Button btnMailTo;
        protected DataGrid grdList;

        protected void Page_Load(object sender, EventArgs e)
        {
            // GetCurrent needs a ScriptManager on the page, or it returns null and the next line
            // throws. Registering btnMailTo makes its click a full postback rather than an
            // asynchronous one.
            Utility.RegisterTypeForAjax(typeof(DocumentList));
            ScriptManager.GetCurrent(this).RegisterPostBackControl(btnMailTo);
            if (!this.Page.IsPostBack)
            {
                string strLink = Request.Params["Value"] == null ? "" : Request.Params["Value"].ToString();
                bindDataGrid();
            }
        }

        [AjaxPro.AjaxMethod]
        private void bindDataGrid()
        {
            try
            {
                // Every filter is passed trimmed, even when it is empty; how empty values are
                // treated is decided by the procedure.
                using (SqlCommand myCMD = new SqlCommand("[spfrmLS_Document]"))
                {
                    myCMD.CommandType = CommandType.StoredProcedure;
                    myCMD.Parameters.AddWithValue("@Activity", "GetData");
                    myCMD.Parameters.AddWithValue("@DocumentID", txtDocumentID.Text.Trim());
                    myCMD.Parameters.AddWithValue("@DocumentCode", txtDocumentCode.Text.Trim());
                    myCMD.Parameters.AddWithValue("@DocumentName", txtDocumentName.Text.Trim());
                    myCMD.Parameters.AddWithValue("@DocTypeID", cboDocTypeID.SelectedValue);
                    myCMD.Parameters.AddWithValue("@DocDomainID", cboDocDomainID.SelectedValue);                    
                    myCMD.Parameters.AddWithValue("@BriefInfo", txtBriefInfo.Text.Trim());
                    myCMD.Parameters.AddWithValue("@Author", txtAuthor.Text.Trim());
                    myCMD.Parameters.AddWithValue("@Link", txtLink.Text.Trim());

                    DataTable dtbTemp = clsCommon.GetData(myCMD);
                    // A Boolean Select column is appended with false in every existing row, and
                    // AcceptChanges leaves all rows unchanged before binding.
                    DataColumn dtcTemp = new DataColumn();
                    dtcTemp.DataType = System.Type.GetType("System.Boolean");
                    dtcTemp.ColumnName = "Select";
                    dtcTemp.DefaultValue = false;


                    dtbTemp.Columns.Add(dtcTemp);

                    dtbTemp.AcceptChanges();

                    grdList.DataSource = dtbTemp;
                    grdList.DataBind();
                }
            }
            catch (Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Err, ex.Message, true);
            }
        }
        private void doReset(bool blnIsAll)
        {
            // After clsCommon.ClearControlValue runs on the page, both cascading extenders'
            // selections are emptied and the grid is rebound from the filter fields as they now
            // stand. blnIsAll decides whether lblMessage is also cleared; the only caller passes
            // true.
            clsCommon.ClearControlValue(this);
            ccd1.SelectedValue = "";
            ccd2.SelectedValue = "";
            bindDataGrid();
            if (blnIsAll) lblMessage.Text = "";
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Any message box left from an earlier error is hidden before the new search, which
            // may show its own.
            HRMCore.Com.clsUtil.HideMsgBox(this);
            bindDataGrid();
        }
        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }

        protected void btnMailTo_Click(object sender, EventArgs e)
        {
            try
            {
                CheckBox _chkBoxControl = new CheckBox();
                string _emailAddr = "address_here";
                string _EmailSubject = "";
                // Each ticked row's document ID comes from cell 1 and is looked up with the
                // GetDataByID activity; a name that is found is URL-escaped and followed by a
                // comma. For example, two ticked documents named "A B" and "C" give the subject
                // "A%20B,C,". IDs that return no row add nothing.
                for (int N = 0; N < grdList.Items.Count; N++)
                {
                    _chkBoxControl = (CheckBox)grdList.Items[N].FindControl("chkSelect");
                    if (_chkBoxControl.Checked == true)
                    {
                        string _DocID;
                        _DocID = grdList.Items[N].Cells[1].Text.ToString().Trim();
                        using (SqlCommand myComm = new SqlCommand("[spfrmLS_Document]"))
                        {
                            myComm.CommandType = CommandType.StoredProcedure;
                            myComm.Parameters.AddWithValue("@Activity", "GetDataByID");
                            myComm.Parameters.AddWithValue("@DocumentID", _DocID);
                            DataTable _tableList = clsCommon.GetData(myComm);
                            if (_tableList.Rows.Count > 0)
                            {
                                _EmailSubject = _EmailSubject + Uri.EscapeDataString(_tableList.Rows[0]["DocumentName"].ToString()) + ",";
                            }
                        }


                    }
                }
                // The collected subject goes into a mailto URL with a fixed body, and the browser
                // is redirected to it.
                Response.Redirect("mailto:" + _emailAddr + "?subject=" + _EmailSubject + "&body=Message here");
                bindDataGrid();
            }
            catch (Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Err, ex.Message, true);
            }
        }

        protected void grdList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The grid is rebound from a fresh query, then moved to the new page and bound again
            // so that page is shown.
            bindDataGrid();
            grdList.CurrentPageIndex = e.NewPageIndex;
            grdList.DataBind();
        }

        ArrayList arrSelected = new ArrayList();

        protected void grdList_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "LinkSite")
                {
                    string _site = e.Item.Cells[8].Text.Trim();
                    if (!_site.StartsWith("http://") && !_site.StartsWith("https://"))
                        _site = "http://" + _site;
                    Response.Redirect(_site);
                }
            }
            catch
            {
            }
        }


    }
}
