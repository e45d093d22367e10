/*
 * Encrypts or decrypts four licence fields (server, project name, expiry date, licence key) with a
 * master key and can save the four result boxes as licence key segments. Page_Load runs on every
 * request, postbacks included, before the button handlers, so each handler reads the master key
 * box as just refilled from configuration. Save stores whatever the result boxes hold, so
 * encrypting or decrypting must come first.
 */
using System;
namespace HRMCore.MTools
{
	public partial class LicenceKey : System.Web.UI.Page
	{
        /// <summary>
        /// A new instance is made with each page request, and only the Save handler fills and uses
        /// it.
        /// </summary>
        Framework.Class.clsLicenceKey lkey = new Framework.Class.clsLicenceKey();
        protected void Page_Load(object sender, EventArgs e)
        {
            txtMainkey.Text = Framework.Com.Config.LicenceKey;
        }
        #region Use event btnMahoa.Click
        protected void btnMahoa_Click(object sender, EventArgs e)
        {
            // Only the project name must be filled in; empty server, date or key fields are still
            // passed to MaHoa.
            if (txtProjectName.Text.ToString() != "")
            {
                string k = txtMainkey.Text;           
                //Thuc hien ma hoa cac thong tin
                txtRServer.Text = eYourKeyToolWeb.Encrypt.mahoa.MaHoa(txtServerName.Text.ToString(), k.ToString()).ToString();
                txtRProjectName.Text = eYourKeyToolWeb.Encrypt.mahoa.MaHoa(txtProjectName.Text.ToString(), k.ToString()).ToString();
                txtRDateOff.Text = eYourKeyToolWeb.Encrypt.mahoa.MaHoa(txtDateOff.Text.ToString(), k.ToString()).ToString();
                txtRLicenceKey.Text = eYourKeyToolWeb.Encrypt.mahoa.MaHoa(txtLicencekey.Text.ToString(), k.ToString()).ToString();
            }
            else lblError.Text = "Yêu cầu nhập mã dự án";
        }
        #endregion

        #region Use event btnGiaima.Click
        protected void btnGiaima_Click(object sender, EventArgs e)
        {
            // Decryption checks the master key instead, which Page_Load has just set from
            // configuration, so this branch fails only when that setting is empty.
            if (txtMainkey.Text.ToString() != "")
            {
                string k = txtMainkey.Text;
                //Thuc hien giai ma thong tin
                txtRServer.Text = eYourKeyToolWeb.Encrypt.mahoa.giaiMa(txtServerName.Text.ToString(), k.ToString()).ToString();
                // Decryption reads the same input boxes as encryption, so ciphertext has to be
                // entered there, not in the result boxes.
                txtRProjectName.Text = eYourKeyToolWeb.Encrypt.mahoa.giaiMa(txtProjectName.Text.ToString(), k.ToString()).ToString();
                txtRDateOff.Text = eYourKeyToolWeb.Encrypt.mahoa.giaiMa(txtDateOff.Text.ToString(), k.ToString()).ToString();
                txtRLicenceKey.Text = eYourKeyToolWeb.Encrypt.mahoa.giaiMa(txtLicencekey.Text.ToString(), k.ToString()).ToString();
            }
            else lblError.Text = "Yêu cầu nhập giải mã chính";
        }
        #endregion

        #region Use event btnSave.Click
        protected void btnSave_Click(object sender, EventArgs e)
        {
            //Phan gan su kien
            lkey.Key_Segment1 = txtRServer.Text;
            // Segments 1 to 4 take server, project, date and licence key, in that order.
            lkey.Key_Segment2 = txtRProjectName.Text;
            lkey.Key_Segment3 = txtRDateOff.Text;
            lkey.Key_Segment4 = txtRLicenceKey.Text;
            lkey.SaveLicenceKey();
       }
        #endregion
}
}
