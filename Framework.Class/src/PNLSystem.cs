/*
 * Page helpers that use the properties set on the object: cPage must be assigned before
 * checkedStatusPNL or SaveLanguage, and sFilePath before sPathFile.
 */
using System;
using System.Web;
using System.Web.UI;
namespace Framework.Class
{
    public class PNLSystem
    {
        private Control _cPage;
        private string _sFilePath;
        private string _sPath;
        public Control cPage
        {
            get { return _cPage; }
            set { _cPage = value; }
        }
        public string sFilePath
        {
            get { return _sFilePath; }
            set { _sFilePath = value; }
        }
        public string sPath
        {
            get { return _sPath; }
            set { _sPath = value; }
        }
        /// <summary>
        /// Returns true only when a GlbUser session entry exists and GlbUserID reads as "1".
        /// </summary>
        public bool checkedStatusPNL()
        {
            bool b = false;
            if (cPage.Page.Session["GlbUser"] != null)
            {
                if (cPage.Page.Session["GlbUserID"].ToString() == "1") 
                {
                    b = true;
                }
                else
                    b = false;
            }
            else
            {
                b = false;
            }
            return b;
        }
        /// <summary>
        /// Drops the first path segment, and also the second when Config.App_Domain is non-empty,
        /// then rejoins the rest with leading slashes. "/app/admin/page.aspx" gives
        /// "/admin/page.aspx" with a domain set, and stays "/app/admin/page.aspx" without one.
        /// </summary>
        public string sPathFile()
        {
            string path = sFilePath;
            String[] listStr = path.Split('/');
            string filepath = "";
            for (int i =0 ; i < listStr.Length;i++)
            {
                if(i == 0 || (i ==1 && Framework.Com.Config.App_Domain != ""))
                {
                    filepath = "";
                }
                else
                {
                    filepath = filepath + '/' + listStr.GetValue(i).ToString().Trim();

                }
            }
            return filepath;
        }
        public void SaveLanguage()
        {
                // Passes each top-level page control with sPath to
                // clsChangeLang.GetAllControlOfForm. The returned name is not used.
                foreach (Control control in cPage.Page.Page.Controls)
                {
                    string crName = Framework.Com.clsChangeLang.GetAllControlOfForm(control, sPath);
                }
        }
    }
}
