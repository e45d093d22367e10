-- Tools (issue 15): the administrator's panel of MasterPageOLD, captions, message texts, the licence-key tool
-- and the class generator.

-- The local administrator: MasterPageOLD shows its System panel only to the user whose id is 1.
INSERT IGNORE INTO tblSYS_User (UserID, UserName, Password, sFullName, Roles) VALUES
(1, 'admin', UPPER(MD5('admin')), 'Administrator', 4);

DELIMITER //

-- Captions of a form's controls (MTools/ToolCaption.aspx through clsCaption). The client sends 'Update', @VN, @EN,
-- @ID by position, and @para/@autoID/@FormID by name.
CREATE OR REPLACE PROCEDURE spfrmSYS_CaptionFrmCtl(p_para VARCHAR(50), p_VN VARCHAR(1000), p_EN VARCHAR(1000), p_ID INT,
                                                  p_autoID INT, p_FormID VARCHAR(200))
BEGIN
    IF p_para = 'Update' THEN
        UPDATE tblSYS_CaptionFrmCtl SET VN = p_VN, EN = p_EN WHERE AutoID = p_ID;
    ELSEIF p_para = 'Delete' THEN
        DELETE FROM tblSYS_CaptionFrmCtl WHERE AutoID = p_autoID;
    ELSEIF p_para = 'DeleteAll' THEN
        DELETE FROM tblSYS_CaptionFrmCtl WHERE FormID = p_FormID;
    END IF;
END //

-- Texts by form and code (MTools/ToolLanguages.aspx through clsCaptionLang with @VN/@EN, SELNERIO/LanguageMess.aspx
-- through clsLanguageMess with @Name/@VNName/@Notes). GetDataAll filters by @FormID, or by the condition @where
-- that LanguageMess sends ("and FormID = '…'"). DataAll: every text with one column per language (EN, VN).
CREATE OR REPLACE PROCEDURE spfrmSYS_CaptionLANGUAGE(p_Activity VARCHAR(50), p_ID VARCHAR(20), p_FormID VARCHAR(200),
    p_Code VARCHAR(100), p_VN VARCHAR(1000), p_EN VARCHAR(1000), p_Name VARCHAR(1000), p_VNName VARCHAR(1000),
    p_Notes VARCHAR(500), p_where VARCHAR(1000))
BEGIN
    IF p_Activity = 'DataAll' THEN
        SELECT ID, FormID, Code, Name AS EN, VNName AS VN FROM tblSYS_CaptionLanguage;
    ELSEIF p_Activity = 'GetDataAll' AND p_where IS NOT NULL THEN
        SET @sql = CONCAT('SELECT ID, FormID, Code, Name, VNName, Notes FROM tblSYS_CaptionLanguage WHERE 1 = 1 ', p_where,
                          ' ORDER BY Code');
        PREPARE stmt FROM @sql;
        EXECUTE stmt;
        DEALLOCATE PREPARE stmt;
    ELSEIF p_Activity = 'GetDataAll' THEN
        SELECT ID, FormID, Code, Name, VNName, Notes FROM tblSYS_CaptionLanguage WHERE FormID = p_FormID ORDER BY Code;
    ELSEIF p_Activity = 'GetDataByID' THEN
        SELECT ID, FormID, Code, Name, VNName, Notes FROM tblSYS_CaptionLanguage WHERE ID = p_ID;
    ELSEIF p_Activity = 'Save' THEN
        INSERT INTO tblSYS_CaptionLanguage (FormID, Code, Name, VNName, Notes)
        VALUES (p_FormID, p_Code, IFNULL(p_Name, p_EN), IFNULL(p_VNName, p_VN), p_Notes);
    ELSEIF p_Activity = 'Update' THEN
        UPDATE tblSYS_CaptionLanguage SET FormID = IFNULL(p_FormID, FormID), Code = IFNULL(p_Code, Code),
               Name = IFNULL(p_Name, p_EN), VNName = IFNULL(p_VNName, p_VN), Notes = IFNULL(p_Notes, Notes)
        WHERE ID = p_ID;
    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblSYS_CaptionLanguage WHERE ID = p_ID;
    ELSEIF p_Activity = 'DeleteAll' THEN
        DELETE FROM tblSYS_CaptionLanguage WHERE FormID = p_FormID;
    END IF;
END //

-- GetData: the users with their employee and groups (MTools/Test.aspx); the filters are optional.
CREATE OR REPLACE PROCEDURE spfrmSYS_UserGroupAssign(p_Activity VARCHAR(50), p_EmployeeCode VARCHAR(50),
    p_FullName VARCHAR(200), p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20), p_SectionID VARCHAR(20),
    p_JobTitleID VARCHAR(20), p_JobLevelID VARCHAR(20), p_EmployeeStatusID VARCHAR(20))
BEGIN
    IF p_Activity = 'GetData' THEN
        SELECT u.UserID, u.UserName, u.sFullName AS FullName, e.EmployeeCode, g.GroupName
        FROM tblSYS_User u
        LEFT JOIN tblHR_Employee e ON e.EmployeeID = u.EmployeeID
        LEFT JOIN tblSYS_UserGroup ug ON ug.UserID = u.UserID
        LEFT JOIN tblSYS_Group g ON g.GroupID = ug.GroupID
        WHERE (IFNULL(p_EmployeeCode, '') = '' OR e.EmployeeCode LIKE CONCAT('%', p_EmployeeCode, '%'))
          AND (IFNULL(p_FullName, '') = '' OR u.sFullName LIKE CONCAT('%', p_FullName, '%'))
          AND (IFNULL(p_CompanyID, '') = '' OR e.CompanyID = p_CompanyID)
          AND (IFNULL(p_DeptID, '') = '' OR e.DeptID = p_DeptID)
          AND (IFNULL(p_SectionID, '') = '' OR e.SectionID = p_SectionID)
        ORDER BY u.UserName;
    END IF;
END //

-- SQL Server's columnproperty(id, column, 'IsIdentity') for the catalog views below (the class generator).
CREATE OR REPLACE FUNCTION columnproperty(p_id VARCHAR(64), p_column VARCHAR(64), p_property VARCHAR(30)) RETURNS INT
READS SQL DATA
BEGIN
    RETURN (SELECT IF(p_property = 'IsIdentity' AND EXTRA LIKE '%auto_increment%', 1, 0)
            FROM information_schema.COLUMNS
            WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = p_id AND COLUMN_NAME = p_column);
END //

DELIMITER ;

-- SQL Server's catalog as MTools/Gen_Class.aspx reads it: user tables ('U') in sysobjects, their columns in syscolumns
-- (colid = position), the type names in systypes. A table's id is its name.
CREATE OR REPLACE VIEW sysobjects AS
SELECT TABLE_NAME AS name, TABLE_NAME AS id, 'U' AS type, 'U' AS xtype
FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = 'BASE TABLE';

CREATE OR REPLACE VIEW syscolumns AS
SELECT TABLE_NAME AS id, COLUMN_NAME AS name, DATA_TYPE AS xtype, ORDINAL_POSITION AS colid,
       CAST(IFNULL(CHARACTER_MAXIMUM_LENGTH, IFNULL(NUMERIC_PRECISION, 0)) AS INT) AS length
FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE();

CREATE OR REPLACE VIEW systypes AS
SELECT DISTINCT DATA_TYPE AS name, DATA_TYPE AS xtype FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE();
