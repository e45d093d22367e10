/*
 * Builds a generic edit form for the table named by the ID request parameter, from field metadata
 * returned by clsMasterList. Page_Load rebuilds the form on every request and fills the grid once.
 * A grid command copies a row into the form, and the Add, Save and Delete buttons read the form
 * back. Controls are located by the prefix txt, cbo or chk followed by the field name, which ties
 * form building, loading and writing together. Writes are SQL fragments assembled as text for
 * clsMasterList.execCommand, after which the grid is rebound. Errors surface in lblErr.
 */
using System;
using System.Drawing;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using HRMCore.Class.LS;


namespace iHRP_DORREZO.SELNERIO
{
    public class MasterList : System.Web.UI.Page
    {
        protected Framework.Controls.PageLinks PageLinks;
        protected System.Web.UI.WebControls.Label lblFormHeader;
        protected System.Web.UI.WebControls.Label lblErr;
        /// <summary>
        /// Holds the generated form table. Every FindControl lookup for a txt, cbo or chk control
        /// searches only inside it.
        /// </summary>
        protected System.Web.UI.WebControls.PlaceHolder phControls;
        protected System.Web.UI.WebControls.Button btnAddNew;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnDelete;
        protected System.Web.UI.WebControls.Label Label1;
        /// <summary>
        /// DataKeyField names the key column, and DataKeys holds each row's key value.
        /// setDataToForm and doDelete read both.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid dtgList;

        //--------------------------------------------------------------------------------------------

        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Request.Params covers the query string, the form, cookies and server variables.
                // A missing entry yields an empty string, never null.
                string strTableID = (Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString());
                string strQuery = (Request.Params["query"] == null ? "" : Request.Params["query"].ToString());

                // Dynamic controls must be recreated on every request, postbacks included, before
                // the button and grid handlers run. Without this, FindControl returns null and
                // posted values are lost.
                createFormTable(strTableID);
                // The grid is bound only on the first load. Afterwards it is restored from view
                // state until a save, update or delete rebinds it.
                if (!IsPostBack) clsMasterList.bindDataGrid(ref dtgList, strTableID, strQuery);
            }
            catch (Exception ex) { lblErr.Text = ex.Message; }
        }

        //--------------------------------------------------------------------------------------------

        #region Function

        private void createFormTable(string strTableID)
        {
            // The header comes from clsMasterList and is shown in upper case.
            lblFormHeader.Text = clsMasterList.getTableHeader(strTableID).ToUpper();
            
            Table tbForm = new Table();
            TableRow	trForm;
            TableCell	tcLabel, tcControl;
            Label		lbFieldName;

            DataTable dtFields = clsMasterList.getTableField(strTableID);
            foreach(DataRow drField in dtFields.Rows)
            {
                // bool.Parse accepts only True or False, in any letter case. A value such as 1 or
                // an empty string throws, and Page_Load shows the message in lblErr.
                if (!bool.Parse(drField["Visible"].ToString())) continue;
                
                trForm = new TableRow();
                tcLabel = new TableCell();

                lbFieldName = new Label();
                // Label IDs follow the same naming rule as the inputs, with the prefix lbl plus
                // the field name.
                lbFieldName.ID = "lbl" + drField["FieldName"].ToString();
                lbFieldName.Text = drField["NameVN"].ToString();
                tcLabel.Controls.Add(lbFieldName);
                
                // Required fields get a red " (*)" after their caption.
                if (bool.Parse(drField["IsRequire"].ToString()))
                {
                    Label	lbStar;
                    lbStar = new Label();
                    lbStar.Text = " (*)";
                    lbStar.ForeColor = Color.Red;
                    tcLabel.Controls.Add(lbStar);
                }

                tcControl = new TableCell();
                // getControl creates the input for this field. The rest of the page expects it to
                // be named txt, cbo or chk plus the field name.
                tcControl.Controls.Add(clsMasterList.getControl(drField));

                trForm.Cells.Add(tcLabel);
                trForm.Cells.Add(tcControl);
                tbForm.Rows.Add(trForm);
            }

            phControls.Controls.Add(tbForm);
        }
        
        //--------------------------------------------------------------------------------------------

        private void setDataToForm(int intGridSelectedIndex)
        {
            string strTableID = (Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString());
            string strKeyField = dtgList.DataKeyField;
            // Key of the clicked row, with padding removed, so 'A01   ' becomes 'A01'.
            string strKeyValue = dtgList.DataKeys[intGridSelectedIndex].ToString().Trim();
    
            DataTable dtData = clsMasterList.getTableDataByKey(strTableID, strKeyField, strKeyValue);
            DataTable dtFields = clsMasterList.getTableField(strTableID);

            // No matching row leaves the form as it was.
            if (dtData.Rows.Count <= 0) return;
            
            // Walks every field, visible or not. Hidden fields have no control, so FindControl
            // returns null and they are skipped.
            foreach(DataRow drField in dtFields.Rows)
            {
                if (drField["ControlType"].ToString() == "TextBox")
                {
                    TextBox txtText;
                    txtText = (TextBox) phControls.FindControl("txt" + drField["FieldName"].ToString());
                    if (txtText != null) txtText.Text = dtData.Rows[0][drField["FieldName"].ToString()].ToString();
                }
                else if (drField["ControlType"].ToString() == "DropDown")
                {
                    DropDownList cboDrop;
                    cboDrop = (DropDownList) phControls.FindControl("cbo" + drField["FieldName"].ToString());
                    // The list must already have items. Setting SelectedValue to a value not among
                    // them throws ArgumentOutOfRangeException, which dtgList_ItemCommand shows in
                    // lblErr.
                    if (cboDrop != null)
                        if (cboDrop.Items.Count > 0) 
                            cboDrop.SelectedValue = dtData.Rows[0][drField["FieldName"].ToString()].ToString();
                }
                else if (drField["ControlType"].ToString() == "CheckBox")
                {
                    CheckBox chkCheck;
                    chkCheck = (CheckBox) phControls.FindControl("chk" + drField["FieldName"].ToString());
                    // The stored value must parse as True or False. An empty or null column gives
                    // "" and makes bool.Parse throw.
                    if (chkCheck != null) chkCheck.Checked = bool.Parse(dtData.Rows[0][drField["FieldName"].ToString()].ToString());
                }
            }
        }

        //--------------------------------------------------------------------------------------------

        private void doSave(string strTableID, DataTable dtFields, string strQuery)
        {
            try
            {
                string strFieldName = "", strValue = "";

                foreach(DataRow drField in dtFields.Rows)
                {
                    // Key columns are left out of the column and value lists of the insert.
                    if (bool.Parse(drField["IsKey"].ToString())) continue;

                    if (drField["ControlType"].ToString() == "TextBox")
                    {
                        TextBox txtText;
                        txtText = (TextBox) phControls.FindControl("txt" + drField["FieldName"].ToString());
                        if (txtText != null)
                        {
                            strFieldName += ", " + drField["FieldName"].ToString();
                            // A DataType containing CHAR, such as VARCHAR or NVARCHAR, gets an
                            // N'...' Unicode literal with doubled quotes, so O'Neil becomes
                            // N'O''Neil'. Other types are quoted by toSqlLiteral.
                            if (drField["DataType"].ToString().ToUpper().IndexOf("CHAR") >= 0)
                                strValue += ", N'" + txtText.Text.Replace("'", "''") + "'";
                            else
                                strValue += ", " + toSqlLiteral(txtText.Text);
                        }
                    }
                    else if (drField["ControlType"].ToString() == "DropDown")
                    {
                        DropDownList cboDrop;
                        cboDrop = (DropDownList) phControls.FindControl("cbo" + drField["FieldName"].ToString());
                        if (cboDrop != null)
                        {
                            if (cboDrop.Items.Count > 0) 
                            {
                                strFieldName += ", " + drField["FieldName"].ToString();
                                strValue += ", " + toSqlLiteral(cboDrop.SelectedValue);
                            }
                        }
                    }
                    else if (drField["ControlType"].ToString() == "CheckBox")
                    {
                        CheckBox chkCheck;
                        chkCheck = (CheckBox) phControls.FindControl("chk" + drField["FieldName"].ToString());
                        if (chkCheck != null) 
                        {
                            strFieldName += ", " + drField["FieldName"].ToString();
                            // Checkboxes are written as 1 or 0.
                            strValue += ", " + (chkCheck.Checked ? "1" : "0");
                        }
                    }
                }
                
                // Every piece starts with ", ", so the first two characters are cut: ", Name,
                // Code" becomes "Name, Code". With no fields both strings stay empty.
                if (strFieldName.Length > 2) strFieldName = strFieldName.Substring(2);
                if (strValue.Length   > 2) strValue   = strValue.Substring(2);

                // The column list goes in the third argument and the value list in the fourth. No
                // condition is passed for an insert.
                clsMasterList.execCommand("Insert", strTableID, strFieldName, strValue, null);
                clsMasterList.bindDataGrid(ref dtgList, strTableID, strQuery);
            }
            catch (Exception ex) { lblErr.Text = ex.Message; }
        }

        //--------------------------------------------------------------------------------------------
        
        private void doUpdate(string strTableID, DataTable dtFields, string strQuery)
        {
            try
            {
                string strValue = "", strFieldName = "";
                
                foreach(DataRow drField in dtFields.Rows)
                {
                    // A key field is read from its text box whatever its ControlType. The text box
                    // must exist; if it does not, the exception lands in lblErr.
                    if (bool.Parse(drField["IsKey"].ToString()))
                    {
                        TextBox txtText;
                        txtText = (TextBox) phControls.FindControl("txt" + drField["FieldName"].ToString());
                        // Produces the condition, for example ID = 'A01'. With several key fields,
                        // each one replaces the last, so only the last field's condition remains.
                        strFieldName = drField["FieldName"].ToString() + " = " + toSqlLiteral(txtText.Text);
                    }
                    else if (drField["ControlType"].ToString() == "TextBox")
                    {
                        TextBox txtText;
                        txtText = (TextBox) phControls.FindControl("txt" + drField["FieldName"].ToString());
                        
                        if (txtText != null)
                            if (drField["DataType"].ToString().ToUpper().IndexOf("CHAR") >= 0)
                                strValue = strValue + ", " + drField["FieldName"].ToString() + " = N'" + txtText.Text.Replace("'", "''") + "'";
                            else
                                strValue = strValue + ", " + drField["FieldName"].ToString() + " = " + toSqlLiteral(txtText.Text) + "";
                    }
                    else if (drField["ControlType"].ToString() == "DropDown")
                    {
                        DropDownList cboDrop;
                        cboDrop = (DropDownList) phControls.FindControl("cbo" + drField["FieldName"].ToString());
                        if (cboDrop != null)
                            if (cboDrop.Items.Count > 0) 
                                strValue = strValue + ", " + drField["FieldName"].ToString() + " = " + toSqlLiteral(cboDrop.SelectedValue) + "";
                    }
                    else if (drField["ControlType"].ToString() == "CheckBox")
                    {
                        CheckBox chkCheck;
                        chkCheck = (CheckBox) phControls.FindControl("chk" + drField["FieldName"].ToString());
                        if (chkCheck != null)
                            strValue = strValue + ", " + drField["FieldName"].ToString() + " = " + (chkCheck.Checked ? "1" : "0");
                    }
                }
                
                // Removes the leading ", ", so ", Name = N'Ann', Active = 1" becomes "Name =
                // N'Ann', Active = 1".
                if (strValue.Length > 2) strValue = strValue.Substring(2);

                // For an update, the assignment list is the third argument and the key condition
                // the fifth.
                clsMasterList.execCommand("Update", strTableID, strValue, null, strFieldName);
                clsMasterList.bindDataGrid(ref dtgList, strTableID, strQuery);
            }
            catch (Exception ex) { lblErr.Text = ex.Message; }
        }

        //--------------------------------------------------------------------------------------------
        
        private void doDelete(string strTableID, string strQuery)
        {
            try
            {
                string strKey = "";

                // Every grid row must contain a CheckBox with ID chkSelect. A missing one throws
                // NullReferenceException into lblErr.
                bool[] isSelect = new bool [dtgList.Items.Count];
                for (int i = 0; i < dtgList.Items.Count; i++)
                   isSelect[i] = ((CheckBox)dtgList.Items[i].FindControl("chkSelect")).Checked;

                for (int i = 0; i < dtgList.Items.Count; i++)
                    if (isSelect[i]) strKey = strKey + ", " + toSqlLiteral(dtgList.DataKeys[i].ToString().Trim());
                
                if (strKey.Length > 2) strKey = strKey.Substring(2);
                // The result looks like Code in ('A', 'B'). With nothing ticked it becomes Code in
                // (), and whatever execCommand then raises is shown in lblErr.
                strKey = dtgList.DataKeyField + " in (" + strKey + ")";

                clsMasterList.execCommand("Delete", strTableID, null, null, strKey);
                clsMasterList.bindDataGrid(ref dtgList, strTableID, strQuery);
            }
            catch (Exception ex) { lblErr.Text = ex.Message; }
        }

        //--------------------------------------------------------------------------------------------

        private static string toSqlLiteral(string strValue)
        {
            // Wraps the value in single quotes and doubles any embedded quote, so It's becomes
            // 'It''s'. A null value becomes ''.
            return "'" + (strValue == null ? "" : strValue).Replace("'", "''") + "'";
        }
        #endregion
        
        //--------------------------------------------------------------------------------------------

        protected void dtgList_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
        }

        //--------------------------------------------------------------------------------------------

        protected void dtgList_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                // Any command raised from a grid row loads that row into the form, using the row's
                // position in the current page of the grid.
                setDataToForm(e.Item.ItemIndex);
            }
            catch (Exception ex) { lblErr.Text = ex.Message; }
        }

        //--------------------------------------------------------------------------------------------

        protected void dtgList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        //--------------------------------------------------------------------------------------------

        protected void btnAddNew_Click(object sender, System.EventArgs e)
        {
            string strTableID = (Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString());

            DataTable dtFields = clsMasterList.getTableField(strTableID);
            foreach(DataRow drField in dtFields.Rows)
            {
                // Clears every field, the key text box included. An empty key box is what makes
                // the next Save an insert.
                if (drField["ControlType"].ToString() == "TextBox")
                {
                    TextBox txtText;
                    txtText = (TextBox) phControls.FindControl("txt" + drField["FieldName"].ToString());
                    if (txtText != null) txtText.Text = "";
                }
                else if (drField["ControlType"].ToString() == "DropDown")
                {
                    DropDownList cboDrop;
                    cboDrop = (DropDownList) phControls.FindControl("cbo" + drField["FieldName"].ToString());
                    if (cboDrop != null)
                        if (cboDrop.Items.Count > 0) 
                            cboDrop.SelectedIndex = 0;
                }
                else if (drField["ControlType"].ToString() == "CheckBox")
                {
                    CheckBox chkCheck;
                    chkCheck = (CheckBox) phControls.FindControl("chk" + drField["FieldName"].ToString());
                    if (chkCheck != null) chkCheck.Checked = false;
                }
            }
        }

        //--------------------------------------------------------------------------------------------

        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            string strTableID = (Request.Params["ID"]    == null ? "" : Request.Params["ID"].ToString());
            string strQuery   = (Request.Params["query"] == null ? "" : Request.Params["query"].ToString());

            DataTable dtFields = clsMasterList.getTableField(strTableID);
            bool isNew = false;
            // Cleared first, so the check after saving reflects only this save.
            lblErr.Text = "";
            foreach(DataRow drField in dtFields.Rows)
            {
                // Only the first key field decides the mode. An empty key text box means insert. A
                // filled or missing one means update.
                if (bool.Parse(drField["IsKey"].ToString()))
                {
                    TextBox txtText;
                    txtText = (TextBox) phControls.FindControl("txt" + drField["FieldName"].ToString());
                    if (txtText != null)
                        if (txtText.Text == "") isNew = true;
                    break;
                }
            }

            // doSave and doUpdate each catch their own errors and write them to lblErr.
            if (isNew)	doSave(strTableID, dtFields, strQuery);
			else		doUpdate(strTableID, dtFields, strQuery);
            
            // After a successful write the form is cleared for the next entry. On failure the
            // entered values stay, so the user can correct them.
            if (lblErr.Text == "") btnAddNew_Click(sender, e);
        }

        //--------------------------------------------------------------------------------------------

        protected void btnDelete_Click(object sender, System.EventArgs e)
        {
            string strTableID = (Request.Params["ID"]    == null ? "" : Request.Params["ID"].ToString());
            string strQuery   = (Request.Params["query"] == null ? "" : Request.Params["query"].ToString());

            // Deletes the rows ticked in the grid's chkSelect boxes, then rebinds the grid with
            // the same query.
            doDelete(strTableID, strQuery);
        }
    }
}
