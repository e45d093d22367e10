/*
 * Builds a generic entry form and list for the table chosen by the ID query parameter, driven by
 * the field definitions that clsMasterList.getTableField returns. Page_Load rebuilds one labelled
 * row per definition inside phControls on every request. The same definitions then drive loading,
 * validating, saving, updating, searching and resetting those controls, which are found again by a
 * prefix plus FieldName: "txt" for TextBox fields and "cbo" for DropDown and DropDownTrueFalse
 * fields. A Value query parameter loads one record into the form, and saving inserts when the key
 * box is empty and updates otherwise. The grid's checked rows are collected into strSelected
 * during load and feed the delete.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using HRMCore.Class;
using HRMCore.Com;
using HRMCore.Class.LS;
using ComponentArt.Web.UI;
using AjaxPro;

namespace iHRP_DORREZO.SELNERIO
{
    public partial class MasterList : Framework.Class.PageComNotPer
    {
        /// <summary>
        /// Page Load Event>
        /// </summary>
        private string strSelected = "";
        /// <summary>
        /// Runs on every request, postbacks included, and rebuilds the dynamic form each time; any
        /// exception raised along the way is shown in lblErr instead of propagating.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Registers the page type with AjaxPro so that methods marked [AjaxMethod] can be
            // called from the browser.
            Utility.RegisterTypeForAjax(typeof(MasterList));
            try
            {
                // Clears the previous message; later steps and the click handlers write their
                // errors into lblErr.
                lblErr.Text = "";
                // A missing ID becomes "", and that value is passed unchanged to every
                // clsMasterList call.
                string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();

                // kiem tra form nhap lieu da duoc tao hay chua
                // => de load lai form neu can ...
                bool isReady = clsMasterList.checkIsReady(strTableID);

                // tao form nhap lieu
                if (isReady == false)
                    clsMasterList.generateTableField(strTableID);

                // The form has to exist before postback events fire, because every handler reads
                // values through phControls.FindControl, and the null checks there would otherwise
                // silently skip each field.
                createFormTable(strTableID);

                // Value carries the key of the row to edit; grdList_ItemCommand builds it into the
                // URL it redirects to.
                string strValue = Request.Params["Value"] == null ? "" : Request.Params["Value"].ToString();

                // With no Value this is called with "" and returns at once.
                setDataToForm(strValue);

                // The handlers are attached again on each request because event subscriptions are
                // not kept between requests.
                grdList.ItemCommand += new Grid.ItemCommandEventHandler(grdList_ItemCommand);
                grdList.NeedRebind += new Grid.NeedRebindEventHandler(grdList_NeedRebind);
                grdList.NeedDataSource += new Grid.NeedDataSourceEventHandler(grdList_NeedDataSource);
                grdList.PageIndexChanged += new Grid.PageIndexChangedEventHandler(grdList_PageIndexChanged);
                grdList.SortCommand += new Grid.SortCommandEventHandler(grdList_SortCommand);

                // The grid is bound here only on the first load; on postbacks it is rebound by
                // NeedDataSource or by the save, update, delete and search methods.
                if (IsPostBack == false)
                {
                    clsMasterList.bindDataGrid(ref grdList, strTableID);
                }


                //// thiết lập quyền
                Button cmdSave = (Button)Master.FindControl("CPH").FindControl("cmdSave");
                // Each button is looked up inside the master's CPH placeholder, and any that is
                // not found comes back null and is skipped below.
                Button btnSave = (Button)Master.FindControl("CPH").FindControl("btnSave");
                Button cmdEdit = (Button)Master.FindControl("CPH").FindControl("cmdEdit");
                Button btnEdit = (Button)Master.FindControl("CPH").FindControl("btnEdit");
                Button cmdUpdate = (Button)Master.FindControl("CPH").FindControl("cmdUpdate");
                Button btnUpdate = (Button)Master.FindControl("CPH").FindControl("btnUpdate");
                // The save, edit and update buttons follow PageEditAccess; without edit access,
                // every one of them that exists is disabled.
                if (cmdSave != null)
                {
                    if (PageEditAccess)
                    {
                        cmdSave.Enabled = true;
                    }
                    else
                    {
                        cmdSave.Enabled = false;
                    }
                }
                if (btnSave != null)
                {
                    if (PageEditAccess)
                    {
                        btnSave.Enabled = true;
                    }
                    else
                    {
                        btnSave.Enabled = false;
                    }
                }
                if (cmdEdit != null)
                {
                    if (PageEditAccess)
                    {
                        cmdEdit.Enabled = true;
                    }
                    else
                    {
                        cmdEdit.Enabled = false;
                    }
                }
                if (btnEdit != null)
                {
                    if (PageEditAccess)
                    {
                        btnEdit.Enabled = true;
                    }
                    else
                    {
                        btnEdit.Enabled = false;
                    }
                }
                if (cmdUpdate != null)
                {
                    if (PageEditAccess)
                    {
                        cmdUpdate.Enabled = true;
                    }
                    else
                    {
                        cmdUpdate.Enabled = false;
                    }
                }
                if (btnUpdate != null)
                {
                    if (PageEditAccess)
                    {
                        btnUpdate.Enabled = true;
                    }
                    else
                    {
                        btnUpdate.Enabled = false;
                    }
                }
                // The delete and remove buttons follow PageDeleteAccess instead of the edit
                // permission.
                Button cmdDelete = (Button)Master.FindControl("CPH").FindControl("cmdDelete");
                Button btnDelete = (Button)Master.FindControl("CPH").FindControl("btnDelete");
                Button btnRemove = (Button)Master.FindControl("CPH").FindControl("btnRemove");
                Button cmdRemove = (Button)Master.FindControl("CPH").FindControl("cmdRemove");
                if (cmdDelete != null)
                {
                    if (PageDeleteAccess)
                        cmdDelete.Enabled = true;
                    else
                        cmdDelete.Enabled = false;
                }
                if (btnDelete != null)
                {
                    if (PageDeleteAccess)
                        btnDelete.Enabled = true;
                    else
                        btnDelete.Enabled = false;
                }
                if (btnRemove != null)
                {
                    if (PageDeleteAccess)
                        btnRemove.Enabled = true;
                    else
                        btnRemove.Enabled = false;
                }
                if (cmdRemove != null)
                {
                    if (PageDeleteAccess)
                        cmdRemove.Enabled = true;
                    else
                        cmdRemove.Enabled = false;
                }



                // strSelected is rebuilt from the grid's checked rows on every load, so doDelete,
                // which btnDelete_Click calls later in the same request, sees the current
                // selection.
                strSelected = "";
                GridItemCollection items = grdList.GetCheckedItems(grdList.Levels[0], grdList.Levels[0].Columns["Select"]);
                foreach (GridItem item in items)
                {
                    // Each key value is quoted by getSqlValue and appended with a leading ", ".
                    strSelected += ", " + getSqlValue(item[grdList.Levels[0].DataKeyField].ToString());
                }
                // Drops the first ", "; for example, keys A and B give ", N'A', N'B'", which
                // becomes "N'A', N'B'". With no checked rows it stays "", which doDelete treats as
                // nothing selected.
                if (strSelected.Length > 2) strSelected = strSelected.Substring(2);
            }
            catch (Exception ex)
            {
                lblErr.Text = ex.Message;
            }
        }

        [AjaxMethod]
        private void grdList_SortCommand(object sender, GridSortCommandEventArgs e)
        {
            // Stores the requested sort expression on the grid; rebinding is left to the grid's
            // own events.
            grdList.Sort = e.SortExpression;
        }

        #region (new) overried event function
        private void grdList_PageIndexChanged(object sender, GridPageIndexChangedEventArgs e)
        {
            // Moves the grid to the page the user asked for.
            grdList.CurrentPageIndex = e.NewIndex;

        }
        private void grdList_NeedDataSource(object sender, System.EventArgs e)
        {
            // Reads the table ID from the request again, because no handler keeps it in a field.
            string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();

            // Supplies the grid's data whenever the grid asks for it.
            clsMasterList.bindDataGrid(ref grdList, strTableID);
        }
        /// <summary>
        /// Any command raised on a grid row opens that row in the form for editing.
        /// </summary>
        private void grdList_ItemCommand(object sender, GridItemCommandEventArgs e)
        {
            try
            {
                string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();
                DataTable dtFields = clsMasterList.getTableField(strTableID);
                // With isCheckValid false this only resets the required fields' backgrounds to
                // white; it performs no check.
                doValidate(strTableID, dtFields, false);

                // The row's DataKeyField value becomes the Value parameter that Page_Load passes
                // to setDataToForm.
                string strValue = e.Item[grdList.Levels[0].DataKeyField].ToString();
                // The redirect starts a fresh request, so the form is rebuilt and then filled from
                // the new Value.
                Response.Redirect("MasterList.aspx?ID=" + strTableID + "&Value=" + strValue);

            }
            catch (Exception ex)
            {
                lblErr.Text = ex.Message;
            }
        }
        private void grdList_NeedRebind(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(200);
            // Rebinds the grid to its current data source.
            grdList.DataBind();
        }
        #endregion

        #region (new) private function

        /// <summary>
        /// Lays out a two-column table: the title goes in a right-aligned cell and the input from
        /// clsMasterList.getControl in a left-aligned cell. The input's ID comes from getControl,
        /// not from this method.
        /// </summary>
        private void createFormTable(string strTableID)
        {
            Table tbl = new Table();

            // lap theo tung field ...
            DataTable dtFields = clsMasterList.getTableField(strTableID);
            foreach (DataRow dr in dtFields.Rows)
            {

                System.Web.UI.WebControls.TableRow tr = new TableRow();
                TableCell tcTitle = new TableCell();
                tcTitle.HorizontalAlign = HorizontalAlign.Right;

                Label lblTitle = new Label();
                // The "lbl" prefix keeps the label ID apart from the "txt" or "cbo" ID of the same
                // field's input.
                lblTitle.ID = "lbl" + dr["FieldName"].ToString();
                lblTitle.Text = dr["NameVN"].ToString();
                tcTitle.Controls.Add(lblTitle);

                // bool.Parse accepts "True" or "False" in any case and throws on anything else,
                // including "" from a null column; the exception ends up in Page_Load's catch.
                bool isRequire = bool.Parse(dr["IsRequire"].ToString());
                if (isRequire == true)
                {
                    Label lblRequire = new Label();
                    lblRequire.Text = " (*)";
                    lblRequire.ForeColor = Color.Red;
                    tcTitle.Controls.Add(lblRequire);
                }

                TableCell tcDraw = new TableCell();
                tcDraw.HorizontalAlign = HorizontalAlign.Left;
                tcDraw.Controls.Add(clsMasterList.getControl(dr));

                tr.Cells.Add(tcTitle);
                tr.Cells.Add(tcDraw);

                // Hidden rows are still built and added, so their controls exist. doValidate skips
                // hidden fields, while doSave, doUpdate and doSearch still read them.
                bool isVisible = bool.Parse(dr["Visible"].ToString());
                if (isVisible == false) tr.Visible = false;

                tbl.Rows.Add(tr);
            }

            // them table vao
            phControls.Controls.Add(tbl);
        }
        /// <summary>
        /// Copies the first row returned for the key into the matching controls; it returns early
        /// when the key is empty or no row matches.
        /// </summary>
        private void setDataToForm(string strKeyValue)
        {
            if (strKeyValue == "") return;

            string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();

            // lay du lieu => len form nhap lieu
            DataTable dtData = clsMasterList.getTableDataByKey(strTableID, strKeyValue);
            DataTable dtFields = clsMasterList.getTableField(strTableID);

            // If no row matches, for example because the key was deleted after the link was made,
            // the form keeps its empty controls.
            if (dtData.Rows.Count == 0) return;

            foreach (DataRow drCol in dtFields.Rows)
            {
                // TextBox
                if (drCol["ControlType"].ToString() == "TextBox")
                {
                    // A TextBox takes the column value as text, and a null column gives "" because
                    // DBNull.ToString() is empty.
                    TextBox txtTemp = (TextBox)phControls.FindControl("txt" + drCol["FieldName"].ToString());
                    if (txtTemp != null)
                        txtTemp.Text = dtData.Rows[0][drCol["FieldName"].ToString()].ToString();
                }

                // DropDownList
                if (drCol["ControlType"].ToString() == "DropDown")
                {
                    DropDownList cboTemp = (DropDownList)phControls.FindControl("cbo" + drCol["FieldName"].ToString());
                    if (cboTemp != null)
                    {
                        // When the list has items, a value that is not among them makes the
                        // SelectedValue setter throw, and the error lands in lblErr through
                        // Page_Load.
                        if (cboTemp.Items.Count > 0)
                            cboTemp.SelectedValue = dtData.Rows[0][drCol["FieldName"].ToString()].ToString();
                    }
                }

                // DropDownList True - False
                if (drCol["ControlType"].ToString() == "DropDownTrueFalse")
                {
                    DropDownList cboTemp = (DropDownList)phControls.FindControl("cbo" + drCol["FieldName"].ToString());
                    if (cboTemp != null)
                    {
                        // The column's text "True" selects "1", and anything else, null included,
                        // selects "0".
                        if (cboTemp.Items.Count > 0)
                            cboTemp.SelectedValue = dtData.Rows[0][drCol["FieldName"].ToString()].ToString() == "True" ? "1" : "0";
                    }
                }
            }
        }

        // doValidate > 
        // return : true - du lieu day du
        // return : false - du lieu thieu ...
        private bool doValidate(string strTableID, DataTable dtFields, bool isCheckValid)
        {
            // ret starts true and turns false on any empty required visible control; checking
            // continues, so every failing control gets marked, not only the first.
            bool ret = true;
            // Only the first empty TextBox receives focus; empty drop-downs are coloured but never
            // focused.
            bool isFirstFail = true;
            foreach (DataRow drCol in dtFields.Rows)
            {
                bool isVisible = bool.Parse(drCol["Visible"].ToString());
                // Hidden fields are never validated, even when IsRequire is set.
                if (isVisible == false)
                {
                    continue;
                }



                bool isRequire = bool.Parse(drCol["IsRequire"].ToString());
                if (isRequire == true)
                {
                    // TextBox
                    if (drCol["ControlType"].ToString() == "TextBox")
                    {
                        TextBox txtTemp = (TextBox)phControls.FindControl("txt" + drCol["FieldName"].ToString());
                        if (txtTemp != null)
                        {
                            // Clearing mode restores the white background left by an earlier
                            // failed save.
                            if (isCheckValid == false)
                            {
                                txtTemp.BackColor = Color.White;
                            }
                            else
                            {
                                // The text is compared with "" exactly, so a box holding only
                                // spaces passes.
                                if (txtTemp.Text == "")
                                {
                                    txtTemp.BackColor = Color.Pink;
                                    ret = false;


                                    if (isFirstFail == true)
                                    {
                                        isFirstFail = false;
                                        txtTemp.Focus();
                                    }
                                }
                            }
                        }
                    }

                    // DropDownList
                    if (drCol["ControlType"].ToString() == "DropDown")
                    {
                        DropDownList cboTemp = (DropDownList)phControls.FindControl("cbo" + drCol["FieldName"].ToString());
                        if (cboTemp != null)
                        {
                            if (isCheckValid == false)
                            {
                                cboTemp.BackColor = Color.White;
                            }
                            else
                            {
                                // An empty SelectedValue means the empty-valued prompt item is
                                // selected, or nothing is.
                                if (cboTemp.SelectedValue == "")
                                {
                                    cboTemp.BackColor = Color.Pink;
                                    ret = false;
                                }
                            }
                        }
                    }


                    // DropDownList True - False
                    if (drCol["ControlType"].ToString() == "DropDownTrueFalse")
                    {
                        DropDownList cboTemp = (DropDownList)phControls.FindControl("cbo" + drCol["FieldName"].ToString());
                        if (cboTemp != null)
                        {
                            if (isCheckValid == false)
                            {
                                cboTemp.BackColor = Color.White;
                            }
                            else
                            {
                                if (cboTemp.SelectedValue == "")
                                {
                                    cboTemp.BackColor = Color.Pink;
                                    ret = false;
                                }
                            }
                        }
                    }
                }
            }

            return ret;
        }

        // Every value goes in as N'...', which the database converts to the column's type, so a text key
        // or list value of digits (a code such as 007) keeps its zeros.
        private string getSqlValue(string strValue)
        {
            // Each quote is doubled, so the text stays a single literal; for example, it's becomes
            // N'it''s'.
            return "N'" + strValue.Replace("'", "''") + "'";
        }
        /// <summary>
        /// Builds a column list and a value list in the same order and passes both to
        /// execCommand("Insert"); key columns are left out.
        /// </summary>
        private void doSave(string strTableID, DataTable dtFields)
        {
            try
            {
                string strFieldName = "";
                string strFieldValue = "";
                TextBox txtFocus = new TextBox();       // dung de focus

                bool isFirst = true;                    // dung de focus

                foreach (DataRow drCol in dtFields.Rows)
                {
                    // IsKey
                    bool isKey = bool.Parse(drCol["IsKey"].ToString());
                    // Key columns add nothing here; btnSave_Click only reaches this path when the
                    // key box is empty.
                    if (isKey == true)
                    {
                    }
                    else
                        // TextBox
                        if (drCol["ControlType"].ToString() == "TextBox")
                        {
                            // A column whose DataType contains CHAR takes the text as it is, ""
                            // included; any other type sends null when the box is empty and the
                            // quoted text otherwise.
                            TextBox txtTemp = (TextBox)phControls.FindControl("txt" + drCol["FieldName"].ToString());
                            if (txtTemp != null)
                            {
                                // FieldName
                                strFieldName += ", " + drCol["FieldName"].ToString();

                                // FieldValue - Strring
                                if (drCol["DataType"].ToString().ToUpper().IndexOf("CHAR") >= 0)
                                    strFieldValue += ", N'" + txtTemp.Text.Replace("'", "''") + "'";
                                else
                                    strFieldValue += ", " + (txtTemp.Text == "" ? "null" : getSqlValue(txtTemp.Text));

                                // Focus
                                if (isFirst == true)
                                {
                                    // Remembers the first TextBox included so it can receive focus
                                    // after the insert.
                                    txtFocus = txtTemp;
                                    isFirst = false;
                                }
                            }

                        }
                        else
                            // DropDownList
                            if ((drCol["ControlType"].ToString() == "DropDown")
                             || (drCol["ControlType"].ToString() == "DropDownTrueFalse"))
                            {
                                DropDownList cboTemp = (DropDownList)phControls.FindControl("cbo" + drCol["FieldName"].ToString());
                                if (cboTemp != null)
                                {
                                    // A drop-down with no items is left out of both lists, so
                                    // names and values stay paired.
                                    if (cboTemp.Items.Count > 0)
                                    {
                                        // FieldName
                                        strFieldName += ", " + drCol["FieldName"].ToString();

                                        // FieldValue
                                        strFieldValue += ", " + getSqlValue(cboTemp.SelectedValue);
                                    }
                                }
                            }
                }
                // Strips the leading ", " from both lists; if no field was added, both stay "".
                if (strFieldName.Length > 2) strFieldName = strFieldName.Substring(2);
                if (strFieldValue.Length > 2) strFieldValue = strFieldValue.Substring(2);

                // The arguments are operation, table ID, field names, field values and condition,
                // with null for the parts an insert does not use.
                clsMasterList.execCommand("Insert", strTableID, strFieldName, strFieldValue, null);
                clsMasterList.bindDataGrid(ref grdList, strTableID);

                // Puts focus back on the first entered box, ready for the next record;
                // btnSave_Click then clears the form.
                if (txtFocus != null) txtFocus.Focus();
            }
            catch (Exception ex)
            {
                lblErr.Text = ex.Message;
            }
        }

        /// <summary>
        /// Builds "Field = value" pairs for the non-key columns and a "Key = value" condition, then
        /// calls execCommand("Update").
        /// </summary>
        private void doUpdate(string strTableID, DataTable dtFields)
        {
            try
            {
                string strCondition = "";
                string strFieldValueAndName = "";

                foreach (DataRow drCol in dtFields.Rows)
                {
                    // IsKey
                    bool isKey = bool.Parse(drCol["IsKey"].ToString());
                    // strCondition is assigned, not appended, so when there are several key fields
                    // only the last one is used.
                    if (isKey == true)
                    {
                        TextBox txtTemp = (TextBox)phControls.FindControl("txt" + drCol["FieldName"].ToString());
                        // The key value is always quoted by getSqlValue, whatever its DataType.
                        strCondition = drCol["FieldName"].ToString() + " = " + getSqlValue(txtTemp.Text);
                    }
                    else
                        // TextBox
                        if (drCol["ControlType"].ToString() == "TextBox")
                        {
                            // The value rules match doSave: CHAR types keep the text as it is, and
                            // other types send null when the box is empty.
                            TextBox txtTemp = (TextBox)phControls.FindControl("txt" + drCol["FieldName"].ToString());
                            if (txtTemp != null)
                            {

                                // FieldName = FieldValue - String
                                if (drCol["DataType"].ToString().ToUpper().IndexOf("CHAR") >= 0)
                                    strFieldValueAndName += ", " + drCol["FieldName"].ToString() + " = N'" + txtTemp.Text.Replace("'", "''") + "'";
                                else
                                    strFieldValueAndName += ", " + drCol["FieldName"].ToString() + " = " + (txtTemp.Text == "" ? "null" : getSqlValue(txtTemp.Text));


                            }

                        }
                        else
                            // DropDownList
                            if ((drCol["ControlType"].ToString() == "DropDown")
                            || (drCol["ControlType"].ToString() == "DropDownTrueFalse"))
                            {
                                DropDownList cboTemp = (DropDownList)phControls.FindControl("cbo" + drCol["FieldName"].ToString());
                                if (cboTemp != null)
                                {
                                    if (cboTemp.Items.Count > 0)
                                    {
                                        // FieldName = FieldValue
                                        strFieldValueAndName += ", " + drCol["FieldName"].ToString() + " = " + getSqlValue(cboTemp.SelectedValue);
                                    }
                                }
                            }
                }
                // Strips the leading ", " from the list of assignments.
                if (strFieldValueAndName.Length > 2) strFieldValueAndName = strFieldValueAndName.Substring(2);

                // For an update the assignments go in the field-name slot, the value slot is null
                // and the key condition is last.
                clsMasterList.execCommand("Update", strTableID, strFieldValueAndName, null, strCondition);
                clsMasterList.bindDataGrid(ref grdList, strTableID);
            }
            catch (Exception ex)
            {
                lblErr.Text = ex.Message;
            }

        }
        /// <summary>
        /// Deletes the rows collected into strSelected during Page_Load, keyed on the grid's
        /// DataKeyField.
        /// </summary>
        private void doDelete(string strTableID)
        {
            try
            {
                string strCondition = "";
                // When no row is checked, it shows a message and returns without deleting
                // anything.
                if (strSelected == "")
                {
                    // "Bạn chưa chọn dữ liệu cần xóa !"
                    lblErr.Text = clsUtil.GetMessage(clsSysParam.Msg._3);
                    return;
                }
                // For example, DataKeyField Code with rows A and B checked gives "Code in (N'A',
                // N'B')".
                strCondition = grdList.Levels[0].DataKeyField + " in (" + strSelected + ")";

                // Only the condition is passed; the name and value slots are null for a delete.
                clsMasterList.execCommand("Delete", strTableID, null, null, strCondition);
                clsMasterList.bindDataGrid(ref grdList, strTableID);
            }
            catch (Exception ex)
            {
                lblErr.Text = ex.Message;
            }
        }
        /// <summary>
        /// Turns each filled control into a " and Table.Field ..." clause, qualified with the table
        /// name from getTableName, and rebinds the grid through the overload that takes a
        /// condition. When every control is empty the condition stays "".
        /// </summary>
        private void doSearch(string strTableID, DataTable dtFields)
        {
            try
            {
                // Get Table Name
                string strTableName = clsMasterList.getTableName(strTableID);

                // Get Condition
                string strCondition = "";
                foreach (DataRow drCol in dtFields.Rows)
                {
                    // TextBox
                    if (drCol["ControlType"].ToString() == "TextBox")
                    {
                        TextBox txtTemp = (TextBox)phControls.FindControl("txt" + drCol["FieldName"].ToString());
                        if (txtTemp != null)
                        {
                            // An empty box adds no filter. A CHAR column matches anywhere in the
                            // text through like N'%text%', and other types must equal the quoted
                            // text; for example, "an" on a text column Name of table T adds " and
                            // T.Name like N'%an%'".
                            if (txtTemp.Text != "")
                            {
                                // FieldName = FieldValue - String
                                if (drCol["DataType"].ToString().ToUpper().IndexOf("CHAR") >= 0)
                                    strCondition += " and " + strTableName + "." + drCol["FieldName"].ToString() + " like N'%" + txtTemp.Text.Replace("'", "''") + "%'";
                                else
                                    strCondition += " and " + strTableName + "." + drCol["FieldName"].ToString() + " = " + getSqlValue(txtTemp.Text);
                            }
                        }

                    }
                    else
                    // DropDownList
                        if (drCol["ControlType"].ToString() == "DropDown")
                        {
                            DropDownList cboTemp = (DropDownList)phControls.FindControl("cbo" + drCol["FieldName"].ToString());
                            if (cboTemp != null)
                            {
                                if (cboTemp.Items.Count > 0)
                                {
                                    // Leaving the prompt selected adds no filter for that
                                    // drop-down.
                                    if (cboTemp.SelectedValue != "")
                                    {
                                        // FieldName = FieldValue
                                        strCondition += " and " + strTableName + "." + drCol["FieldName"].ToString() + " = " + getSqlValue(cboTemp.SelectedValue);
                                    }
                                }
                            }
                        }
                        else
                        // DropDownList True - False
                            if (drCol["ControlType"].ToString() == "DropDownTrueFalse")
                            {
                                DropDownList cboTemp = (DropDownList)phControls.FindControl("cbo" + drCol["FieldName"].ToString());
                                if (cboTemp != null)
                                {
                                    if (cboTemp.Items.Count > 0)
                                    {
                                        // Matches the stored value of the true/false list exactly,
                                        // as picked.
                                        if (cboTemp.SelectedValue != "")
                                        {
                                            // FieldName = FieldValue
                                            strCondition += " and " + strTableName + "." + drCol["FieldName"].ToString() + " = " + getSqlValue(cboTemp.SelectedValue);
                                        }
                                    }
                                }
                            }

                }

                // Exe
                clsMasterList.bindDataGrid(ref grdList, strTableID, strCondition);
            }
            catch (Exception ex)
            {
                lblErr.Text = ex.Message;
            }
        }
        #endregion

        #region event
        /// <summary>
        /// Clears every input after first restoring the required fields' white backgrounds.
        /// </summary>
        protected void btnReset_Click(object sender, System.EventArgs e)
        {
            string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();
            DataTable dtFields = clsMasterList.getTableField(strTableID);
            doValidate(strTableID, dtFields, false);

            // lap
            foreach (DataRow drCol in dtFields.Rows)
            {
                // TextBox
                if (drCol["ControlType"].ToString() == "TextBox")
                {
                    TextBox txtTemp = (TextBox)phControls.FindControl("txt" + drCol["FieldName"].ToString());
                    // A TextBox is emptied, the key box included, so the next save is treated as
                    // an insert.
                    if (txtTemp != null) txtTemp.Text = "";
                }

                // DropDownList
                if (drCol["ControlType"].ToString() == "DropDown")
                {
                    DropDownList cboTemp = (DropDownList)phControls.FindControl("cbo" + drCol["FieldName"].ToString());
                    if (cboTemp != null)
                    {
                        // Selects the first item, which is the empty prompt whenever the list
                        // starts with one.
                        if (cboTemp.Items.Count > 0)
                            cboTemp.SelectedIndex = 0;
                    }
                }

                // DropDownList True - False
                if (drCol["ControlType"].ToString() == "DropDownTrueFalse")
                {
                    CheckBox cboTemp = (CheckBox)phControls.FindControl("chk" + drCol["FieldName"].ToString());
                    if (cboTemp != null)
                    {
                        cboTemp.Checked = false;
                    }
                }
            }
        }
        /// <summary>
        /// Validates, decides between insert and update from the key box, runs the chosen operation
        /// and then clears the form.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            //
            // lay danh sach du lieu nhap vao
            //

            string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();
            DataTable dtFields = clsMasterList.getTableField(strTableID);
            bool isSave = false;

            // A failed validation keeps the pink marks and focus set by doValidate and returns
            // without saving or clearing.
            bool isValid = doValidate(strTableID, dtFields, true);
            if (isValid == false)
            {
                // "Vui lòng nhập đầy đủ dữ liệu !";
                lblErr.Text = "PLEASE FILL IN THE BLANK BELOW (*)";
                return;
            }

            // neu co key > khong nhap !!
            foreach (DataRow drCol in dtFields.Rows)
            {
                // Only the first key field is examined, because of the break. An empty key box
                // means a new record goes to doSave, a filled box goes to doUpdate, and a key box
                // that is not found leaves isSave false.
                bool isKey = bool.Parse(drCol["IsKey"].ToString());
                if (isKey == true)
                {
                    TextBox txtTemp = (TextBox)phControls.FindControl("txt" + drCol["FieldName"].ToString());
                    if (txtTemp != null)
                    {
                        if (txtTemp.Text == "") isSave = true;
                    }
                    break;
                }

            }

            //
            // Cau lenh save (cu the)
            //

            if (isSave == true)
                doSave(strTableID, dtFields);
            else
                doUpdate(strTableID, dtFields);

            // The form is cleared after either path, including when doSave or doUpdate caught an
            // error into lblErr.
            btnReset_Click(sender, e);
        }

        /// <summary>
        /// Resets the required fields' colours, then deletes the rows that Page_Load gathered from
        /// the grid's check boxes.
        /// </summary>
        protected void btnDelete_Click(object sender, System.EventArgs e)
        {
            string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();
            DataTable dtFields = clsMasterList.getTableField(strTableID);
            doValidate(strTableID, dtFields, false);

            doDelete(strTableID);
        }


        /// <summary>
        /// Resets the required fields' colours, then filters the grid by the values currently
        /// entered in the form.
        /// </summary>
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();
            DataTable dtFields = clsMasterList.getTableField(strTableID);
            doValidate(strTableID, dtFields, false);

            // doSearch rebinds the grid itself with the built condition.
            doSearch(strTableID, dtFields);
            BindingGrid();
        }
        protected void BindingGrid()
        {
            string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();
            DataTable dtFields = clsMasterList.getTableField(strTableID);
        }



        #endregion

    }
}
