-- Employees (main database).
CREATE TABLE tblHR_Employee (
    EmployeeID INT AUTO_INCREMENT PRIMARY KEY,
    EmployeeCode VARCHAR(50),
    FullName VARCHAR(200),
    CompanyID INT,
    DeptID INT,
    SectionID INT,
    Email VARCHAR(200)
);
