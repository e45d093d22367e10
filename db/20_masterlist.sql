-- Master lists (SELNERIO): account codes, areas, sections, course types, courses, trainers, the skill tree with
-- its links to areas and courses, checklist templates, and the master-list metadata of SELNERIO/MasterList.aspx.
-- MariaDB dialect (sql_mode MSSQL: strings in single quotes); procedure parameters are the client's names with
-- @ replaced by p_. Tables other files also create are created only if missing and given the columns used here.

-- Organisation (full tables with issue 8's HR core; the columns read here).
CREATE TABLE IF NOT EXISTS tblLS_Company (CompanyID INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE tblLS_Company ADD COLUMN IF NOT EXISTS CompanyName VARCHAR(200);
CREATE TABLE IF NOT EXISTS tblLS_Dept (DeptID INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE tblLS_Dept ADD COLUMN IF NOT EXISTS DeptName VARCHAR(200);
ALTER TABLE tblLS_Dept ADD COLUMN IF NOT EXISTS CompanyID INT;

CREATE TABLE IF NOT EXISTS tblLS_Section (SectionID INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE tblLS_Section ADD COLUMN IF NOT EXISTS SectionCode VARCHAR(50);
ALTER TABLE tblLS_Section ADD COLUMN IF NOT EXISTS SectionName VARCHAR(200);
ALTER TABLE tblLS_Section ADD COLUMN IF NOT EXISTS [Rank] INT;
ALTER TABLE tblLS_Section ADD COLUMN IF NOT EXISTS Remark VARCHAR(500);
ALTER TABLE tblLS_Section ADD COLUMN IF NOT EXISTS Used TINYINT(1) NOT NULL DEFAULT 1;
ALTER TABLE tblLS_Section ADD COLUMN IF NOT EXISTS CompanyID INT;
ALTER TABLE tblLS_Section ADD COLUMN IF NOT EXISTS DeptID INT;

CREATE TABLE IF NOT EXISTS tblLS_Area (AreaID INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE tblLS_Area ADD COLUMN IF NOT EXISTS AreaCode VARCHAR(50);
ALTER TABLE tblLS_Area ADD COLUMN IF NOT EXISTS AreaName VARCHAR(200);
ALTER TABLE tblLS_Area ADD COLUMN IF NOT EXISTS [Rank] INT;
ALTER TABLE tblLS_Area ADD COLUMN IF NOT EXISTS Remark VARCHAR(500);
ALTER TABLE tblLS_Area ADD COLUMN IF NOT EXISTS Used TINYINT(1) NOT NULL DEFAULT 1;
ALTER TABLE tblLS_Area ADD COLUMN IF NOT EXISTS CompanyID INT;
ALTER TABLE tblLS_Area ADD COLUMN IF NOT EXISTS DeptID INT;
ALTER TABLE tblLS_Area ADD COLUMN IF NOT EXISTS SectionID INT;

-- Budget account codes (A/B/TR code, course-fee flag) of a company and department.
CREATE TABLE IF NOT EXISTS tblLS_AccountCode (AccountCodeID INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE tblLS_AccountCode ADD COLUMN IF NOT EXISTS ACode VARCHAR(50);
ALTER TABLE tblLS_AccountCode ADD COLUMN IF NOT EXISTS BCode VARCHAR(50);
ALTER TABLE tblLS_AccountCode ADD COLUMN IF NOT EXISTS CompCode VARCHAR(50);
ALTER TABLE tblLS_AccountCode ADD COLUMN IF NOT EXISTS TRCode VARCHAR(50);
ALTER TABLE tblLS_AccountCode ADD COLUMN IF NOT EXISTS Description VARCHAR(500);
ALTER TABLE tblLS_AccountCode ADD COLUMN IF NOT EXISTS IsCourseFee TINYINT(1) NOT NULL DEFAULT 0;
ALTER TABLE tblLS_AccountCode ADD COLUMN IF NOT EXISTS Used TINYINT(1) NOT NULL DEFAULT 1;
ALTER TABLE tblLS_AccountCode ADD COLUMN IF NOT EXISTS CompanyID INT;
ALTER TABLE tblLS_AccountCode ADD COLUMN IF NOT EXISTS DeptID INT;

-- Course types (kept through MasterList.aspx?ID=1) and the standard course catalogue.
CREATE TABLE IF NOT EXISTS tblLS_CourseType (CourseTypeID INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE tblLS_CourseType ADD COLUMN IF NOT EXISTS CourseTypeCode VARCHAR(20);
ALTER TABLE tblLS_CourseType ADD COLUMN IF NOT EXISTS CourseTypeName VARCHAR(200);
ALTER TABLE tblLS_CourseType ADD COLUMN IF NOT EXISTS [Rank] INT;
ALTER TABLE tblLS_CourseType ADD COLUMN IF NOT EXISTS Used TINYINT(1) NOT NULL DEFAULT 1;
CREATE OR REPLACE VIEW vLS_CourseType AS SELECT CourseTypeID, CourseTypeCode, CourseTypeName, [Rank], Used FROM tblLS_CourseType;

CREATE TABLE IF NOT EXISTS tblLS_Course (CourseID INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE tblLS_Course ADD COLUMN IF NOT EXISTS CourseName VARCHAR(200);
ALTER TABLE tblLS_Course ADD COLUMN IF NOT EXISTS CourseTypeID INT;
ALTER TABLE tblLS_Course ADD COLUMN IF NOT EXISTS ContentRemark VARCHAR(1000);
ALTER TABLE tblLS_Course ADD COLUMN IF NOT EXISTS Remark VARCHAR(500);
ALTER TABLE tblLS_Course ADD COLUMN IF NOT EXISTS [Rank] INT;
ALTER TABLE tblLS_Course ADD COLUMN IF NOT EXISTS Used TINYINT(1) NOT NULL DEFAULT 1;
ALTER TABLE tblLS_Course ADD COLUMN IF NOT EXISTS CompanyID INT;
CREATE OR REPLACE VIEW vLS_Course AS SELECT CourseID, CourseName, CourseTypeID, CompanyID, [Rank], Used FROM tblLS_Course;

-- Training providers (kept by the training module; the trainer form picks one).
CREATE TABLE IF NOT EXISTS tblLS_Provider (ProviderID INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE tblLS_Provider ADD COLUMN IF NOT EXISTS ProviderCode VARCHAR(50);
ALTER TABLE tblLS_Provider ADD COLUMN IF NOT EXISTS ProviderName VARCHAR(200);
CREATE OR REPLACE VIEW vLS_Provider AS SELECT ProviderID, ProviderCode, ProviderName FROM tblLS_Provider;

-- Trainers: FromSource 1 = external (ProviderID), 2 = other (FromName); the courses each one teaches.
CREATE TABLE IF NOT EXISTS tblLS_Trainer (TrainerID INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE tblLS_Trainer ADD COLUMN IF NOT EXISTS TrainerCode VARCHAR(50);
ALTER TABLE tblLS_Trainer ADD COLUMN IF NOT EXISTS TrainerName VARCHAR(200);
ALTER TABLE tblLS_Trainer ADD COLUMN IF NOT EXISTS Address VARCHAR(300);
ALTER TABLE tblLS_Trainer ADD COLUMN IF NOT EXISTS Telephone VARCHAR(50);
ALTER TABLE tblLS_Trainer ADD COLUMN IF NOT EXISTS Email VARCHAR(200);
ALTER TABLE tblLS_Trainer ADD COLUMN IF NOT EXISTS [Rank] INT;
ALTER TABLE tblLS_Trainer ADD COLUMN IF NOT EXISTS Used TINYINT(1) NOT NULL DEFAULT 1;
ALTER TABLE tblLS_Trainer ADD COLUMN IF NOT EXISTS ProviderID INT;
ALTER TABLE tblLS_Trainer ADD COLUMN IF NOT EXISTS FromSource INT NOT NULL DEFAULT 1;
ALTER TABLE tblLS_Trainer ADD COLUMN IF NOT EXISTS FromName VARCHAR(200);
ALTER TABLE tblLS_Trainer ADD COLUMN IF NOT EXISTS EmployeeID INT;
CREATE TABLE IF NOT EXISTS tblLS_TrainerCourse (
    TrainerID INT NOT NULL,
    CourseID INT NOT NULL,
    PRIMARY KEY (TrainerID, CourseID)
);

-- The skill tree: Level 1..4, ParentID NULL on level 1; level-4 skills link to areas and courses.
CREATE TABLE IF NOT EXISTS tblLS_Skill (SkillID INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE tblLS_Skill ADD COLUMN IF NOT EXISTS ParentID INT;
ALTER TABLE tblLS_Skill ADD COLUMN IF NOT EXISTS SkillName VARCHAR(300);
ALTER TABLE tblLS_Skill ADD COLUMN IF NOT EXISTS [Level] INT;
ALTER TABLE tblLS_Skill ADD COLUMN IF NOT EXISTS [Rank] INT;
ALTER TABLE tblLS_Skill ADD COLUMN IF NOT EXISTS Used TINYINT(1) NOT NULL DEFAULT 1;
-- The combo lists (clsAllCombo.GetDataSkill) read a skill's name as Name and NameVN, as on the other lists.
ALTER TABLE tblLS_Skill ADD COLUMN IF NOT EXISTS Name VARCHAR(300) AS (SkillName) VIRTUAL;
ALTER TABLE tblLS_Skill ADD COLUMN IF NOT EXISTS NameVN VARCHAR(300) AS (SkillName) VIRTUAL;
CREATE TABLE IF NOT EXISTS tblLS_SkillArea (
    SkillID INT NOT NULL,
    AreaID INT NOT NULL,
    PRIMARY KEY (SkillID, AreaID)
);
CREATE TABLE IF NOT EXISTS tblLS_SkillCourse (
    SkillID INT NOT NULL,
    CourseID INT NOT NULL,
    PRIMARY KEY (SkillID, CourseID)
);

-- Checklist categories (levels 2..5, in groups) and each level-4 skill's checklist template.
CREATE TABLE IF NOT EXISTS tblLS_ChkLstCategoryGroup (ChkLstCateGroupID INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE tblLS_ChkLstCategoryGroup ADD COLUMN IF NOT EXISTS ChkLstCateGroupName VARCHAR(200) NOT NULL DEFAULT '';
ALTER TABLE tblLS_ChkLstCategoryGroup ADD COLUMN IF NOT EXISTS [Rank] INT;
CREATE TABLE IF NOT EXISTS tblLS_ChkLstCategory (ChkLstCateID INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE tblLS_ChkLstCategory ADD COLUMN IF NOT EXISTS ChkLstCateName VARCHAR(300);
ALTER TABLE tblLS_ChkLstCategory ADD COLUMN IF NOT EXISTS [Level] INT;
ALTER TABLE tblLS_ChkLstCategory ADD COLUMN IF NOT EXISTS ChkLstCateGroupID INT;
ALTER TABLE tblLS_ChkLstCategory ADD COLUMN IF NOT EXISTS [Rank] INT;
CREATE OR REPLACE VIEW vLS_ChkLstCategory AS
    SELECT ChkLstCateID, ChkLstCateName, [Level], ChkLstCateGroupID, [Rank] FROM tblLS_ChkLstCategory;
CREATE TABLE IF NOT EXISTS tblLS_CheckListTemp (CheckListTempID INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE tblLS_CheckListTemp ADD COLUMN IF NOT EXISTS SkillID INT;
ALTER TABLE tblLS_CheckListTemp ADD COLUMN IF NOT EXISTS CheckListTitle VARCHAR(300);
ALTER TABLE tblLS_CheckListTemp ADD COLUMN IF NOT EXISTS CheckListDate DATETIME;
ALTER TABLE tblLS_CheckListTemp ADD COLUMN IF NOT EXISTS Status TINYINT(1) NOT NULL DEFAULT 1;
CREATE TABLE IF NOT EXISTS tblLS_CheckListTempCate (
    CheckListTempID INT NOT NULL,
    ChkLstCateID INT NOT NULL,
    PRIMARY KEY (CheckListTempID, ChkLstCateID)
);

-- Master-list metadata: the tables MasterList.aspx?ID= edits and the form field of each column.
CREATE TABLE IF NOT EXISTS tblLS_MasterTable (
    TableID INT NOT NULL PRIMARY KEY,
    TableName VARCHAR(100) NOT NULL,
    TableHeader VARCHAR(200)
);
CREATE TABLE IF NOT EXISTS tblLS_MasterTableField (
    FieldID INT AUTO_INCREMENT PRIMARY KEY,
    TableID INT NOT NULL,
    FieldNo INT NOT NULL DEFAULT 0,
    FieldName VARCHAR(100) NOT NULL,
    NameVN VARCHAR(200),
    NameEN VARCHAR(200),
    DataType VARCHAR(50),
    ControlType VARCHAR(50) NOT NULL DEFAULT 'TextBox',   -- TextBox, DropDown, DropDownTrueFalse
    DataSource VARCHAR(100),                              -- DropDown: the table joined on FieldName
    DataSourceDisplayField VARCHAR(100),                  -- DropDown: its column shown
    Width INT NOT NULL DEFAULT 100,
    MaxLength INT NOT NULL DEFAULT 50,
    Visible TINYINT(1) NOT NULL DEFAULT 1,
    IsKey TINYINT(1) NOT NULL DEFAULT 0,
    IsCode TINYINT(1) NOT NULL DEFAULT 0,
    IsRequire TINYINT(1) NOT NULL DEFAULT 0,
    IsMultiLine TINYINT(1) NOT NULL DEFAULT 0,
    Align VARCHAR(10)
);

-- Table 1 (the menu's Master List) and 3 are described; table 2 is described on first opening (IsReady).
INSERT IGNORE INTO tblLS_MasterTable (TableID, TableName, TableHeader) VALUES
(1, 'tblLS_CourseType', 'Course type'),
(2, 'tblLS_ChkLstCategoryGroup', 'Checklist category group'),
(3, 'tblLS_ChkLstCategory', 'Checklist category');
INSERT IGNORE INTO tblLS_MasterTableField (FieldID, TableID, FieldNo, FieldName, NameVN, NameEN, DataType, ControlType,
    DataSource, DataSourceDisplayField, Width, MaxLength, Visible, IsKey, IsCode, IsRequire, Align) VALUES
(1, 1, 0, 'CourseTypeID', 'ID', 'ID', 'int identity', 'TextBox', NULL, NULL, 100, 10, 0, 1, 0, 0, NULL),
(2, 1, 1, 'CourseTypeCode', 'Code', 'Code', 'varchar', 'TextBox', NULL, NULL, 100, 20, 1, 0, 1, 1, NULL),
(3, 1, 2, 'CourseTypeName', 'Course type', 'Course type', 'varchar', 'TextBox', NULL, NULL, 250, 200, 1, 0, 0, 1, NULL),
(4, 1, 3, 'Rank', 'Rank', 'Rank', 'int', 'TextBox', NULL, NULL, 100, 10, 1, 0, 0, 0, 'Right'),
(5, 1, 4, 'Used', 'Used', 'Used', 'bit', 'DropDownTrueFalse', NULL, NULL, 100, 1, 1, 0, 0, 1, 'Center'),
(6, 3, 0, 'ChkLstCateID', 'ID', 'ID', 'int identity', 'TextBox', NULL, NULL, 100, 10, 0, 1, 0, 0, NULL),
(7, 3, 1, 'ChkLstCateName', 'Category', 'Category', 'varchar', 'TextBox', NULL, NULL, 250, 300, 1, 0, 0, 1, NULL),
(8, 3, 2, 'Level', 'Level (2-5)', 'Level (2-5)', 'int', 'TextBox', NULL, NULL, 100, 10, 1, 0, 0, 1, 'Right'),
(9, 3, 3, 'ChkLstCateGroupID', 'Group', 'Group', 'int', 'DropDown', 'tblLS_ChkLstCategoryGroup', 'ChkLstCateGroupName', 200, 10, 1, 0, 0, 1, NULL),
(10, 3, 4, 'Rank', 'Rank', 'Rank', 'int', 'TextBox', NULL, NULL, 100, 10, 1, 0, 0, 0, 'Right');
ALTER TABLE tblLS_MasterTableField AUTO_INCREMENT = 100;

INSERT IGNORE INTO tblLS_CourseType (CourseTypeID, CourseTypeCode, CourseTypeName, [Rank], Used) VALUES
(1, 'INT', 'Internal', 1, 1),
(2, 'EXT', 'External', 2, 1);

DELIMITER //

-- Application messages and menu list (as in 02_common), and the metadata-driven editor of SELNERIO/MasterList.aspx:
-- Insert/Update/Delete run the column list, values and condition that the page builds.
CREATE OR REPLACE PROCEDURE spfrmLS_MasterList(p_Activity VARCHAR(50), p_TableID INT, p_TableName VARCHAR(100),
    p_Fields VARCHAR(4000), p_Values VARCHAR(4000), p_Where VARCHAR(4000), p_FieldName VARCHAR(100),
    p_NameVN VARCHAR(200), p_NameEN VARCHAR(200), p_DataType VARCHAR(50), p_ControlType VARCHAR(50), p_Width INT,
    p_MaxLength INT, p_Visible TINYINT(1), p_IsKey TINYINT(1), p_FieldNo INT, p_IsRequire TINYINT(1))
BEGIN
    DECLARE v_Ready BOOLEAN;
    DECLARE v_Table VARCHAR(110) DEFAULT CONCAT('`', REPLACE(IFNULL(p_TableName, ''), '`', ''), '`');
    IF p_Activity = 'GetMessageAll' THEN
        -- A shared text (CommonPage) edited in the Tools under a message's name takes the place of its text.
        SELECT m.MsgCode, COALESCE(NULLIF(c.Name, ''), m.Message) AS Message FROM tblLS_Message m
        LEFT JOIN tblSYS_CaptionLanguage c ON c.FormID = 'CommonPage' AND c.Code = m.Name;
    ELSEIF p_Activity = 'GetFunctionList' THEN
        SELECT MenuID, ModuleID, FormID, FunctionNameE, FunctionNameV FROM tblSYS_Menu WHERE Parent IS NOT NULL;
    ELSEIF p_Activity = 'GetTableByID' THEN
        SELECT TableID, TableName, TableHeader FROM tblLS_MasterTable WHERE TableID = p_TableID;
    ELSEIF p_Activity = 'GetTableFieldByID' THEN
        SELECT FieldID, TableID, FieldNo, FieldName, NameVN, NameEN, DataType, ControlType, DataSource,
               DataSourceDisplayField, Width, MaxLength, Visible, IsKey, IsCode, IsRequire, IsMultiLine, Align
        FROM tblLS_MasterTableField WHERE TableID = p_TableID ORDER BY FieldNo, FieldID;
    ELSEIF p_Activity = 'IsReady' THEN
        SET v_Ready = EXISTS (SELECT 1 FROM tblLS_MasterTableField WHERE TableID = p_TableID);
        SELECT v_Ready AS IsReady;
    ELSEIF p_Activity = 'GetTableField' THEN
        -- The shape of sp_columns: an auto-increment column is "<type> identity", TINYINT(1) is "bit".
        SELECT COLUMN_NAME,
               CONCAT(IF(COLUMN_TYPE = 'tinyint(1)', 'bit', DATA_TYPE), IF(EXTRA LIKE '%auto_increment%', ' identity', '')) AS TYPE_NAME,
               CAST(IFNULL(CHARACTER_MAXIMUM_LENGTH, IFNULL(NUMERIC_PRECISION, 10)) AS INT) AS [PRECISION],
               IS_NULLABLE
        FROM information_schema.COLUMNS
        WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = p_TableName
        ORDER BY ORDINAL_POSITION;
    ELSEIF p_Activity = 'InsertTableField' THEN
        INSERT INTO tblLS_MasterTableField (TableID, FieldNo, FieldName, NameVN, NameEN, DataType, ControlType, Width,
            MaxLength, Visible, IsKey, IsRequire)
        VALUES (p_TableID, p_FieldNo, p_FieldName, p_NameVN, p_NameEN, p_DataType, p_ControlType, p_Width,
            LEAST(IFNULL(p_MaxLength, 50), 4000), p_Visible, p_IsKey, p_IsRequire);
    ELSEIF p_Activity = 'GetDataByCode' THEN
        EXECUTE IMMEDIATE CONCAT('SELECT * FROM ', v_Table, ' WHERE `', REPLACE(p_Fields, '`', ''), '` = ?') USING p_Values;
    ELSEIF p_Activity = 'Insert' THEN
        EXECUTE IMMEDIATE CONCAT('INSERT INTO ', v_Table, ' (', p_Fields, ') VALUES (', p_Values, ')');
    ELSEIF p_Activity = 'Update' THEN
        EXECUTE IMMEDIATE CONCAT('UPDATE ', v_Table, ' SET ', p_Fields, ' WHERE ', p_Where);
    ELSEIF p_Activity = 'Delete' THEN
        EXECUTE IMMEDIATE CONCAT('DELETE FROM ', v_Table, ' WHERE ', p_Where);
    END IF;
END //

-- Account codes. @Used/@IsCourseFee '-1' or '' = any.
CREATE OR REPLACE PROCEDURE spfrmLS_AccountCode(p_Activity VARCHAR(50), p_AccountCodeID VARCHAR(20), p_ACode VARCHAR(50),
    p_BCode VARCHAR(50), p_CompCode VARCHAR(50), p_TRCode VARCHAR(50), p_Description VARCHAR(500),
    p_IsCourseFee VARCHAR(5), p_Used VARCHAR(5), p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20))
BEGIN
    IF p_Activity = 'GetData' THEN
        SELECT a.AccountCodeID, a.ACode, a.BCode, a.CompCode, a.TRCode, a.Description, a.IsCourseFee, a.Used,
               a.CompanyID, c.CompanyName, a.DeptID, d.DeptName
        FROM tblLS_AccountCode a
        LEFT JOIN tblLS_Company c ON c.CompanyID = a.CompanyID
        LEFT JOIN tblLS_Dept d ON d.DeptID = a.DeptID
        WHERE (IFNULL(p_ACode, '') = '' OR a.ACode LIKE CONCAT('%', p_ACode, '%'))
          AND (IFNULL(p_BCode, '') = '' OR a.BCode LIKE CONCAT('%', p_BCode, '%'))
          AND (IFNULL(p_TRCode, '') = '' OR a.TRCode LIKE CONCAT('%', p_TRCode, '%'))
          AND (IFNULL(p_Description, '') = '' OR a.Description LIKE CONCAT('%', p_Description, '%'))
          AND (IFNULL(p_IsCourseFee, '') IN ('', '-1') OR a.IsCourseFee = p_IsCourseFee)
          AND (IFNULL(p_CompanyID, '') = '' OR a.CompanyID = p_CompanyID)
          AND (IFNULL(p_DeptID, '') = '' OR a.DeptID = p_DeptID)
          AND (IFNULL(p_Used, '') IN ('', '-1') OR a.Used = p_Used)
        ORDER BY a.ACode, a.BCode, a.AccountCodeID;
    ELSEIF p_Activity = 'GetDataByID' THEN
        SELECT AccountCodeID, ACode, BCode, CompCode, TRCode, Description, IsCourseFee, Used, CompanyID, DeptID
        FROM tblLS_AccountCode WHERE AccountCodeID = p_AccountCodeID;
    ELSEIF p_Activity = 'Save' THEN
        IF IFNULL(p_AccountCodeID, '') = '' THEN
            INSERT INTO tblLS_AccountCode (ACode, BCode, CompCode, TRCode, Description, IsCourseFee, Used, CompanyID, DeptID)
            VALUES (p_ACode, p_BCode, p_CompCode, p_TRCode, p_Description, IF(p_IsCourseFee = '1', 1, 0),
                    IF(p_Used = '0', 0, 1), NULLIF(p_CompanyID, ''), NULLIF(p_DeptID, ''));
        ELSE
            UPDATE tblLS_AccountCode SET ACode = p_ACode, BCode = p_BCode, CompCode = p_CompCode, TRCode = p_TRCode,
                Description = p_Description, IsCourseFee = IF(p_IsCourseFee = '1', 1, 0), Used = IF(p_Used = '0', 0, 1),
                CompanyID = NULLIF(p_CompanyID, ''), DeptID = NULLIF(p_DeptID, '')
            WHERE AccountCodeID = p_AccountCodeID;
        END IF;
    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblLS_AccountCode WHERE AccountCodeID = p_AccountCodeID;
    ELSEIF p_Activity = 'GetDataByDept' THEN
        -- The training plan's budget lines to start with (CreatePlan): the used course-fee codes of its department.
        SELECT a.AccountCodeID, a.ACode AS AccountCode, a.Description, CAST(0 AS DECIMAL(18,0)) AS Cost
        FROM tblLS_AccountCode a
        WHERE a.CompanyID = p_CompanyID AND a.DeptID = p_DeptID AND a.IsCourseFee = 1 AND a.Used = 1
        ORDER BY a.ACode;
    END IF;
END //

-- Work areas under company, department and section.
CREATE OR REPLACE PROCEDURE spfrmLS_Area(p_Activity VARCHAR(50), p_AreaID VARCHAR(20), p_AreaCode VARCHAR(50),
    p_AreaName VARCHAR(200), p_Rank VARCHAR(20), p_Remark VARCHAR(500), p_Used VARCHAR(5), p_CompanyID VARCHAR(20),
    p_DeptID VARCHAR(20), p_SectionID VARCHAR(20))
BEGIN
    IF p_Activity = 'GetData' THEN
        SELECT a.AreaID, a.AreaCode, a.AreaName, a.[Rank], a.Remark, a.Used, a.CompanyID, c.CompanyName,
               a.DeptID, d.DeptName, a.SectionID, s.SectionName
        FROM tblLS_Area a
        LEFT JOIN tblLS_Company c ON c.CompanyID = a.CompanyID
        LEFT JOIN tblLS_Dept d ON d.DeptID = a.DeptID
        LEFT JOIN tblLS_Section s ON s.SectionID = a.SectionID
        WHERE (IFNULL(p_AreaName, '') = '' OR a.AreaName LIKE CONCAT('%', p_AreaName, '%'))
          AND (IFNULL(p_Remark, '') = '' OR a.Remark LIKE CONCAT('%', p_Remark, '%'))
          AND (IFNULL(p_Rank, '') = '' OR a.[Rank] = p_Rank)
          AND (IFNULL(p_CompanyID, '') = '' OR a.CompanyID = p_CompanyID)
          AND (IFNULL(p_DeptID, '') = '' OR a.DeptID = p_DeptID)
          AND (IFNULL(p_SectionID, '') = '' OR a.SectionID = p_SectionID)
          AND (IFNULL(p_Used, '') IN ('', '-1') OR a.Used = p_Used)
        ORDER BY a.[Rank], a.AreaName;
    ELSEIF p_Activity = 'GetDataByID' THEN
        SELECT AreaID, AreaCode, AreaName, [Rank], Remark, Used, CompanyID, DeptID, SectionID
        FROM tblLS_Area WHERE AreaID = p_AreaID;
    ELSEIF p_Activity = 'Save' THEN
        IF IFNULL(p_AreaID, '') = '' THEN
            INSERT INTO tblLS_Area (AreaCode, AreaName, [Rank], Remark, Used, CompanyID, DeptID, SectionID)
            VALUES (p_AreaCode, p_AreaName, NULLIF(p_Rank, ''), p_Remark, IF(p_Used = '0', 0, 1),
                    NULLIF(p_CompanyID, ''), NULLIF(p_DeptID, ''), NULLIF(p_SectionID, ''));
        ELSE
            UPDATE tblLS_Area SET AreaCode = p_AreaCode, AreaName = p_AreaName, [Rank] = NULLIF(p_Rank, ''),
                Remark = p_Remark, Used = IF(p_Used = '0', 0, 1), CompanyID = NULLIF(p_CompanyID, ''),
                DeptID = NULLIF(p_DeptID, ''), SectionID = NULLIF(p_SectionID, '')
            WHERE AreaID = p_AreaID;
        END IF;
    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblLS_SkillArea WHERE AreaID = p_AreaID;
        DELETE FROM tblLS_Area WHERE AreaID = p_AreaID;
    END IF;
END //

-- Sections of a department.
CREATE OR REPLACE PROCEDURE spfrmLS_Section(p_Activity VARCHAR(50), p_SectionID VARCHAR(20), p_SectionCode VARCHAR(50),
    p_SectionName VARCHAR(200), p_Rank VARCHAR(20), p_Remark VARCHAR(500), p_Used VARCHAR(5), p_CompanyID VARCHAR(20),
    p_DeptID VARCHAR(20))
BEGIN
    IF p_Activity = 'GetData' THEN
        SELECT s.SectionID, s.SectionCode, s.SectionName, s.[Rank], s.Remark, s.Used, s.CompanyID, c.CompanyName,
               s.DeptID, d.DeptName
        FROM tblLS_Section s
        LEFT JOIN tblLS_Company c ON c.CompanyID = s.CompanyID
        LEFT JOIN tblLS_Dept d ON d.DeptID = s.DeptID
        WHERE (IFNULL(p_SectionName, '') = '' OR s.SectionName LIKE CONCAT('%', p_SectionName, '%'))
          AND (IFNULL(p_Remark, '') = '' OR s.Remark LIKE CONCAT('%', p_Remark, '%'))
          AND (IFNULL(p_Rank, '') = '' OR s.[Rank] = p_Rank)
          AND (IFNULL(p_CompanyID, '') = '' OR s.CompanyID = p_CompanyID)
          AND (IFNULL(p_DeptID, '') = '' OR s.DeptID = p_DeptID)
          AND (IFNULL(p_Used, '') IN ('', '-1') OR s.Used = p_Used)
        ORDER BY s.[Rank], s.SectionName;
    ELSEIF p_Activity = 'GetDataByID' THEN
        SELECT SectionID, SectionCode, SectionName, [Rank], Remark, Used, CompanyID, DeptID
        FROM tblLS_Section WHERE SectionID = p_SectionID;
    ELSEIF p_Activity = 'Save' THEN
        IF IFNULL(p_SectionID, '') = '' THEN
            INSERT INTO tblLS_Section (SectionCode, SectionName, [Rank], Remark, Used, CompanyID, DeptID)
            VALUES (p_SectionCode, p_SectionName, NULLIF(p_Rank, ''), p_Remark, IF(p_Used = '0', 0, 1),
                    NULLIF(p_CompanyID, ''), NULLIF(p_DeptID, ''));
        ELSE
            UPDATE tblLS_Section SET SectionCode = p_SectionCode, SectionName = p_SectionName, [Rank] = NULLIF(p_Rank, ''),
                Remark = p_Remark, Used = IF(p_Used = '0', 0, 1), CompanyID = NULLIF(p_CompanyID, ''),
                DeptID = NULLIF(p_DeptID, '')
            WHERE SectionID = p_SectionID;
        END IF;
    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblLS_Section WHERE SectionID = p_SectionID;
    END IF;
END //

-- The standard course catalogue.
CREATE OR REPLACE PROCEDURE spfrmLS_Course(p_Activity VARCHAR(50), p_CourseID VARCHAR(20), p_CourseName VARCHAR(200),
    p_CourseTypeID VARCHAR(20), p_ContentRemark VARCHAR(1000), p_Remark VARCHAR(500), p_Rank VARCHAR(20), p_Used VARCHAR(5))
BEGIN
    IF p_Activity = 'GetData' THEN
        SELECT c.CourseID, c.CourseName, c.CourseTypeID, t.CourseTypeName, c.ContentRemark, c.Remark, c.[Rank], c.Used
        FROM tblLS_Course c
        LEFT JOIN tblLS_CourseType t ON t.CourseTypeID = c.CourseTypeID
        WHERE (IFNULL(p_CourseName, '') = '' OR c.CourseName LIKE CONCAT('%', p_CourseName, '%'))
          AND (IFNULL(p_CourseTypeID, '') = '' OR c.CourseTypeID = p_CourseTypeID)
          AND (IFNULL(p_ContentRemark, '') = '' OR c.ContentRemark LIKE CONCAT('%', p_ContentRemark, '%'))
          AND (IFNULL(p_Rank, '') = '' OR c.[Rank] = p_Rank)
          AND (IFNULL(p_Used, '') IN ('', '-1') OR c.Used = p_Used)
        ORDER BY c.[Rank], c.CourseName;
    ELSEIF p_Activity = 'GetDataByID' THEN
        SELECT CourseID, CourseName, CourseTypeID, ContentRemark, Remark, [Rank], Used
        FROM tblLS_Course WHERE CourseID = p_CourseID;
    ELSEIF p_Activity = 'Save' THEN
        IF IFNULL(p_CourseID, '') = '' THEN
            INSERT INTO tblLS_Course (CourseName, CourseTypeID, ContentRemark, Remark, [Rank], Used)
            VALUES (p_CourseName, NULLIF(p_CourseTypeID, ''), p_ContentRemark, p_Remark, NULLIF(p_Rank, ''), IF(p_Used = '0', 0, 1));
        ELSE
            UPDATE tblLS_Course SET CourseName = p_CourseName, CourseTypeID = NULLIF(p_CourseTypeID, ''),
                ContentRemark = p_ContentRemark, Remark = p_Remark, [Rank] = NULLIF(p_Rank, ''), Used = IF(p_Used = '0', 0, 1)
            WHERE CourseID = p_CourseID;
        END IF;
    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblLS_TrainerCourse WHERE CourseID = p_CourseID;
        DELETE FROM tblLS_SkillCourse WHERE CourseID = p_CourseID;
        DELETE FROM tblLS_Course WHERE CourseID = p_CourseID;
    ELSEIF p_Activity = 'GetCourseByType' THEN
        -- The courses of a type for a training plan (CreatePlan); type -1 is "All".
        SELECT CourseID, CourseName FROM tblLS_Course
        WHERE p_CourseTypeID = '-1' OR CourseTypeID = p_CourseTypeID ORDER BY CourseName;
    END IF;
END //

-- Trainers and the courses they teach (@ListCourses: course ids joined by '@').
CREATE OR REPLACE PROCEDURE spfrmLS_Trainer(p_Activity VARCHAR(50), p_TrainerID VARCHAR(20), p_TrainerCode VARCHAR(50),
    p_TrainerName VARCHAR(200), p_Address VARCHAR(300), p_Telephone VARCHAR(50), p_Email VARCHAR(200), p_Rank VARCHAR(20),
    p_Used VARCHAR(5), p_ProviderID VARCHAR(20), p_FromSource VARCHAR(5), p_OtherName VARCHAR(200), p_ListCourses VARCHAR(4000))
BEGIN
    DECLARE v_ID INT;
    IF p_Activity IN ('GetData', 'GetDataExport') THEN
        DROP TEMPORARY TABLE IF EXISTS tmpTrainer;
        CREATE TEMPORARY TABLE tmpTrainer AS
            SELECT t.TrainerID, t.TrainerCode, t.TrainerName, t.Address, t.Telephone, t.Email, t.[Rank], t.Used,
                   t.ProviderID, t.FromSource, t.FromName, IF(t.FromSource = 1, p.ProviderName, t.FromName) AS FromSourceName
            FROM tblLS_Trainer t
            LEFT JOIN tblLS_Provider p ON p.ProviderID = t.ProviderID
            WHERE (IFNULL(p_TrainerCode, '') = '' OR t.TrainerCode LIKE CONCAT('%', p_TrainerCode, '%'))
              AND (IFNULL(p_TrainerName, '') = '' OR t.TrainerName LIKE CONCAT('%', p_TrainerName, '%'))
              AND (IFNULL(p_Address, '') = '' OR t.Address LIKE CONCAT('%', p_Address, '%'))
              AND (IFNULL(p_Telephone, '') = '' OR t.Telephone LIKE CONCAT('%', p_Telephone, '%'))
              AND (IFNULL(p_Email, '') = '' OR t.Email LIKE CONCAT('%', p_Email, '%'))
              AND (IFNULL(p_Rank, '') = '' OR t.[Rank] = p_Rank)
              AND (IFNULL(p_Used, '') IN ('', '-1') OR t.Used = p_Used)
              AND (IFNULL(p_ProviderID, '') = '' OR t.ProviderID = p_ProviderID)
              AND (IFNULL(p_OtherName, '') = '' OR t.FromName LIKE CONCAT('%', p_OtherName, '%'));
        IF p_Activity = 'GetData' THEN
            SELECT TrainerID, TrainerCode, TrainerName, FromSourceName, Address, Telephone, Email, [Rank], Used
            FROM tmpTrainer ORDER BY [Rank], TrainerName;
        ELSE
            -- LS_TrainerList.htm groups by the first two columns: source, then provider or other name.
            SELECT IF(x.FromSource = 1, 'External', 'Other') AS Source, IFNULL(x.FromSourceName, '') AS Provider,
                   x.TrainerCode, x.TrainerName, x.Address, x.Telephone, x.Email,
                   (SELECT GROUP_CONCAT(c.CourseName ORDER BY c.CourseName SEPARATOR ', ')
                    FROM tblLS_TrainerCourse tc JOIN tblLS_Course c ON c.CourseID = tc.CourseID
                    WHERE tc.TrainerID = x.TrainerID) AS Courses
            FROM tmpTrainer x ORDER BY x.FromSource, x.FromSourceName, x.[Rank], x.TrainerName;
        END IF;
        DROP TEMPORARY TABLE tmpTrainer;
    ELSEIF p_Activity = 'GetDataByID' THEN
        SELECT TrainerID, TrainerCode, TrainerName, Address, Telephone, Email, [Rank], Used, ProviderID, FromSource,
               FromName, FromName AS OtherName, '' AS ListCourses
        FROM tblLS_Trainer WHERE TrainerID = p_TrainerID;
    ELSEIF p_Activity = 'GetCoursesOfTrainer' THEN
        SELECT c.CourseID, c.CourseName
        FROM tblLS_TrainerCourse tc JOIN tblLS_Course c ON c.CourseID = tc.CourseID
        WHERE tc.TrainerID = p_TrainerID ORDER BY c.CourseName;
    ELSEIF p_Activity = 'Save' THEN
        IF IFNULL(p_TrainerID, '') = '' THEN
            INSERT INTO tblLS_Trainer (TrainerCode, TrainerName, Address, Telephone, Email, [Rank], Used, ProviderID,
                FromSource, FromName)
            VALUES (p_TrainerCode, p_TrainerName, p_Address, p_Telephone, p_Email, NULLIF(p_Rank, ''), IF(p_Used = '0', 0, 1),
                IF(p_FromSource = '2', NULL, NULLIF(p_ProviderID, '')), IFNULL(NULLIF(p_FromSource, ''), 1),
                IF(p_FromSource = '2', p_OtherName, NULL));
            SET v_ID = LAST_INSERT_ID();
        ELSE
            SET v_ID = p_TrainerID;
            UPDATE tblLS_Trainer SET TrainerCode = p_TrainerCode, TrainerName = p_TrainerName, Address = p_Address,
                Telephone = p_Telephone, Email = p_Email, [Rank] = NULLIF(p_Rank, ''), Used = IF(p_Used = '0', 0, 1),
                ProviderID = IF(p_FromSource = '2', NULL, NULLIF(p_ProviderID, '')),
                FromSource = IFNULL(NULLIF(p_FromSource, ''), 1), FromName = IF(p_FromSource = '2', p_OtherName, NULL)
            WHERE TrainerID = v_ID;
        END IF;
        DELETE FROM tblLS_TrainerCourse WHERE TrainerID = v_ID;
        INSERT INTO tblLS_TrainerCourse (TrainerID, CourseID)
            SELECT v_ID, CourseID FROM tblLS_Course
            WHERE FIND_IN_SET(CourseID, REPLACE(IFNULL(p_ListCourses, ''), '@', ',')) > 0;
    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblLS_TrainerCourse WHERE TrainerID = p_TrainerID;
        DELETE FROM tblLS_Trainer WHERE TrainerID = p_TrainerID;
    ELSEIF p_Activity = 'GetTrainerByInternal' THEN
        -- Internal trainers of a training plan or record are employees.
        SELECT EmployeeID, FullName FROM tblHR_Employee ORDER BY FullName;
    ELSEIF p_Activity = 'GetTrainerByFromSource' THEN
        -- Source 1: the trainers of provider @ProviderID; source 2: the trainers from another source.
        SELECT TrainerID, TrainerName, FromName FROM tblLS_Trainer
        WHERE FromSource = p_FromSource AND (p_FromSource <> '1' OR ProviderID = p_ProviderID) ORDER BY TrainerName;
    END IF;
END //

-- The skill tree (SkillAddEdit saves a node; Delete takes its sub-tree along), the links of a level-4 skill to
-- areas and courses (SkillAssign: every area/course with the skill's id, or -1 when not linked, in the 2nd column)
-- and the removal of its checklist template.
CREATE OR REPLACE PROCEDURE spfrmLS_Skill(p_Activity VARCHAR(50), p_SkillID VARCHAR(20), p_ParentID VARCHAR(20),
    p_Level VARCHAR(5), p_SkillName VARCHAR(300), p_Rank VARCHAR(20), p_AreaID VARCHAR(20), p_CourseID VARCHAR(20))
BEGIN
    IF p_Activity = 'GetDataByID' THEN
        SELECT s.SkillID, s.ParentID, s.SkillName, s.[Rank], s.[Level], s.Used, t.CheckListTitle
        FROM tblLS_Skill s LEFT JOIN tblLS_CheckListTemp t ON t.SkillID = s.SkillID
        WHERE s.SkillID = p_SkillID;
    ELSEIF p_Activity = 'Save' THEN
        IF IFNULL(p_SkillID, '') = '' THEN
            INSERT INTO tblLS_Skill (ParentID, SkillName, [Level], [Rank], Used)
            VALUES (IF(IFNULL(p_ParentID, '') IN ('', '-1', '0'), NULL, p_ParentID), p_SkillName,
                    IFNULL(NULLIF(p_Level, ''), 1), NULLIF(p_Rank, ''), 1);
        ELSE
            UPDATE tblLS_Skill SET SkillName = p_SkillName, [Rank] = NULLIF(p_Rank, '') WHERE SkillID = p_SkillID;
        END IF;
    ELSEIF p_Activity = 'Delete' THEN
        DROP TEMPORARY TABLE IF EXISTS tmpSkill;
        CREATE TEMPORARY TABLE tmpSkill AS
            WITH RECURSIVE t AS (SELECT SkillID FROM tblLS_Skill WHERE SkillID = p_SkillID
                                 UNION ALL SELECT s.SkillID FROM tblLS_Skill s JOIN t ON s.ParentID = t.SkillID)
            SELECT SkillID FROM t;
        DELETE FROM tblLS_CheckListTempCate WHERE CheckListTempID IN
            (SELECT CheckListTempID FROM tblLS_CheckListTemp WHERE SkillID IN (SELECT SkillID FROM tmpSkill));
        DELETE FROM tblLS_CheckListTemp WHERE SkillID IN (SELECT SkillID FROM tmpSkill);
        DELETE FROM tblLS_SkillArea WHERE SkillID IN (SELECT SkillID FROM tmpSkill);
        DELETE FROM tblLS_SkillCourse WHERE SkillID IN (SELECT SkillID FROM tmpSkill);
        DELETE FROM tblLS_Skill WHERE SkillID IN (SELECT SkillID FROM tmpSkill);
        DROP TEMPORARY TABLE tmpSkill;
    ELSEIF p_Activity = 'DeleteCheckList' THEN
        DELETE FROM tblLS_CheckListTempCate WHERE CheckListTempID IN
            (SELECT CheckListTempID FROM tblLS_CheckListTemp WHERE SkillID = p_SkillID);
        DELETE FROM tblLS_CheckListTemp WHERE SkillID = p_SkillID;
    ELSEIF p_Activity = 'GetAreaOfSkill' THEN
        SELECT a.AreaID, IFNULL(sa.SkillID, -1) AS SkillID, a.AreaCode, a.AreaName
        FROM tblLS_Area a LEFT JOIN tblLS_SkillArea sa ON sa.AreaID = a.AreaID AND sa.SkillID = p_SkillID
        ORDER BY a.[Rank], a.AreaName;
    ELSEIF p_Activity = 'GetCourseOfSkill' THEN
        SELECT c.CourseID, IFNULL(sc.SkillID, -1) AS SkillID, c.CourseName
        FROM tblLS_Course c LEFT JOIN tblLS_SkillCourse sc ON sc.CourseID = c.CourseID AND sc.SkillID = p_SkillID
        ORDER BY c.[Rank], c.CourseName;
    ELSEIF p_Activity = 'DeleteAllArea' THEN
        DELETE FROM tblLS_SkillArea WHERE SkillID = p_SkillID;
    ELSEIF p_Activity = 'InsSkillArea' THEN
        INSERT IGNORE INTO tblLS_SkillArea (SkillID, AreaID) VALUES (p_SkillID, p_AreaID);
    ELSEIF p_Activity = 'DeleteAllCourse' THEN
        DELETE FROM tblLS_SkillCourse WHERE SkillID = p_SkillID;
    ELSEIF p_Activity = 'InsSkillCourse' THEN
        INSERT IGNORE INTO tblLS_SkillCourse (SkillID, CourseID) VALUES (p_SkillID, p_CourseID);
    END IF;
END //

-- A skill's checklist template: title, date (dd/MM/yyyy), status and its categories per level
-- (@ListCate2..5: category ids joined by '@').
CREATE OR REPLACE PROCEDURE spfrmLS_CheckListTemp(p_Activity VARCHAR(50), p_SkillID VARCHAR(20), p_CheckListTempID VARCHAR(20),
    p_CheckListTitle VARCHAR(300), p_CheckListDate VARCHAR(30), p_Status VARCHAR(5), p_ListCate2 VARCHAR(4000),
    p_ListCate3 VARCHAR(4000), p_ListCate4 VARCHAR(4000), p_ListCate5 VARCHAR(4000))
BEGIN
    DECLARE v_ID INT;
    IF p_Activity = 'GetDataByID' THEN
        SELECT CheckListTempID, SkillID, CheckListTitle, DATE_FORMAT(CheckListDate, '%d/%m/%Y') AS CheckListDate, Status
        FROM tblLS_CheckListTemp WHERE SkillID = p_SkillID;
    ELSEIF p_Activity = 'GetCategoryForCheklist' THEN
        SELECT c.ChkLstCateID, c.ChkLstCateName, c.[Level]
        FROM tblLS_CheckListTemp t
        JOIN tblLS_CheckListTempCate tc ON tc.CheckListTempID = t.CheckListTempID
        JOIN tblLS_ChkLstCategory c ON c.ChkLstCateID = tc.ChkLstCateID
        WHERE t.SkillID = p_SkillID
        ORDER BY c.[Level], c.[Rank], c.ChkLstCateName;
    ELSEIF p_Activity = 'Save' THEN
        SET v_ID = IFNULL(NULLIF(p_CheckListTempID, ''), (SELECT MIN(CheckListTempID) FROM tblLS_CheckListTemp WHERE SkillID = p_SkillID));
        IF v_ID IS NULL THEN
            INSERT INTO tblLS_CheckListTemp (SkillID, CheckListTitle, CheckListDate, Status)
            VALUES (p_SkillID, p_CheckListTitle, STR_TO_DATE(p_CheckListDate, '%d/%m/%Y'), IF(p_Status = '0', 0, 1));
            SET v_ID = LAST_INSERT_ID();
        ELSE
            UPDATE tblLS_CheckListTemp SET CheckListTitle = p_CheckListTitle,
                CheckListDate = STR_TO_DATE(p_CheckListDate, '%d/%m/%Y'), Status = IF(p_Status = '0', 0, 1)
            WHERE CheckListTempID = v_ID;
        END IF;
        DELETE FROM tblLS_CheckListTempCate WHERE CheckListTempID = v_ID;
        INSERT INTO tblLS_CheckListTempCate (CheckListTempID, ChkLstCateID)
            SELECT v_ID, ChkLstCateID FROM tblLS_ChkLstCategory
            WHERE ([Level] = 2 AND FIND_IN_SET(ChkLstCateID, REPLACE(IFNULL(p_ListCate2, ''), '@', ',')) > 0)
               OR ([Level] = 3 AND FIND_IN_SET(ChkLstCateID, REPLACE(IFNULL(p_ListCate3, ''), '@', ',')) > 0)
               OR ([Level] = 4 AND FIND_IN_SET(ChkLstCateID, REPLACE(IFNULL(p_ListCate4, ''), '@', ',')) > 0)
               OR ([Level] = 5 AND FIND_IN_SET(ChkLstCateID, REPLACE(IFNULL(p_ListCate5, ''), '@', ',')) > 0);
    END IF;
END //

DELIMITER ;

