-- Training plans, results and evaluations (main database): plans with their budget, employees and departments,
-- the recorded results, the learning / business-impact / reaction evaluations, and the overall-training-
-- effectiveness (OTE) rounds with their questionnaire. Dates travel as dd/MM/yyyy text both ways.
-- Master lists read here (companies, departments, employees, courses, providers, trainers, account codes, loss
-- categories) belong to other files: they are declared IF NOT EXISTS with the columns used here.

CREATE TABLE IF NOT EXISTS tblLS_Company (CompanyID INT AUTO_INCREMENT PRIMARY KEY, CompanyName VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_Dept (DeptID INT AUTO_INCREMENT PRIMARY KEY, DeptName VARCHAR(200), CompanyID INT);
CREATE TABLE IF NOT EXISTS tblLS_CourseType (CourseTypeID INT AUTO_INCREMENT PRIMARY KEY, CourseTypeName VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_Course (CourseID INT AUTO_INCREMENT PRIMARY KEY, CourseName VARCHAR(200), CourseTypeID INT, CompanyID INT);
CREATE TABLE IF NOT EXISTS tblLS_Provider (ProviderID INT AUTO_INCREMENT PRIMARY KEY, ProviderCode VARCHAR(50), ProviderName VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_Trainer (TrainerID INT AUTO_INCREMENT PRIMARY KEY, TrainerCode VARCHAR(50), TrainerName VARCHAR(200),
    ProviderID INT, FromSource INT, FromName VARCHAR(200), EmployeeID INT);
CREATE TABLE IF NOT EXISTS tblLS_AccountCode (AccountCodeID INT AUTO_INCREMENT PRIMARY KEY, ACode VARCHAR(50), BCode VARCHAR(50),
    TRCode VARCHAR(50), Description VARCHAR(300), IsCourseFee TINYINT(1) NOT NULL DEFAULT 0, Used TINYINT(1) NOT NULL DEFAULT 1,
    CompanyID INT, DeptID INT);
CREATE TABLE IF NOT EXISTS tblLS_LossCategory (LossCategoryID INT AUTO_INCREMENT PRIMARY KEY, LossCategoryName VARCHAR(200));
CREATE VIEW IF NOT EXISTS vLS_CourseType AS SELECT CourseTypeID, CourseTypeName FROM tblLS_CourseType;
CREATE VIEW IF NOT EXISTS vLS_Course AS SELECT CourseID, CourseName, CourseTypeID, CompanyID FROM tblLS_Course;
CREATE VIEW IF NOT EXISTS vLS_AccountCode AS
SELECT AccountCodeID, ACode AS AccountCode, CONCAT(ACode, ' - ', IFNULL(Description, '')) AS AccountCodeDesc, Description, CompanyID, DeptID
FROM tblLS_AccountCode;

-- Training statuses (cascading list of TrainingRecord and PlanManagement) and their reasons.
CREATE TABLE IF NOT EXISTS tblLS_TrainingStatus (StatusID INT PRIMARY KEY, StatusName VARCHAR(100), [Rank] INT);
CREATE TABLE IF NOT EXISTS tblLS_TrainingStatusReason (ReasonID INT AUTO_INCREMENT PRIMARY KEY, ReasonName VARCHAR(200), TrainingStatusID INT);
INSERT IGNORE INTO tblLS_TrainingStatus (StatusID, StatusName, [Rank]) VALUES
(1, 'Plan', 1), (2, 'Changed', 2), (3, 'Cancel', 3), (4, 'Finish', 5), (5, 'Running', 4);
INSERT IGNORE INTO tblLS_TrainingStatusReason (ReasonID, ReasonName, TrainingStatusID) VALUES
(1, 'New date', 2), (2, 'New trainer', 2), (3, 'Not enough trainees', 3), (4, 'Budget cut', 3), (5, 'As planned', 4), (6, 'As planned', 5);
INSERT IGNORE INTO tblLS_LossCategory (LossCategoryID, LossCategoryName) VALUES (1, 'Quality'), (2, 'Safety'), (3, 'Productivity');

-- Plans: one row each, with its budget lines, its employees or its departments with a head count.
CREATE TABLE IF NOT EXISTS tblTR_TrainingPlan (
    PlanID INT AUTO_INCREMENT PRIMARY KEY,
    Year INT,
    CompanyID INT,
    DeptID INT,
    CourseID INT,
    CourseDesc VARCHAR(500),
    FromDate DATE,
    ToDate DATE,
    Duration INT,
    Method VARCHAR(20),
    ProviderID INT,
    TeacherID INT,
    TrainLocation VARCHAR(50),
    IsAddition TINYINT(1) NOT NULL DEFAULT 0,
    IsOther TINYINT(1) NOT NULL DEFAULT 0,
    LearningEval TINYINT(1) NOT NULL DEFAULT 0,
    BusImpEval TINYINT(1) NOT NULL DEFAULT 0,
    ReactionEval TINYINT(1) NOT NULL DEFAULT 0,
    IsNoOfPart TINYINT(1) NOT NULL DEFAULT 0,
    LossCategoryID INT,
    StatusID INT NOT NULL DEFAULT 1,
    ReasonID INT
);
CREATE TABLE IF NOT EXISTS tblTR_TrainingPlanBudget (PlanID INT NOT NULL, AccountCodeID INT NOT NULL, Cost DECIMAL(18,0));
CREATE TABLE IF NOT EXISTS tblTR_TrainingPlanEmp (PlanID INT NOT NULL, EmployeeID INT NOT NULL);
CREATE TABLE IF NOT EXISTS tblTR_TrainingPlanDept (PlanID INT NOT NULL, DeptID INT NOT NULL, Quantity INT);

-- Results: what took place (status Running or Finish), per employee or per department, with actual costs.
CREATE TABLE IF NOT EXISTS tblTR_TrainingResult (
    ResultID INT AUTO_INCREMENT PRIMARY KEY,
    PlanID INT,
    CourseDesc VARCHAR(500),
    FromDate DATE,
    ToDate DATE,
    Duration INT,
    Method VARCHAR(20),
    ProviderID INT,
    TeacherID INT,
    IsNoOfPart TINYINT(1) NOT NULL DEFAULT 0,
    CertName VARCHAR(300),
    CertEffDate DATE,
    CertExpDate DATE,
    ReactionEval VARCHAR(300),
    StatusID INT,
    ReasonID INT
);
CREATE TABLE IF NOT EXISTS tblTR_TrainingResultBudget (ResultID INT NOT NULL, AccountCodeID INT NOT NULL, ActualCost DECIMAL(18,0));
CREATE TABLE IF NOT EXISTS tblTR_TrainingResultEmp (ResultID INT NOT NULL, EmployeeID INT NOT NULL,
    ResultFail TINYINT(1) NOT NULL DEFAULT 0, EndLearningContract DATE, Cost DECIMAL(18,0), Notes VARCHAR(1000), LineManager INT);
CREATE TABLE IF NOT EXISTS tblTR_TrainingResultDept (ResultID INT NOT NULL, DeptID INT NOT NULL, Quantity INT);

-- Evaluations.
CREATE TABLE IF NOT EXISTS tblTR_LnEvalCategory (LnEvalCateID INT PRIMARY KEY, LnEvalCateName VARCHAR(500), GroupName VARCHAR(200), CateNo INT);
CREATE TABLE IF NOT EXISTS tblTR_LearningEvaluation (LnEval_ID INT AUTO_INCREMENT PRIMARY KEY, ResultID INT, EmployeeID INT, CreateDate DATETIME);
CREATE TABLE IF NOT EXISTS tblTR_LearningEvaluationDetail (LnEval_ID INT NOT NULL, LnEvalCateID INT NOT NULL, Value TEXT);
CREATE TABLE IF NOT EXISTS tblTR_BusinessImpactEvaluation (BusImpEval_ID INT AUTO_INCREMENT PRIMARY KEY, ResultID INT, EmployeeID INT,
    Value1 TINYINT(1) NOT NULL DEFAULT 0, Value2 VARCHAR(50), Value3 VARCHAR(2000), Value4 VARCHAR(2000), LineMgrEmpID INT, CreateDate DATETIME);
CREATE TABLE IF NOT EXISTS tblTR_ReactionEval (ReactionEval_ID INT AUTO_INCREMENT PRIMARY KEY, ResultID INT, EmployeeID INT, FileName VARCHAR(300));

INSERT IGNORE INTO tblTR_LnEvalCategory (LnEvalCateID, LnEvalCateName, GroupName, CateNo) VALUES
(1, 'What did you learn that you did not know before?', 'Knowledge', 1),
(2, 'Which parts of the course were most useful?', 'Knowledge', 1),
(3, 'How will you apply what you learned in your job?', 'Application', 2),
(4, 'What support do you need to apply it?', 'Application', 2);

-- Overall training effectiveness: rounds, the line managers asked to answer, the questions and the answers.
CREATE TABLE IF NOT EXISTS tblTR_OverTrainEff (OverTrainEff_ID INT AUTO_INCREMENT PRIMARY KEY, Year INT, No INT, Date DATE,
    Description VARCHAR(500), UserID INT);
CREATE TABLE IF NOT EXISTS tblTR_OverTrainEffLM (OverTrainEff_ID INT NOT NULL, EmployeeID INT NOT NULL);
CREATE TABLE IF NOT EXISTS tblTR_OverTrainEffCategory (OverTrainEffCateID INT PRIMARY KEY, STT INT, CateName VARCHAR(500),
    A_Weight INT, B_Weight INT, C_Weight INT, A_Desc VARCHAR(1000), B_Desc VARCHAR(1000), C_Desc VARCHAR(1000));
CREATE TABLE IF NOT EXISTS tblTR_OverTrainEffDetail (OverTrainEff_ID INT NOT NULL, EmployeeID INT NOT NULL, OverTrainEffCateID INT NOT NULL,
    A_Value TINYINT(1) NOT NULL DEFAULT 0, B_Value TINYINT(1) NOT NULL DEFAULT 0, C_Value TINYINT(1) NOT NULL DEFAULT 0,
    A_Suggestion VARCHAR(1000), B_Suggestion VARCHAR(1000), C_Suggestion VARCHAR(1000));

INSERT IGNORE INTO tblTR_OverTrainEffCategory (OverTrainEffCateID, STT, CateName, A_Weight, B_Weight, C_Weight, A_Desc, B_Desc, C_Desc) VALUES
(1, 1, 'Training needs are identified', 1, 3, 5, 'Not identified', 'Identified for some staff', 'Identified for all staff'),
(2, 2, 'Trained staff apply what they learned', 1, 3, 5, 'Rarely', 'Sometimes', 'Always'),
(3, 3, 'Training improves the results of the team', 1, 3, 5, 'No change', 'Some improvement', 'Clear improvement');

DELIMITER //

-- dd/MM/yyyy text (or an ISO date) to a date; '' and NULL give NULL.
CREATE OR REPLACE FUNCTION fnTR_Date(p_Value VARCHAR(30)) RETURNS DATE DETERMINISTIC
BEGIN
    IF p_Value IS NULL OR TRIM(p_Value) = '' THEN RETURN NULL; END IF;
    IF p_Value LIKE '%/%' THEN RETURN STR_TO_DATE(TRIM(p_Value), '%d/%m/%Y'); END IF;
    RETURN CAST(p_Value AS DATE);
END //

-- Item p_No (1-based) of an '@'-joined list.
CREATE OR REPLACE FUNCTION fnTR_Item(p_List TEXT, p_No INT) RETURNS VARCHAR(2000) DETERMINISTIC
BEGIN
    RETURN SUBSTRING_INDEX(SUBSTRING_INDEX(p_List, '@', p_No), '@', -1);
END //

-- Number of items of an '@'-joined list ('' and NULL have none).
CREATE OR REPLACE FUNCTION fnTR_Count(p_List TEXT) RETURNS INT DETERMINISTIC
BEGIN
    IF p_List IS NULL OR p_List = '' THEN RETURN 0; END IF;
    RETURN LENGTH(p_List) - LENGTH(REPLACE(p_List, '@', '')) + 1;
END //

-- Training plans (PlanManagement, CreatePlan, TrainingRecord).
CREATE OR REPLACE PROCEDURE spfrmTR_TrainingPlan(p_Activity VARCHAR(50), INOUT p_PlanID INT, p_FromDate VARCHAR(30), p_ToDate VARCHAR(30),
    p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20), p_CourseID VARCHAR(20), p_CourseDesc VARCHAR(500), p_StatusID VARCHAR(20),
    p_ReasonID VARCHAR(20), p_UserID VARCHAR(20), p_LossCategoryID VARCHAR(20), p_Year VARCHAR(10), p_Duration VARCHAR(20),
    p_IsAddition VARCHAR(5), p_IsOther VARCHAR(5), p_Method VARCHAR(20), p_LearningEval VARCHAR(5), p_BusImpEval VARCHAR(5),
    p_ReactionEval VARCHAR(5), p_ProviderID VARCHAR(20), p_TeacherID VARCHAR(20), p_TrainLocation VARCHAR(50), p_IsNoOfPart VARCHAR(5),
    p_ListAccountCode TEXT, p_ListPlanCost TEXT, p_ListEmp TEXT, p_ListDept TEXT, p_ListDeptQuantity TEXT)
BEGIN
    DECLARE i INT DEFAULT 1;
    IF p_Activity = 'GetData' THEN
        SELECT p.PlanID, p.Year, c.CompanyName, d.DeptName, co.CourseName, p.CourseDesc,
               DATE_FORMAT(p.FromDate, '%d/%m/%Y') AS FromDate, DATE_FORMAT(p.ToDate, '%d/%m/%Y') AS ToDate,
               s.StatusName, r.ReasonName, CAST(IFNULL((SELECT MAX(ResultID) FROM tblTR_TrainingResult t WHERE t.PlanID = p.PlanID), '') AS CHAR) AS ResultID,
               l.LossCategoryName
        FROM tblTR_TrainingPlan p
        LEFT JOIN tblLS_Company c ON c.CompanyID = p.CompanyID
        LEFT JOIN tblLS_Dept d ON d.DeptID = p.DeptID
        LEFT JOIN tblLS_Course co ON co.CourseID = p.CourseID
        LEFT JOIN tblLS_TrainingStatus s ON s.StatusID = p.StatusID
        LEFT JOIN tblLS_TrainingStatusReason r ON r.ReasonID = p.ReasonID
        LEFT JOIN tblLS_LossCategory l ON l.LossCategoryID = p.LossCategoryID
        WHERE (fnTR_Date(p_FromDate) IS NULL OR p.ToDate >= fnTR_Date(p_FromDate))
          AND (fnTR_Date(p_ToDate) IS NULL OR p.FromDate <= fnTR_Date(p_ToDate))
          AND (IFNULL(p_CompanyID, '') = '' OR p.CompanyID = p_CompanyID)
          AND (IFNULL(p_DeptID, '') = '' OR p.DeptID = p_DeptID)
          AND (IFNULL(p_CourseID, '') = '' OR p.CourseID = p_CourseID)
          AND (IFNULL(p_CourseDesc, '') = '' OR p.CourseDesc LIKE CONCAT('%', p_CourseDesc, '%'))
          AND (IFNULL(p_StatusID, '') = '' OR p.StatusID = p_StatusID)
          AND (IFNULL(p_ReasonID, '') = '' OR p.ReasonID = p_ReasonID)
          AND (IFNULL(p_LossCategoryID, '') = '' OR p.LossCategoryID = p_LossCategoryID)
        ORDER BY p.FromDate DESC, p.PlanID DESC;
    ELSEIF p_Activity = 'GetDataByID' THEN
        SELECT p.PlanID, p.CompanyID, p.DeptID, co.CourseTypeID, p.CourseID, p.IsAddition, p.IsOther, p.LearningEval, p.BusImpEval,
               p.ReactionEval, p.ReactionEval AS IsReactionEval, p.IsNoOfPart, p.CourseDesc, p.Year,
               DATE_FORMAT(p.FromDate, '%d/%m/%Y') AS FromDate, DATE_FORMAT(p.ToDate, '%d/%m/%Y') AS ToDate, p.Duration, p.Method,
               p.ProviderID, p.TeacherID, p.TrainLocation, p.LossCategoryID, c.CompanyName, d.DeptName, co.CourseName, ct.CourseTypeName,
               p.StatusID, p.ReasonID, s.StatusName, r.ReasonName
        FROM tblTR_TrainingPlan p
        LEFT JOIN tblLS_Company c ON c.CompanyID = p.CompanyID
        LEFT JOIN tblLS_Dept d ON d.DeptID = p.DeptID
        LEFT JOIN tblLS_Course co ON co.CourseID = p.CourseID
        LEFT JOIN tblLS_CourseType ct ON ct.CourseTypeID = co.CourseTypeID
        LEFT JOIN tblLS_TrainingStatus s ON s.StatusID = p.StatusID
        LEFT JOIN tblLS_TrainingStatusReason r ON r.ReasonID = p.ReasonID
        WHERE p.PlanID = p_PlanID;
    ELSEIF p_Activity = 'CheckPlan' THEN
        SELECT PlanID FROM tblTR_TrainingPlan
        WHERE CourseID = p_CourseID AND FromDate = fnTR_Date(p_FromDate) AND ToDate = fnTR_Date(p_ToDate);
    ELSEIF p_Activity = 'GetBudgetByPlanID' THEN
        SELECT b.AccountCodeID, a.AccountCode, a.Description, b.Cost, CAST(0 AS DECIMAL(18,0)) AS NewCost,
               CAST(0 AS DECIMAL(18,0)) AS ActualCost
        FROM tblTR_TrainingPlanBudget b LEFT JOIN vLS_AccountCode a ON a.AccountCodeID = b.AccountCodeID
        WHERE b.PlanID = p_PlanID ORDER BY a.AccountCode;
    ELSEIF p_Activity IN ('GetEmpByPlanID', 'GetGridEmp') THEN
        SELECT e.EmployeeID, e.EmployeeCode, e.FullName, e.JobTitleName, e.DeptName, CAST('' AS CHAR(5)) AS ResultFail,
               CAST('' AS CHAR(10)) AS EndLearningContract, CAST('' AS CHAR(1000)) AS Notes, CAST('' AS CHAR(200)) AS LineManagerName,
               CAST('' AS CHAR(20)) AS LineManager
        FROM tblTR_TrainingPlanEmp pe JOIN vHR_Employee e ON e.EmployeeID = pe.EmployeeID
        WHERE pe.PlanID = p_PlanID AND p_Activity = 'GetEmpByPlanID' ORDER BY e.EmployeeCode;
    ELSEIF p_Activity = 'GetDeptByPlanID' THEN
        SELECT pd.DeptID, d.DeptName, pd.Quantity FROM tblTR_TrainingPlanDept pd LEFT JOIN tblLS_Dept d ON d.DeptID = pd.DeptID
        WHERE pd.PlanID = p_PlanID ORDER BY d.DeptName;
    ELSEIF p_Activity = 'Save' THEN
        IF IFNULL(p_PlanID, -1) <= 0 THEN
            INSERT INTO tblTR_TrainingPlan (StatusID) VALUES (1);
            SET p_PlanID = LAST_INSERT_ID();
        END IF;
        UPDATE tblTR_TrainingPlan SET Year = NULLIF(p_Year, ''), CompanyID = NULLIF(p_CompanyID, ''), DeptID = NULLIF(p_DeptID, ''),
               CourseID = NULLIF(p_CourseID, ''), CourseDesc = p_CourseDesc, FromDate = fnTR_Date(p_FromDate), ToDate = fnTR_Date(p_ToDate),
               Duration = NULLIF(p_Duration, ''), Method = p_Method, ProviderID = NULLIF(p_ProviderID, ''),
               TeacherID = NULLIF(p_TeacherID, ''), TrainLocation = p_TrainLocation, IsAddition = IFNULL(p_IsAddition, '') = '1',
               IsOther = IFNULL(p_IsOther, '') = '1', LearningEval = IFNULL(p_LearningEval, '') = '1', BusImpEval = IFNULL(p_BusImpEval, '') = '1',
               ReactionEval = IFNULL(p_ReactionEval, '') = '1', IsNoOfPart = IFNULL(p_IsNoOfPart, '') = '1', LossCategoryID = NULLIF(p_LossCategoryID, '')
        WHERE PlanID = p_PlanID;
        DELETE FROM tblTR_TrainingPlanBudget WHERE PlanID = p_PlanID;
        DELETE FROM tblTR_TrainingPlanEmp WHERE PlanID = p_PlanID;
        DELETE FROM tblTR_TrainingPlanDept WHERE PlanID = p_PlanID;
        WHILE i <= fnTR_Count(p_ListAccountCode) DO
            INSERT INTO tblTR_TrainingPlanBudget (PlanID, AccountCodeID, Cost)
            VALUES (p_PlanID, fnTR_Item(p_ListAccountCode, i), NULLIF(fnTR_Item(p_ListPlanCost, i), ''));
            SET i = i + 1;
        END WHILE;
        SET i = 1;
        WHILE i <= fnTR_Count(p_ListEmp) DO
            INSERT INTO tblTR_TrainingPlanEmp (PlanID, EmployeeID) VALUES (p_PlanID, fnTR_Item(p_ListEmp, i));
            SET i = i + 1;
        END WHILE;
        SET i = 1;
        WHILE i <= fnTR_Count(p_ListDept) DO
            INSERT INTO tblTR_TrainingPlanDept (PlanID, DeptID, Quantity)
            VALUES (p_PlanID, fnTR_Item(p_ListDept, i), NULLIF(fnTR_Item(p_ListDeptQuantity, i), ''));
            SET i = i + 1;
        END WHILE;
    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblTR_TrainingResultBudget WHERE ResultID IN (SELECT ResultID FROM tblTR_TrainingResult WHERE PlanID = p_PlanID);
        DELETE FROM tblTR_TrainingResultEmp WHERE ResultID IN (SELECT ResultID FROM tblTR_TrainingResult WHERE PlanID = p_PlanID);
        DELETE FROM tblTR_TrainingResultDept WHERE ResultID IN (SELECT ResultID FROM tblTR_TrainingResult WHERE PlanID = p_PlanID);
        DELETE FROM tblTR_TrainingResult WHERE PlanID = p_PlanID;
        DELETE FROM tblTR_TrainingPlanBudget WHERE PlanID = p_PlanID;
        DELETE FROM tblTR_TrainingPlanEmp WHERE PlanID = p_PlanID;
        DELETE FROM tblTR_TrainingPlanDept WHERE PlanID = p_PlanID;
        DELETE FROM tblTR_TrainingPlan WHERE PlanID = p_PlanID;
    END IF;
END //

-- Training results (TrainingRecord, FileUploadPopup, ReactionEvalPopup, EvaluationRemindPopup, the evaluation lists).
CREATE OR REPLACE PROCEDURE spfrmTR_TrainingResult(p_Activity VARCHAR(50), INOUT p_ResultID INT, p_PlanID VARCHAR(20),
    p_EmployeeID VARCHAR(20), p_Year VARCHAR(10), p_FromDate VARCHAR(30), p_ToDate VARCHAR(30), p_CourseID VARCHAR(20),
    p_CourseDesc VARCHAR(500), p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20), p_SectionID VARCHAR(20), p_AreaID VARCHAR(20),
    p_LearningEvalStatus VARCHAR(10), p_UserID VARCHAR(20), p_ReactionEval VARCHAR(300), p_StatusID VARCHAR(20), p_ReasonID VARCHAR(20),
    p_Duration VARCHAR(20), p_Method VARCHAR(20), p_CertName VARCHAR(300), p_CertEffDate VARCHAR(30), p_CertExpDate VARCHAR(30),
    p_ProviderID VARCHAR(20), p_TeacherID VARCHAR(20), p_IsNoOfPart VARCHAR(5), p_ListEmp TEXT, p_ListEmpCert TEXT,
    p_ListEmpContractedBy TEXT, p_ListEmpCost TEXT, p_ListEmpNotes TEXT, p_ListEmpLineManager TEXT, p_ListDept TEXT,
    p_ListDeptQuantity TEXT, p_ListAccountCode TEXT, p_ListActualCost TEXT)
BEGIN
    DECLARE i INT DEFAULT 1;
    DECLARE v_EmpID INT;
    IF p_Activity = 'GetDataByID' THEN
        SELECT t.ResultID, p.PlanID, p.CompanyID, p.DeptID, co.CourseTypeID, p.CourseID, p.IsAddition, p.IsOther, p.LearningEval,
               p.BusImpEval, p.ReactionEval AS IsReactionEval, t.IsNoOfPart, t.CourseDesc, p.Year,
               DATE_FORMAT(t.FromDate, '%d/%m/%Y') AS FromDate, DATE_FORMAT(t.ToDate, '%d/%m/%Y') AS ToDate, t.Duration, t.Method,
               t.ProviderID, t.TeacherID, p.TrainLocation, p.LossCategoryID, c.CompanyName, d.DeptName, co.CourseName,
               ct.CourseTypeName, t.StatusID, t.ReasonID, s.StatusName, r.ReasonName, t.CertName,
               DATE_FORMAT(t.CertEffDate, '%d/%m/%Y') AS CertEffDate, DATE_FORMAT(t.CertExpDate, '%d/%m/%Y') AS CertExpDate,
               IFNULL(t.ReactionEval, '') AS ReactionEval
        FROM tblTR_TrainingResult t
        JOIN tblTR_TrainingPlan p ON p.PlanID = t.PlanID
        LEFT JOIN tblLS_Company c ON c.CompanyID = p.CompanyID
        LEFT JOIN tblLS_Dept d ON d.DeptID = p.DeptID
        LEFT JOIN tblLS_Course co ON co.CourseID = p.CourseID
        LEFT JOIN tblLS_CourseType ct ON ct.CourseTypeID = co.CourseTypeID
        LEFT JOIN tblLS_TrainingStatus s ON s.StatusID = t.StatusID
        LEFT JOIN tblLS_TrainingStatusReason r ON r.ReasonID = t.ReasonID
        WHERE t.ResultID = p_ResultID;
    ELSEIF p_Activity = 'GetBudgetByResultID' THEN
        SELECT b.AccountCodeID, a.AccountCode, a.Description, pb.Cost, CAST(0 AS DECIMAL(18,0)) AS NewCost, b.ActualCost
        FROM tblTR_TrainingResultBudget b
        JOIN tblTR_TrainingResult t ON t.ResultID = b.ResultID
        LEFT JOIN tblTR_TrainingPlanBudget pb ON pb.PlanID = t.PlanID AND pb.AccountCodeID = b.AccountCodeID
        LEFT JOIN vLS_AccountCode a ON a.AccountCodeID = b.AccountCodeID
        WHERE b.ResultID = p_ResultID ORDER BY a.AccountCode;
    ELSEIF p_Activity = 'GetEmpByResultID' THEN
        SELECT e.EmployeeID, e.EmployeeCode, e.FullName, e.JobTitleName, e.DeptName,
               CASE WHEN re.ResultFail = 1 THEN 'True' ELSE 'False' END AS ResultFail,
               IFNULL(DATE_FORMAT(re.EndLearningContract, '%d/%m/%Y'), '') AS EndLearningContract, IFNULL(re.Notes, '') AS Notes,
               IFNULL(m.FullName, '') AS LineManagerName, IFNULL(CAST(re.LineManager AS CHAR), '') AS LineManager,
               IFNULL(CAST(ln.LnEval_ID AS CHAR), '') AS LnEval_ID, IFNULL(CAST(bi.BusImpEval_ID AS CHAR), '') AS BusImpEval_ID
        FROM tblTR_TrainingResultEmp re
        JOIN vHR_Employee e ON e.EmployeeID = re.EmployeeID
        LEFT JOIN tblHR_Employee m ON m.EmployeeID = re.LineManager
        LEFT JOIN tblTR_LearningEvaluation ln ON ln.ResultID = re.ResultID AND ln.EmployeeID = re.EmployeeID
        LEFT JOIN tblTR_BusinessImpactEvaluation bi ON bi.ResultID = re.ResultID AND bi.EmployeeID = re.EmployeeID
        WHERE re.ResultID = p_ResultID AND (IFNULL(p_EmployeeID, '') = '' OR re.EmployeeID = p_EmployeeID)
        ORDER BY e.EmployeeCode;
    ELSEIF p_Activity = 'GetDeptByResultID' THEN
        SELECT rd.DeptID, d.DeptName, rd.Quantity FROM tblTR_TrainingResultDept rd LEFT JOIN tblLS_Dept d ON d.DeptID = rd.DeptID
        WHERE rd.ResultID = p_ResultID ORDER BY d.DeptName;
    ELSEIF p_Activity IN ('GetResultForRemind', 'GetResultReactionEval') THEN
        SELECT p.Year, c.CompanyName, d.DeptName, co.CourseName, DATE_FORMAT(t.FromDate, '%d/%m/%Y') AS FromDate,
               DATE_FORMAT(t.ToDate, '%d/%m/%Y') AS ToDate, t.CourseDesc, e.EmployeeCode, e.FullName, e.Email,
               IFNULL((SELECT MAX(FileName) FROM tblTR_ReactionEval x WHERE x.ResultID = t.ResultID AND x.EmployeeID = e.EmployeeID), '') AS FileName
        FROM tblTR_TrainingResult t
        JOIN tblTR_TrainingPlan p ON p.PlanID = t.PlanID
        JOIN tblHR_Employee e ON e.EmployeeID = p_EmployeeID
        LEFT JOIN tblLS_Company c ON c.CompanyID = p.CompanyID
        LEFT JOIN tblLS_Dept d ON d.DeptID = p.DeptID
        LEFT JOIN tblLS_Course co ON co.CourseID = p.CourseID
        WHERE t.ResultID = p_ResultID;
    ELSEIF p_Activity IN ('GetTrainingResultForLearningEval', 'GetTrainingResultForBusImpEval') THEN
        -- One row per trainee of a result whose plan asks for that evaluation. The learning list shows the trainees the
        -- user may see (the user's own employee, the employees of the user's branches; the system account sees all);
        -- the business-impact list shows those whose picked line manager is the user's employee (@EmployeeID).
        SET v_EmpID = (SELECT EmployeeID FROM tblSYS_User WHERE UserID = p_UserID);
        SELECT p.PlanID, t.ResultID, IFNULL(CAST(IF(p_Activity = 'GetTrainingResultForLearningEval', ln.LnEval_ID, bi.BusImpEval_ID) AS CHAR), '') AS EvalID,
               e.EmployeeID, e.EmployeeCode, e.FullName, e.DeptName, co.CourseName, t.CourseDesc,
               DATE_FORMAT(t.FromDate, '%d/%m/%Y') AS FromDate, DATE_FORMAT(t.ToDate, '%d/%m/%Y') AS ToDate,
               CASE WHEN IF(p_Activity = 'GetTrainingResultForLearningEval', ln.LnEval_ID, bi.BusImpEval_ID) IS NULL THEN 'No' ELSE 'Yes' END AS Evaluated
        FROM tblTR_TrainingResult t
        JOIN tblTR_TrainingPlan p ON p.PlanID = t.PlanID
        JOIN tblTR_TrainingResultEmp re ON re.ResultID = t.ResultID
        JOIN vHR_Employee e ON e.EmployeeID = re.EmployeeID
        LEFT JOIN tblLS_Course co ON co.CourseID = p.CourseID
        LEFT JOIN tblTR_LearningEvaluation ln ON ln.ResultID = t.ResultID AND ln.EmployeeID = re.EmployeeID
        LEFT JOIN tblTR_BusinessImpactEvaluation bi ON bi.ResultID = t.ResultID AND bi.EmployeeID = re.EmployeeID
        WHERE IF(p_Activity = 'GetTrainingResultForLearningEval', p.LearningEval, p.BusImpEval) = 1
          AND (IFNULL(p_Year, '') = '' OR p.Year = p_Year)
          AND (fnTR_Date(p_FromDate) IS NULL OR t.ToDate >= fnTR_Date(p_FromDate))
          AND (fnTR_Date(p_ToDate) IS NULL OR t.FromDate <= fnTR_Date(p_ToDate))
          AND (IFNULL(p_CourseID, '') = '' OR p.CourseID = p_CourseID)
          AND (IFNULL(p_CourseDesc, '') = '' OR t.CourseDesc LIKE CONCAT('%', p_CourseDesc, '%'))
          AND (IFNULL(p_CompanyID, '') = '' OR e.CompanyID = p_CompanyID)
          AND (IFNULL(p_DeptID, '') = '' OR e.DeptID = p_DeptID)
          AND (IFNULL(p_SectionID, '') = '' OR e.SectionID = p_SectionID)
          AND (IFNULL(p_AreaID, '') = '' OR e.EmployeeID IN (SELECT EmployeeID FROM tblHR_EmpArea WHERE AreaID = p_AreaID))
          AND (IFNULL(p_LearningEvalStatus, '') = ''
               OR (p_LearningEvalStatus = 'Yes') = (IF(p_Activity = 'GetTrainingResultForLearningEval', ln.LnEval_ID, bi.BusImpEval_ID) IS NOT NULL))
          AND (IF(p_Activity = 'GetTrainingResultForLearningEval',
                  p_UserID = '0' OR re.EmployeeID = v_EmpID
                  OR re.EmployeeID IN (SELECT EmployeeID FROM tblSYS_UserDataPermission WHERE UserID = p_UserID),
                  IFNULL(p_EmployeeID, '') = '' OR re.LineManager = p_EmployeeID))
        ORDER BY t.FromDate DESC, e.EmployeeCode;
    ELSEIF p_Activity = 'SaveReactionFile' THEN
        UPDATE tblTR_TrainingResult SET ReactionEval = p_ReactionEval WHERE ResultID = p_ResultID;
    ELSEIF p_Activity = 'DeleteReactionFile' THEN
        UPDATE tblTR_TrainingResult SET ReactionEval = NULL WHERE ResultID = p_ResultID;
    ELSEIF p_Activity = 'SaveStatus' THEN
        UPDATE tblTR_TrainingPlan SET StatusID = p_StatusID, ReasonID = NULLIF(p_ReasonID, '') WHERE PlanID = p_PlanID;
    ELSEIF p_Activity = 'Save' THEN
        IF IFNULL(p_ResultID, -1) <= 0 THEN
            INSERT INTO tblTR_TrainingResult (PlanID) VALUES (p_PlanID);
            SET p_ResultID = LAST_INSERT_ID();
        END IF;
        UPDATE tblTR_TrainingResult SET CourseDesc = p_CourseDesc, FromDate = fnTR_Date(p_FromDate), ToDate = fnTR_Date(p_ToDate),
               Duration = NULLIF(p_Duration, ''), Method = p_Method, ProviderID = NULLIF(p_ProviderID, ''), TeacherID = NULLIF(p_TeacherID, ''),
               IsNoOfPart = IFNULL(p_IsNoOfPart, '') = '1', CertName = p_CertName, CertEffDate = fnTR_Date(p_CertEffDate),
               CertExpDate = fnTR_Date(p_CertExpDate), StatusID = p_StatusID, ReasonID = NULLIF(p_ReasonID, '')
        WHERE ResultID = p_ResultID;
        UPDATE tblTR_TrainingPlan SET StatusID = p_StatusID, ReasonID = NULLIF(p_ReasonID, '') WHERE PlanID = p_PlanID;
        DELETE FROM tblTR_TrainingResultBudget WHERE ResultID = p_ResultID;
        DELETE FROM tblTR_TrainingResultEmp WHERE ResultID = p_ResultID;
        DELETE FROM tblTR_TrainingResultDept WHERE ResultID = p_ResultID;
        WHILE i <= fnTR_Count(p_ListAccountCode) DO
            INSERT INTO tblTR_TrainingResultBudget (ResultID, AccountCodeID, ActualCost)
            VALUES (p_ResultID, fnTR_Item(p_ListAccountCode, i), NULLIF(fnTR_Item(p_ListActualCost, i), ''));
            SET i = i + 1;
        END WHILE;
        SET i = 1;
        WHILE i <= fnTR_Count(p_ListEmp) DO
            INSERT INTO tblTR_TrainingResultEmp (ResultID, EmployeeID, ResultFail, EndLearningContract, Cost, Notes, LineManager)
            VALUES (p_ResultID, fnTR_Item(p_ListEmp, i), IFNULL(fnTR_Item(p_ListEmpCert, i) = '1', 0), fnTR_Date(fnTR_Item(p_ListEmpContractedBy, i)),
                    NULLIF(fnTR_Item(p_ListEmpCost, i), ''), fnTR_Item(p_ListEmpNotes, i), NULLIF(fnTR_Item(p_ListEmpLineManager, i), ''));
            SET i = i + 1;
        END WHILE;
        SET i = 1;
        WHILE i <= fnTR_Count(p_ListDept) DO
            INSERT INTO tblTR_TrainingResultDept (ResultID, DeptID, Quantity)
            VALUES (p_ResultID, fnTR_Item(p_ListDept, i), NULLIF(fnTR_Item(p_ListDeptQuantity, i), ''));
            SET i = i + 1;
        END WHILE;
    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblTR_TrainingResultBudget WHERE ResultID = p_ResultID;
        DELETE FROM tblTR_TrainingResultEmp WHERE ResultID = p_ResultID;
        DELETE FROM tblTR_TrainingResultDept WHERE ResultID = p_ResultID;
        DELETE FROM tblTR_TrainingResult WHERE ResultID = p_ResultID;
    END IF;
END //

-- One reaction-evaluation file per trainee of a result (ReactionEvalPopup).
CREATE OR REPLACE PROCEDURE spfrmTR_ReactionEval(p_Activity VARCHAR(50), p_ReactionEval_ID VARCHAR(20), p_ResultID VARCHAR(20),
    p_EmployeeID VARCHAR(20), p_Filename VARCHAR(300))
BEGIN
    IF p_Activity = 'Save' THEN
        DELETE FROM tblTR_ReactionEval WHERE ResultID = p_ResultID AND EmployeeID = p_EmployeeID;
        INSERT INTO tblTR_ReactionEval (ResultID, EmployeeID, FileName) VALUES (p_ResultID, p_EmployeeID, p_Filename);
    END IF;
END //

-- The trainee's learning evaluation: one free text per category (LearnEval). The page joins the texts with '@',
-- each with its '%' and '@' written as %25 and %40.
CREATE OR REPLACE PROCEDURE spfrmTR_LearningEvaluation(p_Activity VARCHAR(50), p_ResultID VARCHAR(20), p_LnEval_ID VARCHAR(20),
    p_ListEvalCateID TEXT, p_ListValue TEXT, p_EmployeeID VARCHAR(20))
BEGIN
    DECLARE i INT DEFAULT 1;
    DECLARE v_ID INT;
    IF p_Activity = 'GetInfoByTrainingResult' THEN
        SELECT t.CourseDesc, t.Duration, c.CompanyName
        FROM tblTR_TrainingResult t JOIN tblTR_TrainingPlan p ON p.PlanID = t.PlanID LEFT JOIN tblLS_Company c ON c.CompanyID = p.CompanyID
        WHERE t.ResultID = p_ResultID;
    ELSEIF p_Activity = 'GetGroup' THEN
        SELECT GroupName, CateNo, LnEvalCateID, LnEvalCateName, CAST('' AS CHAR) AS Value
        FROM tblTR_LnEvalCategory ORDER BY CateNo, LnEvalCateID;
    ELSEIF p_Activity = 'GetGroupByLnEval_ID' THEN
        SELECT c.GroupName, c.CateNo, c.LnEvalCateID, c.LnEvalCateName, IFNULL(v.Value, '') AS Value
        FROM tblTR_LnEvalCategory c
        LEFT JOIN tblTR_LearningEvaluationDetail v ON v.LnEvalCateID = c.LnEvalCateID AND v.LnEval_ID = p_LnEval_ID
        ORDER BY c.CateNo, c.LnEvalCateID;
    ELSEIF p_Activity = 'Save' THEN
        SET v_ID = IFNULL(NULLIF(p_LnEval_ID, ''),
            (SELECT MAX(LnEval_ID) FROM tblTR_LearningEvaluation WHERE ResultID = p_ResultID AND EmployeeID = p_EmployeeID));
        IF v_ID IS NULL THEN
            INSERT INTO tblTR_LearningEvaluation (ResultID, EmployeeID, CreateDate) VALUES (p_ResultID, p_EmployeeID, NOW());
            SET v_ID = LAST_INSERT_ID();
        END IF;
        DELETE FROM tblTR_LearningEvaluationDetail WHERE LnEval_ID = v_ID;
        WHILE i <= fnTR_Count(p_ListEvalCateID) DO
            IF fnTR_Item(p_ListEvalCateID, i) <> '' THEN
                INSERT INTO tblTR_LearningEvaluationDetail (LnEval_ID, LnEvalCateID, Value)
                VALUES (v_ID, fnTR_Item(p_ListEvalCateID, i), REPLACE(REPLACE(fnTR_Item(p_ListValue, i), '%40', '@'), '%25', '%'));
            END IF;
            SET i = i + 1;
        END WHILE;
    END IF;
END //

-- The line manager's business-impact evaluation of a trainee (BusinessImpactEvaluation).
CREATE OR REPLACE PROCEDURE spfrmTR_BusinessImpactEvaluation(p_Activity VARCHAR(50), p_ResultID VARCHAR(20), p_BusImpEval_ID VARCHAR(20),
    p_EmployeeID VARCHAR(20), p_Value1 VARCHAR(5), p_Value2 VARCHAR(50), p_Value3 VARCHAR(2000), p_Value4 VARCHAR(2000), p_LineMgrEmpID VARCHAR(20))
BEGIN
    DECLARE v_ID INT;
    IF p_Activity = 'GetInfoByTrainingResult' THEN
        SELECT t.CourseDesc, co.CourseName, c.CompanyName, d.DeptName
        FROM tblTR_TrainingResult t JOIN tblTR_TrainingPlan p ON p.PlanID = t.PlanID
        LEFT JOIN tblLS_Course co ON co.CourseID = p.CourseID
        LEFT JOIN tblLS_Company c ON c.CompanyID = p.CompanyID
        LEFT JOIN tblLS_Dept d ON d.DeptID = p.DeptID
        WHERE t.ResultID = p_ResultID;
    ELSEIF p_Activity = 'GetBusinessImpactEvaluation' THEN
        SELECT b.EmployeeID, e.FullName, b.Value1, b.Value2, b.Value3, b.Value4
        FROM tblTR_BusinessImpactEvaluation b LEFT JOIN tblHR_Employee e ON e.EmployeeID = b.EmployeeID
        WHERE b.BusImpEval_ID = p_BusImpEval_ID;
    ELSEIF p_Activity = 'CheckBusinessImpactEvaluation' THEN
        -- Only the line manager picked for the trainee on the result may evaluate.
        SELECT ResultID FROM tblTR_TrainingResultEmp WHERE ResultID = p_ResultID AND LineManager = p_EmployeeID;
    ELSEIF p_Activity = 'Save' THEN
        SET v_ID = IFNULL(NULLIF(p_BusImpEval_ID, ''),
            (SELECT MAX(BusImpEval_ID) FROM tblTR_BusinessImpactEvaluation WHERE ResultID = p_ResultID AND EmployeeID = p_EmployeeID));
        IF v_ID IS NULL THEN
            INSERT INTO tblTR_BusinessImpactEvaluation (ResultID, EmployeeID, CreateDate) VALUES (p_ResultID, p_EmployeeID, NOW());
            SET v_ID = LAST_INSERT_ID();
        END IF;
        UPDATE tblTR_BusinessImpactEvaluation SET Value1 = IFNULL(p_Value1, '') IN ('1', 'True'), Value2 = p_Value2, Value3 = p_Value3, Value4 = p_Value4,
               LineMgrEmpID = NULLIF(p_LineMgrEmpID, '')
        WHERE BusImpEval_ID = v_ID;
    END IF;
END //

-- OTE rounds (OverTrainEffManagement, PopupAddOverTrainEff, OverTrainEff). The list has one row per round and line manager.
CREATE OR REPLACE PROCEDURE spfrmTR_OverTrainEff(p_Activity VARCHAR(50), p_OverTrainEff_ID VARCHAR(20), p_Year VARCHAR(10), p_No VARCHAR(10),
    p_Date VARCHAR(30), p_Description VARCHAR(500), p_ListLM TEXT, p_UserID VARCHAR(20), p_EmployeeID VARCHAR(20), p_CurrEmployeeID VARCHAR(20),
    p_OverTrainEffCateID VARCHAR(20), p_A_Value VARCHAR(5), p_B_Value VARCHAR(5), p_C_Value VARCHAR(5), p_A_Suggestion VARCHAR(1000),
    p_B_Suggestion VARCHAR(1000), p_C_Suggestion VARCHAR(1000))
BEGIN
    DECLARE i INT DEFAULT 1;
    DECLARE v_ID INT;
    IF p_Activity = 'GetData' THEN
        SELECT o.OverTrainEff_ID, lm.EmployeeID, o.Year, o.No, DATE_FORMAT(o.Date, '%d/%m/%Y') AS Date, o.Description,
               e.FullName, CASE WHEN EXISTS (SELECT 1 FROM tblTR_OverTrainEffDetail x WHERE x.OverTrainEff_ID = o.OverTrainEff_ID
                                 AND x.EmployeeID = lm.EmployeeID) THEN 'Yes' ELSE 'No' END AS Answered
        FROM tblTR_OverTrainEff o
        JOIN tblTR_OverTrainEffLM lm ON lm.OverTrainEff_ID = o.OverTrainEff_ID
        LEFT JOIN tblHR_Employee e ON e.EmployeeID = lm.EmployeeID
        WHERE (IFNULL(p_Year, '') = '' OR o.Year = p_Year)
          AND (IFNULL(p_No, '') = '' OR o.No = p_No)
          AND (IFNULL(p_Description, '') = '' OR o.Description LIKE CONCAT('%', p_Description, '%'))
          AND (fnTR_Date(p_Date) IS NULL OR o.Date = fnTR_Date(p_Date))
          AND (IFNULL(p_EmployeeID, '') = '' OR lm.EmployeeID = p_EmployeeID)
          AND (IFNULL(p_CurrEmployeeID, '') IN ('', '-1') OR lm.EmployeeID = p_CurrEmployeeID)
        ORDER BY o.Year DESC, o.No DESC, e.FullName;
    ELSEIF p_Activity = 'GetDataByID' THEN
        SELECT o.OverTrainEff_ID, o.Year, o.No, DATE_FORMAT(o.Date, '%d/%m/%Y') AS Date, o.Description,
               IFNULL((SELECT GROUP_CONCAT(EmployeeID SEPARATOR '@') FROM tblTR_OverTrainEffLM x WHERE x.OverTrainEff_ID = o.OverTrainEff_ID), '') AS ListLM,
               CAST(IFNULL(o.UserID, '') AS CHAR) AS UserID, CAST('' AS CHAR) AS EmployeeID, CAST('' AS CHAR) AS CurrEmployeeID,
               CAST('' AS CHAR) AS OverTrainEffCateID, CAST('' AS CHAR) AS A_Value, CAST('' AS CHAR) AS B_Value, CAST('' AS CHAR) AS C_Value,
               CAST('' AS CHAR) AS A_Suggestion, CAST('' AS CHAR) AS B_Suggestion, CAST('' AS CHAR) AS C_Suggestion
        FROM tblTR_OverTrainEff o WHERE o.OverTrainEff_ID = p_OverTrainEff_ID;
    ELSEIF p_Activity = 'GetDataByID_LM' THEN
        SELECT lm.EmployeeID, e.FullName FROM tblTR_OverTrainEffLM lm LEFT JOIN tblHR_Employee e ON e.EmployeeID = lm.EmployeeID
        WHERE lm.OverTrainEff_ID = p_OverTrainEff_ID ORDER BY e.FullName;
    ELSEIF p_Activity = 'Save' THEN
        SET v_ID = NULLIF(p_OverTrainEff_ID, '');
        IF v_ID IS NULL THEN
            INSERT INTO tblTR_OverTrainEff (UserID) VALUES (NULLIF(p_UserID, ''));
            SET v_ID = LAST_INSERT_ID();
        END IF;
        UPDATE tblTR_OverTrainEff SET Year = NULLIF(p_Year, ''), No = NULLIF(p_No, ''), Date = fnTR_Date(p_Date), Description = p_Description
        WHERE OverTrainEff_ID = v_ID;
        DELETE FROM tblTR_OverTrainEffLM WHERE OverTrainEff_ID = v_ID;
        WHILE i <= fnTR_Count(p_ListLM) DO
            INSERT INTO tblTR_OverTrainEffLM (OverTrainEff_ID, EmployeeID) VALUES (v_ID, fnTR_Item(p_ListLM, i));
            SET i = i + 1;
        END WHILE;
    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblTR_OverTrainEffDetail WHERE OverTrainEff_ID = p_OverTrainEff_ID AND EmployeeID = p_EmployeeID;
        DELETE FROM tblTR_OverTrainEffLM WHERE OverTrainEff_ID = p_OverTrainEff_ID AND EmployeeID = p_EmployeeID;
        IF NOT EXISTS (SELECT 1 FROM tblTR_OverTrainEffLM WHERE OverTrainEff_ID = p_OverTrainEff_ID) THEN
            DELETE FROM tblTR_OverTrainEff WHERE OverTrainEff_ID = p_OverTrainEff_ID;
        END IF;
    ELSEIF p_Activity = 'GetDataDetail' THEN
        SELECT OverTrainEffCateID, A_Value, B_Value, C_Value, A_Suggestion, B_Suggestion, C_Suggestion
        FROM tblTR_OverTrainEffDetail WHERE OverTrainEff_ID = p_OverTrainEff_ID AND EmployeeID = p_EmployeeID;
    ELSEIF p_Activity = 'SaveDetail' THEN
        DELETE FROM tblTR_OverTrainEffDetail
        WHERE OverTrainEff_ID = p_OverTrainEff_ID AND EmployeeID = p_EmployeeID AND OverTrainEffCateID = p_OverTrainEffCateID;
        INSERT INTO tblTR_OverTrainEffDetail (OverTrainEff_ID, EmployeeID, OverTrainEffCateID, A_Value, B_Value, C_Value,
            A_Suggestion, B_Suggestion, C_Suggestion)
        VALUES (p_OverTrainEff_ID, p_EmployeeID, p_OverTrainEffCateID, IFNULL(p_A_Value, '') = '1', IFNULL(p_B_Value, '') = '1', IFNULL(p_C_Value, '') = '1',
            p_A_Suggestion, p_B_Suggestion, p_C_Suggestion);
    END IF;
END //

-- The OTE questions (OverTrainEff).
CREATE OR REPLACE PROCEDURE spfrmTR_OverTrainEffCategory(p_Activity VARCHAR(50))
BEGIN
    IF p_Activity = 'GetDataAll' THEN
        SELECT OverTrainEffCateID, STT, CateName, A_Weight, B_Weight, C_Weight, A_Desc, B_Desc, C_Desc
        FROM tblTR_OverTrainEffCategory ORDER BY STT;
    END IF;
END //

DELIMITER ;
-- The reporting lines (employee -> line manager) read by the line-manager lists of the reminders and OTE rounds.
CREATE TABLE IF NOT EXISTS tblHR_EmpReportTo (EmployeeID INT NOT NULL PRIMARY KEY, ReportToID INT);
