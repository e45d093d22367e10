/*
 * Lets the logged-in user change their own password. The first request shows the session's full
 * name and user name. Save checks the old password through clsLogin.CheckLogin, then stores an MD5
 * hash of the new one with clsUser.UpdatePass under the session user ID. Results and errors are
 * shown with clsUtil.ShowMsgBox.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Com;

using System.Data.SqlClient;
using System.Data.Sql;
using Framework.Class;
using HRMCore.Com;
namespace iHRP_DORREZO.MSYS
{
    public class ChangePass : Framework.Class.PageComNotPer
    {
        protected Label Label4;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected Label Label2;
        protected Label lblFullName;
        protected Label lblUserName1;
        protected Label lblUserName;
        protected Label Label1;
        protected TextBox txtOldPass;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected HtmlTableRow trPass;
        protected Label Label6;
        protected TextBox txtPassword;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected HtmlTableRow trPass1;
        protected Label Label7;
        protected TextBox txtComfirmPass;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected CompareValidator ValOrder;
        protected Label lblMessage;
        protected Label Label3;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected Button cmdSave;

        /// <summary>
        /// One login checker per page instance; its UserName and Password are set on each Save just
        /// before CheckLogin runs.
        /// </summary>
        private clsLogin lg = new clsLogin();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                lblFullName.Text = Mession.GlbUser;
                lblUserName.Text = Mession.GlbUserName;
            }
        }
        protected void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The user name comes from the session, not the form, so only the signed-in
                // account can be checked and changed.
                lg.UserName = Mession.GlbUserName;
                lg.Password = txtOldPass.Text;
                if (lg.CheckLogin() == true)
                {
                    string hasPassword = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(txtPassword.Text, "md5");

                    if (Framework.Class.clsUser.UpdatePass(Mession.GlbUserID, hasPassword) != false)
                    {
                        clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, "Password changed successfull!", false);
                    }

                    // Returns after a correct old password whether or not UpdatePass succeeded; a
                    // false result shows no message.
                    return;
                }

                // Reached only when CheckLogin does not return true.
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, "Old pass is wrong. Please try again!!!", true);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }
    }
}
