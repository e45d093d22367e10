/*
 * Serves a master-data editor driven by metadata: the spfrmLS_MasterList procedure, called with a
 * table ID, returns one row per table (physical name and header) and one row per field (name,
 * control type, width, alignment, key flag). Those field rows are used in three ways: to compose a
 * SELECT with lookup joins, to lay out the columns of a ComponentArt grid, and to build ASP.NET
 * input controls for one field. Writes go back through the same procedure with an activity name.
 * generateTableField seeds the field rows from the physical table's column schema, and
 * checkIsReady reads a readiness flag. Each method builds its own command and hands it to
 * clsCommon, so calls share no state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using Framework.Com;
using ComponentArt.Web.UI;
using TextAlign = ComponentArt.Web.UI.TextAlign;

namespace HRMCore.Class.LS
{
    public class clsMasterList
    {
        #region GetDataEdit

        /// <summary>
        /// Returns TableHeader from the first metadata row for the ID, or an empty string when the
        /// procedure returns no rows.
        /// </summary>
        public static string getTableHeader(string strTableID)
        {
            using (SqlCommand sqlM = new SqlCommand(@"spfrmLS_MasterList"))
            {
                sqlM.CommandType = CommandType.StoredProcedure;
                sqlM.Parameters.AddWithValue("@Activity", "GetTableByID");
                sqlM.Parameters.AddWithValue("@TableID", strTableID);
                DataTable dtM = clsCommon.GetData(sqlM);
                if (dtM.Rows.Count > 0)
                    return dtM.Rows[0]["TableHeader"].ToString();
                else
                    return "";
            }
        }

        /// <summary>
        /// Same lookup as getTableHeader but returns TableName, or "" when nothing matches. That ""
        /// is then passed on as the table name by every caller. Most methods below call this, so
        /// each of them makes one extra database round trip.
        /// </summary>
        public static string getTableName(string strTableID)
        {
            using (SqlCommand sqlM = new SqlCommand(@"spfrmLS_MasterList"))
            {
                sqlM.CommandType = CommandType.StoredProcedure;
                sqlM.Parameters.AddWithValue("@Activity", "GetTableByID");
                sqlM.Parameters.AddWithValue("@TableID", strTableID);
                DataTable dtM = clsCommon.GetData(sqlM);
                if (dtM.Rows.Count > 0)
                    return dtM.Rows[0]["TableName"].ToString();
                else
                    return "";
            }
        }

        /// <summary>
        /// Returns the per-field metadata rows. Methods in this class read FieldName, IsKey,
        /// ControlType, Width, MaxLength, IsMultiLine, NameVN, Align, DataSource and
        /// DataSourceDisplayField from them.
        /// </summary>
        public static DataTable getTableField(string strTableID)
        {
            using (SqlCommand sqlM = new SqlCommand(@"spfrmLS_MasterList"))
            {
                sqlM.CommandType = CommandType.StoredProcedure;
                sqlM.Parameters.AddWithValue("@Activity", "GetTableFieldByID");
                sqlM.Parameters.AddWithValue("@TableID", strTableID);
                return clsCommon.GetData(sqlM);
            }
        }

        /// <summary>
        /// Uses the first field flagged IsKey as the key column and loads the rows whose key equals
        /// strKeyValue. If no field is flagged, strField stays empty.
        /// </summary>
        public static DataTable getTableDataByKey(string strTableID, string strKeyValue)
        {
            string strField = "";
            DataTable dtField = getTableField(strTableID);
            try
            {
                foreach (DataRow dr in dtField.Rows)
                {
                    // bool.Parse accepts only "True" or "False" in any case. A DBNull IsKey yields
                    // "" and throws, and the catch below turns that into an empty table.
                    if (bool.Parse(dr["IsKey"].ToString()))
                    {
                        strField = dr["FieldName"].ToString();
                        break;
                    }
                }

                using (SqlCommand sqlM = new SqlCommand(@"sp_GetDataCombo"))
                {
                    sqlM.CommandType = CommandType.StoredProcedure;
                    sqlM.Parameters.AddWithValue("@TableName", getTableName(strTableID));
                    // Quotes the value and doubles single quotes, and turns null into ''. For
                    // example, key EmpCode and value O'Neil give " and EmpCode = 'O''Neil'".
                    sqlM.Parameters.AddWithValue("@Where", " and " + strField + " = '" + (strKeyValue ?? "").Replace("'", "''") + "'");
                    sqlM.Parameters.AddWithValue("@Sort", strField);
                    return clsCommon.GetData(sqlM);
                }
            }
            catch
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Passes the field and value lists to the GetDataByCode activity unchanged. Any exception,
        /// whether from the metadata lookups or the procedure, gives an empty DataTable, so callers
        /// cannot tell a miss from an error.
        /// </summary>
        public static DataTable getTableDataByCode(string strTableID, string strFieldName, string strCodeValue)
        {
            DataTable dtField = getTableField(strTableID);
            try
            {
                using (SqlCommand sqlM = new SqlCommand(@"spfrmLS_MasterList"))
                {
                    sqlM.CommandType = CommandType.StoredProcedure;
                    sqlM.Parameters.AddWithValue("@Activity", "GetDataByCode");
                    sqlM.Parameters.AddWithValue("@TableName", getTableName(strTableID));
                    sqlM.Parameters.AddWithValue("@Fields", strFieldName);
                    sqlM.Parameters.AddWithValue("@Values", strCodeValue);
                    return clsCommon.GetData(sqlM);
                }
            }
            catch
            {
                return new DataTable();
            }
        }

        #endregion GetDataEdit

        #region GetDataView

        /// <summary>
        /// Builds the select list, FROM clause and sort column from the field rows. Example: table
        /// Emp with EmpID (key, TextBox), DeptID (DropDown, source Dept, display DeptName) and
        /// Active (DropDownTrueFalse) gives fields "Emp.EmpID, Dept.DeptID, Dept.DeptName, CASE
        /// Emp.Active WHEN 1 THEN 'X' ELSE '' END AS Active", FROM "Emp inner join Dept on
        /// Emp.DeptID = Dept.DeptID", and sort "EmpID".
        /// </summary>
        public static DataTable getTableData(string strTableName, DataTable dtFields, string strWhere)
        {
            string strSelect = "";
            string strFrom = strTableName;
            string strSource = "";
            string strSort = "";
            foreach (DataRow dr in dtFields.Rows)
            {
                // If several rows are flagged as key, the last one becomes the sort column.
                if (bool.Parse(dr["IsKey"].ToString()))
                    strSort = dr["FieldName"].ToString();

                if (dr["ControlType"].ToString() == "DropDown")
                {
                    strSource = dr["DataSource"].ToString();
                    strSelect = strSelect + ", " + strSource + "." + dr["FieldName"].ToString() + ", " + strSource + "." + dr["DataSourceDisplayField"].ToString();
                    // The join expects the lookup table to use the same column name as the foreign
                    // key. Because it is an inner join, rows with no match or a null foreign key
                    // are left out of the result.
                    strFrom = strFrom + " inner join " + strSource + " on " + strTableName + "." + dr["FieldName"].ToString() + " = " + strSource + "." + dr["FieldName"].ToString();
                }
                else if (dr["ControlType"].ToString() == "DropDownTrueFalse")
                {
                    // A bit value of 1 shows as "X" and anything else as blank. The expression is
                    // aliased back to the field name so the grid column's DataField still matches.
                    strSelect = strSelect + ", CASE " + strTableName + "." + dr["FieldName"].ToString() + " WHEN 1 THEN '" + "X" + "' ELSE '' END AS " + dr["FieldName"].ToString();
                }
                else
                {
                    strSelect = strSelect + ", " + strTableName + "." + dr["FieldName"].ToString();
                }
            }
            // Strips the leading ", " added before the first field. With no field rows, strSelect
            // is empty and Substring(2) throws ArgumentOutOfRangeException.
            strSelect = strSelect.Substring(2);
            using (SqlCommand sqlM = new SqlCommand(@"sp_GetDataCombo"))
            {
                sqlM.CommandType = CommandType.StoredProcedure;
                sqlM.Parameters.AddWithValue("@TableName", strFrom);
                sqlM.Parameters.AddWithValue("@Fields", strSelect);
                sqlM.Parameters.AddWithValue("@Where", strWhere);
                sqlM.Parameters.AddWithValue("@Sort", strSort);
                return clsCommon.GetData(sqlM);
            }
        }

        /// <summary>
        /// Creates an unbound input control for one field row. Its ID is "txt" or "cbo" followed by
        /// FieldName. The switch matches the ControlType text exactly, and any other value returns
        /// null.
        /// </summary>
        public static Control getControl(DataRow dr)
        {
            clsAllCombo objCombo = new clsAllCombo();
            switch (dr["ControlType"].ToString())
            {
                case "TextBox":
                    {
                        TextBox txt = new TextBox();
                        txt.ID = "txt" + dr["FieldName"].ToString();
                        // Width and MaxLength must parse as integers. A DBNull value becomes ""
                        // and int.Parse throws FormatException, which is not caught here.
                        txt.Width = int.Parse(dr["Width"].ToString());
                        txt.MaxLength = int.Parse(dr["MaxLength"].ToString());
                        if (bool.Parse(dr["IsKey"].ToString()))
                            txt.ReadOnly = true;
                        if (bool.Parse(dr["IsMultiLine"].ToString()))
                            txt.TextMode = TextBoxMode.MultiLine;
                        return txt;
                    }
                case "DropDown":
                    {
                        DropDownList cbo = new DropDownList();
                        cbo.ID = "cbo" + dr["FieldName"].ToString();
                        cbo.Width = int.Parse(dr["Width"].ToString());
                        cbo.DataTextField = "Name";
                        cbo.DataValueField = "ID";
                        // Loads the lookup table with FieldName as ID and DataSourceDisplayField
                        // as Name, sorted by FieldName. These aliases match DataValueField and
                        // DataTextField above.
                        cbo.DataSource = objCombo.GetDataCombo(dr["DataSource"].ToString(), dr["FieldName"].ToString() + " as ID," + dr["DataSourceDisplayField"].ToString() + " as Name", "", dr["FieldName"].ToString(), "").DefaultView;
                        cbo.DataBind();
                        // The blank entry is inserted after DataBind so binding does not drop it,
                        // and it is selected as the default.
                        cbo.Items.Insert(0, new ListItem(""));
                        cbo.SelectedIndex = 0;
                        return cbo;
                    }
                case "DropDownTrueFalse":
                    {
                        DropDownList cbo = new DropDownList();
                        // Values "1" and "0" line up with bit storage. The blank item inserted at
                        // index 0 is the default and means no value chosen.
                        ListItem itY = new ListItem("Yes", "1");
                        ListItem itN = new ListItem("No", "0");
                        cbo.Items.Add(itY);
                        cbo.Items.Add(itN);
                        cbo.Items.Insert(0, new ListItem(""));
                        cbo.SelectedIndex = 0;
                        cbo.ID = "cbo" + dr["FieldName"].ToString();
                        cbo.Width = int.Parse(dr["Width"].ToString());
                        return cbo;
                    }
            }
            return null;
        }

        /// <summary>
        /// Clears level 0 and adds one column per field row in row order, headed by NameVN. It then
        /// appends fixed 50-pixel Edit and Select columns.
        /// </summary>
        public static void createDataGrid(ref Grid grd, DataTable dtFields)
        {
            int iTotalWidth = 0;
            grd.Levels[0].Columns.Clear();
            foreach (DataRow dr in dtFields.Rows)
            {
                GridColumn col = new GridColumn();
                col.HeadingText = dr["NameVN"].ToString();
                // getControlType trims and ignores case, so "dropdown " counts as DropDown here
                // even though getTableData and getControl compare exactly. Lookup columns display
                // the joined display field instead of the raw ID.
                if (getControlType(dr["ControlType"].ToString()) == ControlTypes.DropDown)
                    col.DataField = dr["DataSourceDisplayField"].ToString();
                else
                    col.DataField = dr["FieldName"].ToString();
                if (bool.Parse(dr["IsKey"].ToString()))
                {
                    // The key column is hidden but still set as DataKeyField, so each grid row
                    // carries its key.
                    grd.Levels[0].DataKeyField = dr["FieldName"].ToString();
                    col.Visible = false;
                }
                col.Width = int.Parse(dr["Width"].ToString());
                // A missing value in a DataRow is DBNull, not null, so this reads as "". getAlign
                // then maps it to Left.
                col.Align = getAlign((dr["Align"] == null ? "" : dr["Align"].ToString()));

                grd.Levels[0].Columns.Add(col);
                iTotalWidth += int.Parse(dr["Width"].ToString());
            }

            GridColumn colEdit = new GridColumn();
            colEdit.HeadingText = "Edit";
            colEdit.ColumnType = GridColumnType.Default;
            colEdit.Align = TextAlign.Center;
            colEdit.Width = 50;
            colEdit.FixedWidth = true;
            // The Edit cell is rendered by the grid's server template with the ID "EditTemplate".
            colEdit.DataCellServerTemplateId = "EditTemplate";
            grd.Levels[0].Columns.Add(colEdit);

            GridColumn colSel = new GridColumn();
            // "Select" matches the Boolean column that bindDataGrid adds to the data table before
            // binding.
            colSel.DataField = "Select";
            colSel.HeadingText = "Select";
            colSel.ColumnType = GridColumnType.CheckBox;
            colSel.Align = TextAlign.Center;
            colSel.Width = 50;
            colSel.FixedWidth = true;
            colSel.AllowEditing = InheritBool.False;
            grd.Levels[0].Columns.Add(colSel);
        }

        /// <summary>
        /// Runs the full sequence: resolve the name and fields, rebuild the grid columns, load the
        /// rows with no filter, add the Select column, then bind.
        /// </summary>
        public static void bindDataGrid(ref Grid grd, string strTableID)
        {
            string strTableName = getTableName(strTableID);
            DataTable dtField = getTableField(strTableID);
            createDataGrid(ref grd, dtField);
            DataTable tblImages = getTableData(strTableName, dtField, null);
            //create the select column and add it to the table
            DataColumn dcSelect = new DataColumn();
            dcSelect.DataType = System.Type.GetType("System.Boolean");
            dcSelect.ColumnName = "Select";
            dcSelect.DefaultValue = false;
            // Adding the column fills every existing row with the default value false, so every
            // checkbox starts unchecked.
            tblImages.Columns.Add(dcSelect);
            tblImages.AcceptChanges();
            grd.DataSource = tblImages;
            grd.DataBind();
        }

        /// <summary>
        /// Same sequence as the overload above, but strWhere is passed to getTableData as the
        /// filter fragment.
        /// </summary>
        public static void bindDataGrid(ref Grid grd, string strTableID, string strWhere)
        {
            string strTableName = getTableName(strTableID);
            DataTable dtField = getTableField(strTableID);
            createDataGrid(ref grd, dtField);
            DataTable tblImages = getTableData(strTableName, dtField, strWhere);
            //create the select column and add it to the table
            DataColumn dcSelect = new DataColumn();
            dcSelect.DataType = System.Type.GetType("System.Boolean");
            dcSelect.ColumnName = "Select";
            dcSelect.DefaultValue = false;
            tblImages.Columns.Add(dcSelect);
            tblImages.AcceptChanges();
            grd.DataSource = tblImages;
            grd.DataBind();
        }

        #endregion GetDataView

        #region ModifyData

        /// <summary>
        /// Sends a single write to the procedure. strActivity selects the operation, and the
        /// fields, values and where text are passed as strings against the table name resolved from
        /// the ID.
        /// </summary>
        public static void execCommand(string strActivity, string strTableID, string strFields, string strValues, string strWhere)
        {
            using (SqlCommand sqlM = new SqlCommand("spfrmLS_MasterList"))
            {
                sqlM.CommandType = CommandType.StoredProcedure;
                sqlM.Parameters.AddWithValue("@Activity", strActivity);
                sqlM.Parameters.AddWithValue("@TableName", getTableName(strTableID));
                sqlM.Parameters.AddWithValue("@Fields", strFields);
                sqlM.Parameters.AddWithValue("@Values", strValues);
                sqlM.Parameters.AddWithValue("@Where", strWhere);
                clsCommon.ExecuteNonQuery(sqlM);
            }
        }

        /// <summary>
        /// Reads IsReady from the first returned row. No rows, a null table, or a value that is not
        /// a boolean all throw inside the try, which writes the exception to the console and
        /// returns false.
        /// </summary>
        public static bool checkIsReady(string strTableID)
        {
            try
            {
                DataTable dtCheck;
                using (SqlCommand sqlM = new SqlCommand("spfrmLS_MasterList"))
                {
                    sqlM.CommandType = CommandType.StoredProcedure;
                    sqlM.Parameters.AddWithValue("@Activity", "IsReady");
                    sqlM.Parameters.AddWithValue("@TableID", strTableID);
                    dtCheck = clsCommon.GetData(sqlM);
                }
                Console.WriteLine("TableID: " + strTableID + " --> Is Ready: " + dtCheck.Rows[0]["IsReady"].ToString());
                return bool.Parse(dtCheck.Rows[0]["IsReady"].ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
        }

        /// <summary>
        /// Reads the physical table's column schema through the GetTableField activity and inserts
        /// one metadata row per column, with FieldNo counting up from 0. One command is reused for
        /// every insert, with its parameter values reassigned on each pass.
        /// </summary>
        public static void generateTableField(string strTableID)
        {
            string strTableName = getTableName(strTableID);
            DataTable dtField;
            using (SqlCommand sqlM = new SqlCommand("spfrmLS_MasterList"))
            {
                sqlM.CommandType = CommandType.StoredProcedure;
                sqlM.Parameters.AddWithValue("@Activity", "GetTableField");
                sqlM.Parameters.AddWithValue("@TableName", strTableName);

                dtField = clsCommon.GetData(sqlM);
            }

            if (dtField != null)
            {
                using (SqlCommand sqlM = new SqlCommand("spfrmLS_MasterList"))
                {
                    sqlM.CommandType = CommandType.StoredProcedure;
                    sqlM.Parameters.AddWithValue("@Activity", "InsertTableField");
                    // These null placeholders only create the parameters. The loop assigns every
                    // value before each execution.
                    sqlM.Parameters.AddWithValue("@FieldName", null);
                    sqlM.Parameters.AddWithValue("@NameVN", null);
                    sqlM.Parameters.AddWithValue("@NameEN", null);
                    sqlM.Parameters.AddWithValue("@DataType", null);
                    sqlM.Parameters.AddWithValue("@ControlType", null);
                    sqlM.Parameters.AddWithValue("@Width", null);
                    sqlM.Parameters.AddWithValue("@MaxLength", null);
                    sqlM.Parameters.AddWithValue("@Visible", null);
                    sqlM.Parameters.AddWithValue("@IsKey", null);
                    sqlM.Parameters.AddWithValue("@FieldNo", null);
                    sqlM.Parameters.AddWithValue("@TableID", null);
                    sqlM.Parameters.AddWithValue("@IsRequire", null);

                    int iFieldNo = 0;
                    foreach (DataRow dr in dtField.Rows)
                    {
                        sqlM.Parameters["@FieldName"].Value = dr["COLUMN_NAME"].ToString();
                        sqlM.Parameters["@NameVN"].Value = dr["COLUMN_NAME"].ToString();
                        sqlM.Parameters["@NameEN"].Value = dr["COLUMN_NAME"].ToString();
                        sqlM.Parameters["@DataType"].Value = dr["TYPE_NAME"].ToString();
                        sqlM.Parameters["@ControlType"].Value = getControlTypeByDataType(dr["TYPE_NAME"].ToString());
                        // Width is clamped from PRECISION: 30 gives 100, 120 stays 120, 4000 gives
                        // 250, and a non-numeric precision gives 100.
                        sqlM.Parameters["@Width"].Value = getControlWidth(dr["PRECISION"].ToString());
                        // MaxLength takes the raw precision unclamped, and int.Parse is unguarded.
                        // A non-numeric precision throws here, after earlier columns have already
                        // been inserted.
                        sqlM.Parameters["@MaxLength"].Value = int.Parse(dr["PRECISION"].ToString());
                        // A TYPE_NAME containing "IDENTITY" (for example "int identity") makes the
                        // column hidden and, on the next line, the key.
                        sqlM.Parameters["@Visible"].Value = getIsVisible(dr["TYPE_NAME"].ToString());
                        sqlM.Parameters["@IsKey"].Value = getIsKey(dr["TYPE_NAME"].ToString());
                        sqlM.Parameters["@FieldNo"].Value = iFieldNo++;
                        sqlM.Parameters["@TableID"].Value = int.Parse(strTableID);
                        // An IS_NULLABLE value of "NO" marks the field as required.
                        sqlM.Parameters["@IsRequire"].Value = getIsRequire(dr["IS_NULLABLE"].ToString());
                        clsCommon.ExecuteNonQuery(sqlM);
                    }
                }
            }
        }

        /// <summary>
        /// Maps an SQL type name to a control-type name. A name containing CHAR, the exact name
        /// INT, or any other unmatched name gives TextBox, and a name containing BIT gives
        /// DropDownTrueFalse. DropDown is never produced here. The result is the enum name, such as
        /// "TextBox", which is the same text getControl switches on.
        /// </summary>
        private static string getControlTypeByDataType(string strDataType)
        {
            ControlTypes itemp;
            if (strDataType.ToUpper().IndexOf("CHAR") >= 0)
            {
                itemp = ControlTypes.TextBox;
            }
            else if (strDataType.ToUpper() == "INT")
            {
                itemp = ControlTypes.TextBox;
            }
            else if (strDataType.ToUpper().IndexOf("BIT") >= 0)
            {
                itemp = ControlTypes.DropDownTrueFalse;
            }
            else
            {
                itemp = ControlTypes.TextBox;
            }
            return Enum.GetName(typeof(ControlTypes), itemp);
        }

        /// <summary>
        /// Parses a stored ControlType string into the enum. A blank or unknown value gives
        /// TextBox, never Unknown, and a null value throws NullReferenceException on Trim.
        /// </summary>
        private static ControlTypes getControlType(string strDataType)
        {
            ControlTypes itemp;
            if (strDataType.Trim().ToUpper() == "TEXTBOX")
            {
                itemp = ControlTypes.TextBox;
            }
            else if (strDataType.Trim().ToUpper() == "DROPDOWN")
            {
                itemp = ControlTypes.DropDown;
            }
            else if (strDataType.Trim().ToUpper() == "DROPDOWNTRUEFALSE")
            {
                itemp = ControlTypes.DropDownTrueFalse;
            }
            else
            {
                itemp = ControlTypes.TextBox;
            }
            return itemp;
        }

        /// <summary>
        /// Values below 50 are raised to 100 rather than 50, values above 250 are capped at 250,
        /// and values from 50 to 250 are kept as they are.
        /// </summary>
        private static int getControlWidth(string strPrecision)
        {
            int iWidth = 0;
            try
            {
                iWidth = int.Parse(strPrecision);
                if (iWidth < 50)
                    iWidth = 100;
                else if (iWidth > 250)
                    iWidth = 250;
            }
            catch
            {
                iWidth = 100;
            }
            return iWidth;
        }

        /// <summary>
        /// No method in this class returns Unknown.
        /// </summary>
        public enum ControlTypes : int
        {
            Unknown = -1,
            TextBox = 0,
            DropDown = 1,
            DropDownTrueFalse = 2
        }

        /// <summary>
        /// True when the type name contains IDENTITY in any case. A null name throws inside the try
        /// and returns false.
        /// </summary>
        private static bool getIsKey(string strTypeName)
        {
            try
            {
                if (strTypeName.ToUpper().IndexOf("IDENTITY") >= 0)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True only for "NO", ignoring case and surrounding spaces. A null value returns false.
        /// </summary>
        private static bool getIsRequire(string str)
        {
            try
            {
                if (str.Trim().ToUpper() == "NO")
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// False when the type name contains IDENTITY. A null name lands in the catch and also
        /// returns false, so the field is hidden.
        /// </summary>
        private static bool getIsVisible(string str)
        {
            try
            {
                if (str.Trim().ToUpper().IndexOf("IDENTITY") >= 0)
                    return false;
                else
                    return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Blank and unrecognised values both map to Left. A null argument throws on Trim, which is
        /// why createDataGrid passes "" in its place.
        /// </summary>
        private static TextAlign getAlign(string str)
        {
            if (str.Trim() == "")
            {
                return TextAlign.Left;
            }
            else if (str.Trim().ToUpper() == "LEFT")
            {
                return TextAlign.Left;
            }
            else if (str.Trim().ToUpper() == "CENTER")
            {
                return TextAlign.Center;
            }
            else if (str.Trim().ToUpper() == "RIGHT")
            {
                return TextAlign.Right;
            }
            else
            {
                return TextAlign.Left;
            }
        }

        #endregion ModifyData
    }
}
