-- Security administration (System menu): users, groups, rights of groups and users, data scope,
-- branches, and the module / menu tree (spfrmSYS_Module, spfrmSYS_MenuLevel1, spfrmSYS_MenuLevel2).
-- Menu levels share tblSYS_Menu: a module has Parent NULL, a level-1 item has a module as Parent,
-- a level-2 item has a level-1 item as Parent. Ids arrive as text ('' = none), so they are VARCHAR here.

-- The employee, company and department columns these procedures read (the HR core defines them fully).
CREATE TABLE IF NOT EXISTS tblHR_Employee (
    EmployeeID INT AUTO_INCREMENT PRIMARY KEY,
    EmployeeCode VARCHAR(50),
    FullName VARCHAR(200),
    CompanyID INT,
    DeptID INT
);
ALTER TABLE tblHR_Employee ADD COLUMN IF NOT EXISTS SectionID INT, ADD COLUMN IF NOT EXISTS EmployeeStatusID INT;

CREATE TABLE IF NOT EXISTS tblLS_Company (
    CompanyID INT AUTO_INCREMENT PRIMARY KEY,
    CompanyName VARCHAR(200)
);

CREATE TABLE IF NOT EXISTS tblLS_Dept (
    DeptID INT AUTO_INCREMENT PRIMARY KEY,
    DeptName VARCHAR(200)
);
ALTER TABLE tblLS_Dept ADD COLUMN IF NOT EXISTS CompanyID INT;

DELIMITER //

-- Accounts. Save serves both the new-user page and the per-employee account list: an employee who
-- already has an account gets the new name and password, otherwise a new account is made (a taken
-- user name fails on the unique key). An empty user name for an employee changes nothing.
-- Update keeps the stored password when given none (the new-user page with its password rows hidden).
-- InsertUserDomain and SaveDomain: the domain accounts page (MSYS/ListAccountDomain.aspx).
CREATE OR REPLACE PROCEDURE spfrmSYS_User(p_Activity VARCHAR(50), p_UserID VARCHAR(50), p_UserName VARCHAR(100),
    p_Password VARCHAR(100), p_EmployeeID VARCHAR(50), p_CompanyID VARCHAR(50), p_DeptID VARCHAR(50))
BEGIN
    DECLARE v_Emp INT DEFAULT NULLIF(p_EmployeeID, '');
    DECLARE v_Name VARCHAR(200) DEFAULT (SELECT FullName FROM tblHR_Employee WHERE EmployeeID = v_Emp);
    IF p_Activity = 'CheckUserLogin' THEN
        SELECT UserID, sFullName, EmployeeID, PageThemes FROM tblSYS_User
        WHERE UserName = p_UserName AND Password = p_Password;
    ELSEIF p_Activity = 'UserLoginDomain' THEN
        SELECT UserID, sFullName, EmployeeID, PageThemes FROM tblSYS_User WHERE UserName = p_UserName;
    ELSEIF p_Activity = 'UpdatePass' THEN
        UPDATE tblSYS_User SET Password = p_Password WHERE UserID = p_UserID;
    ELSEIF p_Activity = 'Save' THEN
        IF v_Emp IS NOT NULL AND EXISTS (SELECT 1 FROM tblSYS_User WHERE EmployeeID = v_Emp) THEN
            IF NULLIF(p_UserName, '') IS NOT NULL THEN
                UPDATE tblSYS_User SET UserName = p_UserName, Password = p_Password WHERE EmployeeID = v_Emp;
            END IF;
        ELSEIF NULLIF(p_UserName, '') IS NOT NULL THEN
            INSERT INTO tblSYS_User (UserName, Password, EmployeeID, sFullName)
            VALUES (p_UserName, p_Password, v_Emp, IFNULL(v_Name, p_UserName));
        END IF;
    ELSEIF p_Activity = 'Update' THEN
        UPDATE tblSYS_User SET UserName = p_UserName, Password = IFNULL(p_Password, Password), EmployeeID = IFNULL(v_Emp, EmployeeID),
               sFullName = IFNULL(v_Name, sFullName)
        WHERE UserID = p_UserID;
    ELSEIF p_Activity = 'GetAll' THEN
        SELECT u.UserID, u.UserName, u.sFullName, u.EmployeeID, e.EmployeeCode, c.CompanyName, d.DeptName
        FROM tblSYS_User u
        LEFT JOIN tblHR_Employee e ON e.EmployeeID = u.EmployeeID
        LEFT JOIN tblLS_Company c ON c.CompanyID = e.CompanyID
        LEFT JOIN tblLS_Dept d ON d.DeptID = e.DeptID
        WHERE (NULLIF(p_CompanyID, '') IS NULL OR e.CompanyID = p_CompanyID)
          AND (NULLIF(p_DeptID, '') IS NULL OR e.DeptID = p_DeptID)
        ORDER BY u.UserName;
    ELSEIF p_Activity = 'GetUserID' THEN
        SELECT u.UserID, e.CompanyID AS LSCompanyID, e.DeptID AS LSDeptID, u.UserName AS sUserName, u.EmployeeID
        FROM tblSYS_User u LEFT JOIN tblHR_Employee e ON e.EmployeeID = u.EmployeeID
        WHERE u.UserID = p_UserID;
    ELSEIF p_Activity = 'GetEmpID' THEN
        SELECT UserID, UserName AS sUserName FROM tblSYS_User WHERE EmployeeID = v_Emp;
    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblSYS_UserGroup WHERE UserID = p_UserID;
        DELETE FROM tblSYS_UserGroupRight WHERE UserID = p_UserID;
        DELETE FROM tblSYS_UserDataPermission WHERE UserID = p_UserID;
        DELETE FROM tblSYS_UserByComByDept WHERE UserID = p_UserID;
        DELETE FROM tblSYS_User WHERE UserID = p_UserID;
    ELSEIF p_Activity = 'InsertUserDomain' THEN
        INSERT IGNORE INTO tblSYS_UserDomain (UserName) VALUES (p_UserName);
    ELSEIF p_Activity = 'SaveDomain' THEN
        -- The employee's account takes the domain user's name (a blank pick changes nothing); a name that another
        -- account has fails on the key, which the page reports as "User name exits".
        IF NULLIF(p_UserName, '') IS NOT NULL THEN
            IF v_Emp IS NOT NULL AND EXISTS (SELECT 1 FROM tblSYS_User WHERE EmployeeID = v_Emp) THEN
                UPDATE tblSYS_User SET UserName = p_UserName WHERE EmployeeID = v_Emp;
            ELSE
                INSERT INTO tblSYS_User (UserName, EmployeeID, sFullName) VALUES (p_UserName, v_Emp, IFNULL(v_Name, p_UserName));
            END IF;
        END IF;
    END IF;
END //

-- Employees with their local account (the account list).
CREATE OR REPLACE PROCEDURE spfrmSYS_Account(p_Activity VARCHAR(50), p_EmployeeCode VARCHAR(50), p_EmpName VARCHAR(200),
    p_CompanyID VARCHAR(50), p_DeptID VARCHAR(50), p_SectionID VARCHAR(50), p_AreaID VARCHAR(50), p_EmployeeStatusID VARCHAR(50))
BEGIN
    IF p_Activity = 'GetDataAll' THEN
        SELECT e.EmployeeID, e.EmployeeCode, e.FullName, c.CompanyName, d.DeptName, u.UserID, u.UserName
        FROM tblHR_Employee e
        LEFT JOIN tblSYS_User u ON u.EmployeeID = e.EmployeeID
        LEFT JOIN tblLS_Company c ON c.CompanyID = e.CompanyID
        LEFT JOIN tblLS_Dept d ON d.DeptID = e.DeptID
        WHERE (NULLIF(p_EmployeeCode, '') IS NULL OR e.EmployeeCode LIKE CONCAT('%', p_EmployeeCode, '%'))
          AND (NULLIF(p_EmpName, '') IS NULL OR e.FullName LIKE CONCAT('%', p_EmpName, '%'))
          AND (NULLIF(p_CompanyID, '') IS NULL OR e.CompanyID = p_CompanyID)
          AND (NULLIF(p_DeptID, '') IS NULL OR e.DeptID = p_DeptID)
          AND (NULLIF(p_SectionID, '') IS NULL OR e.SectionID = p_SectionID)
          AND (NULLIF(p_EmployeeStatusID, '') IS NULL OR IFNULL(e.EmployeeStatusID, 1) = p_EmployeeStatusID)
        ORDER BY e.EmployeeCode;
    END IF;
END //

-- Groups. Save and Update take the page's txtGroupName and txtNote.
CREATE OR REPLACE PROCEDURE spfrmSYS_Group(p_Activity VARCHAR(50), p_GroupID VARCHAR(50), p_ID VARCHAR(50),
    p_GroupName VARCHAR(100), p_Note VARCHAR(200))
BEGIN
    IF p_Activity = 'GetAll' THEN
        SELECT GroupID, GroupName, Note FROM tblSYS_Group ORDER BY GroupName;
    ELSEIF p_Activity = 'Getdata' THEN
        SELECT GroupID, GroupName, Note FROM tblSYS_Group
        WHERE NULLIF(p_GroupName, '') IS NULL OR GroupName LIKE CONCAT('%', p_GroupName, '%')
        ORDER BY GroupName;
    ELSEIF p_Activity = 'GetGroupID' THEN
        SELECT GroupID, GroupName, Note FROM tblSYS_Group WHERE GroupID = p_GroupID;
    ELSEIF p_Activity = 'Save' THEN
        INSERT INTO tblSYS_Group (GroupName, Note) VALUES (p_GroupName, p_Note);
    ELSEIF p_Activity = 'Update' THEN
        UPDATE tblSYS_Group SET GroupName = p_GroupName, Note = p_Note WHERE GroupID = p_GroupID;
    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblSYS_UserGroup WHERE GroupID = p_GroupID;
        DELETE FROM tblSYS_UserGroupRight WHERE GroupID = p_GroupID;
        DELETE FROM tblSYS_Group WHERE GroupID = p_GroupID;
    END IF;
END //

-- Membership. SaveAssign gets an employee (the account list's row) and gives that employee's
-- account the one group picked (none when @GroupID is empty).
CREATE OR REPLACE PROCEDURE spfrmSYS_UserGroup(p_Activity VARCHAR(50), p_UserID VARCHAR(50), p_GroupID VARCHAR(50))
BEGIN
    DECLARE v_User INT;
    IF p_Activity = 'SaveAssign' THEN
        SET v_User = (SELECT MIN(UserID) FROM tblSYS_User WHERE EmployeeID = p_UserID);
        DELETE FROM tblSYS_UserGroup WHERE UserID = v_User;
        IF NULLIF(p_GroupID, '') IS NOT NULL AND v_User IS NOT NULL THEN
            INSERT INTO tblSYS_UserGroup (UserID, GroupID) VALUES (v_User, p_GroupID);
        END IF;
    ELSEIF p_Activity = 'GroupByUserID' THEN
        SELECT g.GroupID, g.GroupName, g.Note, ug.UserID
        FROM tblSYS_Group g LEFT JOIN tblSYS_UserGroup ug ON ug.GroupID = g.GroupID AND ug.UserID = p_UserID
        ORDER BY g.GroupName;
    ELSEIF p_Activity = 'DeleteByUserID' THEN
        DELETE FROM tblSYS_UserGroup WHERE UserID = p_UserID;
    ELSEIF p_Activity = 'Save' THEN
        INSERT IGNORE INTO tblSYS_UserGroup (UserID, GroupID) VALUES (p_UserID, p_GroupID);
    END IF;
END //

-- Rights on the pages of a module, for a group or for one user. The flags arrive as "True"/"False".
CREATE OR REPLACE PROCEDURE spfrmSYS_UserGroupRight(p_Activity VARCHAR(50), p_ModuleID VARCHAR(50), p_GroupID VARCHAR(50),
    p_UserID VARCHAR(50), p_MenuID VARCHAR(50), p_yPermission VARCHAR(10), p_FRun VARCHAR(10), p_FEdit VARCHAR(10),
    p_FDel VARCHAR(10), p_FAdd VARCHAR(10), p_FApp VARCHAR(10))
BEGIN
    IF p_Activity IN ('GetAll', 'GetAllUser') THEN
        SELECT m.MenuID, m.FunctionNameE, m.FunctionNameV, m.NavigateUrl, m.FormID,
               r.GroupID, r.UserID, IFNULL(r.yPermission, 0) AS yPermission
        FROM tblSYS_Menu m
        LEFT JOIN tblSYS_UserGroupRight r ON r.MenuID = m.MenuID
             AND (p_Activity = 'GetAll' AND r.GroupID = p_GroupID OR p_Activity = 'GetAllUser' AND r.UserID = p_UserID)
        WHERE m.Parent IS NOT NULL AND m.ModuleID = p_ModuleID
        ORDER BY m.[Rank], m.MenuID;
    ELSEIF p_Activity = 'DeleteByGroupID' THEN
        DELETE r FROM tblSYS_UserGroupRight r JOIN tblSYS_Menu m ON m.MenuID = r.MenuID
        WHERE r.GroupID = p_GroupID AND m.ModuleID = p_ModuleID;
    ELSEIF p_Activity = 'DeleteByUserID' THEN
        DELETE r FROM tblSYS_UserGroupRight r JOIN tblSYS_Menu m ON m.MenuID = r.MenuID
        WHERE r.UserID = p_UserID AND m.ModuleID = p_ModuleID;
    ELSEIF p_Activity IN ('SaveByGroupID', 'SaveByUserID') THEN
        INSERT INTO tblSYS_UserGroupRight (MenuID, GroupID, UserID, yPermission, FRun, FEdit, FDel, FAdd, FApp)
        VALUES (p_MenuID, IF(p_Activity = 'SaveByGroupID', p_GroupID, NULL), IF(p_Activity = 'SaveByUserID', p_UserID, NULL),
                IFNULL(NULLIF(p_yPermission, ''), 0), p_FRun IN ('True', '1'), p_FEdit IN ('True', '1'),
                p_FDel IN ('True', '1'), p_FAdd IN ('True', '1'), p_FApp IN ('True', '1'));
    END IF;
END //

-- Data scope: the employees a user may see. Rows added by hand have ByBranch 0; ResetUserPer
-- renews those that come from the user's branches.
CREATE OR REPLACE PROCEDURE spfrmSYS_UserDataPermission(p_Activity VARCHAR(50), p_UserID VARCHAR(50), p_EmployeeID VARCHAR(50))
BEGIN
    IF p_Activity = 'ResetUserPer' THEN
        DELETE FROM tblSYS_UserDataPermission WHERE UserID = p_UserID AND ByBranch = 1;
        INSERT INTO tblSYS_UserDataPermission (UserID, EmployeeID, ByBranch)
        SELECT DISTINCT p_UserID, e.EmployeeID, 1
        FROM tblHR_Employee e
        JOIN tblSYS_UserByComByDept b ON b.LSCompanyID = e.CompanyID AND b.LSDeptID = e.DeptID
        WHERE b.UserID = p_UserID;
    ELSEIF p_Activity = 'GetDataByUserID' THEN
        SELECT DISTINCT p.EmployeeID, e.EmployeeCode, e.FullName
        FROM tblSYS_UserDataPermission p JOIN tblHR_Employee e ON e.EmployeeID = p.EmployeeID
        WHERE p.UserID = p_UserID
        ORDER BY e.EmployeeCode;
    ELSEIF p_Activity = 'SaveEmpID' THEN
        INSERT INTO tblSYS_UserDataPermission (UserID, EmployeeID, ByBranch)
        SELECT p_UserID, e.EmployeeID, 0 FROM tblHR_Employee e
        WHERE e.EmployeeID = NULLIF(p_EmployeeID, '') AND NULLIF(p_UserID, '') IS NOT NULL
          AND NOT EXISTS (SELECT 1 FROM tblSYS_UserDataPermission p WHERE p.UserID = p_UserID AND p.EmployeeID = e.EmployeeID);
    ELSEIF p_Activity = 'RemoveEmpID' THEN
        DELETE FROM tblSYS_UserDataPermission WHERE UserID = p_UserID AND EmployeeID = p_EmployeeID;
    END IF;
END //

-- Branches (company, department) of a user.
CREATE OR REPLACE PROCEDURE spfrmSYS_UserByComByDept(p_Activity VARCHAR(50), p_UserID VARCHAR(50),
    p_LSCompanyID VARCHAR(50), p_LSDeptID VARCHAR(50))
BEGIN
    IF p_Activity = 'GetAllUser' THEN
        SELECT d.DeptName, d.DeptID AS LSDeptID, b.UserID, d.CompanyID AS LSCompanyID
        FROM tblLS_Dept d
        LEFT JOIN tblSYS_UserByComByDept b ON b.LSDeptID = d.DeptID AND b.LSCompanyID = d.CompanyID AND b.UserID = p_UserID
        WHERE d.CompanyID = p_LSCompanyID
        ORDER BY d.DeptName;
    ELSEIF p_Activity = 'DeleteByUserID' THEN
        DELETE FROM tblSYS_UserByComByDept WHERE UserID = p_UserID AND LSCompanyID = p_LSCompanyID;
    ELSEIF p_Activity = 'SaveByUserID' THEN
        INSERT INTO tblSYS_UserByComByDept (UserID, LSCompanyID, LSDeptID) VALUES (p_UserID, p_LSCompanyID, p_LSDeptID);
    END IF;
END //

-- Modules: the top menu items (Parent NULL). Deleting one deletes its menu items and their rights.
CREATE OR REPLACE PROCEDURE spfrmSYS_Module(p_Activity VARCHAR(50), p_MenuID VARCHAR(50), p_ModuleID VARCHAR(50),
    p_FunctionNameV VARCHAR(200), p_FunctionNameE VARCHAR(200), p_NavigateUrl VARCHAR(300), p_Rank VARCHAR(10),
    p_Display VARCHAR(10), p_UserID VARCHAR(200))
BEGIN
    IF p_Activity = 'GetAll' THEN
        SELECT MenuID, ModuleID, FunctionNameV, FunctionNameE, NavigateUrl, [Rank], Display
        FROM tblSYS_Menu WHERE Parent IS NULL ORDER BY [Rank], MenuID;
    ELSEIF p_Activity = 'GetDataByID' THEN
        SELECT MenuID, ModuleID, FunctionNameV, FunctionNameE, NavigateUrl, [Rank], Display
        FROM tblSYS_Menu WHERE MenuID = p_MenuID AND Parent IS NULL;
    ELSEIF p_Activity = 'Save' THEN
        INSERT INTO tblSYS_Menu (ModuleID, Parent, FunctionNameV, FunctionNameE, NavigateUrl, FormID, [Rank], Display)
        VALUES (p_ModuleID, NULL, p_FunctionNameV, p_FunctionNameE, IFNULL(p_NavigateUrl, ''), '', NULLIF(p_Rank, ''), IFNULL(p_Display, '1') = '1');
    ELSEIF p_Activity = 'Update' THEN
        UPDATE tblSYS_Menu SET ModuleID = p_ModuleID, FunctionNameV = p_FunctionNameV, FunctionNameE = p_FunctionNameE,
               NavigateUrl = IFNULL(p_NavigateUrl, ''), [Rank] = NULLIF(p_Rank, ''), Display = IFNULL(p_Display, '1') = '1'
        WHERE MenuID = p_MenuID AND Parent IS NULL;
    ELSEIF p_Activity = 'Delete' THEN
        DELETE r FROM tblSYS_UserGroupRight r JOIN tblSYS_Menu m ON m.MenuID = r.MenuID
        JOIN tblSYS_Menu d ON d.ModuleID = m.ModuleID AND d.Parent IS NULL WHERE d.MenuID = p_MenuID;
        DELETE m FROM tblSYS_Menu m JOIN tblSYS_Menu d ON d.ModuleID = m.ModuleID AND d.Parent IS NULL
        WHERE d.MenuID = p_MenuID AND m.Parent IS NOT NULL;
        DELETE FROM tblSYS_Menu WHERE MenuID = p_MenuID AND Parent IS NULL;
    END IF;
END //

-- Level-1 items: under a module (@ModuleID names it). FormID, by which a page finds its rights, is
-- the file name of NavigateUrl. An item moved to another module takes its level-2 items along.
CREATE OR REPLACE PROCEDURE spfrmSYS_MenuLevel1(p_Activity VARCHAR(50), p_MenuID VARCHAR(50), p_ModuleID VARCHAR(50),
    p_FunctionNameV VARCHAR(200), p_FunctionNameE VARCHAR(200), p_NavigateUrl VARCHAR(300), p_Rank VARCHAR(10),
    p_Display VARCHAR(10), p_UserID VARCHAR(200))
BEGIN
    DECLARE v_Module INT DEFAULT (SELECT MIN(MenuID) FROM tblSYS_Menu WHERE ModuleID = p_ModuleID AND Parent IS NULL);
    IF p_Activity = 'GetAll' THEN
        SELECT m.MenuID, m.ModuleID, m.Parent, m.FunctionNameV, m.FunctionNameE, m.NavigateUrl, m.[Rank], m.Display
        FROM tblSYS_Menu m JOIN tblSYS_Menu d ON d.MenuID = m.Parent AND d.Parent IS NULL
        WHERE NULLIF(p_ModuleID, '') IS NULL OR d.MenuID = v_Module
        ORDER BY m.ModuleID, m.[Rank], m.MenuID;
    ELSEIF p_Activity = 'GetDataByID' THEN
        SELECT m.MenuID, m.ModuleID, m.Parent, m.FunctionNameV, m.FunctionNameE, m.NavigateUrl, m.[Rank], m.Display
        FROM tblSYS_Menu m JOIN tblSYS_Menu d ON d.MenuID = m.Parent AND d.Parent IS NULL
        WHERE m.MenuID = p_MenuID;
    ELSEIF p_Activity = 'Save' THEN
        INSERT INTO tblSYS_Menu (ModuleID, Parent, FunctionNameV, FunctionNameE, NavigateUrl, FormID, [Rank], Display)
        VALUES (p_ModuleID, v_Module, p_FunctionNameV, p_FunctionNameE, IFNULL(p_NavigateUrl, ''),
                SUBSTRING_INDEX(IFNULL(p_NavigateUrl, ''), '/', -1), NULLIF(p_Rank, ''), IFNULL(p_Display, '1') = '1');
    ELSEIF p_Activity = 'Update' THEN
        UPDATE tblSYS_Menu SET ModuleID = p_ModuleID, Parent = v_Module, FunctionNameV = p_FunctionNameV,
               FunctionNameE = p_FunctionNameE, NavigateUrl = IFNULL(p_NavigateUrl, ''),
               FormID = SUBSTRING_INDEX(IFNULL(p_NavigateUrl, ''), '/', -1), [Rank] = NULLIF(p_Rank, ''),
               Display = IFNULL(p_Display, '1') = '1'
        WHERE MenuID = p_MenuID;
        UPDATE tblSYS_Menu SET ModuleID = p_ModuleID WHERE Parent = p_MenuID;
    ELSEIF p_Activity = 'Delete' THEN
        DELETE r FROM tblSYS_UserGroupRight r JOIN tblSYS_Menu m ON m.MenuID = r.MenuID
        WHERE m.MenuID = p_MenuID OR m.Parent = p_MenuID;
        DELETE FROM tblSYS_Menu WHERE Parent = p_MenuID;
        DELETE FROM tblSYS_Menu WHERE MenuID = p_MenuID;
    END IF;
END //

-- Level-2 items: under a level-1 item (@Parent).
CREATE OR REPLACE PROCEDURE spfrmSYS_MenuLevel2(p_Activity VARCHAR(50), p_MenuID VARCHAR(50), p_ModuleID VARCHAR(50),
    p_Parent VARCHAR(50), p_FunctionNameV VARCHAR(200), p_FunctionNameE VARCHAR(200), p_NavigateUrl VARCHAR(300),
    p_Rank VARCHAR(10), p_Display VARCHAR(10), p_UserID VARCHAR(200))
BEGIN
    IF p_Activity = 'GetAll' THEN
        SELECT m.MenuID, m.ModuleID, m.Parent, m.FunctionNameV, m.FunctionNameE, m.NavigateUrl, m.[Rank], m.Display
        FROM tblSYS_Menu m JOIN tblSYS_Menu p ON p.MenuID = m.Parent JOIN tblSYS_Menu d ON d.MenuID = p.Parent AND d.Parent IS NULL
        WHERE NULLIF(p_MenuID, '') IS NULL OR m.Parent = p_MenuID
        ORDER BY m.Parent, m.[Rank], m.MenuID;
    ELSEIF p_Activity = 'GetDataByID' THEN
        SELECT m.MenuID, m.ModuleID, m.Parent, m.FunctionNameV, m.FunctionNameE, m.NavigateUrl, m.[Rank], m.Display
        FROM tblSYS_Menu m JOIN tblSYS_Menu p ON p.MenuID = m.Parent JOIN tblSYS_Menu d ON d.MenuID = p.Parent AND d.Parent IS NULL
        WHERE m.MenuID = p_MenuID;
    ELSEIF p_Activity = 'Save' THEN
        INSERT INTO tblSYS_Menu (ModuleID, Parent, FunctionNameV, FunctionNameE, NavigateUrl, FormID, [Rank], Display)
        VALUES (p_ModuleID, p_Parent, p_FunctionNameV, p_FunctionNameE, IFNULL(p_NavigateUrl, ''),
                SUBSTRING_INDEX(IFNULL(p_NavigateUrl, ''), '/', -1), NULLIF(p_Rank, ''), IFNULL(p_Display, '1') = '1');
    ELSEIF p_Activity = 'Update' THEN
        UPDATE tblSYS_Menu SET ModuleID = p_ModuleID, Parent = p_Parent, FunctionNameV = p_FunctionNameV,
               FunctionNameE = p_FunctionNameE, NavigateUrl = IFNULL(p_NavigateUrl, ''),
               FormID = SUBSTRING_INDEX(IFNULL(p_NavigateUrl, ''), '/', -1), [Rank] = NULLIF(p_Rank, ''),
               Display = IFNULL(p_Display, '1') = '1'
        WHERE MenuID = p_MenuID;
    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblSYS_UserGroupRight WHERE MenuID = p_MenuID;
        DELETE FROM tblSYS_Menu WHERE MenuID = p_MenuID;
    END IF;
END //

DELIMITER ;
