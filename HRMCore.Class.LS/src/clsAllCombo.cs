/*
 * Builds ID/Name lookup tables for combo boxes and drop-down lists. Most GetData… methods pass a
 * table name, a field list and a sort column to the stored procedure sp_GetDataCombo through
 * GetDataCombo. They pick the label column from the current language through sName, so the same
 * call returns Vietnamese or default names. The GetDropDown… methods instead run fixed SQL text
 * through clsDB.GetData, or a parameterised command through clsCommon.GetData. Nothing is cached:
 * each call queries the database again, and each read of sName re-reads the configured language.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace HRMCore.Class.LS
{
    public class clsAllCombo
    {
        /// <summary>
        /// Reads Framework.Com.Config.LangID on every access rather than storing it, so a language
        /// change takes effect on the next query without creating a new instance.
        /// </summary>
        public String sLangID
        {
            get
            {
                return Framework.Com.Config.LangID;
            }
        }
        /// <summary>
        /// Chooses the label column by language: "NameVN" only when sLangID is exactly "VN" (a
        /// case-sensitive string comparison), and "Name" for any other value, including null.
        /// </summary>
        public String sName
        {
            get
            {
                if (sLangID != "VN")
                    return "Name";
                else
                    return "NameVN";
            }
        }
        #region GetDataCombo
        /// <summary>
        /// Wraps the five arguments as parameters of sp_GetDataCombo and returns whatever
        /// clsCommon.GetData produces. The arguments are typed object and passed through as given,
        /// so building the table, field, filter and sort text is left to the callers below. The
        /// using block disposes the command once GetData has returned.
        /// </summary>
        public DataTable GetDataCombo(Object TableName, Object Fields, Object Where, Object Sort, Object Sql)
        {
            using (SqlCommand cmd = new SqlCommand("sp_GetDataCombo"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@TableName", TableName);
                cmd.Parameters.AddWithValue("@Fields", Fields);
                cmd.Parameters.AddWithValue("@Where", Where);
                cmd.Parameters.AddWithValue("@Sort", Sort);
                cmd.Parameters.AddWithValue("@Sql", Sql);
                return Framework.Com.clsCommon.GetData(cmd);
            }
        }
        #endregion

        #region GetDataCombo_For_Partial

        /// <summary>
        /// Every helper in this region follows one pattern: it aliases the key column to ID and the
        /// language column to Name, sends an empty Where and Sql, and sorts by sName. For example,
        /// with LangID "VN" this call sends Fields "ProvinceID as ID,NameVN as Name" and Sort
        /// "NameVN", and with any other language it sends "ProvinceID as ID,Name as Name" and Sort
        /// "Name".
        /// </summary>
        public DataTable GetDataProvince()
        {
            return GetDataCombo("tblLS_Province", "ProvinceID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataCultureLevel()
        {
            return GetDataCombo("tblLS_CultureLevel", "CultureLevelID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataNational()
        {
            return GetDataCombo("tblLS_National", "NationalID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataProfessionalLevel()
        {
            return GetDataCombo("tblLS_ProfessionalLevel", "ProfessionalLevelID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataReligion()
        {
            return GetDataCombo("tblLS_Religion", "ReligionID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataRecruitType()
        {
            return GetDataCombo("tblLS_RecruitType", "RecruitTypeID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataPosition()
        {
            return GetDataCombo("tblLS_Position", "PositionID as ID," + sName + " as Name", "", sName, "");
        }
        /// <summary>
        /// Unlike most helpers here, both the label column and the sort are the fixed JobTitleName,
        /// so the result does not change with the language.
        /// </summary>
        public DataTable GetDataJobTitle()
        {
            return GetDataCombo("tblLS_JobTitle", "JobTitleID as ID, JobTitleName as Name", "", "JobTitleName", "");
        }
        /// <summary>
        /// The selected columns are fixed (JobLevelName), but the sort value still follows sName,
        /// so only the ordering argument changes with the language.
        /// </summary>
        public DataTable GetDataJobLevel()
        {
            return GetDataCombo("vLS_JobLevel", "JobLevelID as ID, JobLevelName as Name", "", sName, "");
        }
        public DataTable GetDataBusiness()
        {
            return GetDataCombo("tblLS_Business", "BusinessID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataCurency()
        {
            return GetDataCombo("tblLS_Curency", "CurencyID as ID," + sName + " as Name", "", sName, "");
        }
        /// <summary>
        /// Same shape as GetDataJobLevel: the label is always StatusName, while the sort argument
        /// switches between "Name" and "NameVN".
        /// </summary>
        public DataTable GetDataEmpStatus()
        {
            return GetDataCombo("vLS_Status", "StatusID as ID, StatusName as Name", "", sName, "");
        }
        public DataTable GetDataDecisionType()
        {
            return GetDataCombo("tblLS_DecisionType", "DecisionTypeID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDatalevelUnit()
        {
            return GetDataCombo("tblLS_levelUnit", "levelUnitID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDatalevel()
        {
            return GetDataCombo("tblLS_level", "levelID as ID," + sName + " as Name", "", sName, "");
        }
        /// <summary>
        /// The only helper in this region with a filter: the Where text " and Level = 4" begins
        /// with "and", so it is a condition fragment rather than a full clause. It limits the list
        /// to level-4 skills.
        /// </summary>
        public DataTable GetDataSkill()
        {
            return GetDataCombo("tblLS_Skill", "SkillID as ID," + sName + " as Name", " and Level = 4", sName, "");
        }
        public DataTable GetDataGraduatedPlace()
        {
            return GetDataCombo("tblLS_GraduatedPlace", "GraduatedPlacelID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataRanking()
        {
            return GetDataCombo("tblLS_Ranking", "RankinglID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataStatusChange()
        {
            return GetDataCombo("tblLS_StatusChange", "StatusChangeID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataContractType()
        {
            return GetDataCombo("tblLS_ContractType", "ContractTypeID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataProfessionType()
        {
            return GetDataCombo("tblLS_ProfessionType", "ProfessionTypeID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataRelative()
        {
            return GetDataCombo("tblLS_Relative", "RelativeID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataOccupation()
        {
            return GetDataCombo("tblLS_Occupation", "OccupationID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataDisciplineForm()
        {
            return GetDataCombo("tblLS_DisciplineForm", "DisciplineFormID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataRewardForm()
        {
            return GetDataCombo("tblLS_RewardForm", "RewardFormID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataAppellation()
        {
            return GetDataCombo("tblLS_Appellation", "AppellationID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataGoAbroadType()
        {
            return GetDataCombo("tblLS_GoAbroadType", "GoAbroadTypeID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataFormType()
        {
            return GetDataCombo("tblLS_FormType", "FormTypeID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataFormDomain()
        {
            return GetDataCombo("tblLS_FormDomain", "FormDomainID as ID," + sName + " as Name", "", sName, "");
        }
        public System.Data.DataTable ComboFieldbyFormDomain(object FormDomainID)
        {
            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("spfrmLS_Field"))
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetFieldByFormDomain");
                cmd.Parameters.AddWithValue("@FormDomainID", FormDomainID);
                return Framework.Com.clsCommon.GetData(cmd);
            }
        }
        public DataTable GetDataFormField()
        {
            return GetDataCombo("tblLS_FormField", "FormFieldID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataFormStyle()
        {
            return GetDataCombo("tblLS_FormStyle", "FormStyleID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataTrainingLocation()
        {
            return GetDataCombo("tblLS_TrainingLocation", "TrainingLocationID as ID," + sName + " as Name", "", sName, "");
        }
        public DataTable GetDataTrainingPlace()
        {
            return GetDataCombo("tblLS_TrainingPlace", "TrainingPlaceID as ID," + sName + " as Name", "", sName, "");
        }
        #endregion

        #region GetDataDropdown_For_UnclassifiedPages
        /// <summary>
        /// Methods in this region run fixed SQL, so their labels come from single named columns and
        /// never follow sName. Each one orders by the label, except the training-status list.
        /// </summary>
        public DataTable GetDropDownSkill()
        {
            // The empty table created here is replaced by the query result on the next line; it
            // only gives tbl a value before the assignment.
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select SkillID as ID, SkillName as Name from tblLS_Skill where Level = 4 order by SkillName");
            return tbl;
        }
        public DataTable GetDropDown_Area()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select AreaID as ID, AreaName as Name from vLS_Area Order By AreaName");
            return tbl;
        }
        public DataTable GetDropDown_Course()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select CourseID as ID, CourseName as Name from vLS_Course Order By CourseName");
            return tbl;
        }
        public DataTable GetDropDown_DocType()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select DocTypeID as ID, DocTypeName as Name from tblLS_DocType Order By DocTypeName");
            return tbl;
        }
        public DataTable GetDropDown_DocDomain()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select DocDomainID as ID, DocDomainName as Name from tblLS_DocDomain Order By DocDomainName");
            return tbl;
        }
        /// <summary>
        /// When bl is true, a synthetic row (ID -1, Name 'Not Set') is unioned with the groups,
        /// giving callers a "no group" choice whose ID cannot collide with a real group. When bl is
        /// false, only the real groups are returned.
        /// </summary>
        public DataTable GetDropDown_GroupName(bool bl)
        {
            DataTable tbl = new DataTable();
            if (bl)
            {
                // The outer ORDER BY sorts the synthetic row together with the real names, so 'Not
                // Set' is not forced to the top. For example, groups "Admin" and "Sales" come back
                // as Admin, Not Set, Sales.
                tbl = Framework.Com.clsDB.GetData(
                    @"
           select * from (
 Select -1 as ID, 'Not Set' as Name 
        union all
            Select GroupID as ID, GroupName as Name from tblSYS_Group 
) A
order by Name");
            }
            else
            {
                tbl = Framework.Com.clsDB.GetData("Select GroupID as ID, GroupName as Name from tblSYS_Group order by GroupName");
            }
            return tbl;
        }
        /// <summary>
        /// Ordered by the Rank column rather than by name, so the list follows the order stored in
        /// the table.
        /// </summary>
        public DataTable GetDropDown_TrainingStatus()
        {
            DataTable tbl = new DataTable();
            tbl = Framework.Com.clsDB.GetData("Select StatusID as ID, StatusName as Name from tblLS_TrainingStatus Order by Rank");
            return tbl;
        }
        /// <summary>
        /// Returns the reasons that belong to one training status, usually an ID taken from
        /// GetDropDown_TrainingStatus. The value is bound as a parameter rather than joined into
        /// the SQL text.
        /// </summary>
        public DataTable GetDropDown_TrainingStatusReason(string strStatusID)
        {
            DataTable tbl = new DataTable();
            using (SqlCommand cmd = new SqlCommand("Select ReasonID as ID, ReasonName as Name from tblLS_TrainingStatusReason Where TrainingStatusID=@TrainingStatusID Order by ReasonID"))
            {
                cmd.CommandType = CommandType.Text;
                // A null strStatusID is sent as DBNull. Under SQL Server's default ANSI_NULLS
                // setting, "= NULL" matches no row, so a null input yields an empty table.
                cmd.Parameters.AddWithValue("@TrainingStatusID", (object)strStatusID ?? DBNull.Value);
                tbl = Framework.Com.clsCommon.GetData(cmd);
            }
            return tbl;
        }
        #endregion

    }
}
