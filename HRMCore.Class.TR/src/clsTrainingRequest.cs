using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace HRMCore.Class.TR
{
    public class clsTrainingRequest
    {
        /// <summary>
        /// Finds the next reviewer and delegate up the reporting chain from sEmpID and stores both
        /// on the request, sending empty strings when none is found.
        /// </summary>
        public static void saveNextReview(string sRequestID, string sEmpID)
        {
            // Overwritten by getReportToID, which returns two empty strings when sEmpID has no
            // report-to row.
            string[] arrReviewDel = new string[]{"",""};
            arrReviewDel = getReportToID(sRequestID, sEmpID);

            using (SqlCommand m_cmd = new SqlCommand("spfrmTR_TrainingRequest"))
            {
                m_cmd.CommandType = CommandType.StoredProcedure;
                m_cmd.Parameters.AddWithValue("@Activity", "SaveNextReview");
                m_cmd.Parameters.AddWithValue("@RequestID", sRequestID);
                m_cmd.Parameters.AddWithValue("@NextReviewID", arrReviewDel[0]);
                m_cmd.Parameters.AddWithValue("@NextDelegateID", arrReviewDel[1]);

                Framework.Com.clsCommon.ExecuteNonQuery(m_cmd);
            }
        }

        /// <summary>
        /// Marks sEmpID as a reviewer already passed on the request; getReportToID calls it for
        /// each manager it skips.
        /// </summary>
        public static void savePassedReview(string sRequestID, string sEmpID)
        {
            using (SqlCommand m_cmd = new SqlCommand("spfrmTR_TrainingRequest"))
            {
                m_cmd.CommandType = CommandType.StoredProcedure;
                m_cmd.Parameters.AddWithValue("@Activity", "SavePassedReview");
                m_cmd.Parameters.AddWithValue("@RequestID", sRequestID);
                m_cmd.Parameters.AddWithValue("@EmployeeID", sEmpID);

                Framework.Com.clsCommon.ExecuteNonQuery(m_cmd);
            }
        }

        /// <summary>
        /// Returns {reviewer, delegate} using only the first report-to row. Example: if manager M's
        /// delegate lookup gives "-1", M is saved as passed and the search repeats from M; if it
        /// gives "-2", {M, ""} is returned.
        /// </summary>
        private static string[] getReportToID(string sRequestID, string sEmpID)
        {
            DataTable dtbl = Framework.Com.clsCommon.GetDataTable("select ReportToID from tblHR_EmpReportTo where EmployeeID = '" + escapeSql(sEmpID) + "'");

            if (dtbl.Rows.Count == 0) {
                return new string[] {"",""};
            };

            string sReportToID = dtbl.Rows[0]["ReportToID"].ToString();
            string sDelegateID = getDelegateID(sReportToID);

            if (sDelegateID == "-2") {
                return new string[] {sReportToID,""};
            }
            else if (sDelegateID == "-1") {
                savePassedReview(sRequestID, sReportToID);
                return getReportToID(sRequestID, sReportToID);
            }
            else {
                return new string[] { sReportToID, sDelegateID };
            }
        }
        /// <summary>
        /// Returns "-2" when no delegation covers today, "-1" when the matching delegate is null or
        /// -1, otherwise the delegate's ID.
        /// </summary>
        private static string getDelegateID(string sEmpID)
        {
            // Comparing through fnGetDateOnly lets a delegation ending today still match.
            DataTable dtblDelID = Framework.Com.clsCommon.GetDataTable("select IsNull(EmpDelegateID,-1) as EmpDelegateID from tblHR_EmpDelegateTo where dbo.fnGetDateOnly(getdate()) between dbo.fnGetDateOnly(FromDate) and dbo.fnGetDateOnly(ToDate) and EmployeeID = '" + escapeSql(sEmpID) + "'");

            if (dtblDelID.Rows.Count == 0) return "-2";

            if (dtblDelID.Rows[0]["EmpDelegateID"].ToString() == "-1") return "-1";

            return dtblDelID.Rows[0]["EmpDelegateID"].ToString();
        }

        /// <summary>
        /// Doubles single quotes so IDs fit inside the quoted SQL literals above; null stays null.
        /// </summary>
        private static string escapeSql(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }
    }
}
