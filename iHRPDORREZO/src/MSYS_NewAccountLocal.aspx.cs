/*
 * Edits the account of the employee held in the session. The first request fills the breadcrumb
 * and loads that user's ID and name into the form. Save hashes the typed password with MD5 and
 * writes it with the name through clsUser.UpdateUser, then returns to ListAccount.aspx. Cancel
 * returns there without saving.
 */
using System;
using System.Data;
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
    public class MSYS_NewAccountLocal : Framework.Class.PageComNotPer
     {
        protected Framework.Controls.PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected ValidationSummary valErrorSum;
        protected CompareValidator ValOrder;
        protected Label Label8;
        protected TextBox txtID;
        protected Label Label1;
        protected TextBox txtUserName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected HtmlTableRow trPass;
        protected Label Label6;
        protected TextBox txtPassword;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected HtmlTableRow trPass1;
        protected Label Label7;
        protected TextBox txtComfirmPass;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected Button cmdSave;
        protected Button cmdCancel;
    
        protected void Page_Load(object sender, EventArgs e)
        {
            // Breadcrumb and form values are set only on the first request, so a postback keeps
            // what the user typed.
            if (!IsPostBack)
            {
                PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
                PageLinks.AddLink(PageModuleName, "ListAccount.aspx");
                PageLinks.AddLink(PagePageName, "");
                LoadData();
            }
        }
        private void LoadData()
        {
            try
            {
                // Only the first row is read; an empty table makes Rows[0] throw, which lands in
                // the catch below.
                using (DataTable objDT = HRMCore.Com.clsAccount.GetEmpID(Framework.Com.Mession.GlbEmpID))
                {
                    DataRow dbrow = objDT.Rows[0];
                    txtID.Text = dbrow["UserID"].ToString();
                    txtUserName.Text = dbrow["sUserName"].ToString();
                }
            }
            catch (Exception ex)
            {
                // Any load failure puts its message in Session["msgError"] and sends the browser
                // to ErrorPage.aspx under the application path instead of showing a half-filled
                // form.
                this.Session["msgError"] = ex.Message.ToString();
                Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
            }


        }

        public void LoadCombox(string ComID, string sDeptID)
        {
          
        }
        protected void cmdCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("ListAccount.aspx");
        }

        protected void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                // HashPasswordForStoringInConfigFile with "md5" yields the hash as a hexadecimal
                // string, and that hash, not the typed text, is what gets stored.
                string hasPassword = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(txtPassword.Text, "md5");
                // Nothing is saved unless the session holds an employee ID. The redirect follows
                // only a true UpdateUser result, so a false result or any exception leaves the
                // user on this page with no message.
                if (Mession.GlbEmpID != "") 
                {
                    if (clsUser.UpdateUser(txtID.Text, "", txtUserName.Text, hasPassword) != false)
                    {
                        Response.Redirect("ListAccount.aspx");
                    }

                }
            }
            catch
            {
            }
        }
    }
