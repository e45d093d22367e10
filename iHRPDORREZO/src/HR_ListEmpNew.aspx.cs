/*
 * Builds a new-employee list report in two ways: the static web method GetExport takes filter
 * values from a client call, and cmdExport_Click reads them from the filter user control and the
 * date boxes. Both paths fetch rows with clsHR.ListEmpNew, set up clsBaocaoExcel with the same
 * grouping, sum and template settings, and render HTML from the HR_ListEmp.htm template. GetExport
 * returns that HTML as a string. The button handler passes it to ExcelExporter on the current
 * page.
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
using Framework.Controls;
using HRMCore.Class.Reports;
using calriVikToolWeb.Reports.v12;
using calriVikToolWeb.ToolExportExcel;
using Framework.Com;
public class SOLRALOR_HR_ListEmpNew : Framework.Class.PageCom
{
    protected PageLinks PageLinks;
    protected HRMCore.Include.ucEmpReport UcEmpReport1;
    protected Label Label1;
    protected TextBox txtTitle;
    protected RequiredFieldValidator Requiredfieldvalidator2;
    protected Label lblDate;
    protected TextBox txtFromDate;
    protected AjaxControlToolkit.CalendarExtender defaultCalendarExtender;
    protected RequiredFieldValidator RFVBrithDay;
    protected CustomValidator CVdBrithDay;
    protected TextBox txtToDate;
    protected AjaxControlToolkit.CalendarExtender defaultCalendarExtender1;
    protected RequiredFieldValidator Requiredfieldvalidator1;
    protected CustomValidator Customvalidator1;
    protected Button cmdExport;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The export button is registered as a full postback control because an asynchronous
        // partial postback cannot carry the file response that the click handler writes.
        // GetCurrent needs a ScriptManager on the page; without one this line throws.
        ScriptManager.GetCurrent(this).RegisterPostBackControl(this.cmdExport);
        if (!IsPostBack)
        {
            PageLinks.AddLink("Trang chủ", "../Default.aspx");           
            PageLinks.AddLink("Báo cáo", "");
            PageLinks.AddLink("Nhân sự", "");
            PageLinks.AddLink("Danh sách NV mới", "");            
            txtTitle.Text = "Danh sách nhân viên mới";
            // Only the end date gets a default, today in dd/MM/yyyy, on the first load. The start
            // date stays empty for the user to fill in. Later postbacks keep whatever the user
            // typed.
            txtToDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
        }
    }
    [WebMethod]
    public static string sGetExport() { return "demo_user"; }
    [WebMethod]
    public static string GetExport(string sEmpCode, string sEmpName, string sCompanyID, string sDeptID, string sGroupID, string sPositionID, string sFromDate, string sToDate,
        string sTitle, string LangID, string sAccountID)
    {
        // The code and name come from free text, so they go through SafeDataString before reaching
        // the query. The ID filters are passed on exactly as received.
        sEmpCode = clsCommon.SafeDataString(sEmpCode);
        sEmpName = clsCommon.SafeDataString(sEmpName);
        DataTable dtbData = new DataTable();
        dtbData = clsHR.ListEmpNew(sEmpCode, sEmpName, sCompanyID, sDeptID, sGroupID, sPositionID, sFromDate, sToDate);
        string sHeaderParams = "", sHeaderValues = "", sFooterParams = "", sFooterValues = "";
        string sTieuDe = "", sNgayThangNam = "";
        sTieuDe = sTitle;
        // Header and footer parameter names are paired by position with the semicolon-separated
        // values. Here Title, FromDate and ToDate take the first, second and third values, so both
        // strings must list their parts in the same order.
        sHeaderParams = "Title;FromDate;ToDate";
        sHeaderValues = sTieuDe + ";" + sFromDate + ";" + sToDate;
        // The footer date is the server's current date at the moment of export, not either end of
        // the filter range.
        sNgayThangNam = DateTime.Now.ToString("dd/MM/yyyy");
        sFooterParams = "Date";
        sFooterValues = sNgayThangNam;
        //*********************************************
        clsBaocaoExcel objReport = new clsBaocaoExcel();
        objReport.IsGroupLv1 = true;
        objReport.GroupLv1 = 1;
        objReport.IsGroupLv2 = true;
        objReport.GroupLv2 = 2;
        objReport.IsSum = true;
        objReport.IsSum1 = false;
        objReport.IsSum2 = false;
        objReport.IsSumGroupHeader2 = true;
        objReport.sfileTemplate = Config.App_Domain + Config.DirReport + "HR_ListEmp.htm";
        objReport.sHeaderParams = sHeaderParams;
        objReport.sHeaderValues = sHeaderValues;
        objReport.sFooterParams = sFooterParams;
        objReport.sFooterValues = sFooterValues;
        // The HTML is returned to the caller as text, so this path writes nothing to the HTTP
        // response.
        string strResult = objReport.strReportBasic(dtbData);
        return strResult;

    }
    protected void cmdExport_Click(object sender, EventArgs e)
    {
        // FindControl returns null when the user control has no child with that ID. The casts and
        // the .Text and .SelectedValue reads below would then throw, so these IDs must match the
        // control's markup.
        TextBox txtEmployeeCode = (TextBox)this.UcEmpReport1.FindControl("txtEmployeeCode");
        TextBox txtEmployeeName = (TextBox)this.UcEmpReport1.FindControl("txtEmployeeName");
        DropDownList cboCompanyID = (DropDownList)this.UcEmpReport1.FindControl("cboCompanyID");
        DropDownList cboDeptID = (DropDownList)this.UcEmpReport1.FindControl("cboDeptID");
        DropDownList cboGroupID = (DropDownList)this.UcEmpReport1.FindControl("cboGroupID");
        DropDownList cboPositionID = (DropDownList)this.UcEmpReport1.FindControl("cboPositionID");
        DropDownList cboEmpStatusID = (DropDownList)this.UcEmpReport1.FindControl("cboEmployeeStatusID");

        // Xuất báo cáo ra Excel
        string sEmpCode = clsCommon.SafeDataString(txtEmployeeCode.Text);
        string sEmpName = clsCommon.SafeDataString(txtEmployeeName.Text);
        DataTable dtb = new DataTable();
        dtb = HRMCore.Class.Reports.clsHR.ListEmpNew(sEmpCode,
            sEmpName,
            cboCompanyID.SelectedValue,
            cboDeptID.SelectedValue,
            cboGroupID.SelectedValue,
            cboPositionID.SelectedValue,
            txtFromDate.Text,
            txtToDate.Text);
        string sHeaderParams = "", sHeaderValues = "", sFooterParams = "", sFooterValues = "";
        string sTieuDe = "", sNgayThangNam = "";
        // Unlike GetExport, which takes the title from its caller, this path always uses this
        // fixed heading and ignores txtTitle.
        sTieuDe = "DS nhân viên mới";
        sHeaderParams = "Title;FromDate;ToDate";
        sHeaderValues = sTieuDe + ";" + txtFromDate.Text + ";" + txtToDate.Text;
        sNgayThangNam = DateTime.Now.ToString("dd/MM/yyyy");
        sFooterParams = "Date";
        sFooterValues = sNgayThangNam;
        //*********************************************
        clsBaocaoExcel objReport = new clsBaocaoExcel();
        objReport.IsGroupLv1 = true;
        objReport.GroupLv1 = 1;
        objReport.IsGroupLv2 = true;
        objReport.GroupLv2 = 2;
        objReport.IsSum = true;
        objReport.IsSum1 = false;
        objReport.IsSum2 = false;
        objReport.IsSumGroupHeader2 = true;
        objReport.sfileTemplate = Config.App_Domain + Config.DirReport + "HR_ListEmp.htm";
        objReport.sHeaderParams = sHeaderParams;
        objReport.sHeaderValues = sHeaderValues;
        objReport.sFooterParams = sFooterParams;
        objReport.sFooterValues = sFooterValues;
        string strResult = objReport.strReportBasic(dtb);
        // The rendered HTML is handed to ExcelExporter for this page with the name "Excel". The
        // full postback registered in Page_Load is what lets this output reach the browser.
        ExcelExporter excelEx = new ExcelExporter(this.Page);
        excelEx.ExportHTMLToExcel(strResult, "Excel");
        excelEx = null;
    }

}
