-- The system database (Config.ConnectionString_SYS): accounts, groups, rights, menu, captions and logs.
-- MariaDB dialect (sql_mode MSSQL); procedure parameters are the client's names with @ replaced by p_.

CREATE TABLE tblSYS_ConfigParam (
    Code VARCHAR(50) NOT NULL PRIMARY KEY,
    Value VARCHAR(200),
    Note VARCHAR(200)
);

-- Password: uppercase hex MD5 of the typed password (sa: MD5 of that again, in tblSYS_ConfigParam PSystem).
CREATE TABLE tblSYS_User (
    UserID INT AUTO_INCREMENT PRIMARY KEY,
    UserName VARCHAR(100) NOT NULL UNIQUE,
    Password VARCHAR(100),
    sFullName VARCHAR(200),
    EmployeeID INT,
    PageThemes VARCHAR(50) NOT NULL DEFAULT 'UglyRed',
    Roles INT NOT NULL DEFAULT 1          -- 1 staff, 2 line manager, 3 training, 4 administrator
);

CREATE TABLE tblSYS_Group (
    GroupID INT AUTO_INCREMENT PRIMARY KEY,
    GroupName VARCHAR(100),
    Note VARCHAR(200)
);

CREATE TABLE tblSYS_UserGroup (
    UserID INT NOT NULL,
    GroupID INT NOT NULL,
    PRIMARY KEY (UserID, GroupID)
);

-- Modules (Parent NULL) and pages; a page's rights are found by its FormID and ModuleID.
CREATE TABLE tblSYS_Menu (
    MenuID INT AUTO_INCREMENT PRIMARY KEY,
    ModuleID VARCHAR(50),
    Parent INT,
    FunctionNameV VARCHAR(200),
    FunctionNameE VARCHAR(200),
    NavigateUrl VARCHAR(300),
    FormID VARCHAR(200),
    [Rank] INT,
    Display TINYINT(1) NOT NULL DEFAULT 1
);

-- Rights of a group (GroupID) or of one user (UserID) on a page.
CREATE TABLE tblSYS_UserGroupRight (
    MenuID INT NOT NULL,
    GroupID INT,
    UserID INT,
    yPermission INT NOT NULL DEFAULT 0,
    FRun INT NOT NULL DEFAULT 0,
    FEdit INT NOT NULL DEFAULT 0,
    FDel INT NOT NULL DEFAULT 0,
    FAdd INT NOT NULL DEFAULT 0,
    FApp INT NOT NULL DEFAULT 0
);

-- Branches (company, department) a user may see, and the employees that gives with those added one by one.
CREATE TABLE tblSYS_UserByComByDept (
    UserID INT NOT NULL,
    LSCompanyID INT NOT NULL,
    LSDeptID INT NOT NULL
);

CREATE TABLE tblSYS_UserDataPermission (
    UserID INT NOT NULL,
    EmployeeID INT NOT NULL,
    ByBranch TINYINT(1) NOT NULL DEFAULT 0
);

-- Texts by form and code: Name in English, VNName in Vietnamese.
CREATE TABLE tblSYS_CaptionLanguage (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    FormID VARCHAR(200),
    Code VARCHAR(100),
    Name VARCHAR(1000),
    VNName VARCHAR(1000),
    Notes VARCHAR(500)
);

-- Captions of a form's controls (clsChangeLang).
CREATE TABLE tblSYS_CaptionFrmCtl (
    AutoID INT AUTO_INCREMENT PRIMARY KEY,
    FormID VARCHAR(200),
    ControlID VARCHAR(100),
    ColumnIndex INT NOT NULL DEFAULT -1,
    VN VARCHAR(1000),
    EN VARCHAR(1000),
    Parent VARCHAR(100),
    bShow INT NOT NULL DEFAULT 1
);

CREATE TABLE tblSYS_EventLog (
    LogID INT AUTO_INCREMENT PRIMARY KEY,
    LogDate DATETIME,
    UserName VARCHAR(200),
    Source VARCHAR(200),
    Action VARCHAR(1000),
    Detail TEXT
);

CREATE TABLE tblSYS_PageLog (
    LogID INT AUTO_INCREMENT PRIMARY KEY,
    LogDate DATETIME,
    SessionID VARCHAR(100),
    UserID VARCHAR(20),
    IP VARCHAR(50),
    Location VARCHAR(300),
    ModuleID VARCHAR(50),
    FormID VARCHAR(200),
    Browser VARCHAR(100),
    Platform VARCHAR(100),
    LangID VARCHAR(10)
);

-- The rights of each user on each page: the user's own and those of the user's groups.
CREATE VIEW vSYS_UserRight AS
SELECT UserID, MenuID, FRun, FEdit, FDel, FAdd, FApp FROM tblSYS_UserGroupRight WHERE UserID IS NOT NULL
UNION ALL
SELECT g.UserID, r.MenuID, r.FRun, r.FEdit, r.FDel, r.FAdd, r.FApp
FROM tblSYS_UserGroupRight r JOIN tblSYS_UserGroup g ON g.GroupID = r.GroupID;

DELIMITER //

-- Logs the visit and returns the user with the page and the user's rights on it. The system account
-- (@User '0') has every right. The user's role (Roles) is the one saved for the user's employee on the
-- reporting line (FrmEmpReportToAssign), else tblSYS_User.Roles. No row for an unknown user.
CREATE PROCEDURE spfrm_pageload(p_SessionID VARCHAR(100), p_User VARCHAR(20), p_IP VARCHAR(50), p_Location VARCHAR(300),
    p_ModuleID VARCHAR(50), p_FormID VARCHAR(200), p_Browser VARCHAR(100), p_Platform VARCHAR(100), p_LangID VARCHAR(10), p_cID INT)
BEGIN
    DECLARE v_UserID INT;
    DECLARE v_UserName VARCHAR(100);
    DECLARE v_Roles INT;
    DECLARE v_MenuID INT;
    DECLARE v_All INT DEFAULT 0;

    INSERT INTO tblSYS_PageLog (LogDate, SessionID, UserID, IP, Location, ModuleID, FormID, Browser, Platform, LangID)
    VALUES (NOW(), p_SessionID, p_User, p_IP, p_Location, p_ModuleID, p_FormID, p_Browser, p_Platform, p_LangID);

    IF p_User = '0' THEN
        SET v_UserID = 0, v_UserName = 'sa', v_Roles = 4, v_All = 1;
    ELSE
        SET v_UserID = (SELECT UserID FROM tblSYS_User WHERE UserID = p_User),
            v_UserName = (SELECT UserName FROM tblSYS_User WHERE UserID = p_User),
            v_Roles = (SELECT IFNULL(r.RoleID, u.Roles) FROM tblSYS_User u
                       LEFT JOIN tblHR_EmpReportTo r ON r.EmployeeID = u.EmployeeID WHERE u.UserID = p_User);
    END IF;
    SET v_MenuID = (SELECT MIN(MenuID) FROM tblSYS_Menu WHERE FormID = p_FormID AND ModuleID = p_ModuleID);

    IF v_UserID IS NOT NULL THEN
        SELECT v_UserID AS UserID, v_UserName AS UserName, v_Roles AS Roles, v_MenuID AS MenuID, m.FormID,
               CASE p_LangID WHEN 'VN' THEN m.FunctionNameV ELSE m.FunctionNameE END AS FormName,
               m.ModuleID, CASE p_LangID WHEN 'VN' THEN d.FunctionNameV ELSE d.FunctionNameE END AS ModuleName,
               p_Location AS Location,
               GREATEST(v_All, IFNULL(r.FRun, 0)) AS FRun, GREATEST(v_All, IFNULL(r.FEdit, 0)) AS FEdit,
               GREATEST(v_All, IFNULL(r.FDel, 0)) AS FDel, GREATEST(v_All, IFNULL(r.FAdd, 0)) AS FAdd,
               GREATEST(v_All, IFNULL(r.FApp, 0)) AS FApp
        FROM (SELECT 1 AS One) o
        LEFT JOIN tblSYS_Menu m ON m.MenuID = v_MenuID
        LEFT JOIN tblSYS_Menu d ON d.ModuleID = m.ModuleID AND d.Parent IS NULL
        LEFT JOIN (SELECT MAX(FRun) AS FRun, MAX(FEdit) AS FEdit, MAX(FDel) AS FDel, MAX(FAdd) AS FAdd, MAX(FApp) AS FApp
                   FROM vSYS_UserRight WHERE UserID = v_UserID AND MenuID = v_MenuID) r ON 1 = 1;
    END IF;
END //

-- GetTopMenu2: the menu in @Language for user @UserGroupID ('0' = the system account); Frun 0 greys an item out.
-- Only items shown with all their parents: a hidden item hides its children.
CREATE PROCEDURE spfrmMenu(p_Activity VARCHAR(50), p_Language VARCHAR(10), p_UserGroupID VARCHAR(20))
BEGIN
    IF p_Activity = 'GetTopMenu2' THEN
        WITH RECURSIVE shown AS (
            SELECT MenuID FROM tblSYS_Menu WHERE Parent IS NULL AND Display = 1
            UNION SELECT c.MenuID FROM tblSYS_Menu c JOIN shown s ON c.Parent = s.MenuID WHERE c.Display = 1)
        SELECT m.MenuID, m.Parent, CASE p_Language WHEN 'VN' THEN m.FunctionNameV ELSE m.FunctionNameE END AS FunctionName,
               m.NavigateUrl,
               CASE WHEN p_UserGroupID = '0' OR m.Parent IS NULL THEN 1 ELSE IFNULL(r.FRun, 0) END AS Frun
        FROM tblSYS_Menu m JOIN shown s ON s.MenuID = m.MenuID
        LEFT JOIN (SELECT MenuID, MAX(FRun) AS FRun FROM vSYS_UserRight WHERE UserID = p_UserGroupID GROUP BY MenuID) r
               ON r.MenuID = m.MenuID
        ORDER BY m.Parent, m.[Rank], m.MenuID;
    END IF;
END //

DELIMITER ;

-- The system account sa signs in with the password "admin".
INSERT INTO tblSYS_ConfigParam (Code, Value, Note) VALUES ('PSystem', '74D839D98630E280DF752E8939454A6B', 'MD5 of the MD5 of the sa password');

INSERT INTO tblSYS_CaptionLanguage (FormID, Code, Name, VNName) VALUES
('CommonPage', 'HomePage', 'Home', N'Trang chủ'),
('CommonPage', '0002', 'Please select...', N'Vui lòng chọn...');
