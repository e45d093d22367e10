/*
 * Fills a header with one employee's code, name, join date, company, department and section, plus
 * a link to the employee search page. The employee id and the value passed to the search page come
 * from the host page when set, otherwise from Mession. Page_Load fills the header on first load
 * only. Refresh repeats the lookup whenever it is called but leaves the link's visibility alone.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Com;
using HRMCore.Com;
using Framework.Class;
using HRMCore.Class.HR;

namespace HRMCore.Include
{
    public partial class ucEmpHeader : System.Web.UI.UserControl
    {
        #region Property
        private string EmpID = "";
        public string sEmpID
        {
            // An empty string means unset, so a value the host assigns always wins over
            // Mession.GlbEmpIDUserID.
            get { if (EmpID != "") return EmpID; else return Mession.GlbEmpIDUserID; }
            set { EmpID = value; }
        }
        private string HyperLink = "";
        public string sHyperLink
        {
            get { if (HyperLink != "") return HyperLink; else return Mession.GlbFrmPathName; }
            set { HyperLink = value; }
        }
        /// <summary>
        /// Defaults to true; the host must set it before this control's first-load Page_Load,
        /// because only that pass applies it to hplSearch.
        /// </summary>
        private bool isFind = true;
        public bool IsFind
        {
            get { return isFind; }
            set { isFind = value; }
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            DataRow dr;
            if (!IsPostBack)
            {
                dr = clsEmployee.GetInfoEmpByEmpID(sEmpID);
                if (dr != null)
                {
                    lblEmpCode.Text = dr["EmployeeCode"].ToString();
                    lblFullName.Text = dr["FullName"].ToString();
                    // Day and month are zero-padded and the year has four digits, for example
                    // 05/03/2020.
                    lblJoinDate.Text = Convert.ToDateTime(dr["JoinDate"]).ToString("dd/MM/yyyy");
                    lblCompanyName.Text = dr["CompanyName"].ToString();
                    lblDeptName.Text = dr["DeptName"].ToString();
                    lblSectionName.Text = dr["SectionName"].ToString();
                }
                hplSearch.NavigateUrl = clsCommon.GetMyApplicationPath() + "/MHR/EmpManagement.aspx?HyperLink=" + sHyperLink;
                hplSearch.Visible = isFind;
            }
        }

        /// <summary>
        /// Runs without an IsPostBack check, so a host can call it after changing sEmpID. If no row
        /// is found, the labels keep their previous text.
        /// </summary>
        public void Refresh()
        {
            DataRow dr = clsEmployee.GetInfoEmpByEmpID(sEmpID);
            if (dr != null)
            {
            lblEmpCode.Text = dr["EmployeeCode"].ToString();
            lblFullName.Text = dr["FullName"].ToString();
            lblJoinDate.Text = Convert.ToDateTime(dr["JoinDate"]).ToString("dd/MM/yyyy");
            lblCompanyName.Text = dr["CompanyName"].ToString();
            lblDeptName.Text = dr["DeptName"].ToString();
            lblSectionName.Text = dr["SectionName"].ToString();
            }
            hplSearch.NavigateUrl = clsCommon.GetMyApplicationPath() + "/MHR/EmpManagement.aspx?HyperLink=" + sHyperLink;
        }
    }
}
