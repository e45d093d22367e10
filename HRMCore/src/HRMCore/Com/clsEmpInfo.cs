/*
 * Holds details about one user and their company, department and section as plain get/set
 * properties with no behaviour of its own. Integer IDs start at -1 and strings start at "", so a
 * caller can tell an unfilled value from a real one without null checks, provided real IDs are
 * never -1.
 */
using System.Data.SqlClient;

namespace HRMCore.Com
{
    public class clsEmpInfo
    {
        
        /// <summary>
        /// Until set, UserID reads -1 and the string fields read "". Strings read null only if a
        /// caller assigns null, since the setters accept any value.
        /// </summary>
        private int iUserID = -1;
        private string sEmployeeMaster = "";
        private string sFullName = "";
        
        /// <summary>
        /// Company, department and section IDs are held apart from their names, so nothing keeps an
        /// ID and its name in step. Set each pair together.
        /// </summary>
        private int iCompanyID = -1;
        private int iDeptID = -1;
        private int iSectionID = -1;

        private string sCompanyName = "";
        private string sDeptName = "";
        private string sSectionName = "";
        
        private string sGroupID = "";
        private string sEmail = "";
        private string sJobTitleName = "";

        public int UserID
        {
            set { iUserID = value; }
            get { return iUserID; }
        }
        /// <summary>
        /// UserRole is an auto-property with no explicit default, so it reads as the enum's zero
        /// value until assigned.
        /// </summary>
        public clsSysParam.SysRole UserRole { get; set; }
        public string EmployeeMaster
        {
            set { sEmployeeMaster = value; }
            get { return sEmployeeMaster; }
        }
        public string FullName
        {
            set { sFullName = value; }
            get { return sFullName; }
        }
        public int CompanyID
        {
            set { iCompanyID = value; }
            get { return iCompanyID; }
        }
        public int DeptID
        {
            set { iDeptID = value; }
            get { return iDeptID; }
        }

        public int SectionID
        {
            set { iSectionID = value; }
            get { return iSectionID; }
        }

        public string CompanyName
        {
            set { sCompanyName = value; }
            get { return sCompanyName; }
        }

        public string DeptName
        {
            set { sDeptName = value; }
            get { return sDeptName; }
        }

        public string SectionName
        {
            set { sSectionName = value; }
            get { return sSectionName; }
        }

        public string GroupID
        {
            set { sGroupID = value; }
            get { return sGroupID; }
        }

        public string Email
        {
            set { sEmail = value; }
            get { return sEmail; }
        }

        public string JobTitleName
        {
            set { sJobTitleName = value; }
            get { return sJobTitleName; }
        }

    }
}
