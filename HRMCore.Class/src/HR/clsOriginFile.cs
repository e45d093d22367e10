/*
 * Returns as a DataTable whatever spfrmHR_OriginFile yields for its GetDataAll activity, with no
 * filter parameters, read through clsCommon.GetData.
 */
using System.Data;
using Framework.Com;
using System.Data.SqlClient;
namespace HRMCore.Class.HR
{
    /// <summary>
    /// Summary description for clsOriginFile.
    /// </summary>
    public class clsOriginFile
    {
        #region "Methods"
        public static DataTable GetDataOriginFile()
        {
            DataTable oDataTable = new DataTable();
            using (SqlCommand cmd = new SqlCommand("spfrmHR_OriginFile"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetDataAll");
                oDataTable = clsCommon.GetData(cmd);
            }
            return oDataTable;
        }
        #endregion
    }
}
