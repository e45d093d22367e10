/*
 * Wraps the employee skill-profile stored procedures as static calls that each return a DataTable
 * or one DataRow. Every method builds a stored-procedure SqlCommand, adds its arguments as
 * parameters and passes the command to clsDB.GetData or clsDB.GetDataRow, which run it and produce
 * the result. The first five methods share spfrmASS_EmpSkillProfile and pick its branch with
 * @Activity. The two report methods call their own report procedures and send no @Activity. No
 * state is kept between calls, so they can be made in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Framework.Com;

namespace HRMCore.Com
{
    public class clsEmpskillProfile
    {
        /// <summary>
        /// Loads one employee's skill rows for a Year and PerfNo through the GetDataEmpSkill
        /// branch. SearchSkillProfile calls the same branch, but this method leaves out the area,
        /// skill, gap and level parameters that SearchSkillProfile adds.
        /// </summary>
        public static DataTable GetdataEmpSkillProfile(
            object Year
            , object PerfNo
            , object EmployeeID
            , object UserID)
        {
            // This empty table is only a placeholder: it is replaced by whatever clsDB.GetData
            // returns, and callers receive that result as it is.
            DataTable tbl = new DataTable();
            string strSP = "spfrmASS_EmpSkillProfile";

            // The command is created without a connection, so the database it runs against is
            // decided inside clsDB. The using block disposes the command once the data is read.
            using (SqlCommand cm = new SqlCommand(strSP))
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.Parameters.AddWithValue("@Activity", "GetDataEmpSkill");
                cm.Parameters.AddWithValue("@Year", Year);
                cm.Parameters.AddWithValue("@PerfNo", PerfNo);
                cm.Parameters.AddWithValue("@EmployeeID", EmployeeID);
                cm.Parameters.AddWithValue("@UserID", UserID);
                tbl = clsDB.GetData(cm);
            }

            return tbl;
        }

        /// <summary>
        /// Lists employees for a Year and PerfNo through the GetEmplist branch, optionally narrowed
        /// by EmpIDLine.
        /// </summary>
        public static DataTable SearchEmplist(
           object Year
           , object PerfNo
           , object EmpIDLine
           , object UserID)
        {
            DataTable tbl = new DataTable();
            string strSP = "spfrmASS_EmpSkillProfile";

            using (SqlCommand cm = new SqlCommand(strSP))
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.Parameters.AddWithValue("@Activity", "GetEmplist");
                cm.Parameters.AddWithValue("@Year", Year);
                cm.Parameters.AddWithValue("@PerfNo", PerfNo);
                // Only an empty string is sent as DBNull, so a blank value reaches the procedure
                // as SQL NULL rather than as ''. The test calls ToString, so a null EmpIDLine
                // throws NullReferenceException before the command runs.
                if (EmpIDLine.ToString() == "")
                    cm.Parameters.AddWithValue("@EmpIDLine", DBNull.Value);
                else cm.Parameters.AddWithValue("@EmpIDLine", EmpIDLine);
                cm.Parameters.AddWithValue("@UserID", UserID);
                tbl = clsDB.GetData(cm);
            }

            return tbl;
        }

        /// <summary>
        /// Returns the single row that clsDB.GetDataRow gives for the EmpInfo branch, keyed only by
        /// employee ID.
        /// </summary>
        public static DataRow EmpInfo(object EmpID)
        {
            DataRow tbl;
            using (SqlCommand cm = new SqlCommand("spfrmASS_EmpSkillProfile"))
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.Parameters.AddWithValue("@Activity", "EmpInfo");
                cm.Parameters.AddWithValue("@EmployeeID", EmpID);
                tbl = clsDB.GetDataRow(cm);
            }

            return tbl;
        }

        /// <summary>
        /// Same as EmpInfo, but it goes through the EmpInfoByAreaID branch, which also receives
        /// AreaID.
        /// </summary>
        public static DataRow EmpInfoByAreaID(object EmpID, object AreaID)
        {
            DataRow tbl;
            using (SqlCommand cm = new SqlCommand("spfrmASS_EmpSkillProfile"))
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.Parameters.AddWithValue("@Activity", "EmpInfoByAreaID");
                cm.Parameters.AddWithValue("@EmployeeID", EmpID);
                cm.Parameters.AddWithValue("@AreaID", AreaID);
                tbl = clsDB.GetDataRow(cm);
            }

            return tbl;
        }

        /// <summary>
        /// Searches skill rows with optional filters. Each filter that arrives as an empty string
        /// is sent as DBNull, while EmployeeID and UserID are always passed through unchanged.
        /// </summary>
        public static DataTable SearchSkillProfile(
           object Year
            , object PerfNo
            , object AreaID
            , object SkillID1
            , object SkillID2
            , object SkillID3
            , object SkillID4
            , object Gap
            , object Start
            , object Current
            , object Target
            , object EmployeeID, object UserID)
        {
            DataTable tbl = new DataTable();
            string strSP = "spfrmASS_EmpSkillProfile";

            using (SqlCommand cm = new SqlCommand(strSP))
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.Parameters.AddWithValue("@Activity", "GetDataEmpSkill");
                cm.Parameters.AddWithValue("@Year", Year);
                cm.Parameters.AddWithValue("@PerfNo", PerfNo);
                // Worked case: an AreaID of "" becomes @AreaID = DBNull, while an AreaID of "7" is
                // sent as the string "7", because AddWithValue takes its SQL type from the object
                // it is given.
                if (AreaID.ToString() == "")
                    cm.Parameters.AddWithValue("@AreaID", DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@AreaID", AreaID);
                // The skill filters map by position: SkillID1 goes to @SkillIDA, SkillID2 to
                // @SkillIDB, SkillID3 to @SkillIDC and SkillID4 to @SkillID. Renaming a parameter
                // therefore means matching the procedure's names.
                if (SkillID1.ToString() == "")
                    cm.Parameters.AddWithValue("@SkillIDA", DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@SkillIDA", SkillID1);
                if (SkillID2.ToString() == "")
                    cm.Parameters.AddWithValue("@SkillIDB", DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@SkillIDB", SkillID2);
                if (SkillID3.ToString() == "")
                    cm.Parameters.AddWithValue("@SkillIDC", DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@SkillIDC", SkillID3);
                if (SkillID4.ToString() == "")
                    cm.Parameters.AddWithValue("@SkillID", DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@SkillID", SkillID4);
                // Gap, Start, Current and Target follow the same rule: an empty string becomes
                // DBNull, and any other value goes through as given.
                if (Gap.ToString() == "")
                    cm.Parameters.AddWithValue("@Gap", DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@Gap", Gap);
                if (Start.ToString() == "")
                    cm.Parameters.AddWithValue("@Start", DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@Start", Start);
                if (Current.ToString() == "")
                    cm.Parameters.AddWithValue("@Current", DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@Current", Current);
                if (Target.ToString() == "")
                    cm.Parameters.AddWithValue("@Target", DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@Target", Target);
                cm.Parameters.AddWithValue("@EmployeeID", EmployeeID);
                cm.Parameters.AddWithValue("@UserID", UserID);
                tbl = clsDB.GetData(cm);
            }

            return tbl;
        }

        /// <summary>
        /// Runs the report procedure spfrmRPT_EmpSkillProfile_12 for one AssID, AreaID and
        /// employee. Unlike the search methods, it turns no empty string into DBNull, so "" is sent
        /// as "".
        /// </summary>
        public static DataTable RptEmpSkillProfile(
              object AssID
            , object AreaID
            , object EmployeeID
            , object UserID)
        {
            DataTable tbl = new DataTable();
            string strSP = "spfrmRPT_EmpSkillProfile_12";

            using (SqlCommand cm = new SqlCommand(strSP))
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.Parameters.AddWithValue("@AssID", AssID);
                cm.Parameters.AddWithValue("@AreaID", AreaID);
                cm.Parameters.AddWithValue("@EmployeeID", EmployeeID);
                cm.Parameters.AddWithValue("@UserID", UserID);
                tbl = clsDB.GetData(cm);
            }

            return tbl;
        }

        public static DataTable RptEmpSkillProfile2(
              object Year
            , object No
            , object SkillIDA
            , object SkillIDB
            , object SkillIDC
            , object SkillIDD
            , object EmployeeCode
            , object FullName
            , object CompanyID
            , object DeptID
            , object SectionID
            , object AreaID
            , object UserID)
        {
            DataTable tbl = new DataTable();
            string strSP = "spfrmRPT_EmpSkillProfile_13";

            using (SqlCommand cm = new SqlCommand(strSP))
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.Parameters.AddWithValue("@Year", Year);
                cm.Parameters.AddWithValue("@No", No);
                cm.Parameters.AddWithValue("@SkillIDA", SkillIDA);
                cm.Parameters.AddWithValue("@SkillIDB", SkillIDB);
                cm.Parameters.AddWithValue("@SkillIDC", SkillIDC);
                cm.Parameters.AddWithValue("@SkillIDD", SkillIDD);
                cm.Parameters.AddWithValue("@EmployeeCode", EmployeeCode);
                cm.Parameters.AddWithValue("@FullName", FullName);
                cm.Parameters.AddWithValue("@CompanyID", CompanyID);
                cm.Parameters.AddWithValue("@DeptID", DeptID);
                cm.Parameters.AddWithValue("@SectionID", SectionID);
                cm.Parameters.AddWithValue("@AreaID", AreaID);
                cm.Parameters.AddWithValue("@UserID", UserID);
                tbl = clsDB.GetData(cm);
            }

            return tbl;
        }

    }
}
