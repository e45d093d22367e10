/*
 * Lets an operator enter a main key and four values (server, project name, date, licence key),
 * pass each through mahoa.MaHoa or mahoa.giaiMa with that key into the matching result box, and
 * store the four results through clsLicenceKey. The main key box is prefilled from
 * Framework.Com.Config.LicenceKey on the first request only, so an edited key is kept across
 * postbacks. Saving takes the result boxes as they stand, so it normally follows one of the two
 * transform clicks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using eYourKeyToolWeb.Encrypt;
using Framework.Class;


namespace HRMCore.MTools
{
    public class LicenceKey : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label lblError;
        protected TextBox txtMainkey;
        protected Label Label3;
        protected TextBox txtServerName;
        protected TextBox txtRServer;
        protected Label Label1;
        protected TextBox txtProjectName;
        protected TextBox txtRProjectName;
        protected Label Label2;
        protected TextBox txtDateOff;
        protected TextBox txtRDateOff;
        protected Label Label4;
        protected TextBox txtLicencekey;
        protected TextBox txtRLicenceKey;
        protected Button btnMahoa;
        protected Button btnGiaima;
        protected Button btnSave;

        /// <summary>
        /// A new instance is created with each page instance, so it holds no segments between
        /// requests; btnSave_Click fills it just before saving.
        /// </summary>
        clsLicenceKey lkey = new clsLicenceKey();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack) txtMainkey.Text = Framework.Com.Config.LicenceKey;
        }
        protected void btnMahoa_Click(object sender, EventArgs e)
        {
            // Only the project name box is checked here; empty server, date or licence inputs are
            // still passed to mahoa.MaHoa with the same main key.
            if (txtProjectName.Text.ToString() != "")
            {
                String a = txtMainkey.Text;
                txtRServer.Text = mahoa.MaHoa(txtServerName.Text.ToString(), a.ToString()).ToString();
                txtRProjectName.Text = mahoa.MaHoa(txtProjectName.Text.ToString(), a.ToString()).ToString();
                txtRDateOff.Text = mahoa.MaHoa(txtDateOff.Text.ToString(), a.ToString()).ToString();
                txtRLicenceKey.Text = mahoa.MaHoa(txtLicencekey.Text.ToString(), a.ToString()).ToString();
            }
            else lblError.Text = "Yêu cầu nhập mã dự án";
        }

        protected void btnGiaima_Click(object sender, EventArgs e)
        {
            // Here the check is on the main key box instead; the four input boxes, not the result
            // boxes, are passed to mahoa.giaiMa.
            if (txtMainkey.Text.ToString() != "")
            {
                String a = txtMainkey.Text;
                txtRServer.Text = mahoa.giaiMa(txtServerName.Text.ToString(), a.ToString()).ToString();
                txtRProjectName.Text = mahoa.giaiMa(txtProjectName.Text.ToString(), a.ToString()).ToString();
                txtRDateOff.Text = mahoa.giaiMa(txtDateOff.Text.ToString(), a.ToString()).ToString();
                txtRLicenceKey.Text = mahoa.giaiMa(txtLicencekey.Text.ToString(), a.ToString()).ToString();
            }
            else lblError.Text = "Yêu cầu nhập giải mã chính";
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Segments 1 to 4 take, in order, the server, project name, date and licence key
            // results; SaveLicenceKey is called only after all four are set.
            lkey.Key_Segment1 = txtRServer.Text;
            lkey.Key_Segment2 = txtRProjectName.Text;
            lkey.Key_Segment3 = txtRDateOff.Text;
            lkey.Key_Segment4 = txtRLicenceKey.Text;
            lkey.SaveLicenceKey();
            
        }
    }
    
}
