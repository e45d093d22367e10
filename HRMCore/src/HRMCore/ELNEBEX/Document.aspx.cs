/*
 * Runs a page that searches, lists, edits and deletes document records and attaches files to them,
 * all through the spfrmLS_Document stored procedure. The operation is chosen either by an
 * @Activity value or by the mode string passed to clsDB. A search result is kept in
 * Mession.SearchData, and paging, sorting and file removal redraw the grid from that copy without
 * querying again. A record opens when the page is requested with a Value parameter, which the
 * grid's ID link supplies by redirecting back here. Uploaded files are named as the document ID,
 * an underscore and the original file name, and loading, deleting and removing build their paths
 * in that same form.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using AjaxPro;
using System.Web.UI.HtmlControls;
using Framework.Class;
using Framework.Com;
using HRMCore.Com;

namespace HRMCore.ELNEBEX
{
    public class Document : PageCom
    {
        #region - Controls -

        protected Framework.Controls.PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        /// <summary>
        /// Holds the key of the loaded document. When it is empty, a save is treated as a new
        /// record, and the upload prefix is then taken from the database's current maximum ID.
        /// </summary>
        protected TextBox txtDocumentID;
        protected TextBox txtDocumentCode;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected TextBox txtDocumentName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected DropDownList cboDocTypeID;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected DropDownList cboDocDomainID;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox txtBriefInfo;
        protected TextBox txtAuthor;
        protected FileUpload FileAttachUpload;
        protected Label lblFileAttach;
        protected HyperLink HyperLink1;
        protected Button btnRemove;
        protected TextBox txtLink;
        protected TextBox txtRemark;
        protected DropDownList cboSkillID;
        protected DropDownList cboCourseID;
        protected Label lblMessage;
        protected ValidationSummary valErrorSum;
        protected Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected CascadingDropDown ccd1;
        protected CascadingDropDown ccd2;
        protected CascadingDropDown ccd4;
        protected Button btnSearch;
        protected Button btnReset;
        protected Button btnSave;
        protected Button btnDelete;
        protected HRMCore.Include.ColumnList ColumnList1;
        protected DataGrid dtgList;

        #endregion
        #region - Page Event -

        protected void Page_Load(object sender, EventArgs e)
        {
            // A FileUpload posts its file only on a full postback, not on a partial one, which is
            // why the save button is registered below.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Document));//Ajax pro
            ScriptManager.GetCurrent(this.Page).RegisterPostBackControl(btnSave);//Enabled upload file on update panel

            if (!Page.IsPostBack)
            {
                // The grid's first fill uses the search branch, so the empty filter boxes are sent
                // to the procedure and the session copy is created before any paging or sorting
                // reads it.
                bindDataGrid(true);

                // The skill list must be filled before doLoadData assigns its SelectedValue.
                clsUtil.CreateDropDown(cboSkillID, "tblLS_Skill", "SkillID as ID, SkillName as Name", "", true);

                // Value is present when the grid's ID link redirects back to this page. When it is
                // missing, an empty key makes doLoadData return at once.
                string strKeyValue = Request.Params["Value"] == null ? "" : Request.Params["Value"].ToString();

                doLoadData(strKeyValue);
            }
        }
        #endregion
        
        #region - Private Voids & Functions -

        private System.Collections.ArrayList arrSelected = new System.Collections.ArrayList();
        /// <summary>
        /// Shared by the binding, header and sort handlers to apply and show the sort stored in
        /// dtgList's SortExpression attribute.
        /// </summary>
        private GridSort cl = new GridSort();
        private void bindDataGridAll(bool bln)
        {
            try
            {
                DataTable dt = new DataTable();

                if (bln) // For Search
                {
                    using (SqlCommand cmd = new SqlCommand("[spfrmLS_Document]"))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;

                        cmd.Parameters.AddWithValue("@Activity", "GetData");

                        dt = clsCommon.GetData(cmd);
                    } 

                    // Every later call with false reads this copy, so the grid shows the last
                    // search until a new one runs.
                    Mession.SearchData = dt;   // Set Session   
                    // A new result starts at page 0, so a page index left over from a longer
                    // result cannot point past the end.
                    this.dtgList.CurrentPageIndex = 0;
                }

                dt = Mession.SearchData; // Get Session                

                // The page size and total count come from the ColumnList1 user control, and this
                // runs on every call, so a change there takes effect without a new query.
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;

                this.cl.DisplaySortedData(dt, dtgList, this.dtgList.Attributes["SortExpression"]);

            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrorAlert, ex.Message, true);
            }
        }
        /// <summary>
        /// With true, runs the search using every filter box and stores the result in the session;
        /// with false, only redisplays the stored result under the current page and sort. Any
        /// exception is shown in a message box rather than thrown.
        /// </summary>
        private void bindDataGrid(bool bln)
        {
            try
            {
                DataTable dt = new DataTable();

                if (bln) // For Search
                {
                    using (SqlCommand cmd = new SqlCommand("[spfrmLS_Document]"))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;

                        cmd.Parameters.AddWithValue("@Activity", "GetData");
                        // The ID, code and text filters are trimmed, while the two dropdown values
                        // are sent as they are; how empty values match is decided by the
                        // procedure.
                        cmd.Parameters.AddWithValue("@DocumentID", txtDocumentID.Text.Trim());
                        cmd.Parameters.AddWithValue("@DocumentCode", txtDocumentCode.Text.Trim());
                        cmd.Parameters.AddWithValue("@DocumentName", txtDocumentName.Text.Trim());
                        cmd.Parameters.AddWithValue("@DocTypeID", cboDocTypeID.SelectedValue);
                        cmd.Parameters.AddWithValue("@DocDomainID", cboDocDomainID.SelectedValue);
                        cmd.Parameters.AddWithValue("@BriefInfo", txtBriefInfo.Text.Trim());
                        cmd.Parameters.AddWithValue("@Author", txtAuthor.Text.Trim());
                        cmd.Parameters.AddWithValue("@Link", txtLink.Text.Trim());

                        dt = clsCommon.GetData(cmd);
                    }

                    Mession.SearchData = dt;   // Set Session   
                    this.dtgList.CurrentPageIndex = 0;
                }

                dt = Mession.SearchData; // Get Session                

                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dt.Rows.Count;

                this.cl.DisplaySortedData(dt, dtgList, this.dtgList.Attributes["SortExpression"]);

            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrorAlert, ex.Message, true);
            }
        }

        private string doValidate()
        {
            string strErrField = "";            

            if (strErrField != "")
                strErrField = clsUtil.GetMessage(clsSysParam.Msg.NoteFill).Replace("@text@", strErrField);

            return strErrField;
        }

        /// <summary>
        /// Clears all inputs and the three cascading selections, hides the attachment controls and
        /// shows the unfiltered list. The save path passes false, so lblMessage keeps its text.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            // The type, domain and course lists are cleared through their cascading extenders
            // rather than through the lists themselves.
            this.ccd1.SelectedValue = "";
            this.ccd2.SelectedValue = "";
            this.ccd4.SelectedValue = "";
            lblFileAttach.Text = "";
            txtDocumentID.Text = "";
            HyperLink1.Visible = false;
            btnRemove.Visible = false;
            bindDataGridAll(true);

            if (blnIsAll) lblMessage.Text = "";
        }

        private void doLoadData(string strKeyValue)
        {
            // An empty or blank key leaves the form as it is.
            if (strKeyValue.Trim() == "") return;

            clsUtil.HideMsgBox(this);
            // If this call returns a message, the error is shown and the record is not read.
            string strMsg = clsUtil.sImpactFromDB("@DocumentID", strKeyValue, "GetDataByID", this, "spfrmLS_Document");
            if (strMsg != "") clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrorAlert, strMsg, true);

            if (strMsg != "") return;

            DataTable dt = new DataTable();
            using (SqlCommand cmd = new SqlCommand("[spfrmLS_Document]"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetDataByID");
                cmd.Parameters.AddWithValue("@DocumentID", strKeyValue);
                dt = clsCommon.GetData(cmd);
            }

            if (dt == null) return;
            if (dt.Rows.Count <= 0) return;

            // Type, domain and course are selected through their cascading extenders, while skill
            // is set on the list directly because it is filled on the server in Page_Load.
            this.ccd1.SelectedValue = dt.Rows[0]["DocTypeID"].ToString();
            this.ccd2.SelectedValue = dt.Rows[0]["DocDomainID"].ToString();
            this.cboSkillID.SelectedValue = dt.Rows[0]["SkillID"].ToString();
            this.ccd4.SelectedValue = dt.Rows[0]["CourseID"].ToString();

            // The link is shown only when lblFileAttach already holds text at this point. For
            // example, DocumentID 12 with FileAttach a.pdf gives ../Upload/12_a.pdf.
            if (lblFileAttach.Text != "")
            {
                HyperLink1.Text = lblFileAttach.Text;                
                HyperLink1.NavigateUrl = "../Upload/" + dt.Rows[0]["DocumentID"].ToString() + "_" + dt.Rows[0]["FileAttach"].ToString();
                HyperLink1.Visible = true;
                btnRemove.Visible = true;
            }
            else
            {
                HyperLink1.Visible = false;
                btnRemove.Visible = false;
            }
           
        }

        #endregion

        #region - Events -
        /// <summary>
        /// Hides any open message before running a new filtered search.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            bindDataGrid(true);
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string lblErrMsg = string.Empty;
             
            string strFilePath = "";

            if (FileAttachUpload.HasFile)//Check Uploaded
            {
                // Trailing dots and spaces are trimmed before the extension is taken, and the
                // result is lowercased. For example, "Report.ASPX. " gives ".aspx", which matches
                // the list.
                string strExt = Path.GetExtension(FileAttachUpload.FileName.TrimEnd('.', ' ')).ToLowerInvariant();
                string[] arrBlockedExt = { ".exe", ".aspx", ".asp", ".asa", ".asax", ".ascx", ".ashx", ".asmx", ".axd", ".cer", ".config", ".cshtml", ".vbhtml", ".master", ".rem", ".soap", ".svc", ".shtml", ".stm", ".php" };
                if (Array.IndexOf(arrBlockedExt, strExt) < 0)//Check Condition save file
                {
                    string strpt= "";
                    // An existing record uses its own ID as the prefix. A new one predicts its ID
                    // as the maximum plus one, so a maximum of 41 gives "42_". If no row comes
                    // back, the file is saved with no prefix.
                    if (txtDocumentID.Text != "") strpt = txtDocumentID.Text + "_"; else
                    using (SqlCommand cmd = new SqlCommand("[spfrmLS_Document]"))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Activity", "GetMaxID");
                        DataTable dta = clsCommon.GetData(cmd);
                        if (dta.Rows.Count > 0)
                        {
                            strpt = (Convert.ToInt32(dta.Rows[0][0].ToString()) + 1) + "_";
                        }
                    } 
                    strFilePath = Server.MapPath(clsCommon.GetMyApplicationPath() + "/Upload/" + strpt + FileAttachUpload.FileName);
                    // Without a new upload this label keeps its earlier value, so saving a record
                    // again keeps its current attachment name.
                    lblFileAttach.Text = FileAttachUpload.FileName;

                    FileAttachUpload.PostedFile.SaveAs(strFilePath);//SAVE
                }
                else
                {
                    lblErrMsg = "Do not Attach File .exe,";
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrorAlert, lblErrMsg, true);
                    return;
                }
            }

            lblErrMsg = clsDB.sImpactDB(Page, "Save", "spfrmLS_Document", "@FileAttach", lblFileAttach.Text, "");
            if (lblErrMsg == "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Saved, "", false);
                // Passing false keeps lblMessage. The reset also reloads the full list, so the
                // saved record shows up there.
                doReset(false);
            }
            else
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrorAlert, lblErrMsg, true);
        }

        /// <summary>
        /// Deletes each checked grid row. The first cell holds the document ID and the third holds
        /// the file name, so the path is rebuilt in the same ID_name form used on upload.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                CheckBox chkSelect = new CheckBox();

                string strErrMsg = "";
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    chkSelect = ((CheckBox)dtgList.Items[i].FindControl("chkSelect"));

                    if (chkSelect.Checked)
                    {
                        string strKeyName = "@DocumentID";
                        string strKeyValue = dtgList.Items[i].Cells[0].Text.ToString().Trim();
                        string strFilePath = "";                        

                        strFilePath = Server.MapPath(clsCommon.GetMyApplicationPath() + "/Upload/" + dtgList.Items[i].Cells[0].Text.ToString()+"_"+dtgList.Items[i].Cells[2].Text.ToString());
                        // File.Delete does not throw when the file does not exist, so rows without
                        // an attachment go through.
                        File.Delete(strFilePath);

                        strErrMsg = clsDB.sImpactDB("delete", "spfrmLS_Document", strKeyName, strKeyValue, base.PageUserID);
                        // The loop stops at the first failed delete. Rows deleted before it stay
                        // deleted, and the grid is not requeried.
                        if (strErrMsg != "")
                        {
                            clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrorAlert, strErrMsg, true);
                            return;
                        }
                    }
                }

                // A fresh query replaces the session copy, so the deleted rows leave the list.
                bindDataGrid(true);
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrorAlert, "Delete Successfull.", true);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrorAlert, ex.Message, true);
            }


        }
        protected void btnRemove_Click(object sender, EventArgs e)
        {
            // The file path comes from the link's URL, which doLoadData built in the ID_name form.
            File.Delete(Server.MapPath(HyperLink1.NavigateUrl));
            // Saves the record again with an empty @FileAttach so that it no longer names the
            // deleted file.
            string lblErrMsg = clsDB.sImpactDB(Page, "Save", "spfrmLS_Document", "@FileAttach", "", "");
            HyperLink1.Text = "";                       
            lblFileAttach.Text = "";
            HyperLink1.Visible = false;
            btnRemove.Visible = false;
            
            
            // Redraws from the session copy without querying, so the list may still show the old
            // attachment name until the next search.
            bindDataGrid(false);
        }

        #endregion

        #region - GridView -
        protected void dtgList_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "LinkDocumentID")
                {
                    // The first cell holds the DocumentID. Redirecting with it as Value makes
                    // Page_Load open that record.
                    string strKeyValue = e.Item.Cells[0].Text.Trim();

                    Response.Redirect("Document.aspx?Value=" + strKeyValue);
                }
                else if (e.CommandName == "LinkSite")
                {
                }
            }
            catch
            {
            }
        }

        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Only the page index changes; the rows come from the session copy.
            dtgList.CurrentPageIndex = e.NewPageIndex;
            this.bindDataGrid(false);
        }

        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                // Sort images are drawn only in the header row, and only after a sort has been
                // chosen.
                if (dtgList.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
            }
        }

        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // The new sort expression is kept on the grid's attributes, where the binding and
            // header handlers read it.
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            this.bindDataGrid(false);
        }
        #endregion


    }
}
