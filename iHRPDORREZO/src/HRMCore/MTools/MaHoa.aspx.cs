/*
 * A tool page that runs text through mahoa.MaHoa and mahoa.giaiMa, with or without a user-supplied
 * key, and computes MD5 hex digests. Each handler reads its text box and writes a fixed prompt to
 * its result label when the input is empty. Otherwise it writes its output to lblResult or result.
 * The btnMahoa path chains the two steps: it hashes the input and then uses that digest as the key
 * for mahoa.MaHoa.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using eYourKeyToolWeb.Encrypt;
using System.Web.Configuration;

namespace HRMCore.MTools
{
    public class MaHoa : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox txtMainKey;
        protected Label Label1;
        protected TextBox txtText;
        protected Button cmdMahoa;
        protected Button cmdGiaima;
        protected Button cmdMd5;
        protected Label Label2;
        protected Label lblResult;
        protected Label lblResult1;
        protected Label Label3;
        protected TextBox txtMahoa;
        protected Button btnMahoa;
        protected Button btnGiaima;
        protected Label result1;
        protected Label result;

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

       

        /// <summary>
        /// Input text is required and the key is optional; an empty key selects the one-argument
        /// overload of mahoa.MaHoa.
        /// </summary>
        protected void cmdMahoa_Click(object sender, EventArgs e)
        {
            if (txtText.Text.ToString() != "")
            {
                if (txtMainKey.Text.ToString() != "")
                {
                    lblResult.Text = mahoa.MaHoa(txtText.Text.ToString(), txtMainKey.Text.ToString()).ToString() ;
                }
                else
                    lblResult.Text = mahoa.MaHoa(txtText.Text.ToString()) .ToString ();
            }
            else
                lblResult.Text = "Yêu cầu nhập chuỗi cần mã hóa";
        }

        /// <summary>
        /// Mirrors cmdMahoa_Click with mahoa.giaiMa: a non-empty key picks the two-argument
        /// overload, and an empty key picks the one-argument one.
        /// </summary>
        protected void cmdGiaima_Click(object sender, EventArgs e)
        {
            {
                if (txtText.Text.ToString() != "")
                {
                    if (txtMainKey.Text.ToString() != "")
                    {
                        lblResult.Text = mahoa.giaiMa(txtText.Text.ToString(), txtMainKey.Text.ToString()).ToString();
                    }
                    else
                        lblResult.Text = mahoa.giaiMa(txtText.Text.ToString()).ToString();
                }
                else
                    lblResult.Text = "Yêu cầu nhập chuỗi cần giải mã";
            }
        }
        protected void cmdMd5_Click(object sender, EventArgs e)
        {
            if (txtText.Text.ToString() != "")
            {
                // HashPasswordForStoringInConfigFile returns the digest as uppercase hexadecimal,
                // 32 characters for MD5; lblResult1 gets the lowercase form of the same digest.
                lblResult.Text = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(txtText.Text, "md5" );
                lblResult1.Text = lblResult.Text.ToLower();
            }
            else
                lblResult.Text = "Yêu cầu nhập chuỗi cần mã hóa";
        }

        protected void btnMahoa_Click(object sender, EventArgs e)
        {
            if (txtMahoa.Text.ToString() != "")
            {
                // The key is derived from the input itself: the 32-character uppercase MD5 hex of
                // txtMahoa is passed as the key, so the same text always yields the same key.
                string strResult = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(txtMahoa.Text, "md5").ToString();
                result.Text = mahoa.MaHoa(txtMahoa .Text.ToString(), strResult.ToString()).ToString();
            }
            else
                result.Text = "Yêu cầu nhập chuỗi cần mã hóa";
        }
    }
}
