-- Skill assessment (MASS pages and ELNEBEX/Perfomancereview as MASS/Perfomancereview.aspx): periods and their
-- employees, reviewing line managers, skill profiles with the checklist, assessment roles and report-to lines.
-- MariaDB dialect (sql_mode MSSQL); procedure parameters are the client's names with @ replaced by p_.

-- Shared tables this module reads (other areas own them): created only when missing, columns added when missing.
CREATE TABLE IF NOT EXISTS tblHR_Employee (
    EmployeeID INT AUTO_INCREMENT PRIMARY KEY,
    EmployeeCode VARCHAR(50),
    FullName VARCHAR(200)
);
ALTER TABLE tblHR_Employee ADD COLUMN IF NOT EXISTS CompanyID INT, ADD COLUMN IF NOT EXISTS DeptID INT,
    ADD COLUMN IF NOT EXISTS SectionID INT, ADD COLUMN IF NOT EXISTS Email VARCHAR(200),
    ADD COLUMN IF NOT EXISTS JobTitleID INT, ADD COLUMN IF NOT EXISTS JobLevelID INT,
    ADD COLUMN IF NOT EXISTS EmployeeStatusID INT;

CREATE TABLE IF NOT EXISTS tblLS_Company (CompanyID INT AUTO_INCREMENT PRIMARY KEY, CompanyName VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_Dept (DeptID INT AUTO_INCREMENT PRIMARY KEY, DeptName VARCHAR(200));
ALTER TABLE tblLS_Dept ADD COLUMN IF NOT EXISTS CompanyID INT;
CREATE TABLE IF NOT EXISTS tblLS_Section (SectionID INT AUTO_INCREMENT PRIMARY KEY, SectionName VARCHAR(200));
ALTER TABLE tblLS_Section ADD COLUMN IF NOT EXISTS DeptID INT;
CREATE TABLE IF NOT EXISTS tblLS_Area (AreaID INT AUTO_INCREMENT PRIMARY KEY, AreaName VARCHAR(200));
ALTER TABLE tblLS_Area ADD COLUMN IF NOT EXISTS SectionID INT;

CREATE VIEW IF NOT EXISTS vHR_Employee AS
SELECT e.*, c.CompanyName, d.DeptName, s.SectionName
FROM tblHR_Employee e
LEFT JOIN tblLS_Company c ON c.CompanyID = e.CompanyID
LEFT JOIN tblLS_Dept d ON d.DeptID = e.DeptID
LEFT JOIN tblLS_Section s ON s.SectionID = e.SectionID;

-- Areas an employee works in (HR) and the level-4 skills of an area (master lists).
CREATE TABLE IF NOT EXISTS tblHR_EmpArea (EmployeeID INT NOT NULL, AreaID INT NOT NULL, PRIMARY KEY (EmployeeID, AreaID));
CREATE TABLE IF NOT EXISTS tblLS_SkillArea (SkillID INT NOT NULL, AreaID INT NOT NULL, PRIMARY KEY (SkillID, AreaID));

-- The 4-level skill tree and the checklist templates (master lists): a template per level-4 skill with its
-- categories, each category of a level 2..5.
CREATE TABLE IF NOT EXISTS tblLS_Skill (SkillID INT AUTO_INCREMENT PRIMARY KEY, SkillName VARCHAR(200), ParentID INT, [Level] INT);
CREATE TABLE IF NOT EXISTS tblLS_CheckListTemp (CheckListTempID INT AUTO_INCREMENT PRIMARY KEY, SkillID INT, CheckListTitle VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_ChkLstCategory (ChkLstCateID INT AUTO_INCREMENT PRIMARY KEY, ChkLstCateName VARCHAR(300), [Level] INT);
ALTER TABLE tblLS_ChkLstCategory ADD COLUMN IF NOT EXISTS [Rank] INT;
CREATE TABLE IF NOT EXISTS tblLS_CheckListTempCate (CheckListTempID INT NOT NULL, ChkLstCateID INT NOT NULL, PRIMARY KEY (CheckListTempID, ChkLstCateID));
CREATE VIEW IF NOT EXISTS vLS_CheckListTemp AS SELECT * FROM tblLS_CheckListTemp;

CREATE TABLE IF NOT EXISTS tblLS_SystemParam (Name VARCHAR(100) PRIMARY KEY, Value VARCHAR(500));
-- Share of a level's checklist (in %) that must be ticked to reach that level.
INSERT IGNORE INTO tblLS_SystemParam (Name, Value) VALUES ('ChecklistPercent', '80');

-- Training report-to lines (HR): who an employee reports to.
CREATE TABLE IF NOT EXISTS tblHR_EmpReportTo (EmployeeID INT NOT NULL PRIMARY KEY, ReportToID INT);

-- Assessment roles, and each employee's role and report-to assessor.
CREATE TABLE IF NOT EXISTS tblLS_AssRoles (AssRoleID INT AUTO_INCREMENT PRIMARY KEY, AssRoleName VARCHAR(100), [Level] INT);
INSERT IGNORE INTO tblLS_AssRoles (AssRoleID, AssRoleName, [Level]) VALUES
(1, 'Staff', 1), (2, 'Line manager', 2), (3, 'Head of department', 3);

CREATE TABLE IF NOT EXISTS tblHR_AssEmpReportTo (
    EmployeeID INT NOT NULL PRIMARY KEY,
    ReportToID INT,
    AssRoleID INT
);

-- Assessment periods (Status 1 new, 2 complete) and their employees.
CREATE TABLE IF NOT EXISTS tblASS_Assessment (
    AssID INT AUTO_INCREMENT PRIMARY KEY,
    [Year] INT NOT NULL,
    [No] VARCHAR(50) NOT NULL,
    [Date] DATE,
    CompanyID INT,
    DeptID INT,
    Status INT NOT NULL DEFAULT 1,
    Remark VARCHAR(500)
);

CREATE TABLE IF NOT EXISTS tblASS_AssessEmp (
    AssID INT NOT NULL,
    EmployeeID INT NOT NULL,
    LineMgrEmpID INT,
    IsComplete TINYINT(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (AssID, EmployeeID)
);

-- A user's employee list of a period while it is being edited.
CREATE TABLE IF NOT EXISTS tblASS_AssessEmp_Temp (
    UserID INT NOT NULL,
    AssID INT NOT NULL,
    EmployeeID INT NOT NULL,
    PRIMARY KEY (UserID, AssID, EmployeeID)
);

-- Start, current and target level (1..5) of each skill of an employee in a period.
CREATE TABLE IF NOT EXISTS tblASS_EmpSkillProfile (
    AssID INT NOT NULL,
    EmployeeID INT NOT NULL,
    SkillID INT NOT NULL,
    AreaID INT,
    Start INT,
    [Current] INT,
    Target INT,
    UpdatedBy VARCHAR(20),
    UpdatedDate DATETIME,
    PRIMARY KEY (AssID, EmployeeID, SkillID)
);

DELIMITER //

-- The role of a user (0 = the system account, seen as an administrator).
CREATE OR REPLACE FUNCTION fnASS_UserRoles(p_UserID VARCHAR(20)) RETURNS INT
BEGIN
    IF p_UserID = '0' THEN RETURN 4; END IF;
    RETURN (SELECT Roles FROM tblSYS_User WHERE UserID = p_UserID);
END //

CREATE OR REPLACE PROCEDURE spfrmLS_SystemParam(p_Activity VARCHAR(50), p_Name VARCHAR(100))
BEGIN
    IF p_Activity = 'GetValueByName' THEN
        SELECT Name, Value FROM tblLS_SystemParam WHERE Name = p_Name;
    END IF;
END //

-- Periods. Empty filters match everything; dates come and go as dd/MM/yyyy.
CREATE OR REPLACE PROCEDURE spfrmASS_Assessment(p_Activity VARCHAR(50), p_AssID VARCHAR(20), p_Year VARCHAR(10),
    p_No VARCHAR(50), p_Date VARCHAR(20), p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20), p_Status VARCHAR(10),
    p_Remark VARCHAR(500))
BEGIN
    IF p_Activity = 'GetData' THEN
        SELECT a.[Year], a.[No], a.AssID, DATE_FORMAT(a.[Date], '%d/%m/%Y') AS [Date], c.CompanyName, d.DeptName,
               a.Status, CASE a.Status WHEN 2 THEN 'Complete' ELSE 'Add New' END AS StatusName, a.Remark,
               CONCAT(IFNULL(ROUND(100 * (SELECT SUM(IsComplete) FROM tblASS_AssessEmp x WHERE x.AssID = a.AssID)
                      / (SELECT COUNT(*) FROM tblASS_AssessEmp x WHERE x.AssID = a.AssID)), 0), '%') AS [Percent]
        FROM tblASS_Assessment a
        LEFT JOIN tblLS_Company c ON c.CompanyID = a.CompanyID
        LEFT JOIN tblLS_Dept d ON d.DeptID = a.DeptID
        WHERE (IFNULL(p_AssID, '') = '' OR a.AssID = p_AssID)
          AND (IFNULL(p_Year, '') = '' OR a.[Year] = p_Year)
          AND (IFNULL(p_No, '') = '' OR a.[No] = p_No)
          AND (IFNULL(p_Date, '') = '' OR a.[Date] = STR_TO_DATE(p_Date, '%d/%m/%Y'))
          AND (IFNULL(p_CompanyID, '') = '' OR a.CompanyID = p_CompanyID)
          AND (IFNULL(p_DeptID, '') = '' OR a.DeptID = p_DeptID)
          AND (IFNULL(p_Status, '') = '' OR a.Status = p_Status)
        ORDER BY a.[Year] DESC, a.[No], a.AssID;
    ELSEIF p_Activity = 'GetDataByID' THEN
        SELECT AssID, [Year], [No], DATE_FORMAT([Date], '%d/%m/%Y') AS [Date], CompanyID, DeptID, Status, Remark
        FROM tblASS_Assessment WHERE AssID = p_AssID;
    ELSEIF p_Activity = 'GetMaxID' THEN
        SELECT MAX(AssID) AS AssID FROM tblASS_Assessment
        WHERE [Year] = p_Year AND [No] = p_No AND IFNULL(CompanyID, '') = IFNULL(p_CompanyID, '') AND IFNULL(DeptID, '') = IFNULL(p_DeptID, '');
    ELSEIF p_Activity = 'Save' THEN
        IF IFNULL(p_AssID, '') = '' THEN
            INSERT INTO tblASS_Assessment ([Year], [No], [Date], CompanyID, DeptID, Status)
            VALUES (p_Year, p_No, STR_TO_DATE(p_Date, '%d/%m/%Y'), NULLIF(p_CompanyID, ''), NULLIF(p_DeptID, ''),
                    IFNULL(NULLIF(p_Status, ''), 1));
        ELSE
            UPDATE tblASS_Assessment SET [Year] = p_Year, [No] = p_No, [Date] = STR_TO_DATE(p_Date, '%d/%m/%Y'),
                   CompanyID = NULLIF(p_CompanyID, ''), DeptID = NULLIF(p_DeptID, '')
            WHERE AssID = p_AssID;
        END IF;
    ELSEIF p_Activity = 'UpdateStatus' THEN
        UPDATE tblASS_Assessment SET Status = IFNULL(NULLIF(p_Status, ''), Status), Remark = p_Remark WHERE AssID = p_AssID;
    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblASS_Assessment WHERE AssID = p_AssID;
    END IF;
END //

-- The employees of a period; the edit list is copied to the user's temporary rows and saved back.
CREATE OR REPLACE PROCEDURE spfrmASS_AssessEmp(p_Activity VARCHAR(50), p_AssID VARCHAR(20), p_EmployeeID VARCHAR(20),
    p_UserID VARCHAR(20))
BEGIN
    IF p_Activity = 'AddDataTemp' THEN
        DELETE FROM tblASS_AssessEmp_Temp WHERE UserID = p_UserID AND AssID = p_AssID;
        INSERT INTO tblASS_AssessEmp_Temp (UserID, AssID, EmployeeID)
        SELECT p_UserID, AssID, EmployeeID FROM tblASS_AssessEmp WHERE AssID = p_AssID;
    ELSEIF p_Activity = 'SaveEmpAssID' THEN
        DELETE FROM tblASS_EmpSkillProfile WHERE AssID = p_AssID AND EmployeeID NOT IN
            (SELECT EmployeeID FROM tblASS_AssessEmp_Temp WHERE UserID = p_UserID AND AssID = p_AssID);
        DELETE FROM tblASS_AssessEmp WHERE AssID = p_AssID AND EmployeeID NOT IN
            (SELECT EmployeeID FROM tblASS_AssessEmp_Temp WHERE UserID = p_UserID AND AssID = p_AssID);
        INSERT IGNORE INTO tblASS_AssessEmp (AssID, EmployeeID)
        SELECT AssID, EmployeeID FROM tblASS_AssessEmp_Temp WHERE UserID = p_UserID AND AssID = p_AssID;
    ELSEIF p_Activity = 'SaveEmpStatus' THEN
        UPDATE tblASS_AssessEmp SET IsComplete = 1 WHERE AssID = p_AssID AND EmployeeID = p_EmployeeID;
    ELSEIF p_Activity = 'DeleteByAssID' THEN
        DELETE FROM tblASS_EmpSkillProfile WHERE AssID = p_AssID;
        DELETE FROM tblASS_AssessEmp_Temp WHERE AssID = p_AssID;
        DELETE FROM tblASS_AssessEmp WHERE AssID = p_AssID;
    END IF;
END //

CREATE OR REPLACE PROCEDURE spfrmASS_AssessEmp_Temp(p_Activity VARCHAR(50), p_Year VARCHAR(10), p_No VARCHAR(50),
    p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20), p_UserID VARCHAR(20), p_AssID VARCHAR(20), p_EmployeeID VARCHAR(20))
BEGIN
    IF p_Activity = 'GetData' THEN
        SELECT t.EmployeeID, e.EmployeeCode, e.FullName, d.DeptName
        FROM tblASS_AssessEmp_Temp t
        JOIN tblHR_Employee e ON e.EmployeeID = t.EmployeeID
        LEFT JOIN tblLS_Dept d ON d.DeptID = e.DeptID
        WHERE t.UserID = p_UserID AND t.AssID = p_AssID
        ORDER BY e.EmployeeCode;
    ELSEIF p_Activity = 'Save' THEN
        INSERT IGNORE INTO tblASS_AssessEmp_Temp (UserID, AssID, EmployeeID) VALUES (p_UserID, p_AssID, p_EmployeeID);
    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblASS_AssessEmp_Temp WHERE UserID = p_UserID AND EmployeeID = p_EmployeeID;
    END IF;
END //

-- Skill profiles. An employee's profile in a period holds the skills of the areas the employee works in.
CREATE OR REPLACE PROCEDURE spfrmASS_EmpSkillProfile(p_Activity VARCHAR(50), p_Year VARCHAR(10), p_PerfNo VARCHAR(50),
    p_EmpIDLine VARCHAR(20), p_UserID VARCHAR(20), p_EmployeeID VARCHAR(20), p_AreaID VARCHAR(20), p_SkillIDA VARCHAR(20),
    p_SkillIDB VARCHAR(20), p_SkillIDC VARCHAR(20), p_SkillID VARCHAR(20), p_Gap VARCHAR(10), p_Start VARCHAR(10),
    p_Current VARCHAR(10), p_Target VARCHAR(10), p_AssID VARCHAR(20), p_Level VARCHAR(10))
BEGIN
    IF p_Activity = 'GetEmplist' THEN
        -- A line manager lists the employees given to him to review; training and administrators list all.
        SELECT e.EmployeeID, e.FullName
        FROM tblASS_Assessment a
        JOIN tblASS_AssessEmp ae ON ae.AssID = a.AssID
        JOIN tblHR_Employee e ON e.EmployeeID = ae.EmployeeID
        WHERE a.[Year] = p_Year AND a.[No] = p_PerfNo
          AND (p_EmpIDLine IS NULL OR ae.LineMgrEmpID = p_EmpIDLine OR IFNULL(fnASS_UserRoles(p_UserID), 0) >= 3)
        ORDER BY e.FullName;
    ELSEIF p_Activity IN ('EmpInfo', 'EmpInfoByAreaID') THEN
        SELECT e.EmployeeID, e.EmployeeCode, e.FullName, c.CompanyName, d.DeptName, s.SectionName, e.SectionID
        FROM tblHR_Employee e
        LEFT JOIN tblLS_Company c ON c.CompanyID = e.CompanyID
        LEFT JOIN tblLS_Dept d ON d.DeptID = e.DeptID
        LEFT JOIN tblLS_Section s ON s.SectionID = e.SectionID
        WHERE e.EmployeeID = p_EmployeeID;
    ELSEIF p_Activity = 'GetDataEmpSkill' THEN
        INSERT IGNORE INTO tblASS_EmpSkillProfile (AssID, EmployeeID, SkillID, AreaID)
        SELECT a.AssID, ae.EmployeeID, sa.SkillID, ea.AreaID
        FROM tblASS_Assessment a
        JOIN tblASS_AssessEmp ae ON ae.AssID = a.AssID
        JOIN tblHR_EmpArea ea ON ea.EmployeeID = ae.EmployeeID
        JOIN tblLS_SkillArea sa ON sa.AreaID = ea.AreaID
        WHERE a.[Year] = p_Year AND a.[No] = p_PerfNo AND ae.EmployeeID = p_EmployeeID;
        -- IsEdit 1 while the period is open; IsComplete 1 once the employee is marked complete.
        SELECT p.AssID, CASE WHEN a.Status = 2 THEN 0 ELSE 1 END AS IsEdit, p.EmployeeID, p.SkillID,
               IFNULL(p.Target, 0) - IFNULL(p.[Current], 0) AS Gap, CASE WHEN ae.IsComplete = 1 THEN 1 ELSE 0 END AS IsComplete,
               sA.SkillName AS SkillA, sB.SkillName AS SkillB, sC.SkillName AS SkillC, s.SkillName,
               ar.AreaName, p.Start, p.[Current], p.Target, t.CheckListTitle, e.EmployeeCode, e.FullName,
               u.UserName AS UpdatedBy, DATE_FORMAT(p.UpdatedDate, '%d/%m/%Y %H:%i') AS UpdatedDate, p.AreaID
        FROM tblASS_EmpSkillProfile p
        JOIN tblASS_Assessment a ON a.AssID = p.AssID
        JOIN tblASS_AssessEmp ae ON ae.AssID = p.AssID AND ae.EmployeeID = p.EmployeeID
        JOIN tblHR_Employee e ON e.EmployeeID = p.EmployeeID
        JOIN tblLS_Skill s ON s.SkillID = p.SkillID
        LEFT JOIN tblLS_Skill sC ON sC.SkillID = s.ParentID
        LEFT JOIN tblLS_Skill sB ON sB.SkillID = sC.ParentID
        LEFT JOIN tblLS_Skill sA ON sA.SkillID = sB.ParentID
        LEFT JOIN tblLS_Area ar ON ar.AreaID = p.AreaID
        LEFT JOIN tblLS_CheckListTemp t ON t.SkillID = p.SkillID
        LEFT JOIN tblSYS_User u ON u.UserID = p.UpdatedBy
        WHERE a.[Year] = p_Year AND a.[No] = p_PerfNo AND p.EmployeeID = p_EmployeeID
          AND (p_AreaID IS NULL OR p.AreaID = p_AreaID)
          AND (p_SkillIDA IS NULL OR sA.SkillID = p_SkillIDA)
          AND (p_SkillIDB IS NULL OR sB.SkillID = p_SkillIDB)
          AND (p_SkillIDC IS NULL OR sC.SkillID = p_SkillIDC)
          AND (p_SkillID IS NULL OR p.SkillID = p_SkillID)
          AND (p_Gap IS NULL OR IFNULL(p.Target, 0) - IFNULL(p.[Current], 0) = p_Gap)
          AND (p_Start IS NULL OR p.Start = p_Start)
          AND (p_Current IS NULL OR p.[Current] = p_Current)
          AND (p_Target IS NULL OR p.Target = p_Target)
        ORDER BY sA.SkillName, sB.SkillName, sC.SkillName, s.SkillName;
    ELSEIF p_Activity = 'UpdateEmpSkill' THEN
        UPDATE tblASS_EmpSkillProfile
        SET Start = NULLIF(p_Start, ''), [Current] = NULLIF(p_Current, ''), Target = NULLIF(p_Target, ''),
            UpdatedBy = p_UserID, UpdatedDate = NOW()
        WHERE AssID = p_AssID AND EmployeeID = p_EmployeeID AND SkillID = p_SkillID;
    ELSEIF p_Activity = 'UpdateEmpSkillLevel' THEN
        UPDATE tblASS_EmpSkillProfile SET [Current] = p_Current, UpdatedBy = p_UserID, UpdatedDate = NOW()
        WHERE AssID = p_AssID AND EmployeeID = p_EmployeeID AND SkillID = p_SkillID;
    ELSEIF p_Activity = 'GetCategoryForCheklist' THEN
        SELECT c.ChkLstCateID, c.ChkLstCateName, c.[Level]
        FROM tblLS_CheckListTemp t
        JOIN tblLS_CheckListTempCate dt ON dt.CheckListTempID = t.CheckListTempID
        JOIN tblLS_ChkLstCategory c ON c.ChkLstCateID = dt.ChkLstCateID
        WHERE t.SkillID = p_SkillID AND c.[Level] = p_Level
        ORDER BY c.[Rank], c.ChkLstCateID;
    END IF;
END //

-- Reviews: the employees of the periods, the line manager chosen to review each, and the managers' mail.
-- A user below the training role (3) sees the employees who report to him.
CREATE OR REPLACE PROCEDURE spfrmASS_Perfomance(p_Activity VARCHAR(50), p_Year VARCHAR(10), p_No VARCHAR(50),
    p_Date VARCHAR(20), p_EmployeeCode VARCHAR(50), p_FullName VARCHAR(200), p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20),
    p_SectionID VARCHAR(20), p_AreaID VARCHAR(20), p_LineMgrEmpID VARCHAR(20), p_UserID VARCHAR(20), p_AssID VARCHAR(20),
    p_EmployeeID VARCHAR(20))
BEGIN
    IF p_Activity = 'GetData' THEN
        SELECT a.AssID, a.[Year], a.[No], ae.EmployeeID, ae.LineMgrEmpID, ae.IsComplete, e.EmployeeCode, e.FullName,
               d.DeptName, c.CompanyName, s.SectionName, DATE_FORMAT(a.[Date], '%d/%m/%Y') AS [Date], lm.FullName AS LineMgrName,
               (SELECT JobTitleName FROM tblLS_JobTitle WHERE JobTitleID = e.JobTitleID) AS JobTitleName
        FROM tblASS_Assessment a
        JOIN tblASS_AssessEmp ae ON ae.AssID = a.AssID
        JOIN tblHR_Employee e ON e.EmployeeID = ae.EmployeeID
        LEFT JOIN tblLS_Company c ON c.CompanyID = e.CompanyID
        LEFT JOIN tblLS_Dept d ON d.DeptID = e.DeptID
        LEFT JOIN tblLS_Section s ON s.SectionID = e.SectionID
        LEFT JOIN tblHR_Employee lm ON lm.EmployeeID = ae.LineMgrEmpID
        LEFT JOIN tblHR_AssEmpReportTo r ON r.EmployeeID = ae.EmployeeID
        WHERE (IFNULL(p_Year, '') = '' OR a.[Year] = p_Year)
          AND (IFNULL(p_No, '') = '' OR a.[No] = p_No)
          AND (IFNULL(p_Date, '') = '' OR a.[Date] = STR_TO_DATE(p_Date, '%d/%m/%Y'))
          AND (IFNULL(p_EmployeeCode, '') = '' OR e.EmployeeCode LIKE CONCAT('%', p_EmployeeCode, '%'))
          AND (IFNULL(p_FullName, '') = '' OR e.FullName LIKE CONCAT('%', p_FullName, '%'))
          AND (IFNULL(p_CompanyID, '') = '' OR e.CompanyID = p_CompanyID)
          AND (IFNULL(p_DeptID, '') = '' OR e.DeptID = p_DeptID)
          AND (IFNULL(p_SectionID, '') = '' OR e.SectionID = p_SectionID)
          AND (IFNULL(p_AreaID, '') = '' OR EXISTS (SELECT 1 FROM tblHR_EmpArea x WHERE x.EmployeeID = e.EmployeeID AND x.AreaID = p_AreaID))
          AND (IFNULL(fnASS_UserRoles(p_UserID), 0) >= 3 OR r.ReportToID = p_LineMgrEmpID)
        ORDER BY a.[Year] DESC, a.[No], e.EmployeeCode;
    ELSEIF p_Activity = 'GetListLm' THEN
        -- Line managers: employees someone reports to (training or assessment lines) or with an assessment role
        -- of level 2 or more.
        SELECT e.EmployeeID, e.FullName
        FROM tblHR_Employee e
        WHERE e.EmployeeID IN (SELECT ReportToID FROM tblHR_EmpReportTo)
           OR e.EmployeeID IN (SELECT ReportToID FROM tblHR_AssEmpReportTo)
           OR e.EmployeeID IN (SELECT r.EmployeeID FROM tblHR_AssEmpReportTo r JOIN tblLS_AssRoles ro ON ro.AssRoleID = r.AssRoleID
                               WHERE ro.[Level] >= 2)
        ORDER BY e.FullName;
    ELSEIF p_Activity = 'GetMailByEmpID' THEN
        SELECT Email FROM tblHR_Employee WHERE EmployeeID = p_EmployeeID;
    ELSEIF p_Activity = 'SaveLm' THEN
        UPDATE tblASS_AssessEmp SET LineMgrEmpID = NULLIF(p_LineMgrEmpID, '') WHERE AssID = p_AssID AND EmployeeID = p_EmployeeID;
    END IF;
END //

DELIMITER ;
