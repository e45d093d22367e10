-- Domain accounts (issue 16): the directory's users pulled in by MSYS/ListAccountDomain.aspx, the employees they are
-- linked to, and the sign-in of a linked domain user (Login's Domain choice, the automatic Windows sign-in).
-- A domain user is linked to an employee by an account row in tblSYS_User under the domain user name (no password:
-- the directory checks it), which UserLoginDomain finds.

CREATE TABLE IF NOT EXISTS tblSYS_UserDomain (
    UserName VARCHAR(100) NOT NULL PRIMARY KEY,
    NotDisplay TINYINT(1)
);

CREATE TABLE IF NOT EXISTS tblHR_Employee (
    EmployeeID INT AUTO_INCREMENT PRIMARY KEY,
    EmployeeCode VARCHAR(50),
    FullName VARCHAR(200)
);
ALTER TABLE tblHR_Employee ADD COLUMN IF NOT EXISTS CompanyID INT, ADD COLUMN IF NOT EXISTS DeptID INT,
    ADD COLUMN IF NOT EXISTS SectionID INT, ADD COLUMN IF NOT EXISTS AreaID INT, ADD COLUMN IF NOT EXISTS JobTitleID INT,
    ADD COLUMN IF NOT EXISTS JobLevelID INT, ADD COLUMN IF NOT EXISTS EmployeeStatusID INT;

DELIMITER //

-- The account activities of the sign-in and of the domain page; SaveDomain links @EmployeeID to the domain user
-- @UserName (a blank pick removes the employee's domain link) and fails when another account has that name.
CREATE OR REPLACE PROCEDURE spfrmSYS_User(p_Activity VARCHAR(50), p_UserID INT, p_UserName VARCHAR(100), p_Password VARCHAR(100),
    p_EmployeeID INT)
BEGIN
    IF p_Activity = 'CheckUserLogin' THEN
        SELECT UserID, sFullName, EmployeeID, PageThemes FROM tblSYS_User
        WHERE UserName = p_UserName AND Password = p_Password;
    ELSEIF p_Activity = 'UserLoginDomain' THEN
        SELECT UserID, sFullName, EmployeeID, PageThemes FROM tblSYS_User WHERE UserName = p_UserName;
    ELSEIF p_Activity = 'UpdatePass' THEN
        UPDATE tblSYS_User SET Password = p_Password WHERE UserID = p_UserID;
    ELSEIF p_Activity = 'InsertUserDomain' THEN
        INSERT IGNORE INTO tblSYS_UserDomain (UserName) VALUES (p_UserName);
    ELSEIF p_Activity = 'SaveDomain' THEN
        IF EXISTS (SELECT 1 FROM tblSYS_User WHERE UserName = p_UserName AND IFNULL(EmployeeID, 0) <> p_EmployeeID) THEN
            SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'User name exists';
        END IF;
        DELETE FROM tblSYS_User WHERE EmployeeID = p_EmployeeID AND UserName <> IFNULL(p_UserName, '')
            AND UserName IN (SELECT UserName FROM tblSYS_UserDomain);
        IF IFNULL(p_UserName, '') <> '' AND NOT EXISTS (SELECT 1 FROM tblSYS_User WHERE UserName = p_UserName) THEN
            INSERT INTO tblSYS_User (UserName, sFullName, EmployeeID)
            SELECT p_UserName, FullName, EmployeeID FROM tblHR_Employee WHERE EmployeeID = p_EmployeeID;
        END IF;
    END IF;
END //

-- GetData: the employees the user may see (all for the system account '0'), by the search's filters ('' or NULL =
-- any), with the domain user each is linked to (UserDomain).
CREATE OR REPLACE PROCEDURE spfrmHR_Employee(p_Activity VARCHAR(50), p_EmployeeCode VARCHAR(50), p_FullName VARCHAR(200),
    p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20), p_SectionID VARCHAR(20), p_AreaID VARCHAR(20), p_JobTitleID VARCHAR(20),
    p_JobLevelID VARCHAR(20), p_EmployeeStatusID VARCHAR(20), p_UserID VARCHAR(20))
BEGIN
    IF p_Activity = 'GetData' THEN
        SELECT e.EmployeeID, e.EmployeeCode, e.FullName, e.CompanyID, e.DeptID, e.SectionID, e.AreaID, e.JobTitleID,
               e.JobLevelID, e.EmployeeStatusID,
               (SELECT MIN(u.UserName) FROM tblSYS_User u JOIN tblSYS_UserDomain d ON d.UserName = u.UserName
                WHERE u.EmployeeID = e.EmployeeID) AS UserDomain
        FROM tblHR_Employee e
        WHERE (IFNULL(p_EmployeeCode, '') = '' OR e.EmployeeCode LIKE CONCAT('%', p_EmployeeCode, '%'))
          AND (IFNULL(p_FullName, '') = '' OR e.FullName LIKE CONCAT('%', p_FullName, '%'))
          AND (IFNULL(p_CompanyID, '') = '' OR e.CompanyID = p_CompanyID)
          AND (IFNULL(p_DeptID, '') = '' OR e.DeptID = p_DeptID)
          AND (IFNULL(p_SectionID, '') = '' OR e.SectionID = p_SectionID)
          AND (IFNULL(p_AreaID, '') = '' OR e.AreaID = p_AreaID)
          AND (IFNULL(p_JobTitleID, '') = '' OR e.JobTitleID = p_JobTitleID)
          AND (IFNULL(p_JobLevelID, '') = '' OR e.JobLevelID = p_JobLevelID)
          AND (IFNULL(p_EmployeeStatusID, '') = '' OR e.EmployeeStatusID = p_EmployeeStatusID)
          AND (p_UserID = '0' OR e.EmployeeID IN (SELECT EmployeeID FROM tblSYS_UserDataPermission WHERE UserID = p_UserID))
        ORDER BY e.EmployeeCode;
    END IF;
END //

DELIMITER ;
