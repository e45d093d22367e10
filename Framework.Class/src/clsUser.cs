/*
 * Static account-maintenance calls for users and their group assignments. Each is a single
 * spfrmSYS_User or spfrmSYS_UserGroup call whose @Activity picks the action; the RoleTypes
 * enumeration sits alongside them. Every method points the shared static clsDB.sConnection at
 * Config.ConnectionString_SYS, calls, and points it back at Config.ConnectionString, also doing
 * the reset in its catch. Each method catches its errors: writes return false and reads return
 * null. The two update methods also pass the exception to the event log.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using Framework.Com;
namespace Framework.Class
{
    public class clsUser
    {
        /// <summary>Page roles (the Roles column of the page's rights): 1 staff, 2 area (line) manager, 3 training, 4 administrator.</summary>
        public enum RoleTypes { NhanVien = 1, KhuVucAdmin = 2, User = 3, Administrator = 4 }

        #region Insert User
        /// <summary>
        /// Creates a user for EmployeeID with the given user name and password through the 'Save'
        /// action. False only says some exception occurred, not why the save was refused.
        /// </summary>
        public static bool AddUser(object EmployeeID, object UserName, object Pass)
        {
            try
            {
                using (SqlCommand mCommand = new SqlCommand("spfrmSYS_User"))
                {
                    mCommand.CommandType = CommandType.StoredProcedure;
                    mCommand.Parameters.AddWithValue("@Activity", "Save");
                    mCommand.Parameters.AddWithValue("@EmployeeID", EmployeeID);
                    mCommand.Parameters.AddWithValue("@UserName", UserName);
                    mCommand.Parameters.AddWithValue("@Password", Pass);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    // The reset runs here on success and again in the catch, so the default
                    // connection is selected on either return.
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

        #endregion

        #region Add User Domain
        /// <summary>
        /// Creates a user through the 'SaveDomain' action from EmployeeID and UserName only; no
        /// password parameter is sent.
        /// </summary>
        public static bool AddUserDomain(object EmployeeID, object UserName)
        {
            try
            {
                using (SqlCommand mCommand = new SqlCommand("spfrmSYS_User"))
                {
                    mCommand.CommandType = CommandType.StoredProcedure;
                    mCommand.Parameters.AddWithValue("@Activity", "SaveDomain");
                    mCommand.Parameters.AddWithValue("@EmployeeID", EmployeeID);
                    mCommand.Parameters.AddWithValue("@UserName", UserName);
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
        #endregion

        #region Assign User to Group
        /// <summary>
        /// Links UserID to GroupID through the user-group procedure's 'SaveAssign' action; false on
        /// any exception.
        /// </summary>
        public static bool AssignUserToGroup(object UserID, object GroupID)
        {
            try
            {
                using (SqlCommand mCommand = new SqlCommand("spfrmSYS_UserGroup"))
                {
                    mCommand.CommandType = CommandType.StoredProcedure;
                    mCommand.Parameters.AddWithValue("@Activity", "SaveAssign");
                    mCommand.Parameters.AddWithValue("@UserID", UserID);
                    mCommand.Parameters.AddWithValue("@GroupID", GroupID);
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
        #endregion

        #region Insert User Domain
        /// <summary>
        /// Calls the 'InsertUserDomain' action once per row of oDataTable, sending that row's
        /// UserName column as text. An empty table returns true without any call. A null table, or
        /// a row without that column, throws inside the try and yields false. Rows sent before a
        /// failing row are not undone here, so false can follow partial inserts.
        /// </summary>
        public static bool InsertUserDomain(DataTable oDataTable)
        {
            try
            {
                // Each row gets its own command, and the connection is switched and restored
                // around every single call.
                foreach (DataRow drDataRow in oDataTable.Rows)
                {
                    using (SqlCommand mCommand = new SqlCommand("spfrmSYS_User"))
                    {
                        mCommand.CommandType = CommandType.StoredProcedure;
                        mCommand.Parameters.AddWithValue("@Activity", "InsertUserDomain");
                        mCommand.Parameters.AddWithValue("@UserName", drDataRow["UserName"].ToString());
                        clsDB.sConnection = Config.ConnectionString_SYS;
                        clsDB.ExecuteScalar(mCommand); clsDB.sConnection = Config.ConnectionString; 
                    }
                }
                return true;
            }
            catch
            {
                clsDB.sConnection = Config.ConnectionString;
                return false;
            }
        }

        #endregion

        #region Update User
        /// <summary>
        /// Sends the same 'Update' call as clsGroup.UpdateUser. A failure is also logged through
        /// clsEventLog.eventlog_create with Mession.GlbUserID and the tag "UpdateUser" before false
        /// is returned.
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
            catch (Exception ex)
            {
                // The reset comes before the log call, so clsDB.sConnection already holds the
                // default connection when logging runs.
                clsDB.sConnection = Config.ConnectionString;
                clsEventLog.eventlog_create(Mession.GlbUserID, "UpdateUser", "", ex);
                return false;
            }
        }
        /// <summary>
        /// Changes only the password of UserID through 'UpdatePass'; a failure is logged under the
        /// same "UpdateUser" tag as UpdateUser before false is returned.
        /// </summary>
        public static bool UpdatePass(object UserID, object Pass)
        {
            try
            {
                using (SqlCommand mCommand = new SqlCommand("spfrmSYS_User"))
                {
                    mCommand.CommandType = CommandType.StoredProcedure;
                    mCommand.Parameters.AddWithValue("@Activity", "UpdatePass");
                    mCommand.Parameters.AddWithValue("@UserID", UserID);
                    mCommand.Parameters.AddWithValue("@Password", Pass);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    clsDB.ExecuteScalar(mCommand); clsDB.sConnection = Config.ConnectionString; 
                    return true;
                }
            }
            catch (Exception ex)
            {
                clsDB.sConnection = Config.ConnectionString;
                clsEventLog.eventlog_create(Mession.GlbUserID, "UpdateUser", "", ex);
                return false;
            }
        }

        #endregion

        #region GetAll User
        /// <summary>
        /// Lists users for CompanyID and DeptID through the 'GetAll' action, binding both values as
        /// given. A null result means the call failed, not that no user matched.
        /// </summary>
        public static DataTable GetAllUser(object CompanyID, object DeptID)
        {
            try
            {
                using (SqlCommand mCommand = new SqlCommand("spfrmSYS_User"))
                {
                    mCommand.CommandType = CommandType.StoredProcedure;
                    mCommand.Parameters.AddWithValue("@Activity", "GetAll");
                    mCommand.Parameters.AddWithValue("@CompanyID", CompanyID);
                    mCommand.Parameters.AddWithValue("@DeptID", DeptID);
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

        #region GetUser
        public static DataTable GetUserID(object ID)
        {
            try
            {
                using (SqlCommand mCommand = new SqlCommand("spfrmSYS_User"))
                {
                    mCommand.CommandType = CommandType.StoredProcedure;
                    mCommand.Parameters.AddWithValue("@Activity", "GetUserID");
                    mCommand.Parameters.AddWithValue("@UserID", ID);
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
    }
}
