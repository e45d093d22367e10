/*
 * Exports the standard course list as an Excel download. The first load sets a default report
 * title and fills the course type list from vLS_CourseType. The export button runs
 * spfrmRPT_CourseList_01 with the chosen company and course type, renders the rows into the
 * TR_StandardCourse.htm template through clsBaocao, and writes the resulting HTML out through
 * ExcelExporter.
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
using Framework.Class;
using FPTToolWeb.Reports.v10;
using FPTToolWeb.Exports;





namespace HRMCore.SOLRALOR
{
    public partial class StandardCourse : PageCom
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The export writes a file download into the response, which cannot travel through a
            // partial-page update, so cmdExport is registered to always cause a full postback.
            ScriptManager.GetCurrent(this.Page).RegisterPostBackControl(this.cmdExport);
            if (!IsPostBack)
            {
                txtTitle.Text = "Standard course list";
                HRMCore.Com.clsUtil.CreateDropDown(cboCourseTypeID, "vLS_CourseType", "CourseTypeID as ID, CourseTypeName as Name", "", true);
            }

        }

        protected void cmdExport_Click(object sender, EventArgs e)
        {
            DataTable m_dtbList = new DataTable();

            using (SqlCommand cmd = new SqlCommand("spfrmRPT_CourseList_01"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                cmd.Parameters.AddWithValue("@CourseTypeID", cboCourseTypeID.SelectedValue);
                m_dtbList = clsCommon.GetData(cmd);
            }

            string strParams, strValues;
            string strFParams, strFValues;
            strParams = "";
            strValues = "";
            strFParams = "";
            strFValues = "";
            strParams = "Title";         

            strValues = txtTitle.Text;
            strFValues = DateTime.Now.ToString("dd/MM/yyyy");
            // Footer names and values are ";"-separated and pair up by position. Date takes
            // today's date as dd/MM/yyyy and Count takes the number of returned rows, so 12 rows
            // give "<date>;12".
            strFParams = "Date;Count";

            strFValues = strFValues + ";" +  m_dtbList.Rows.Count.ToString();

            clsBaocao clBC = new clsBaocao();
            clBC.IsGroupLv1 = false; clBC.GroupLv1 = 1;
            clBC.IsGroupLv2 = false; clBC.GroupLv2 = 2;
            clBC.IsSum = false; clBC.IsSum1 = false;
            clBC.IsSum2 = false;

            // The template is fetched by URL, built from the configured application domain and
            // report directory.
            clBC.sfileTemplate = Config.App_Domain + Config.DirReport + "TR_StandardCourse.htm";
            clBC.sHeaderParams = strParams;
            clBC.sHeaderValues = strValues;

            clBC.sFooterParams = strFParams;
            clBC.sFooterValues = strFValues;


            string strMsg = clBC.strReportBasic(m_dtbList);
            ExcelExporter exportExcel = new ExcelExporter(this.Page);
            exportExcel.ExportHTMLToExcel(strMsg, "Excel");
            exportExcel = null;
        }
    }
}
