/*
 * Searches employee skill-profile records and exports one employee's profile to Excel. A search
 * button or paging calls bindDataGrid, which runs a stored procedure with the filter controls as
 * parameters and binds the result. Each row's skill-profile link is registered for a full
 * postback. Clicking it makes grdList_ItemCommand read that row's cells, fetch the detail rows and
 * compute four column averages. It then passes header and footer values to an HTML report template
 * and streams the rendered HTML as an Excel file.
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
using Framework.Controls;
using AjaxPro;
using NORLELIOToolWeb.Exports;
using NORLELIOToolWeb.Reports.v10;
using System.Data.SqlClient;

namespace HRMCore.SOLRALOR
{
    public class rptEmpSkillprofile : Framework.Class.PageCom
    {
        /// <summary>
        /// Field that is declared but never read or written in this class.
        /// </summary>
        ArrayList arrSelected = new ArrayList();

        protected Framework.Controls.PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected DropDownList cboYear;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected DropDownList cboNo;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtDate;
        protected AjaxControlToolkit.MaskedEditExtender MaskedEditExtender5;
        protected AjaxControlToolkit.MaskedEditValidator MaskedEditValidator5;
        protected AjaxControlToolkit.CalendarExtender cldDate;
        protected TextBox txtEmpID;
        protected TextBox txtEmpName;
        protected DropDownList cboCompanyID;
        protected DropDownList cboDeptID;
        protected DropDownList cboSectionID;
        protected DropDownList cboAreaID;
        protected Label lblMessage;
        protected ValidationSummary valErrorSum;
        protected Label Label2;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected Button btnSearch;
        protected DataGrid grdList;
        protected AjaxControlToolkit.CascadingDropDown ccdYear;
        protected AjaxControlToolkit.CascadingDropDown ccdNo;
        protected AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected AjaxControlToolkit.CascadingDropDown ccdSectionID;
        protected AjaxControlToolkit.CascadingDropDown ccdAreaID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack) 
            {
                string sEmpID = Request.Params["Value"] == null ? "" : Request.Params["Value"].ToString();
                DataTable dt = new DataTable();

                // The first load binds an empty table, so the grid shows no rows until a search is
                // run.
                grdList.DataSource = dt;
                grdList.DataBind();
            }
        }
        [AjaxMethod]
        private void bindDataGrid()
        {
            try
            {
                DataTable dtb;

                // The stored procedure is called with Activity "GetData"; every filter is sent as
                // a string, with text boxes trimmed and the current user ID added.
                using (SqlCommand scm = new SqlCommand("[spfrmASS_Perfomance]"))
                {
                    scm.CommandType = CommandType.StoredProcedure;
                    scm.Parameters.AddWithValue("@Activity", "GetData");
                    scm.Parameters.AddWithValue("@Year", cboYear.SelectedValue.ToString());
                    scm.Parameters.AddWithValue("@EmployeeCode", txtEmpID.Text.Trim());
                    scm.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue.ToString());
                    scm.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue.ToString());
                    scm.Parameters.AddWithValue("@SectionID", cboSectionID.SelectedValue.ToString());
                    scm.Parameters.AddWithValue("@AreaID", cboAreaID.SelectedValue.ToString());
                    scm.Parameters.AddWithValue("@No", cboNo.SelectedValue.ToString());
                    scm.Parameters.AddWithValue("@FullName", txtEmpName.Text.Trim());
                    scm.Parameters.AddWithValue("@Date", txtDate.Text.Trim());
                    scm.Parameters.AddWithValue("@UserID", Mession.GlbUserID);

                    dtb = clsCommon.GetData(scm);
                }

                //..Add Column
                DataColumn dtc = new DataColumn();
                // An extra boolean "Select" column, false for every row, is added so grid
                // templates can bind a checkbox to it; AcceptChanges marks the rows unchanged
                // after the schema change.
                dtc.DataType = System.Type.GetType("System.Boolean");
                dtc.ColumnName = "Select";
                dtc.DefaultValue = false;
                dtb.Columns.Add(dtc);
                dtb.AcceptChanges();

                grdList.DataSource = dtb;
                grdList.DataBind();

                // Each row's link is registered so clicking it does a full postback instead of an
                // asynchronous one, since the export in grdList_ItemCommand writes a file to the
                // response.
                for (int i = 0; i < grdList.Items.Count; i++)
                {
                    LinkButton lnkBtl = (LinkButton)grdList.Items[i].FindControl("lnkSkillProfile");
                    System.Web.UI.ScriptManager.GetCurrent(this).RegisterPostBackControl(lnkBtl);
                }
            }
            catch (Exception Ex)
            {
                // Any failure, from the query or from a row lacking the link control, is shown in
                // a message box instead of propagating.
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, Ex.Message, true);
            }
        }
        private void doReset(bool blnIsAll)
        {
            // The shared helper clears the page's controls first; the three text boxes are then
            // cleared explicitly before the grid is reloaded with the emptied filters.
            Framework.Com.clsCommon.ClearControlValue(this);

            txtEmpID.Text = "";
            txtEmpName.Text = "";
            txtDate.Text = "";
            bindDataGrid();

            // Only a full reset clears the status message.
            if (blnIsAll)
                lblMessage.Text = "";
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            HRMCore.Com.clsUtil.HideMsgBox(this);
            bindDataGrid();
        }
        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }
        protected void grdList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            grdList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid();
        }
        protected void grdList_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                // Cell positions are fixed by the grid's column layout: 0 is the record ID, 3 the
                // year, 4 the value passed as the third argument of the detail query, and 5 to 10
                // the code, name, company, department, section and job title; reordering columns
                // breaks this mapping.
                if (e.CommandName == "SkilProfile")
                {
                    String strID = e.Item.Cells[0].Text.Trim();
                    String strYear = e.Item.Cells[3].Text.Trim();
                    string strEmployeeCode = e.Item.Cells[5].Text.Trim();
                    string strEmployeeName = e.Item.Cells[6].Text.Trim();
                    string strCompany = e.Item.Cells[7].Text.Trim();
                    string strDepartment = e.Item.Cells[8].Text.Trim();
                    string strSection = e.Item.Cells[9].Text.Trim();
                    string strJobTitle = e.Item.Cells[10].Text.Trim();
                    DataTable dtb = new DataTable();
                    dtb = HRMCore.Com.clsEmpskillProfile.RptEmpSkillProfile(strID, "", e.Item.Cells[4].Text.Trim(), Mession.GlbUserID);

                    string sParams = "";
                    string sValues = "";
                    string sFParams = "";
                    string sFValues = "";
                    string sTitle = "";
                    sTitle = "EMPLOYEE' SKILL PROFILE";


                    clsBaocao myReport = new clsBaocao();
                    // Header names and values are built as two parallel semicolon-separated lists,
                    // so the nth name pairs with the nth value and both must grow in step.
                    sParams = "Title"; sValues = sTitle;
                    sParams += ";EmpCode"; sValues += ";" + strEmployeeCode;
                    sParams += ";EmpName"; sValues += ";" + strEmployeeName;
                    sParams += ";Company"; sValues += ";" + strCompany;
                    sParams += ";Dept"; sValues += ";" + strDepartment;
                    sParams += ";Section"; sValues += ";" + strSection;
                    sParams += ";JobTitle"; sValues += ";" + strJobTitle;

                    String sDate = "";
                    // The footer carries only the export date, formatted day/month/year, plus the
                    // four averages.
                    sDate = DateTime.Now.ToString("dd/MM/yyyy");
                    sFParams = "Date"; sFValues = sDate;

                    int itotal;
                    itotal = dtb.Rows.Count;
                    // With no detail rows the divisor becomes 1, so each average is just the
                    // column sum, which avoids dividing by zero. For example, four rows whose
                    // Start values sum to 12 give A1 = 3.
                    if (itotal == 0) itotal = 1;
                    double startAvg = Convert.ToDouble(myReport.SumColumn(dtb, "Start") / itotal);
                    double currentAvg = Convert.ToDouble(myReport.SumColumn(dtb, "Current") / itotal);
                    double targetAvg = Convert.ToDouble(myReport.SumColumn(dtb, "Target") / itotal);
                    double gapAvg = Convert.ToDouble(myReport.SumColumn(dtb, "Gap") / itotal);

                    sFParams += ";A1"; sFValues += ";" + startAvg.ToString();
                    sFParams += ";A2"; sFValues += ";" + currentAvg.ToString();
                    sFParams += ";A3"; sFValues += ";" + targetAvg.ToString();
                    sFParams += ";A4"; sFValues += ";" + gapAvg.ToString();
                    // Every comma in the joined value list, including any decimal comma produced
                    // by the current culture's number format, becomes a point.
                    sFValues = sFValues.Replace(",", ".");

                    sParams += ";A1"; sValues += ";" + startAvg.ToString();
                    sParams += ";A2"; sValues += ";" + currentAvg.ToString();
                    sParams += ";A3"; sValues += ";" + targetAvg.ToString();
                    sParams += ";A4"; sValues += ";" + gapAvg.ToString();
                    sValues = sValues.Replace(",", ".");

                    // Grouping and subtotal flags are all off, so the group level numbers have no
                    // effect on the output.
                    myReport.IsGroupLv1 = false;
                    myReport.GroupLv1 = 1;
                    myReport.IsGroupLv2 = false;
                    myReport.GroupLv2 = 2;
                    myReport.IsSum = false;
                    myReport.IsSum1 = false;
                    myReport.IsSum2 = false;
                    // The template is addressed through the application domain and report
                    // directory, not a physical path.
                    myReport.sfileTemplate = Config.App_Domain + Config.DirReport + "ASS_EmpSkillProfile.htm";
                    myReport.sHeaderParams = sParams;
                    myReport.sHeaderValues = sValues;
                    myReport.sFooterParams = sFParams;
                    myReport.sFooterValues = sFValues;
                    // The rendered HTML body is sent to the browser as an Excel download by the
                    // exporter, which is why the triggering link needs a full postback.
                    String strBody = myReport.strReportBasic(dtb);
                    NORLELIOToolWeb.Exports.ExcelExporter exp = new NORLELIOToolWeb.Exports.ExcelExporter(this.Page);
                    exp.ExportHTMLToExcel(strBody, "Excel");
                    exp = null;
                }
            }
            catch (Exception Ex)
            {
                // Errors during lookup, averaging or export are reported in a message box.
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, Ex.Message, true);
            }
        }
    }
}
