/*
 * Lets the signed-in user change their password. The old password is checked against the session's
 * user name, then the new one is stored as an MD5 hash, and the outcome is shown in a message box.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.Security;
using Framework.Class;
using Framework.Com;

namespace  HRMCore.MSYS
{
    public partial class ChangePass : PageComNotPer
    {
        /// <summary>
        /// Login helper used by cmdSave_Click to check the old password.
        /// </summary>
        clsLogin lg = new clsLogin();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                lblFullName.Text = Mession.GlbUser;
                lblUserName.Text = Mession.GlbUserName;
            }
        }
        protected void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                lg.UserName = Mession.GlbUserName;
                lg.Password = txtOldPass.Text;
                bool haveError = !lg.CheckLogin();
                if (!haveError)
                {
                    // HashPasswordForStoringInConfigFile returns the MD5 digest as an uppercase
                    // hex string, and that string is what UpdatePass stores.
                    string pass = FormsAuthentication.HashPasswordForStoringInConfigFile(txtPassword.Text, "md5");
                    // The success message appears only when UpdatePass returns true.
                    haveError = !clsUser.UpdatePass(Mession.GlbUserID, pass);
                    if (!haveError)
                    {
                        HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Save, "Password changed successfull!", false);
                    }
                }
                else
                {
                    HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Save, "Old pass is wrong. Please try again!!!", true);
                }
            }
            catch (Exception ex)
            {
                // Any exception along the way is shown to the user as its message text.
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Save, ex.Message, true);
            }
        }
    }
}
