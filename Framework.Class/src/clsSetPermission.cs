/*
 * Authenticates users and manages their data-permission records in the system database. Most
 * methods build a SqlCommand for a stored procedure and pick the operation with an @Activity
 * parameter. They then point the shared static clsDB.sConnection (or clsCommon.sConnection) at
 * Config.ConnectionString_SYS, run the command, and set it back to Config.ConnectionString so
 * later callers of those helpers use the default database. CheckLoginDomain instead checks
 * credentials against a directory over LDAP, escaping the user name through EscapeLdapFilter.
 * Every public method catches all exceptions, so callers see a failure only as null or false.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web.Security;
using Framework.Com;
using System.DirectoryServices;

namespace Framework.Class
{
    public class clsSetPermission
    {
        /// <summary>
        /// Hashes the plain password with MD5 and asks the stored procedure for a user whose name
        /// and hash both match. Returns the first row, or null when nothing matches or anything
        /// throws.
        /// </summary>
        public static DataRow CheckLogin(object UserName, object Pass)
        {
            try
            {
                DataRow row;
                string passNew = FormsAuthentication.HashPasswordForStoringInConfigFile(Pass.ToString(), "md5");
                using (SqlCommand cmd = new SqlCommand("spfrmSYS_User"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // @Activity selects which branch of the shared procedure runs; LoginDomain
                    // calls the same procedure with a different activity.
                    cmd.Parameters.AddWithValue("@Activity", "CheckUserLogin");
                    cmd.Parameters.AddWithValue("@UserName", UserName);
                    cmd.Parameters.AddWithValue("@Password", passNew);
                    // clsDB.GetData reads this static field, so the switch must come before the
                    // call, and any other code using clsDB sees the system database until the
                    // field is reset.
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    DataTable dt;
                    try
                    {
                        dt = clsDB.GetData(cmd);
                    }
                    finally
                    {
                        // Kept in finally so the shared connection string returns to the default
                        // even when GetData throws.
                        clsDB.sConnection = Config.ConnectionString;
                    }
                    // Only the first matching row is returned; any further rows are ignored.
                    row = dt.Rows.Count > 0 ? dt.Rows[0] : null;
                }
                return row;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Looks up a user row by name only, with no password check, returning the first row or
        /// null.
        /// </summary>
        public static DataRow LoginDomain(object UserName)
        {
            try
            {
                DataRow row;
                using (SqlCommand cmd = new SqlCommand("spfrmSYS_User"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "UserLoginDomain");
                    cmd.Parameters.AddWithValue("@UserName", UserName);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    DataTable dt = clsDB.GetData(cmd);
                    clsDB.sConnection = Config.ConnectionString;
                    row = dt.Rows.Count > 0 ? dt.Rows[0] : null;
                }
                return row;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Binds to the directory with the user's own credentials and searches the whole subtree
        /// under the domain for an account with that login name. A wrong password makes the bind
        /// fail, and the exception is caught as false.
        /// </summary>
        public static bool CheckLoginDomain(object domain, object user, object pass)
        {
            try
            {
                // Creating the entry does not check the credentials; the bind happens when FindOne
                // runs.
                DirectoryEntry entry = new DirectoryEntry("LDAP://" + domain.ToString(), user.ToString(), pass.ToString());
                DirectorySearcher deSearch = new DirectorySearcher();
                deSearch.SearchRoot = entry;
                // The name is escaped so characters such as * or ( cannot change the filter's
                // meaning; for example, a name of a* becomes (samaccountname=a\2a) and matches
                // only that literal name.
                deSearch.Filter = "(&(objectClass=user)(samaccountname=" + EscapeLdapFilter(user.ToString()) + "))";
                deSearch.SearchScope = SearchScope.Subtree;
                SearchResult results = deSearch.FindOne();
                if (results != null)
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
        /// Replaces each of the five filter metacharacters with a backslash and its two-digit hex
        /// code and copies every other character unchanged, so an empty input gives an empty
        /// string. The backslash itself is escaped too, otherwise an input backslash would start an
        /// escape of its own.
        /// </summary>
        private static string EscapeLdapFilter(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\': sb.Append("\\5c"); break;
                    case '*': sb.Append("\\2a"); break;
                    case '(': sb.Append("\\28"); break;
                    case ')': sb.Append("\\29"); break;
                    case '\0': sb.Append("\\00"); break;
                    default: sb.Append(ch); break;
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Compares the given key with the value stored in tblSYS_ConfigParam under Code 'PSystem'.
        /// The key is hashed with MD5 twice, the second pass hashing the hex text of the first, so
        /// the stored Value must hold that double hash. The comparison ignores case.
        /// </summary>
        public static bool CheckKeySystem(object Pass)
        {
            try
            {
                string pw = FormsAuthentication.HashPasswordForStoringInConfigFile(Pass.ToString(), "md5");
                string passNew = FormsAuthentication.HashPasswordForStoringInConfigFile(pw.ToString(), "md5");
                clsCommon.sConnection = Config.ConnectionString_SYS;
                DataRow row;
                try
                {
                    row = clsCommon.GetDataRow("select * from tblSYS_ConfigParam where Code = 'PSystem'");
                }
                finally
                {
                    // Restored in finally so the shared clsCommon connection goes back to the
                    // default whether or not the lookup throws.
                    clsCommon.sConnection = Config.ConnectionString;
                }
                // Any exception from the lookup or from reading Value is caught below and gives
                // false.
                string pass = row["Value"].ToString();
                if (passNew.ToString().ToUpper() == pass.ToUpper())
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
        /// Runs the reset activity for one user; the ExecuteScalar result is discarded, so true
        /// means only that no exception was thrown.
        /// </summary>
        public static bool ResetUserPermisstion(object UserID)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand("spfrmSYS_UserDataPermission"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "ResetUserPer");
                    cmd.Parameters.AddWithValue("@UserID", UserID);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    clsDB.ExecuteScalar(cmd);
                    clsDB.sConnection = Config.ConnectionString;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the table the procedure produces for the given company and user, or null on
        /// failure; an empty table means no rows, not an error.
        /// </summary>
        public static DataTable GetAllBranchUserByComID(object UserID, object CompanyID)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand("spfrmSYS_UserByComByDept"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetAllUser");
                    cmd.Parameters.AddWithValue("@LSCompanyID", CompanyID);
                    cmd.Parameters.AddWithValue("@UserID", UserID);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    DataTable dt = clsDB.GetData(cmd);
                    clsDB.sConnection = Config.ConnectionString;
                    return dt;
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the stored data-permission rows for one user, or null if the call throws.
        /// </summary>
        public static DataTable GetAllDataByUserID(object UserID)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand("spfrmSYS_UserDataPermission"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetDataByUserID");
                    cmd.Parameters.AddWithValue("@UserID", UserID);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    DataTable dt = clsDB.GetData(cmd);
                    clsDB.sConnection = Config.ConnectionString;
                    return dt;
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Saves one company, department and section permission entry for the user; true means the
        /// call did not throw, not that a row changed.
        /// </summary>
        public static bool InsUserDataPermisstion(object UserID, object CompanyID, object DeptID, object SectionID)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand("spfrmSYS_UserDataPermission"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "Save");
                    cmd.Parameters.AddWithValue("@UserID", UserID);
                    cmd.Parameters.AddWithValue("@LSCompanyID", CompanyID);
                    cmd.Parameters.AddWithValue("@LSDeptID", DeptID);
                    cmd.Parameters.AddWithValue("@LSSectionID", SectionID);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    clsDB.ExecuteScalar(cmd);
                    clsDB.sConnection = Config.ConnectionString;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Adds a permission tied to a single employee; RemoveUserDataPermisstionByEmpID takes the
        /// same two parameters with the opposite activity.
        /// </summary>
        public static bool InsUserDataPermisstionByEmpID(object UserID, object EmpID)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand("spfrmSYS_UserDataPermission"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "SaveEmpID");
                    cmd.Parameters.AddWithValue("@UserID", UserID);
                    cmd.Parameters.AddWithValue("@EmployeeID", EmpID);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    clsDB.ExecuteScalar(cmd);
                    clsDB.sConnection = Config.ConnectionString;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Removes the employee-level entry written by InsUserDataPermisstionByEmpID and returns
        /// false only when an exception occurs.
        /// </summary>
        public static bool RemoveUserDataPermisstionByEmpID(object UserID, object EmpID)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand("spfrmSYS_UserDataPermission"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "RemoveEmpID");
                    cmd.Parameters.AddWithValue("@UserID", UserID);
                    cmd.Parameters.AddWithValue("@EmployeeID", EmpID);
                    clsDB.sConnection = Config.ConnectionString_SYS;
                    clsDB.ExecuteScalar(cmd);
                    clsDB.sConnection = Config.ConnectionString;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
