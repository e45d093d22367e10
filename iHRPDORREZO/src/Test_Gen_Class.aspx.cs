/*
 * Generates C# source for a data-access class from the columns of the table picked in cboTable,
 * and puts that text in txtSQL. dtColumnsTable reads the column list from the system catalog.
 * btnExc_Click passes that list to sDeclare and the Fuc_* builders; each returns one #region of
 * code, and the regions are joined in a fixed order into class cls<Table> in namespace
 * HRMCore.Class. Every generated method calls the single stored procedure spfrm<Table> and chooses
 * its operation through an @Activity value taken from the s* fields. The generated code is only
 * produced as text here and is not compiled or run.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Com;
using Framework.Class;
using System.Data.SqlClient;

public class Test_Gen_Class : System.Web.UI.Page
{
    protected HtmlForm form1;
    protected DropDownList cboTable;
    protected Button btnExc;
    protected Button cboReset;
    protected Button cmdExport;
    protected TextBox txtSQL;
    protected Label lblResult;
    protected DataGrid dgEnum;

    /// <summary>
    /// Name prefix of the generated stored procedure; btnExc_Click appends the table name, so a
    /// table Employee gives spfrmEmployee. Each request gets a new page object, so the prefix
    /// starts again from "spfrm" on every click.
    /// </summary>
    public string sStoreName = "spfrm";
    public string sAddNew = "AddNew";
    public string sUpdate = "Update";
    public string sDelete = "Delete";
    public string sGetData_ByKey = "GetData_ByKey";
    public string sGetAll = "GetAll";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
                // Runs only on the first request; on postbacks the list and its selection come
                // back from view state, so the chosen table is still set when btnExc is clicked.
                Framework.Com.clsCommon.LoadDropDownListControl(cboTable, "select name from dbo.sysobjects where type = 'u' order by name", "name", "name", false);
        }

    }
    protected void btnExc_Click(object sender, EventArgs e)
    {
        string str_TableName = cboTable.SelectedValue.ToString();
        // sStoreName must be completed before any builder runs, because they all read it.
        sStoreName = sStoreName + str_TableName;
        // Returns one row per column, in column order. sDeclare, Fuc_Addnew and Fuc_Update loop
        // over all the rows, while Fuc_Delete and Fuc_GetData_ByKey use only the first row, as the
        // key.
        DataTable dt = dtColumnsTable(str_TableName);
        string sReturn = "";
        sReturn = sReturn + "using System; \n";
        sReturn = sReturn + "using System.Data; \n";
        sReturn = sReturn + "using System.Data.SqlClient; \n";
        sReturn = sReturn + "using Framework.Com; \n";
        sReturn = sReturn + "using Framework.Class; \n\n";
        // The format string has no placeholder, so the namespace text is always HRMCore.Class.
        sReturn = sReturn + string.Format("namespace HRMCore.Class \n", "cls" + str_TableName);
        sReturn = sReturn + "{ \n";
        sReturn = sReturn + string.Format("    public class {0} \n", "cls" + str_TableName);
        sReturn = sReturn + "    { \n";
        // Regions appear in this order: properties, then GetAllData, sSaveDB, sUpdateDB, Delete
        // and GetGetData_ByKey.
        sReturn = sReturn + string.Format("        {0} \n", sDeclare(dt));
        sReturn = sReturn + string.Format("        {0} \n", Fuc_GetAll());
        sReturn = sReturn + string.Format("        {0} \n", Fuc_Addnew(dt));
        sReturn = sReturn + string.Format("        {0} \n", Fuc_Update(dt));
        sReturn = sReturn + string.Format("        {0} \n", Fuc_Delete(dt));
        sReturn = sReturn + string.Format("        {0} \n", Fuc_GetData_ByKey(dt));
        sReturn = sReturn + "    } \n";
        sReturn = sReturn + "} \n";
        txtSQL.Text = sReturn;
    }

    /// <summary>
    /// Ham lay thong tin tat ca
    /// </summary>
    private string Fuc_GetAll()
    {
        // Builds GetAllData, which sends only @Activity = GetAll with no column parameters and
        // returns the procedure's rows as a DataTable; on an exception it logs the error and
        // returns null.
        string sReturn = "";
        sReturn = sReturn + "#region Ham lay thong tin tat ca \n";
        sReturn = sReturn + "public DataTable GetAllData() \n";
        // Lines that hold literal braces are appended without string.Format, because Format would
        // read those braces as placeholders; only lines that need {0} go through Format.
        sReturn = sReturn + "{ \n";
        sReturn = sReturn + "   try \n";
        sReturn = sReturn + "   { \n";
        sReturn = sReturn + "   DataTable dt = new DataTable(); \n";
        sReturn = sReturn + string.Format("   using (SqlCommand cmd = new SqlCommand(\"{0}\")) \n", this.sStoreName);
        sReturn = sReturn + "   { \n";
        sReturn = sReturn + "       cmd.CommandType = CommandType.StoredProcedure; \n";
        sReturn = sReturn + string.Format("       cmd.Parameters.AddWithValue(\"@Activity\", \"{0}\"); \n", sGetAll);
        sReturn = sReturn + "       dt = clsDB.GetData(cmd); \n";
        sReturn = sReturn + "   } \n";
        sReturn = sReturn + "   return dt; \n";
        sReturn = sReturn + "   } \n";
        sReturn = sReturn + "   catch (Exception x) \n";
        sReturn = sReturn + "   { \n";
        sReturn = sReturn + "       clsEventLog.eventlog_create(UserGroupID, \"sUpdateDB;" + sStoreName + "\", \"sUpdateDB\", x); \n";
        sReturn = sReturn + "       return null; \n";
        sReturn = sReturn + "   } \n";
        sReturn = sReturn + "} \n";
        sReturn = sReturn + "#endregion \n";
        return sReturn;
    }
    /// <summary>
    /// Ham luu thong tin
    /// </summary>
    private string Fuc_Addnew(DataTable dtCol)
    {
        // Builds sSaveDB. It sends one @Column parameter per table column, @Creater from
        // UserGroupID, and an output @ReturnMess of up to 4000 characters whose text the method
        // returns; on an exception it logs the error and returns "Error".
        string sReturn = "";
        // Each column adds "Convert.ToString(Col) + \";\" +". The trailing '+' is completed by "sReturn"
        // on the log line. Example with columns ID and Name: Convert.ToString(ID) + ";" +Convert.ToString(Name)
        // + ";" +sReturn.
        string sString_SaveLog = "";
        sReturn = sReturn + "#region Ham luu thong tin \n";
        sReturn = sReturn + "public string sSaveDB() \n";
        sReturn = sReturn + "{ \n";
        sReturn = sReturn + "   try \n";
        sReturn = sReturn + "   { \n";
        sReturn = sReturn + "   string sReturn = null;\n";
        sReturn = sReturn + string.Format("      using (SqlCommand cmd = new SqlCommand(\"{0}\")) \n", sStoreName);
        sReturn = sReturn + "   { \n";
        sReturn = sReturn + "       cmd.CommandType = CommandType.StoredProcedure; \n";
        sReturn = sReturn + string.Format("       cmd.Parameters.AddWithValue(\"@Activity\", \"{0}\"); \n", sAddNew);
        // With no column rows nothing is added here, so the generated call carries only @Activity,
        // @Creater and @ReturnMess, and the log arguments shrink to sReturn alone.
        if (dtCol.Columns.Count > 0)
        {
            foreach (DataRow dr in dtCol.Rows)
            {
                // For a column Name this emits cmd.Parameters.AddWithValue("@Name", Name); the
                // bare name refers to the private field that sDeclare writes, so both builders
                // must receive the same column list.
                sReturn = sReturn + string.Format("          cmd.Parameters.AddWithValue(\"@{0}\", {0}); \n", dr["column_name"].ToString());
                sString_SaveLog = sString_SaveLog + "Convert.ToString(" + dr["column_name"].ToString() + ") + \";\" +";
            }
        }
        sReturn = sReturn + string.Format("          cmd.Parameters.AddWithValue(\"@{0}\", {1}); \n", "Creater", "UserGroupID");
        sReturn = sReturn + "       cmd.Parameters.Add(\"@ReturnMess\", SqlDbType.NVarChar, 4000, \"ReturnMess\");\n";
        sReturn = sReturn + "       cmd.Parameters[\"@ReturnMess\"].Direction = ParameterDirection.Output;\n";
        // The generated method takes its answer from @ReturnMess after this call, not from the
        // scalar result.
        sReturn = sReturn + "       clsDB.ExecuteScalar(cmd); \n";
        sReturn = sReturn + "       sReturn = cmd.Parameters[\"@ReturnMess\"].Value.ToString();\n";
        sReturn = sReturn + "   } \n";
        sReturn = sReturn + "   #region Ghi log DB  \n";
        // The log call is emitted after the using block but inside try, so it runs once the
        // command is disposed and still has the message read from @ReturnMess.
        sReturn = sReturn + "   if (Config.WriteLog == true) \n";
        sReturn = sReturn + "       clsEventLogDB.eventlogDB_create(UserGroupID, \"" + sStoreName + "\", \"Update\", "+sString_SaveLog+ "sReturn); \n";
        sReturn = sReturn + "   #endregion \n";
        sReturn = sReturn + "   return sReturn; \n";
        sReturn = sReturn + "   } \n";
        sReturn = sReturn + "   catch (Exception x) \n";
        sReturn = sReturn + "   { \n";
        sReturn = sReturn + "       clsEventLog.eventlog_create(UserGroupID, \"sUpdateDB;" + sStoreName + "\", \"sUpdateDB\", x); \n";
        sReturn = sReturn + "       return \"Error\"; \n";
        sReturn = sReturn + "   } \n";
        sReturn = sReturn + "} \n";
        sReturn = sReturn + "#endregion \n"; return sReturn;
    }

    /// <summary>
    /// Ham cap nhat thong tin
    /// </summary>
    private string Fuc_Update(DataTable dtCol)
    {
        // Same output shape as Fuc_Addnew, except that the method is sUpdateDB and @Activity is
        // Update. sString_SaveLog is built the same way, joining each column and ";" in front of
        // sReturn.
        string sReturn = "";
        string sString_SaveLog = "";
        sReturn = sReturn + "#region Ham cap nhat thong tin \n";
        sReturn = sReturn + "public string sUpdateDB() \n";
        sReturn = sReturn + "{ \n";
        sReturn = sReturn + "   try \n";
        sReturn = sReturn + "   { \n";
        sReturn = sReturn + "   string sReturn = null;\n";
        sReturn = sReturn + string.Format("   using (SqlCommand cmd = new SqlCommand(\"{0}\")) \n", this.sStoreName);
        sReturn = sReturn + "   { \n";
        sReturn = sReturn + "       cmd.CommandType = CommandType.StoredProcedure; \n";
        sReturn = sReturn + string.Format("       cmd.Parameters.AddWithValue(\"@Activity\", \"{0}\"); \n", sUpdate);
        if (dtCol.Columns.Count > 0)
        {
            foreach (DataRow dr in dtCol.Rows)
            {
                sReturn = sReturn + string.Format("          cmd.Parameters.AddWithValue(\"@{0}\", {0}); \n", dr["column_name"].ToString());
                sString_SaveLog = sString_SaveLog + "Convert.ToString(" + dr["column_name"].ToString() + ") + \";\" +";
            }
        }
        sReturn = sReturn + string.Format("          cmd.Parameters.AddWithValue(\"@{0}\", {1}); \n", "Creater", "UserGroupID");
        sReturn = sReturn + "       cmd.Parameters.Add(\"@ReturnMess\", SqlDbType.NVarChar, 4000, \"ReturnMess\");\n";
        sReturn = sReturn + "       cmd.Parameters[\"@ReturnMess\"].Direction = ParameterDirection.Output;\n";
        sReturn = sReturn + "       clsDB.ExecuteScalar(cmd); \n";
        sReturn = sReturn + "       sReturn = cmd.Parameters[\"@ReturnMess\"].Value.ToString();\n";
        sReturn = sReturn + "   } \n";
        sReturn = sReturn + "   #region Ghi log DB  \n";
        sReturn = sReturn + "   if (Config.WriteLog == true) \n";
        sReturn = sReturn + "       clsEventLogDB.eventlogDB_create(UserGroupID, \"" + sStoreName + "\", \"Update\", " + sString_SaveLog + "sReturn); \n";
        sReturn = sReturn + "   #endregion \n";
        sReturn = sReturn + "   return sReturn; \n";
        sReturn = sReturn + "   } \n";
        sReturn = sReturn + "   catch (Exception x) \n";
        sReturn = sReturn + "   { \n";
        sReturn = sReturn + "       clsEventLog.eventlog_create(UserGroupID, \"sUpdateDB;" + sStoreName + "\", \"sUpdateDB\", x); \n";
        sReturn = sReturn + "       return \"Error\"; \n";
        sReturn = sReturn + "   } \n";
        sReturn = sReturn + "} \n";
        sReturn = sReturn + "#endregion \n"; 
        return sReturn;
    }

    /// <summary>
    /// Ham lay thong theo khoa
    /// </summary>
    private string Fuc_GetData_ByKey(DataTable dtCol)
    {
        // Takes the first column in catalog order as the key. An empty column table makes Rows[0]
        // throw, and btnExc_Click does not catch that exception.
        DataRow dr = dtCol.Rows[0];
        string sReturn = "";
        sReturn = sReturn + "#region Ham lay thong tin theo khoa \n";
        // The generated method has no try/catch, so database errors reach its caller; it returns
        // whatever clsDB.GetDataRow gives for the key.
        sReturn = sReturn + "public DataRow GetGetData_ByKey() \n";
        sReturn = sReturn + "{ \n";
        sReturn = sReturn + "   DataRow dr = null; \n";
        sReturn = sReturn + string.Format("   using (SqlCommand cmd = new SqlCommand(\"{0}\")) \n", sStoreName);
        sReturn = sReturn + "   { \n";
        sReturn = sReturn + "       cmd.CommandType = CommandType.StoredProcedure; \n";
        sReturn = sReturn + string.Format("       cmd.Parameters.AddWithValue(\"@Activity\", \"{0}\"); \n", this.sGetData_ByKey);
        // With key column ID this writes cmd.Parameters.AddWithValue("@ID", ID);
        sReturn = sReturn + string.Format("       cmd.Parameters.AddWithValue(\"@{0}\", {0}); \n", dr["column_name"].ToString());
        sReturn = sReturn + "       dr = clsDB.GetDataRow(cmd); \n";
        sReturn = sReturn + "   } \n";
        sReturn = sReturn + "   return dr; \n";
        sReturn = sReturn + "} \n";
        sReturn = sReturn + "#endregion \n"; 
        return sReturn;
    }
    /// <summary>
    /// Ham xoa thong tin
    /// </summary>
    private string Fuc_Delete(DataTable dtCol)
    {
        // As in Fuc_GetData_ByKey, only the first column is sent, as the key for @Activity =
        // Delete.
        DataRow dr = dtCol.Rows[0];
        string sReturn = "";
        sReturn = sReturn + "#region Ham Xoa thong tin \n";
        sReturn = sReturn + "public string Delete() \n";
        sReturn = sReturn + "{ \n";
        sReturn = sReturn + "   try \n";
        sReturn = sReturn + "   { \n";
        sReturn = sReturn + "   string sReturn = \"\"; \n";
        sReturn = sReturn + string.Format("   using (SqlCommand cmd = new SqlCommand(\"{0}\")) \n", sStoreName);
        sReturn = sReturn + "   { \n";
        sReturn = sReturn + "       cmd.CommandType = CommandType.StoredProcedure; \n";
        sReturn = sReturn + string.Format("       cmd.Parameters.AddWithValue(\"@Activity\", \"{0}\"); \n", this.sDelete);
        sReturn = sReturn + string.Format("       cmd.Parameters.AddWithValue(\"@{0}\", {0}); \n", dr["column_name"].ToString());
        sReturn = sReturn + "       cmd.Parameters.Add(\"@ReturnMess\", SqlDbType.NVarChar, 4000, \"ReturnMess\");\n";
        sReturn = sReturn + "       cmd.Parameters[\"@ReturnMess\"].Direction = ParameterDirection.Output;\n";
        sReturn = sReturn + "       clsDB.ExecuteScalar(cmd); \n";
        sReturn = sReturn + "       sReturn = cmd.Parameters[\"@ReturnMess\"].Value.ToString();\n";
        sReturn = sReturn + "   } \n";
        sReturn = sReturn + "   #region Ghi log DB  \n";
        sReturn = sReturn + "   if (Config.WriteLog == true) \n";
        // The log text is the key value, a semicolon and the procedure's message; for key ID the
        // generated code reads ID +";" + sReturn.
        sReturn = sReturn + "       clsEventLogDB.eventlogDB_create(UserGroupID, \"" + sStoreName + "\", \"Update\", " + dr["column_name"].ToString() + " +\";\" + sReturn); \n";
        sReturn = sReturn + "   #endregion \n";
        sReturn = sReturn + "   return sReturn; \n";
        sReturn = sReturn + "   } \n";
        sReturn = sReturn + "   catch (Exception x) \n";
        sReturn = sReturn + "   { \n";
        sReturn = sReturn + "       clsEventLog.eventlog_create(UserGroupID, \"sUpdateDB;" + sStoreName + "\", \"sUpdateDB\", x); \n";
        sReturn = sReturn + "       return \"Error\"; \n";
        sReturn = sReturn + "   } \n";
        sReturn = sReturn + "} \n";
        sReturn = sReturn + "#endregion \n";
        return sReturn;
    }
    /// <summary>
    /// Emits a private object field and a public property o&lt;Field&gt; for UserGroupID, then for
    /// LanguageID, then for each column. For a column Name it writes private object Name = null;
    /// plus a public object oName with get and set. Every member is typed object, whatever the
    /// column's SQL type.
    /// </summary>
    private string sDeclare(DataTable dtCol)
    {
        string sReturn = "";
        sReturn = sReturn + "#region khai bao thuoc tinh \n";
        // UserGroupID is always declared because the generated methods pass it to @Creater and to
        // their log calls.
        sReturn = sReturn + string.Format("          private object {0} = null; \n", "UserGroupID");
        sReturn = sReturn + string.Format("          public object o{0} \n", "UserGroupID");
        sReturn = sReturn + "           { \n";
        sReturn = sReturn + "               get {  \n";
        sReturn = sReturn + string.Format("                  return {0};  \n", "UserGroupID");
        sReturn = sReturn + "               } \n";
        sReturn = sReturn + "               set {  \n";
        sReturn = sReturn + string.Format("                  {0} = value;  \n", "UserGroupID");
        sReturn = sReturn + "               } \n";
        sReturn = sReturn + "           } \n";
        sReturn = sReturn + string.Format("          private object {0} = null; \n", "LanguageID");
        sReturn = sReturn + string.Format("          public object o{0} \n", "LanguageID");
        sReturn = sReturn + "           { \n";
        sReturn = sReturn + "               get {  \n";
        sReturn = sReturn + string.Format("                  return {0};  \n", "LanguageID");
        sReturn = sReturn + "               } \n";
        sReturn = sReturn + "               set {  \n";
        sReturn = sReturn + string.Format("                  {0} = value;  \n", "LanguageID");
        sReturn = sReturn + "               } \n";
        sReturn = sReturn + "           } \n";
        if (dtCol.Columns.Count > 0)
        {
            foreach (DataRow dr in dtCol.Rows)
            {
                sReturn = sReturn + string.Format("          private object {0} = null; \n", dr["column_name"].ToString());
                sReturn = sReturn + string.Format("          public object o{0} \n", dr["column_name"].ToString());
                sReturn = sReturn + "           { \n";
                sReturn = sReturn + "               get {  \n";
                sReturn = sReturn + string.Format("                  return {0};  \n", dr["column_name"].ToString());
                sReturn = sReturn + "               } \n";
                sReturn = sReturn + "               set {  \n";
                sReturn = sReturn + string.Format("                  {0} = value;  \n", dr["column_name"].ToString());
                sReturn = sReturn + "               } \n";
                sReturn = sReturn + "           } \n";
            }
        }
        sReturn = sReturn + "#endregion \n"; return sReturn;
    }
    /// <summary>
    /// Returns one row per column of sTableName, with table_name, column_name, datatype, LENGTH and
    /// IsIdentity, ordered by column id so that row 0 is the first declared column. An unknown
    /// table name gives no rows.
    /// </summary>
    public DataTable dtColumnsTable(string sTableName)
    {
        DataTable dtReturn = new DataTable();
        string sSQL = "";
        
            // The condition systypes.name <> 'sysname' drops the extra match from the sysname
            // alias type, which shares its xtype with nvarchar while the join is on xtype alone.
            sSQL = @"    SELECT     sysobjects.name AS table_name, syscolumns.name AS column_name, systypes.name AS datatype, syscolumns.LENGTH AS LENGTH
	                    ,columnproperty(sysobjects.id,syscolumns.name,'IsIdentity') IsIdentity
                        FROM         sysobjects INNER JOIN
                                              syscolumns ON sysobjects.id = syscolumns.id INNER JOIN
                                              systypes ON syscolumns.xtype = systypes.xtype
                        WHERE     (sysobjects.xtype = 'U') and systypes.name <> 'sysname' and sysobjects.name = @TableName
                        ORDER BY sysobjects.name, syscolumns.colid ";
        using (SqlCommand cmd = new SqlCommand(sSQL))
        {
            cmd.CommandType = CommandType.Text;
            // The table name goes in as a parameter rather than into the SQL text; a null name is
            // sent as DBNull and matches no table.
            cmd.Parameters.AddWithValue("@TableName", (object)sTableName ?? DBNull.Value);
            dtReturn = clsDB.GetData(cmd);
        }
        return dtReturn;
    }
    /// <summary>
    /// Only clears the output box; the table choice stays as it was.
    /// </summary>
    protected void cboReset_Click(object sender, EventArgs e)
    {
        txtSQL.Text = "";
    }
}
