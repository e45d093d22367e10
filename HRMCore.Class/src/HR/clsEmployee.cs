/*
 * Reads employee data through the stored procedure spfrmHR_Employee. Each method picks the
 * operation with the @Activity parameter and passes only the parameters that operation uses.
 * Results come back through clsDB, either as a DataTable or as a single DataRow. Only
 * SearchEmployee assigns clsDB.sConnection before its query; the other methods call clsDB without
 * setting it, so they run against whatever that member holds at the time.
 */
using System.Data;
using Framework.Com;
using System.Data.SqlClient;


namespace HRMCore.Class.HR
{
    /// <summary>
    /// Summary description for clsEmployee.
    /// </summary>
    public class clsEmployee
    {
        //Method
        #region
        public static DataTable SearchEmployee(object EmpCode, object EmpName, object CompanyID, object DeptID, object GroupID, object PositionID, object EmpStatus, object UserID)
        {
            // All filter arguments are object and are sent as given, so the caller decides how an
            // unused filter reaches the procedure; AddWithValue infers each SQL type from the
            // runtime value.
            DataTable oDataTable = new DataTable();
            using (SqlCommand cmd = new SqlCommand("spfrmHR_Employee"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "EmpSearch");
                cmd.Parameters.AddWithValue("@EmployeeCode", EmpCode);
                cmd.Parameters.AddWithValue("@EmpName", EmpName);
                cmd.Parameters.AddWithValue("@CompanyID", CompanyID);
                cmd.Parameters.AddWithValue("@DeptID", DeptID);
                cmd.Parameters.AddWithValue("@GroupID", GroupID);
                cmd.Parameters.AddWithValue("@PositionID", PositionID);
                cmd.Parameters.AddWithValue("@EmployeeStatusID", EmpStatus);
                cmd.Parameters.AddWithValue("@UserID", UserID);
                // The connection string is set on clsDB just before GetData, which is what makes
                // this query use Config.ConnectionString.
                clsDB.sConnection = Config.ConnectionString;
                oDataTable = clsDB.GetData(cmd);
            }
            return oDataTable;
        }

        /// <summary>
        /// Returns true when the CheckEmpCode query comes back with no rows and false when it
        /// returns any row, so true means the procedure found nothing for that code.
        /// </summary>
        public static bool CheckEmpCode(object EmpCode)
        {
            DataTable tmp = new DataTable();
            SqlCommand cmd = new SqlCommand("spfrmHR_Employee");
            try
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "CheckEmpCode");
                cmd.Parameters.AddWithValue("@EmployeeCode", EmpCode);
                tmp = clsDB.GetData(cmd);

            }
            finally
            {
                // The command is disposed by hand here, before the row count is read from the
                // already filled table.
                if (cmd != null) cmd.Dispose();
            }
            if (tmp.Rows.Count != 0)
                return false;
            else
                return true;
        }

        public static bool CheckEmpCode2(object EmpCode,object EmpID)
        {
            DataTable tmp = new DataTable();
            SqlCommand cmd = new SqlCommand("spfrmHR_Employee");
            try
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "CheckEmpCode2");
                cmd.Parameters.AddWithValue("@EmployeeID", EmpID);
                cmd.Parameters.AddWithValue("@EmployeeCode", EmpCode);
                tmp = clsDB.GetData(cmd);

            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            if (tmp.Rows.Count != 0)
                return false;
            else
                return true;
        }

        public static DataTable GetEmployeeByEmpID(object EmpID)
        {
            DataTable oDataTable = new DataTable();
            using (SqlCommand cmd = new SqlCommand("spfrmHR_Employee"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetEmployeeByEmpID");
                cmd.Parameters.AddWithValue("@EmployeeID", EmpID);
                oDataTable = clsDB.GetData(cmd);
            }
            return oDataTable;
        }

        /// <summary>
        /// Returns the single row that clsDB.GetDataRow yields for the GetInfoEmpByEmpID activity,
        /// rather than the whole table that GetEmployeeByEmpID returns.
        /// </summary>
        public static DataRow GetInfoEmpByEmpID(object EmpID)
        {
            DataRow oDataRow;
            using (SqlCommand cmd = new SqlCommand("spfrmHR_Employee"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetInfoEmpByEmpID");
                cmd.Parameters.AddWithValue("@EmployeeID", EmpID);
                oDataRow = clsDB.GetDataRow(cmd);
            }
            return oDataRow;
        }

        /// <summary>
        /// Any exception from building or running the HeadEmp query is swallowed and turned into
        /// null, so callers must check for null before using the table.
        /// </summary>
        public static DataTable GetDataHeadEmp(object sEmpID)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand("spfrmHR_Employee"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "HeadEmp");
                    cmd.Parameters.AddWithValue("@EmployeeID", sEmpID);
                    return clsDB.GetData(cmd);
                }
            }
            catch
            {
                return null;
            }

        }

        #endregion
    }
}
