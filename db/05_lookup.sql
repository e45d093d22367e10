-- Lookup lists of the HR pages (main database): each <X>ID with Name (English) and NameVN, read by
-- clsAllCombo through sp_GetDataCombo for the ComboService drop-downs; the views vLS_* that pages read.

CREATE TABLE IF NOT EXISTS tblLS_Province (ProvinceID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_CultureLevel (CultureLevelID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_National (NationalID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_ProfessionalLevel (ProfessionalLevelID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_Religion (ReligionID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_RecruitType (RecruitTypeID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_Position (PositionID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_DecisionType (DecisionTypeID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_levelUnit (levelUnitID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_StatusChange (StatusChangeID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_ContractType (ContractTypeID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_Relative (RelativeID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_Occupation (OccupationID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_DisciplineForm (DisciplineFormID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_RewardForm (RewardFormID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_GoAbroadType (GoAbroadTypeID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_JobTitle (JobTitleID INT AUTO_INCREMENT PRIMARY KEY, JobTitleName VARCHAR(200), Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_JobLevel (JobLevelID INT AUTO_INCREMENT PRIMARY KEY, JobLevel VARCHAR(200), Name VARCHAR(200), NameVN VARCHAR(200));
-- Employment statuses (spfrmHR_Employee @EmployeeStatusID).
CREATE TABLE IF NOT EXISTS tblLS_Status (StatusID INT AUTO_INCREMENT PRIMARY KEY, StatusName VARCHAR(200), Name VARCHAR(200), NameVN VARCHAR(200));

CREATE OR REPLACE VIEW vLS_JobTitle AS SELECT JobTitleID, JobTitleName, Name, NameVN FROM tblLS_JobTitle;
CREATE OR REPLACE VIEW vLS_JobLevel AS SELECT JobLevelID, JobLevel AS JobLevelName, Name, NameVN FROM tblLS_JobLevel;
CREATE OR REPLACE VIEW vLS_Status AS SELECT StatusID, StatusName, Name, NameVN FROM tblLS_Status;
CREATE OR REPLACE VIEW vLS_Area AS SELECT AreaID, AreaCode, AreaName, SectionID, DeptID, CompanyID, [Rank], Used FROM tblLS_Area;

-- Employees with the names of their company, department, section, job title, level, position and status.
CREATE OR REPLACE VIEW vHR_Employee AS
SELECT e.*, c.CompanyName, d.DeptName, s.SectionName, j.JobTitleName, l.JobLevel AS JobLevelName,
       p.Name AS PositionName, t.StatusName
FROM tblHR_Employee e
LEFT JOIN tblLS_Company c ON c.CompanyID = e.CompanyID
LEFT JOIN tblLS_Dept d ON d.DeptID = e.DeptID
LEFT JOIN tblLS_Section s ON s.SectionID = e.SectionID
LEFT JOIN tblLS_JobTitle j ON j.JobTitleID = e.JobTitleID
LEFT JOIN tblLS_JobLevel l ON l.JobLevelID = e.JobLevelID
LEFT JOIN tblLS_Position p ON p.PositionID = e.PositionID
LEFT JOIN tblLS_Status t ON t.StatusID = e.EmployeeStatusID;

DELIMITER //

-- SELECT <Fields> FROM <TableName> WHERE 1=1 <Where> [ORDER BY <Sort>]; Where always starts with AND.
CREATE OR REPLACE PROCEDURE sp_GetDataCombo(p_TableName VARCHAR(4000), p_Fields VARCHAR(4000), p_Where VARCHAR(4000),
    p_Sort VARCHAR(500), p_Sql VARCHAR(4000))
BEGIN
    SET @sql_combo = CONCAT('SELECT ', IFNULL(NULLIF(TRIM(p_Fields), ''), '*'), ' FROM ', p_TableName, ' WHERE 1=1 ',
        IFNULL(p_Where, ''), IF(IFNULL(TRIM(p_Sort), '') = '', '', CONCAT(' ORDER BY ', p_Sort)));
    PREPARE st_combo FROM @sql_combo;
    EXECUTE st_combo;
    DEALLOCATE PREPARE st_combo;
END //

DELIMITER ;

INSERT IGNORE INTO tblLS_Province (ProvinceID, Name, NameVN) VALUES (1, 'Ha Noi', N'Hà Nội'), (2, 'Ho Chi Minh City', N'TP Hồ Chí Minh'), (3, 'Da Nang', N'Đà Nẵng');
INSERT IGNORE INTO tblLS_CultureLevel (CultureLevelID, Name, NameVN) VALUES (1, '12/12', '12/12'), (2, '9/12', '9/12');
INSERT IGNORE INTO tblLS_National (NationalID, Name, NameVN) VALUES (1, 'Vietnamese', N'Việt Nam'), (2, 'Other', N'Khác');
INSERT IGNORE INTO tblLS_ProfessionalLevel (ProfessionalLevelID, Name, NameVN) VALUES (1, 'University', N'Đại học'), (2, 'College', N'Cao đẳng');
INSERT IGNORE INTO tblLS_Religion (ReligionID, Name, NameVN) VALUES (1, 'None', N'Không'), (2, 'Buddhism', N'Phật giáo');
INSERT IGNORE INTO tblLS_RecruitType (RecruitTypeID, Name, NameVN) VALUES (1, 'Direct', N'Trực tiếp'), (2, 'Agency', N'Qua công ty');
INSERT IGNORE INTO tblLS_Position (PositionID, Name, NameVN) VALUES (1, 'Staff', N'Nhân viên'), (2, 'Manager', N'Trưởng phòng');
INSERT IGNORE INTO tblLS_DecisionType (DecisionTypeID, Name, NameVN) VALUES (1, 'Transfer', N'Điều chuyển'), (2, 'Appointment', N'Bổ nhiệm');
INSERT IGNORE INTO tblLS_levelUnit (levelUnitID, Name, NameVN) VALUES (1, 'Company', N'Công ty'), (2, 'Department', N'Phòng ban');
INSERT IGNORE INTO tblLS_StatusChange (StatusChangeID, Name, NameVN) VALUES (1, 'Transfer', N'Điều chuyển'), (2, 'Promotion', N'Thăng chức');
INSERT IGNORE INTO tblLS_ContractType (ContractTypeID, Name, NameVN) VALUES (1, 'Fixed term', N'Có thời hạn'), (2, 'Indefinite', N'Không thời hạn');
INSERT IGNORE INTO tblLS_Relative (RelativeID, Name, NameVN) VALUES (1, 'Father', N'Bố'), (2, 'Mother', N'Mẹ');
INSERT IGNORE INTO tblLS_Occupation (OccupationID, Name, NameVN) VALUES (1, 'Farmer', N'Nông dân'), (2, 'Teacher', N'Giáo viên');
INSERT IGNORE INTO tblLS_DisciplineForm (DisciplineFormID, Name, NameVN) VALUES (1, 'Warning', N'Cảnh cáo');
INSERT IGNORE INTO tblLS_RewardForm (RewardFormID, Name, NameVN) VALUES (1, 'Certificate of merit', N'Bằng khen');
INSERT IGNORE INTO tblLS_GoAbroadType (GoAbroadTypeID, Name, NameVN) VALUES (1, 'Business trip', N'Công tác');
INSERT IGNORE INTO tblLS_JobTitle (JobTitleID, JobTitleName, Name, NameVN) VALUES (1, 'Engineer', 'Engineer', N'Kỹ sư'), (2, 'Accountant', 'Accountant', N'Kế toán'), (3, 'Head of department', 'Head of department', N'Trưởng phòng');
INSERT IGNORE INTO tblLS_JobLevel (JobLevelID, JobLevel, Name, NameVN) VALUES (1, 'Junior', 'Junior', N'Sơ cấp'), (2, 'Senior', 'Senior', N'Cao cấp');
INSERT IGNORE INTO tblLS_Status (StatusID, StatusName, Name, NameVN) VALUES (1, 'Working', 'Working', N'Đang làm việc'), (2, 'Probation', 'Probation', N'Thử việc'), (3, 'Resigned', 'Resigned', N'Đã nghỉ việc');

-- Lists of the record tabs (contract, diploma, certificate, reward, abroad, task): same form.
CREATE TABLE IF NOT EXISTS tblLS_Business (BusinessID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_Curency (CurencyID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200), Note VARCHAR(500));
CREATE TABLE IF NOT EXISTS tblLS_level (levelID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_GraduatedPlace (GraduatedPlacelID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_Ranking (RankinglID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_ProfessionType (ProfessionTypeID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_Appellation (AppellationID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_FormType (FormTypeID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_FormDomain (FormDomainID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_FormField (FormFieldID INT AUTO_INCREMENT PRIMARY KEY, FormDomainID INT, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_FormStyle (FormStyleID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_TrainingLocation (TrainingLocationID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_TrainingPlace (TrainingPlaceID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(200), NameVN VARCHAR(200));

DELIMITER //

-- The fields of a form domain (the certificate tab's cascade).
CREATE OR REPLACE PROCEDURE spfrmLS_Field(p_Activity VARCHAR(50), p_FormDomainID INT)
BEGIN
    IF p_Activity = 'GetFieldByFormDomain' THEN
        SELECT FormFieldID AS ID, Name FROM tblLS_FormField WHERE FormDomainID = p_FormDomainID ORDER BY Name;
    END IF;
END //

DELIMITER ;

INSERT IGNORE INTO tblLS_Business (BusinessID, Name, NameVN) VALUES (1, 'Manufacturing', N'Sản xuất'), (2, 'Services', N'Dịch vụ');
INSERT IGNORE INTO tblLS_Curency (CurencyID, Name, NameVN) VALUES (1, 'VND', 'VND'), (2, 'USD', 'USD');
INSERT IGNORE INTO tblLS_level (levelID, Name, NameVN) VALUES (1, 'Bachelor', N'Cử nhân'), (2, 'Master', N'Thạc sĩ');
INSERT IGNORE INTO tblLS_GraduatedPlace (GraduatedPlacelID, Name, NameVN) VALUES (1, 'Ha Noi University of Technology', N'Đại học Bách khoa Hà Nội');
INSERT IGNORE INTO tblLS_Ranking (RankinglID, Name, NameVN) VALUES (1, 'Good', N'Khá'), (2, 'Excellent', N'Giỏi');
INSERT IGNORE INTO tblLS_ProfessionType (ProfessionTypeID, Name, NameVN) VALUES (1, 'Technical', N'Kỹ thuật'), (2, 'Office', N'Văn phòng');
INSERT IGNORE INTO tblLS_Appellation (AppellationID, Name, NameVN) VALUES (1, 'Excellent worker', N'Lao động xuất sắc');
INSERT IGNORE INTO tblLS_FormType (FormTypeID, Name, NameVN) VALUES (1, 'Full-time', N'Chính quy'), (2, 'In-service', N'Tại chức');
INSERT IGNORE INTO tblLS_FormDomain (FormDomainID, Name, NameVN) VALUES (1, 'Engineering', N'Kỹ thuật'), (2, 'Economics', N'Kinh tế');
INSERT IGNORE INTO tblLS_FormField (FormFieldID, FormDomainID, Name, NameVN) VALUES (1, 1, 'Mechanics', N'Cơ khí'), (2, 1, 'Electronics', N'Điện tử'), (3, 2, 'Accounting', N'Kế toán');
INSERT IGNORE INTO tblLS_FormStyle (FormStyleID, Name, NameVN) VALUES (1, 'Course', N'Khóa học'), (2, 'Seminar', N'Hội thảo');
INSERT IGNORE INTO tblLS_TrainingLocation (TrainingLocationID, Name, NameVN) VALUES (1, 'In the country', N'Trong nước'), (2, 'Abroad', N'Nước ngoài');
INSERT IGNORE INTO tblLS_TrainingPlace (TrainingPlaceID, Name, NameVN) VALUES (1, 'Head office', N'Trụ sở chính');
