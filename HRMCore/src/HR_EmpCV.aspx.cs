/*
 * Report page listing new employees, filtered by the controls inside UcEmpReport1 and a from/to
 * date range, and exported as an Excel download. Page_Load sets the breadcrumb links, a default
 * title and today as the end date on first load. cmdExport_Click reads the filters, fetches rows
 * through clsHR.ListEmpNew, fills the HR_ListEmp.htm template with clsBaocaoExcel and passes the
 * resulting HTML to ExcelExporter. GetExport runs the same pipeline as a web method, taking the
 * filters as arguments and returning the HTML instead of sending a download.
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
using ComponentArt.Web.UI;
using Framework.Controls;
using System.Web.Services;
using System.Web.Script.Services;
using eYourKeyToolWeb.Reports.v12;
using eYourKeyToolWeb.ToolExportExcel;
using AjaxControlToolkit;

public partial class SOLRALOR_HR_EmpCV : Framework.Class.PageCom
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Only the first breadcrumb carries a link; the other three have empty URLs.
            PageLinks.AddLink("Trang chủ", "../Default.aspx");
            PageLinks.AddLink("Báo cáo", "");
            PageLinks.AddLink("Nhân sự", "");
            PageLinks.AddLink("Danh sách NV mới", "");

            txtTitle.Text = "Danh sách nhân viên mới";
            // The end date defaults to today in dd/MM/yyyy, the same format the report footer
            // uses.
            txtToDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
        }
    }

    #region Khoi tao ham
    /// <summary>
    /// Returns a fixed string and reads no input.
    /// </summary>
    [WebMethod]
    public static string sGetExport()
    {
        return "demouser";
    }

    /// <summary>
    /// Static, so it cannot reach page controls; every filter value arrives as an argument and is
    /// passed to ListEmpNew unchanged.
    /// </summary>
    [WebMethod]
    public static string GetExport(string sEmpCode, string sEmpName, string sCompanyID, string sDeptID, string sGroupID, string sPositionID,
                    string sFromDate, string sToDate, string sTitle, string LangID, string sAccountID)
    {
        DataTable dt = new DataTable();
        dt = HRMCore.Class.Reports.clsHR.ListEmpNew(sEmpCode, sEmpName, sCompanyID, sDeptID, sGroupID, sPositionID, sFromDate, sToDate);

        string sHeaderParams = "";
        string sHeaderValues = "";
        string sFooterParams = "";
        string sFooterValues = "";
        string sFileURL = "";
        string sOutput = "";

        //Header
        sTitle = sTitle;
        // Header names and values are parallel semicolon lists matched by position; a title "X"
        // with dates A and B gives "X;A;B".
        sHeaderParams = "Title;FromDate;ToDate";
        sHeaderValues = sTitle + ";" + sFromDate + ";" + sToDate;
        //Footer   
        sFooterValues = DateTime.Now.ToString("dd/MM/yyyy");
        sFooterParams = "Date";
        sFooterValues = sFooterValues;
        //
        clsBaocaoExcel cls = new clsBaocaoExcel();
        // These grouping and total settings are repeated in cmdExport_Click, so a layout change
        // has to be made in both places.
        cls.IsGroupLv1 = true;
        cls.GroupLv1 = 1; //vị trí của nhóm cấp 1
        cls.IsGroupLv2 = true;
        cls.GroupLv2 = 2; //vị trí của nhóm cấp 2
        cls.IsSum = true; //dòng cộng tổng, dòng cộng tổng của nhóm cấp 3
        cls.IsSum1 = false; //dòng cộng TB của nhóm cấp 1
        cls.IsSum2 = false; //của nhóm cấp 2
        cls.IsSumGroupHeader2 = true; //nếu false các column những cột cộng header ở nhóm cấp 2 sẽ ko tính tới
        // No separator is inserted here, so App_Domain plus DirReport must already form a path
        // ending in one.
        cls.sfileTemplate = Framework.Com.Config.App_Domain + Framework.Com.Config.DirReport + "HR_ListEmp.htm";
        cls.sHeaderParams = sHeaderParams;
        cls.sHeaderValues = sHeaderValues;
        cls.sFooterParams = sFooterParams;
        cls.sFooterValues = sFooterValues;
        sOutput = cls.strReportBasic(dt);
        return sOutput;
    }
    #endregion


    protected void cmdExport_Click(object sender, EventArgs e)
    {
        // Filter controls are found by ID inside UcEmpReport1; if an ID does not match,
        // FindControl returns null and the first property read below throws.
        TextBox txtEmployeeCode = (TextBox)UcEmpReport1.FindControl("txtEmployeeCode");
        TextBox txtEmployeeName = (TextBox)UcEmpReport1.FindControl("txtEmployeeName");
        DropDownList cboCompanyID = (DropDownList)UcEmpReport1.FindControl("cboCompanyID");
        DropDownList cboDeptID = (DropDownList)UcEmpReport1.FindControl("cboDeptID");
        DropDownList cboGroupID = (DropDownList)UcEmpReport1.FindControl("cboGroupID");
        DropDownList cboPositionID = (DropDownList)UcEmpReport1.FindControl("cboPositionID");
        DropDownList cboEmployeeStatusID = (DropDownList)UcEmpReport1.FindControl("cboEmployeeStatusID");

        // The two text filters go through SafeDataString, while the drop-down values and dates are
        // passed as they are.
        string sEmpCode = clsCommon.SafeDataString(txtEmployeeCode.Text);
        string sEmpName = clsCommon.SafeDataString(txtEmployeeName.Text);

        DataTable dt = new DataTable();
        dt = HRMCore.Class.Reports.clsHR.ListEmpNew(sEmpCode, sEmpName, cboCompanyID.SelectedValue, cboDeptID.SelectedValue, cboGroupID.SelectedValue, cboPositionID.SelectedValue, txtFromDate.Text, txtToDate.Text);

        string sHeaderParams = "";
        string sHeaderValues = "";
        string sFooterParams = "";
        string sFooterValues = "";
        string sFileURL = "";
        string sOutput = "";

        //Header        
        string sTitle = "DS nhân viên mới";
        // The header title here is a fixed string, not the value typed into txtTitle.
        sHeaderParams = "Title;FromDate;ToDate";
        sHeaderValues = sTitle + ";" + txtFromDate.Text + ";" + txtToDate.Text;
        //Footer   
        sFooterValues = DateTime.Now.ToString("dd/MM/yyyy");
        sFooterParams = "Date";
        sFooterValues = sFooterValues;
        //
        clsBaocaoExcel cls = new clsBaocaoExcel();
        cls.IsGroupLv1 = true;
        cls.GroupLv1 = 1; //vị trí của nhóm cấp 1
        cls.IsGroupLv2 = true;
        cls.GroupLv2 = 2; //vị trí của nhóm cấp 2
        cls.IsSum = true; //dòng cộng tổng, dòng cộng tổng của nhóm cấp 3
        cls.IsSum1 = false; //dòng cộng TB của nhóm cấp 1
        cls.IsSum2 = false; //của nhóm cấp 2
        cls.IsSumGroupHeader2 = true; //nếu false các column những cột cộng header ở nhóm cấp 2 sẽ ko tính tới
        cls.sfileTemplate = Framework.Com.Config.App_Domain + Framework.Com.Config.DirReport + "HR_ListEmp.htm";
        cls.sHeaderParams = sHeaderParams;
        cls.sHeaderValues = sHeaderValues;
        cls.sFooterParams = sFooterParams;
        cls.sFooterValues = sFooterValues;
        sOutput = cls.strReportBasic(dt);
        //
        ExcelExporter crs = new ExcelExporter(this.Page);
        // ExcelExporter is built on this page and takes the finished HTML to produce the download.
        crs.ExportHTMLToExcel(sOutput, "Excel");
        crs = null;

    }
}
