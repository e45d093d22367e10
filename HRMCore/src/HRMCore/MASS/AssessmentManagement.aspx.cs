/*
 * Lists assessment headers from the stored procedure spfrmASS_Assessment, using the filter
 * controls, and lets users change their status, delete them, open one for editing, or export the
 * list to Excel. Page_Load defaults the year filter and can prefill the filters from a "Value"
 * query parameter, then shows an empty grid until Search runs bindDataGrid. The grid rows are the
 * shared state: Save and Delete walk the checked rows of the current page, and both rebind the
 * grid afterwards. Users with a role level below 3 lose grid column 9 and the Add, Save and Delete
 * buttons.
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
using System.Collections;
using AjaxPro;
using Framework.Com;
using Framework.Class;
using HRMCore.Class.LS;
using HRMCore.Class.HR;
using HRMCore.Com;
using FPTToolWeb.Reports.v10;
using FPTToolWeb.Exports;
namespace HRMCore.MASS
{
    public partial class AssessmentManagement : PageCom
    {
        ArrayList arrSelected = new ArrayList();
        /// <summary>
        /// The role check after the IsPostBack block runs on every request, so the buttons stay
        /// hidden on postbacks as well.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers the page type with AjaxPro so that methods marked AjaxMethod can be
            // reached from client script.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(HRMCore.MASS.AssessmentManagement));
            // Forces a full postback for btnExport so the Excel output can replace the response
            // even when the button sits in an asynchronous region.
            ScriptManager.GetCurrent(Page).RegisterPostBackControl(btnExport);
            if (Page.IsPostBack == false)
            {
                // Sets the year filter, through its cascading extender, to the current four-digit
                // year.
                ccd1.SelectedValue = DateTime.Today.ToString("yyyy").ToString();
                // The "Value" parameter carries an assessment ID. When it is missing it becomes an
                // empty string, and doLoadData then returns without doing anything.
                string strKeyValue = (Request.Params["Value"] == null) ? "" : Request.Params["Value"].ToString();
                this.doLoadData(strKeyValue);
                // Binds an empty table so the grid renders with no rows until a search is made.
                DataTable dtbEmpty = new DataTable();
                dtgList.DataSource = dtbEmpty;
                dtgList.DataBind();
                // The column is hidden by position, so reordering the grid columns in markup
                // changes which column index 9 hides.
                if (base.UserRoles < 3)
                {
                    dtgList.Columns[9].Visible = false;
                }
            }
            if (base.UserRoles < 3)
            {
                btnAddNew.Visible = false;
                btnSave.Visible = false;
                btnDelete.Visible = false;
            }
        }
        #region Method
        /// <summary>
        /// Runs the GetData query with every filter value, adds a boolean Select column, binds from
        /// the first page and then prepares each row's status dropdown. Any exception is shown in a
        /// message box instead of being thrown.
        /// </summary>
        [AjaxPro.AjaxMethod()]
        private void bindDataGrid(bool boolSearch)
        {
            try
            {
                DataTable dtbData = new DataTable();
                using (SqlCommand cmdTmp = new SqlCommand("[spfrmASS_Assessment]"))
                {
                    cmdTmp.CommandType = CommandType.StoredProcedure;
                    // Empty filters are sent as empty strings, and the procedure decides how to
                    // treat them.
                    cmdTmp.Parameters.AddWithValue("@Activity", "GetData");
                    cmdTmp.Parameters.AddWithValue("@AssID", txtAssID.Text.Trim());
                    cmdTmp.Parameters.AddWithValue("@Year", cboYear.SelectedValue.ToString());
                    cmdTmp.Parameters.AddWithValue("@No", cboNo.SelectedValue.ToString());
                    cmdTmp.Parameters.AddWithValue("@Date", txtDate.Text.Trim());
                    cmdTmp.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue.ToString());
                    cmdTmp.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue.ToString());
                    cmdTmp.Parameters.AddWithValue("@Status", cboStatus.SelectedValue.ToString());
                    dtbData = clsCommon.GetData(cmdTmp);
                }
                
                // The Select column exists only in memory and defaults to false. AcceptChanges
                // clears the row states it changed.
                DataColumn col = new DataColumn();
                col.DataType = System.Type.GetType("System.Boolean");
                col.ColumnName = "Select";
                col.DefaultValue = false;
                dtbData.Columns.Add(col);
                dtbData.AcceptChanges();
                dtgList.DataSource = dtbData;
                // Resetting to page 0 before binding means a new result set always opens on its
                // first page, even if it has fewer pages than the old one.
                dtgList.CurrentPageIndex = 0;
                dtgList.DataBind();
                if (base.UserRoles < 3)
                {
                    dtgList.Columns[9].Visible = false;
                }
                // Items holds only the rows of the page being shown, so only those dropdowns are
                // filled here.
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    DropDownList cboStatus = (DropDownList)dtgList.Items[i].FindControl("cboStatus");
                    CheckBox chkSelect = (CheckBox)dtgList.Items[i].FindControl("chkSelect");
                    LinkButton btnEdit = (LinkButton)dtgList.Items[i].FindControl("btnEdit");
                    cboStatus.Items.Clear();
                    clsCommon.LoadDropDownListControl(cboStatus, clsLS.GetDropDown_AssStatus(), "ID", "Name", true);
                    // Cells[1] holds the status code as text, and the dropdown is set to match it.
                    string Status = dtgList.Items[i].Cells[1].Text.Trim();
                    cboStatus.SelectedValue =Status;
                    // Rows with status "2" get a disabled checkbox and edit link, so Save and
                    // Delete, which act only on checked rows, cannot reach them from the page.
                    if (Status == "2")
                    {
                        chkSelect.Enabled = false;
                        btnEdit.Enabled = false;
                    }
                    Label lblPercent = (Label)dtgList.Items[i].FindControl("lblPercent");

                }

            }
            catch (Exception ex) { clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true); }
        }
        /// <summary>
        /// ClearControlValue resets the page controls, but the cascading extenders keep their own
        /// selection and are cleared separately. The grid is emptied and column 9 is hidden again
        /// for low roles. blnIsAll decides whether the message label is cleared too.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            ccd1.SelectedValue ="";
            ccd2.SelectedValue = "";
            ccdCompanyID.SelectedValue = "";
            ccdDeptID.SelectedValue = "";
            txtAssID.Text = "";
            DataTable dtbEmpty = new DataTable();
            dtgList.DataSource = dtbEmpty;
            dtgList.DataBind();
            if (base.UserRoles < 3)
            {
                dtgList.Columns[9].Visible = false;
            }
            if (blnIsAll == true)
                lblMessage.Text = "";
        }
        /// <summary>
        /// Fills the filter controls from one assessment. An empty key returns at once. Next,
        /// sImpactFromDB runs GetDataByID, and any non-empty string it returns is shown as an error
        /// and stops the load. Otherwise the row is fetched again and its values are copied into
        /// the filters. It does not run a search.
        /// </summary>
        private void doLoadData(string strKeyValue)
        {
            if (strKeyValue.Trim() == "")
                return;

            clsUtil.HideMsgBox(this);
            string strMsg = clsUtil.sImpactFromDB("@AssID", strKeyValue, "GetDataByID", this, "spfrmASS_Assessment");
            if (strMsg != "")
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, strMsg, true);
            if (strMsg != "")
                return;
            DataTable dtb = new DataTable();
            using (SqlCommand cmdData = new SqlCommand("[spfrmASS_Assessment]"))
            {
                cmdData.CommandType = CommandType.StoredProcedure;
                cmdData.Parameters.AddWithValue("@Activity", "GetDataByID");
                cmdData.Parameters.AddWithValue("@AssID", strKeyValue);
                dtb = clsCommon.GetData(cmdData);
            }
            // A null or empty result leaves the filters as they were. When rows exist, only the
            // first one is read.
            if (dtb == null)
                return;
            if (dtb.Rows.Count <= 0)
                return;
            // Year and No are set through their cascading extenders, ccd1 and ccd2, not the
            // dropdowns. Company is not set.
            ccd1.SelectedValue = dtb.Rows[0]["Year"].ToString();
            ccd2.SelectedValue = dtb.Rows[0]["No"].ToString();
            ccdDeptID.SelectedValue = dtb.Rows[0]["DeptID"].ToString();
            cboStatus.SelectedValue = dtb.Rows[0]["Status"].ToString();
            
        }

        #endregion
        
        #region Event Control

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            bindDataGrid(true);
        }
        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }

        /// <summary>
        /// For each checked row on the current page, sends UpdateStatus with the ID from Cells[0]
        /// and that row's status and remark. Parameter names and values are each joined with "$"
        /// for clsDB.sImpactDB.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckBox chkSelect = new CheckBox();
                DropDownList cboStatus = new DropDownList();
                TextBox txtRemark = new TextBox();
                string sImpactDB = "";
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    chkSelect = (CheckBox)dtgList.Items[i].FindControl("chkSelect");
                    if (chkSelect.Checked == true)
                    {                        
                        string AssID = dtgList.Items[i].Cells[0].Text.ToString().Trim();
                        cboStatus = (DropDownList)dtgList.Items[i].FindControl("cboStatus");
                        txtRemark = (TextBox)dtgList.Items[i].FindControl("txtRemark");
                        sImpactDB = clsDB.sImpactDB(
                            "UpdateStatus",
                            "spfrmASS_Assessment",
                            "@AssID$@Status$@Remark",
                            AssID + "$" + cboStatus.SelectedValue + "$" + txtRemark.Text
                            , base.PageUserID);
                        // The loop stops at the first error message. Rows updated before it keep
                        // their new status.
                        if (sImpactDB != "")
                        {
                            clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Error, sImpactDB, true);
                            return;
                        }
                    }
                }
                // After every checked row succeeds, the save message is shown and the grid is
                // re-queried, which returns it to page 0.
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Save, null, false);
                bindDataGrid(true);
            }
            catch (Exception ex) { clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Error, ex.Message, true); }
        }
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                CheckBox chkSelect = new CheckBox();
                string sImpactDB = "";
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    chkSelect = (CheckBox)dtgList.Items[i].FindControl("chkSelect");
                    if (chkSelect.Checked == true)
                    {
                        string ValueList = "@AssID";
                        string ValueID = dtgList.Items[i].Cells[0].Text.ToString().Trim();

                        // xoa ket qua danh gia
                        sImpactDB = clsDB.sImpactDB("DeleteByAssID", "spfrmASS_AssessEmp", ValueList, ValueID, base.PageUserID);

                        // xoa header cua danh gia
                        sImpactDB = clsDB.sImpactDB("Delete", "spfrmASS_Assessment", ValueList, ValueID, base.PageUserID);
                        // A non-empty result stops the loop. Rows deleted before it stay deleted.
                        if (sImpactDB != "")
                        {
                            clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, sImpactDB, true);
                            return;
                        }
                    }
                }
                // Re-queries the grid so the deleted rows disappear, and goes back to page 0.
                bindDataGrid(false);
            }
            catch (Exception ex) { clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true); }
        }

        /// <summary>
        /// bindDataGrid re-queries and binds page 0. Setting the new index and calling DataBind
        /// again then rebuilds the items from the same table, Select column included. That second
        /// bind loses the dropdown setup, so the loop repeats it. For example, choosing page 3
        /// binds index 0, then index 2, and then fills that page's dropdowns.
        /// </summary>
        protected void dtgList_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            bindDataGrid(false);
            dtgList.CurrentPageIndex = e.NewPageIndex;
            dtgList.DataBind();
            for (int i = 0; i < dtgList.Items.Count; i++)
            {
                DropDownList cboStatus = (DropDownList)dtgList.Items[i].FindControl("cboStatus");
                cboStatus.Items.Clear();
                clsCommon.LoadDropDownListControl(cboStatus, clsLS.GetDropDown_AssStatus(), "ID", "Name", true);
                string Status = dtgList.Items[i].Cells[1].Text.Trim();
                cboStatus.SelectedValue = Status;
                if (Status == "2")
                {
                    ((CheckBox)dtgList.Items[i].FindControl("chkSelect")).Enabled = false;
                    ((LinkButton)dtgList.Items[i].FindControl("btnEdit")).Enabled = false;
                }
            }
        }
        /// <summary>
        /// Only the "lnkEdit" command is handled. It opens NewAssessment.aspx with the row's ID
        /// from Cells[0] in "Value", which is the same parameter this page reads on load.
        /// </summary>
        protected void dtgList_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "lnkEdit")
                {
                    string strKeyValue = e.Item.Cells[0].Text.Trim();
                    Response.Redirect("NewAssessment.aspx?Value=" + strKeyValue);
                }

            }
            catch { }
        }
        /// <summary>
        /// Opens the entry page with no "Value", so it starts with nothing loaded.
        /// </summary>
        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            Response.Redirect("NewAssessment.aspx");
        }
        #endregion
        protected void btnReview_Click(object sender, EventArgs e)
        {
            Response.Redirect("Perfomancereview.aspx");
        }
        /// <summary>
        /// Runs the same GetData query and filters as the grid, but without paging or the Select
        /// column. The rows are rendered into an HTML report template, which is sent to the browser
        /// as Excel.
        /// </summary>
        protected void btnExport_Click(object sender, EventArgs e)

        {
            try
            {
                DataTable dtbData = new DataTable();
                DataTable dtbLayout = new DataTable();
                using (SqlCommand cmdTmp = new SqlCommand("[spfrmASS_Assessment]"))
                {
                    cmdTmp.CommandType = CommandType.StoredProcedure;
                    cmdTmp.Parameters.AddWithValue("@Activity", "GetData");
                    cmdTmp.Parameters.AddWithValue("@AssID", txtAssID.Text.Trim());
                    cmdTmp.Parameters.AddWithValue("@Year", cboYear.SelectedValue.ToString());
                    cmdTmp.Parameters.AddWithValue("@No", cboNo.SelectedValue.ToString());
                    cmdTmp.Parameters.AddWithValue("@Date", txtDate.Text.Trim());
                    cmdTmp.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue.ToString());
                    cmdTmp.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue.ToString());
                    cmdTmp.Parameters.AddWithValue("@Status", cboStatus.SelectedValue.ToString());
                    dtbData = clsCommon.GetData(cmdTmp);
                }
                string sHeaderParams = "";
                string sHeaderValues = "";

                string sFooterParams = "";
                string sFooterValues = "";
                sHeaderParams = "";
                sHeaderValues = "";
                // The footer fills its "Date" parameter with today's date as two-digit day and
                // month, then the four-digit year.
                string DateOnFooter = DateTime.Now.ToString("dd/MM/yyyy");
                sFooterParams = "Date";
                sFooterValues = DateOnFooter;
                
                clsBaocao clsReport = new clsBaocao();
                // Grouping is turned on at levels 1 and 2 with values 1 and 2, and every sum
                // option is off. The template ASS_SkillAssessment.htm is found under the
                // configured application domain and report folder.
                clsReport.IsGroupLv1 = true ;
                clsReport.GroupLv1 = 1;
                clsReport.IsGroupLv2 = true;
                clsReport.GroupLv2 = 2;
                clsReport.IsSum = false;
                clsReport.IsSum1 = false;
                clsReport.IsSum2 = false;
                clsReport.sfileTemplate =  Framework.Com.Config.App_Domain + Framework.Com.Config.DirReport + "ASS_SkillAssessment.htm";
                clsReport.sHeaderParams = sHeaderParams;
                clsReport.sHeaderValues = sHeaderValues;
                clsReport.sFooterParams = sFooterParams;
                clsReport.sFooterValues = sFooterValues;
                string strReportValue = clsReport.strReportBasic(dtbData);
                // The exporter writes the rendered HTML into this page's response as an Excel
                // file.
                ExcelExporter exporter = new ExcelExporter(this.Page);
                exporter.ExportHTMLToExcel(strReportValue, "Excel");
                exporter = null;
            }
            catch (Exception ex) { clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true); }
        }
    }
}
