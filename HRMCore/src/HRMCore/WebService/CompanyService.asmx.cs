/*
 * Serves name/value lists to AjaxControlToolkit CascadingDropDown controls, some flat and some
 * filtered by a parent selection. Each web method fetches a DataTable, copies each row's display
 * and key columns into a CascadingDropDownNameValue, disposes the table and returns the array. The
 * HRM methods take rows from clsLS_CompanyDeptGroup. The filtered ones parse the parent ID out of
 * knownCategoryValues at a fixed index, so they depend on where their control sits in its chain.
 * The LMS methods run fixed SQL through Framework.Com.clsDB.GetData in static helpers that share
 * each web method's name.
 */
using System;
using System.Data;
using System.Web;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Xml.Serialization;
using AjaxControlToolkit;
using static HRMCore.Class.LS.clsLS;

namespace HRMCore.WebService
{
    /// <summary>
    /// Supplies cascading drop-down data for company, department and training lists.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class CompanyService : System.Web.Services.WebService
    {

        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

        #region CompanyDept Section
        #region HRM
        /// <summary>
        /// Has the (knownCategoryValues, category) signature that CascadingDropDown expects, but
        /// the result does not depend on either value, so this list can head a chain.
        /// </summary>
        [WebMethod]
        public CascadingDropDownNameValue[] GetDropDownCompany(string knownCategoryValues, string category)
        {
            List<CascadingDropDownNameValue> companys = new List<CascadingDropDownNameValue>();


            // The using block disposes the table once its rows are copied into the list, so the
            // array returned holds only plain name/value pairs.
            using (System.Data.DataTable dtbResult = clsLS_CompanyDeptGroup.dtComboCompany())
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    // The first constructor argument is the text shown and the second is the value
                    // posted back. ToString turns a DBNull cell into an empty string, not an
                    // exception.
                    companys.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }

            return companys.ToArray();
        }



        [WebMethod]
        public CascadingDropDownNameValue[] GetDeptForCompany(string knownCategoryValues, string category)
        {

            // The control sends its parent selections as "category:value;" pairs in chain order.
            // For example, "Company:3;" splits into ["Company","3",""], so odd indexes hold values
            // and even indexes hold category names.
            string[] kvPairs = knownCategoryValues.Split(new char[] { ':', ';' });
            // Index 1 is the value of the first pair. An empty string splits to one element and
            // throws IndexOutOfRangeException here. A non-numeric value such as "" throws
            // FormatException.
            int CompanyID = Convert.ToInt32(kvPairs[1]);




            List<CascadingDropDownNameValue> depts = new List<CascadingDropDownNameValue>();
            // The row mapping below relies on this query result having Name and ID columns.
            using (System.Data.DataTable dtbResult = clsLS_CompanyDeptGroup.ComboDeptbyCompany(CompanyID))
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    depts.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }


            return depts.ToArray();
        }



        [WebMethod]
        public CascadingDropDownNameValue[] GetGroupForDept(string knownCategoryValues, string category)
        {

            string[] kvPairs = knownCategoryValues.Split(new char[] { ':', ';' });
            // Index 1 means the department must be the first pair in the string. If a company list
            // comes before it in the same chain, index 1 holds the company ID and that ID is used
            // as DeptID.
            int DeptID = Convert.ToInt32(kvPairs[1]);


            List<CascadingDropDownNameValue> groups = new List<CascadingDropDownNameValue>();

            using (System.Data.DataTable dtbResult = clsLS_CompanyDeptGroup.ComboGroupbyDept(DeptID))
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    // This table is read through the columns Ten and Ma, not Name and ID. If the
                    // query behind ComboGroupbyDept exposes other names, the DataRow indexer
                    // throws ArgumentException.
                    groups.Add(new CascadingDropDownNameValue(dr["Ten"].ToString(), dr["Ma"].ToString()));
                }
            }


            return groups.ToArray();
        }


        [WebMethod]
        public CascadingDropDownNameValue[] GetEmpForDept(string knownCategoryValues, string category)
        {

            string[] kvPairs = knownCategoryValues.Split(new char[] { ':', ';' });
            // Same parsing as GetGroupForDept: the department value has to be the first pair sent
            // by the control.
            int DeptID = Convert.ToInt32(kvPairs[1]);


            List<CascadingDropDownNameValue> emps = new List<CascadingDropDownNameValue>();

            using (System.Data.DataTable dtbResult = clsLS_CompanyDeptGroup.ComboEmpbyDept(DeptID))
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    // Uses the same Ten and Ma column names as the group list, so ComboEmpbyDept
                    // must return those columns.
                    emps.Add(new CascadingDropDownNameValue(dr["Ten"].ToString(), dr["Ma"].ToString()));
                }

            }


            return emps.ToArray();
        }
        #endregion

        #region LMS
        [WebMethod]
        public CascadingDropDownNameValue[] GetSectionForDept(string knownCategoryValues, string category)
        {

            string[] kvPairs = knownCategoryValues.Split(new char[] { ':', ';' });
            // Index 3 is the value of the second pair. For example, "Company:1;Dept:4;" splits
            // into ["Company","1","Dept","4",""], giving DeptID 4. This works only when the
            // department list is the second control in the chain.
            int DeptID = Convert.ToInt32(kvPairs[3]);




            List<CascadingDropDownNameValue> sections = new List<CascadingDropDownNameValue>();

            using (System.Data.DataTable dtbResult = clsLS_CompanyDeptGroup.ComboSectionByDept(DeptID))
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    sections.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }

            return sections.ToArray();
        }



        [WebMethod]
        public CascadingDropDownNameValue[] GetAreaForSection(string knownCategoryValues, string category)
        {

            string[] kvPairs = knownCategoryValues.Split(new char[] { ':', ';' });
            // Index 5 is the value of the third pair. For example, "Company:1;Dept:4;Section:9;"
            // gives SectionID 9. A chain with fewer than three parents throws
            // IndexOutOfRangeException.
            int SectionID = Convert.ToInt32(kvPairs[5]);




            List<CascadingDropDownNameValue> areas = new List<CascadingDropDownNameValue>();

            using (System.Data.DataTable dtbResult = clsLS_CompanyDeptGroup.ComboAreaBySection(SectionID))
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    areas.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }

            return areas.ToArray();
        }

        #endregion
        #endregion
        #region LMS LISTS
        #region GET LIST LMS

        /// <summary>
        /// Each parameterless static helper aliases its key and label columns to ID and Name, so
        /// the web methods further down can map every list with the same row code. These helpers
        /// can be called without a service instance.
        /// </summary>
        public static DataTable GetDropDown_Type()
        {

            DataTable dt = new DataTable();
            dt = Framework.Com.clsDB.GetData("select DocTypeID as ID, DocTypeName as Name from tblLS_DocType");
            return dt;

        }
        public static DataTable GetDropDown_Domain()
        {
            DataTable dt = new DataTable();
            dt = Framework.Com.clsDB.GetData("select DocDomainID as ID, DocDomainName as Name from tblLS_DocDomain");
            return dt;

        }
        public static DataTable GetDropDown_Skill()
        {
            DataTable dt = new DataTable();
            dt = Framework.Com.clsDB.GetData("select SkillID as ID, SkillName as Name from tblLS_Skill");
            return dt;

        }
        public static DataTable GetDropDown_CourseName()
        {
            DataTable dt = new DataTable();
            // Unfiltered list of all courses, sorted by name. The web method with the same name
            // uses it, while GetCourseForCompany uses the overload that takes a company ID.
            dt = Framework.Com.clsDB.GetData(@"select CourseID as ID, CourseName as Name from tblLS_Course
            order by CourseName");
            return dt;

        }


        [WebMethod]
        public CascadingDropDownNameValue[] GetCourseForCompany(string knownCategoryValues, string category)
        {

            string[] kvPairs = knownCategoryValues.Split(new char[] { ':', ';' });
            // The company ID is read as the first pair's value, so the course list must sit
            // directly under a single company list.
            int CompanyID = Convert.ToInt32(kvPairs[1]);



            List<CascadingDropDownNameValue> courses = new List<CascadingDropDownNameValue>();
            // Resolves to the int overload, which limits the rows to the chosen company.
            using (System.Data.DataTable dtbResult = GetDropDown_CourseName(CompanyID))
            {

                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    courses.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }



            return courses.ToArray();
        }




        public static DataTable GetDropDown_CourseName(int CompanyID)
        {
            DataTable dt = new DataTable();
            // CompanyID is an int, so the text joined into the query is always a plain number.
            // Rows are ordered by Rank first and then by CourseName, so courses with equal Rank
            // appear alphabetically.
            dt = Framework.Com.clsDB.GetData("select CourseID as ID, CourseName as Name from tblLS_Course where CompanyID = " + CompanyID.ToString() + " order by Rank, CourseName");
            return dt;

        }
        public static DataTable GetDropDown_CourseType()
        {
            DataTable dt = new DataTable();
            // Course types come back sorted by name. The other helpers here have no ORDER BY, so
            // their row order is whatever the database returns.
            dt = Framework.Com.clsDB.GetData("select CourseTypeID as ID, CourseTypeName as Name from tblLS_CourseType order by CourseTypeName");
            return dt;

        }

        public static DataTable GetDropDown_Company()
        {
            DataTable dt = new DataTable();
            // Reads tblLS_Company, a different source from clsLS_CompanyDeptGroup.dtComboCompany,
            // which GetDropDownCompany uses for the HRM company list.
            dt = Framework.Com.clsDB.GetData("select CompanyID as ID, CompanyName as Name from tblLS_Company");
            return dt;

        }
        public static DataTable GetDropDown_Trainer()
        {
            DataTable dt = new DataTable();
            dt = Framework.Com.clsDB.GetData("select TrainerID as ID, TrainerName as Name from tblLS_Trainer");
            return dt;

        }
        public static DataTable GetDropDown_Provider()
        {


            DataTable dt = new DataTable();
            dt = Framework.Com.clsDB.GetData("select ProviderID as ID, ProviderName as Name from tblLS_Provider");
            return dt;

        }

        public static DataTable GetDropDown_Department()
        {
            DataTable dt = new DataTable();
            dt = Framework.Com.clsDB.GetData("select DeptID as ID, DeptName as Name from tblLS_Dept");
            return dt;

        }
        public static DataTable GetDropDown_Section()
        {
            DataTable dt = new DataTable();
            dt = Framework.Com.clsDB.GetData("select SectionID as ID, SectionName as Name from tblLS_Section");
            return dt;

        }
        public static DataTable GetDropDown_Area()
        {
            DataTable dt = new DataTable();
            dt = Framework.Com.clsDB.GetData("select AreaID as ID, AreaName as Name from tblLS_Area");
            return dt;

        }
        public static DataTable GetDropDown_JobLevel()
        {
            DataTable dt = new DataTable();
            // JobLevel is aliased as Name, matching the column the web method reads.
            dt = Framework.Com.clsDB.GetData("select JobLevelID as ID, JobLevel as Name from tblLS_JobLevel");
            return dt;

        }


        #endregion
        /// <summary>
        /// Overloads the static GetDropDown_JobLevel by parameter list. The call inside binds to
        /// the parameterless helper, not back to this method, and the result ignores any parent
        /// selection.
        /// </summary>
        [WebMethod]
        public CascadingDropDownNameValue[] GetDropDown_JobLevel(string knownCategoryValues, string category)
        {
            List<CascadingDropDownNameValue> jobLevels = new List<CascadingDropDownNameValue>();

            // Disposing the helper's table is safe here because the helper hands back a table that
            // nothing else holds.
            using (System.Data.DataTable dtbResult = GetDropDown_JobLevel())
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    jobLevels.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }

            return jobLevels.ToArray();
        }



        [WebMethod]
        public CascadingDropDownNameValue[] GetDropDown_Area(string knownCategoryValues, string category)
        {
            List<CascadingDropDownNameValue> areas = new List<CascadingDropDownNameValue>();

            // Returns every area with no section filter; GetAreaForSection gives the filtered
            // version.
            using (System.Data.DataTable dtbResult = GetDropDown_Area())
            {

                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    areas.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }
            return areas.ToArray();
        }


        [WebMethod]
        public CascadingDropDownNameValue[] GetDropDown_Section(string knownCategoryValues, string category)
        {
            List<CascadingDropDownNameValue> sections = new List<CascadingDropDownNameValue>();

            // Returns every section with no department filter; GetSectionForDept gives the
            // filtered version.
            using (System.Data.DataTable dtbResult = GetDropDown_Section())
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    sections.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }
            return sections.ToArray();
        }




        [WebMethod]
        public CascadingDropDownNameValue[] GetDropDown_Department(string knownCategoryValues, string category)
        {
            List<CascadingDropDownNameValue> depts = new List<CascadingDropDownNameValue>();

            // Reads tblLS_Dept through the helper, not clsLS_CompanyDeptGroup, so it can list
            // different departments from GetDeptForCompany.
            using (System.Data.DataTable dtbResult = GetDropDown_Department())
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    depts.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }

            return depts.ToArray();
        }


        [WebMethod]
        public CascadingDropDownNameValue[] GetDropDown_Provider(string knownCategoryValues, string category)
        {
            List<CascadingDropDownNameValue> provders = new List<CascadingDropDownNameValue>();

            // Same flat pattern: one item per provider row, with ProviderName shown and ProviderID
            // as the value.
            using (System.Data.DataTable dtbResult = GetDropDown_Provider())
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    provders.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }

            return provders.ToArray();
        }



        [WebMethod]
        public CascadingDropDownNameValue[] GetDropDown_Trainer(string knownCategoryValues, string category)
        {
            List<CascadingDropDownNameValue> trainers = new List<CascadingDropDownNameValue>();

            // One item per trainer row, with TrainerName shown and TrainerID as the value.
            using (System.Data.DataTable dtbResult = GetDropDown_Trainer())
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    trainers.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }
            return trainers.ToArray();
        }



        [WebMethod]
        public CascadingDropDownNameValue[] GetDropDown_CourseType(string knownCategoryValues, string category)
        {
            List<CascadingDropDownNameValue> courseTypes = new List<CascadingDropDownNameValue>();

            // Items come back in CourseTypeName order because the helper sorts them.
            using (System.Data.DataTable dtbResult = GetDropDown_CourseType())
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    courseTypes.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }
            return courseTypes.ToArray();
        }



        [WebMethod]
        public CascadingDropDownNameValue[] GetDropDown_Company(string knownCategoryValues, string category)
        {
            List<CascadingDropDownNameValue> companys = new List<CascadingDropDownNameValue>();

            // All companies from tblLS_Company, with no parent filter.
            using (System.Data.DataTable dtbResult = GetDropDown_Company())
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    companys.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }

            return companys.ToArray();
        }


        [WebMethod]
        public CascadingDropDownNameValue[] GetDropDown_Type(string knownCategoryValues, string category)
        {
            List<CascadingDropDownNameValue> docTypes = new List<CascadingDropDownNameValue>();

            // Document types, with DocTypeName shown and DocTypeID as the value.
            using (System.Data.DataTable dtbResult = GetDropDown_Type())
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    docTypes.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }
            return docTypes.ToArray();
        }


        [WebMethod]
        public CascadingDropDownNameValue[] GetDropDown_Domain(string knownCategoryValues, string category)
        {
            List<CascadingDropDownNameValue> docDomains = new List<CascadingDropDownNameValue>();

            // Document domains, with DocDomainName shown and DocDomainID as the value.
            using (System.Data.DataTable dtbResult = GetDropDown_Domain())
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    docDomains.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }
            return docDomains.ToArray();
        }



        [WebMethod]
        public CascadingDropDownNameValue[] GetDropDown_Skill(string knownCategoryValues, string category)
        {
            List<CascadingDropDownNameValue> skills = new List<CascadingDropDownNameValue>();

            // Skills, with SkillName shown and SkillID as the value.
            using (System.Data.DataTable dtbResult = GetDropDown_Skill())
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    skills.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }
            return skills.ToArray();
        }



        [WebMethod]
        public CascadingDropDownNameValue[] GetDropDown_CourseName(string knownCategoryValues, string category)
        {
            List<CascadingDropDownNameValue> courses = new List<CascadingDropDownNameValue>();

            // The call has no arguments, so it binds to the unfiltered course list sorted by
            // CourseName, not the per-company list sorted by Rank.
            using (System.Data.DataTable dtbResult = GetDropDown_CourseName())
            {
                foreach (System.Data.DataRow dr in dtbResult.Rows)
                {
                    courses.Add(new CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
                }

            }



            return courses.ToArray();
        }
        #endregion
    }
}
