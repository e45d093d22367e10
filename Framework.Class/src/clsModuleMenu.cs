/*
 * Reads module, menu and user-right tables through a shared static connection setting. Each method
 * switches clsDB.sConnection to Config.ConnectionString_SYS and runs one stored procedure, whose
 * @Activity value picks the query. It then sets the setting back to Config.ConnectionString, which
 * later clsDB calls rely on. The GetAll methods catch every exception, restore the setting and
 * return null. GetModuleID and GetMenu1ID restore it in a finally block and let the exception
 * reach the caller.
 */
using System.Data.SqlClient;
using Framework.Com;
using System.Data;
namespace Framework.Class
{
    public class clsModuleMenu
    {
        #region " Menu_Level_0"
        /// <summary>
        /// Lists all modules. Callers must handle a null result, which covers any failure.
        /// </summary>
        public static DataTable GetAllModule()
        {
            try
            {
                using (SqlCommand myCommand = new SqlCommand("spfrmSYS_Module"))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@Activity", "GetAll");
                    // The switch comes right before GetData so that only this fetch runs on
                    // ConnectionString_SYS.
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    DataTable returnTable = Framework.Com.clsDB.GetData(myCommand);
                    clsDB.sConnection = Config.ConnectionString;
                    return returnTable;
                }
            }
            catch
            {
                // Restored here too, because the exception may come from GetData after the switch.
                clsDB.sConnection = Config.ConnectionString;
                return null;
            }
        }

        public static DataTable GetModuleID(object sID)
        {
            using (SqlCommand myCommand = new SqlCommand("spfrmSYS_Module"))
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@Activity", "GetDataByID");
                myCommand.Parameters.AddWithValue("@MenuID", sID);
                clsDB.sConnection = Config.ConnectionString_SYS;
                try
                {
                    DataTable returnTable = Framework.Com.clsDB.GetData(myCommand);
                    return returnTable;
                }
                finally
                {
                    // Runs on both return and exception, so the default connection is back before
                    // the caller sees either.
                    clsDB.sConnection = Config.ConnectionString;
                }
            }
        }

        public static DataTable GetAllFunctionByModuleID(object GroupID,object sModule)
        {
            try
            {
                using (SqlCommand myCommand = new SqlCommand("spfrmSYS_UserGroupRight"))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@Activity", "GetAll");
                    myCommand.Parameters.AddWithValue("@ModuleID", sModule);
                    myCommand.Parameters.AddWithValue("@GroupID", GroupID);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    DataTable returnTable = Framework.Com.clsDB.GetData(myCommand);
                    clsDB.sConnection = Config.ConnectionString;
                    return returnTable;
                }
            }
            catch
            {
                clsDB.sConnection = Config.ConnectionString;
                return null;
            }
        }

        public static DataTable GetAllFunctionUserByModuleID(object UserID, object sModule)
        {
            try
            {
                using (SqlCommand myCommand = new SqlCommand("spfrmSYS_UserGroupRight"))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@Activity", "GetAllUser");
                    myCommand.Parameters.AddWithValue("@ModuleID", sModule);
                    myCommand.Parameters.AddWithValue("@UserID", UserID);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    DataTable returnTable = Framework.Com.clsDB.GetData(myCommand);
                    clsDB.sConnection = Config.ConnectionString;
                    return returnTable;
                }
            }
            catch
            {
                clsDB.sConnection = Config.ConnectionString;
                return null;
            }
        }
        #endregion
        #region " Menu_Level_1"
        /// <summary>
        /// Fetches the level-1 menus of one module, or null on any failure.
        /// </summary>
        public static DataTable GetAllMenuLevel1(object sModule)
        {
            try
            {
                using (SqlCommand myCommand = new SqlCommand("spfrmSYS_MenuLevel1"))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@Activity", "GetAll");
                    myCommand.Parameters.AddWithValue("@ModuleID", sModule);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    DataTable returnTable = Framework.Com.clsDB.GetData(myCommand);
                    clsDB.sConnection = Config.ConnectionString;
                    return returnTable;
                }
            }
            catch
            {
                clsDB.sConnection = Config.ConnectionString;
                return null;
            }
        }

        /// <summary>
        /// Fetches one level-1 menu by id. Exceptions pass to the caller after the restore.
        /// </summary>
        public static DataTable GetMenu1ID(object sID)
        {
            using (SqlCommand myCommand = new SqlCommand("spfrmSYS_MenuLevel1"))
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@Activity", "GetDataByID");
                myCommand.Parameters.AddWithValue("@MenuID", sID);
                clsDB.sConnection = Config.ConnectionString_SYS;
                try
                {
                    DataTable returnTable = Framework.Com.clsDB.GetData(myCommand);
                    return returnTable;
                }
                finally
                {
                    clsDB.sConnection = Config.ConnectionString;
                }
            }
        }
        #endregion

        #region " Menu_Level_2"
        public static DataTable GetAllMenuLevel2ByMenu1(object sMenu1)
        {
            try
            {
                using (SqlCommand myCommand = new SqlCommand("spfrmSYS_MenuLevel2"))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@Activity", "GetAll");
                    myCommand.Parameters.AddWithValue("@MenuID", sMenu1);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    DataTable returnTable = Framework.Com.clsDB.GetData(myCommand);
                    clsDB.sConnection = Config.ConnectionString;
                    return returnTable;
                }
            }
            catch
            {
                clsDB.sConnection = Config.ConnectionString;
                return null;
            }
        }

        /// <summary>
        /// Fetches one level-2 menu by id. The default connection is set back once GetData returns.
        /// </summary>
        public static DataTable GetMenu2ID(object sID)
        {
            using (SqlCommand myCommand = new SqlCommand("spfrmSYS_MenuLevel2"))
            {
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@Activity", "GetDataByID");
                myCommand.Parameters.AddWithValue("@MenuID", sID);
                clsDB.sConnection = Config.ConnectionString_SYS;
                DataTable returnTable = Framework.Com.clsDB.GetData(myCommand);
                clsDB.sConnection = Config.ConnectionString;
                return returnTable;
            }
        }
        #endregion

    }
}
