/*
 * Two static lookups build a stored-procedure command whose @Activity value picks the procedure's
 * branch. Each runs it on a new connection made from Config.ConnectionString_SYS and fills a
 * DataTable through SqlDataAdapter. SearchAccount passes its errors up to the caller. GetEmpID
 * catches every exception, points clsDB.sConnection back at Config.ConnectionString, and returns
 * null.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;


using Framework.Com;
using HRMCore.Com;

namespace HRMCore.Com
{
    /// <summary>
    /// Queries that run against the system database instead of the main one.
    /// </summary>
    public class clsAccount
    {
        public static DataTable SearchAccount(object EmpCode, object EmpName, object CompanyID, object DeptID, object GroupID, object PositionID, object EmpStatus, object UserID)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand thecommand = new SqlCommand("spfrmSYS_Account"))
            {
                thecommand.CommandType = CommandType.StoredProcedure;

                thecommand.Parameters.AddWithValue("@Activity", "GetDataAll");
                thecommand.Parameters.AddWithValue("@EmployeeCode", EmpCode);
                thecommand.Parameters.AddWithValue("@EmpName", EmpName);
                thecommand.Parameters.AddWithValue("@CompanyID", CompanyID);
                thecommand.Parameters.AddWithValue("@DeptID", DeptID);
                // GroupID fills @SectionID and PositionID fills @AreaID. UserID is accepted but
                // never sent.
                thecommand.Parameters.AddWithValue("@SectionID", GroupID);
                thecommand.Parameters.AddWithValue("@AreaID", PositionID);
                thecommand.Parameters.AddWithValue("@EmployeeStatusID", EmpStatus);

                // The query runs on its own connection to the system database, so the shared
                // static clsDB.sConnection is left untouched.
                using (SqlConnection conn = new SqlConnection(Config.ConnectionString_SYS))
                using (SqlDataAdapter adapter = new SqlDataAdapter(thecommand))
                {
                    // The adapter runs this command as its select command, so the connection must
                    // be attached before Fill is called.
                    thecommand.Connection = conn;
                    // Fill opens the closed connection itself and closes it again afterwards, so
                    // no explicit Open is needed. A search that matches nothing gives a table with
                    // no rows.
                    adapter.Fill(dataTable);
                }
            }
            // No exception is caught here, so a failed query reaches the caller instead of
            // returning an empty table.
            return dataTable;
        }

        public static DataTable GetEmpID(object ID)
        {
            try
            {
                using (SqlCommand thecommand = new SqlCommand("spfrmSYS_User"))
                {
                    thecommand.CommandType = CommandType.StoredProcedure;

                    thecommand.Parameters.AddWithValue("@Activity", "GetEmpID");
                    thecommand.Parameters.AddWithValue("@EmployeeID", ID);

                    DataTable dataTable = new DataTable();
                    using (SqlConnection conn = new SqlConnection(Config.ConnectionString_SYS))
                    using (SqlDataAdapter adapter = new SqlDataAdapter(thecommand))
                    {
                        thecommand.Connection = conn;
                        adapter.Fill(dataTable);
                    }
                    return dataTable;
                }
            }
            catch
            {
                // Any failure, from the connection or from the procedure, ends here. Callers must
                // check for null, which is returned instead of an empty table.
                clsDB.sConnection = Config.ConnectionString;
                return null;
            }
        }
     }
}
