/*
 * Supplies shared constants and enums for roles, status codes, the date format and message codes,
 * plus clsUtil, a set of static helpers for web pages. The page helpers work through the master
 * page's ContentPlaceHolder "CPH". sImpactFromDB walks its controls with GetAllControl and fills
 * them from the first row a stored procedure returns. ShowMsgBox writes to its lblMessage label,
 * using the message table the static constructor loads once. Other helpers fill drop-down lists,
 * read employee and user data, build menus cached per GlbUserID through DataCache, format numbers,
 * parse dates and send mail.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Framework.Com;
using HRMCore.Class.LS;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using System.Drawing;
using System.Globalization;

namespace HRMCore.Com
{
    /// <summary>
    /// clsUtil derives from this class, which lets its members write Msg, SysPage and the role
    /// constants without a prefix.
    /// </summary>
    public class clsSysParam
    {
        //Common role
        public const int roleNone = 0;
        /// <summary>
        /// These values are reused by SysRole, enumRoles and EUserRoles, so changing one constant
        /// changes all three.
        /// </summary>
        public const int roleStaff = 1;
        public const int roleLineManager = 2;
        public const int roleTraining = 3;
        public const int roleAdmin = 4;

        public const string StatusPlan = "1";
        public const string StatusChanged = "2";
        public const string StatusCancel = "3";
        public const string StatusFinish = "4";
        public const string StatusRunning = "5";

        /// <summary>
        /// GetDate uses this format with the invariant culture: a two-digit day, a two-digit month
        /// and a four-digit year, separated by slashes.
        /// </summary>
        public const string dateFormat = "dd/MM/yyyy";

        /// <summary>
        /// GetMessage looks up each member's integer value as MsgCode in the message table.
        /// ShowMsgBox treats None as "show the given text" rather than as a lookup.
        /// </summary>
        public enum Msg
        {
            None = 0,
            SaveSuccess = 1,
            DeleteSuccess = 2,
            NoSelect = 3,
            ValidMissing = 4,
            ValidNumeric = 5,
            ValidSelectSkillGroup = 6,
            ValidSkillParent = 7,
            Error = 8,
            err_Disconnect = 9,
            Failed = 10,
            Custome = 11,
            ErrMessage = 12,
            Save = 13,
            ERROR = 14,
            Msg_000 = 15,
            cError = 16,
            ErrOthers = 17,
            ErrorAlert = 18,
            ExceptionError = 19,
            Errors = 20,
            ExceptionSys = 21,
            Msg_00_Error = 22,
            Msg11 = 23,
            PlainMsg = 24,
            ValueNotExist = 25,
            ErrData = 26,
            Other = 27,
            alErr = 28,
            exception = 29,
            Exists = 30,
            SaveUnSucc = 31,
            Success = 32,
            SysError = 33,
            Fail = 34,
            Information = 35,
            Message = 36,
            Msg1 = 37,
            Save_Complete = 38,
            Delete = 39,
            DeleteOK = 40,
            DeleteSucceeded = 41,
            Deleted = 42,
            Err = 43,
            Msg_003 = 44,
            Msg_04 = 45,
            NotSelected = 46,
            SAVE_SUCCESS = 47,
            SaveOK = 48,
            Save_Success = 49,
            Saved = 50,
            Warning = 51,
            msgError = 52,
            ActionSuccess = 53,
            CHECK_ONE_ITEM = 54,
            CheckData = 55,
            CheckIntData = 56,
            ChooseItemToDelete = 57,
            DEL_SUCCESS = 58,
            DeleteNoItem = 59,
            DeletedSuccess = 60,
            EmptyInput = 61,
            Emty = 62,
            FillData = 63,
            GetStr = 64,
            Info = 65,
            InputValidation = 66,
            Inserted = 67,
            MandatoryError = 68,
            MissingData = 69,
            MissingInformation = 70,
            Missing_Input = 71,
            Msg5 = 72,
            Msg_001 = 73,
            Msg_004 = 74,
            Msg_005 = 75,
            Msg_02 = 76,
            Msg_03 = 77,
            Msg_605 = 78,
            NOT_INTEGER = 79,
            NULL = 80,
            Normal = 81,
            NotNumber = 82,
            NotSelect = 83,
            NotSelectedRowDelete = 84,
            NoteFill = 85,
            OK = 86,
            Please_Select_Item = 87,
            Require = 88,
            SaveSucceed = 89,
            SaveSuccessful = 90,
            SelectRow = 91,
            SelectedRow = 92,
            UpdatedSuccess = 93,
            Validate = 94,
            _3 = 95,
            alSucc = 96,
            delsuccess = 97,
            select = 98,
            success = 99
        }

        public enum SysPage
        {
            Login,
            Default
        }

        /// <summary>
        /// GetSysParam uses each member's name as the [Name] key in tblLS_SystemParam, so renaming
        /// a member changes the row it reads.
        /// </summary>
        public enum SysParam
        {
            MailServer, MailPort
        }

        /// <summary>Roles of clsEmpInfo.UserRole, with the values of the role constants above.</summary>
        public enum SysRole
        {
            /// <summary>
            /// Casting the Roles number to this enum does not check the value, so a value with no
            /// member here, such as roleStaff's 1, is kept as an unnamed SysRole.
            /// </summary>
            LineManager = roleLineManager,
            System = roleTraining,
            Administration = roleAdmin
        }

        /// <summary>Page roles (PageComNotPer.UserRoles) compared as numbers.</summary>
        public static class enumRoles
        {
            public const int r_nonsupervisor = roleStaff;
            public const int r_supervisor = roleLineManager;
        }
    }

    /// <summary>Page roles (PageComNotPer.UserRoles), with the values of clsSysParam's role constants.</summary>
    public enum EUserRoles
    {
        Staff = clsSysParam.roleStaff,
        Training = clsSysParam.roleTraining
    }

    public class clsUtil : clsSysParam
    {
        /// <summary>
        /// The static constructor fills this table once, and every caller shares it. GetMessage
        /// reads it.
        /// </summary>
        private static DataTable dtMsg = new DataTable();
        private static DataTable dtFunction = new DataTable();

        /// <summary>
        /// Runs once before clsUtil is first used. If either query throws, the type fails to
        /// initialize, and every later use of clsUtil in that application domain throws
        /// TypeInitializationException.
        /// </summary>
        static clsUtil()
        {
            dtMsg = clsCommon.GetDataTable("spfrmLS_MasterList @Activity = 'GetMessageAll'");
            dtFunction = clsCommon.GetDataTable("spfrmLS_MasterList @Activity = 'GetFunctionList'");
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' literal in command text; for
        /// example, it's becomes it''s. A null value becomes an empty string.
        /// </summary>
        private static string SqlQuote(string strValue)
        {
            return strValue == null ? "" : strValue.Replace("'", "''");
        }

        /// <summary>
        /// Fills the page's controls from one record. sp_Common supplies the procedure's parameter
        /// list, and the record comes from running the procedure with strActivity and one ID
        /// parameter. Each collected control whose ID, minus its three-character prefix, names a
        /// parameter gets that column's value. Returns "" on success or when no row is found;
        /// otherwise it returns the exception message.
        /// </summary>
        public static string sImpactFromDB(string strID, string strIDValue, string strActivity, Page page, string strProcedureName)
        {
            DataTable dtColumn = new DataTable();
            dtColumn = clsCommon.GetDataTable("sp_Common @ObjName=N'" + SqlQuote(strProcedureName) + "'");

            DataTable dtData = new DataTable();
            // strID is written before '=' as the parameter name, so it must carry the @ sign, for
            // example "@EmployeeID".
            dtData = clsCommon.GetDataTable(strProcedureName + " @Activity='" + SqlQuote(strActivity) + "', " + strID + "= '" + SqlQuote(strIDValue) + "'");

            if (dtData == null) return "";
            if (!(dtData.Rows.Count > 0)) return "";

            ContentPlaceHolder content = (ContentPlaceHolder)page.Master.FindControl("CPH");

            try
            {
                // strControl is a per-thread static field, so it must be reset before each scan.
                strControl = "";
                GetAllControl(content);

                // GetAllControl ends every ID with '$', so Split leaves an empty last element. The
                // loop stops at Length - 1 to skip it; for example, "txtName$chkActive$" gives
                // three elements and two passes.
                string[] arrControl = strControl.Trim().Split('$');
                for (int i = 0; i < arrControl.Length - 1; i++)
                {
                    String name = arrControl.GetValue(i).ToString().Trim().Substring(3);
                    // Worked case: the control txtFullName gives FullName, which matches only if
                    // dtColumn has a columnname of '@FullName'. Controls without a matching
                    // parameter are left alone.
                    DataRow[] dr = dtColumn.Select("columnname ='@" + arrControl.GetValue(i).ToString().Trim().Substring(3) + "'");
                    if (dr.Length > 0)
                    {
                        // A matched parameter must also be a column of the result row. If it is
                        // not, the indexer throws, the catch returns the message, and the controls
                        // later in the list are not filled.
                        string strValue = dtData.Rows[0][arrControl.GetValue(i).ToString().Trim().Substring(3)].ToString();
                        SetValueControl(content, arrControl.GetValue(i).ToString().Trim(), strValue);
                    }
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return "";
        }

        /// <summary>
        /// Picks the setter by the control's short type name. Any other type, including
        /// MyDropDownListControl, which GetAllControl collects, falls through to default and keeps
        /// its value.
        /// </summary>
        private static void SetValueControl(ContentPlaceHolder content, string strControlName, string strValue)
        {
            strValue = strValue.Trim();
            // Every exception is swallowed. A SelectedValue missing from the list, or text that
            // Convert.ToBoolean cannot read, leaves the control as it was and shows no message.
            try
            {
                Control ctrl = content.FindControl(strControlName);
                if (ctrl != null)
                {
                    // The short name is the text after the last '.'; for example,
                    // System.Web.UI.WebControls.TextBox gives TextBox. The match is exact and
                    // case-sensitive, so a subclass with another type name is not handled.
                    switch (ctrl.GetType().ToString().Trim().Substring(ctrl.GetType().ToString().Trim().LastIndexOf(".") + 1).ToString().Trim())
                    {
                        case "TextBox":
                            ((TextBox)ctrl).Text = strValue;
                            break;

                        case "Label":
                            ((Label)ctrl).Text = strValue;
                            break;

                        case "DropDownList":
                            // Boolean columns arrive as "True" or "False" and are mapped to "1" or
                            // "0", the values CreateDropDownTrueFalse uses.
                            if (strValue.ToUpper() == "TRUE" || strValue.ToUpper() == "FALSE")
                            {
                                string strBit = strValue.ToUpper() == "TRUE" ? "1" : "0";
                                // Lists without "1"/"0" items, such as the gender list, take "true"/"false".
                                if (((DropDownList)ctrl).Items.FindByValue(strBit) == null) strBit = strValue.ToLower();
                                ((DropDownList)ctrl).SelectedValue = strBit;
                            }
                            else
                            {
                                ((DropDownList)ctrl).SelectedValue = strValue;
                            }
                            break;

                        case "RadioButtonList":
                            ((RadioButtonList)ctrl).SelectedValue = strValue;
                            break;

                        // Convert.ToBoolean reads only "true" or "false", in any case. A value
                        // such as "1" throws, and the catch leaves the box unchanged.
                        case "CheckBox":
                            ((CheckBox)ctrl).Checked = Convert.ToBoolean(strValue);
                            break;

                        case "RadioButton":
                            ((RadioButton)ctrl).Checked = Convert.ToBoolean(strValue);
                            break;

                        default:
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        [ThreadStatic]
        private static string strControl = "";
        /// <summary>
        /// Walks the tree depth first. A control with children is only descended into, while a leaf
        /// of a listed type is appended as its ID plus "$" when the ID is longer than three
        /// characters and is not chkSelect in any case. An exception ends the walk quietly and
        /// keeps the IDs found so far.
        /// </summary>
        private static void GetAllControl(Control pRootCtl)
        {
            string strType;
            string strError;
            try
            {
                foreach (Control ctl in pRootCtl.Controls)
                {
                    if (ctl.HasControls())
                    {
                        GetAllControl(ctl);
                    }
                    else
                    {
                        strType = ctl.GetType().ToString().Trim().Substring(ctl.GetType().ToString().Trim().LastIndexOf(".") + 1).ToString().Trim();
                        if (strType.ToUpper() == "TEXTBOX" || strType.ToUpper() == "CHECKBOX" || strType.ToUpper() == "RADIOBUTTONLIST" ||
                            strType.ToUpper() == "DROPDOWNLIST" || strType.ToUpper() == "RADIOBUTTON" || strType.ToUpper() == "MYDROPDOWNLISTCONTROL" ||
                            strType.ToUpper() == "LABEL")
                            if (ctl.ID != null && ctl.ID.Trim().ToUpper() != "CHKSELECT")
                                if (ctl.ID.Trim().Length > 3) strControl += ctl.ID.Trim() + "$";
                    }
                }
            }
            catch (Exception ex)
            {
                strError = ex.Message.ToString();
            }
        }

        /// <summary>
        /// An empty string counts as numeric. Parsing uses the invariant culture with
        /// NumberStyles.Any, so "1,234.5" and " -3 " pass. Null gets past the empty check, reaches
        /// TryParse and returns false.
        /// </summary>
        public static bool IsNumeric(string Expression)
        {
            if (Expression == "") return true;
            bool blnResult;
            double dNum;
            blnResult = Double.TryParse(Convert.ToString(Expression), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dNum);
            return blnResult;
        }

        /// <summary>
        /// Works like IsNumeric but for Int32. "12.0" passes because zero fractional digits are
        /// allowed, while "12.5" or a value outside the Int32 range returns false.
        /// </summary>
        public static bool IsInteger(string Expression)
        {
            if (Expression == "") return true;
            bool blnResult;
            int dNum;
            blnResult = Int32.TryParse(Convert.ToString(Expression), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dNum);
            return blnResult;
        }

        /// <summary>
        /// Shows strMess; when it is empty, the message of msgCode from the message table.
        /// Errors show in red, other messages in blue.
        /// </summary>
        public static void ShowMsgBox(Page page, clsSysParam.Msg msgCode, string strMess = "", bool blnIsError = false)
        {
            // The label must be named lblMessage inside the master page's CPH placeholder; without
            // it, the call does nothing.
            ContentPlaceHolder content = (ContentPlaceHolder)page.Master.FindControl("CPH");

            Label lblMsg = (Label)content.FindControl("lblMessage");
            if (lblMsg == null) return;

            if (blnIsError) lblMsg.ForeColor = Color.Red;
            else lblMsg.ForeColor = Color.Blue;

            // Msg.None always shows strMess, even an empty one, which clears the label. A code
            // with no entry in the message table also leaves the label empty.
            if (msgCode == clsSysParam.Msg.None || !string.IsNullOrEmpty(strMess)) lblMsg.Text = strMess;
            else lblMsg.Text = GetMessage(msgCode);
        }

        public enum ENumMsgBox { MsgBox_Alert, MsgBox_SaveSuccess, MsgBox_DeleteRows, MsgBox_DeleteSuccess }

        /// <summary>
        /// As ShowMsgBox with the code of the box: none for an alert, else SaveSuccess, NoSelect (no
        /// rows chosen to delete) or DeleteSuccess.
        /// </summary>
        public static void ShowMsgBox(Page page, ENumMsgBox msgBox, string strMess, bool blnIsError)
        {
            // The array is indexed by the ENumMsgBox value, so its order must follow the enum's
            // declaration. A new ENumMsgBox member without a matching entry throws
            // IndexOutOfRangeException.
            clsSysParam.Msg[] codes = { Msg.None, Msg.SaveSuccess, Msg.NoSelect, Msg.DeleteSuccess };
            ShowMsgBox(page, codes[(int)msgBox], strMess, blnIsError);
        }

        /// <summary>
        /// Only the text is cleared; the colour set by the last ShowMsgBox call stays.
        /// </summary>
        public static void HideMsgBox(Page page)
        {
            ContentPlaceHolder content = (ContentPlaceHolder)page.Master.FindControl("CPH");

            Label lblMsg = (Label)content.FindControl("lblMessage");
            if (lblMsg == null) return;

            lblMsg.Text = "";
        }

        public static string GetMessage(clsSysParam.Msg msgCode)
        {
            try
            {
                // The enum is turned into its integer for a numeric filter; for example,
                // SaveSuccess gives "MsgCode=1". The first matching row's Message is returned, and
                // no match or any exception gives "".
                DataRow[] dr = dtMsg.Select("MsgCode=" + ((int)Enum.Parse(typeof(clsSysParam.Msg), msgCode.ToString())).ToString());
                if (dr.Length > 0) return dr[0]["Message"].ToString();
                else return "";
            }
            catch
            {
                return "";
            }
        }

        public static void CreateDropDownTrueFalse(DropDownList cbo)
        {
            cbo.Items.Clear();
            // The blank entry carries "-1". Yes and No carry "1" and "0", which are the values
            // SetValueControl selects for True and False.
            cbo.Items.Add(new ListItem("", "-1"));
            cbo.Items.Add(new ListItem("Yes", "1"));
            cbo.Items.Add(new ListItem("No", "0"));
        }

        public static void CreateDropDownGender(DropDownList cbo)
        {
            cbo.Items.Clear();
            // The blank entry carries "-1" here too, but the values are the text "true" and
            // "false", not "1" and "0".
            cbo.Items.Add(new ListItem("Please select", "-1"));
            cbo.Items.Add(new ListItem("Male", "true"));
            cbo.Items.Add(new ListItem("Female", "false"));
        }

        /// <summary>
        /// The table from clsAllCombo.GetDataCombo must have columns named Name and ID, which the
        /// binding uses for the item text and value.
        /// </summary>
        public static void CreateDropDown(DropDownList cbo, string strTableName, string strFields, string strSort, bool blnAll)
        {
            clsAllCombo c = new clsAllCombo();
            cbo.Items.Clear();
            cbo.DataSource = c.GetDataCombo(strTableName, strFields, "", strSort, "").DefaultView;
            cbo.DataTextField = "Name";
            cbo.DataValueField = "ID";
            cbo.DataBind();
            // The optional first entry has an empty value, which the clsEmpskillProfile search
            // filters send as DBNull if the value is passed on to them.
            if (blnAll) cbo.Items.Insert(0, new ListItem("Select...", ""));
            // The first item is always selected after binding; with blnAll, that is the
            // placeholder entry.
            if (cbo.Items.Count > 0) cbo.SelectedIndex = 0;
        }

        /// <summary>
        /// Works like the overload above, except that the placeholder entry shows strDefault.
        /// </summary>
        public static void CreateDropDown(DropDownList cbo, string strTableName, string strFields, string strSort, bool blnAll, string strDefault)
        {
            clsAllCombo c = new clsAllCombo();
            cbo.Items.Clear();
            cbo.DataSource = c.GetDataCombo(strTableName, strFields, "", strSort, "").DefaultView;
            cbo.DataTextField = "Name";
            cbo.DataValueField = "ID";
            cbo.DataBind();
            if (blnAll) cbo.Items.Insert(0, new ListItem(strDefault, ""));
            if (cbo.Items.Count > 0) cbo.SelectedIndex = 0;
        }

        /// <summary>
        /// Works like the first overload, with strWhere passed to GetDataCombo to narrow the rows.
        /// </summary>
        public static void CreateDropDown(DropDownList cbo, string strTableName, string strFields, string strWhere, string strSort, bool blnAll)
        {
            clsAllCombo c = new clsAllCombo();
            cbo.Items.Clear();
            cbo.DataSource = c.GetDataCombo(strTableName, strFields, strWhere, strSort, "").DefaultView;
            cbo.DataTextField = "Name";
            cbo.DataValueField = "ID";
            cbo.DataBind();
            if (blnAll) cbo.Items.Insert(0, new ListItem("Select...", ""));
            if (cbo.Items.Count > 0) cbo.SelectedIndex = 0;
        }

        /// <summary>
        /// Binds the rows of pstrSQL, run as given, using the caller's column names for the item
        /// text and value.
        /// </summary>
        public static void CreateDropDownSQL(DropDownList cbo, string pstrSQL, string strFieldName, string strFieldID, bool blnAll)
        {
            clsAllCombo c = new clsAllCombo();
            cbo.Items.Clear();
            cbo.DataSource = clsCommon.GetDataTable(pstrSQL).DefaultView;
            cbo.DataTextField = strFieldName;
            cbo.DataValueField = strFieldID;
            cbo.DataBind();
            if (blnAll) cbo.Items.Insert(0, new ListItem("Select...", ""));
            if (cbo.Items.Count > 0) cbo.SelectedIndex = 0;
        }

        /// <summary>
        /// Reads the employee with spfrmHR_Employee 'GetDataByID'. If no row is found, every field
        /// keeps its default. Any exception, such as an empty CompanyID that int.Parse rejects,
        /// returns a fresh empty clsEmpInfo and drops the fields already copied.
        /// </summary>
        public static clsEmpInfo GetEmpInfo(string EmpID)
        {
            clsEmpInfo Emp = new clsEmpInfo();

            try
            {
                DataTable dt = clsCommon.GetDataTable("spfrmHR_Employee @Activity ='GetDataByID', @EmployeeID='" + SqlQuote(EmpID) + "'");

                if (dt != null)
                    if (dt.Rows.Count > 0)
                    {
                        Emp.EmployeeMaster = dt.Rows[0]["EmployeeCode"].ToString();
                        Emp.FullName = dt.Rows[0]["FullName"].ToString();
                        Emp.CompanyID = int.Parse(dt.Rows[0]["CompanyID"].ToString());
                        Emp.DeptID = int.Parse(dt.Rows[0]["DeptID"].ToString());
                        Emp.SectionID = int.Parse(dt.Rows[0]["SectionID"].ToString());
                        Emp.CompanyName = dt.Rows[0]["CompanyName"].ToString();
                        Emp.DeptName = dt.Rows[0]["DeptName"].ToString();
                        Emp.SectionName = dt.Rows[0]["SectionName"].ToString();
                        Emp.GroupID = dt.Rows[0]["GroupID"].ToString();
                        Emp.Email = dt.Rows[0]["Email"].ToString();
                        Emp.JobTitleName = dt.Rows[0]["JobTitleName"].ToString();
                    }
            }
            catch { return new clsEmpInfo(); }

            return Emp;
        }

        /// <summary>
        /// As GetEmpInfo(EmpID), for the signed-in user UserID, whose role is the Roles column of
        /// spfrmSYS_User 'GetUserID' (left unset when there is none).
        /// </summary>
        public static clsEmpInfo GetEmpInfo(int UserID, string EmpID)
        {
            // The employee fields come from the overload above. UserID is set even when that
            // lookup finds nothing.
            clsEmpInfo Emp = GetEmpInfo(EmpID);
            Emp.UserID = UserID;
            try
            {
                SqlCommand cmd = new SqlCommand("spfrmSYS_User");
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetUserID");
                cmd.Parameters.AddWithValue("@UserID", UserID);
                // clsDB.sConnection is static, so the system database is selected only for this
                // read. The finally block resets it even when the read fails, setting it to
                // Config.ConnectionString rather than to the value it held before.
                clsDB.sConnection = Config.ConnectionString_SYS;
                DataRow dr = clsDB.GetDataRow(cmd);
                if (dr != null) Emp.UserRole = (clsSysParam.SysRole)int.Parse(dr["Roles"].ToString());
            }
            catch { }
            finally { clsDB.sConnection = Config.ConnectionString; }
            return Emp;
        }

        public static string GetFunctionTitle(string strURL)
        {
            try
            {
                // Worked case: "/hr/Login.aspx?x=1" loses its path to give "Login.aspx?x=1", then
                // loses its query to give "Login.aspx", which returns "LOGIN".
                if (strURL.LastIndexOf("/") >= 0) strURL = strURL.Substring(strURL.LastIndexOf("/") + 1);
                if (strURL.LastIndexOf("?") >= 0) strURL = strURL.Substring(0, strURL.LastIndexOf("?"));

                if (strURL.Trim().ToUpper() == SysPage.Login.ToString().ToUpper() + ".ASPX") return "LOGIN";
                if (strURL.Trim().ToUpper() == SysPage.Default.ToString().ToUpper() + ".ASPX") return "HOME";

                // Any other page takes its title from Mession.PageName. If an exception occurs,
                // its message is returned as the title.
                return Mession.PageName;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Builds the top menu once per GlbUserID ("" when the session has none) and stores it in
        /// DataCache. It then returns the cached DataSet, so callers with the same key share one
        /// instance.
        /// </summary>
        public static DataSet GetTopMenu(System.Web.SessionState.HttpSessionState session)
        {
            DataSet dstMenu = new DataSet();

            string strUserGroupID = session["GlbUserID"] == null ? "" : session["GlbUserID"].ToString();
            if (DataCache.GetCache("TopMenu_" + strUserGroupID) == null)
            {
                string _strLang = "EN";
                _strLang = Config.LangID;
                string strConn = Config.ConnectionString_SYS;
                using (SqlConnection cn = new SqlConnection(strConn))
                {
                    string strSQL = "spfrmMenu";
                    SqlCommand cm = new SqlCommand(strSQL, cn);
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Parameters.AddWithValue("@Activity", "GetTopMenu2");
                    // A null LangID is sent as an empty string.
                    cm.Parameters.AddWithValue("@Language", (object)_strLang ?? "");
                    cm.Parameters.AddWithValue("@UserGroupID", strUserGroupID);

                    SqlDataAdapter da = new SqlDataAdapter(cm);
                    da.Fill(dstMenu);
                    da.Dispose();
                }

                dstMenu.DataSetName = "Menus";
                dstMenu.Tables[0].TableName = "Menu";

                // Links each row's Parent to a MenuID in the same table. Because constraints are
                // created, a Parent value that matches no MenuID makes Relations.Add throw.
                // Setting Nested to true makes the DataSet's XML place child rows inside their
                // parents.
                DataRelation relation = new DataRelation("ParentChild",
                                dstMenu.Tables["Menu"].Columns["MenuID"], dstMenu.Tables["Menu"].Columns["Parent"], true);
                relation.Nested = true;
                dstMenu.Relations.Add(relation);

                DataCache.SetCache("TopMenu_" + strUserGroupID, dstMenu);
            }
            dstMenu = (DataSet)DataCache.GetCache("TopMenu_" + strUserGroupID);
            return dstMenu;
        }

        public static DataTable GetLeftMenu(System.Web.SessionState.HttpSessionState session, string strPage)
        {
            DataTable dtTable = new DataTable();

            string strUserGroupID = session["GlbUserID"] == null ? "" : session["GlbUserID"].ToString();
            // The query depends only on strPage. The user ID only separates cache entries, so each
            // user gets their own copy of the same rows.
            if (DataCache.GetCache("LeftMenu_" + strPage + "_" + strUserGroupID) == null)
            {
                dtTable = clsCommon.GetDataTable("spfrmLS_MasterList @Activity = 'GetLeftMenu', @Page='" + SqlQuote(strPage) + "'");
                DataCache.SetCache("LeftMenu_" + strPage + "_" + strUserGroupID, dtTable);
            }
            dtTable = (DataTable)DataCache.GetCache("LeftMenu_" + strPage + "_" + strUserGroupID);

            return dtTable;
        }

        public static DataTable GetModuleList(System.Web.SessionState.HttpSessionState session)
        {
            DataTable dtTable = new DataTable();

            string strUserGroupID = session["GlbUserID"] == null ? "" : session["GlbUserID"].ToString();
            
            // Uses the same caching as GetLeftMenu, keyed by user only, with a query that takes no
            // parameters.
            if (DataCache.GetCache("Module_" + strUserGroupID) == null)
            {
                dtTable = clsCommon.GetDataTable("spfrmLS_MasterList @Activity = 'GetModuleList'");
                DataCache.SetCache("Module_" + strUserGroupID, dtTable);
            }
            dtTable = (DataTable)DataCache.GetCache("Module_" + strUserGroupID);

            return dtTable;
        }

        public static string getSelectedValue(CascadingDropDown cbo)
        {
            try
            {
                string value;
                value = cbo.SelectedValue;
                // Keeps the text before the first ':'; for example, "12:Sales" gives "12". A null
                // SelectedValue makes IndexOf throw, and the catch returns the value unchanged.
                if (value.IndexOf(":") >= 0) value = value.Substring(0, value.IndexOf(":"));
                return value;
            }
            catch
            {
                return cbo.SelectedValue;
            }
        }

        public static string ToNumeric(string str)
        {
            // Both ',' and '.' are removed, so "1,234.50" gives "123450". Blank input gives "0",
            // and null throws.
            string a = str.Trim().Replace(",", "").Replace(".", "");
            a = (a == "") ? "0" : a;
            return a;
        }

        public static string ToCurrency(string str)
        {
            try
            {
                if (str.Trim() == "") return "0";
                // The format "0,0" groups thousands by the current culture and rounds to a whole
                // number; for example, 1234567 gives 1,234,567 where ',' is the group separator.
                // Zero would show as "00", so it is turned into "0". Text that cannot be parsed is
                // returned unchanged.
                string s = String.Format("{0:0,0}", decimal.Parse(str));
                if (s == "00") s = "0";
                return s;
            }
            catch (Exception err)
            {
                return str;
            }
        }
        #region "Email"
        public static string GetSysParam(clsSysParam.SysParam param)
        {
            try
            {
                // The enum's name is the key; for example, SysParam.MailPort reads the row whose
                // [Name] is 'MailPort'. When no row matches, Rows[0] throws and the catch returns
                // "".
                DataTable dt = clsCommon.GetDataTable("Select [Value] from tblLS_SystemParam where [Name] = '" + param + "'");
                if (dt != null)
                    if (dt.Rows.Count >= 0)
                        return dt.Rows[0]["Value"].ToString();

                return "";
            }
            catch (Exception err)
            {
                return "";
            }
        }

        /// <summary>
        /// Sends an HTML message in UTF-8 through the SMTP server named in tblLS_SystemParam, which
        /// is read on every call; an empty port falls back to 25. Returns "" on success and the
        /// exception message on any failure, so callers must test the string.
        /// </summary>
        public static string SendMail(string sFromMail, string sToMail, string sSubject, string sBody)
        {
            try
            {
                string strMailServer = GetSysParam(clsSysParam.SysParam.MailServer);
                string strMailPort = GetSysParam(clsSysParam.SysParam.MailPort);

                System.Net.Mail.MailMessage objMail = new System.Net.Mail.MailMessage(sFromMail, sToMail, sSubject, sBody);
                objMail.BodyEncoding = System.Text.Encoding.UTF8;
                objMail.IsBodyHtml = true;
                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
                smtp.Host = strMailServer;
                smtp.Port = int.Parse((strMailPort == "") ? "25" : strMailPort);
                smtp.Send(objMail);

                return "";
            }
            catch (Exception err)
            {
                return err.Message;
            }
        }
        #endregion

        public static DateTime GetDate(string sDate)
        {
            // No exception is caught here: text that does not match dd/MM/yyyy throws
            // FormatException to the caller. AllowWhiteSpaces lets spaces around and between the
            // parts through.
            return DateTime.ParseExact(sDate, clsSysParam.dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces);
        }
    }
}
