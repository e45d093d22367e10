/*
 * Queries spfrmHR_Tranfer through clsCommon and picks the operation by @Activity. Two methods pass
 * an employee id to the GetDataByEmp activity, one taking the full table and one a single row. The
 * third method fetches one row by @WorkingRecordID.
 */
using System.Data;
using Framework.Com;
using System.Data.SqlClient;

namespace HRMCore.Class.HR
{
    /// <summary>
    /// Summary description for clsTranfer.
    /// </summary>
    public class clsTranfer
    {
        #region "Methods"
        public static DataTable GetDataEmpTranfer(object EmpID)
        {
            DataTable oDataTable = new DataTable();
            using (SqlCommand cmd = new SqlCommand("spfrmHR_Tranfer"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetDataByEmp");
                cmd.Parameters.AddWithValue("@EmployeeID", EmpID);
                oDataTable = clsCommon.GetData(cmd);
            }
            return oDataTable;
        }
        /// <summary>
        /// Runs the same GetDataByEmp call as GetDataEmpTranfer but returns only the one DataRow
        /// that clsCommon.GetDataRow picks from the result, not the whole table.
        /// </summary>
        public static DataRow GetCurrentInfo(object EmpID)
        {
            DataRow oDataRow;
            using (SqlCommand cmd = new SqlCommand("spfrmHR_Tranfer"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetDataByEmp");
                cmd.Parameters.AddWithValue("@EmployeeID", EmpID);
                oDataRow = clsCommon.GetDataRow(cmd);
            }
            return oDataRow;
        }
        public static DataRow GetDataByID(object ID)
        {
            DataRow oDataRow;
            using (SqlCommand cmd = new SqlCommand("spfrmHR_Tranfer"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetDataByID");
                cmd.Parameters.AddWithValue("@WorkingRecordID", ID);
                oDataRow = clsCommon.GetDataRow(cmd);
            }
            return oDataRow;
        }
        #endregion
    }
}
