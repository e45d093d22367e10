-- Training requests and their review chain, provider evaluations, the document library and the employees'
-- training history (main database). MariaDB dialect (sql_mode MSSQL); procedure parameters are the client's
-- names with @ replaced by p_. Tables that other parts also use are created only when missing, and the
-- columns these procedures need are added when missing, so the files load in any order.

-- Shared tables (HR core, reporting lines, master lists, training plans and results) ---------------------
CREATE TABLE IF NOT EXISTS tblLS_Company (CompanyID INT AUTO_INCREMENT PRIMARY KEY, CompanyName VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_Dept (DeptID INT AUTO_INCREMENT PRIMARY KEY, DeptName VARCHAR(200), CompanyID INT);
CREATE TABLE IF NOT EXISTS tblLS_Section (SectionID INT AUTO_INCREMENT PRIMARY KEY, SectionName VARCHAR(200), DeptID INT);
CREATE TABLE IF NOT EXISTS tblHR_EmpArea (EmployeeID INT NOT NULL, AreaID INT NOT NULL, PRIMARY KEY (EmployeeID, AreaID));

-- The reviewer (report-to) of each employee with the role of that line, and absences with their delegate.
CREATE TABLE IF NOT EXISTS tblLS_Roles (RoleID INT PRIMARY KEY, RoleName VARCHAR(100), [Level] INT);
CREATE TABLE IF NOT EXISTS tblHR_EmpReportTo (EmployeeID INT NOT NULL, ReportToID INT, RoleID INT);
ALTER TABLE tblHR_EmpReportTo ADD COLUMN IF NOT EXISTS RoleID INT;
CREATE TABLE IF NOT EXISTS tblHR_EmpDelegateTo (
    DelegateID INT AUTO_INCREMENT PRIMARY KEY,
    EmployeeID INT NOT NULL,
    EmpDelegateID INT,
    FromDate DATETIME,
    ToDate DATETIME
);
INSERT IGNORE INTO tblLS_Roles (RoleID, RoleName, [Level]) VALUES
(1, 'Line manager', 1), (2, 'Head of department', 2), (3, 'Training', 3), (4, 'Director', 4);

CREATE TABLE IF NOT EXISTS tblLS_CourseType (CourseTypeID INT AUTO_INCREMENT PRIMARY KEY, CourseTypeName VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_Course (CourseID INT AUTO_INCREMENT PRIMARY KEY, CourseName VARCHAR(200), CourseTypeID INT);
ALTER TABLE tblLS_Course ADD COLUMN IF NOT EXISTS CourseTypeID INT;
CREATE VIEW IF NOT EXISTS vLS_CourseType AS SELECT CourseTypeID, CourseTypeName FROM tblLS_CourseType;
CREATE VIEW IF NOT EXISTS vLS_Course AS SELECT CourseID, CourseName, CourseTypeID FROM tblLS_Course;
CREATE TABLE IF NOT EXISTS tblLS_Skill (SkillID INT AUTO_INCREMENT PRIMARY KEY, SkillName VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_Provider (ProviderID INT AUTO_INCREMENT PRIMARY KEY, ProviderCode VARCHAR(50), ProviderName VARCHAR(200));
ALTER TABLE tblLS_Provider ADD COLUMN IF NOT EXISTS ProviderCode VARCHAR(50);

CREATE TABLE IF NOT EXISTS tblTR_TrainingPlan (PlanID INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE tblTR_TrainingPlan ADD COLUMN IF NOT EXISTS [Year] INT, ADD COLUMN IF NOT EXISTS CourseID INT,
    ADD COLUMN IF NOT EXISTS CourseDesc VARCHAR(500), ADD COLUMN IF NOT EXISTS FromDate DATETIME,
    ADD COLUMN IF NOT EXISTS ToDate DATETIME, ADD COLUMN IF NOT EXISTS Duration INT;
CREATE TABLE IF NOT EXISTS tblTR_TrainingResult (ResultID INT AUTO_INCREMENT PRIMARY KEY, PlanID INT);
ALTER TABLE tblTR_TrainingResult ADD COLUMN IF NOT EXISTS CourseDesc VARCHAR(500), ADD COLUMN IF NOT EXISTS FromDate DATETIME,
    ADD COLUMN IF NOT EXISTS ToDate DATETIME, ADD COLUMN IF NOT EXISTS Duration INT;
CREATE TABLE IF NOT EXISTS tblTR_TrainingResultEmp (ResultID INT NOT NULL, EmployeeID INT NOT NULL);
ALTER TABLE tblTR_TrainingResultEmp ADD COLUMN IF NOT EXISTS ResultFail TINYINT(1), ADD COLUMN IF NOT EXISTS Cost DECIMAL(18,2);

DELIMITER //
CREATE FUNCTION IF NOT EXISTS fnGetDateOnly(p_Date DATETIME) RETURNS DATE DETERMINISTIC RETURN DATE(p_Date) //
DELIMITER ;

-- Provider evaluation ------------------------------------------------------------------------------------
-- The criteria a provider is scored on; total = mark x weight.
CREATE TABLE IF NOT EXISTS tblLS_ProEvalCategory (
    ProEvalCateID INT AUTO_INCREMENT PRIMARY KEY,
    ProEvalCateName VARCHAR(200),
    Weight INT NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS tblLS_ProviderEval (
    ProviderID INT NOT NULL,
    ProEvalCateID INT NOT NULL,
    Mark INT,
    TotalMark INT,
    Observation VARCHAR(1000),
    PRIMARY KEY (ProviderID, ProEvalCateID)
);
INSERT IGNORE INTO tblLS_ProEvalCategory (ProEvalCateID, ProEvalCateName, Weight) VALUES
(1, 'Quality of trainers', 3), (2, 'Course content and materials', 2), (3, 'Price', 2), (4, 'Service and logistics', 1);

-- Training requests --------------------------------------------------------------------------------------
-- StatusID: 0 waiting for review, 1 approved (no reviewer left), 2 rejected.
CREATE TABLE IF NOT EXISTS tblTR_TrainingRequest (
    RequestID INT AUTO_INCREMENT PRIMARY KEY,
    EmployeeID INT,
    CourseType INT,                  -- 1 standard course, 0 other course
    CourseID INT,
    OtherCourse VARCHAR(500),
    [Year] INT,
    IsTeam TINYINT(1) NOT NULL DEFAULT 0,
    Reason VARCHAR(2000),
    MailNotify TINYINT(1) NOT NULL DEFAULT 0,
    StatusID INT NOT NULL DEFAULT 0,
    CreateDate DATETIME
);
CREATE TABLE IF NOT EXISTS tblTR_TrainingRequestEmp (RequestID INT NOT NULL, EmployeeID INT NOT NULL, PRIMARY KEY (RequestID, EmployeeID));
-- The steps taken: ReviewActionCode 1 approved, 2 rejected, 3 passed over (the reviewer was absent).
CREATE TABLE IF NOT EXISTS tblTR_TrainingRequestReview (
    ReviewID INT AUTO_INCREMENT PRIMARY KEY,
    RequestID INT NOT NULL,
    EmployeeID INT,
    DelegateID INT,
    ReviewActionCode INT,
    Comment VARCHAR(2000),
    ReviewDate DATETIME
);
-- Who must answer next: the reviewer and, while the reviewer is away, the delegate.
CREATE TABLE IF NOT EXISTS tblTR_TrainingRequestNextReview (RequestID INT NOT NULL PRIMARY KEY, NextReviewID INT, NextDelegateID INT);

-- Documents ----------------------------------------------------------------------------------------------
CREATE TABLE IF NOT EXISTS tblLS_DocType (DocTypeID INT AUTO_INCREMENT PRIMARY KEY, DocTypeName VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblLS_DocDomain (DocDomainID INT AUTO_INCREMENT PRIMARY KEY, DocDomainName VARCHAR(200));
INSERT IGNORE INTO tblLS_DocType (DocTypeID, DocTypeName) VALUES (1, 'Manual'), (2, 'Procedure'), (3, 'Slides');
INSERT IGNORE INTO tblLS_DocDomain (DocDomainID, DocDomainName) VALUES (1, 'Safety'), (2, 'Quality'), (3, 'Management');
CREATE TABLE IF NOT EXISTS tblLS_Document (
    DocumentID INT NOT NULL PRIMARY KEY,
    DocumentCode VARCHAR(50),
    DocumentName VARCHAR(300),
    DocTypeID INT,
    DocDomainID INT,
    SkillID INT,
    CourseID INT,
    BriefInfo VARCHAR(2000),
    Author VARCHAR(200),
    Link VARCHAR(500),
    Remark VARCHAR(1000),
    FileAttach VARCHAR(300)
);

DELIMITER //

-- '' / 'Select...' values and grid cells ("&nbsp;") count as no value.
CREATE OR REPLACE FUNCTION fnTR_Int(p_Value VARCHAR(100)) RETURNS INT DETERMINISTIC
    RETURN CASE WHEN TRIM(p_Value) REGEXP '^-?[0-9]+$' THEN CAST(TRIM(p_Value) AS INT) END //

-- Provider evaluation: criteria, scores of one provider, the list of evaluated providers and one provider's view;
-- the providers and one provider's scores of the supplier comparison report (R6).
CREATE OR REPLACE PROCEDURE spfrmLS_Provider(p_Activity VARCHAR(50), p_ProviderID VARCHAR(20), p_ProviderCode VARCHAR(50),
    p_ProviderName VARCHAR(200), p_MarkFrom VARCHAR(20), p_MarkTo VARCHAR(20), p_ProEvalCateID INT, p_Mark VARCHAR(20),
    p_TotalMark INT, p_Observation VARCHAR(1000), p_Creater VARCHAR(50))
BEGIN
    IF p_Activity = 'GetProEval' THEN
        SELECT ROW_NUMBER() OVER (ORDER BY ProEvalCateID) AS No, ProEvalCateID, ProEvalCateName, Weight
        FROM tblLS_ProEvalCategory ORDER BY ProEvalCateID;
    ELSEIF p_Activity = 'GetProEvaByID' THEN
        SELECT c.ProEvalCateID, v.Mark, v.TotalMark, v.Observation
        FROM tblLS_ProEvalCategory c
        LEFT JOIN tblLS_ProviderEval v ON v.ProEvalCateID = c.ProEvalCateID AND v.ProviderID = fnTR_Int(p_ProviderID)
        ORDER BY c.ProEvalCateID;
    ELSEIF p_Activity = 'GetDataProEvaByID' THEN
        -- R6 (supplier comparison): a row for each category in its order, or none when the provider has not been evaluated.
        SELECT c.ProEvalCateID, v.Mark, v.Observation, v.TotalMark
        FROM tblLS_ProEvalCategory c LEFT JOIN tblLS_ProviderEval v ON v.ProEvalCateID = c.ProEvalCateID AND v.ProviderID = p_ProviderID
        WHERE EXISTS (SELECT 1 FROM tblLS_ProviderEval WHERE ProviderID = p_ProviderID)
        ORDER BY c.ProEvalCateID;
    ELSEIF p_Activity = 'SaveProEval' THEN
        INSERT INTO tblLS_ProviderEval (ProviderID, ProEvalCateID, Mark, TotalMark, Observation)
        VALUES (fnTR_Int(p_ProviderID), p_ProEvalCateID, fnTR_Int(p_Mark), p_TotalMark, p_Observation)
        ON DUPLICATE KEY UPDATE Mark = VALUES(Mark), TotalMark = VALUES(TotalMark), Observation = VALUES(Observation);
    ELSEIF p_Activity = 'GetDataProviderEval' THEN
        SELECT p.ProviderID, p.ProviderCode, p.ProviderName, SUM(v.TotalMark) AS TotalMark
        FROM tblLS_Provider p JOIN tblLS_ProviderEval v ON v.ProviderID = p.ProviderID
        WHERE IFNULL(p.ProviderCode, '') LIKE CONCAT('%', IFNULL(p_ProviderCode, ''), '%')
          AND IFNULL(p.ProviderName, '') LIKE CONCAT('%', IFNULL(p_ProviderName, ''), '%')
        GROUP BY p.ProviderID, p.ProviderCode, p.ProviderName
        HAVING (IFNULL(fnTR_Int(p_MarkFrom), 0) = 0 OR IFNULL(SUM(v.TotalMark), 0) >= fnTR_Int(p_MarkFrom))
           AND (IFNULL(fnTR_Int(p_MarkTo), 0) = 0 OR IFNULL(SUM(v.TotalMark), 0) <= fnTR_Int(p_MarkTo))
        ORDER BY p.ProviderCode;
    ELSEIF p_Activity = 'DeleteProEval' THEN
        DELETE FROM tblLS_ProviderEval WHERE ProviderID = fnTR_Int(p_ProviderID);
    ELSEIF p_Activity = 'GetDataProviderEvalView' THEN
        SELECT p.ProviderCode, p.ProviderName, c.ProEvalCateName, c.Weight, v.Mark, v.TotalMark, v.Observation
        FROM tblLS_Provider p JOIN tblLS_ProviderEval v ON v.ProviderID = p.ProviderID
        JOIN tblLS_ProEvalCategory c ON c.ProEvalCateID = v.ProEvalCateID
        WHERE p.ProviderID = fnTR_Int(p_ProviderID) ORDER BY c.ProEvalCateID;
    ELSEIF p_Activity = 'GetDataProvider' THEN
        -- R6: the providers to compare.
        SELECT ProviderID, ProviderCode, ProviderName FROM tblLS_Provider ORDER BY ProviderCode, ProviderName;
    END IF;
END //

-- Training requests: the request, its team, the review steps and who must answer next.
CREATE OR REPLACE PROCEDURE spfrmTR_TrainingRequest(p_Activity VARCHAR(50), INOUT p_RequestID INT,
    p_CourseType VARCHAR(5), p_CourseID VARCHAR(20), p_Year VARCHAR(10), p_OtherCourse VARCHAR(500), p_IsTeam VARCHAR(5),
    p_Reason VARCHAR(2000), p_MailNotify VARCHAR(5), p_EmployeeID VARCHAR(20), p_ListEmp TEXT,
    p_NextReviewID VARCHAR(20), p_NextDelegateID VARCHAR(20), p_ReviewActionCode VARCHAR(5), p_Comment VARCHAR(2000),
    p_DelegateID VARCHAR(20), p_ReviewID VARCHAR(20), p_EmployeeCode VARCHAR(50), p_FullName VARCHAR(200),
    p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20), p_CourseName VARCHAR(200), p_UserID VARCHAR(20),
    p_Status VARCHAR(5), p_RoleID VARCHAR(20), p_Creater VARCHAR(50))
BEGIN
    DECLARE v_Emp INT DEFAULT fnTR_Int(p_EmployeeID);
    DECLARE v_List TEXT;
    DECLARE v_Item VARCHAR(20);

    IF p_Activity = 'Save' THEN
        INSERT INTO tblTR_TrainingRequest (EmployeeID, CourseType, CourseID, OtherCourse, [Year], IsTeam, Reason, MailNotify, CreateDate)
        VALUES (v_Emp, fnTR_Int(p_CourseType), CASE WHEN p_CourseType = '1' THEN fnTR_Int(p_CourseID) END,
                CASE WHEN p_CourseType = '1' THEN NULL ELSE p_OtherCourse END, fnTR_Int(p_Year), p_IsTeam = '1',
                p_Reason, p_MailNotify = '1', NOW());
        SET p_RequestID = LAST_INSERT_ID();
        SET v_List = IFNULL(p_ListEmp, '');
        WHILE v_List <> '' DO
            SET v_Item = SUBSTRING_INDEX(v_List, '@', 1);
            SET v_List = IF(LOCATE('@', v_List) > 0, SUBSTRING(v_List, LOCATE('@', v_List) + 1), '');
            IF fnTR_Int(v_Item) IS NOT NULL THEN
                INSERT IGNORE INTO tblTR_TrainingRequestEmp (RequestID, EmployeeID) VALUES (p_RequestID, fnTR_Int(v_Item));
            END IF;
        END WHILE;

    ELSEIF p_Activity = 'SaveNextReview' THEN
        DELETE FROM tblTR_TrainingRequestNextReview WHERE RequestID = p_RequestID;
        IF fnTR_Int(p_NextReviewID) IS NOT NULL THEN
            INSERT INTO tblTR_TrainingRequestNextReview (RequestID, NextReviewID, NextDelegateID)
            VALUES (p_RequestID, fnTR_Int(p_NextReviewID), fnTR_Int(p_NextDelegateID));
        ELSEIF EXISTS (SELECT 1 FROM tblTR_TrainingRequestReview WHERE RequestID = p_RequestID AND ReviewActionCode = 1) THEN
            UPDATE tblTR_TrainingRequest SET StatusID = 1 WHERE RequestID = p_RequestID AND StatusID = 0;
        END IF;

    ELSEIF p_Activity = 'SavePassedReview' THEN
        INSERT INTO tblTR_TrainingRequestReview (RequestID, EmployeeID, ReviewActionCode, Comment, ReviewDate)
        VALUES (p_RequestID, v_Emp, 3, 'Absent', NOW());

    ELSEIF p_Activity = 'SaveReview' THEN
        INSERT INTO tblTR_TrainingRequestReview (RequestID, EmployeeID, DelegateID, ReviewActionCode, Comment, ReviewDate)
        VALUES (p_RequestID, v_Emp, fnTR_Int(p_DelegateID), fnTR_Int(p_ReviewActionCode), p_Comment, NOW());
        DELETE FROM tblTR_TrainingRequestNextReview WHERE RequestID = p_RequestID;
        IF p_ReviewActionCode = '2' THEN
            UPDATE tblTR_TrainingRequest SET StatusID = 2 WHERE RequestID = p_RequestID;
        END IF;

    ELSEIF p_Activity = 'Delete' THEN
        DELETE FROM tblTR_TrainingRequestNextReview WHERE RequestID = p_RequestID;
        DELETE FROM tblTR_TrainingRequestReview WHERE RequestID = p_RequestID;
        DELETE FROM tblTR_TrainingRequestEmp WHERE RequestID = p_RequestID;
        DELETE FROM tblTR_TrainingRequest WHERE RequestID = p_RequestID;

    ELSEIF p_Activity = 'GetDataByID' THEN
        SELECT r.RequestID, c.CompanyName, d.DeptName, e.DeptID, e.EmployeeCode, e.FullName, e.Email,
               r.CourseType, co.CourseTypeID, ct.CourseTypeName, r.CourseID, IFNULL(co.CourseName, r.OtherCourse) AS CourseName, r.OtherCourse, r.[Year],
               r.IsTeam, r.Reason, r.MailNotify,
               CASE r.StatusID WHEN 1 THEN 'Approved' WHEN 2 THEN 'Rejected' ELSE 'Waiting for review' END AS StatusName
        FROM tblTR_TrainingRequest r
        JOIN tblHR_Employee e ON e.EmployeeID = r.EmployeeID
        LEFT JOIN tblLS_Company c ON c.CompanyID = e.CompanyID
        LEFT JOIN tblLS_Dept d ON d.DeptID = e.DeptID
        LEFT JOIN tblLS_Course co ON co.CourseID = r.CourseID
        LEFT JOIN tblLS_CourseType ct ON ct.CourseTypeID = co.CourseTypeID
        WHERE r.RequestID = p_RequestID;

    ELSEIF p_Activity = 'GetTrainingRequestEmp' THEN
        SELECT e.EmployeeID, e.EmployeeCode, e.FullName, CAST('' AS CHAR(200)) AS JobTitleName, d.DeptName
        FROM tblTR_TrainingRequestEmp t JOIN tblHR_Employee e ON e.EmployeeID = t.EmployeeID
        LEFT JOIN tblLS_Dept d ON d.DeptID = e.DeptID
        WHERE t.RequestID = p_RequestID ORDER BY e.EmployeeCode;

    -- Grid Cells[0] RequestID, [1] Year: the steps so far, the request itself first (ReviewID 0).
    ELSEIF p_Activity = 'GetDataReview' THEN
        SELECT * FROM (
            SELECT r.RequestID, 0 AS ReviewID, e.FullName AS ReviewerName, '' AS DelegateName, 'Requested' AS ActionName,
                   r.Reason AS Comment, r.CreateDate AS ReviewDate
            FROM tblTR_TrainingRequest r JOIN tblHR_Employee e ON e.EmployeeID = r.EmployeeID WHERE r.RequestID = p_RequestID
            UNION ALL
            SELECT v.RequestID, v.ReviewID, e.FullName, IFNULL(g.FullName, ''),
                   CASE v.ReviewActionCode WHEN 1 THEN 'Approved' WHEN 2 THEN 'Rejected' ELSE 'Passed (absent)' END,
                   v.Comment, v.ReviewDate
            FROM tblTR_TrainingRequestReview v LEFT JOIN tblHR_Employee e ON e.EmployeeID = v.EmployeeID
            LEFT JOIN tblHR_Employee g ON g.EmployeeID = v.DelegateID WHERE v.RequestID = p_RequestID
        ) s ORDER BY ReviewID;

    ELSEIF p_Activity = 'GetDataNextReview' THEN
        SELECT n.RequestID, e.EmployeeCode, e.FullName AS ReviewerName, IFNULL(g.FullName, '') AS DelegateName
        FROM tblTR_TrainingRequestNextReview n JOIN tblHR_Employee e ON e.EmployeeID = n.NextReviewID
        LEFT JOIN tblHR_Employee g ON g.EmployeeID = n.NextDelegateID WHERE n.RequestID = p_RequestID;

    -- Rolling back a step gives the request back to the reviewer of that step.
    ELSEIF p_Activity IN ('DeleteDataReview', 'DeleteAllDataReview') THEN
        SET v_Item = CASE WHEN p_Activity = 'DeleteDataReview' THEN fnTR_Int(p_ReviewID)
                          ELSE (SELECT MIN(ReviewID) FROM tblTR_TrainingRequestReview WHERE RequestID = p_RequestID) END;
        DELETE FROM tblTR_TrainingRequestNextReview WHERE RequestID = p_RequestID;
        INSERT INTO tblTR_TrainingRequestNextReview (RequestID, NextReviewID, NextDelegateID)
        SELECT RequestID, EmployeeID, DelegateID FROM tblTR_TrainingRequestReview WHERE ReviewID = v_Item AND RequestID = p_RequestID;
        DELETE FROM tblTR_TrainingRequestReview WHERE RequestID = p_RequestID AND ReviewID >= v_Item;
        UPDATE tblTR_TrainingRequest SET StatusID = 0 WHERE RequestID = p_RequestID;

    -- The lists of the management page. Cells: [0] RequestID, [1] Year, [2] reviewer, [3] delegate;
    -- RequestType 1 = read only, 2 = to be answered by the user.
    ELSEIF p_Activity IN ('GetDataUnAnswered', 'GetDataAnswered', 'GetDataUnReplied', 'GetDataReplied', 'GetDataByAdmin') THEN
        SELECT r.RequestID, r.[Year], n.NextReviewID AS ReviewerID, n.NextDelegateID AS DelegateID,
               e.EmployeeCode, e.FullName, c.CompanyName, d.DeptName,
               CASE WHEN r.CourseType = 1 THEN co.CourseName ELSE r.OtherCourse END AS CourseName,
               CASE r.StatusID WHEN 1 THEN 'Approved' WHEN 2 THEN 'Rejected' ELSE 'Waiting for review' END AS StatusName,
               (SELECT v.Comment FROM tblTR_TrainingRequestReview v WHERE v.RequestID = r.RequestID
                ORDER BY v.ReviewID DESC LIMIT 1) AS Comment,
               (SELECT x.FullName FROM tblHR_Employee x WHERE x.EmployeeID = n.NextReviewID) AS NextReviewer,
               CASE WHEN p_Activity = 'GetDataUnReplied' OR (p_Activity = 'GetDataByAdmin' AND v_Emp IN (n.NextReviewID, n.NextDelegateID))
                    THEN 2 ELSE 1 END AS RequestType
        FROM tblTR_TrainingRequest r
        JOIN tblHR_Employee e ON e.EmployeeID = r.EmployeeID
        LEFT JOIN tblLS_Company c ON c.CompanyID = e.CompanyID
        LEFT JOIN tblLS_Dept d ON d.DeptID = e.DeptID
        LEFT JOIN tblLS_Course co ON co.CourseID = r.CourseID
        LEFT JOIN tblTR_TrainingRequestNextReview n ON n.RequestID = r.RequestID
        WHERE (fnTR_Int(p_Year) IS NULL OR r.[Year] = fnTR_Int(p_Year))
          AND (IFNULL(fnTR_Int(p_CompanyID), 0) <= 0 OR e.CompanyID = fnTR_Int(p_CompanyID))
          AND (IFNULL(fnTR_Int(p_DeptID), 0) <= 0 OR e.DeptID = fnTR_Int(p_DeptID))
          AND IFNULL(e.EmployeeCode, '') LIKE CONCAT('%', IFNULL(p_EmployeeCode, ''), '%')
          AND IFNULL(e.FullName, '') LIKE CONCAT('%', IFNULL(p_FullName, ''), '%')
          AND IFNULL(CASE WHEN r.CourseType = 1 THEN co.CourseName ELSE r.OtherCourse END, '') LIKE CONCAT('%', IFNULL(p_CourseName, ''), '%')
          AND CASE p_Activity
                WHEN 'GetDataUnAnswered' THEN r.EmployeeID = v_Emp AND r.StatusID = 0
                WHEN 'GetDataAnswered' THEN r.EmployeeID = v_Emp AND r.StatusID <> 0
                     AND (IFNULL(fnTR_Int(p_Status), -1) = -1 OR r.StatusID = fnTR_Int(p_Status))
                     AND (fnTR_Int(p_RoleID) IS NULL OR EXISTS (SELECT 1 FROM tblTR_TrainingRequestReview v
                          JOIN tblHR_EmpReportTo t ON t.ReportToID = v.EmployeeID AND t.RoleID = fnTR_Int(p_RoleID)
                          WHERE v.RequestID = r.RequestID AND v.ReviewActionCode IN (1, 2)))
                WHEN 'GetDataUnReplied' THEN v_Emp IN (n.NextReviewID, n.NextDelegateID)
                WHEN 'GetDataReplied' THEN EXISTS (SELECT 1 FROM tblTR_TrainingRequestReview v WHERE v.RequestID = r.RequestID
                     AND v.ReviewActionCode IN (1, 2) AND v_Emp IN (v.EmployeeID, v.DelegateID))
                ELSE IFNULL(fnTR_Int(p_Status), -1) = -1 OR r.StatusID = fnTR_Int(p_Status)
              END
        ORDER BY r.RequestID;
    END IF;
END //

-- Documents: search, one document, the next id (the attachment is saved as <id>_<file> before the row).
CREATE OR REPLACE PROCEDURE spfrmLS_Document(p_Activity VARCHAR(50), p_DocumentID VARCHAR(20), p_DocumentCode VARCHAR(50),
    p_DocumentName VARCHAR(300), p_DocTypeID VARCHAR(20), p_DocDomainID VARCHAR(20), p_SkillID VARCHAR(20),
    p_CourseID VARCHAR(20), p_BriefInfo VARCHAR(2000), p_Author VARCHAR(200), p_Link VARCHAR(500), p_Remark VARCHAR(1000),
    p_FileAttach VARCHAR(300), p_Creater VARCHAR(50))
BEGIN
    IF p_Activity = 'GetData' THEN
        SELECT d.DocumentID, d.DocumentCode, IFNULL(d.FileAttach, '') AS FileAttach, d.DocumentName, t.DocTypeName,
               m.DocDomainName, d.BriefInfo, d.Author, d.Link
        FROM tblLS_Document d
        LEFT JOIN tblLS_DocType t ON t.DocTypeID = d.DocTypeID
        LEFT JOIN tblLS_DocDomain m ON m.DocDomainID = d.DocDomainID
        WHERE (fnTR_Int(p_DocumentID) IS NULL OR d.DocumentID = fnTR_Int(p_DocumentID))
          AND IFNULL(d.DocumentCode, '') LIKE CONCAT('%', IFNULL(p_DocumentCode, ''), '%')
          AND IFNULL(d.DocumentName, '') LIKE CONCAT('%', IFNULL(p_DocumentName, ''), '%')
          AND (fnTR_Int(p_DocTypeID) IS NULL OR d.DocTypeID = fnTR_Int(p_DocTypeID))
          AND (fnTR_Int(p_DocDomainID) IS NULL OR d.DocDomainID = fnTR_Int(p_DocDomainID))
          AND IFNULL(d.BriefInfo, '') LIKE CONCAT('%', IFNULL(p_BriefInfo, ''), '%')
          AND IFNULL(d.Author, '') LIKE CONCAT('%', IFNULL(p_Author, ''), '%')
          AND IFNULL(d.Link, '') LIKE CONCAT('%', IFNULL(p_Link, ''), '%')
        ORDER BY d.DocumentID;
    ELSEIF p_Activity = 'GetDataByID' THEN
        SELECT DocumentID, DocumentCode, DocumentName, DocTypeID, DocDomainID, SkillID, CourseID, BriefInfo, Author, Link,
               Remark, IFNULL(FileAttach, '') AS FileAttach
        FROM tblLS_Document WHERE DocumentID = fnTR_Int(p_DocumentID);
    ELSEIF p_Activity = 'GetMaxID' THEN
        SELECT IFNULL(MAX(DocumentID), 0) AS MaxID FROM tblLS_Document;
    ELSEIF p_Activity = 'Save' THEN
        IF fnTR_Int(p_DocumentID) IS NULL THEN
            INSERT INTO tblLS_Document (DocumentID, DocumentCode, DocumentName, DocTypeID, DocDomainID, SkillID, CourseID,
                                        BriefInfo, Author, Link, Remark, FileAttach)
            SELECT IFNULL(MAX(DocumentID), 0) + 1, p_DocumentCode, p_DocumentName, fnTR_Int(p_DocTypeID), fnTR_Int(p_DocDomainID),
                   fnTR_Int(p_SkillID), fnTR_Int(p_CourseID), p_BriefInfo, p_Author, p_Link, p_Remark, p_FileAttach
            FROM tblLS_Document;
        ELSE
            UPDATE tblLS_Document SET DocumentCode = p_DocumentCode, DocumentName = p_DocumentName,
                DocTypeID = fnTR_Int(p_DocTypeID), DocDomainID = fnTR_Int(p_DocDomainID), SkillID = fnTR_Int(p_SkillID),
                CourseID = fnTR_Int(p_CourseID), BriefInfo = p_BriefInfo, Author = p_Author, Link = p_Link,
                Remark = p_Remark, FileAttach = p_FileAttach
            WHERE DocumentID = fnTR_Int(p_DocumentID);
        END IF;
    ELSEIF p_Activity = 'delete' THEN
        DELETE FROM tblLS_Document WHERE DocumentID = fnTR_Int(p_DocumentID);
    END IF;
END //

-- Training history: the employees' training results by the filters; a user sees the employees of the
-- branches given to him and himself (the system account sees all).
CREATE OR REPLACE PROCEDURE spfrmTR_EmployeeTraining(p_Activity VARCHAR(50), p_EmployeeCode VARCHAR(50), p_FullName VARCHAR(200),
    p_CompanyID VARCHAR(20), p_DeptID VARCHAR(20), p_SectionID VARCHAR(20), p_AreaID VARCHAR(20), p_FromDate VARCHAR(20),
    p_ToDate VARCHAR(20), p_Year VARCHAR(10), p_CourseID VARCHAR(20), p_CourseDesc VARCHAR(500), p_UserID VARCHAR(20))
BEGIN
    DECLARE v_From DATE DEFAULT STR_TO_DATE(NULLIF(p_FromDate, ''), '%d/%m/%Y');
    DECLARE v_To DATE DEFAULT STR_TO_DATE(NULLIF(p_ToDate, ''), '%d/%m/%Y');
    IF p_Activity = 'GetData' THEN
        SELECT r.PlanID, r.ResultID, e.EmployeeID, c.CompanyName, d.DeptName, s.SectionName, e.EmployeeCode, e.FullName,
               p.[Year], co.CourseName, IFNULL(r.CourseDesc, p.CourseDesc) AS CourseDesc,
               DATE_FORMAT(IFNULL(r.FromDate, p.FromDate), '%d/%m/%Y') AS FromDate,
               DATE_FORMAT(IFNULL(r.ToDate, p.ToDate), '%d/%m/%Y') AS ToDate,
               x.Cost AS TrainingCost, IFNULL(r.Duration, p.Duration) AS Duration,
               CASE WHEN x.ResultFail = 1 THEN 'Fail' ELSE 'Pass' END AS Result
        FROM tblTR_TrainingResultEmp x
        JOIN tblTR_TrainingResult r ON r.ResultID = x.ResultID
        JOIN tblTR_TrainingPlan p ON p.PlanID = r.PlanID
        JOIN tblHR_Employee e ON e.EmployeeID = x.EmployeeID
        LEFT JOIN tblLS_Company c ON c.CompanyID = e.CompanyID
        LEFT JOIN tblLS_Dept d ON d.DeptID = e.DeptID
        LEFT JOIN tblLS_Section s ON s.SectionID = e.SectionID
        LEFT JOIN tblLS_Course co ON co.CourseID = p.CourseID
        WHERE (p_UserID = '0'
               OR e.EmployeeID = (SELECT u.EmployeeID FROM tblSYS_User u WHERE u.UserID = fnTR_Int(p_UserID))
               OR e.EmployeeID IN (SELECT m.EmployeeID FROM tblSYS_UserDataPermission m WHERE m.UserID = fnTR_Int(p_UserID)))
          AND IFNULL(e.EmployeeCode, '') LIKE CONCAT('%', IFNULL(p_EmployeeCode, ''), '%')
          AND IFNULL(e.FullName, '') LIKE CONCAT('%', IFNULL(p_FullName, ''), '%')
          AND (fnTR_Int(p_CompanyID) IS NULL OR e.CompanyID = fnTR_Int(p_CompanyID))
          AND (fnTR_Int(p_DeptID) IS NULL OR e.DeptID = fnTR_Int(p_DeptID))
          AND (fnTR_Int(p_SectionID) IS NULL OR e.SectionID = fnTR_Int(p_SectionID))
          AND (fnTR_Int(p_AreaID) IS NULL OR EXISTS (SELECT 1 FROM tblHR_EmpArea a WHERE a.EmployeeID = e.EmployeeID AND a.AreaID = fnTR_Int(p_AreaID)))
          AND (fnTR_Int(p_Year) IS NULL OR p.[Year] = fnTR_Int(p_Year))
          AND (v_From IS NULL OR IFNULL(r.FromDate, p.FromDate) >= v_From)
          AND (v_To IS NULL OR IFNULL(r.FromDate, p.FromDate) < v_To + INTERVAL 1 DAY)
          AND (fnTR_Int(p_CourseID) IS NULL OR p.CourseID = fnTR_Int(p_CourseID))
          AND IFNULL(IFNULL(r.CourseDesc, p.CourseDesc), '') LIKE CONCAT('%', IFNULL(p_CourseDesc, ''), '%')
        ORDER BY e.EmployeeCode, IFNULL(r.FromDate, p.FromDate);
    END IF;
END //

DELIMITER ;

