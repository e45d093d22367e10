/*
 * Moves spreadsheet rows into the database through a configured stored procedure. An Excel sheet
 * is read with the Jet OLE DB provider, either into a DataTable or into a DataGrid whose columns
 * come from the import configuration for a tab id. The two ImpactDB methods then send each row, or
 * each checked grid row, to the target procedure inside one transaction. They build parameters
 * from two lookups: spfrmIMP_Config maps each procedure parameter to a source column, and
 * sp_Common supplies its type and size. Per-row messages come back as "index@message$" pieces, or
 * as "Successful!" when there are none.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Data.OleDb;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Framework.Com;
namespace HRMCore.Class.HR
{
    /// <summary>
    /// Summary description for clsImports.
    /// </summary>
    public class clsImports
    {
        #region "Methods"
        /// <summary>
        /// Returns the parameter metadata of the named procedure from sp_Common; the import methods
        /// read its columnname, datatype and size columns to build typed SqlParameters.
        /// </summary>
        private static DataTable GetProcedureParams(string ProcedureName)
        {
            using (SqlCommand cmd = new SqlCommand("sp_Common"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@ObjName", ProcedureName);
                return clsCommon.GetData(cmd);
            }
        }
        /// <summary>
        /// Returns the column mapping for one import, one row per mapped field: ParamStored names a
        /// procedure parameter without its "@", ColumnIndex gives its source column, and ParamExcel
        /// gives the column title used by ImportExcelTo_DataGrid.
        /// </summary>
        private static DataTable GetImportConfig(string CodeID)
        {
            using (SqlCommand cmd = new SqlCommand("spfrmIMP_Config"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetConfigMapID");
                cmd.Parameters.AddWithValue("@CodeID", CodeID);
                return clsCommon.GetData(cmd);
            }
        }
        /// <summary>
        /// Sends each grid row whose CheckBox with ID strSelect is ticked to strProcedureName, all
        /// on one connection and one transaction; strParamUserAction is the name of the extra
        /// parameter that carries strUserAction. Unticked rows are skipped but keep their index i,
        /// so messages refer to grid positions.
        /// </summary>
        public static string ImpactDB_DataGrid(string strParamUserAction, object strUserAction, DataGrid dtgGrid, string strSelect, string strActivity, string strProcedureName, string strListID, string Tabid, string sConnection)
        {
            string OutPut = "";
            DataTable dt = new DataTable();
            dt = GetProcedureParams(strProcedureName);

            DataTable dtIMPConfig = new DataTable();
            dtIMPConfig = GetImportConfig(Tabid);
            // The connection is opened and the transaction begun before the try, so a failure here
            // goes straight to the caller and the finally block does not run.
            SqlTransaction trans;
            SqlConnection con = new SqlConnection(sConnection);
            con.Open();
            trans = con.BeginTransaction();
            SqlCommand cmd = new SqlCommand();
            cmd.Transaction = trans;
            cmd.Connection = con;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = strProcedureName;
            try
            {
                for (int i = 0; i < dtgGrid.Items.Count; i++)
                {
                    String[] lstrListID = strListID.Trim().Split('$');
                    if (((CheckBox)dtgGrid.Items[i].FindControl(strSelect)).Checked == true)
                    {
                        try
                        {
                            // The same command object is reused for every row, so its parameters
                            // are cleared and rebuilt each time.
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add("@Activity", SqlDbType.NVarChar, 50).Value = strActivity.Trim();
                            cmd.Parameters.Add(strParamUserAction, SqlDbType.NVarChar, 12).Value = strUserAction;
                            // @ReturnMess is InputOutput so the procedure can write a message
                            // back, which is read after ExecuteNonQuery; an empty message counts
                            // as success for the row.
                            cmd.Parameters.Add("@ReturnMess", SqlDbType.NVarChar, 1000).Direction = ParameterDirection.InputOutput;
                            // Config rows whose ParamStored has no matching "@" name in the
                            // procedure metadata are skipped and add no parameter.
                            for (int j = 0; j < dtIMPConfig.Rows.Count; j++)
                            {
                                string strgetid = dtIMPConfig.Rows[j]["ParamStored"].ToString().Trim();
                                // Grid cells are offset by two, so ColumnIndex 0 reads cell 2 and
                                // ColumnIndex 3 reads cell 5.
                                int lColumnIndex = clsCommon.SafeDataInteger(dtIMPConfig.Rows[j]["ColumnIndex"]) + 2;//grid bat dau = 2
                                DataRow[] drl = dt.Select("columnname ='@" + strgetid + "'");
                                if (drl.Length > 0)
                                {
                                    SqlParameter aParameter = new SqlParameter();
                                    aParameter.ParameterName = drl[0]["columnname"].ToString().Trim();
                                    aParameter.SqlDbType = clsCommon.ConvertDataType(drl[0]["datatype"].ToString().Trim());
                                    aParameter.Size = clsCommon.SafeDataInteger(drl[0]["size"].ToString().Trim());
                                    string strDataTable = "";
                                    try
                                    {
                                        // A cell index past the row's cells throws; the catch
                                        // turns that into an empty value, so the parameter is sent
                                        // as DBNull.
                                        strDataTable = dtgGrid.Items[i].Cells[lColumnIndex].Text.Trim();
                                        strDataTable = strDataTable.Replace(" 12:00:00 SA", "");
                                    }
                                    catch
                                    {
                                        strDataTable = "";
                                    }
                                    // For Real parameters the thousands separators are dropped, so
                                    // "1,250.5" becomes "1250.5".
                                    if (aParameter.SqlDbType == SqlDbType.Real)
                                        strDataTable = strDataTable.Replace(",", "");
                                    // An empty grid cell renders as "&nbsp;", so a cell that is
                                    // blank or holds only that text is sent as DBNull.
                                    if (strDataTable.Replace("&nbsp;", "").Trim() == "")
                                        aParameter.Value = System.DBNull.Value;
                                    else
                                    {
                                        // Bit gets 1 only for the exact texts "True" or "1" and 0
                                        // for anything else, such as "true" or "yes". Int values
                                        // also lose their commas. DateTime text loses a trailing "
                                        // 12:00:00 SA" or " 12:00:00 AM", so only the date part is
                                        // sent.
                                        if (aParameter.SqlDbType == SqlDbType.Bit)
                                            aParameter.Value = (strDataTable == "True" || strDataTable == "1") ? 1 : 0;
                                        else if (aParameter.SqlDbType == SqlDbType.Int)
                                            aParameter.Value = strDataTable.Replace(",", "");
                                        else if (aParameter.SqlDbType == SqlDbType.DateTime)
                                        {
                                            strDataTable = strDataTable.Replace(" 12:00:00 SA", "");
                                            strDataTable = strDataTable.Replace(" 12:00:00 AM", "");
                                            aParameter.Value = strDataTable;
                                        }
                                        else
                                            aParameter.Value = strDataTable;
                                    }
                                    cmd.Parameters.Add(aParameter);
                                }
                            }
                            cmd.ExecuteNonQuery();
                            if (cmd.Parameters["@ReturnMess"].Value.ToString() != "")
                            {
                                // A non-empty message is appended with the row index, so messages
                                // for rows 0 and 3 give "0@msgA$3@msgB$".
                                OutPut = OutPut + i + "@" + cmd.Parameters["@ReturnMess"].Value.ToString() + "$";
                            }
                        }
                        catch (Exception e)
                        {
                            // An exception on any row returns the messages gathered so far plus that
                            // row's error. Commit is not reached on this path.
                            String strError = e.Message;
                            return OutPut + i + "@" + strError + "$";
                        }
                    }
                }
                // The commit happens once, after the loop, even when some rows returned messages;
                // in that case those messages are returned instead of "Successful!".
                if (trans != null) trans.Commit();
                if (OutPut == "")
                {
                    return "Successful!";
                }
                return OutPut;
            }
            catch
            {
                return OutPut;
            }
            finally
            {
                // Disposing a SqlTransaction that was not committed rolls it back, which is how
                // the early return on a row error undoes the rows already sent.
                trans.Dispose();
                cmd.Dispose();
                con.Close();
            }
        }
        /// <summary>
        /// Makes the same per-row procedure calls as ImpactDB_DataGrid, but over every row of
        /// oDataTable with no selection test. Values come straight from the row, so Real and
        /// DateTime get no text clean-up.
        /// </summary>
        public static string ImpactDBFromDataTable(string strParamUserAction, object strUserAction, DataTable oDataTable, string strSelect, string strActivity, string strProcedureName, string strListID, string Tabid, string sConnection)
        {
            string OutPut = "";
            DataTable dt = new DataTable();
            dt = GetProcedureParams(strProcedureName);

            DataTable dtIMPConfig = new DataTable();
            dtIMPConfig = GetImportConfig(Tabid);
            SqlTransaction trans;
            SqlConnection con = new SqlConnection(sConnection);
            con.Open();
            trans = con.BeginTransaction();
            SqlCommand cmd = new SqlCommand();
            cmd.Transaction = trans;
            cmd.Connection = con;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = strProcedureName;
            try
            {
                // i is the row position reported in messages; it only advances after a row
                // succeeds, since a failing row returns at once.
                int i = 0;
                foreach (DataRow drGridCheck in oDataTable.Rows)
                {
                    try
                    {
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add("@Activity", SqlDbType.NVarChar, 50).Value = strActivity.Trim();
                        cmd.Parameters.Add(strParamUserAction, SqlDbType.NVarChar, 12).Value = strUserAction;
                        cmd.Parameters.Add("@ReturnMess", SqlDbType.NVarChar, 1000).Direction = ParameterDirection.InputOutput;
                        for (int j = 0; j < dtIMPConfig.Rows.Count; j++)
                        {

                            string strgetid = dtIMPConfig.Rows[j]["ParamStored"].ToString().Trim();//Mapping ID
                            // ColumnIndex is one-based here, so ColumnIndex 3 reads column 2 of
                            // the row; the grid version shifts the same config value by two
                            // instead.
                            int lColumnIndex = clsCommon.SafeDataInteger(dtIMPConfig.Rows[j]["ColumnIndex"]);
                            lColumnIndex--;
                            DataRow[] drl = dt.Select("columnname ='@" + strgetid + "'");
                            if (drl.Length > 0)
                            {
                                SqlParameter aParameter = new SqlParameter();
                                aParameter.ParameterName = drl[0]["columnname"].ToString().Trim();
                                aParameter.SqlDbType = clsCommon.ConvertDataType(drl[0]["datatype"].ToString().Trim());
                                aParameter.Size = clsCommon.SafeDataInteger(drl[0]["size"].ToString().Trim());
                                // A ColumnIndex outside the table throws here. The per-row catch
                                // then returns the messages so far with that row's error and ends the import.
                                if (drGridCheck[lColumnIndex].ToString().Replace("&nbsp;", "").Trim() == "")
                                    aParameter.Value = System.DBNull.Value;
                                else
                                {
                                    // Reaching this branch means the field text is not blank,
                                    // since DBNull and empty strings both give "" and were sent as
                                    // DBNull. Bit takes 1 only for "True" or "1", Int drops its
                                    // commas, and any other type passes the stored object
                                    // unchanged, so a DateTime column keeps its DateTime value.
                                    if (aParameter.SqlDbType == SqlDbType.Bit)
                                        aParameter.Value = (drGridCheck[lColumnIndex].ToString() == "True" || drGridCheck[lColumnIndex].ToString() == "1") ? 1 : 0;
                                    else if (aParameter.SqlDbType == SqlDbType.Int)
                                        aParameter.Value = drGridCheck[lColumnIndex].ToString().Replace(",", "");
                                    else
                                        aParameter.Value = drGridCheck[lColumnIndex];
                                }
                                cmd.Parameters.Add(aParameter);
                            }
                        }
                        cmd.ExecuteNonQuery();
                        if (cmd.Parameters["@ReturnMess"].Value.ToString() != "")
                        {
                            OutPut = OutPut + i + "@" + cmd.Parameters["@ReturnMess"].Value.ToString() + "$";
                        }
                    }
                    catch (Exception e)
                    {
                        String strError = e.Message;
                        return OutPut + i + "@" + strError + "$";
                    }
                    i++;
                }
                // As in the grid version, the commit runs after the loop, and an early return
                // leaves the transaction to be rolled back when it is disposed.
                if (trans != null) trans.Commit();
                if (OutPut == "")
                {
                    return "Successful!";
                }
                return OutPut;
            }
            catch
            {
                return OutPut;
            }
            finally
            {
                trans.Dispose();
                cmd.Dispose();
                con.Close();
            }
        }

        /// <summary>
        /// Instance method, unlike the rest of the class. A value whose text is empty, such as ""
        /// or DBNull, gives ""; anything else must be a boxed DateTime or the cast throws, and a
        /// valid value prints day/month/year with two-digit day and month.
        /// </summary>
        public string FormatDateTime(Object o)
        {
            if (o.ToString() == "") return "";
            return ((DateTime)o).ToString("dd/MM/yyyy");
        }

        public static DataTable GetDataTableFromExcel(string SourceFilePath)
        {
            // A missing file gives null rather than an exception.
            if (!File.Exists(SourceFilePath))
            {
                return null;
            }
            else
            {
                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + SourceFilePath + ";Extended Properties=Excel 8.0;";
                using (OleDbConnection ExcelConnection = new OleDbConnection(connectionString))
                {
                    ExcelConnection.Open();
                    DataTable dtSheetName = ExcelConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                    // The first row of the tables schema is taken as the sheet to read; a workbook
                    // with no tables stops here with an exception.
                    if ((dtSheetName == null) || (dtSheetName.Rows.Count < 1))
                    {
                        throw new Exception("Error: Could not determine the name of the first worksheet.");
                    }

                    string FirstSheetName = dtSheetName.Rows[0]["TABLE_NAME"].ToString();
                    OleDbDataAdapter dataAdapter = new OleDbDataAdapter("SELECT * FROM [" + FirstSheetName + "]", ExcelConnection);
                    DataTable dataTable = new DataTable(FirstSheetName);
                    // The connection is closed before Fill; a DataAdapter opens a closed
                    // connection for the fill and closes it again afterwards.
                    ExcelConnection.Close();
                    dataAdapter.Fill(dataTable);
                    return dataTable;
                }
            }
        }

        /// <summary>
        /// Loads the first sheet of an Excel file into dtgGrid, naming the columns from the import
        /// config for tabid. Returns "Successful!", the message of an error raised while building
        /// or binding the grid, or a fixed text when the file does not exist.
        /// </summary>
        public static string ImportExcelTo_DataGrid(DataGrid dtgGrid, string pstrFilename, string tabid)
        {
            // declare properties and variables
            string strFile = pstrFilename;

            // Create a file instance to check if the input file exist
            if (System.IO.File.Exists(strFile))
            {
                string sourceFile = strFile;
                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sourceFile + ";Extended Properties=Excel 8.0;";
                OleDbConnection connection = new OleDbConnection(connectionString);
                connection.Open();
                // The connection is opened only to read the sheet list; the adapter below builds
                // its own connection from the same string.
                DataTable dtSheetName = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                connection.Close();
                string FirstSheetName = "";
                // With no sheet listed, the name stays empty. Fill runs outside the try, so an
                // error while reading the sheet reaches the caller instead of coming back as text.
                if (dtSheetName.Rows.Count > 0)
                {
                    FirstSheetName = dtSheetName.Rows[0]["TABLE_NAME"].ToString().Trim();
                }
                // Create the adapter object and bind it with connection string
                OleDbDataAdapter oledbadapter = new OleDbDataAdapter("SELECT * FROM [" + FirstSheetName + "]", connectionString);

                // Create the DataSet object
                DataSet MyExceldataset = new DataSet();

                // Fill dataset object with data from Excel
                oledbadapter.Fill(MyExceldataset, "ExcelData");
                // dtSheetName is reused as the grid's table: one string column per config row,
                // titled by ParamExcel, in config order.
                dtSheetName = new DataTable();
                // Get number of columns in Excel file
                int cols = MyExceldataset.Tables["ExcelData"].Columns.Count;
                try
                {
                    DataTable dtIMPConfig = new DataTable();
                    dtIMPConfig = GetImportConfig(tabid);

                    foreach (DataRow dr in dtIMPConfig.Rows)
                    {
                        string strColumnsName = dr["ParamExcel"].ToString();
                        dtSheetName.Columns.Add(new DataColumn(strColumnsName, typeof(string)));//ghi tieu de cot
                    }

                    // Starts at 1, so the first row the adapter returns is not shown in the grid.
                    for (int i = 1; i < MyExceldataset.Tables["ExcelData"].Rows.Count; i++)
                    {
                        DataRow dtRow = dtSheetName.NewRow();
                        // Loop through row
                        for (int j = 0; j < cols; j++)
                        {
                            // Cells are copied by position, so sheet column j fills config column
                            // j; a sheet with more columns than config rows throws here, and the
                            // catch returns that message.
                            string strValue = MyExceldataset.Tables["ExcelData"].Rows[i][j].ToString().Trim();
                            dtRow[j] = strValue;
                        }
                        dtSheetName.Rows.Add(dtRow);
                    }
                    DataView vw = new DataView(dtSheetName);
                    dtgGrid.DataSource = vw;
                    dtgGrid.DataBind();
                    // Hides grid column 1 after binding, so the grid must define at least two
                    // columns.
                    dtgGrid.Columns[1].Visible = false;
                    MyExceldataset.Dispose();
                    return "Successful!";
                }
                catch (Exception ex)
                {
                    MyExceldataset.Dispose();
                    return ex.Message;
                }
            }
            else
            {
                return "File not found, Please check path of the filename again!";
            }
        }
        #endregion
    }
}
