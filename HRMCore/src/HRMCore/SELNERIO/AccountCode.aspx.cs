/*
 * Lists account codes from the spfrmLS_AccountCode stored procedure in a ComponentArt grid,
 * filtered by the page's search fields, and supports saving, deleting checked rows and loading one
 * row for editing. On first load it fills the true/false dropdowns, binds the grid and loads the
 * record whose key arrives in the Value query parameter. On every request Page_Load rebuilds
 * arrSelected from the grid's checked rows, and the delete handler reads that list later in the
 * same request. Clicking a grid row redirects back to this page with the row key as Value, so
 * editing always goes through a fresh first load. Save and delete reset the form and rebind the
 * grid on success.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web.Configuration;

using System.DirectoryServices;
using Framework.Com;
using HRMCore.Com;
using HRMCore.Class;
using ComponentArt.Web.UI;

using AjaxPro;
using AjaxControlToolkit;

namespace HRMCore.SELNERIO
{
    public partial class AccountCode : Framework.Class.PageCom
    {
        /// <summary>
        /// Keys of the rows checked in the grid's Select column for the current request, stored as
        /// strings; rebuilt in every Page_Load and read by btnDelete_Click.
        /// </summary>
        private ArrayList arrSelected = new ArrayList();

        #region "Page"
        protected void Page_Load(object sender, EventArgs e)
        {
            // Attached on every request, postback or not, because event wiring is not kept between
            // requests.
            grdList.ItemCommand += new ComponentArt.Web.UI.Grid.ItemCommandEventHandler(grdList_ItemCommand);
            if (!this.Page.IsPostBack)
            {
                this.btnSave.Attributes.Add("onclick", "return validform();");
                this.btnSearch.Attributes.Add("onclick", "return validSearch();");
                clsUtil.CreateDropDownTrueFalse(cboIsCourseFee);
                clsUtil.CreateDropDownTrueFalse(cboUsed);
                bindDataGrid();

                // A missing Value gives an empty key, and doLoadData returns at once on an empty
                // or blank key.
                string strKeyValue = Request.Params["Value"] == null ? "" : Request.Params["Value"].ToString();
                this.doLoadData(strKeyValue);
            }

            arrSelected.Clear();
            // GetCheckedItems reads the boolean Select column that bindDataGrid adds; each checked
            // row contributes its DataKeyField value.
            ComponentArt.Web.UI.GridItemCollection itemCollection = grdList.GetCheckedItems(grdList.Levels[0], grdList.Levels[0].Columns["Select"]);
            foreach (ComponentArt.Web.UI.GridItem item in itemCollection)
            {
                arrSelected.Add(item[grdList.Levels[0].DataKeyField].ToString());
            }
        }

        private void grdList_ItemCommand(object sender, GridItemCommandEventArgs e)
        {
            try
            {
                // The redirect brings the browser back to this page with the row key as Value,
                // where the first-load path passes it to doLoadData.
                string strID = e.Item[grdList.Levels[0].DataKeyField].ToString();
                Response.Redirect("AccountCode.aspx?cid=141&Value=" + strID);
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }
        #endregion
        #region "Method Ajax"

        [AjaxPro.AjaxMethod]
        private void bindDataGrid()
        {
            try
            {
                DataTable dt;
                using (SqlCommand comm = new SqlCommand("spfrmLS_AccountCode"))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.AddWithValue("@Activity", "GetData");
                    // Every filter is passed as is, so empty text boxes and unselected dropdowns
                    // are sent as empty strings.
                    comm.Parameters.AddWithValue("@ACode", this.txtACode.Text);
                    comm.Parameters.AddWithValue("@BCode", this.txtBCode.Text);
                    comm.Parameters.AddWithValue("@TRCode", this.txtTRCode.Text);
                    comm.Parameters.AddWithValue("@Description", this.txtDescription.Text);
                    comm.Parameters.AddWithValue("@IsCourseFee", this.cboIsCourseFee.SelectedValue);
                    comm.Parameters.AddWithValue("@CompanyID", this.cboCompanyID.SelectedValue);
                    comm.Parameters.AddWithValue("@DeptID", this.cboDeptID.SelectedValue);
                    comm.Parameters.AddWithValue("@Used", this.cboUsed.SelectedValue);
                    dt = clsCommon.GetData(comm);
                }
                // Adds a Select column defaulting to false to every row; the grid's checkbox binds
                // to it and Page_Load reads checked rows through it.
                DataColumn Col = new DataColumn();
                Col.DataType = Type.GetType("System.Boolean");
                Col.ColumnName = "Select";
                Col.DefaultValue = false;
                dt.Columns.Add(Col);
                dt.AcceptChanges();

                this.grdList.DataSource = dt;
                this.grdList.DataBind();
            }
            catch (Exception ex)
            {
                // On any failure the error text is shown in the message box and the grid is not
                // rebound.
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrOthers, ex.Message, true);
            }
        }
        #endregion
        #region "Method"
        /// <summary>
        /// Clears all control values, blanks both cascading selections and rebinds the grid with
        /// the now empty filters; passing false leaves lblMessage as it is.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            ccd1.SelectedValue = "";
            ccd2.SelectedValue = "";
            bindDataGrid();
            if (blnIsAll == true)
                lblMessage.Text = "";
        }

        private void doLoadData(string strKeyValue)
        {
            string strMsg;
            // A blank key returns before the message box is touched.
            if (strKeyValue.Trim() == "") return;
            clsUtil.HideMsgBox(this);

            // A non-empty return from sImpactFromDB is treated as an error text: it is shown and
            // loading stops.
            strMsg = clsUtil.sImpactFromDB("@AccountCodeID", strKeyValue, "GetDataByID", this, "spfrmLS_AccountCode");
            if (strMsg != "")
                clsUtil.ShowMsgBox(this,clsSysParam.Msg.ErrOthers, strMsg, true);

            if (strMsg != "")
                return;

            DataTable dt = new DataTable();
            // Single quotes are doubled so the key stays inside the quoted literal, e.g. A'B
            // becomes A''B; the row read here supplies the company and department for the
            // cascading dropdowns.
            dt = clsCommon.GetData("spfrmLS_AccountCode @Activity='GetDataByID', @AccountCodeID='" + strKeyValue.Replace("'", "''") + "'");
            // No result or no row leaves both cascading selections unchanged.
            if (dt == null)
                return;
            if (dt.Rows.Count <= 0)
                return;
            ccd1.SelectedValue = dt.Rows[0]["CompanyID"].ToString();
            ccd2.SelectedValue = dt.Rows[0]["DeptID"].ToString();
        }

        #endregion

        #region "Event"
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            bindDataGrid();
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            this.doReset(true);
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string strSql = "";

            // An empty return means the save succeeded; any other text is the error shown to the
            // user.
            strSql = clsDB.sImpactDB(this.Page, "Save", "spfrmLS_AccountCode", "", "", "");

            if (strSql == "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Save, "", false);
                this.doReset(false);
            }
            else
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrOthers, strSql, true);
            }
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                string strSql = "";
                // With no checked rows the NotSelect message is shown and nothing is deleted.
                if (arrSelected.Count <= 0)
                {
                    clsUtil.ShowMsgBox(this,clsSysParam.Msg.NotSelect, "", true);
                    return;
                }
                // Each key gets its own Delete call and the returned error texts are concatenated,
                // so one failure does not stop the rest; e.g. keys 5 and 9, where only 5 returns
                // an error, leave strSql holding that error, it is shown and the form is not
                // reset.
                for (int i = 0; i < arrSelected.Count; i++)
                {
                    strSql += clsDB.sImpactDB("Delete", "spfrmLS_AccountCode", "@AccountCodeID", arrSelected[i].ToString(), "");
                }
                if (strSql != "")
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrOthers, strSql, true);
                else
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Delete, "", false);
                    // The reset rebinds the grid, so the deleted rows drop out of the list.
                    this.doReset(false);
                }

            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this,clsSysParam.Msg.ErrOthers, ex.Message, true);
            }
        }

        #endregion
    }
}
