/*
 * Produces a yearly training coverage report as an Excel download. On first load the filter
 * controls are refilled from the search values kept in Mession. The export click saves the current
 * filters back there, then calls spfrmRPT_Coverage twice: with GetData for the detail rows and
 * with Sum for the totals. It fills an HTML template with the rows plus header and footer values
 * and passes the result to the Excel exporter. Because the filters are written back to Mession,
 * they reappear on the next first load of this page.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using HRMCore.Com;
using Framework.Com;
using Framework.Class;
using Framework.Controls;
using System.Data.SqlClient;
using FPTToolWeb.Reports.v10;
using FPTToolWeb.Exports;

namespace HRMCore.SOLRALOR
{
    public partial class Coverage : PageCom
    {
        private ArrayList arrSelected = new ArrayList();
        private GridSort cl = new GridSort();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The export writes a file into the response, so btnExport must cause a full postback
            // instead of a partial update.
            ScriptManager.GetCurrent(this).RegisterPostBackControl(btnExport);
            if (!Page.IsPostBack)
            {
                txtTitle.Text = "Training Coverage Report";
                // Defaults the year box to the current calendar year as four digits.
                txtYear.Text = DateTime.Today.ToString("yyyy");
                // Initial selections are set on the CascadingDropDown extenders, while the export
                // reads the chosen values from the cbo drop-down lists.
                ccdCompanyID.SelectedValue = Mession.SearchCompany;
                ccdDeptID.SelectedValue = Mession.SearchDept;
                ccdSectionID.SelectedValue = Mession.SearchSection;
                ccdAreaID.SelectedValue = Mession.SearchArea;
                ccdJobTitle.SelectedValue = Mession.SearchJobTitle;
                ccdJobLevel.SelectedValue = Mession.SearchJobLevel;
                ccdStatus.SelectedValue = Mession.SearchStatus;
                txtFullName.Text = Mession.SearchEmpName;
                txtEmployeeCode.Text = Mession.SearchEmpID;
            }
        }
        protected void btnExport_Click(object sender, EventArgs e)
        {
            // Saving the filters first means both queries below read them from Mession, and the
            // next first load restores them.
            Mession.SearchEmpID = txtEmployeeCode.Text;
            Mession.SearchEmpName = txtFullName.Text;
            Mession.SearchCompany = cboCompanyID.SelectedValue;
            Mession.SearchDept = cboDeptID.SelectedValue;
            Mession.SearchSection = cboSectionID.SelectedValue;
            Mession.SearchArea = cboAreaID.SelectedValue;
            Mession.SearchJobTitle = cboJobTitleID.SelectedValue;
            Mession.SearchJobLevel = cboJobLevelID.SelectedValue;
            Mession.SearchStatus = cboStatus.SelectedValue;
            DataTable dt;
            using (SqlCommand cmd = new SqlCommand("spfrmRPT_Coverage"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetData");
                cmd.Parameters.AddWithValue("@Year", txtYear.Text);
                cmd.Parameters.AddWithValue("@EmployeeCode", Mession.SearchEmpID);
                cmd.Parameters.AddWithValue("@EmployeeName", Mession.SearchEmpName);
                cmd.Parameters.AddWithValue("@CompanyID", Mession.SearchCompany);
                cmd.Parameters.AddWithValue("@DeptID", Mession.SearchDept);
                cmd.Parameters.AddWithValue("@SectionID", Mession.SearchSection);
                cmd.Parameters.AddWithValue("@AreaID", Mession.SearchArea);
                cmd.Parameters.AddWithValue("@JobTitleID", Mession.SearchJobTitle);
                cmd.Parameters.AddWithValue("@JobLevelID", Mession.SearchJobLevel);
                cmd.Parameters.AddWithValue("@EmployeeStatusID", Mession.SearchStatus);
                cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                dt = Framework.Com.clsCommon.GetData(cmd);
            }
            DataTable dtSum;
            using (SqlCommand cmd = new SqlCommand("spfrmRPT_Coverage"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // The Sum query receives only the year, company and user, so its totals do not
                // take the employee, department, section, area, job title, job level or status
                // filters that the detail query uses.
                cmd.Parameters.AddWithValue("@Activity", "Sum");
                cmd.Parameters.AddWithValue("@Year", txtYear.Text);
                cmd.Parameters.AddWithValue("@CompanyID", Mession.SearchCompany);
                cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                dtSum = Framework.Com.clsCommon.GetData(cmd);
            }
            
            string strHeaderParams = "";
            string strHeaderValues = "";
            string strFooterParams = "";
            string strFooterValues = "";
            string strTitle = "";
            string strDate = "";
            strTitle = txtTitle.Text.Trim();
            strHeaderParams = "Title";
            strHeaderValues = strTitle;
            strDate = DateTime.Now.ToString("dd/MM/yyyy");
            strFooterParams = "Date";
            strFooterValues = strDate;
            string sum = "", totalemp = "", coverage = "";
            // With no summary row, sum, totalemp and coverage stay empty strings, yet their footer
            // slots are still added below.
            if (dtSum != null)
            if (dtSum.Rows.Count > 0)
            {
                sum = dtSum.Rows[0]["Sum"].ToString();
                totalemp = dtSum.Rows[0]["TotalEmp"].ToString();
                coverage = dtSum.Rows[0]["Coverage"].ToString();
            }
            // Footer names and values are semicolon-separated lists matched by position. For
            // example, totals 10, 40 and 25 give the values date;10;40;25 for the names
            // Date;Sum;TotalEmp;Coverage.
            strFooterParams += ";Sum;TotalEmp;Coverage";
            strFooterValues = strDate + ";" + sum + ";" + totalemp + ";" + coverage;
            clsBaocao rpt = new clsBaocao();
            rpt.IsGroupLv1 = false;
            rpt.GroupLv1 = 1;
            rpt.IsGroupLv2 = false;
            rpt.GroupLv2 = 2;
            rpt.IsSum = true;
            rpt.IsSum1 = false;
            rpt.IsSum2 = false;
            rpt.sfileTemplate = Config.App_Domain + Config.DirReport + "TR_Coveragereport.htm";
            rpt.sHeaderParams = strHeaderParams;
            rpt.sHeaderValues = strHeaderValues;
            rpt.sFooterParams = strFooterParams;
            rpt.sFooterValues = strFooterValues;

            // The detail table goes straight into the template, and the resulting HTML is handed
            // to ExportHTMLToExcel together with the Excel argument.
            string outHtml = @rpt.strReportBasic(dt);
            ExcelExporter exporter = new ExcelExporter(this.Page);
            exporter.ExportHTMLToExcel(outHtml, "Excel");
            exporter = null;
        }
        #region Event Controls Click
        #endregion
    }
}
