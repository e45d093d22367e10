-- Domain accounts (issue 16): the directory's users pulled in by MSYS/ListAccountDomain.aspx (tblSYS_UserDomain) and
-- their link to employees. A linked employee's account (tblSYS_User) bears the domain user's name and no password of
-- its own (the directory checks it); UserLoginDomain finds it for Login's Domain choice and the Windows sign-in.
-- The page lists employees through spfrmHR_Employee GetData (db/04_hr.sql), whose UserName is that account's name.

CREATE TABLE IF NOT EXISTS tblSYS_UserDomain (
    UserName VARCHAR(100) NOT NULL PRIMARY KEY,
    NotDisplay TINYINT(1)
);

DELIMITER //

-- db/10_security.sql's procedure with the domain page's InsertUserDomain and SaveDomain.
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
        UPDATE tblSYS_User SET UserName = p_UserName, Password = p_Password, EmployeeID = IFNULL(v_Emp, EmployeeID),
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

DELIMITER ;
