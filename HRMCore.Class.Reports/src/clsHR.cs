/*
 * Runs a stored procedure that lists new employees for a report and returns its rows as a
 * DataTable. All filters are passed through unchanged except the two dates, which go through
 * clsCommon.ConvertDMYtoMDY first.
 */
using System.Data;
using System.Data.SqlClient;
using Framework.Com;

namespace HRMCore.Class.Reports
{
	public class clsHR
	{
		#region Tuyển dụng
		/// <summary>
		/// DANH SÁCH NHÂN VIÊN MỚI
		/// </summary>
		public static DataTable ListEmpNew(object EmpCode, object EmpName, object CompanyID, object DeptID, object GroupID,
			object PositionID, object FromDate, object Todate)
		{
			DataTable dt = new DataTable();

			using (SqlCommand cmd = new SqlCommand("spfrmRPT_HRListEmpNew"))
			{
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@EmployeeCode", EmpCode);
				cmd.Parameters.AddWithValue("@EmpName", EmpName);
				cmd.Parameters.AddWithValue("@CompanyID", CompanyID);
				cmd.Parameters.AddWithValue("@DeptID", DeptID);
				cmd.Parameters.AddWithValue("@GroupID", GroupID);
				cmd.Parameters.AddWithValue("@PositionID", PositionID);
				// FromDate and Todate must not be null, because ToString is called on each before
				// conversion.
				cmd.Parameters.AddWithValue("@FromDate", clsCommon.ConvertDMYtoMDY(FromDate.ToString()));
				cmd.Parameters.AddWithValue("@Todate", clsCommon.ConvertDMYtoMDY(Todate.ToString()));

				// No connection is set on the command here, and the result from clsCommon.GetData
				// replaces the empty table.
				dt = clsCommon.GetData(cmd);
			}

			return dt;
		}
		#endregion
	}
}
