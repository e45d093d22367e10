-- Shared objects of the main database (Config.ConnectionString): application messages, procedure metadata.

-- One row per value of HRMCore.Com.clsSysParam.Msg (MsgCode = the enum's number); "@text@" is filled in by the caller.
CREATE TABLE tblLS_Message (
    MsgCode INT NOT NULL PRIMARY KEY,
    Name VARCHAR(50),
    Message VARCHAR(500)
);

DELIMITER //

-- The parameters of a procedure as the client names them (@Name), with their type and size.
CREATE PROCEDURE sp_Common(p_ObjName VARCHAR(200))
BEGIN
    SELECT CONCAT('@', SUBSTRING(PARAMETER_NAME, 3)) AS columnname, DATA_TYPE AS datatype,
           CAST(IFNULL(CHARACTER_MAXIMUM_LENGTH, IFNULL(NUMERIC_PRECISION, 0)) AS INT) AS size
    FROM information_schema.PARAMETERS
    WHERE SPECIFIC_SCHEMA = DATABASE() AND ROUTINE_TYPE = 'PROCEDURE'
      AND SPECIFIC_NAME = REPLACE(REPLACE(REPLACE(p_ObjName, 'dbo.', ''), '[', ''), ']', '')
      AND PARAMETER_NAME LIKE 'p\_%'
    ORDER BY ORDINAL_POSITION;
END //

DELIMITER ;

INSERT INTO tblLS_Message (MsgCode, Name, Message) VALUES
(0, 'None', ''),
(1, 'SaveSuccess', 'Saved successfully.'),
(2, 'DeleteSuccess', 'Deleted successfully.'),
(3, 'NoSelect', 'Please select at least one row.'),
(4, 'ValidMissing', 'Please enter the required information.'),
(5, 'ValidNumeric', 'Please enter a number.'),
(6, 'ValidSelectSkillGroup', 'Please select a skill group.'),
(7, 'ValidSkillParent', 'Please select the parent skill.'),
(8, 'Error', 'An error occurred. Please try again.'),
(9, 'err_Disconnect', 'Cannot connect to the database.'),
(10, 'Failed', 'Could not save. Please try again.'),
(11, 'Custome', ''),
(12, 'ErrMessage', 'An error occurred. Please try again.'),
(13, 'Save', 'Saved successfully.'),
(14, 'ERROR', 'An error occurred. Please try again.'),
(15, 'Msg_000', ''),
(16, 'cError', 'An error occurred. Please try again.'),
(17, 'ErrOthers', 'An error occurred. Please try again.'),
(18, 'ErrorAlert', 'An error occurred. Please try again.'),
(19, 'ExceptionError', 'An error occurred. Please try again.'),
(20, 'Errors', 'An error occurred. Please try again.'),
(21, 'ExceptionSys', 'An error occurred. Please try again.'),
(22, 'Msg_00_Error', 'An error occurred. Please try again.'),
(23, 'Msg11', ''),
(24, 'PlainMsg', ''),
(25, 'ValueNotExist', 'The data already exists or does not exist.'),
(26, 'ErrData', 'An error occurred. Please try again.'),
(27, 'Other', ''),
(28, 'alErr', 'An error occurred. Please try again.'),
(29, 'exception', 'An error occurred. Please try again.'),
(30, 'Exists', 'The data already exists or does not exist.'),
(31, 'SaveUnSucc', 'Could not save. Please try again.'),
(32, 'Success', 'Saved successfully.'),
(33, 'SysError', 'An error occurred. Please try again.'),
(34, 'Fail', 'Could not save. Please try again.'),
(35, 'Information', 'Saved successfully.'),
(36, 'Message', ''),
(37, 'Msg1', 'Saved successfully.'),
(38, 'Save_Complete', 'Saved successfully.'),
(39, 'Delete', 'Deleted successfully.'),
(40, 'DeleteOK', 'Deleted successfully.'),
(41, 'DeleteSucceeded', 'Deleted successfully.'),
(42, 'Deleted', 'Deleted successfully.'),
(43, 'Err', 'An error occurred. Please try again.'),
(44, 'Msg_003', ''),
(45, 'Msg_04', 'Please enter: @text@'),
(46, 'NotSelected', 'Please select at least one row.'),
(47, 'SAVE_SUCCESS', 'Saved successfully.'),
(48, 'SaveOK', 'Saved successfully.'),
(49, 'Save_Success', 'Saved successfully.'),
(50, 'Saved', 'Saved successfully.'),
(51, 'Warning', 'An error occurred. Please try again.'),
(52, 'msgError', 'An error occurred. Please try again.'),
(53, 'ActionSuccess', 'Saved successfully.'),
(54, 'CHECK_ONE_ITEM', 'Please select at least one row.'),
(55, 'CheckData', 'Please enter: @text@'),
(56, 'CheckIntData', '@text@ must be a number.'),
(57, 'ChooseItemToDelete', 'Please select at least one row.'),
(58, 'DEL_SUCCESS', 'Deleted successfully.'),
(59, 'DeleteNoItem', 'Please select at least one row.'),
(60, 'DeletedSuccess', 'Deleted successfully.'),
(61, 'EmptyInput', 'Please enter: @text@'),
(62, 'Emty', 'Please enter: @text@'),
(63, 'FillData', 'Please enter: @text@'),
(64, 'GetStr', ''),
(65, 'Info', 'Saved successfully.'),
(66, 'InputValidation', 'Invalid data: @text@'),
(67, 'Inserted', 'Saved successfully.'),
(68, 'MandatoryError', 'Please enter: @text@'),
(69, 'MissingData', 'Please enter: @text@'),
(70, 'MissingInformation', 'Please enter: @text@'),
(71, 'Missing_Input', 'Please enter: @text@'),
(72, 'Msg5', ''),
(73, 'Msg_001', 'Saved successfully.'),
(74, 'Msg_004', 'Please enter: @text@'),
(75, 'Msg_005', 'Please enter: @text@'),
(76, 'Msg_02', ''),
(77, 'Msg_03', ''),
(78, 'Msg_605', 'Please enter: @text@'),
(79, 'NOT_INTEGER', '@text@ must be a number.'),
(80, 'NULL', 'Please enter: @text@'),
(81, 'Normal', 'Saved successfully.'),
(82, 'NotNumber', '@text@ must be a number.'),
(83, 'NotSelect', 'Please select at least one row.'),
(84, 'NotSelectedRowDelete', 'Please select at least one row.'),
(85, 'NoteFill', 'Please enter: @text@'),
(86, 'OK', 'Saved successfully.'),
(87, 'Please_Select_Item', 'Please select at least one row.'),
(88, 'Require', 'Please enter: @text@'),
(89, 'SaveSucceed', 'Saved successfully.'),
(90, 'SaveSuccessful', 'Saved successfully.'),
(91, 'SelectRow', 'Please select at least one row.'),
(92, 'SelectedRow', 'Please select at least one row.'),
(93, 'UpdatedSuccess', 'Saved successfully.'),
(94, 'Validate', 'Invalid data: @text@'),
(95, '_3', 'Please select at least one row.'),
(96, 'alSucc', 'Saved successfully.'),
(97, 'delsuccess', 'Deleted successfully.'),
(98, 'select', 'Please select at least one row.'),
(99, 'success', 'Saved successfully.');

-- System parameters (clsUtil.GetSysParam reads [Value] by [Name]); mail goes to the local SMTP sink of ./run.
CREATE TABLE tblLS_SystemParam (
    Name VARCHAR(100) PRIMARY KEY,
    Value VARCHAR(500)
);
INSERT INTO tblLS_SystemParam (Name, Value) VALUES ('MailServer', '127.0.0.1'), ('MailPort', '25');
