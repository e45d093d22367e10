/*
 * Builds a data-entry page for one table chosen by the ID query parameter: a form generated from
 * that table's field descriptions, plus a ComponentArt grid of its rows that can be searched,
 * added to, updated and deleted. Page_Load rebuilds the form on every request, so the click
 * handlers can find inputs by "txt" or "cbo" plus the field name and read their posted values. It
 * also collects the checked grid keys into strSelected for the delete handler. Clicking a grid
 * item sets a session flag and redirects with the row key, and the next load fills the form from
 * that row. Save inserts when the key box is empty and updates otherwise, building SQL fragments
 * from control values.
 */
using System;
using System.Data;
using System.Globalization;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ComponentArt.Web.UI;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using HRMCore.Com;
using Framework.Com;
using AjaxPro;
using System.Drawing;

namespace HRMCore.SELNERIO
{
    /// <summary>
    /// The PageEditAccess and PageDeleteAccess flags used in Page_Load are not declared here, so
    /// they come from the base page; they decide which action buttons are enabled.
    /// </summary>
    public class MasterList : Framework.Class.PageComNotPer
    {
        protected Framework.Controls.PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        /// <summary>
        /// Holds the generated form table; every input lookup in this page searches this
        /// placeholder by control ID.
        /// </summary>
        protected PlaceHolder phControls;
        protected Label lblErr;
        protected Label lblMessage;
        protected Label Label2;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected Button btnSearch;
        protected Button btnReset;
        protected Button btnSave;
        protected Button btnDelete;
        /// <summary>
        /// Levels[0].DataKeyField names the key column. It is used for the edit redirect value and
        /// for the IN list that delete builds.
        /// </summary>
        protected ComponentArt.Web.UI.Grid grdList;
        protected ComponentArt.Web.UI.GridServerTemplate EditTemplate;
        protected ComponentArt.Web.UI.ClientTemplate GroupHeadingTemplate;
        protected ComponentArt.Web.UI.ClientTemplate LoadingFeedbackTemplate;
        protected ComponentArt.Web.UI.ClientTemplate SliderTemplate;

        /// <summary>
        /// Comma-separated keys of the rows checked in the grid, for example "3, 7". Page_Load
        /// rebuilds it on each request, before click handlers run, and doDelete reads it in the
        /// same request.
        /// </summary>
        private string strSelected = "";
        
        /// <summary>
        /// Runs before any button click handler, so the form controls, grid event wiring and
        /// strSelected are all ready when a handler runs.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers the page type with AjaxPro so that its methods marked AjaxMethod can be
            // called from client script.
            Utility.RegisterTypeForAjax(typeof(MasterList));

            try
            {
                lblErr.Text = "";
                // A missing ID becomes an empty string. Every handler below repeats this same read
                // of the query value.
                string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();
                // Makes sure the field descriptions exist before createFormTable reads them
                // through getTableField.
                if (!Class.LS.clsMasterList.checkIsReady(strTableID))
                    Class.LS.clsMasterList.generateTableField(strTableID);
                // Runs on postbacks too, because dynamically added controls are not kept between
                // requests. Without this step the FindControl lookups in the handlers would return
                // null and posted values would be lost.
                createFormTable(strTableID);
                // The grid is bound here only on the first request; on later requests it is bound
                // through NeedDataSource or by the handlers.
                if (!Page.IsPostBack)
                {
                    Class.LS.clsMasterList.bindDataGrid(ref grdList, strTableID);
                }

                // The flag is set by grdList_ItemCommand just before its redirect. Clearing it
                // right after filling the form stops a later postback from loading the stored row
                // over the user's edits.
                if (Session["Edit"] != null)
                {
                    string strKeyValue = Request.Params["Value"] == null ? "" : Request.Params["Value"].ToString();
                    setDataToForm(strKeyValue);
                    Session["Edit"] = null;
                }

                // Event wiring does not carry over between requests, so the grid handlers are
                // attached again each time.
                grdList.ItemCommand += new ComponentArt.Web.UI.Grid.ItemCommandEventHandler(grdList_ItemCommand);
                grdList.NeedRebind += new ComponentArt.Web.UI.Grid.NeedRebindEventHandler(grdList_NeedRebind);
                grdList.NeedDataSource += new ComponentArt.Web.UI.Grid.NeedDataSourceEventHandler(grdList_NeedDataSource);
                grdList.PageIndexChanged += new ComponentArt.Web.UI.Grid.PageIndexChangedEventHandler(grdList_PageIndexChanged);
                grdList.SortCommand += new ComponentArt.Web.UI.Grid.SortCommandEventHandler(grdList_SortCommand);

                #region "btn permission"

                // These buttons are looked up in the master page's CPH container. A button that is
                // not found is null and skipped; each one that is found gets Enabled equal to
                // PageEditAccess.
                Button cmdSave = (Button)Master.FindControl("CPH").FindControl("cmdSave");
                Button btnSave = (Button)Master.FindControl("CPH").FindControl("btnSave");
                Button cmdEdit = (Button)Master.FindControl("CPH").FindControl("cmdEdit");
                Button btnEdit = (Button)Master.FindControl("CPH").FindControl("btnEdit");
                Button cmdUpdate = (Button)Master.FindControl("CPH").FindControl("cmdUpdate");
                Button btnUpdate = (Button)Master.FindControl("CPH").FindControl("btnUpdate");

                if (cmdSave != null)
                {
                    if (PageEditAccess)
                        cmdSave.Enabled = true;
                    else
                        cmdSave.Enabled = false;
                }

                if (btnSave != null)
                {
                    if (PageEditAccess)
                        btnSave.Enabled = true;
                    else
                        btnSave.Enabled = false;
                }

                if (cmdEdit != null)
                {
                    if (PageEditAccess)
                        cmdEdit.Enabled = true;
                    else
                        cmdEdit.Enabled = false;
                }

                if (btnEdit != null)
                {
                    if (PageEditAccess)
                        btnEdit.Enabled = true;
                    else
                        btnEdit.Enabled = false;
                }

                if (cmdUpdate != null)
                {
                    if (PageEditAccess)
                        cmdUpdate.Enabled = true;
                    else
                        cmdUpdate.Enabled = false;
                }

                if (btnUpdate != null)
                {
                    if (PageEditAccess)
                        btnUpdate.Enabled = true;
                    else
                        btnUpdate.Enabled = false;
                }

                // The delete and remove buttons follow PageDeleteAccess in the same way.
                Button cmdDelete = (Button)Master.FindControl("CPH").FindControl("cmdDelete");
                Button btnDelete = (Button)Master.FindControl("CPH").FindControl("btnDelete");
                Button btnRemove = (Button)Master.FindControl("CPH").FindControl("btnRemove");
                Button cmdRemove = (Button)Master.FindControl("CPH").FindControl("cmdRemove");

                if (cmdDelete != null)
                {
                    if (PageDeleteAccess) cmdDelete.Enabled = true;
                    else cmdDelete.Enabled = false;
                }
                if (btnDelete != null)
                {
                    if (PageDeleteAccess) btnDelete.Enabled = true;
                    else btnDelete.Enabled = false;
                }
                if (btnRemove != null)
                {
                    if (PageDeleteAccess) btnRemove.Enabled = true;
                    else btnRemove.Enabled = false;
                }
                if (cmdRemove != null)
                {
                    if (PageDeleteAccess) cmdRemove.Enabled = true;
                    else cmdRemove.Enabled = false;
                }

                #endregion

                strSelected = "";
                // Collects the level-0 rows whose "Select" column is checked.
                GridItemCollection collMyItems = grdList.GetCheckedItems(grdList.Levels[0], grdList.Levels[0].Columns["Select"]);

                foreach (GridItem itmIndex in collMyItems)
                {
                    // Each key goes through toNumericLiteral, so a non-numeric key throws
                    // FormatException and its message appears in lblErr. Keys 3 and 7 build ", 3,
                    // 7".
                    strSelected = strSelected + ", " + toNumericLiteral(itmIndex[grdList.Levels[0].DataKeyField].ToString());
                }
                // Drops the leading ", ", so ", 3, 7" becomes "3, 7". The length check leaves an
                // empty string empty.
                if (strSelected.Length > 2) strSelected = strSelected.Substring(2);

                // The browser asks for confirmation first; if the user cancels, confirm returns
                // false and no postback happens.
                btnDelete.Attributes["OnClick"] = "return confirm('Would you like to delete checked ?');";

            }
            catch (Exception ex)
            {
                // Any failure above skips the rest of the load, including the grid wiring and the
                // key collection, and shows only the message.
                lblErr.Text = ex.Message;
            }
        }

        [AjaxMethod]
        private void grdList_SortCommand(object sender, ComponentArt.Web.UI.GridSortCommandEventArgs e)
        {
            // Copies the clicked column's sort expression onto the grid.
            grdList.Sort = e.SortExpression;
        }

        private void grdList_PageIndexChanged(object sender, ComponentArt.Web.UI.GridPageIndexChangedEventArgs e)
        {
            // Moves the grid to the page the user picked.
            grdList.CurrentPageIndex = e.NewIndex;
        }

        private void grdList_NeedDataSource(object sender, EventArgs e)
        {
            string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();
            // Rebinds without the filter string that doSearch passes, so a rebind here shows rows
            // unfiltered by the form.
            Class.LS.clsMasterList.bindDataGrid(ref grdList, strTableID);
        }

        /// <summary>
        /// Opening a row for editing: it clears highlight colours, reads the clicked row's key,
        /// sets the session flag and redirects to the same page. Page_Load on that request fills
        /// the form from the key.
        /// </summary>
        private void grdList_ItemCommand(object sender, ComponentArt.Web.UI.GridItemCommandEventArgs e)
        {
            try
            {
                string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();
                DataTable dtFields = Class.LS.clsMasterList.getTableField(strTableID);
                // Called with isCheckValid false, so it only resets input backgrounds to white.
                doValidate(strTableID, dtFields, false);

                string strKeyValue = e.Item[grdList.Levels[0].DataKeyField].ToString();
                Session["Edit"] = "1";
                // The table ID and key travel in the query string; Page_Load reads them back as ID
                // and Value.
                Response.Redirect("MasterList.aspx?ID=" + strTableID + "&Value=" + strKeyValue);
            }
            catch (Exception ex)
            {
                lblErr.Text = ex.Message;
            }
        }

        /// <summary>
        /// Returns the text unchanged when it is blank or parses as a decimal with
        /// NumberStyles.Float in the invariant culture, and throws otherwise. "12.5", "-3" and
        /// "1e3" pass; "1,000" and "abc" throw. Callers paste the result straight into SQL, so only
        /// number-shaped text reaches the numeric positions.
        /// </summary>
        private static string toNumericLiteral(string strValue)
        {
            decimal decValue;
            if (strValue.Trim() != "" && !decimal.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out decValue))
                throw new FormatException("Data must be a number!");
            return strValue;
        }

        private void grdList_NeedRebind(object sender, EventArgs e)
        {
            // Holds the request thread for 200 ms before binding the grid again.
            System.Threading.Thread.Sleep(200);
            grdList.DataBind();
        }

        /// <summary>
        /// For each field description it adds a two-cell row: a right-aligned caption from NameVN,
        /// with a red " (*)" when IsRequire is set, and the input control returned by getControl.
        /// IsRequire and Visible must be text that bool.Parse accepts, such as "True"; an empty
        /// value throws, and Page_Load shows the error.
        /// </summary>
        private void createFormTable(string strTableID)
        {
            Table outerTable = new Table();
            DataTable dtFields = Class.LS.clsMasterList.getTableField(strTableID);
            foreach (DataRow dr in dtFields.Rows)
            {
                TableRow tr = new TableRow();
                TableCell tc = new TableCell();
                tc.HorizontalAlign = HorizontalAlign.Right;
                Label lbl = new Label();
                // The caption gets "lbl" plus the field name. The rest of the page expects input
                // controls named "txt" or "cbo" plus the same field name.
                lbl.ID = "lbl" + dr["FieldName"].ToString();
                lbl.Text = dr["NameVN"].ToString();
                tc.Controls.Add(lbl);
                if (bool.Parse(dr["IsRequire"].ToString()))
                {
                    Label lblRequire = new Label();
                    lblRequire.Text = " (*)";
                    lblRequire.ForeColor = Color.Red;
                    tc.Controls.Add(lblRequire);
                }

                TableCell tc1 = new TableCell();
                tc1.HorizontalAlign = HorizontalAlign.Left;
                tc1.Controls.Add(Class.LS.clsMasterList.getControl(dr));

                tr.Cells.Add(tc);
                tr.Cells.Add(tc1);

                // Hidden fields still get a row and a control, so FindControl still finds them;
                // only the row is not rendered.
                if (!bool.Parse(dr["Visible"].ToString()))
                    tr.Visible = false;

                outerTable.Rows.Add(tr);
            }
            phControls.Controls.Add(outerTable);
        }

        /// <summary>
        /// Fills the form from one stored row. It takes the row by key, then copies each field's
        /// column from the first returned row into the matching text box or drop-down.
        /// </summary>
        private void setDataToForm(string strKeyValue)
        {
            // An empty key, or a key with no matching row, leaves the form as createFormTable
            // built it.
            if (strKeyValue == "") return;
            string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();
            DataTable dtData = Class.LS.clsMasterList.getTableDataByKey(strTableID, strKeyValue);
            DataTable dtFields = Class.LS.clsMasterList.getTableField(strTableID);
            if (dtData.Rows.Count <= 0) return;
            foreach (DataRow dr in dtFields.Rows)
            {
                if (dr["ControlType"].ToString() == "TextBox")
                {
                    System.Web.UI.WebControls.TextBox txt = (System.Web.UI.WebControls.TextBox)phControls.FindControl("txt" + dr["FieldName"].ToString());
                    if (txt != null)
                        txt.Text = dtData.Rows[0][dr["FieldName"].ToString()].ToString();
                }
                else if (dr["ControlType"].ToString() == "DropDown")
                {
                    DropDownList cbo = (DropDownList)phControls.FindControl("cbo" + dr["FieldName"].ToString());
                    if (cbo != null)
                        if (cbo.Items.Count > 0)
                            cbo.SelectedValue = dtData.Rows[0][dr["FieldName"].ToString()].ToString();
                }
                else if (dr["ControlType"].ToString() == "DropDownTrueFalse")
                {
                    DropDownList cbo = (DropDownList)phControls.FindControl("cbo" + dr["FieldName"].ToString());
                    if (cbo != null)
                        if (cbo.Items.Count > 0)
                            cbo.SelectedValue = dtData.Rows[0][dr["FieldName"].ToString()].ToString() == "True" ? "1" : "0";
                }
            }
        }

        /// <summary>
        /// Works in two modes. With isCheckValid false it only resets backgrounds to white, which
        /// is how the other handlers clear earlier highlights. With isCheckValid true it turns
        /// empty required inputs pink and returns false; only the first empty text box gets focus.
        /// Fields that are not required are not checked at all.
        /// </summary>
        private bool doValidate(string strTableID, DataTable dtFields, bool isCheckValid)
        {
            bool flag = true;
            bool isFirstControls = true;
            foreach (DataRow dr in dtFields.Rows)
            {
                if (!bool.Parse(dr["Visible"].ToString())) continue; //không xét với các cột ở trạng thái ẩn
                if (bool.Parse(dr["IsRequire"].ToString()))
                {
                    if (dr["ControlType"].ToString() == "TextBox")
                    {
                        System.Web.UI.WebControls.TextBox txt = (System.Web.UI.WebControls.TextBox)phControls.FindControl("txt" + dr["FieldName"].ToString());
                        // Fields with DataType "int" are also checked by parsing, whatever the
                        // mode. The return value also drops to false in the reset mode, though
                        // that path then sets the colour back to white.
                        if (dr["DataType"].ToString() == "int")
                        {
                            int temp = 0;
                            try
                            {
                                // Empty text fails int.Parse, so an empty required int field is
                                // flagged here as well as by the empty check. Text such as " 42 "
                                // parses after Trim.
                                temp = int.Parse(txt.Text.ToString().Trim());
                            }
                            catch (Exception)
                            {
                                txt.BackColor = Color.Pink;
                                flag = false;
                            }
                        }

                        if (txt != null)
                        {
                            if (!isCheckValid)
                            {
                                txt.BackColor = Color.White;
                            }
                            else if (txt.Text == "")
                            {
                                txt.BackColor = Color.Pink;
                                flag = false;
                                // isFirstControls makes sure focus goes only to the first failing
                                // text box in field order.
                                if (isFirstControls)
                                {
                                    isFirstControls = false;
                                    txt.Focus();
                                }
                            }


                        }
                    }
                    else if (dr["ControlType"].ToString() == "DropDown")
                    {
                        DropDownList cbo = (DropDownList)phControls.FindControl("cbo" + dr["FieldName"].ToString());
                        if (cbo != null)
                        {
                            if (!isCheckValid)
                            {
                                cbo.BackColor = Color.White;
                            }
                            else if (cbo.SelectedValue == "")
                            {
                                cbo.BackColor = Color.Pink;
                                flag = false;
                            }
                        }
                    }
                    else if (dr["ControlType"].ToString() == "DropDownTrueFalse")
                    {
                        DropDownList cbo = (DropDownList)phControls.FindControl("cbo" + dr["FieldName"].ToString());
                        if (cbo != null)
                        {
                            if (!isCheckValid)
                            {
                                cbo.BackColor = Color.White;
                            }
                            else if (cbo.SelectedValue == "")
                            {
                                cbo.BackColor = Color.Pink;
                                flag = false;
                            }
                        }
                    }
                }

            }
            return flag;
        }

        /// <summary>
        /// Inserts a new record. It builds a field list and a matching value list from the inputs,
        /// skipping key fields, and sends both to execCommand with "Insert". For Code "A1"
        /// (nvarchar), Rate "" (decimal) and an Active drop-down set to "1", the lists are "Code,
        /// Rate, Active" and "N'A1', null, 1".
        /// </summary>
        private void doSave(string strTableID, DataTable dtFields)
        {
            try
            {
                lblMessage.Text = "";

                string strField_List = "";
                string strValue_List = "";
                // Replaced by the first text box that adds a value, which gets focus again after
                // the save.
                System.Web.UI.WebControls.TextBox txtFocus = new System.Web.UI.WebControls.TextBox();
                bool isGetFocus = true;

                foreach (DataRow dr in dtFields.Rows)
                {
                    if (bool.Parse(dr["IsKey"].ToString()))
                        continue;

                    if (dr["ControlType"].ToString() == "TextBox")
                    {
                        System.Web.UI.WebControls.TextBox txt = (System.Web.UI.WebControls.TextBox)phControls.FindControl("txt" + dr["FieldName"].ToString());

                        // kiểm tra xem có code trùng chưa? vì trong table có cột Code không phải là khóa tự trăng.
                        try
                        {
                            // Any existing row with the same code stops the insert. An exception
                            // inside this check is discarded, and the loop goes on to add the
                            // field.
                            if (bool.Parse(dr["IsCode"].ToString()))
                            {
                                DataTable dt = Class.LS.clsMasterList.getTableDataByCode(strTableID, dr["FieldName"].ToString(), txt.Text);
                                if (dt.Rows.Count >= 1)
                                {
                                    lblErr.Text = "This Code was existed, please input other Code!";
                                    // Returning here skips the insert, the message and the grid
                                    // rebind. btnSave_Click still resets the form afterwards.
                                    return;
                                }
                            }
                        }
                        catch (Exception)
                        { }


                        if (txt != null)
                        {
                            strField_List += ", " + dr["FieldName"].ToString();
                            // The uppercase "CHAR" test matches char, varchar, nchar and nvarchar.
                            // Those values are written as N'...' literals; single quotes were
                            // already removed from the text boxes by btnSave_Click.
                            if (dr["DataType"].ToString().ToUpper().IndexOf("CHAR") >= 0)
                                strValue_List += ", N'" + txt.Text + "'";
                            else
                                strValue_List += ", " + (txt.Text == "" ? "null" : toNumericLiteral(txt.Text));

                            if (isGetFocus)
                            {
                                txtFocus = txt;
                                isGetFocus = false;
                            }
                        }
                    }
                    else if ((dr["ControlType"].ToString() == "DropDown") || (dr["ControlType"].ToString() == "DropDownTrueFalse"))
                    {
                        DropDownList cbo = (DropDownList)phControls.FindControl("cbo" + dr["FieldName"].ToString());
                        if (cbo != null)
                        {
                            if (cbo.Items.Count > 0)
                            {
                                strField_List += ", " + dr["FieldName"].ToString();
                                // The drop-down's selected value is added as it is, without
                                // quotes.
                                strValue_List += ", " + cbo.SelectedValue;
                            }
                        }
                    }
                }

                // Both lists start with ", ", so stripping two characters leaves plain
                // comma-separated lists.
                if (strField_List.Length > 2) strField_List = strField_List.Substring(2);
                if (strValue_List.Length > 2) strValue_List = strValue_List.Substring(2);

                Class.LS.clsMasterList.execCommand("Insert", strTableID, strField_List, strValue_List, null);
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Save, "", false);
                Class.LS.clsMasterList.bindDataGrid(ref grdList, strTableID);

                if (txtFocus != null)
                    txtFocus.Focus();
            }
            catch (Exception ex)
            {
                lblErr.Text = ex.Message;
            }
        }

        /// <summary>
        /// Updates the record whose key is in the key text box. Non-key fields become "Field =
        /// value" pairs, for example "Name = N'Abc', Rate = null, Active = 1", and the key gives
        /// the WHERE text. The duplicate-code check needs the key field to come before any IsCode
        /// field in dtFields. Otherwise strKeyName is still empty when the check reads it, and the
        /// indexer throws, which shows up in lblErr.
        /// </summary>
        private void doUpdate(string strTableID, DataTable dtFields)
        {
            try
            {
                lblMessage.Text = "";

                string strField_List = "";
                string strWhere = "";
                string strKeyValue = "";
                string strKeyName = "";

                foreach (DataRow dr in dtFields.Rows)
                {
                    if (bool.Parse(dr["IsKey"].ToString()))
                    {
                        System.Web.UI.WebControls.TextBox txt = (System.Web.UI.WebControls.TextBox)phControls.FindControl("txt" + dr["FieldName"].ToString());
                        // A key box holding "15" for key field ID gives the WHERE text "ID = 15".
                        // A non-number throws before any update is run.
                        strWhere = dr["FieldName"].ToString() + " = " + toNumericLiteral(txt.Text);
                        strKeyValue = txt.Text;
                        strKeyName = dr["FieldName"].ToString();
                        continue;
                    }

                    if (dr["ControlType"].ToString() == "TextBox")
                    {
                        System.Web.UI.WebControls.TextBox txt = (System.Web.UI.WebControls.TextBox)phControls.FindControl("txt" + dr["FieldName"].ToString());

                        // kiểm tra xem có code trùng chưa? vì trong table có cột Code không phải là khóa tự trăng.
                        if (bool.Parse(dr["IsCode"].ToString()))
                        {
                            DataTable dt = Class.LS.clsMasterList.getTableDataByCode(strTableID, dr["FieldName"].ToString(), txt.Text);
                            if (dt.Rows.Count >= 1)
                            {
                                // A code match is allowed only when the matching row is the record
                                // being edited, compared by the key text.
                                if (dt.Rows[0][strKeyName].ToString() != strKeyValue)
                                {
                                    lblErr.Text = "This code was existed, please input other Code!";
                                    return;
                                }
                            }
                        }


                        if (txt != null)
                        {
                            if (dr["DataType"].ToString().ToUpper().IndexOf("CHAR") >= 0)
                                strField_List = strField_List + ", " + dr["FieldName"].ToString() + " = N'" + txt.Text + "'";
                            else
                                strField_List = strField_List + ", " + dr["FieldName"].ToString() + " = " + (txt.Text == "" ? "null" : toNumericLiteral(txt.Text));
                        }
                    }
                    else if ((dr["ControlType"].ToString() == "DropDown") || (dr["ControlType"].ToString() == "DropDownTrueFalse"))
                    {
                        DropDownList cbo = (DropDownList)phControls.FindControl("cbo" + dr["FieldName"].ToString());
                        if (cbo != null)
                        {
                            if (cbo.Items.Count > 0)
                            {
                                // The selected value is added without quotes, in the same way as
                                // in doSave.
                                strField_List = strField_List + ", " + dr["FieldName"].ToString() + " = " + cbo.SelectedValue;
                            }
                        }
                    }
                }

                // Strips the leading ", " from the SET list.
                if (strField_List.Length > 2) strField_List = strField_List.Substring(2);

                Class.LS.clsMasterList.execCommand("Update", strTableID, strField_List, null, strWhere);
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Save, "", false);
                Class.LS.clsMasterList.bindDataGrid(ref grdList, strTableID);
            }
            catch (Exception ex)
            {
                lblErr.Text = ex.Message;
            }
        }

        /// <summary>
        /// Deletes every checked row at once using strSelected. With DataKeyField ID and checked
        /// keys 3 and 7, the WHERE text is "ID in (3, 7)".
        /// </summary>
        private void doDelete(string strTableID)
        {
            try
            {
                lblMessage.Text = "";

                string strWhere = "";
                // Nothing checked gives the "select a row" message, and nothing is deleted.
                if (strSelected == "")
                {
                    lblErr.Text = clsUtil.GetMessage(clsSysParam.Msg.SelectRow);
                    return;
                }
                strWhere = grdList.Levels[0].DataKeyField + " in (" + strSelected +")";


                Class.LS.clsMasterList.execCommand("Delete", strTableID, null, null, strWhere);
                Class.LS.clsMasterList.bindDataGrid(ref grdList, strTableID);
            }
            catch (Exception)
            {
                // Any failure, including one from execCommand, shows this fixed text instead of
                // the exception message.
                lblErr.Text = "Can't allow to delete this record!";
            }
        }

        /// <summary>
        /// Filters the grid by every non-empty input. Each condition is added as " and Table.Field
        /// ..." using the table name from getTableName, and the result, leading " and " included,
        /// is passed to bindDataGrid. Empty inputs add nothing, so an empty form passes an empty
        /// string.
        /// </summary>
        private void doSearch(string strTableID, DataTable dtFields)
        {
            try
            {
                string strTableName = Class.LS.clsMasterList.getTableName(strTableID);
                string strWhere = "";

                foreach (DataRow dr in dtFields.Rows)
                {
                    if (dr["ControlType"].ToString() == "TextBox")
                    {
                        System.Web.UI.WebControls.TextBox txt = (System.Web.UI.WebControls.TextBox)phControls.FindControl("txt" + dr["FieldName"].ToString());
                        if (txt != null)
                        {
                            if (txt.Text != "")
                            {
                                if (dr["DataType"].ToString().ToUpper().IndexOf("CHAR") >= 0)
                                    strWhere = strWhere + " and " + strTableName + "." + dr["FieldName"].ToString() + " like N'%" + txt.Text.Replace("'", "''") + "%'";
                                else
                                    strWhere = strWhere + " and " + strTableName + "." + dr["FieldName"].ToString() + " = " + toNumericLiteral(txt.Text);
                            }
                        }
                    }
                    else if (dr["ControlType"].ToString() == "DropDown")
                    {
                        DropDownList cbo = (DropDownList)phControls.FindControl("cbo" + dr["FieldName"].ToString());
                        if (cbo != null)
                        {
                            if (cbo.Items.Count > 0)
                            {
                                if (cbo.SelectedValue != "")
                                {
                                    // A drop-down with a non-empty selection adds an equality test
                                    // on its selected value.
                                    strWhere = strWhere + " and " + strTableName + "." + dr["FieldName"].ToString() + " = " + cbo.SelectedValue;
                                }
                            }
                        }
                    }
                    else if (dr["ControlType"].ToString() == "DropDownTrueFalse")
                    {
                        DropDownList cbo = (DropDownList)phControls.FindControl("cbo" + dr["FieldName"].ToString());
                        if (cbo != null)
                        {
                            if (cbo.Items.Count > 0)
                            {
                                if (cbo.SelectedValue != "")
                                {
                                    strWhere = strWhere + " and " + strTableName + "." + dr["FieldName"].ToString() + " = " + cbo.SelectedValue;
                                }
                            }
                        }
                    }
                }

                Class.LS.clsMasterList.bindDataGrid(ref grdList, strTableID, strWhere);
            }
            catch (Exception ex)
            {
                lblErr.Text = ex.Message;
            }
        }

        /// <summary>
        /// Builds the same filter text as doSearch, from the same controls and by the same rules.
        /// </summary>
        private void doSearch_grd(string strTableID, DataTable dtFields)
        {
            try
            {
                string strTableName = Class.LS.clsMasterList.getTableName(strTableID);
                string strWhere = "";

                foreach (DataRow dr in dtFields.Rows)
                {
                    if (dr["ControlType"].ToString() == "TextBox")
                    {
                        System.Web.UI.WebControls.TextBox txt = (System.Web.UI.WebControls.TextBox)phControls.FindControl("txt" + dr["FieldName"].ToString());
                        if (txt != null)
                        {
                            if (txt.Text != "")
                            {
                                if (dr["DataType"].ToString().ToUpper().IndexOf("CHAR") >= 0)
                                    strWhere = strWhere + " and " + strTableName + "." + dr["FieldName"].ToString() + " like N'%" + txt.Text.Replace("'", "''") + "%'";
                                else
                                    strWhere = strWhere + " and " + strTableName + "." + dr["FieldName"].ToString() + " = " + toNumericLiteral(txt.Text);
                            }
                        }
                    }
                    else if (dr["ControlType"].ToString() == "DropDown")
                    {
                        DropDownList cbo = (DropDownList)phControls.FindControl("cbo" + dr["FieldName"].ToString());
                        if (cbo != null)
                        {
                            if (cbo.Items.Count > 0)
                            {
                                if (cbo.SelectedValue != "")
                                {
                                    strWhere = strWhere + " and " + strTableName + "." + dr["FieldName"].ToString() + " = " + cbo.SelectedValue;
                                }
                            }
                        }
                    }
                    else if (dr["ControlType"].ToString() == "DropDownTrueFalse")
                    {
                        DropDownList cbo = (DropDownList)phControls.FindControl("cbo" + dr["FieldName"].ToString());
                        if (cbo != null)
                        {
                            if (cbo.Items.Count > 0)
                            {
                                if (cbo.SelectedValue != "")
                                {
                                    strWhere = strWhere + " and " + strTableName + "." + dr["FieldName"].ToString() + " = " + cbo.SelectedValue;
                                }
                            }
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                lblErr.Text = ex.Message;
            }
        }

        /// <summary>
        /// Clears highlights through doValidate's reset mode, empties the text boxes and moves each
        /// drop-down to its first item. For DropDownTrueFalse fields it clears a check box with ID
        /// "chk" plus the field name when one exists.
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();
            DataTable dtFields = Class.LS.clsMasterList.getTableField(strTableID);
            doValidate(strTableID, dtFields, false);

            foreach (DataRow dr in dtFields.Rows)
            {
                if (dr["ControlType"].ToString() == "TextBox")
                {
                    System.Web.UI.WebControls.TextBox txt = (System.Web.UI.WebControls.TextBox)phControls.FindControl("txt" + dr["FieldName"].ToString());
                    if (txt != null)
                        txt.Text = "";
                }
                else if (dr["ControlType"].ToString() == "DropDown")
                {
                    DropDownList cbo = (DropDownList)phControls.FindControl("cbo" + dr["FieldName"].ToString());
                    if (cbo != null)
                        if (cbo.Items.Count > 0)
                            cbo.SelectedIndex = 0;
                }
                else if (dr["ControlType"].ToString() == "DropDownTrueFalse")
                {
                    CheckBox chk = (CheckBox)phControls.FindControl("chk" + dr["FieldName"].ToString());
                    if (chk != null)
                        chk.Checked = false;
                }
            }
        }

        /// <summary>
        /// Validates the form, removes single quotes from the text boxes, then chooses insert or
        /// update by the key box and clears the form. When validation fails, nothing is saved and
        /// the form keeps its values so the pink highlights stay visible.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();
            DataTable dtFields = Class.LS.clsMasterList.getTableField(strTableID);
            bool isAdd = false;

            clsUtil.ShowMsgBox(this, clsSysParam.Msg.Delete, "", false);

            bool isValidate = doValidate(strTableID, dtFields, true);
            if (!isValidate)
            {
                lblErr.Text = "Please fill in blank below (*), or data must be right";
            }
            else
            {

                #region xóa dấu ' để tránh lỗi trong câu lệnh sql
                // Every text box loses its single quotes before the SQL text is built, so
                // "O'Brien" is stored as "OBrien".
                foreach (DataRow dr in dtFields.Rows)
                {
                    if (dr["ControlType"].ToString() == "TextBox")
                    {
                        System.Web.UI.WebControls.TextBox txt = (System.Web.UI.WebControls.TextBox)phControls.FindControl("txt" + dr["FieldName"].ToString());
                        txt.Text = txt.Text.Replace("'", ""); ;
                    }
                }

                #endregion 

                // Only the first key field decides. An empty key box means a new record, so doSave
                // runs; a filled one, or no key field at all, means doUpdate.
                foreach (DataRow dr in dtFields.Rows)
                {
                    if (bool.Parse(dr["IsKey"].ToString()))
                    {
                        System.Web.UI.WebControls.TextBox txt = (System.Web.UI.WebControls.TextBox)phControls.FindControl("txt" + dr["FieldName"].ToString());
                        if (txt != null)
                        {
                            if (txt.Text == "")
                                isAdd = true;
                        }
                        break;
                    }
                }

                if (isAdd)
                {
                    doSave(strTableID, dtFields);
                }
                else
                {
                    doUpdate(strTableID, dtFields);
                }

                // Resets the form after every attempt. doSave and doUpdate report problems through
                // lblErr instead of throwing, so this also runs after a duplicate-code stop.
                btnReset_Click(sender, e);
            }
        }

        /// <summary>
        /// Clears highlights and deletes the rows collected into strSelected by Page_Load earlier
        /// in this request.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();
            DataTable dtFields = Class.LS.clsMasterList.getTableField(strTableID);
            doValidate(strTableID, dtFields, false);
            doDelete(strTableID);
        }

        /// <summary>
        /// Clears highlights, then applies the form values as a grid filter through doSearch.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();
            DataTable dtFields = Class.LS.clsMasterList.getTableField(strTableID);
            doValidate(strTableID, dtFields, false);
            doSearch(strTableID, dtFields);

            BindingGrid();
        }
        /// <summary>
        /// Reads the current table ID and loads its field list.
        /// </summary>
        protected void BindingGrid()
        {
            string strTableID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();
            DataTable dtFields = Class.LS.clsMasterList.getTableField(strTableID);
        }

        
    }
}
