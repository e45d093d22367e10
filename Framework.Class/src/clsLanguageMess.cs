/*
 * Static helpers for language caption entries through spfrmSYS_CaptionLANGUAGE in the system
 * database: delete by ID, list by form, fetch by ID, and a save whose action the caller chooses.
 * Each sets the shared static clsDB.sConnection to Config.ConnectionString_SYS for its one call
 * and back to Config.ConnectionString after it. Only Language_delete turns errors into a result;
 * the other three let exceptions reach the caller.
 */
using System.Data.SqlClient;
using System.Data;
using System;
using System.Web;
using Framework.Com;

namespace Framework.Class
{
    public class clsLanguageMess
    {
        /// <summary>
        /// Reports false when the procedure raises an error; the connection is switched back to
        /// the default in every case.
        /// </summary>
        public static bool Language_delete(object LanguageID)
        {
            using (SqlCommand mCommand = new SqlCommand("spfrmSYS_CaptionLANGUAGE"))
            {
                mCommand.CommandType = CommandType.StoredProcedure;
                mCommand.Parameters.AddWithValue("@Activity", "Delete");
                mCommand.Parameters.AddWithValue("@ID", LanguageID);
                clsDB.sConnection = Config.ConnectionString_SYS;
                // The switch back runs whether the call returns normally or throws.
                try
                {
                    clsDB.ExecuteScalar(mCommand);
                    return true;
                }
                catch (SqlException)
                {
                    // Only SqlException is turned into false; any other exception type propagates
                    // to the caller after the finally runs.
                    return false;
                }
                finally
                {
                    clsDB.sConnection = Config.ConnectionString;
                }
            }
        }
        public static DataTable Language_list(object FormID)
        {
            using (SqlCommand mCommand = new SqlCommand("spfrmSYS_CaptionLANGUAGE"))
            {
                mCommand.CommandType = CommandType.StoredProcedure;
                mCommand.Parameters.AddWithValue("@Activity", "GetDataAll");
                mCommand.Parameters.AddWithValue("@where", "" + "" + "and FormID = '" + FormID.ToString().Replace("'", "''") + "'" + "" + "");
                clsDB.sConnection = Config.ConnectionString_SYS;
                DataTable dt = clsDB.GetData(mCommand); clsDB.sConnection = Config.ConnectionString; 
                return dt;
            }
        }
        /// <summary>
        /// Fetches one entry by ID with the 'GetDataByID' action and returns the helper's table.
        /// </summary>
        public static DataTable LanguageID(object LanguageID)
        {
            using (SqlCommand mCommand = new SqlCommand("spfrmSYS_CaptionLANGUAGE"))
            {
                mCommand.CommandType = CommandType.StoredProcedure;
                mCommand.Parameters.AddWithValue("@Activity", "GetDataByID");
                mCommand.Parameters.AddWithValue("@ID", LanguageID);
                clsDB.sConnection = Config.ConnectionString_SYS;
                DataTable dt = clsDB.GetData(mCommand); clsDB.sConnection = Config.ConnectionString; 
                return dt;
            }
        }
        public static void Language_save(object Activity, object LanguageID, object FormID, object Code, object LANGNAME, object VLANGNAME, object Note)
        {
            using (SqlCommand mCommand = new SqlCommand("spfrmSYS_CaptionLANGUAGE"))
            {
                mCommand.CommandType = CommandType.StoredProcedure;
                mCommand.Parameters.AddWithValue("@Activity", Activity);
                mCommand.Parameters.AddWithValue("@ID", LanguageID);
                mCommand.Parameters.AddWithValue("@FormID", FormID);
                mCommand.Parameters.AddWithValue("@Code", Code);
                mCommand.Parameters.AddWithValue("@Name", LANGNAME);
                mCommand.Parameters.AddWithValue("@VNName", VLANGNAME);
                mCommand.Parameters.AddWithValue("@Notes", Note);
                clsDB.sConnection = Config.ConnectionString_SYS;
                clsDB.ExecuteScalar(mCommand); clsDB.sConnection = Config.ConnectionString; 
            }
        }
    }
}
