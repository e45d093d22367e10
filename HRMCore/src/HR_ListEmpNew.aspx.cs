/*
 * Lists newly hired employees as a report and offers two export paths that share one report setup.
 * The first path is a static page method that receives every filter and the title as arguments and
 * returns the built report string. The second is the export button's postback, which reads the
 * filters from the embedded employee-report user control plus the page's date boxes, then sends
 * the report through an Excel exporter. Both paths fetch rows with clsHR.ListEmpNew and fill the
 * same HTML template, using two grouping levels and sums.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using Framework.Class;
using Framework.Com;
using Framework.Controls;
using HRMCore.Class.Reports;

public partial class SOLRALOR_HR_ListEmpNew : PageCom
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // Makes the export button do a full postback so the file download can be written to the
        // response.
        ScriptManager.GetCurrent(this).RegisterPostBackControl(cmdExport);
        if (!IsPostBack)
        {
            PageLinks.AddLink("Trang chủ", "../Default.aspx");
            PageLinks.AddLink("Báo cáo", "");
            PageLinks.AddLink("Nhân sự", "");
            PageLinks.AddLink("Danh sách NV mới", "");
            txtTitle.Text = "Danh sách nhân viên mới";
            // Only the end date gets a default on first load; the start date stays empty.
            txtToDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
        }
    }

    [WebMethod]
    public static string sGetExport()
    {


        return "jdoe";
    }

    /// <summary>
    /// Static page method that client script can call. With no page instance, every filter and the
    /// title arrive as arguments, and the report string is returned to the caller instead of being
    /// written to the response.
    /// </summary>
    [WebMethod]
    public static string GetExport(
        string sEmpCode,
        string sEmpName,
        string sCompanyID,
        string sDeptID,
        string sGroupID,
        string sPositionID,
        String sFromDate,
        String sToDate,
        String sTitle,
        string LangID,
        string sAccountID)
    {

        DataTable tbl = new DataTable();

        tbl = clsHR.ListEmpNew(sEmpCode, sEmpName,
                            sCompanyID, sDeptID, sGroupID,
                            sPositionID, sFromDate, sToDate);

        String strParam;
        String strValue;
        String strFooterParams;
        String strFooterValues;
        String strTitle;
        String strFullDateName;


        strTitle = sTitle;
        strParam = "Title;FromDate;ToDate";
        strValue = strTitle + ";" + sFromDate + ";" + sToDate;

        strFullDateName = DateTime.Now.ToString("dd/MM/yyyy");
        strFooterParams = "Date";
        strFooterValues = strFullDateName;

        eYourKeyToolWeb.Reports.v12.clsBaocaoExcel rps = new eYourKeyToolWeb.Reports.v12.clsBaocaoExcel();
        rps.IsGroupLv1 = true;
        rps.GroupLv1 = 1; ;
        rps.IsGroupLv2 = true;
        rps.GroupLv2 = 2; ;
        rps.IsSum = true;
        rps.IsSum1 = false;
        rps.IsSum2 = false;
        // Both grouping levels and the grand sum are on here, together with the group-header sum
        // at level two.
        rps.IsSumGroupHeader2 = true;

        rps.sfileTemplate = Config.App_Domain + Config.DirReport + "HR_ListEmp.htm";
        rps.sHeaderParams = strParam;
        rps.sHeaderValues = strValue;
        rps.sFooterParams = strFooterParams;
        rps.sFooterValues = strFooterValues;

        string tbResult = rps.strReportBasic(tbl);

        return tbResult;
    }

    protected void cmdExport_Click(object sender, EventArgs e)
    {
        // FindControl returns null when the ID is missing from the user control, so a renamed
        // control fails at the .Text or .SelectedValue access below; the direct casts throw if the
        // control's type changes.
        TextBox txtEmployeeCode = (TextBox)UcEmpReport1.FindControl("txtEmployeeCode");
        TextBox txtEmployeeName = (TextBox)UcEmpReport1.FindControl("txtEmployeeName");
        DropDownList cboCompanyID = (DropDownList)UcEmpReport1.FindControl("cboCompanyID");
        DropDownList cboDeptID = (DropDownList)UcEmpReport1.FindControl("cboDeptID");
        DropDownList cboGroupID = (DropDownList)UcEmpReport1.FindControl("cboGroupID");
        DropDownList cboPositionID = (DropDownList)UcEmpReport1.FindControl("cboPositionID");
        DropDownList cboEmployeeStatusID = (DropDownList)UcEmpReport1.FindControl("cboEmployeeStatusID");

        // Only the free-text code and name pass through SafeDataString; the dropdown values go to
        // ListEmpNew exactly as selected.
        string sEmpCode = clsCommon.SafeDataString(txtEmployeeCode.Text);
        string sEmpName = clsCommon.SafeDataString(txtEmployeeName.Text);


        DataTable tbl = new DataTable();
        tbl = clsHR.ListEmpNew(sEmpCode,
                            sEmpName, cboCompanyID.SelectedValue, cboDeptID.SelectedValue, cboGroupID.SelectedValue,
                            cboPositionID.SelectedValue, txtFromDate.Text, txtToDate.Text);

        String strParam;
        String strValue;
        String strFooterParams;
        String strFooterValues;
        String strTitle;
        String strFullDateName;


        // The header title here is fixed and does not depend on txtTitle.
        strTitle = "DS nhân viên mới";
        strParam = "Title;FromDate;ToDate";
        strValue = strTitle + ";" + txtFromDate.Text + ";" + txtToDate.Text;

        strFullDateName = DateTime.Now.ToString("dd/MM/yyyy");
        strFooterParams = "Date";
        strFooterValues = strFullDateName;

        eYourKeyToolWeb.Reports.v12.clsBaocaoExcel rps = new eYourKeyToolWeb.Reports.v12.clsBaocaoExcel();
        rps.IsGroupLv1 = true;
        rps.GroupLv1 = 1; ;
        rps.IsGroupLv2 = true;
        rps.GroupLv2 = 2; ;
        rps.IsSum = true;
        rps.IsSum1 = false;
        rps.IsSum2 = false;
        rps.IsSumGroupHeader2 = true;

        rps.sfileTemplate = Config.App_Domain + Config.DirReport + "HR_ListEmp.htm";
        rps.sHeaderParams = strParam;
        rps.sHeaderValues = strValue;
        rps.sFooterParams = strFooterParams;
        rps.sFooterValues = strFooterValues;

        string tbResult = rps.strReportBasic(tbl);

        // The built string is handed to the exporter along with this page, which produces the
        // download instead of returning the string.
        eYourKeyToolWeb.ToolExportExcel.ExcelExporter excel = new eYourKeyToolWeb.ToolExportExcel.ExcelExporter(this.Page);
        excel.ExportHTMLToExcel(tbResult, "Excel");
        excel = null;
    }

}
