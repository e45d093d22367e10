/*
 * Passes the text in txtText to mahoa.MaHoa or mahoa.giaiMa from eYourKeyToolWeb.Encrypt, or
 * hashes it with MD5, and shows the result in lblResult. The two-argument overloads are used when
 * txtMainKey holds a key and the one-argument overloads when it is empty. An empty input shows a
 * fixed prompt instead of a result. A separate box, txtMahoa, is passed to mahoa.MaHoa with its
 * own MD5 hash as the key, and the output goes to result.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using eYourKeyToolWeb.Encrypt;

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

        protected void cmdMahoa_Click(object sender, EventArgs e)
        {
            //Xac nhan noi dung can ma hoa
            if (txtText.Text.ToString() != "")              
            {
                //Xac nhan khoa ma da nhap chua
                if (txtMainKey.Text.ToString() != "")   
                {
                    lblResult.Text = eYourKeyToolWeb.Encrypt.mahoa.MaHoa(txtText.Text.ToString(), txtMainKey.Text.ToString()).ToString();
                }
                else
                    lblResult.Text = eYourKeyToolWeb.Encrypt.mahoa.MaHoa(txtText.Text.ToString()).ToString();
            }
            else
                lblResult.Text = "Yêu cầu nhập chuỗi cần mã hóa";
        }

        /// <summary>
        /// Mirrors cmdMahoa_Click with the same key handling, but calls mahoa.giaiMa.
        /// </summary>
        protected void cmdGiaima_Click(object sender, EventArgs e)
        {
            //Xac nhan noi dung can giai ma
            if (txtText.Text.ToString() != "")          
            {
                if (txtMainKey.Text.ToString() != "")
                {
                    lblResult.Text = eYourKeyToolWeb.Encrypt.mahoa.giaiMa(txtText.Text.ToString(), txtMainKey.Text.ToString()).ToString();
                }
                else
                    lblResult.Text = eYourKeyToolWeb.Encrypt.mahoa.giaiMa(txtText.Text.ToString()).ToString();
            }
            else
                lblResult.Text = "Yêu cầu nhập chuỗi cần giải mã";
        }

        protected void cmdMd5_Click(object sender, EventArgs e)
        {
            if (txtText.Text.ToString() != "")             
                {
                        // HashPasswordForStoringInConfigFile returns the MD5 digest as 32
                        // uppercase hexadecimal characters. lblResult1 shows the same digest in
                        // lowercase.
                        lblResult.Text = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(txtText.Text, "md5");
                        lblResult1.Text = lblResult.Text.ToLower();
                }
            else
                lblResult.Text = "Yêu cầu nhập chuỗi cần mã hóa";
        }

        /// <summary>
        /// Unlike cmdMahoa_Click, this handler ignores txtMainKey and derives its key from the
        /// input.
        /// </summary>
        protected void btnMahoa_Click(object sender, EventArgs e)
        {
            if (txtMahoa.Text.ToString() != "")
            {
                // The uppercase MD5 hex string of txtMahoa becomes the key for that same text, so
                // a given input always produces the same key.
                String strKey = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(txtMahoa.Text, "md5").ToString();
              
                result.Text = eYourKeyToolWeb.Encrypt.mahoa.MaHoa(txtMahoa.Text.ToString(), strKey.ToString()).ToString();
            }
            else
                result.Text = "Yêu cầu nhập chuỗi cần mã hóa";
        }
    }
}
