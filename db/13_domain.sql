-- Domain accounts: the directory's users pulled in by MSYS/ListAccountDomain.aspx (tblSYS_UserDomain) and
-- their link to employees. A linked employee's account (tblSYS_User) bears the domain user's name and no password of
-- its own (the directory checks it); UserLoginDomain finds it for Login's Domain choice and the Windows sign-in.
-- The page lists employees through spfrmHR_Employee GetData (db/04_hr.sql), whose UserName is that account's name.
-- Its procedure activities (InsertUserDomain, SaveDomain) are in spfrmSYS_User, db/10_security.sql.

CREATE TABLE IF NOT EXISTS tblSYS_UserDomain (
    UserName VARCHAR(100) NOT NULL PRIMARY KEY,
    NotDisplay TINYINT(1)
);
