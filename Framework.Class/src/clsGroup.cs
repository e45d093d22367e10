/*
 * Static wrappers over the spfrmSYS_User, spfrmSYS_Group and spfrmSYS_UserGroup procedures in the
 * system database, each choosing its action through @Activity. Every method sets the shared static
 * clsDB.sConnection to Config.ConnectionString_SYS, makes one call, and sets it back to
 * Config.ConnectionString, doing that reset in its catch as well. All exceptions are caught here:
 * the write reports false and the reads report null, so callers must test the result rather than
 * catch.
 */
using System.Web;
using System.Data;
using System.Data.SqlClient;
using Framework.Com;
namespace Framework.Class
{
    public class clsGroup
    {
        /// <summary>
        /// Updates the employee link, user name and password of UserID through the 'Update' action.
        /// ExecuteScalar's result is discarded, so true only means no exception was thrown; any
        /// exception, whatever its cause, gives false.
        /// </summary>
        public static bool UpdateUser(object UserID, object EmployeeID, object UserName, object Pass)
        {
            try
            {
                using (SqlCommand mCommand = new SqlCommand("spfrmSYS_User"))
                {
                    mCommand.CommandType = CommandType.StoredProcedure;
                    mCommand.Parameters.AddWithValue("@Activity", "Update");
                    mCommand.Parameters.AddWithValue("@UserID", UserID);
                    mCommand.Parameters.AddWithValue("@EmployeeID", EmployeeID);
                    mCommand.Parameters.AddWithValue("@UserName", UserName);
                    mCommand.Parameters.AddWithValue("@Password", Pass);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    clsDB.ExecuteScalar(mCommand); clsDB.sConnection = Config.ConnectionString;
                    return true;
                }
            }
            catch
            {
                clsDB.sConnection = Config.ConnectionString;
                return false;
            }
        }
        #region GetAll
        /// <summary>
        /// Looks up groups by GroupName with the 'Getdata' action; the object is bound as given, so
        /// how it is matched is up to the procedure. A null return marks a failure and must be told
        /// apart from an empty table.
        /// </summary>
        public static DataTable GetAllGroup(object GroupName)
        {
            try
            {
                using (SqlCommand mCommand = new SqlCommand("spfrmSYS_Group"))
                {
                    mCommand.CommandType = CommandType.StoredProcedure;
                    mCommand.Parameters.AddWithValue("@Activity", "Getdata");
                    mCommand.Parameters.AddWithValue("@GroupName", GroupName);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    DataTable dt= clsDB.GetData(mCommand); clsDB.sConnection = Config.ConnectionString;
 
                    return dt;
                }
            }
            catch
            {
                clsDB.sConnection = Config.ConnectionString;
                return null;
            }
        }
        /// <summary>
        /// Lists every group with the 'GetAll' action and no filter; null on any failure.
        /// </summary>
        public static DataTable GetAllGroup()
        {
            try
            {
                using (SqlCommand mCommand = new SqlCommand("spfrmSYS_Group"))
                {
                    mCommand.CommandType = CommandType.StoredProcedure;
                    mCommand.Parameters.AddWithValue("@Activity", "GetAll");
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    DataTable dt= clsDB.GetData(mCommand); clsDB.sConnection = Config.ConnectionString; 
                    return dt;
                }
            }
            catch
            {
                clsDB.sConnection = Config.ConnectionString;
                return null;
            }
        }
        #endregion
        #region GetGroup
        public static DataTable GetGroupID(object ID)
        {
            try
            {
                using (SqlCommand mCommand = new SqlCommand("spfrmSYS_Group"))
                {
                    mCommand.CommandType = CommandType.StoredProcedure;
                    mCommand.Parameters.AddWithValue("@Activity", "GetGroupID");
                    mCommand.Parameters.AddWithValue("@GroupID", ID);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    DataTable dt= clsDB.GetData(mCommand); clsDB.sConnection = Config.ConnectionString;
 
                    return dt;
                }
            }
            catch
            {
                clsDB.sConnection = Config.ConnectionString;
                return null;
            }
        }
        #endregion
        /// <summary>
        /// Lists the groups assigned to UserID through the user-group procedure's 'GroupByUserID'
        /// action; null on any failure.
        /// </summary>
        public static DataTable GetAllGroupByUserID(object UserID)
        {
            try
            {
                using (SqlCommand mCommand = new SqlCommand("spfrmSYS_UserGroup"))
                {
                    mCommand.CommandType = CommandType.StoredProcedure;
                    mCommand.Parameters.AddWithValue("@Activity", "GroupByUserID");
                    mCommand.Parameters.AddWithValue("@UserID", UserID);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    DataTable dt= clsDB.GetData(mCommand); clsDB.sConnection = Config.ConnectionString;
 
                    return dt;
                }
            }
            catch
            {
                clsDB.sConnection = Config.ConnectionString;
                return null;
            }
        }
    }
}
