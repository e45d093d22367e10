/*
 * Exports an employee skill profile report to Excel. The filter values and the current user ID are
 * passed to clsEmpskillProfile.RptEmpSkillProfile2, which returns the data table. Header and
 * footer parameters are built as two parallel ";"-separated lists of names and values: the title,
 * the four skill-level selections, the report date, and the averages of the Start, Current, Target
 * and Gap columns. clsBaocao fills the ASS_EmpSkillProfile2.htm template with these lists and the
 * data, and ExcelExporter sends the resulting HTML as an Excel file.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using Framework.Class;
using Framework.Com;
using HRMCore.Com;
using FPTToolWeb.Reports.v10;
using FPTToolWeb.Exports;

namespace HRMCore.SOLRALOR
{
    public partial class rptEmpSkillprofile2 : PageCom
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The export writes a file into the response, which a partial postback cannot deliver,
            // so the button is registered for a full postback.
            ScriptManager.GetCurrent(this).RegisterPostBackControl(btnExport);
            if (!Page.IsPostBack)
            {

            }

        }

        #region Export 
       
        protected void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                string strSkillDID = cboSkillD.SelectedValue;
                string strSkillCID = cboSkillC.SelectedValue;
                string strSkillBID = cboSkillB.SelectedValue;
                string strSkillAID = cboSkillA.SelectedValue;
                string strEmpID = txtEmpID.Text;
                string strEmpName = txtEmpName.Text;
                string strCompanyID = cboCompanyID.SelectedValue;
                string strDeptID = cboDeptID.SelectedValue;
                string strSectionID = cboSectionID.SelectedValue;
                string strAreaID = cboAreaID.SelectedValue;
                string strYear = cboYear.SelectedValue;
                string strNo = cboNo.SelectedValue;                

                DataTable dtbLst = new DataTable();
                dtbLst = clsEmpskillProfile.RptEmpSkillProfile2(strYear, strNo, strSkillAID, strSkillBID, strSkillCID, strSkillDID, strEmpID, strEmpName, strCompanyID, strDeptID, strSectionID, strAreaID, Framework.Com.Mession.GlbUserID);


                string strHeaderParams = "";
                string strHeaderValues = "";
                
                string strFooterParams = "";
                string strFooterValues = "";
                string strRprDate = "";
               
                string strTitle;
              
                strTitle = txtTitle.Text;

                #region
                clsBaocao tblBaocao = new clsBaocao();
                // The names and values are kept in the same order, so the nth name pairs with the
                // nth value; a new parameter must be added to both lists.
                strHeaderParams = "Title";
                strHeaderValues = strTitle;
                strHeaderParams = strHeaderParams + ";" + "LevelA";
                // Concatenating SelectedItem uses ListItem's text, and a null item adds an empty
                // string.
                strHeaderValues = strHeaderValues + ";" + cboSkillA.SelectedItem;
                strHeaderParams = strHeaderParams + ";" + "LevelB";
                strHeaderValues = strHeaderValues + ";" + cboSkillB.SelectedItem;
                strHeaderParams = strHeaderParams + ";" + "LevelC";
                strHeaderValues = strHeaderValues + ";" + cboSkillC.SelectedItem;
                strHeaderParams = strHeaderParams + ";" + "LevelD";
                strHeaderValues = strHeaderValues + ";" + cboSkillD.SelectedItem;
                strRprDate = DateTime.Now.ToString("dd/MM/yyyy");
                strFooterParams = "Date";
                strFooterValues = strRprDate;
                int i = dtbLst.Rows.Count;
                // An empty table uses divisor 1, so the averages come out as the sums rather than
                // dividing by zero; for example, a Start sum of 12 over 4 rows gives A1 = 3.
                if (i == 0) i = 1;
                double A1 = System.Convert.ToDouble(tblBaocao.SumColumn(dtbLst, "Start") / i);
                double A2 = System.Convert.ToDouble(tblBaocao.SumColumn(dtbLst, "Current") / i);
                double A3 = System.Convert.ToDouble(tblBaocao.SumColumn(dtbLst, "Target") / i);
                double A4 = System.Convert.ToDouble(tblBaocao.SumColumn(dtbLst, "Gap") / i);
                strFooterParams += ";A1";
                strFooterValues = strFooterValues + ";" + A1.ToString();

                strFooterParams += ";A2";
                strFooterValues = strFooterValues + ";" + A2.ToString();

                strFooterParams += ";A3";
                strFooterValues = strFooterValues + ";" + A3.ToString();

                strFooterParams += ";A4";
                strFooterValues = strFooterValues + ";" + A4.ToString();

                // Turns comma decimal separators into dots, so "2,5" becomes "2.5"; it acts on the
                // whole string, including the date.
                strFooterValues = strFooterValues.Replace(",", ".");

                // The same four averages are also added to the header list, where the comma
                // replacement also covers the title and skill-level texts.
                strHeaderParams += ";A1";
                strHeaderValues = strHeaderValues + ";" + A1.ToString();

                strHeaderParams += ";A2";
                strHeaderValues = strHeaderValues + ";" + A2.ToString();

                strHeaderParams += ";A3";
                strHeaderValues = strHeaderValues + ";" + A3.ToString();

                strHeaderParams += ";A4";
                strHeaderValues = strHeaderValues + ";" + A4.ToString();

                strHeaderValues = strHeaderValues.Replace(",", ".");

                #endregion

                #region
                // Grouping and sums are all switched off, although the group column positions are
                // still set.
                tblBaocao.IsGroupLv1 = false;
                tblBaocao.GroupLv1 = (int)clsColumnPosition.Major;
                tblBaocao.IsGroupLv2 = false;
                tblBaocao.GroupLv2 = (int)clsColumnPosition.Minor;
                tblBaocao.IsSum = false;
                tblBaocao.IsSum1 = false;
                tblBaocao.IsSum2 = false;
                // The template path is built from the configured domain and report directory.
                tblBaocao.sfileTemplate = Config.App_Domain + Config.DirReport + "ASS_EmpSkillProfile2.htm";
                tblBaocao.sHeaderParams = strHeaderParams;
                tblBaocao.sHeaderValues = strHeaderValues;
                tblBaocao.sFooterParams = strFooterParams;
                tblBaocao.sFooterValues = strFooterValues;

                // Fills the template with the data rows and the header and footer parameters, then
                // streams the resulting HTML to the client as an Excel download.
                string strReport = tblBaocao.strReportBasic(dtbLst);
                ExcelExporter element = new ExcelExporter(this.Page);
                element.ExportHTMLToExcel(strReport, "Excel");
                element = null;
                #endregion
                
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsUtil.ENumMsgBox.MsgBox_Alert, ex.Message, true);
            }
        }
        private System.Collections.ArrayList arrSelected = new System.Collections.ArrayList();
        #endregion

      
    }
}
