/*
 * Builds an Excel-style employee list report, filtered by code, name, company, department, group,
 * position and a date range. The button handler and a static page method use the same steps. Each
 * fetches rows with the same list call, sets grouping and sum flags on a report builder and fills
 * a template's header and footer. The builder then renders everything to one HTML string. The
 * button handler passes that string to an exporter with the current page, while the page method
 * returns it to client script.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Framework.Class;
using Framework.Com;
using System.IO;


    /// <summary>
    /// Code-behind page on PageCom; the protected fields are bound to markup controls with the same
    /// IDs.
    /// </summary>
    public class SOLRALOR_HR_EmpCV : PageCom
    {
        protected Framework.Controls.PageLinks PageLinks;
        protected UpdatePanel UpdatePanel1;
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
        protected AjaxControlToolkit.ModalPopupExtender mdlPopup;
        protected Panel pnlPopup;

        #region General

        /// <summary>
        /// Defaults are set only on the first request, so postbacks keep the title and dates the
        /// user typed.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageLinks.AddLink("Trang chủ", "../Default.aspx");
                PageLinks.AddLink("Báo cáo");
                PageLinks.AddLink("Nhân sự");
                PageLinks.AddLink("Danh sách NV mới");
                txtTitle.Text = "Danh sách nhân viên mới";
                // End date defaults to today in day/month/year form, e.g. 5 March 2024 becomes
                // "05/03/2024".
                txtToDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            }
        }

        #endregion

        /// <summary>
        /// Static page method callable from client script; it takes no input and returns a fixed
        /// string.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string sGetExport()
        {
            return "sampleuser";
        }

        /// <summary>
        /// Static, so it cannot read page controls: every filter and the title arrive as
        /// parameters, and the rendered HTML is returned instead of being sent as a file.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string GetExport(string sEmpCode,string sEmpName,string sCompanyID,string sDeptID,string sGroupID,string sPositionID, string  sFromDate, string sToDate,string sTitle,string LangID, string sAccountID)            
        {
            System.Data.DataTable dtbData = new System.Data.DataTable();

            // The table returned by the list call replaces the empty one created above and is the
            // report's only data.
            dtbData = HRMCore.Class.Reports.clsHR.ListEmpNew( sEmpCode, sEmpName, sCompanyID, sDeptID, sGroupID, sPositionID, sFromDate, sToDate);

            string sHeaderParams = "";
            string sHeaderValues = "";
            string sFooterParams = "";
            string sFooterValues = "";

            string Title="";
            string ToDate = "";



            Title = sTitle;
            // Names and values are built as parallel semicolon-joined strings in the same order,
            // e.g. "Title;FromDate;ToDate" paired with "New list;01/01/2024;31/01/2024".
            sHeaderParams = "Title;FromDate;ToDate";
            sHeaderValues = Title + ";" + sFromDate + ";" + sToDate;

            // The footer shows the server's date at export time, not the end of the requested
            // range.
            ToDate = DateTime.Now.ToString("dd/MM/yyyy");
            sFooterParams = "Date";
            sFooterValues = ToDate;

            eYourKeyToolWeb.Reports.v12.clsBaocaoExcel objRptClass = new eYourKeyToolWeb.Reports.v12.clsBaocaoExcel();
            // Two grouping levels are switched on. Of the sum flags, only the overall sum and the
            // level-2 group header sum are set to true.
            objRptClass.IsGroupLv1 = true;
            objRptClass.GroupLv1 = 1;
            objRptClass.IsGroupLv2 = true;
            objRptClass.GroupLv2 = 2;
            

            objRptClass.IsSum = true;
            objRptClass.IsSum1 = false;
            objRptClass.IsSum2 = false;
            objRptClass.IsSumGroupHeader2 = true;
            //Gán file template & các tham số cho file template
            objRptClass.sfileTemplate = Config.App_Domain + Config.DirReport + "HR_ListEmp.htm";
            objRptClass.sHeaderParams = sHeaderParams;
            objRptClass.sHeaderValues = sHeaderValues;
            //Footer
            objRptClass.sFooterParams = sFooterParams;
            objRptClass.sFooterValues = sFooterValues;
            // Called last, after every property on the builder has been assigned.
            string strRpt = objRptClass.strReportBasic(dtbData);

            return strRpt;
        }
    



        /// <summary>
        /// Mirrors GetExport, but reads filters from the report user control and this page's date
        /// boxes, and uses a fixed title instead of txtTitle.
        /// </summary>
        protected void cmdExport_Click(object sender, EventArgs e)
        {

            // These IDs must exist in the user control; FindControl gives null for a missing one,
            // and reading its Text or SelectedValue then throws.
            TextBox txtEmpCode = (TextBox)UcEmpReport1.FindControl("txtEmployeeCode");
            TextBox txtEmpName = (TextBox)UcEmpReport1.FindControl("txtEmployeeName");
            DropDownList cboCompanyID = (DropDownList)UcEmpReport1.FindControl("cboCompanyID");
            DropDownList cboDeptID = (DropDownList)UcEmpReport1.FindControl("cboDeptID");
            DropDownList cboGroupID = (DropDownList)UcEmpReport1.FindControl("cboGroupID");
            DropDownList cboPositionID = (DropDownList)UcEmpReport1.FindControl("cboPositionID");
            DropDownList cboEmpStatus = (DropDownList)UcEmpReport1.FindControl("cboEmployeeStatusID");
            // Only code and name text go through SafeDataString; dropdown values and date texts
            // are passed as they are.
            string sEmpID = Framework.Com.clsCommon.SafeDataString(txtEmpCode.Text);
            string sEmpName = Framework.Com.clsCommon.SafeDataString(txtEmpName.Text);


            System.Data.DataTable dtbData = new System.Data.DataTable();
            dtbData = HRMCore.Class.Reports.clsHR.ListEmpNew(sEmpID, sEmpName, cboCompanyID.SelectedValue, cboDeptID.SelectedValue, cboGroupID.SelectedValue, cboPositionID.SelectedValue, txtFromDate.Text, txtToDate.Text);


            string sHeaderParams = "";
            string sHeaderValues = "";
            string sFooterParams = "";
            string sFooterValues = "";

            string Title = "";
            string ToDate = "";

            Title = "DS nhân viên mới";
            sHeaderParams = "Title;FromDate;ToDate";
            // The header prints the date box texts as typed, so the shown range matches the filter
            // used.
            sHeaderValues = Title + ";" + txtFromDate.Text + ";" + txtToDate.Text;

            ToDate = DateTime.Now.ToString("dd/MM/yyyy");
            sFooterParams = "Date";
            sFooterValues = ToDate;

            eYourKeyToolWeb.Reports.v12.clsBaocaoExcel objRptClass = new eYourKeyToolWeb.Reports.v12.clsBaocaoExcel();
            objRptClass.IsGroupLv1 = true;
            objRptClass.GroupLv1 = 1;
            objRptClass.IsGroupLv2 = true;
            objRptClass.GroupLv2 = 2;


            objRptClass.IsSum = true;
            objRptClass.IsSum1 = false;
            objRptClass.IsSum2 = false;
            objRptClass.IsSumGroupHeader2 = true;
            //Gán file template & các tham số cho file template
            objRptClass.sfileTemplate = Config.App_Domain + Config.DirReport + "HR_ListEmp.htm";
            objRptClass.sHeaderParams = sHeaderParams;
            objRptClass.sHeaderValues = sHeaderValues;
            //Footer
            objRptClass.sFooterParams = sFooterParams;
            objRptClass.sFooterValues = sFooterValues;
            string strRpt = objRptClass.strReportBasic(dtbData);

            // Export File
            eYourKeyToolWeb.ToolExportExcel.ExcelExporter exptool = new eYourKeyToolWeb.ToolExportExcel.ExcelExporter(this.Page);
            // Unlike GetExport, the string is not returned; it is handed to the exporter created
            // with the current page.
            exptool.ExportHTMLToExcel(strRpt, "Excel");
            exptool = null;
        }
        
    }
