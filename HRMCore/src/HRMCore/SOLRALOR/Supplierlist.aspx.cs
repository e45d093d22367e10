/*
 * Exports two reports to Excel, the supplier list and the internal list, from HTML templates. Each
 * button handler runs a stored procedure with no parameters. It then passes the table to the
 * report builder, with the title text box as the header value and the current date as the footer
 * value. The resulting HTML is written back as an Excel download.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;

namespace HRMCore.SOLRALOR
{
public class Supplierlist : Framework.Class.PageCom
{
    protected HRMCore.Include.TableField_top TableField_top1;
    protected TextBox txtTitle;
    protected RequiredFieldValidator Requiredfieldvalidator2;
    protected Label lblMessage;
    protected ValidationSummary valErrorSum;
    protected Label Label2;
    protected Button cmdExport;
    protected Button cmdExportInternal;
    protected HRMCore.Include.TableField_bottom TableField_bottom1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registering both buttons for full postbacks lets their handlers write a file response,
        // which an asynchronous postback inside an UpdatePanel cannot carry. The registration runs
        // on every request, postbacks included.
        System.Web.UI.ScriptManager.GetCurrent(this).RegisterPostBackControl(this.cmdExport);
        System.Web.UI.ScriptManager.GetCurrent(this).RegisterPostBackControl(this.cmdExportInternal);

        if (!IsPostBack)
        {
            // The default title is set only on the first load, so a title the user edits survives
            // the postback that exports.
            txtTitle.Text = "Supplier List";
        }
    }
   
    //------------------------------------------------------------------------
    // Xuất Excel
    //------------------------------------------------------------------------
    protected void cmdExport_Click(object sender, EventArgs e)
    {

        System.Data.DataTable dtData = new System.Data.DataTable();
        // The empty table created above is replaced by this result.
        dtData = Framework.Com.clsDB.GetData("spfrmRPT_SupplierList_08");

        string _HeaderName1 = "";
        string _HeaderValue1 = "";

        string _HeaderName2 = "";
        string _HeaderValue2 = "";

        string _Title;
        string _Date;

        //--------------------------------
        // Hien Date and Title
        //--------------------------------
        _Title = txtTitle.Text;
        _HeaderName1 = "Title";
        _HeaderValue1 = _Title;

        // The date is formatted as day, month, then four-digit year, separated by slashes.
        _Date = System.DateTime.Now.ToString("dd/MM/yyyy");
        _HeaderName2 = "Date";
        _HeaderValue2 = _Date;

        //Gọi Thư viện Export
        FPTToolWeb.Reports.v10.clsBaocao objExprt = new FPTToolWeb.Reports.v10.clsBaocao();
        objExprt.IsGroupLv1 = false;
        objExprt.GroupLv1 = 1;
        objExprt.IsGroupLv2 = false;
        objExprt.GroupLv2 = 2;
        objExprt.IsSum = false;
        objExprt.IsSum1 = false;
        objExprt.IsSum2 = false;
        // The template path is the configured application domain plus the report directory plus
        // the file name. The header and footer each carry one name/value pair.
        objExprt.sfileTemplate = Framework.Com.Config.App_Domain + Framework.Com.Config.DirReport + "TR_SupplierList.htm";
        objExprt.sHeaderParams = _HeaderName1;
        objExprt.sHeaderValues = _HeaderValue1;
        objExprt.sFooterParams = _HeaderName2;
        objExprt.sFooterValues = _HeaderValue2;
        // The builder turns the rows into an HTML string that is passed unchanged to the Excel
        // exporter below.
        string rs = objExprt.strReportBasic((System.Data.DataTable) dtData);

        //Xuat ra file
        FPTToolWeb.Exports.ExcelExporter objFile = new FPTToolWeb.Exports.ExcelExporter(this.Page);
        // The exporter is given the page, so it writes the HTML through that page's response.
        objFile.ExportHTMLToExcel(rs, "Excel");
        objFile = null;
    }
    //--------------------
    // Xuat ra Excel - End
    //--------------------

    protected void cmdExportInternal_Click(object sender, EventArgs e)
    {

        // Follows the same steps as cmdExport_Click with a different stored procedure and
        // template. The title text box still supplies the header value, so its supplier default
        // also appears on this report unless the user edits it.
        System.Data.DataTable dtData = new System.Data.DataTable();
        dtData = Framework.Com.clsDB.GetData("spfrmRPT_InternalList");

        string _HeaderName1 = "";
        string _HeaderValue1 = "";

        string _HeaderName2 = "";
        string _HeaderValue2 = "";

        string _Title;
        string _Date;

        //--------------------------------
        // Hien Date and Title
        //--------------------------------
        _Title = txtTitle.Text;
        _HeaderName1 = "Title";
        _HeaderValue1 = _Title;

        _Date = System.DateTime.Now.ToString("dd/MM/yyyy");
        _HeaderName2 = "Date";
        _HeaderValue2 = _Date;

        //Gọi Thư viện Export
        FPTToolWeb.Reports.v10.clsBaocao objExprt = new FPTToolWeb.Reports.v10.clsBaocao();
        objExprt.IsGroupLv1 = false;
        objExprt.GroupLv1 = 1;
        objExprt.IsGroupLv2 = false;
        objExprt.GroupLv2 = 2;
        objExprt.IsSum = false;
        objExprt.IsSum1 = false;
        objExprt.IsSum2 = false;
        objExprt.sfileTemplate = Framework.Com.Config.App_Domain + Framework.Com.Config.DirReport + "LS_TrainerListInternal.htm";
        objExprt.sHeaderParams = _HeaderName1;
        objExprt.sHeaderValues = _HeaderValue1;
        objExprt.sFooterParams = _HeaderName2;
        objExprt.sFooterValues = _HeaderValue2;
        string rs = objExprt.strReportBasic((System.Data.DataTable) dtData);

        //Xuat ra file
        FPTToolWeb.Exports.ExcelExporter objFile = new FPTToolWeb.Exports.ExcelExporter(this.Page);
        objFile.ExportHTMLToExcel(rs, "Excel");
        objFile = null;
    }


}}
