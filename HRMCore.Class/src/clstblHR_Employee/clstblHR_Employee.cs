/*
 * Holds one employee's fields as plain string properties and offers a static GetAllData query. The
 * properties are simple get/set wrappers with no checks or conversion, and nothing shown here
 * fills them from the database or writes them to it. GetAllData is static and reads none of them;
 * it returns its table from the spfrmtblHR_Employee procedure with the GetAll activity, through
 * clsCommon.
 */
using System.Data;
using Framework.Com;
using System.Data.SqlClient;


namespace HRMCore.Class.clstblHR_Employee 
{
	/// <summary>
	/// Summary description for clstblHR_Employee.
	/// </summary>
	public class clstblHR_Employee
	{
		#region Constructor Methods
		/// <summary>
		/// The empty constructor leaves every field null until a caller sets it.
		/// </summary>
		public clstblHR_Employee()
        {
        }

        /// <summary>
        /// Every field, including ids, dates and flags, is typed string, so values are kept exactly
        /// as given; no parsing or format check happens in this class.
        /// </summary>
        private string _EmployeeID;
        private string _EmployeeCode;
        private string _FirstName;
        private string _LastName;
        private string _NickName;
        /// <summary>
        /// JoinDate is text, so its date format depends entirely on what the caller stores.
        /// </summary>
        private string _JoinDate;
        private string _Sex;
        private string _BirthDay;
        private string _AddressBorn;
        private string _AddressPopulation;
        private string _AddressNativePlace;
        private string _Address;
        private string _Email;
        private string _Phone;
        private string _IDCard;
        /// <summary>
        /// IDIssueDate follows the same rule as JoinDate and BirthDay: it is a string, with no date
        /// type or format enforced.
        /// </summary>
        private string _IDIssueDate;
        private string _IssuePlaceID;
        private string _NationalID;
        private string _ReligionID;

        /// <summary>
        /// The fields from here to _ProfessionalLevelID hold id values as strings; nothing in this
        /// class checks that they refer to existing records.
        /// </summary>
        private string _LSCompanyID;
        private string _LSDeptID;
        private string _LSGroupID;
        private string _JobTitleID;
        private string _PositionID;
        private string _CultureLevelID;
        private string _RecuitTypeID;
        private string _ProfessionalLevelID;
        /// <summary>
        /// _ImageEmp and _Image are separate fields with their own properties, so setting one
        /// leaves the other unchanged.
        /// </summary>
        private string _ImageEmp;
        private string _Image;
        /// <summary>
        /// _PartyMember, _Soldier, _WoundedSoldier and _Revolutionary store whatever text the
        /// caller sets, with no fixed set of allowed values.
        /// </summary>
        private string _PartyMember;
        private string _Soldier;
        private string _WoundedSoldier;
        private string _Revolutionary;
        private string _EmployeeStatusID;
        private string _Note;
        /// <summary>
        /// _Creater and _UpdateDate change only through their properties; this class fills in
        /// neither of them on its own.
        /// </summary>
        private string _Creater;
        private string _UpdateDate;

        /// <summary>
        /// Each property below reads and writes its backing field directly, so a set value comes
        /// back unchanged, null included.
        /// </summary>
        public string EmployeeID
        {
            get { return _EmployeeID; }
            set { _EmployeeID = value; }
        }
        /// <summary>
        /// EmployeeCode and EmployeeID are separate properties, and setting one does not change the
        /// other.
        /// </summary>
        public string EmployeeCode
        {
            get { return _EmployeeCode; }
            set { _EmployeeCode = value; }
        }
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }
        public string NickName
        {
            get { return _NickName; }
            set { _NickName = value; }
        }
        public string JoinDate
        {
            get { return _JoinDate; }
            set { _JoinDate = value; }
        }
        public string Sex
        {
            get { return _Sex; }
            set { _Sex = value; }
        }
        public string BirthDay
        {
            get { return _BirthDay; }
            set { _BirthDay = value; }
        }
        public string AddressBorn
        {
            get { return _AddressBorn; }
            set { _AddressBorn = value; }
        }
        public string AddressPopulation
        {
            get { return _AddressPopulation; }
            set { _AddressPopulation = value; }
        }
        public string AddressNativePlace
        {
            get { return _AddressNativePlace; }
            set { _AddressNativePlace = value; }
        }
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
        public string Phone
        {
            get { return _Phone; }
            set { _Phone = value; }
        }
        public string IDCard
        {
            get { return _IDCard; }
            set { _IDCard = value; }
        }
        public string IDIssueDate
        {
            get { return _IDIssueDate; }
            set { _IDIssueDate = value; }
        }
        public string IssuePlaceID
        {
            get { return _IssuePlaceID; }
            set { _IssuePlaceID = value; }
        }
        public string NationalID
        {
            get { return _NationalID; }
            set { _NationalID = value; }
        }
        public string ReligionID
        {
            get { return _ReligionID; }
            set { _ReligionID = value; }
        }
        public string LSCompanyID
        {
            get { return _LSCompanyID; }
            set { _LSCompanyID = value; }
        }
        public string LSDeptID
        {
            get { return _LSDeptID; }
            set { _LSDeptID = value; }
        }
        public string LSGroupID
        {
            get { return _LSGroupID; }
            set { _LSGroupID = value; }
        }
        public string JobTitleID
        {
            get { return _JobTitleID; }
            set { _JobTitleID = value; }
        }
        public string PositionID
        {
            get { return _PositionID; }
            set { _PositionID = value; }
        }
        public string CultureLevelID
        {
            get { return _CultureLevelID; }
            set { _CultureLevelID = value; }
        }
        public string RecuitTypeID
        {
            get { return _RecuitTypeID; }
            set { _RecuitTypeID = value; }
        }
        public string ProfessionalLevelID
        {
            get { return _ProfessionalLevelID; }
            set { _ProfessionalLevelID = value; }
        }
        public string ImageEmp
        {
            get { return _ImageEmp; }
            set { _ImageEmp = value; }
        }
        public string Image
        {
            get { return _Image; }
            set { _Image = value; }
        }
        public string PartyMember
        {
            get { return _PartyMember; }
            set { _PartyMember = value; }
        }
        public string Soldier
        {
            get { return _Soldier; }
            set { _Soldier = value; }
        }
        public string WoundedSoldier
        {
            get { return _WoundedSoldier; }
            set { _WoundedSoldier = value; }
        }
        public string Revolutionary
        {
            get { return _Revolutionary; }
            set { _Revolutionary = value; }
        }
        public string EmployeeStatusID
        {
            get { return _EmployeeStatusID; }
            set { _EmployeeStatusID = value; }
        }
        public string Note
        {
            get { return _Note; }
            set { _Note = value; }
        }
        public string Creater
        {
            get { return _Creater; }
            set { _Creater = value; }
        }
        /// <summary>
        /// Like the other date-named properties, UpdateDate accepts any string.
        /// </summary>
        public string UpdateDate
        {
            get { return _UpdateDate; }
            set { _UpdateDate = value; }
        }
        #endregion
        //Method
        #region
        public static DataTable GetAllData()
        {
            // Static and independent of any instance, so it needs no object and ignores the
            // properties above; the table from clsCommon.GetData is returned as is.
            DataTable oDataTable = new DataTable();
            using (SqlCommand cmd = new SqlCommand("spfrmtblHR_Employee"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetAll");
                oDataTable = clsCommon.GetData(cmd);
            }
            return oDataTable;
        }
        #endregion
    }
}
