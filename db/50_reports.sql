-- Reports (SOLRALOR): the procedures the report pages call. They read the training plans and results
-- (30_training_plan.sql), the provider evaluation (31_training_request.sql), the assessments and skill
-- profiles (40_assessment.sql, whose spfrmASS_Perfomance GetData lists rptEmpSkillprofile's rows) and the
-- master lists (20_masterlist.sql); the columns they read are declared here too, so that this file loads with
-- or without those. A date typed on a page comes as dd/MM/yyyy text; the user @UserID 0 (sa) sees every
-- employee, any other user those of tblSYS_UserDataPermission.

CREATE TABLE IF NOT EXISTS tblLS_TrainingStatus (StatusID INT PRIMARY KEY, StatusName VARCHAR(100), [Rank] INT);

CREATE TABLE IF NOT EXISTS tblTR_TrainingPlan (PlanID INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE tblTR_TrainingPlan ADD COLUMN IF NOT EXISTS [Year] INT, ADD COLUMN IF NOT EXISTS CompanyID INT,
    ADD COLUMN IF NOT EXISTS DeptID INT, ADD COLUMN IF NOT EXISTS CourseID INT, ADD COLUMN IF NOT EXISTS CourseDesc VARCHAR(500),
    ADD COLUMN IF NOT EXISTS FromDate DATE, ADD COLUMN IF NOT EXISTS ToDate DATE, ADD COLUMN IF NOT EXISTS Duration INT,
    ADD COLUMN IF NOT EXISTS ProviderID INT, ADD COLUMN IF NOT EXISTS StatusID INT NOT NULL DEFAULT 1;
CREATE TABLE IF NOT EXISTS tblTR_TrainingPlanBudget (PlanID INT NOT NULL, AccountCodeID INT NOT NULL, Cost DECIMAL(18,0));
CREATE TABLE IF NOT EXISTS tblTR_TrainingPlanEmp (PlanID INT NOT NULL, EmployeeID INT NOT NULL);
CREATE TABLE IF NOT EXISTS tblTR_TrainingPlanDept (PlanID INT NOT NULL, DeptID INT NOT NULL, Quantity INT);

CREATE TABLE IF NOT EXISTS tblTR_TrainingResult (ResultID INT AUTO_INCREMENT PRIMARY KEY, PlanID INT);
ALTER TABLE tblTR_TrainingResult ADD COLUMN IF NOT EXISTS CourseDesc VARCHAR(500), ADD COLUMN IF NOT EXISTS FromDate DATE,
    ADD COLUMN IF NOT EXISTS ToDate DATE, ADD COLUMN IF NOT EXISTS Duration INT, ADD COLUMN IF NOT EXISTS ProviderID INT;
CREATE TABLE IF NOT EXISTS tblTR_TrainingResultBudget (ResultID INT NOT NULL, AccountCodeID INT NOT NULL, ActualCost DECIMAL(18,0));
CREATE TABLE IF NOT EXISTS tblTR_TrainingResultEmp (ResultID INT NOT NULL, EmployeeID INT NOT NULL);
ALTER TABLE tblTR_TrainingResultEmp ADD COLUMN IF NOT EXISTS EndLearningContract DATE, ADD COLUMN IF NOT EXISTS Cost DECIMAL(18,0);
CREATE TABLE IF NOT EXISTS tblTR_TrainingResultDept (ResultID INT NOT NULL, DeptID INT NOT NULL, Quantity INT);

CREATE TABLE IF NOT EXISTS tblLS_ProEvalCategory (ProEvalCateID INT AUTO_INCREMENT PRIMARY KEY, ProEvalCateName VARCHAR(200),
    Weight INT NOT NULL DEFAULT 1);
CREATE TABLE IF NOT EXISTS tblLS_ProviderEval (ProviderID INT NOT NULL, ProEvalCateID INT NOT NULL, Mark INT, TotalMark INT,
    Observation VARCHAR(1000), PRIMARY KEY (ProviderID, ProEvalCateID));
INSERT IGNORE INTO tblLS_ProEvalCategory (ProEvalCateID, ProEvalCateName, Weight) VALUES
(1, 'Quality of trainers', 3), (2, 'Course content and materials', 2), (3, 'Price', 2), (4, 'Service and logistics', 1);

CREATE TABLE IF NOT EXISTS tblASS_Assessment (AssID INT AUTO_INCREMENT PRIMARY KEY, [Year] INT NOT NULL, [No] VARCHAR(50) NOT NULL);
ALTER TABLE tblASS_Assessment ADD COLUMN IF NOT EXISTS [Date] DATE;
CREATE TABLE IF NOT EXISTS tblASS_AssessEmp (AssID INT NOT NULL, EmployeeID INT NOT NULL, PRIMARY KEY (AssID, EmployeeID));
CREATE TABLE IF NOT EXISTS tblASS_EmpSkillProfile (AssID INT NOT NULL, EmployeeID INT NOT NULL, SkillID INT NOT NULL,
    PRIMARY KEY (AssID, EmployeeID, SkillID));
ALTER TABLE tblASS_EmpSkillProfile ADD COLUMN IF NOT EXISTS AreaID INT, ADD COLUMN IF NOT EXISTS Start INT,
    ADD COLUMN IF NOT EXISTS [Current] INT, ADD COLUMN IF NOT EXISTS Target INT;

DELIMITER //

-- dd/MM/yyyy text to a date; '' and NULL give NULL.
CREATE OR REPLACE FUNCTION fnRPT_Date(p_Value VARCHAR(30)) RETURNS DATE DETERMINISTIC
BEGIN
    IF p_Value IS NULL OR TRIM(p_Value) = '' THEN RETURN NULL; END IF;
    RETURN STR_TO_DATE(TRIM(p_Value), '%d/%m/%Y');
END //

-- Working days (Monday to Friday) from p_From to p_To.
CREATE OR REPLACE FUNCTION fnRPT_WorkDays(p_From DATE, p_To DATE) RETURNS INT DETERMINISTIC
BEGIN
    DECLARE v_Days INT DEFAULT 0;
    WHILE p_From <= p_To DO
        IF WEEKDAY(p_From) < 5 THEN SET v_Days = v_Days + 1; END IF;
        SET p_From = p_From + INTERVAL 1 DAY;
    END WHILE;
    RETURN v_Days;
END //

-- Whether the user may see the employee.
CREATE OR REPLACE FUNCTION fnRPT_CanSee(p_UserID VARCHAR(20), p_EmployeeID INT) RETURNS TINYINT DETERMINISTIC
BEGIN
    RETURN IFNULL(p_UserID, '') IN ('', '0')
        OR EXISTS (SELECT 1 FROM tblSYS_UserDataPermission WHERE UserID = p_UserID AND EmployeeID = p_EmployeeID);
END //

-- Participants of a course run: its employees and the head counts of its departments.
CREATE OR REPLACE FUNCTION fnRPT_ResultPart(p_ResultID INT) RETURNS INT DETERMINISTIC
BEGIN
    RETURN (SELECT COUNT(*) FROM tblTR_TrainingResultEmp WHERE ResultID = p_ResultID)
         + IFNULL((SELECT SUM(Quantity) FROM tblTR_TrainingResultDept WHERE ResultID = p_ResultID), 0);
END //

-- R8 Standard course list of a company (and course type).
CREATE OR REPLACE PROCEDURE spfrmRPT_CourseList_01(p_CompanyID VARCHAR(20), p_CourseTypeID VARCHAR(20))
BEGIN
    SELECT t.CourseTypeName, c.CourseName, c.ContentRemark, c.Remark
    FROM tblLS_Course c LEFT JOIN tblLS_CourseType t ON t.CourseTypeID = c.CourseTypeID
    WHERE (IFNULL(p_CompanyID, '') = '' OR c.CompanyID IS NULL OR c.CompanyID = p_CompanyID)
      AND (IFNULL(p_CourseTypeID, '') = '' OR c.CourseTypeID = p_CourseTypeID)
    ORDER BY t.CourseTypeName, c.[Rank], c.CourseName;
END //

-- R1 Monthly training: the course runs of the period by course type; GetSum gives the period's row and the
-- year-to-date row (1 January of the end date's year to the end date).
CREATE OR REPLACE PROCEDURE spfrmRPT_MonthlyTraining_02(p_Activity VARCHAR(50), p_FromDate VARCHAR(20), p_ToDate VARCHAR(20),
    p_CompanyID VARCHAR(20), p_UserID VARCHAR(20))
BEGIN
    DECLARE v_From DATE DEFAULT fnRPT_Date(p_FromDate);
    DECLARE v_To DATE DEFAULT fnRPT_Date(p_ToDate);
    DECLARE v_Year DATE DEFAULT MAKEDATE(YEAR(v_To), 1);
    DECLARE v_Emp INT;
    IF p_Activity = 'GetDetail' THEN
        SELECT t.CourseTypeName, c.CourseName, r.CourseDesc, r.FromDate, r.ToDate, p.ProviderName, r.Duration,
               fnRPT_ResultPart(r.ResultID) AS NoOfPart, r.Duration * fnRPT_ResultPart(r.ResultID) AS TrHr
        FROM tblTR_TrainingResult r JOIN tblTR_TrainingPlan pl ON pl.PlanID = r.PlanID
        LEFT JOIN tblLS_Course c ON c.CourseID = pl.CourseID LEFT JOIN tblLS_CourseType t ON t.CourseTypeID = c.CourseTypeID
        LEFT JOIN tblLS_Provider p ON p.ProviderID = IFNULL(r.ProviderID, pl.ProviderID)
        WHERE r.FromDate BETWEEN v_From AND v_To AND (IFNULL(p_CompanyID, '') = '' OR pl.CompanyID = p_CompanyID)
        ORDER BY t.CourseTypeName, r.FromDate, c.CourseName;
    ELSEIF p_Activity = 'GetSum' THEN
        SELECT COUNT(*) INTO v_Emp FROM tblHR_Employee WHERE IFNULL(p_CompanyID, '') = '' OR CompanyID = p_CompanyID;
        SELECT 1 AS Period, IFNULL(SUM(x.Duration * x.Part), 0) AS SumTrHr, IFNULL(SUM(x.Part), 0) AS SumNoOfPart,
               ROUND(IFNULL(SUM(x.Duration * x.Part), 0) / NULLIF(v_Emp, 0), 2) AS TrhrEmp,
               v_Emp * 8 * fnRPT_WorkDays(v_From, v_To) AS WorkHours, COUNT(x.ResultID) AS No1, v_Emp AS No2, 0 AS No3
        FROM (SELECT r.ResultID, r.Duration, fnRPT_ResultPart(r.ResultID) AS Part FROM tblTR_TrainingResult r
              JOIN tblTR_TrainingPlan pl ON pl.PlanID = r.PlanID
              WHERE r.FromDate BETWEEN v_From AND v_To AND (IFNULL(p_CompanyID, '') = '' OR pl.CompanyID = p_CompanyID)) x
        UNION ALL
        SELECT 2, IFNULL(SUM(x.Duration * x.Part), 0), IFNULL(SUM(x.Part), 0),
               ROUND(IFNULL(SUM(x.Duration * x.Part), 0) / NULLIF(v_Emp, 0), 2),
               v_Emp * 8 * fnRPT_WorkDays(v_Year, v_To), 0, v_Emp, COUNT(x.ResultID)
        FROM (SELECT r.ResultID, r.Duration, fnRPT_ResultPart(r.ResultID) AS Part FROM tblTR_TrainingResult r
              JOIN tblTR_TrainingPlan pl ON pl.PlanID = r.PlanID
              WHERE r.FromDate BETWEEN v_Year AND v_To AND (IFNULL(p_CompanyID, '') = '' OR pl.CompanyID = p_CompanyID)) x;
    END IF;
END //

-- R5 Monthly training plan: the plans of the period by department, with their planned participants and budget.
CREATE OR REPLACE PROCEDURE spfrmRPT_MonthlyTrainingPlan_03(p_FromDate VARCHAR(20), p_ToDate VARCHAR(20),
    p_CompanyID VARCHAR(20), p_UserID VARCHAR(20))
BEGIN
    SELECT IFNULL(d.DeptName, '') AS DeptName, c.CourseName, pl.CourseDesc, pl.FromDate, pl.ToDate, pl.Duration, p.ProviderName,
           (SELECT COUNT(*) FROM tblTR_TrainingPlanEmp WHERE PlanID = pl.PlanID)
           + IFNULL((SELECT SUM(Quantity) FROM tblTR_TrainingPlanDept WHERE PlanID = pl.PlanID), 0) AS NoOfPart,
           IFNULL((SELECT SUM(Cost) FROM tblTR_TrainingPlanBudget WHERE PlanID = pl.PlanID), 0) AS Cost, s.StatusName
    FROM tblTR_TrainingPlan pl LEFT JOIN tblLS_Dept d ON d.DeptID = pl.DeptID
    LEFT JOIN tblLS_Course c ON c.CourseID = pl.CourseID LEFT JOIN tblLS_Provider p ON p.ProviderID = pl.ProviderID
    LEFT JOIN tblLS_TrainingStatus s ON s.StatusID = pl.StatusID
    WHERE pl.FromDate BETWEEN fnRPT_Date(p_FromDate) AND fnRPT_Date(p_ToDate)
      AND (IFNULL(p_CompanyID, '') = '' OR pl.CompanyID = p_CompanyID)
    ORDER BY d.DeptName, pl.FromDate, c.CourseName;
END //

-- R2 Budget control: planned against actual cost of each account code of the company (and department) in the year.
CREATE OR REPLACE PROCEDURE spfrmRPT_Budgetcontrol_04(p_Activity VARCHAR(50), p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20),
    p_Year VARCHAR(10), p_UserID VARCHAR(20))
BEGIN
    IF p_Activity = 'GetData' THEN
        SELECT a.ACode AS AccountCode, IFNULL(d.DeptName, '') AS DeptName, a.BCode, a.TRCode, a.Description,
               IFNULL((SELECT SUM(b.Cost) FROM tblTR_TrainingPlanBudget b JOIN tblTR_TrainingPlan pl ON pl.PlanID = b.PlanID
                       WHERE b.AccountCodeID = a.AccountCodeID AND pl.[Year] = p_Year), 0) AS Planned,
               IFNULL((SELECT SUM(b.ActualCost) FROM tblTR_TrainingResultBudget b JOIN tblTR_TrainingResult r ON r.ResultID = b.ResultID
                       JOIN tblTR_TrainingPlan pl ON pl.PlanID = r.PlanID
                       WHERE b.AccountCodeID = a.AccountCodeID AND pl.[Year] = p_Year), 0) AS Actual
        FROM tblLS_AccountCode a LEFT JOIN tblLS_Dept d ON d.DeptID = a.DeptID
        WHERE a.CompanyID = p_CompanyID AND (IFNULL(p_DeptID, '') = '' OR a.DeptID = p_DeptID)
        ORDER BY d.DeptName, a.ACode;
    END IF;
END //

-- R4 End of learning contract: the trainees whose learning contract ends on or after the date.
CREATE OR REPLACE PROCEDURE spfrmRPT_TR_EffLearning_06(p_FromDate VARCHAR(20))
BEGIN
    SELECT e.EmployeeCode, e.FullName, e.DeptName, c.CourseName, r.FromDate, r.ToDate, re.EndLearningContract, re.Cost
    FROM tblTR_TrainingResultEmp re JOIN tblTR_TrainingResult r ON r.ResultID = re.ResultID
    JOIN vHR_Employee e ON e.EmployeeID = re.EmployeeID
    LEFT JOIN tblTR_TrainingPlan pl ON pl.PlanID = r.PlanID LEFT JOIN tblLS_Course c ON c.CourseID = pl.CourseID
    WHERE re.EndLearningContract >= fnRPT_Date(p_FromDate)
    ORDER BY re.EndLearningContract, e.EmployeeCode;
END //

-- R11 Training information: the employees (the range is handed back for the row's export), then one employee's courses.
CREATE OR REPLACE PROCEDURE spfrmRPT_TrainingInfo_07(p_Activity VARCHAR(50), p_FromDate VARCHAR(20), p_ToDate VARCHAR(20),
    p_EmployeeCode VARCHAR(50), p_EmployeeName VARCHAR(200), p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20), p_SectionID VARCHAR(20),
    p_AreaID VARCHAR(20), p_JobTitleID VARCHAR(20), p_JobLevelID VARCHAR(20), p_EmployeeStatusID VARCHAR(20), p_EmpID VARCHAR(20),
    p_UserID VARCHAR(20))
BEGIN
    IF p_Activity = 'GetData' THEN
        SELECT e.EmployeeID, p_FromDate AS FromDate, p_ToDate AS ToDate, DATE_FORMAT(e.JoinDate, '%d/%m/%Y') AS JoinDate,
               (SELECT COUNT(*) FROM tblTR_TrainingResultEmp re JOIN tblTR_TrainingResult r ON r.ResultID = re.ResultID
                WHERE re.EmployeeID = e.EmployeeID AND r.FromDate BETWEEN fnRPT_Date(p_FromDate) AND fnRPT_Date(p_ToDate)) AS Courses,
               e.EmployeeCode, e.FullName, e.CompanyName, e.DeptName, e.SectionName, e.JobTitleName
        FROM vHR_Employee e
        WHERE (IFNULL(p_EmployeeCode, '') = '' OR e.EmployeeCode LIKE CONCAT('%', p_EmployeeCode, '%'))
          AND (IFNULL(p_EmployeeName, '') = '' OR e.FullName LIKE CONCAT('%', p_EmployeeName, '%'))
          AND (IFNULL(p_CompanyID, '') = '' OR e.CompanyID = p_CompanyID)
          AND (IFNULL(p_DeptID, '') = '' OR e.DeptID = p_DeptID)
          AND (IFNULL(p_SectionID, '') = '' OR e.SectionID = p_SectionID)
          AND (IFNULL(p_AreaID, '') = '' OR EXISTS (SELECT 1 FROM tblHR_EmpArea a WHERE a.EmployeeID = e.EmployeeID AND a.AreaID = p_AreaID))
          AND (IFNULL(p_JobTitleID, '') = '' OR e.JobTitleID = p_JobTitleID)
          AND (IFNULL(p_JobLevelID, '') = '' OR e.JobLevelID = p_JobLevelID)
          AND (IFNULL(p_EmployeeStatusID, '') = '' OR e.EmployeeStatusID = p_EmployeeStatusID)
          AND fnRPT_CanSee(p_UserID, e.EmployeeID)
        ORDER BY e.EmployeeCode;
    ELSEIF p_Activity = 'GetEmpInfo' THEN
        SELECT c.CourseName, r.CourseDesc, r.FromDate, r.ToDate, p.ProviderName, r.Duration, IFNULL(re.Cost, 0) AS Cost
        FROM tblTR_TrainingResultEmp re JOIN tblTR_TrainingResult r ON r.ResultID = re.ResultID
        LEFT JOIN tblTR_TrainingPlan pl ON pl.PlanID = r.PlanID LEFT JOIN tblLS_Course c ON c.CourseID = pl.CourseID
        LEFT JOIN tblLS_Provider p ON p.ProviderID = IFNULL(r.ProviderID, pl.ProviderID)
        WHERE re.EmployeeID = p_EmpID AND r.FromDate BETWEEN fnRPT_Date(p_FromDate) AND fnRPT_Date(p_ToDate)
          AND fnRPT_CanSee(p_UserID, re.EmployeeID)
        ORDER BY r.FromDate;
    END IF;
END //

-- R10 Suppliers with their trainers, and the internal trainers (not from a provider) with their courses.
CREATE OR REPLACE PROCEDURE spfrmRPT_SupplierList_08()
BEGIN
    SELECT p.ProviderCode, p.ProviderName,
           (SELECT GROUP_CONCAT(t.TrainerName ORDER BY t.TrainerName SEPARATOR ', ') FROM tblLS_Trainer t
            WHERE t.ProviderID = p.ProviderID AND t.FromSource = 1) AS Trainers
    FROM tblLS_Provider p ORDER BY p.ProviderCode, p.ProviderName;
END //

CREATE OR REPLACE PROCEDURE spfrmRPT_InternalList()
BEGIN
    SELECT t.TrainerCode, t.TrainerName, t.FromName, t.Telephone, t.Email,
           (SELECT GROUP_CONCAT(c.CourseName ORDER BY c.CourseName SEPARATOR ', ') FROM tblLS_TrainerCourse tc
            JOIN tblLS_Course c ON c.CourseID = tc.CourseID WHERE tc.TrainerID = t.TrainerID) AS Courses
    FROM tblLS_Trainer t WHERE t.FromSource = 2 ORDER BY t.TrainerCode, t.TrainerName;
END //

-- R3 Course's name: the course runs (grid), then one run's participants.
CREATE OR REPLACE PROCEDURE spfrmRPT_CourseName_10(p_Activity VARCHAR(50), p_Year VARCHAR(10), p_FromDate VARCHAR(20),
    p_ToDate VARCHAR(20), p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20), p_CourseID VARCHAR(20), p_ResultID VARCHAR(20))
BEGIN
    IF p_Activity = 'GetData' THEN
        SELECT DATE_FORMAT(r.FromDate, '%d/%m/%Y') AS FromDate, DATE_FORMAT(r.ToDate, '%d/%m/%Y') AS ToDate, pl.PlanID,
               c.CourseName, r.ResultID, p.ProviderName, IFNULL(NULLIF(r.CourseDesc, ''), c.CourseName) AS Title,
               fnRPT_ResultPart(r.ResultID) AS NoOfPart
        FROM tblTR_TrainingResult r JOIN tblTR_TrainingPlan pl ON pl.PlanID = r.PlanID
        LEFT JOIN tblLS_Course c ON c.CourseID = pl.CourseID LEFT JOIN tblLS_Provider p ON p.ProviderID = IFNULL(r.ProviderID, pl.ProviderID)
        WHERE (IFNULL(p_Year, '') = '' OR pl.[Year] = p_Year)
          AND (IFNULL(p_FromDate, '') = '' OR r.FromDate >= fnRPT_Date(p_FromDate))
          AND (IFNULL(p_ToDate, '') = '' OR r.FromDate <= fnRPT_Date(p_ToDate))
          AND (IFNULL(p_CompanyID, '') = '' OR pl.CompanyID = p_CompanyID)
          AND (IFNULL(p_DeptID, '') = '' OR pl.DeptID = p_DeptID)
          AND (IFNULL(p_CourseID, '') = '' OR pl.CourseID = p_CourseID)
        ORDER BY r.FromDate, c.CourseName;
    ELSEIF p_Activity = 'GetCourse' THEN
        SELECT e.EmployeeCode, e.FullName, e.DeptName, r.Duration, IFNULL(re.Cost, 0) AS Cost
        FROM tblTR_TrainingResultEmp re JOIN tblTR_TrainingResult r ON r.ResultID = re.ResultID
        JOIN vHR_Employee e ON e.EmployeeID = re.EmployeeID
        WHERE re.ResultID = p_ResultID ORDER BY e.EmployeeCode;
    END IF;
END //

-- R12 One employee's skill profile in one assessment.
CREATE OR REPLACE PROCEDURE spfrmRPT_EmpSkillProfile_12(p_AssID VARCHAR(20), p_AreaID VARCHAR(20), p_EmployeeID VARCHAR(20),
    p_UserID VARCHAR(20))
BEGIN
    SELECT a.AreaName, s3.SkillName AS SkillC, s.SkillName, sp.Start, sp.[Current], sp.Target,
           sp.Target - sp.[Current] AS Gap
    FROM tblASS_EmpSkillProfile sp JOIN tblLS_Skill s ON s.SkillID = sp.SkillID
    LEFT JOIN tblLS_Skill s3 ON s3.SkillID = s.ParentID LEFT JOIN tblLS_Area a ON a.AreaID = sp.AreaID
    WHERE sp.AssID = p_AssID AND sp.EmployeeID = p_EmployeeID
      AND (IFNULL(p_AreaID, '') = '' OR sp.AreaID = p_AreaID) AND fnRPT_CanSee(p_UserID, sp.EmployeeID)
    ORDER BY a.AreaName, s3.SkillName, s.SkillName;
END //

-- R13 Skill profiles across employees of the assessments of a year (and number), by skills A–D (levels 1–4).
CREATE OR REPLACE PROCEDURE spfrmRPT_EmpSkillProfile_13(p_Year VARCHAR(10), p_No VARCHAR(50), p_SkillIDA VARCHAR(20),
    p_SkillIDB VARCHAR(20), p_SkillIDC VARCHAR(20), p_SkillIDD VARCHAR(20), p_EmployeeCode VARCHAR(50), p_FullName VARCHAR(200),
    p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20), p_SectionID VARCHAR(20), p_AreaID VARCHAR(20), p_UserID VARCHAR(20))
BEGIN
    SELECT e.EmployeeCode, e.FullName, e.DeptName, s3.SkillName AS SkillC, s4.SkillName, sp.Start, sp.[Current], sp.Target,
           sp.Target - sp.[Current] AS Gap
    FROM tblASS_EmpSkillProfile sp JOIN tblASS_Assessment ass ON ass.AssID = sp.AssID
    JOIN vHR_Employee e ON e.EmployeeID = sp.EmployeeID
    JOIN tblLS_Skill s4 ON s4.SkillID = sp.SkillID LEFT JOIN tblLS_Skill s3 ON s3.SkillID = s4.ParentID
    LEFT JOIN tblLS_Skill s2 ON s2.SkillID = s3.ParentID LEFT JOIN tblLS_Skill s1 ON s1.SkillID = s2.ParentID
    WHERE (IFNULL(p_Year, '') = '' OR ass.[Year] = p_Year)
      AND (IFNULL(p_No, '') = '' OR ass.[No] = p_No)
      AND (IFNULL(p_SkillIDA, '') = '' OR s1.SkillID = p_SkillIDA)
      AND (IFNULL(p_SkillIDB, '') = '' OR s2.SkillID = p_SkillIDB)
      AND (IFNULL(p_SkillIDC, '') = '' OR s3.SkillID = p_SkillIDC)
      AND (IFNULL(p_SkillIDD, '') = '' OR s4.SkillID = p_SkillIDD)
      AND (IFNULL(p_EmployeeCode, '') = '' OR e.EmployeeCode LIKE CONCAT('%', p_EmployeeCode, '%'))
      AND (IFNULL(p_FullName, '') = '' OR e.FullName LIKE CONCAT('%', p_FullName, '%'))
      AND (IFNULL(p_CompanyID, '') = '' OR e.CompanyID = p_CompanyID)
      AND (IFNULL(p_DeptID, '') = '' OR e.DeptID = p_DeptID)
      AND (IFNULL(p_SectionID, '') = '' OR e.SectionID = p_SectionID)
      AND (IFNULL(p_AreaID, '') = '' OR sp.AreaID = p_AreaID)
      AND fnRPT_CanSee(p_UserID, e.EmployeeID)
    ORDER BY e.EmployeeCode, s3.SkillName, s4.SkillName;
END //

-- R7 Coverage: the employees with their courses and hours of the year; Sum: how many of the company's
-- employees were trained that year, out of how many, in per cent.
CREATE OR REPLACE PROCEDURE spfrmRPT_Coverage(p_Activity VARCHAR(50), p_Year VARCHAR(10), p_EmployeeCode VARCHAR(50),
    p_EmployeeName VARCHAR(200), p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20), p_SectionID VARCHAR(20), p_AreaID VARCHAR(20),
    p_JobTitleID VARCHAR(20), p_JobLevelID VARCHAR(20), p_EmployeeStatusID VARCHAR(20), p_UserID VARCHAR(20))
BEGIN
    DECLARE v_Trained INT;
    DECLARE v_Emp INT;
    IF p_Activity = 'GetData' THEN
        SELECT e.EmployeeCode, e.FullName, e.DeptName, e.SectionName, e.JobTitleName,
               COUNT(r.ResultID) AS Courses, IFNULL(SUM(r.Duration), 0) AS Hours
        FROM vHR_Employee e
        LEFT JOIN tblTR_TrainingResultEmp re ON re.EmployeeID = e.EmployeeID
        LEFT JOIN tblTR_TrainingResult r ON r.ResultID = re.ResultID AND YEAR(r.FromDate) = p_Year
        WHERE (IFNULL(p_EmployeeCode, '') = '' OR e.EmployeeCode LIKE CONCAT('%', p_EmployeeCode, '%'))
          AND (IFNULL(p_EmployeeName, '') = '' OR e.FullName LIKE CONCAT('%', p_EmployeeName, '%'))
          AND (IFNULL(p_CompanyID, '') = '' OR e.CompanyID = p_CompanyID)
          AND (IFNULL(p_DeptID, '') = '' OR e.DeptID = p_DeptID)
          AND (IFNULL(p_SectionID, '') = '' OR e.SectionID = p_SectionID)
          AND (IFNULL(p_AreaID, '') = '' OR EXISTS (SELECT 1 FROM tblHR_EmpArea a WHERE a.EmployeeID = e.EmployeeID AND a.AreaID = p_AreaID))
          AND (IFNULL(p_JobTitleID, '') = '' OR e.JobTitleID = p_JobTitleID)
          AND (IFNULL(p_JobLevelID, '') = '' OR e.JobLevelID = p_JobLevelID)
          AND (IFNULL(p_EmployeeStatusID, '') = '' OR e.EmployeeStatusID = p_EmployeeStatusID)
          AND fnRPT_CanSee(p_UserID, e.EmployeeID)
        GROUP BY e.EmployeeID, e.EmployeeCode, e.FullName, e.DeptName, e.SectionName, e.JobTitleName
        ORDER BY e.EmployeeCode;
    ELSEIF p_Activity = 'Sum' THEN
        SELECT COUNT(*), SUM(EXISTS (SELECT 1 FROM tblTR_TrainingResultEmp re JOIN tblTR_TrainingResult r ON r.ResultID = re.ResultID
                                     WHERE re.EmployeeID = e.EmployeeID AND YEAR(r.FromDate) = p_Year))
        INTO v_Emp, v_Trained
        FROM tblHR_Employee e
        WHERE (IFNULL(p_CompanyID, '') = '' OR e.CompanyID = p_CompanyID) AND fnRPT_CanSee(p_UserID, e.EmployeeID);
        SELECT IFNULL(v_Trained, 0) AS [Sum], v_Emp AS TotalEmp,
               IFNULL(ROUND(100 * v_Trained / NULLIF(v_Emp, 0), 2), 0) AS Coverage;
    END IF;
END //

-- R9 Yearly summary: the trained employees of the company by department with their hours of the year (YTD);
-- Sum: head count, their working hours of the year and the course runs carried out.
CREATE OR REPLACE PROCEDURE spfrmRPT_SumaryReport(p_Activity VARCHAR(50), p_Year VARCHAR(10), p_CompanyID VARCHAR(20),
    p_UserID VARCHAR(20))
BEGIN
    DECLARE v_Emp INT;
    IF p_Activity = 'GetData' THEN
        SELECT IFNULL(e.DeptName, '') AS DeptName, e.EmployeeCode, e.FullName, COUNT(*) AS Courses, SUM(r.Duration) AS YTD
        FROM tblTR_TrainingResultEmp re JOIN tblTR_TrainingResult r ON r.ResultID = re.ResultID
        JOIN vHR_Employee e ON e.EmployeeID = re.EmployeeID
        WHERE YEAR(r.FromDate) = p_Year AND (IFNULL(p_CompanyID, '') = '' OR e.CompanyID = p_CompanyID)
        GROUP BY e.DeptName, e.EmployeeID, e.EmployeeCode, e.FullName
        ORDER BY e.DeptName, e.EmployeeCode;
    ELSEIF p_Activity = 'Sum' THEN
        SELECT COUNT(*) INTO v_Emp FROM tblHR_Employee e
        WHERE (IFNULL(p_CompanyID, '') = '' OR e.CompanyID = p_CompanyID) AND fnRPT_CanSee(p_UserID, e.EmployeeID);
        SELECT v_Emp AS TotalEmp, v_Emp * 8 * fnRPT_WorkDays(MAKEDATE(p_Year, 1), MAKEDATE(p_Year + 1, 1) - INTERVAL 1 DAY) AS WorkHours,
               (SELECT COUNT(*) FROM tblTR_TrainingResult r JOIN tblTR_TrainingPlan pl ON pl.PlanID = r.PlanID
                WHERE YEAR(r.FromDate) = p_Year AND (IFNULL(p_CompanyID, '') = '' OR pl.CompanyID = p_CompanyID)) AS Carried;
    END IF;
END //

-- R6 The providers to compare and one provider's evaluation: spfrmLS_Provider's one copy is in 31_training_request.sql.

DELIMITER ;
