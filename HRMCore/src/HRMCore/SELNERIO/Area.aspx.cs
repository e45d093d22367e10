/*
 * Lists, filters, edits and deletes Area records through the stored procedure spfrmLS_Area, with
 * company, department and section picked through chained cascading dropdowns. On first load it
 * clears the company, department and section filters held in Mession, fills cboUsed and binds
 * grdList. When the query string carries Value, it also loads that record into the form. Every
 * request then gathers the keys of rows ticked in the grid's Select column into arrSelected, which
 * btnDelete_Click consumes. Search stores the dropdown choices in Mession before rebinding, and
 * clicking a grid row redirects back to this page with that row's key.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using HRMCore.Com;
using ComponentArt.Web.UI;
using Framework.Com;
using Framework.Class;
using Framework.Controls;
using System.Web.UI;
using AjaxPro;

namespace HRMCore.SELNERIO
{
    public class Area : PageCom
    {
        #region Controls
        protected Framework.Controls.PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected System.Web.UI.WebControls.TextBox txtAreaID;
        protected System.Web.UI.WebControls.DropDownList cboCompanyID;
        protected System.Web.UI.WebControls.DropDownList cboDeptID;
        protected System.Web.UI.WebControls.DropDownList cboSectionID;
        protected System.Web.UI.WebControls.TextBox txtAreaCode;
        protected System.Web.UI.WebControls.TextBox txtAreaName;
        protected System.Web.UI.WebControls.TextBox txtRank;
        protected System.Web.UI.WebControls.TextBox txtRemark;
        protected System.Web.UI.WebControls.DropDownList cboUsed;
        protected System.Web.UI.WebControls.Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected AjaxControlToolkit.CascadingDropDown ccdCompanyID;
        protected AjaxControlToolkit.CascadingDropDown ccdDeptID;
        protected AjaxControlToolkit.CascadingDropDown ccdSectionID;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Button btnReset;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnDelete;
        protected ComponentArt.Web.UI.Grid grdList;
        protected ComponentArt.Web.UI.GridServerTemplate EditTemplate;
        protected ComponentArt.Web.UI.ClientTemplate GroupHeadingTemplate;
        protected ComponentArt.Web.UI.ClientTemplate LoadingFeedbackTemplate;
        protected ComponentArt.Web.UI.ClientTemplate SliderTemplate;
        #endregion

        #region Define variable
        /// <summary>
        /// Keys of the rows ticked in the Select column, rebuilt in every Page_Load. Click handlers
        /// run after Load, so btnDelete_Click sees this request's ticks.
        /// </summary>
        private ArrayList arrSelected = new ArrayList();
        #endregion

        # region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Section));
            // Attached in code on every request, postbacks included, so a row command raised in
            // this request reaches grdList_ItemCommand.
            this.grdList.ItemCommand += new Grid.ItemCommandEventHandler(this.grdList_ItemCommand);
            if (!Page.IsPostBack)
            {
                // TrainingInfo reads these same Mession filters, so clearing them here also blanks
                // the filters that page restores on its first load.
                Mession.SearchCompany = "";
                Mession.SearchDept = "";
                Mession.SearchSection = "";
                clsUtil.CreateDropDownTrueFalse(cboUsed);
                this.bindDataGrid();
                // A missing Value becomes "", which doLoadData ignores, so a plain first visit
                // shows only the grid.
                String strKeyValue = Request.Params["Value"] == null ? "" : Request.Params["Value"].ToString();
                this.doLoadData(strKeyValue);
            }
            // The client functions run before the postback, and returning false from them cancels
            // it.
            btnSave.Attributes.Add("onclick", "return validform();");
            btnSearch.Attributes.Add("onclick", "return validSearch();");
            this.arrSelected.Clear();
            // Reads the checked items of the Select column on level 0 and stores each item's
            // DataKeyField value as a string.
            GridItemCollection objGridItemCol = grdList.GetCheckedItems(grdList.Levels[0], grdList.Levels[0].Columns["Select"]);
            foreach (GridItem item in objGridItemCol)
                arrSelected.Add(item[grdList.Levels[0].DataKeyField].ToString());
        }

        private void grdList_ItemCommand(object sender, ComponentArt.Web.UI.GridItemCommandEventArgs e)
        {
            try
            {
                String strKeyValue = e.Item[grdList.Levels[0].DataKeyField].ToString();
                // Reloading with the key in Value goes through the first-load branch of Page_Load,
                // which binds the grid and calls doLoadData with that key.
                Response.Redirect("Area.aspx?cid=137&Value=" + strKeyValue);
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }
        #endregion

        #region Function
        [AjaxMethod()]
        private void bindDataGrid()
        {
            try
            {
                DataTable objTable;
                using (SqlCommand objSQLCmd = new SqlCommand("spfrmLS_Area"))
                {
                    objSQLCmd.CommandType = CommandType.StoredProcedure;
                    objSQLCmd.Parameters.AddWithValue("@Activity", "GetData");
                    objSQLCmd.Parameters.AddWithValue("@AreaName", this.txtAreaName.Text);
                    objSQLCmd.Parameters.AddWithValue("@Remark", this.txtRemark.Text);
                    objSQLCmd.Parameters.AddWithValue("@Rank", this.txtRank.Text);
                    objSQLCmd.Parameters.AddWithValue("@CompanyID", Framework.Com.Mession.SearchCompany);
                    objSQLCmd.Parameters.AddWithValue("@DeptID",Framework.Com.Mession.SearchDept);
                    objSQLCmd.Parameters.AddWithValue("@SectionID", Framework.Com.Mession.SearchSection);
                    objSQLCmd.Parameters.AddWithValue("@Used", this.cboUsed.SelectedValue);
                    objTable = Framework.Com.clsCommon.GetData(objSQLCmd);    
                }
                // Adds a Boolean Select column defaulting to false so the grid's checkbox column
                // has a field to bind to. AcceptChanges then marks the table as unchanged.
                DataColumn objDataCol = new DataColumn();
                objDataCol.DataType = System.Type.GetType("System.Boolean");
                objDataCol.ColumnName = "Select";
                objDataCol.DefaultValue = false;
                objTable.Columns.Add(objDataCol);
                objTable.AcceptChanges();
                grdList.DataSource = objTable;
                grdList.DataBind();
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Errors, ex.Message, true);
            }
        }

        /// <summary>
        /// Clears every form control and the three cascading selections, then rebinds. The Mession
        /// filters are left alone, so a reset from btnReset still lists rows for the last searched
        /// company, department and section, while btnSave_Click clears them first. Passing false
        /// leaves lblMessage as it is.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            this.ccdCompanyID.SelectedValue = "";
            this.ccdDeptID.SelectedValue = "";
            this.ccdSectionID.SelectedValue = "";
            this.bindDataGrid();
            if (blnIsAll) this.lblMessage.Text = "";
        }
        #endregion

        #region Edit Data
        private void doLoadData(string strKeyValue)
        {
            // An empty or whitespace-only key means there is no record to load.
            if (strKeyValue.Trim() == "")
                return;
            clsUtil.HideMsgBox(this);
            // A non-empty string returned here is an error text; it is shown and loading stops
            // before the second query.
            string msg = clsUtil.sImpactFromDB("@AreaID", strKeyValue, "GetDataByID", this, "spfrmLS_Area");
            if (msg != "")
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Errors, msg, true);
            if (msg != "")
                return;

            DataTable objTable;
            objTable = new DataTable();
            // Runs GetDataByID a second time just to read company, department and section. They
            // are set on the CascadingDropDown extenders, which handle the chained lists. A null
            // or empty result leaves those selections unset.
            using (SqlCommand objSQLCmd = new SqlCommand("spfrmLS_Area"))
            {
                objSQLCmd.CommandType = CommandType.StoredProcedure;
                objSQLCmd.Parameters.AddWithValue("@Activity", "GetDataByID");
                objSQLCmd.Parameters.AddWithValue("@AreaID", strKeyValue);
                objTable = Framework.Com.clsCommon.GetData(objSQLCmd);
            }
            if (objTable == null) return;
            if (objTable.Rows.Count <= 0) return;

            this.ccdCompanyID.SelectedValue = objTable.Rows[0]["CompanyID"].ToString();
            this.ccdDeptID.SelectedValue = objTable.Rows[0]["DeptID"].ToString();
            this.ccdSectionID.SelectedValue = objTable.Rows[0]["SectionID"].ToString();
        }
        #endregion

        #region Events of webcontrol

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            // Copies the dropdown choices into Mession, because bindDataGrid reads those three
            // filters from there and not from the controls.
            Mession.SearchCompany = this.cboCompanyID.SelectedValue;
            Mession.SearchDept = this.cboDeptID.SelectedValue;
            Mession.SearchSection = this.cboSectionID.SelectedValue;
            bindDataGrid();
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string msg = "";
            // An empty string back from sImpactDB means success; any other text is the error
            // message shown in the else branch.
            msg = clsDB.sImpactDB(this.Page, "Save", "spfrmLS_Area", "", "", "");
            if (msg == "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Saved, "", false);
                // After a successful save the filters are cleared before doReset rebinds, so the
                // grid lists rows without any company, department or section filter.
                Mession.SearchCompany = "";
                Mession.SearchDept = "";
                Mession.SearchSection = "";
                doReset(false);
            }
            else
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Errors, msg, true);
        }

        /// <summary>
        /// Returns early with a prompt when no row is ticked. Otherwise each key is deleted in its
        /// own call, so a failure on one key does not stop the rest, and every error text is
        /// appended to msg. For example, with two keys whose calls return "" and "E", msg ends as
        /// "E": the error is shown and the grid is not rebound.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                String msg = "";
                if (arrSelected.Count <= 0)
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.SelectedRow, "", true);
                    return;
                }
                for (int index = 0; index < arrSelected.Count; index++)
                    msg += clsDB.sImpactDB("Delete", "spfrmLS_Area", "@AreaID", arrSelected[index].ToString(), "");
                if (msg != "")
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Errors, msg, true);
                else
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Deleted, "", false);
                    this.bindDataGrid();
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Errors, ex.Message, true);
            }
        }
        #endregion
    }
}
