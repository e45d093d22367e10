/*
 * Thin static wrappers for board, registry and page-load procedures. The board and registry
 * methods call clsCommon on whatever connection it currently holds, without switching it. pageload
 * alone targets the system database: it sets the shared static clsDB.sConnection and restores
 * Config.ConnectionString in a finally. It also retries a page-load call that SQL Server ends as a
 * deadlock victim.
 */
using System.Data.SqlClient;
using System.Data;
using Framework.Com;
using System;

namespace Framework.Class
{
    public class clsPageCom
    {
        /// <summary>
        /// Returns the board rows that yaf_board_list gives for boardID.
        /// </summary>
        public static DataTable board_list(object boardID)
        {
            using (SqlCommand mCommand = new SqlCommand("yaf_board_list"))
            {
                mCommand.CommandType = CommandType.StoredProcedure;
                mCommand.Parameters.AddWithValue("@BoardID", boardID);
                return clsCommon.GetData(mCommand);
            }
        }

        public static DataRow pageload(object SessionID, object User, object IP, object Location, object ModuleID, object PageName, object Browser, object Platform, object LangID, object cID)
        {
            // Number of deadlocked attempts already retried.
            int cur = 0;
            while (true)
            {
                try
                {
                    using (SqlCommand mCommand = new SqlCommand("spfrm_pageload"))
                    {
                        mCommand.CommandType = CommandType.StoredProcedure;
                        mCommand.Parameters.AddWithValue("@SessionID", SessionID);
                        mCommand.Parameters.AddWithValue("@User", User);
                        mCommand.Parameters.AddWithValue("@IP", IP);
                        mCommand.Parameters.AddWithValue("@Location", Location);
                        mCommand.Parameters.AddWithValue("@ModuleID", ModuleID);
                        mCommand.Parameters.AddWithValue("@FormID", PageName);
                        mCommand.Parameters.AddWithValue("@Browser", Browser);
                        mCommand.Parameters.AddWithValue("@Platform", Platform);
                        mCommand.Parameters.AddWithValue("@LangID", LangID);
                        mCommand.Parameters.AddWithValue("@cID", cID);
                        clsDB.sConnection = Config.ConnectionString_SYS;
                        DataTable dtSys;
                        try
                        {
                            dtSys = clsDB.GetData(mCommand);
                        }
                        finally
                        {
                            // Resets in a finally block so the default connection is restored
                            // whether GetData returns or throws.
                            clsDB.sConnection = Config.ConnectionString;
                        }
                        using (DataTable dt = dtSys)
                        {

                            if (dt.Rows.Count > 0)
                                return dt.Rows[0];
                            else
                                return null;
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // Error 1205 is SQL Server's deadlock-victim error and the only one retried.
                    // Attempts with cur 0, 1 and 2 that deadlock increment cur and loop. A fourth
                    // deadlock arrives with cur = 3 and is rethrown, so at most four attempts run.
                    // Any other error is wrapped at once in an ApplicationException that keeps the
                    // SqlException as its inner exception.
                    if (ex.Number != 1205 || cur >= 3)
                        throw new ApplicationException(String.Format("Sql Exception with error number {0} (Tries={1})", ex.Number, cur), ex);
                }
                // Reached only after a swallowed deadlock, since every completed attempt returns
                // inside the try.
                cur++;
            }

        }


        /// <summary>
        /// Passes Name and boardID to yaf_registry_list; the shorter overloads below call this one
        /// with null for each argument they omit.
        /// </summary>
        public static DataTable registry_list(object Name, object boardID)
        {
            using (SqlCommand mCommand = new SqlCommand("yaf_registry_list"))
            {
                mCommand.CommandType = CommandType.StoredProcedure;
                mCommand.Parameters.AddWithValue("@Name", Name);
                mCommand.Parameters.AddWithValue("@BoardID", boardID);
                return clsCommon.GetData(mCommand);
            }
        }

        public static DataTable registry_list(object Name)
        {
            return registry_list(Name, null);
        }

        public static DataTable registry_list()
        {
            return registry_list(null, null);
        }


        public static void registry_save(object Name, object Value)
        {
            using (SqlCommand mCommand = new SqlCommand("yaf_registry_save"))
            {
                mCommand.CommandType = CommandType.StoredProcedure;
                mCommand.Parameters.AddWithValue("@Name", Name);
                mCommand.Parameters.AddWithValue("@Value", Value);
                clsCommon.ExecuteNonQuery(mCommand);
            }
        }

        public static void registry_save(object Name, object Value, object boardID)
        {
            using (SqlCommand mCommand = new SqlCommand("yaf_registry_save"))
            {
                mCommand.CommandType = CommandType.StoredProcedure;
                mCommand.Parameters.AddWithValue("@Name", Name);
                mCommand.Parameters.AddWithValue("@Value", Value);
                mCommand.Parameters.AddWithValue("@BoardID", boardID);
                clsCommon.ExecuteNonQuery(mCommand);
            }
        }
    }
}
