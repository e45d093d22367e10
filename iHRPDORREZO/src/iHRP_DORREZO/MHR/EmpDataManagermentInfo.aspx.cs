/*
 * Searches employees by code, name, organisation, job and status filters, and lets the user change
 * each listed employee's status in the grid. A search runs spfrmHR_Employee with activity
 * "GetData", adds a Select column and keeps the table in Mession.SearchData. Paging rebinds from
 * that kept table without a new query. Each bound row gets its own status list set to the row's
 * current status. Saving posts every row's choice back with activity "UpdateStatus" and then
 * searches again.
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


using HRMCore.Com;
using Framework.Com;
using Framework.Class;
using HRMCore.Class.HR;
using HRMCore.Class.LS;
using Framework.Controls;
using AjaxControlToolkit;
using HRMCore.Include;



using AjaxPro;//for AJAC request

namespace iHRP_DORREZO.MHR
{
    public partial class EmpInfoManagement : PageCom
    {
        public string strStyleTR = "";
        public string strStyleLM = "";
        protected void Page_Load(object sender, EventArgs e)
        {
   Utility.RegisterTypeForAjax(typeof(EmpInfoManagement));//for AjaC
            if (!this.Page.IsPostBack)
            {
                loadDropDown();
                bindDataGrid(true);
              
            }

            // Runs on every request, so the import button stays disabled for users without edit
            // access.
            if (!this.PageEditAccess)
                btnImport.Enabled = false;
        }
        /// <summary>
        /// When bln is true the database is queried with the current filters; when false the table
        /// kept in Mession.SearchData from the last search is bound instead.
        /// </summary>
        private void bindDataGrid(bool bln)
        {
            try
            {
                DataTable dt;
                if (bln)
                {

                    using (SqlCommand cmd = new SqlCommand("spfrmHR_Employee"))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Activity", "GetData");

                        cmd.Parameters.AddWithValue("@EmployeeCode", txtEmployeeCode.Text);
                        cmd.Parameters.AddWithValue("@FullName", txtFullName.Text);          
                        cmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                        cmd.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue);
                        cmd.Parameters.AddWithValue("@SectionID", cboSectionID.SelectedValue);
                        cmd.Parameters.AddWithValue("@JobTitleID", cboJobTitleID.SelectedValue);
                        cmd.Parameters.AddWithValue("@JobLevelID", cboJobLevelID.SelectedValue);
                        cmd.Parameters.AddWithValue("@EmployeeStatusID", cboStatus.SelectedValue);
                       
                        cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                        dt = clsCommon.GetData(cmd);
               
                    }

                    // Adds a boolean Select column that defaults to false in every row;
                    // AcceptChanges then marks all rows unchanged.
                    DataColumn dtcol = new DataColumn();
                    dtcol.DataType = System.Type.GetType("System.Boolean");
                    dtcol.ColumnName = "Select";
                    dtcol.DefaultValue = false;
                    dt.Columns.Add(dtcol);
                    dt.AcceptChanges();
                    // Kept in the session so paging can rebind without querying again.
                    Mession.SearchData = dt;

                }
                dt = Mession.SearchData;
                dtgList.DataSource = dt;              
                dtgList.DataBind();
                clsAllCombo obj = new clsAllCombo();
                // Items holds only the rows of the grid's current page, so only those rows get a
                // status list.
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    
           DropDownList cboS;
           cboS  =(DropDownList)dtgList.Items[i].FindControl("cboStatus");
                cboS.Items.Clear();
                clsCommon.LoadDropDownListControl(cboS, obj.GetDataEmpStatus(), "ID", "Name", true);
           // The row's current status is read from the second grid column; a value missing from
           // the list makes SelectedValue throw, which the catch below shows as an error message.
           string Status = dtgList.Items[i].Cells[1].Text.Trim();
           cboS.SelectedValue = Status;

                 
                  

                }
              
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Error, ex.Message, true);

            }
        }

        private void loadDropDown()
        {

        }

       
        private void doCheckRole()
        {



        }
        #region Methods
     
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            // Also empties the selected value of each cascading dropdown so the organisation, job
            // and status filters start blank.
            ccdAreaID.SelectedValue = "";
            ccdCompanyID.SelectedValue = "";
            ccdDeptID.SelectedValue = "";
            ccdSectionID.SelectedValue = "";
            ccdJobLevel.SelectedValue = "";
            ccdJobTitle.SelectedValue = "";
            
            ccdStatus.SelectedValue = "";

            

            // Runs the search again with the cleared filters before the message is cleared.
            bindDataGrid(true);
            if (blnIsAll)
                lblMessage.Text = "";
        }
        #endregion
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            bindDataGrid(true);
        }
        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }
        protected void btnImport_Click(object sender, EventArgs e)
        {
            doReset(true);
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckBox chkSelect = new CheckBox();
               
                DropDownList cboStatus = new DropDownList();
            
                string strResult = "";
                // Covers only the rows on the grid's current page.
                for (int i = 0; i < dtgList.Items.Count; i++)
                {                  
                    string EmployeeID = dtgList.Items[i].Cells[0].Text.ToString().Trim();
                    cboStatus = (DropDownList)dtgList.Items[i].FindControl("cboStatus");                 

                    

                    // Parameter names and values are joined with "$" in matching order, e.g.
                    // status "2" for employee "E01" sends "@EmployeeStatusID$@EmployeeID" with
                    // "2$E01".
                    strResult = clsDB.sImpactDB("UpdateStatus", "spfrmHR_Employee", "@EmployeeStatusID$@EmployeeID", cboStatus.SelectedValue+"$"+ EmployeeID, base.PageUserID); 

                                       

                    // The first non-empty result stops the loop and is shown as an error; rows
                    // before it are already updated and the grid is not refreshed.
                    if (strResult != "")
                    {
                        clsUtil.ShowMsgBox(this.Page, HRMCore.Com.clsSysParam.Msg.Error, strResult, true);
                        return;
                    }
                }
                clsUtil.ShowMsgBox(this.Page, HRMCore.Com.clsSysParam.Msg.Save, null, false);
                // Queries again so the grid shows the saved statuses.
                bindDataGrid(true);

            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page, HRMCore.Com.clsSysParam.Msg.Error, ex.Message, true);
            }
        }

        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Both binds use the kept search table; the second, after the new page index is set,
            // renders the chosen page and refills its status lists.
            bindDataGrid(false);
            dtgList.CurrentPageIndex = e.NewPageIndex;

            bindDataGrid(false);

        }
      

      

      
    }
}
