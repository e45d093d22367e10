-- HR core (main database): companies, departments, sections, areas, employees and their work areas,
-- the company cascade (spfrmLS_CompanyDeptGroup) and the employee record procedure (spfrmHR_Employee).
-- Lookup lists and the views that join them are in 05_lookup.sql.

CREATE TABLE IF NOT EXISTS tblLS_Company (
    CompanyID INT AUTO_INCREMENT PRIMARY KEY,
    CompanyCode VARCHAR(50),
    CompanyName VARCHAR(200),
    [Rank] INT,
    Used TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS tblLS_Dept (
    DeptID INT AUTO_INCREMENT PRIMARY KEY,
    DeptCode VARCHAR(50),
    DeptName VARCHAR(200),
    CompanyID INT,
    [Rank] INT,
    Used TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS tblLS_Section (
    SectionID INT AUTO_INCREMENT PRIMARY KEY,
    SectionCode VARCHAR(50),
    SectionName VARCHAR(200),
    CompanyID INT,
    DeptID INT,
    [Rank] INT,
    Remark VARCHAR(500),
    Used TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS tblLS_Area (
    AreaID INT AUTO_INCREMENT PRIMARY KEY,
    AreaCode VARCHAR(50),
    AreaName VARCHAR(200),
    CompanyID INT,
    DeptID INT,
    SectionID INT,
    [Rank] INT,
    Remark VARCHAR(500),
    Used TINYINT(1) NOT NULL DEFAULT 1
);

-- FullName is FirstName (family and middle names) + ' ' + LastName (given name), written by the procedures that save names.
CREATE TABLE IF NOT EXISTS tblHR_Employee (
    EmployeeID INT AUTO_INCREMENT PRIMARY KEY,
    EmployeeCode VARCHAR(50),
    FirstName VARCHAR(100),
    LastName VARCHAR(100),
    FullName VARCHAR(200),
    NickName VARCHAR(100),
    Sex TINYINT(1),
    BirthDay DATETIME,
    BirthPlace VARCHAR(300),
    IDCard VARCHAR(50),
    IDIssueDate DATETIME,
    IssuePlaceID INT,
    Address VARCHAR(300),
    HomeAddress VARCHAR(300),
    AddressPopulation VARCHAR(300),
    AddressNativePlace VARCHAR(300),
    Email VARCHAR(200),
    Phone VARCHAR(50),
    Telephone VARCHAR(50),
    JoinDate DATETIME,
    CompanyID INT,
    DeptID INT,
    SectionID INT,
    JobTitleID INT,
    JobLevelID INT,
    PositionID INT,
    EmployeeStatusID INT,
    CultureLevelID INT,
    NationalID INT,
    ProfessionalLevelID INT,
    ReligionID INT,
    RecuitTypeID INT,
    PartyMember TINYINT(1) NOT NULL DEFAULT 0,
    Soldier TINYINT(1) NOT NULL DEFAULT 0,
    Revolutionary TINYINT(1) NOT NULL DEFAULT 0,
    WoundedSoldier TINYINT(1) NOT NULL DEFAULT 0,
    ImageEmp VARCHAR(300),
    Note VARCHAR(1000),
    Creater VARCHAR(100),
    UpdateDate DATETIME
);
-- The work areas an employee is assigned to.
CREATE TABLE IF NOT EXISTS tblHR_EmpArea (
    EmployeeID INT NOT NULL,
    AreaID INT NOT NULL,
    PRIMARY KEY (EmployeeID, AreaID)
);

INSERT IGNORE INTO tblLS_Company (CompanyID, CompanyCode, CompanyName, [Rank]) VALUES (1, 'HQ', 'Head Company', 1);
INSERT IGNORE INTO tblLS_Dept (DeptID, DeptCode, DeptName, CompanyID, [Rank]) VALUES
(1, 'ADM', 'Administration', 1, 1),
(2, 'PRD', 'Production', 1, 2);
INSERT IGNORE INTO tblLS_Section (SectionID, SectionCode, SectionName, CompanyID, DeptID, [Rank]) VALUES
(1, 'HR', 'Human Resources', 1, 1, 1),
(2, 'ACC', 'Accounting', 1, 1, 2),
(3, 'ASM', 'Assembly', 1, 2, 1);
INSERT IGNORE INTO tblLS_Area (AreaID, AreaCode, AreaName, CompanyID, DeptID, SectionID, [Rank]) VALUES
(1, 'REC', 'Recruitment', 1, 1, 1, 1),
(2, 'PAY', 'Payroll', 1, 1, 1, 2),
(3, 'BOOK', 'Bookkeeping', 1, 1, 2, 1),
(4, 'LINE1', 'Line 1', 1, 2, 3, 1),
(5, 'LINE2', 'Line 2', 1, 2, 3, 2);
INSERT IGNORE INTO tblHR_Employee (EmployeeID, EmployeeCode, FirstName, LastName, FullName, Sex, BirthDay, Address, Email, Phone,
    JoinDate, CompanyID, DeptID, SectionID, JobTitleID, JobLevelID, PositionID, EmployeeStatusID, NationalID) VALUES
(1, 'E001', 'Nguyen Van', 'An', 'Nguyen Van An', 1, '1980-05-01', '1 Le Loi, Ha Noi', 'an@localhost', '0901000001', '2010-01-04', 1, 1, 1, 3, 2, 2, 1, 1),
(2, 'E002', 'Tran Thi', 'Binh', 'Tran Thi Binh', 0, '1985-07-12', '2 Tran Hung Dao, Ha Noi', 'binh@localhost', '0901000002', '2012-03-01', 1, 1, 2, 2, 1, 1, 1, 1),
(3, 'E003', 'Le Van', 'Cuong', 'Le Van Cuong', 1, '1990-11-20', '3 Hai Ba Trung, Ha Noi', 'cuong@localhost', '0901000003', '2015-06-15', 1, 2, 3, 1, 1, 1, 1, 1),
(4, 'E004', 'Pham Thi', 'Dung', 'Pham Thi Dung', 0, '1995-02-28', '4 Ly Thuong Kiet, Ha Noi', 'dung@localhost', '0901000004', '2020-09-01', 1, 2, 3, 1, 1, 1, 2, 1);
INSERT IGNORE INTO tblHR_EmpArea (EmployeeID, AreaID) VALUES (1, 1), (3, 4);

DELIMITER //

-- The company → department → section → area cascade (CompanyService.asmx); GetGroupByDept names its columns Ma/Ten.
CREATE OR REPLACE PROCEDURE spfrmLS_CompanyDeptGroup(p_Activity VARCHAR(50), p_CompanyID VARCHAR(20), p_LSDeptID INT,
    p_DeptID INT, p_SectionID INT)
BEGIN
    IF p_Activity = 'GetComboCompany' THEN
        SELECT CompanyID AS ID, CompanyName AS Name FROM tblLS_Company WHERE Used = 1 ORDER BY [Rank], CompanyName;
    ELSEIF p_Activity = 'GetDeptByCompany' THEN
        SELECT DeptID AS ID, DeptName AS Name FROM tblLS_Dept WHERE CompanyID = p_CompanyID AND Used = 1 ORDER BY [Rank], DeptName;
    ELSEIF p_Activity = 'GetGroupByDept' THEN
        SELECT SectionID AS Ma, SectionName AS Ten FROM tblLS_Section WHERE DeptID = p_LSDeptID AND Used = 1 ORDER BY [Rank], SectionName;
    ELSEIF p_Activity = 'GetEmpByDept' THEN
        SELECT EmployeeID AS Ma, FullName AS Ten FROM tblHR_Employee WHERE DeptID = p_LSDeptID ORDER BY FullName;
    ELSEIF p_Activity = 'GetSectionByDept' THEN
        SELECT SectionID AS ID, SectionName AS Name FROM tblLS_Section WHERE DeptID = p_DeptID AND Used = 1 ORDER BY [Rank], SectionName;
    ELSEIF p_Activity = 'GetAreaBySection' THEN
        SELECT AreaID AS ID, AreaName AS Name FROM tblLS_Area WHERE SectionID = p_SectionID AND Used = 1 ORDER BY [Rank], AreaName;
    END IF;
END //

-- Employee records. A date typed on a page comes as dd/MM/yyyy text; the user @UserID 0 (sa) sees every
-- employee, any other user those of tblSYS_UserDataPermission.
CREATE OR REPLACE PROCEDURE spfrmHR_Employee(p_Activity VARCHAR(50), p_EmployeeID INT, p_EmployeeCode VARCHAR(50),
    p_EmpName VARCHAR(200), p_FullName VARCHAR(200), p_FirstName VARCHAR(100), p_LastName VARCHAR(100),
    p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20), p_SectionID VARCHAR(20), p_GroupID VARCHAR(20), p_AreaID VARCHAR(20), p_PositionID VARCHAR(20), p_JobTitleID VARCHAR(20),
    p_JobLevelID VARCHAR(20), p_EmployeeStatusID VARCHAR(20), p_UserID VARCHAR(20),
    p_BirthDay VARCHAR(20), p_DateOfBirth VARCHAR(20), p_AddressBorn VARCHAR(300), p_Sex TINYINT, p_IDCard VARCHAR(50),
    p_IDIssueDate VARCHAR(20), p_IssuePlaceID VARCHAR(20), p_Address VARCHAR(300), p_HomeAddress VARCHAR(300), p_Email VARCHAR(200),
    p_Phone VARCHAR(50), p_Telephone VARCHAR(50), p_AddressPopulation VARCHAR(300), p_AddressNativePlace VARCHAR(300),
    p_JoinDate VARCHAR(20), p_CultureLevelID VARCHAR(20), p_NationalID VARCHAR(20), p_ProfessionalLevelID VARCHAR(20), p_ReligionID VARCHAR(20),
    p_RecuitTypeID VARCHAR(20), p_PartyMember TINYINT, p_Soldier TINYINT, p_Revolutionary TINYINT, p_WoundedSoldier TINYINT,
    p_Note VARCHAR(1000), p_ImageEmp VARCHAR(300), p_Creater VARCHAR(100), OUT p_ReturnMess VARCHAR(500),
    p_AssRoleID VARCHAR(20), p_ReportToID VARCHAR(20), p_RoleID VARCHAR(20))
BEGIN
    SET p_ReturnMess = '';
    IF p_Activity = 'EmpSearch' OR p_Activity = 'GetData' THEN
        -- Company and department first: the employee list's Excel export groups by the first two columns.
        SELECT e.CompanyName, e.DeptName, e.EmployeeID, e.EmployeeCode, e.FullName AS EmpName, e.FullName, e.Email, e.CompanyID, e.DeptID, e.SectionID,
               e.SectionName, e.JobTitleName, e.JobLevelName, e.PositionName,
               e.EmployeeStatusID, e.StatusName, e.JoinDate, u.UserID, u.UserName,
               (SELECT MIN(g.GroupID) FROM tblSYS_UserGroup g WHERE g.UserID = u.UserID) AS GroupID
        FROM vHR_Employee e
        LEFT JOIN tblSYS_User u ON u.UserID = (SELECT MIN(x.UserID) FROM tblSYS_User x WHERE x.EmployeeID = e.EmployeeID)
        WHERE (IFNULL(p_EmployeeCode, '') = '' OR e.EmployeeCode LIKE CONCAT('%', p_EmployeeCode, '%'))
          AND (IFNULL(COALESCE(p_EmpName, p_FullName), '') = '' OR e.FullName LIKE CONCAT('%', COALESCE(p_EmpName, p_FullName), '%'))
          AND (IFNULL(p_CompanyID, '') = '' OR e.CompanyID = p_CompanyID)
          AND (IFNULL(p_DeptID, '') = '' OR e.DeptID = p_DeptID)
          AND (IFNULL(IF(p_Activity = 'EmpSearch', p_GroupID, p_SectionID), '') = ''
               OR e.SectionID = IF(p_Activity = 'EmpSearch', p_GroupID, p_SectionID))
          AND (IFNULL(p_AreaID, '') = '' OR EXISTS (SELECT 1 FROM tblHR_EmpArea a WHERE a.EmployeeID = e.EmployeeID AND a.AreaID = p_AreaID))
          AND (IFNULL(p_PositionID, '') = '' OR e.PositionID = p_PositionID)
          AND (IFNULL(p_JobTitleID, '') = '' OR e.JobTitleID = p_JobTitleID)
          AND (IFNULL(p_JobLevelID, '') = '' OR e.JobLevelID = p_JobLevelID)
          AND (IFNULL(p_EmployeeStatusID, '') = '' OR e.EmployeeStatusID = p_EmployeeStatusID)
          AND (IFNULL(p_UserID, '') IN ('', '0') OR e.EmployeeID IN (SELECT EmployeeID FROM tblSYS_UserDataPermission WHERE UserID = p_UserID))
          AND (p_Activity = 'EmpSearch' OR IFNULL(p_GroupID, '') = ''
               OR p_GroupID = '-1' AND NOT EXISTS (SELECT 1 FROM tblSYS_UserGroup g WHERE g.UserID = u.UserID)
               OR EXISTS (SELECT 1 FROM tblSYS_UserGroup g WHERE g.UserID = u.UserID AND g.GroupID = p_GroupID))
        ORDER BY e.EmployeeCode;
    ELSEIF p_Activity = 'CheckEmpCode' THEN
        SELECT EmployeeID FROM tblHR_Employee WHERE EmployeeCode = p_EmployeeCode;
    ELSEIF p_Activity = 'CheckEmpCode2' THEN
        SELECT EmployeeID FROM tblHR_Employee WHERE EmployeeCode = p_EmployeeCode AND EmployeeID <> p_EmployeeID;
    ELSEIF p_Activity = 'GetEmployeeByEmpID' THEN
        SELECT * FROM tblHR_Employee WHERE EmployeeID = p_EmployeeID;
    ELSEIF p_Activity = 'GetInfoEmpByEmpID' THEN
        -- No row while the join date is unknown: the header reads it as a date.
        SELECT EmployeeCode, FullName, JoinDate, CompanyName, DeptName, SectionName, JobTitleName, PositionName, StatusName
        FROM vHR_Employee WHERE EmployeeID = p_EmployeeID AND JoinDate IS NOT NULL;
    ELSEIF p_Activity = 'GetDataByID' THEN
        SELECT e.EmployeeID, e.EmployeeCode, e.FullName, e.CompanyID, e.DeptID, IFNULL(e.SectionID, 0) AS SectionID,
               e.SectionID AS GroupID, e.CompanyName, e.DeptName, e.SectionName,
               (SELECT GROUP_CONCAT(r.AreaName ORDER BY r.[Rank] SEPARATOR ', ') FROM tblHR_EmpArea a
                JOIN tblLS_Area r ON r.AreaID = a.AreaID WHERE a.EmployeeID = e.EmployeeID) AS AreaName,
               e.Email, e.JobTitleID, e.JobTitleName, e.JobLevelID, e.JobLevelName,
               DATE_FORMAT(e.BirthDay, '%d/%m/%Y') AS DateOfBirth, e.Address, e.Telephone, e.EmployeeStatusID, e.StatusName
        FROM vHR_Employee e WHERE e.EmployeeID = p_EmployeeID;
    ELSEIF p_Activity = 'HeadEmp' THEN
        -- The others of the employee's department, higher positions first.
        SELECT h.EmployeeID, h.FullName AS EmpName FROM tblHR_Employee h JOIN tblHR_Employee e ON e.EmployeeID = p_EmployeeID
        WHERE h.DeptID = e.DeptID AND h.EmployeeID <> e.EmployeeID ORDER BY h.PositionID DESC, h.FullName;
    ELSEIF p_Activity = 'Save' THEN
        INSERT INTO tblHR_Employee (EmployeeCode, FirstName, LastName, FullName, Sex, BirthDay, BirthPlace, IDCard, IDIssueDate,
            IssuePlaceID, Address, Email, Phone, AddressPopulation, AddressNativePlace, JoinDate, CompanyID, DeptID,
            PositionID, JobTitleID, EmployeeStatusID, CultureLevelID, NationalID, ProfessionalLevelID, ReligionID, RecuitTypeID,
            PartyMember, Soldier, Revolutionary, WoundedSoldier, Note, ImageEmp, Creater, UpdateDate)
        VALUES (p_EmployeeCode, p_FirstName, p_LastName, CONCAT_WS(' ', p_FirstName, p_LastName), p_Sex,
            STR_TO_DATE(p_BirthDay, '%d/%m/%Y'), p_AddressBorn, p_IDCard, STR_TO_DATE(p_IDIssueDate, '%d/%m/%Y'),
            NULLIF(p_IssuePlaceID, ''), p_Address, p_Email, p_Phone, p_AddressPopulation, p_AddressNativePlace,
            STR_TO_DATE(p_JoinDate, '%d/%m/%Y'), NULLIF(p_CompanyID, ''), NULLIF(p_DeptID, ''), NULLIF(p_PositionID, ''), NULLIF(p_JobTitleID, ''), NULLIF(p_EmployeeStatusID, ''),
            NULLIF(p_CultureLevelID, ''), NULLIF(p_NationalID, ''), NULLIF(p_ProfessionalLevelID, ''), NULLIF(p_ReligionID, ''), NULLIF(p_RecuitTypeID, ''), IFNULL(p_PartyMember, 0),
            IFNULL(p_Soldier, 0), IFNULL(p_Revolutionary, 0), IFNULL(p_WoundedSoldier, 0), p_Note, NULLIF(p_ImageEmp, ''),
            p_Creater, NOW());
    ELSEIF p_Activity = 'Edit' THEN
        UPDATE tblHR_Employee SET EmployeeCode = p_EmployeeCode, FirstName = p_FirstName, LastName = p_LastName,
            FullName = CONCAT_WS(' ', p_FirstName, p_LastName), Sex = p_Sex, BirthDay = STR_TO_DATE(p_BirthDay, '%d/%m/%Y'),
            BirthPlace = p_AddressBorn, IDCard = p_IDCard, IDIssueDate = STR_TO_DATE(p_IDIssueDate, '%d/%m/%Y'),
            IssuePlaceID = NULLIF(p_IssuePlaceID, ''), Address = p_Address, Email = p_Email, Phone = p_Phone,
            AddressPopulation = p_AddressPopulation, AddressNativePlace = p_AddressNativePlace,
            JoinDate = STR_TO_DATE(p_JoinDate, '%d/%m/%Y'), CultureLevelID = NULLIF(p_CultureLevelID, ''), NationalID = NULLIF(p_NationalID, ''),
            ProfessionalLevelID = NULLIF(p_ProfessionalLevelID, ''), ReligionID = NULLIF(p_ReligionID, ''), RecuitTypeID = NULLIF(p_RecuitTypeID, ''),
            PartyMember = IFNULL(p_PartyMember, 0), Soldier = IFNULL(p_Soldier, 0), Revolutionary = IFNULL(p_Revolutionary, 0),
            WoundedSoldier = IFNULL(p_WoundedSoldier, 0), Note = p_Note, ImageEmp = NULLIF(p_ImageEmp, ''),
            Creater = p_Creater, UpdateDate = NOW()
        WHERE EmployeeID = p_EmployeeID;
    ELSEIF p_Activity = 'SaveInfo' THEN
        IF EXISTS (SELECT 1 FROM tblHR_Employee WHERE EmployeeCode = p_EmployeeCode AND EmployeeID <> p_EmployeeID) THEN
            SET p_ReturnMess = CONCAT('The employee code ', p_EmployeeCode, ' already exists.');
        ELSE
            UPDATE tblHR_Employee SET EmployeeCode = p_EmployeeCode, FirstName = p_FirstName, LastName = p_LastName,
                FullName = CONCAT_WS(' ', NULLIF(p_FirstName, ''), p_LastName), CompanyID = NULLIF(p_CompanyID, ''), DeptID = NULLIF(p_DeptID, ''),
                SectionID = NULLIF(p_SectionID, ''), JobTitleID = NULLIF(p_JobTitleID, ''), JobLevelID = NULLIF(p_JobLevelID, ''), EmployeeStatusID = NULLIF(p_EmployeeStatusID, ''),
                BirthDay = STR_TO_DATE(NULLIF(p_DateOfBirth, ''), '%d/%m/%Y'), Address = p_Address, HomeAddress = p_HomeAddress,
                Telephone = p_Telephone, Email = p_Email, UpdateDate = NOW()
            WHERE EmployeeID = p_EmployeeID;
        END IF;
    ELSEIF p_Activity = 'DeleteAllEmpArea' THEN
        DELETE FROM tblHR_EmpArea WHERE EmployeeID = p_EmployeeID;
    ELSEIF p_Activity = 'SaveEmpArea' THEN
        INSERT IGNORE INTO tblHR_EmpArea (EmployeeID, AreaID) VALUES (p_EmployeeID, p_AreaID);
    ELSEIF p_Activity = 'EmpArea' THEN
        -- The areas of the section; Selected is 0 where the employee is not assigned.
        SELECT r.AreaID, CASE WHEN a.AreaID IS NULL THEN 0 ELSE 1 END AS Selected, r.AreaCode, r.AreaName
        FROM tblLS_Area r LEFT JOIN tblHR_EmpArea a ON a.AreaID = r.AreaID AND a.EmployeeID = p_EmployeeID
        WHERE r.SectionID = NULLIF(p_SectionID, '') ORDER BY r.[Rank], r.AreaName;
    ELSEIF p_Activity = 'UpdateStatus' THEN
        UPDATE tblHR_Employee SET EmployeeStatusID = NULLIF(p_EmployeeStatusID, '') WHERE EmployeeID = p_EmployeeID;
    ELSEIF p_Activity IN ('GetDataReportTo', 'GetDataReportToFlow') THEN
        -- The HR reporting lines (db/11_hr_manage.sql).
        CALL spHR_EmpReportToList(p_Activity, p_EmployeeCode, p_FullName, p_CompanyID, p_DeptID, p_SectionID, p_AreaID,
            p_JobTitleID, p_JobLevelID, p_EmployeeStatusID, p_UserID, p_RoleID, p_ReportToID);
    ELSEIF p_Activity IN ('GetDataAssReportTo', 'GetDataAssReportToFlow') THEN
        SELECT e.EmployeeID, e.EmployeeCode, e.FullName, d.DeptName, r.AssRoleID, ro.AssRoleName, r.ReportToID,
               rt.EmployeeCode AS ReportToCode, rt.FullName AS ReportToName, rro.AssRoleName AS ReportToRoleName,
               rt2.FullName AS ReportTo2Name
        FROM tblHR_Employee e
        LEFT JOIN tblLS_Dept d ON d.DeptID = e.DeptID
        LEFT JOIN tblHR_AssEmpReportTo r ON r.EmployeeID = e.EmployeeID
        LEFT JOIN tblLS_AssRoles ro ON ro.AssRoleID = r.AssRoleID
        LEFT JOIN tblHR_Employee rt ON rt.EmployeeID = r.ReportToID
        LEFT JOIN tblHR_AssEmpReportTo r2 ON r2.EmployeeID = r.ReportToID
        LEFT JOIN tblLS_AssRoles rro ON rro.AssRoleID = r2.AssRoleID
        LEFT JOIN tblHR_Employee rt2 ON rt2.EmployeeID = r2.ReportToID
        WHERE (IFNULL(p_EmployeeCode, '') = '' OR e.EmployeeCode LIKE CONCAT('%', p_EmployeeCode, '%'))
          AND (IFNULL(p_FullName, '') = '' OR e.FullName LIKE CONCAT('%', p_FullName, '%'))
          AND (IFNULL(p_CompanyID, '') = '' OR e.CompanyID = p_CompanyID)
          AND (IFNULL(p_DeptID, '') = '' OR e.DeptID = p_DeptID)
          AND (IFNULL(p_SectionID, '') = '' OR e.SectionID = p_SectionID)
          AND (IFNULL(p_AreaID, '') = '' OR EXISTS (SELECT 1 FROM tblHR_EmpArea x WHERE x.EmployeeID = e.EmployeeID AND x.AreaID = p_AreaID))
          AND (IFNULL(p_JobTitleID, '') = '' OR e.JobTitleID = p_JobTitleID)
          AND (IFNULL(p_JobLevelID, '') = '' OR e.JobLevelID = p_JobLevelID)
          AND (IFNULL(p_EmployeeStatusID, '') = '' OR e.EmployeeStatusID = p_EmployeeStatusID)
          AND (p_AssRoleID IS NULL OR p_AssRoleID = '-1' OR (p_AssRoleID = '' AND r.AssRoleID IS NULL) OR r.AssRoleID = p_AssRoleID)
          AND (p_ReportToID IS NULL OR p_ReportToID = '-1' OR (p_ReportToID = '' AND r.ReportToID IS NULL) OR r.ReportToID = p_ReportToID)
        ORDER BY e.EmployeeCode;
    ELSEIF p_Activity = 'GetEmpByDept' THEN
        -- The training participants picker (ELNEBEX/PopupEmpByDept): @UserID -1 (first load) or 0 (sa) lists every employee,
        -- any other user those of tblSYS_UserDataPermission.
        SELECT e.EmployeeID, e.EmployeeCode, e.FullName, e.CompanyName, e.DeptName, e.SectionName, e.JobTitleName
        FROM vHR_Employee e
        WHERE (IFNULL(p_EmployeeCode, '') = '' OR e.EmployeeCode LIKE CONCAT('%', p_EmployeeCode, '%'))
          AND (IFNULL(p_FullName, '') = '' OR e.FullName LIKE CONCAT('%', p_FullName, '%'))
          AND (IFNULL(p_CompanyID, '') = '' OR e.CompanyID = p_CompanyID)
          AND (IFNULL(p_DeptID, '') = '' OR e.DeptID = p_DeptID)
          AND (IFNULL(p_SectionID, '') = '' OR e.SectionID = p_SectionID)
          AND (IFNULL(p_AreaID, '') = '' OR EXISTS (SELECT 1 FROM tblHR_EmpArea a WHERE a.EmployeeID = e.EmployeeID AND a.AreaID = p_AreaID))
          AND (IFNULL(p_JobTitleID, '') = '' OR e.JobTitleID = p_JobTitleID)
          AND (IFNULL(p_JobLevelID, '') = '' OR e.JobLevelID = p_JobLevelID)
          AND (IFNULL(p_EmployeeStatusID, '') = '' OR e.EmployeeStatusID = p_EmployeeStatusID)
          AND (IFNULL(p_UserID, '') IN ('', '0', '-1') OR e.EmployeeID IN (SELECT EmployeeID FROM tblSYS_UserDataPermission WHERE UserID = p_UserID))
        ORDER BY e.EmployeeCode;
    ELSEIF p_Activity = 'GetListLineManager' THEN
        -- The line managers (those someone reports to) with their mail address (the training reminders).
        SELECT e.EmployeeID, e.FullName, e.Email FROM tblHR_Employee e
        WHERE e.EmployeeID IN (SELECT ReportToID FROM tblHR_EmpReportTo) AND IFNULL(e.Email, '') <> ''
        ORDER BY e.FullName;
    END IF;
END //

DELIMITER ;

-- The checklist of original files an employee hands in (MHR/OriginFile.aspx lists it).
CREATE TABLE IF NOT EXISTS tblHR_OriginFile (
    OriginFileID INT AUTO_INCREMENT PRIMARY KEY,
    OriginFileName VARCHAR(200),
    [Rank] INT
);
INSERT IGNORE INTO tblHR_OriginFile (OriginFileID, OriginFileName, [Rank]) VALUES
(1, 'Curriculum vitae', 1), (2, 'Birth certificate', 2), (3, 'Copy of the ID card', 3), (4, 'Health certificate', 4), (5, 'Diplomas and certificates', 5);

DELIMITER //

CREATE OR REPLACE PROCEDURE spfrmHR_OriginFile(p_Activity VARCHAR(50))
BEGIN
    IF p_Activity = 'GetDataAll' THEN
        SELECT OriginFileID, OriginFileName FROM tblHR_OriginFile ORDER BY [Rank];
    END IF;
END //

DELIMITER ;

-- Transfers and appointment decisions: each record keeps the placement before (…Old) and after; saving one
-- moves the employee to the new placement.
CREATE TABLE IF NOT EXISTS tblHR_WorkingRecord (
    WorkingRecordID INT AUTO_INCREMENT PRIMARY KEY,
    EmployeeID INT NOT NULL,
    DecisionNo VARCHAR(50),
    DecisionType INT,
    levelUnit INT,
    StatusChangeID INT,
    FromDate DATETIME,
    ToDate DATETIME,
    Note VARCHAR(1000),
    LSCompanyIDOld INT, LSDeptIDOld INT, LSGroupIDOld INT, PositionIDOld INT, JobTitleIDOld INT,
    LSCompanyID INT, LSDeptID INT, LSGroupID INT, PositionID INT, JobTitleID INT,
    [User] VARCHAR(100),
    UpdateDate DATETIME
);

DELIMITER //

-- GetDataByEmp: the current placement first (not editable), then the employee's records, newest first.
CREATE OR REPLACE PROCEDURE spfrmHR_Tranfer(p_Activity VARCHAR(50), p_EmployeeID INT, p_WorkingRecordID VARCHAR(20),
    p_DecisionNo VARCHAR(50), p_DecisionType VARCHAR(20), p_levelUnit VARCHAR(20), p_StatusChangeID VARCHAR(20),
    p_FromDate VARCHAR(20), p_ToDate VARCHAR(20), p_Note VARCHAR(1000),
    p_LSCompanyIDOld VARCHAR(20), p_LSDeptIDOld VARCHAR(20), p_LSGroupIDOld VARCHAR(20), p_PositionIDOld VARCHAR(20),
    p_JobTitleIDOld VARCHAR(20), p_LSCompanyID VARCHAR(20), p_LSDeptID VARCHAR(20), p_LSGroupID VARCHAR(20),
    p_PositionID VARCHAR(20), p_JobTitleID VARCHAR(20), p_User VARCHAR(100))
BEGIN
    IF p_Activity = 'GetDataByEmp' THEN
        SELECT 0 AS WorkingRecordID, 'False' AS Editable, NULL AS DecisionNo, NULL AS FromDate, NULL AS ToDate,
               c.CompanyName AS Company, d.DeptName AS Department, s.SectionName AS GroupName, p.Name AS Position,
               j.JobTitleName AS JobTitle, 'Current placement' AS Note,
               e.CompanyID AS LSCompanyID, e.DeptID AS LSDeptID, e.SectionID AS LSGroupID, e.PositionID, e.JobTitleID
        FROM tblHR_Employee e
        LEFT JOIN tblLS_Company c ON c.CompanyID = e.CompanyID LEFT JOIN tblLS_Dept d ON d.DeptID = e.DeptID
        LEFT JOIN tblLS_Section s ON s.SectionID = e.SectionID LEFT JOIN tblLS_Position p ON p.PositionID = e.PositionID
        LEFT JOIN tblLS_JobTitle j ON j.JobTitleID = e.JobTitleID
        WHERE e.EmployeeID = p_EmployeeID
        UNION ALL
        SELECT * FROM (
            SELECT w.WorkingRecordID, 'True', w.DecisionNo, DATE_FORMAT(w.FromDate, '%d/%m/%Y'), DATE_FORMAT(w.ToDate, '%d/%m/%Y'),
                   c.CompanyName, d.DeptName, s.SectionName, p.Name, j.JobTitleName, w.Note,
                   w.LSCompanyID, w.LSDeptID, w.LSGroupID, w.PositionID, w.JobTitleID
            FROM tblHR_WorkingRecord w
            LEFT JOIN tblLS_Company c ON c.CompanyID = w.LSCompanyID LEFT JOIN tblLS_Dept d ON d.DeptID = w.LSDeptID
            LEFT JOIN tblLS_Section s ON s.SectionID = w.LSGroupID LEFT JOIN tblLS_Position p ON p.PositionID = w.PositionID
            LEFT JOIN tblLS_JobTitle j ON j.JobTitleID = w.JobTitleID
            WHERE w.EmployeeID = p_EmployeeID
            ORDER BY w.FromDate DESC, w.WorkingRecordID DESC LIMIT 1000) h;
    ELSEIF p_Activity = 'GetDataByID' THEN
        -- The names are those of the placement before the decision (the page shows them as "from").
        SELECT c.CompanyName AS Company, d.DeptName AS Department, s.SectionName AS GroupName, p.Name AS Position,
               j.JobTitleName AS JobTitle, w.LSCompanyIDOld, w.LSDeptIDOld, w.LSGroupIDOld, w.PositionIDOld, w.JobTitleIDOld,
               w.DecisionNo, w.FromDate, w.ToDate, w.Note, w.LSCompanyID, w.LSDeptID, w.LSGroupID, w.PositionID, w.JobTitleID,
               w.StatusChangeID, w.DecisionType, w.levelUnit
        FROM tblHR_WorkingRecord w
        LEFT JOIN tblLS_Company c ON c.CompanyID = w.LSCompanyIDOld LEFT JOIN tblLS_Dept d ON d.DeptID = w.LSDeptIDOld
        LEFT JOIN tblLS_Section s ON s.SectionID = w.LSGroupIDOld LEFT JOIN tblLS_Position p ON p.PositionID = w.PositionIDOld
        LEFT JOIN tblLS_JobTitle j ON j.JobTitleID = w.JobTitleIDOld
        WHERE w.WorkingRecordID = p_WorkingRecordID;
    ELSEIF p_Activity = 'Save' OR p_Activity = 'Update' THEN
        IF p_Activity = 'Save' THEN
            INSERT INTO tblHR_WorkingRecord (EmployeeID, LSCompanyIDOld, LSDeptIDOld, LSGroupIDOld, PositionIDOld, JobTitleIDOld, FromDate)
            VALUES (p_EmployeeID, NULLIF(p_LSCompanyIDOld, ''), NULLIF(p_LSDeptIDOld, ''), NULLIF(p_LSGroupIDOld, ''),
                    NULLIF(p_PositionIDOld, ''), NULLIF(p_JobTitleIDOld, ''), STR_TO_DATE(p_FromDate, '%d/%m/%Y'));
            SET p_WorkingRecordID = LAST_INSERT_ID();
        END IF;
        UPDATE tblHR_WorkingRecord SET DecisionNo = p_DecisionNo, DecisionType = NULLIF(p_DecisionType, ''),
            levelUnit = NULLIF(p_levelUnit, ''), StatusChangeID = NULLIF(p_StatusChangeID, ''),
            FromDate = IFNULL(STR_TO_DATE(p_FromDate, '%d/%m/%Y'), FromDate), ToDate = STR_TO_DATE(p_ToDate, '%d/%m/%Y'),
            Note = p_Note, LSCompanyID = NULLIF(p_LSCompanyID, ''), LSDeptID = NULLIF(p_LSDeptID, ''),
            LSGroupID = NULLIF(p_LSGroupID, ''), PositionID = NULLIF(p_PositionID, ''), JobTitleID = NULLIF(p_JobTitleID, ''),
            [User] = p_User, UpdateDate = NOW()
        WHERE WorkingRecordID = p_WorkingRecordID AND EmployeeID = p_EmployeeID;
        -- The newest record is the employee's placement.
        UPDATE tblHR_Employee e JOIN tblHR_WorkingRecord w ON w.EmployeeID = e.EmployeeID
        SET e.CompanyID = w.LSCompanyID, e.DeptID = w.LSDeptID, e.SectionID = w.LSGroupID, e.PositionID = w.PositionID,
            e.JobTitleID = w.JobTitleID
        WHERE e.EmployeeID = p_EmployeeID AND w.WorkingRecordID = (SELECT MAX(x.WorkingRecordID) FROM tblHR_WorkingRecord x
            WHERE x.EmployeeID = p_EmployeeID AND x.FromDate = (SELECT MAX(y.FromDate) FROM tblHR_WorkingRecord y WHERE y.EmployeeID = p_EmployeeID));
    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblHR_WorkingRecord WHERE WorkingRecordID = p_WorkingRecordID;
    END IF;
END //

DELIMITER ;
