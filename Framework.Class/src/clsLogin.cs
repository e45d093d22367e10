/*
 * Authenticates a user by one of three routes and, on success, copies the matched account row's
 * full name, user ID, employee ID and theme into Mession values. It also resets that user's
 * permissions and drops the user's cached menu and page entries. Callers set UserName, Password,
 * LangID, IsDomain and sAssembly before calling a login method. An empty string means success;
 * FormLogin otherwise returns an HTML list item in English or Vietnamese, and WindowsLogin returns
 * "NotOK". CheckLogin only tests credentials and writes no shared state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.DirectoryServices;
using Framework.LicenceKey;
using Framework.Com;

namespace Framework.Class
{
    public class clsLogin
    {
        private Control _cPage;
        public Control cPage
        {
            get { return _cPage; }
            set { _cPage = value; }
        }

        /// <summary>
        /// Defaults to true, so FormLogin takes the LDAP route unless a caller sets IsDomain to
        /// false or the user name is "sa".
        /// </summary>
        private bool isDomain = true;
        public bool IsDomain
        {
            get { return isDomain; }
            set { isDomain = value; }
        }
        private string langID;
        public string LangID
        {
            get { return langID; }
            set { langID = value; }
        }
        private string _UserName;
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        private string _Password;
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        private string _User;
        public string User
        {
            get { return _User; }
            set { _User = value; }
        }
        private string _UserID;
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        /// <summary>
        /// One Key instance is reused across calls; FormLogin overwrites its Text and sAssembly
        /// each time before validating.
        /// </summary>
        private Key k = new Key();

        /// <summary>
        /// Passed into the licence key check; when the key passes, Mession.GlbAssembly takes the
        /// key's sAssembly, not this field directly.
        /// </summary>
        private string sassembly = "";

        public string sAssembly
        {
            get { return sassembly; }
            set { sassembly = value; }
        }

        /// <summary>
        /// Hàm dùng để login khi sử dụng user domain
        /// </summary>
        public string WindowsLogin()
        {
            // No password is checked here; success depends only on LoginDomain returning a row for
            // UserName.
            string s_return = "NotOK";
            System.Data.DataRow dr = clsSetPermission.LoginDomain(this.UserName);

            if (dr != null)
            {
                Mession.GlbUserName = this.UserName;
                Mession.GlbUser = dr["sFullName"].ToString().Trim();
                Mession.GlbUserID = dr["UserID"].ToString().Trim();
                Mession.GlbEmpIDUserID = dr["EmployeeID"].ToString().Trim();
                Mession.GlbEmpThemes = dr["PageThemes"].ToString().Trim();
                clsSetPermission.ResetUserPermisstion(dr["UserID"].ToString());
                DataCache.RemoveCache("TopMenu_" + dr["UserID"].ToString().Trim());
                DataCache.RemoveUserCache("pageinfo_", dr["UserID"].ToString().Trim());
                // "1" marks the session as a domain account; the database-password route in
                // FormLogin sets "0".
                Mession.GlbIsAccDomain = "1";

                s_return = "";
            }

            return s_return;
        }

        /// <summary>
        /// Hàm dùng để login khi sử dụng user trên form login.aspx
        /// </summary>
        public string FormLogin()
        {
            string s_return = "";
            bool b_check;
            System.Data.DataRow dr;

            // "sa" skips the account tables: CheckKeySystem validates the password and the session
            // gets fixed values with user ID "0". Only TopMenu_0 is cleared, and no permission
            // reset or page-info cache removal happens.
            if (this.UserName == "sa")
            {
                if (clsSetPermission.CheckKeySystem(this.Password))
                {

                    Mession.GlbUserName = this.UserName;
                    Mession.GlbUser = "System";
                    Mession.GlbUserID = "0";
                    Mession.GlbEmpIDUserID = "";
                    Mession.GlbEmpThemes = "UglyRed";
                    DataCache.RemoveCache("TopMenu_0");
                    Mession.GlbIsAccDomain = "0";

                    s_return = "";
                }
                else
                {
                    // The comparison with "VN" is exact; any other value, including null, gives
                    // the English message.
                    if (this.langID == "VN")
                        s_return = "<LI>Đăng nhập không chính xác. Vui lòng thử lại!!!</LI>";
                    else
                        s_return = "<LI>Invalid your account. Please try again!!!</LI>";

                }
            }
            else if (isDomain == true)
            {

                // The domain route has two steps. CheckLoginDomain validates the credentials
                // against Config.Ldap_Domain, then LoginDomain must find a row. Valid domain
                // credentials with no row yield the "not Permission" message, not the
                // invalid-account one.
                b_check = clsSetPermission.CheckLoginDomain(Config.Ldap_Domain, this.UserName, this.Password);
                if (b_check)
                {
                    dr = clsSetPermission.LoginDomain(this.UserName);
                    if (dr != null)
                    {
                    
                        Mession.GlbUserName = this.UserName;
                        Mession.GlbUser = dr["sFullName"].ToString().Trim();
                        Mession.GlbUserID = dr["UserID"].ToString().Trim();
                        Mession.GlbEmpIDUserID = dr["EmployeeID"].ToString().Trim();
                        Mession.GlbEmpThemes = dr["PageThemes"].ToString().Trim();
                        clsSetPermission.ResetUserPermisstion(dr["UserID"].ToString());
                        // The cached top menu and page rights are dropped after the permission reset, so
                        // the next request rebuilds them for this user.
                        DataCache.RemoveCache("TopMenu_" + dr["UserID"].ToString().Trim());
                        DataCache.RemoveUserCache("pageinfo_", dr["UserID"].ToString().Trim());
                        Mession.GlbIsAccDomain = "1";

                        s_return = "";
                    }
                    else
                    {
                        if (this.langID == "VN")
                            s_return = "<LI>User chưa được gán quyền!!!</LI>";
                        else
                            s_return = "<LI>User not Permission. Please contact administrator!!!</LI>";
                    }
                }
                else
                {
                    if (this.langID == "VN")
                        s_return = "<LI>Đăng nhập không chính xác. Vui lòng thử lại!!!</LI>";
                    else
                        s_return = "<LI>Invalid your account. Please try again!!!</LI>";
                }
            }
            else
            {

                // Non-domain route: clsSetPermission.CheckLogin checks name and password together
                // and yields the account row, or null when they don't match.
                dr = clsSetPermission.CheckLogin(this.UserName, this.Password);
                if (dr != null)
                {
    
                    Mession.GlbUserName = this.UserName;
                    Mession.GlbUser = dr["sFullName"].ToString().Trim();
                    Mession.GlbUserID = dr["UserID"].ToString().Trim();
                    Mession.GlbEmpIDUserID = dr["EmployeeID"].ToString().Trim();
                    Mession.GlbEmpThemes = dr["PageThemes"].ToString().Trim();
                    clsSetPermission.ResetUserPermisstion(dr["UserID"].ToString());
                    DataCache.RemoveCache("TopMenu_" + dr["UserID"].ToString().Trim());
                    DataCache.RemoveUserCache("pageinfo_", dr["UserID"].ToString().Trim());
                    Mession.GlbIsAccDomain = "0";

                    s_return = "";
                }
                else
                {
                    if (this.langID == "VN")
                        s_return = "<LI>Đăng nhập không chính xác. Vui lòng thử lại!!!</LI>";
                    else
                        s_return = "<LI>Invalid your account. Please try again!!!</LI>";
                }
            }

            // The licence check runs after whichever route ran, including a failed one. A bad key
            // replaces s_return, so a login that already wrote session values still returns the
            // licence message. When the key is valid, any earlier login message is kept.
            k.Text = Config.LicenceKey;
            k.sAssembly = sassembly;
            if (!k.isLicenceKey())
            {
                if(this.langID=="VN")
                    s_return = "<LI>Mã bản quyền không chính xác. Vui lòng xem lại!!!</LI>";
                else
                    s_return = "<LI>Invalid Licence Key. Please try again!!!</LI>";
            }
            else
                Mession.GlbAssembly = k.sAssembly;

            return s_return;
        }
        /// <summary>
        /// Returns true only when clsSetPermission.CheckLogin yields a row. It sets no session
        /// values, clears no cache and skips the licence check.
        /// </summary>
        public bool CheckLogin()
        {
            System.Data.DataRow dr = clsSetPermission.CheckLogin(this.UserName, this.Password);
            if (dr != null)
            {
                
                return true;
            }
            else
                return false;
        }
    }
}
