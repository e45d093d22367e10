/*
 * Supplies lookup tables, mostly with ID and Name columns, for drop-down lists, through static
 * methods that need no instance. Most methods run fixed SQL through clsDB.GetData, and many return
 * rows in no set order, unlike the sorted lists in clsAllCombo. Two methods build their SQL from
 * an int, and the parent-skill overload binds a parameter. The assessment-status list is built in
 * memory without a query. The nested clsLS_CompanyDeptGroup sends every request to the stored
 * procedure spfrmLS_CompanyDeptGroup, choosing the operation with @Activity, and each of its
 * methods takes the ID of the level above it.
 */
using System;
using System.Web;
using System.Data;

namespace HRMCore.Class.LS
{
    public class clsLS
    {
        /// <summary>
        /// Returns level-4 skills without an ORDER BY, so row order is whatever the database
        /// returns. GetDropDown_PerSkill runs the same filter.
        /// </summary>
        public static DataTable GetDropDown_Skill()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select SkillID as ID, SkillName as Name from tblLS_Skill where Level =4");
            return tbl;
        }
        public static DataTable GetDropDown_Course()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select CourseID as ID, CourseName as Name from tblLS_Course");

            return tbl;
        }
        public static DataTable GetDropDown_DocType()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select DocTypeID as ID, DocTypeName as Name from tblLS_DocType");

            return tbl;
        }
        public static DataTable GetDropDown_DocDomain()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select DocDomainID as ID, DocDomainName as Name from tblLS_DocDomain");

            return tbl;
        }
        /// <summary>
        /// Returns the distinct assessment years, newest first. ID and Name carry the same value,
        /// so the selected value is also the displayed text.
        /// </summary>
        public static DataTable GetDropDown_Year()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select distinct year as ID, year as Name from tblASS_Assessment Order By ID desc");
            return tbl;
        }
        /// <summary>
        /// Runs the same query as GetDropDown_Year, against tblASS_Assessment rather than a course
        /// table.
        /// </summary>
        public static DataTable GetDropDown_YearCourse()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select distinct year as ID, year as Name from tblASS_Assessment Order By ID desc");
            return tbl;
        }
        /// <summary>
        /// Lists the distinct assessment numbers within one year, with ID and Name both equal to
        /// No.
        /// </summary>
        public static DataTable GetDropDown_No(int year)
        {
            DataTable tbl = new DataTable();
            // The year is joined into the SQL text. Because the parameter is an int, the text it
            // adds is always a whole number.
            tbl = Framework.Com.clsDB.GetData("Select distinct No as ID, No as Name from tblASS_Assessment where [Year] = " + year);
            return tbl;
        }
        public static DataTable GetDropDown_Department()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select DeptID as ID, DeptName as Name from tblLS_Dept");
            return tbl;
        }

        public static DataTable GetDropDown_Company()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select CompanyID as ID, CompanyName as Name from tblLS_Company");
            return tbl;
        }
        /// <summary>
        /// Builds a fixed two-row list in memory without touching the database: Add New (1) and
        /// Complete (2).
        /// </summary>
        public static DataTable GetDropDown_AssStatus()
        {
            DataTable tbl = new DataTable();
            // Columns added by name alone are string columns, and Rows.Add fills them by position.
            // So Name must be declared before ID, and the IDs 1 and 2 are stored as the strings
            // "1" and "2".
            tbl.Columns.Add("Name");
            tbl.Columns.Add("ID");
            tbl.Rows.Add("Add New",1);
            tbl.Rows.Add("Complete",2);            
            return tbl;
        }

        /// <summary>
        /// Like GetDropDown_Year but with no ORDER BY, so the distinct years come back in no set
        /// order.
        /// </summary>
        public static DataTable GetDropDown_PerYear()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select distinct year as ID, year as Name from tblASS_Assessment");
            return tbl;
        }
        public static DataTable GetDropDown_PerDepartment()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select DeptID as ID, DeptName as Name from tblLS_Dept");
            return tbl;
        }
        public static DataTable GetDropDown_PerSkill()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select SkillID as ID, SkillName as Name from tblLS_Skill where Level = 4");
            return tbl;
        }
        /// <summary>
        /// Returns the child skills of one parent, together with the checklist title linked to each
        /// skill.
        /// </summary>
        public static DataTable GetDropDown_Skill(String Parent)
        {
            DataTable tbl = new DataTable();
            // The left join keeps skills that have no checklist row, with a null Checklist. A
            // skill with several checklist rows appears once per row. A null Parent is sent as
            // DBNull, and under the default ANSI_NULLS setting "= NULL" matches nothing, so the
            // result is empty.
            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("Select a.SkillID as ID, SkillName as Name, b.CheckListTitle as Checklist FROM tblLS_Skill a left join tblLS_CheckListTemp b on a.SkillID = b.SkillID where a.ParentID = @ParentID"))
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddWithValue("@ParentID", (object)Parent ?? DBNull.Value);
                tbl = Framework.Com.clsCommon.GetData(cmd);
            }
            return tbl;
        }
        /// <summary>
        /// Lists the skills at any level i, joined into the SQL as a number. It also returns
        /// ParentID, the column that the string overload filters on.
        /// </summary>
        public static DataTable GetDropDown_Skill(int i)
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select SkillID as ID, SkillName as Name, ParentID from tblLS_Skill where Level = " + i);
            return tbl;
        }
        public static DataTable GetDropDown_PerArea()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select AreaID as ID, AreaName as Name from tblLS_Area");
            return tbl;
        }
        public static DataTable GetDropDown_PerSection()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select SectionID as ID, SectionName as Name from tblLS_Section");
            return tbl;
        }
        /// <summary>
        /// Reads No from every assessment row without DISTINCT, so a number appears once for each
        /// assessment that uses it, across all years.
        /// </summary>
        public static DataTable GetDropDown_PerNo()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select No as ID,No as Name  from tblASS_Assessment");
            return tbl;
        }
       /// <summary>
       /// Returns the distinct training-plan years, newest first, from tblTR_TrainingPlan rather
       /// than from the assessment table.
       /// </summary>
       public static DataTable GetDropDown_PlanYear()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("SELECT distinct Year as ID, Year as Name FROM tblTR_TrainingPlan order by Year desc");
            return tbl;
        }



        #region Partial

        /// <summary>
        /// Nested empty class with no members.
        /// </summary>
        public class clsLS_Company
        {
            
        }

        public class clsLS_CompanyDeptGroup
        {
            public static System.Data.DataTable dtComboCompany()
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("spfrmLS_CompanyDeptGroup"))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetComboCompany");
                    return Framework.Com.clsCommon.GetData(cmd);
                }
            }
            /// <summary>
            /// Takes a company ID, for example one chosen from dtComboCompany, and returns that
            /// company's departments.
            /// </summary>
            public static System.Data.DataTable ComboDeptbyCompany(object CompanyID)
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("spfrmLS_CompanyDeptGroup"))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetDeptByCompany");
                    cmd.Parameters.AddWithValue("@CompanyID", CompanyID);
                    return Framework.Com.clsCommon.GetData(cmd);
                }
            }
            public static System.Data.DataTable ComboGroupbyDept(object DeptID)
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("spfrmLS_CompanyDeptGroup"))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetGroupByDept");
                    cmd.Parameters.AddWithValue("@LSDeptID", DeptID);
                    return Framework.Com.clsCommon.GetData(cmd);
                }
            }
            public static System.Data.DataTable ComboEmpbyDept(object DeptID)
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("spfrmLS_CompanyDeptGroup"))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetEmpByDept");
                    cmd.Parameters.AddWithValue("@LSDeptID", DeptID);
                    return Framework.Com.clsCommon.GetData(cmd);
                }
            }
            public static System.Data.DataTable ComboSectionByDept(object DeptID)
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("spfrmLS_CompanyDeptGroup"))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetSectionByDept");
                    cmd.Parameters.AddWithValue("@DeptID", DeptID);
                    return Framework.Com.clsCommon.GetData(cmd);
                }
            }
            /// <summary>
            /// Takes a section ID, as returned by ComboSectionByDept, and returns the areas under
            /// that section.
            /// </summary>
            public static System.Data.DataTable ComboAreaBySection(object SectionID)
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("spfrmLS_CompanyDeptGroup"))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetAreaBySection");
                    cmd.Parameters.AddWithValue("@SectionID", SectionID);
                    return Framework.Com.clsCommon.GetData(cmd);
                }
            }
        }



        #endregion
    }
}
