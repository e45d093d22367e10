-- Employee management (main database): reporting lines (HR and assessment), delegation, the employee
-- pickers' lists, the HR import configuration and the new-employee report.
-- spfrmHR_Employee (db/04_hr.sql) hands its HR reporting-line activities to spHR_EmpReportToList.

-- Roles on the HR reporting line (FrmEmpReportToAssign; training requests are routed along it).
CREATE TABLE IF NOT EXISTS tblLS_Roles (
    RoleID INT AUTO_INCREMENT PRIMARY KEY,
    RoleName VARCHAR(200),
    [Level] INT
);
-- Roles on the assessment line (AssReportToAssign).
CREATE TABLE IF NOT EXISTS tblLS_AssRoles (
    AssRoleID INT AUTO_INCREMENT PRIMARY KEY,
    AssRoleName VARCHAR(200),
    [Level] INT
);
-- Each employee's line manager and role.
CREATE TABLE IF NOT EXISTS tblHR_EmpReportTo (
    EmployeeID INT NOT NULL PRIMARY KEY,
    ReportToID INT,
    RoleID INT
);
ALTER TABLE tblHR_EmpReportTo ADD COLUMN IF NOT EXISTS RoleID INT;
-- Each employee's assessment reviewer and assessment role.
CREATE TABLE IF NOT EXISTS tblHR_AssEmpReportTo (
    EmployeeID INT NOT NULL PRIMARY KEY,
    ReportToID INT,
    AssRoleID INT
);
-- Periods in which an employee's reviews go to another employee (EmpDelegateID NULL: absent, no delegate).
CREATE TABLE IF NOT EXISTS tblHR_EmpDelegateTo (
    DelegateID INT AUTO_INCREMENT PRIMARY KEY,
    EmployeeID INT NOT NULL,
    EmpDelegateID INT,
    FromDate DATETIME NOT NULL,
    ToDate DATETIME NOT NULL
);
-- HR import (MHR/HRImports.aspx?tabid=CodeID): the Excel template, the procedure and activity each row goes to,
-- and which grid column (0 = first column of the sheet) fills which parameter.
CREATE TABLE IF NOT EXISTS tblIMP_Config (
    CodeID INT NOT NULL PRIMARY KEY,
    ConfigName VARCHAR(200),
    fileTemplate VARCHAR(200),
    Stored VARCHAR(200),
    Activity VARCHAR(50)
);
CREATE TABLE IF NOT EXISTS tblIMP_ConfigMap (
    CodeID INT NOT NULL,
    ColumnIndex INT NOT NULL,
    ParamStored VARCHAR(100),
    ParamExcel VARCHAR(200),
    PRIMARY KEY (CodeID, ColumnIndex)
);

INSERT IGNORE INTO tblLS_Roles (RoleID, RoleName, [Level]) VALUES
(1, 'Staff', 1), (2, 'Line manager', 2), (3, 'HR / Training', 3), (4, 'Administrator', 4);
INSERT IGNORE INTO tblLS_AssRoles (AssRoleID, AssRoleName, [Level]) VALUES
(1, 'Staff', 1), (2, 'Line manager', 2), (3, 'Head of department', 3);
INSERT IGNORE INTO tblIMP_Config (CodeID, ConfigName, fileTemplate, Stored, Activity) VALUES
(1, 'Employees', 'HR_Employee.xls', 'spfrmHR_Employee', 'Save');
INSERT IGNORE INTO tblIMP_ConfigMap (CodeID, ColumnIndex, ParamStored, ParamExcel) VALUES
(1, 0, 'EmployeeCode', 'Code'), (1, 1, 'FirstName', 'First name'), (1, 2, 'LastName', 'Last name'),
(1, 3, 'BirthDay', 'Birthday'), (1, 4, 'JoinDate', 'Join date'), (1, 5, 'CompanyID', 'Company'),
(1, 6, 'DeptID', 'Department'), (1, 7, 'PositionID', 'Position'), (1, 8, 'EmployeeStatusID', 'Status'),
(1, 9, 'Email', 'Email');

DELIMITER //

-- The employees of the search filters (code, name, company, department, section, area, job title, level, status;
-- '' or NULL = all) that the user may see (@UserID 0 = sa), with
--   GetDataReportTo: their line manager and role, filtered by @RoleID and @ReportToID (-1 or NULL = any, '' = not set);
--   GetDataReportToFlow: the line up from each employee.
CREATE OR REPLACE PROCEDURE spHR_EmpReportToList(p_Activity VARCHAR(50), p_EmployeeCode VARCHAR(50), p_FullName VARCHAR(200),
    p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20), p_SectionID VARCHAR(20), p_AreaID VARCHAR(20), p_JobTitleID VARCHAR(20),
    p_JobLevelID VARCHAR(20), p_EmployeeStatusID VARCHAR(20), p_UserID VARCHAR(20), p_RoleID VARCHAR(20),
    p_ReportToID VARCHAR(20))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmpHR_EmpList;
    CREATE TEMPORARY TABLE tmpHR_EmpList AS
    SELECT e.EmployeeID, e.EmployeeCode, e.FullName, e.CompanyName, e.DeptName, e.SectionName, e.JobTitleName, e.StatusName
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
      AND (IFNULL(p_UserID, '') IN ('', '0') OR e.EmployeeID IN (SELECT EmployeeID FROM tblSYS_UserDataPermission WHERE UserID = p_UserID));

    IF p_Activity = 'GetDataReportTo' THEN
        SELECT t.EmployeeID, t.EmployeeCode, t.FullName, t.CompanyName, t.DeptName, t.SectionName, t.JobTitleName,
               r.RoleID, o.RoleName, r.ReportToID, m.FullName AS ReportToName
        FROM tmpHR_EmpList t LEFT JOIN tblHR_EmpReportTo r ON r.EmployeeID = t.EmployeeID
        LEFT JOIN tblLS_Roles o ON o.RoleID = r.RoleID LEFT JOIN tblHR_Employee m ON m.EmployeeID = r.ReportToID
        WHERE (IFNULL(p_RoleID, '-1') = '-1' OR (p_RoleID = '' AND r.RoleID IS NULL) OR r.RoleID = NULLIF(p_RoleID, ''))
          AND (IFNULL(p_ReportToID, '-1') = '-1' OR (p_ReportToID = '' AND r.ReportToID IS NULL) OR r.ReportToID = NULLIF(p_ReportToID, ''))
        ORDER BY t.EmployeeCode;
    ELSEIF p_Activity = 'GetDataReportToFlow' THEN
        -- Flow: the managers above the employee, nearest first (at most 10 levels).
        WITH RECURSIVE up (StartID, NextID, Depth, Path) AS (
            SELECT r.EmployeeID, r.ReportToID, 1, CAST(m.FullName AS CHAR(2000))
            FROM tblHR_EmpReportTo r JOIN tblHR_Employee m ON m.EmployeeID = r.ReportToID
            UNION ALL
            SELECT u.StartID, r.ReportToID, u.Depth + 1, CONCAT(u.Path, ' / ', m.FullName)
            FROM up u JOIN tblHR_EmpReportTo r ON r.EmployeeID = u.NextID JOIN tblHR_Employee m ON m.EmployeeID = r.ReportToID
            WHERE u.Depth < 10)
        SELECT t.EmployeeCode, t.FullName, t.DeptName, t.SectionName, o.RoleName, m.EmployeeCode AS ReportToCode,
               m.FullName AS ReportToName, (SELECT u.Path FROM up u WHERE u.StartID = t.EmployeeID ORDER BY u.Depth DESC LIMIT 1) AS Flow
        FROM tmpHR_EmpList t LEFT JOIN tblHR_EmpReportTo r ON r.EmployeeID = t.EmployeeID
        LEFT JOIN tblLS_Roles o ON o.RoleID = r.RoleID LEFT JOIN tblHR_Employee m ON m.EmployeeID = r.ReportToID
        ORDER BY t.EmployeeCode;
    END IF;
    DROP TEMPORARY TABLE IF EXISTS tmpHR_EmpList;
END //

-- Save: the employee's line manager and role (both NULL: the line is removed).
CREATE OR REPLACE PROCEDURE spfrmHR_EmpReportTo(p_Activity VARCHAR(50), p_EmployeeID VARCHAR(20), p_ReportToID VARCHAR(20),
    p_RoleID VARCHAR(20))
BEGIN
    IF p_Activity = 'Save' THEN
        IF NULLIF(p_ReportToID, '') IS NULL AND NULLIF(p_RoleID, '') IS NULL THEN
            DELETE FROM tblHR_EmpReportTo WHERE EmployeeID = p_EmployeeID;
        ELSE
            INSERT INTO tblHR_EmpReportTo (EmployeeID, ReportToID, RoleID) VALUES (p_EmployeeID, NULLIF(p_ReportToID, ''), NULLIF(p_RoleID, ''))
            ON DUPLICATE KEY UPDATE ReportToID = VALUES(ReportToID), RoleID = VALUES(RoleID);
        END IF;
    END IF;
END //

-- Save: the employee's assessment reviewer and role (both NULL: removed).
CREATE OR REPLACE PROCEDURE spfrmHR_AssEmpReportTo(p_Activity VARCHAR(50), p_EmployeeID VARCHAR(20), p_ReportToID VARCHAR(20),
    p_AssRoleID VARCHAR(20))
BEGIN
    IF p_Activity = 'Save' THEN
        IF NULLIF(p_ReportToID, '') IS NULL AND NULLIF(p_AssRoleID, '') IS NULL THEN
            DELETE FROM tblHR_AssEmpReportTo WHERE EmployeeID = p_EmployeeID;
        ELSE
            INSERT INTO tblHR_AssEmpReportTo (EmployeeID, ReportToID, AssRoleID) VALUES (p_EmployeeID, NULLIF(p_ReportToID, ''), NULLIF(p_AssRoleID, ''))
            ON DUPLICATE KEY UPDATE ReportToID = VALUES(ReportToID), AssRoleID = VALUES(AssRoleID);
        END IF;
    END IF;
END //

-- Delegations of one employee; dates come and go as dd/MM/yyyy text. GetDataCheck: the periods overlapping
-- @FromDate–@ToDate. Save inserts, or updates the row @DelegateID.
CREATE OR REPLACE PROCEDURE spfrmHR_EmpDelegateTo(p_Activity VARCHAR(50), p_DelegateID VARCHAR(20), p_EmployeeID VARCHAR(20),
    p_EmpDelegateID VARCHAR(20), p_FromDate VARCHAR(20), p_ToDate VARCHAR(20))
BEGIN
    IF p_Activity = 'GetData' THEN
        SELECT d.DelegateID, d.EmpDelegateID, m.EmployeeCode AS EmpDelegateCode, m.FullName AS EmpDelegateName,
               DATE_FORMAT(d.FromDate, '%d/%m/%Y') AS FromDate, DATE_FORMAT(d.ToDate, '%d/%m/%Y') AS ToDate
        FROM tblHR_EmpDelegateTo d LEFT JOIN tblHR_Employee m ON m.EmployeeID = d.EmpDelegateID
        WHERE d.EmployeeID = p_EmployeeID ORDER BY d.FromDate;
    ELSEIF p_Activity = 'GetDataCheck' THEN
        SELECT DelegateID FROM tblHR_EmpDelegateTo
        WHERE EmployeeID = p_EmployeeID AND FromDate <= STR_TO_DATE(p_ToDate, '%d/%m/%Y') AND ToDate >= STR_TO_DATE(p_FromDate, '%d/%m/%Y');
    ELSEIF p_Activity = 'GetDataByID' THEN
        SELECT DelegateID, EmpDelegateID, DATE_FORMAT(FromDate, '%d/%m/%Y') AS FromDate, DATE_FORMAT(ToDate, '%d/%m/%Y') AS ToDate
        FROM tblHR_EmpDelegateTo WHERE DelegateID = p_DelegateID;
    ELSEIF p_Activity = 'Save' THEN
        IF NULLIF(p_DelegateID, '') IS NULL THEN
            INSERT INTO tblHR_EmpDelegateTo (EmployeeID, EmpDelegateID, FromDate, ToDate)
            VALUES (p_EmployeeID, NULLIF(p_EmpDelegateID, ''), STR_TO_DATE(p_FromDate, '%d/%m/%Y'), STR_TO_DATE(p_ToDate, '%d/%m/%Y'));
        ELSE
            UPDATE tblHR_EmpDelegateTo SET EmpDelegateID = NULLIF(p_EmpDelegateID, ''), FromDate = STR_TO_DATE(p_FromDate, '%d/%m/%Y'),
                ToDate = STR_TO_DATE(p_ToDate, '%d/%m/%Y')
            WHERE DelegateID = p_DelegateID;
        END IF;
    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblHR_EmpDelegateTo WHERE DelegateID = p_DelegateID;
    END IF;
END //

-- The import of tabid @CodeID: its template, procedure and activity; its column map.
CREATE OR REPLACE PROCEDURE spfrmIMP_Config(p_Activity VARCHAR(50), p_CodeID INT)
BEGIN
    IF p_Activity = 'GetConfigID' THEN
        SELECT CodeID, ConfigName, fileTemplate, Stored, Activity FROM tblIMP_Config WHERE CodeID = p_CodeID;
    ELSEIF p_Activity = 'GetConfigMapID' THEN
        SELECT ParamStored, ColumnIndex, ParamExcel FROM tblIMP_ConfigMap WHERE CodeID = p_CodeID ORDER BY ColumnIndex;
    END IF;
END //

-- New employees: joined between @FromDate and @Todate (MM/dd/yyyy text; an empty bound is open), by code, name,
-- company, department, section (@GroupID) and position; company and department first (the report's groups).
CREATE OR REPLACE PROCEDURE spfrmRPT_HRListEmpNew(p_EmployeeCode VARCHAR(50), p_EmpName VARCHAR(200), p_CompanyID VARCHAR(20),
    p_DeptID VARCHAR(20), p_GroupID VARCHAR(20), p_PositionID VARCHAR(20), p_FromDate VARCHAR(20), p_Todate VARCHAR(20))
BEGIN
    SELECT e.CompanyName, e.DeptName, e.EmployeeCode, e.FullName, e.SectionName, e.PositionName, e.JobTitleName, e.JoinDate
    FROM vHR_Employee e
    WHERE (IFNULL(p_EmployeeCode, '') = '' OR e.EmployeeCode LIKE CONCAT('%', p_EmployeeCode, '%'))
      AND (IFNULL(p_EmpName, '') = '' OR e.FullName LIKE CONCAT('%', p_EmpName, '%'))
      AND (IFNULL(p_CompanyID, '') = '' OR e.CompanyID = p_CompanyID)
      AND (IFNULL(p_DeptID, '') = '' OR e.DeptID = p_DeptID)
      AND (IFNULL(p_GroupID, '') = '' OR e.SectionID = p_GroupID)
      AND (IFNULL(p_PositionID, '') = '' OR e.PositionID = p_PositionID)
      AND (IFNULL(p_FromDate, '') = '' OR e.JoinDate >= STR_TO_DATE(p_FromDate, '%m/%d/%Y'))
      AND (IFNULL(p_Todate, '') = '' OR e.JoinDate < DATE_ADD(STR_TO_DATE(p_Todate, '%m/%d/%Y'), INTERVAL 1 DAY))
    ORDER BY e.CompanyName, e.DeptName, e.JoinDate, e.EmployeeCode;
END //

DELIMITER ;
