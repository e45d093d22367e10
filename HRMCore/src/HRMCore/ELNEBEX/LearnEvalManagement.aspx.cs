/*
 * Searches training results for learning evaluation and lists them in a paged, sortable grid.
 * Date, course and status filters come from the page controls, while the organisation filters are
 * read from Mession. btnSearch copies those filters from the dropdowns into Mession before
 * querying. A fresh query stores its table in Mession.SearchData, and paging and sorting re-bind
 * from that cached table without calling the database again. An Edit row command redirects to
 * LearnEval.aspx with IDs taken from the row's cells. The user's role decides which organisation
 * filters are disabled.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using FPTToolWeb.Reports.v10;
using Framework.Controls;
using Framework.Com;
using Framework.Class;
using HRMCore.Com;

namespace HRMCore.ELNEBEX
{
    public partial class LearnEvalManagement : PageCom
    {
        /// <summary>
        /// Cell indexes read by dtgList_ItemCommand; they must match the grid's column order, and
        /// cell 4 (employee ID) is read by its literal index.
        /// </summary>
        private const int colPlanID = 1;
        private const int colResultID = 2;
        private const int colLnEval_ID = 3;
        /// <summary>
        /// Sort helper shared by binding, header rendering and the sort command; it works on the
        /// grid's SortExpression attribute.
        /// </summary>
        private GridSort cl = new GridSort();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers the page type so AjaxPro client-side calls can reach it.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(LearnEvalManagement));

            if (!IsPostBack)
            {
                // First-load defaults cover the current year from 01/01 up to today, in dd/MM/yyyy
                // form.
                txtYear.Text = DateTime.Today.Year.ToString();
                txtFromDate.Text = "01/01/" + DateTime.Today.Year.ToString();                
                txtToDate.Text =  DateTime.Today.ToString("dd/MM/yyyy");
                cboEvaStatusID.Items.Clear();
                // The blank first entry has a null value, so ListItem reads back its empty text
                // and the status filter is sent as an empty string.
                cboEvaStatusID.Items.Add(new ListItem("", null));
                cboEvaStatusID.Items.Add(new ListItem("Yes", "Yes"));
                cboEvaStatusID.Items.Add(new ListItem("No", "No"));
              
                bindDataGrid(true);
            }

            // This runs on every request, not only the first, so the disabled state is applied
            // again after each postback. Non-supervisors keep every filter enabled, supervisors
            // lose company and department, and any other role also loses section and area.
            switch (UserRoles)
            {
                case clsSysParam.enumRoles.r_nonsupervisor :                    
                      
                      break;
                case clsSysParam.enumRoles.r_supervisor :
                      ccdCompanyID.Enabled = false;
                      ccdDeptID.Enabled = false;
                      cboCompanyID.Enabled = false;
                      cboDeptID.Enabled = false;
                      break;
                default :
                      ccdCompanyID.Enabled = false;
                      ccdDeptID.Enabled = false;
                      cboCompanyID.Enabled = false;
                      cboDeptID.Enabled = false;
                      ccdSectionID.Enabled = false;
                      ccdAreaID.Enabled = false;
                      cboSectionID.Enabled = false;
                      cboAreaID.Enabled = false;
                      break;
             }

        }

        #region Button Events

        /// <summary>
        /// With bln true, runs the query, caches the table in Mession.SearchData and resets to the
        /// first page; with false, it re-binds the cached table. The false path relies on an
        /// earlier true call having filled SearchData.
        /// </summary>
        private void bindDataGrid(bool bln)
        {
            try
            {
                DataTable dtbData;
                if (bln) 
                {
                    using (SqlCommand myCommand = new SqlCommand("spfrmTR_TrainingResult"))
                    {
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Parameters.AddWithValue("@Activity", "GetTrainingResultForLearningEval");
                        myCommand.Parameters.AddWithValue("@Year", txtYear.Text);
                        myCommand.Parameters.AddWithValue("@FromDate", txtFromDate.Text);
                        myCommand.Parameters.AddWithValue("@ToDate", txtToDate.Text);
                        myCommand.Parameters.AddWithValue("@CourseID", cboCourseID.SelectedValue);
                        myCommand.Parameters.AddWithValue("@CourseDesc", txtCourseDesc.Text);
                        // The organisation filters come from Mession, not straight from the
                        // dropdowns; btnSearch and doReset set them before querying.
                        myCommand.Parameters.AddWithValue("@CompanyID", Mession.SearchCompany);
                        myCommand.Parameters.AddWithValue("@DeptID", Mession.SearchDept);
                        myCommand.Parameters.AddWithValue("@SectionID", Mession.SearchSection);
                        myCommand.Parameters.AddWithValue("@AreaID", Mession.SearchArea);
                        myCommand.Parameters.AddWithValue("@LearningEvalStatus", cboEvaStatusID.SelectedValue);
                        myCommand.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                        dtbData = clsCommon.GetData(myCommand);
                    }
                    Mession.SearchData = dtbData;
                    // Goes back to the first page because a new result may have fewer pages than
                    // the current page index.
                    dtgList.CurrentPageIndex = 0;
                }
                
                dtbData = Mession.SearchData;
                // Page size comes from the ColumnList1 control, and the total row count is
                // reported back to it.
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dtbData.Rows.Count;
                // Binds the table in the order given by the SortExpression attribute and returns
                // the sort text shown by ColumnList1.
                ColumnList1.sSort = cl.DisplaySortedData(dtbData, dtgList, dtgList.Attributes["SortExpression"]);
                // For roles whose enum value is below r_supervisor, grid columns 6 to 8 are
                // hidden.
                if (UserRoles < clsSysParam.enumRoles.r_supervisor)
                {
                    dtgList.Columns[6].Visible = false;
                    dtgList.Columns[7].Visible = false;
                    dtgList.Columns[8].Visible = false;
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsUtil.ENumMsgBox.MsgBox_Alert, ex.Message, true);
            }
        }
        private void doReset(bool blnIsAll)
        {
            // After the generic clear, the cascading dropdown selections and the status are reset
            // one by one.
            clsCommon.ClearControlValue(this);
            ccdCompanyID.SelectedValue = "";
            ccdDeptID.SelectedValue = "";
            ccdSectionID.SelectedValue = "";
            ccdAreaID.SelectedValue = "";
            ccdCourseID.SelectedValue = "";            
            cboEvaStatusID.SelectedValue = "";
            txtYear.Text = DateTime.Today.Year.ToString() ;
            txtFromDate.Text = "01/01/" + DateTime.Today.Year.ToString();
            txtToDate.Text =  DateTime.Today.ToString("dd/MM/yyyy");
            // Clears the stored organisation filters so the requery below is not limited by an
            // earlier search.
            Mession.SearchCompany = string.Empty;
            Mession.SearchDept = string.Empty;
            Mession.SearchSection = string.Empty;
            Mession.SearchArea = string.Empty;
            bindDataGrid(true);
            // Only the message label depends on blnIsAll; the grid is always requeried.
            if (blnIsAll) lblMessage.Text = string.Empty;
        }
        private string doValidate()
        {
            string strErr = string.Empty;
            if (txtYear.Text == "") strErr = strErr + " Year;";
            if (txtFromDate.Text == "") strErr = strErr + " From date;";
            if (txtToDate.Text == "") strErr = strErr + " To date;";
            if (strErr != "") strErr = clsUtil.GetMessage(clsSysParam.Msg.Msg_605).Replace("@text@", strErr);
            if (txtFromDate.Text != "" && txtToDate.Text!= "")
            {
                DateTime dtFromDate = clsUtil.GetDate(txtFromDate.Text);
                DateTime dtToDate = clsUtil.GetDate(txtToDate.Text);
                if (dtFromDate > dtToDate) strErr = strErr + "<br> [From date] must less than [To date];";
            }
            return strErr;
        }  
               
        #endregion
        #region Datagrid Events
        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            
            // The filters are stored before validation, so they are updated in Mession even when
            // validation then fails.
            Mession.SearchCompany = cboCompanyID.SelectedValue;
            Mession.SearchDept = cboDeptID.SelectedValue;
            Mession.SearchSection = cboSectionID.SelectedValue;
            Mession.SearchArea = cboAreaID.SelectedValue;
            
            string strErr = doValidate();
            if (strErr != "")
            {
                clsUtil.ShowMsgBox(this, clsUtil.ENumMsgBox.MsgBox_Alert, strErr, true);
                return;
            }
            bindDataGrid(true);      
          
        }
        protected void dtgList_ItemCommand(object source, DataGridCommandEventArgs e)
        { 
            if (e.CommandName.ToString() == "Edit")
            {
                // The plan ID is read here but is not passed in the redirect below.
                string strPlanID = e.Item.Cells[colPlanID].Text;
                string strResultID = e.Item.Cells[colResultID].Text;
                string strLnEval_ID = e.Item.Cells[colLnEval_ID].Text;
                string strEmpID = e.Item.Cells[4].Text;


                // SearchParam1 becomes "true" only when the row's employee matches the current
                // user's employee ID; LearnEval.aspx can read it after the redirect.
                Mession.SearchParam1 = "false";
                if (strEmpID == Mession.GlbEmpIDUserID)
                {
                    Mession.SearchParam1 = "true";
                }
                // Back tells LearnEval.aspx which page to return to.
                Response.Redirect("LearnEval.aspx?EmpID=" + strEmpID + "&ResultID=" + strResultID + "&LnEval_ID=" + strLnEval_ID + "&Back=LearnEvalManagement.aspx");
            }
        }
        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dtgList.CurrentPageIndex = e.NewPageIndex;
            // A page change re-binds the cached table without querying again.
            bindDataGrid(false);
        }
        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                // Draws the sort-order images on the header row only when a sort expression has
                // been set.
                if (dtgList.Attributes["SortExpression"] != string.Empty) cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
            }
        }
        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // GridSort derives the new expression from the grid and the clicked column, and the
            // cached data is re-bound in that order.
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        }
        #endregion
    }
}
