/*
 * Maintains course records. Search fields feed the GetData activity of spfrmLS_Course, and the
 * results go into a ComponentArt grid with an added checkbox column and a row-number column.
 * Clicking a grid item redirects back to this page with Value set to the row key, and doLoadData
 * then fills the form from the database. Save and delete run through clsDB.sImpactDB. Delete uses
 * the checked-row keys that Page_Load collects on every request.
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
using Framework.Com;
using Framework.Controls;
using Framework.Class;
using HRMCore.Com;
using ComponentArt.Web.UI;

namespace HRMCore.SELNERIO
{
    public partial class Course : PageCom
    {
        /// <summary>
        /// Holds the key values of the checked rows. It is rebuilt in Page_Load, which runs before
        /// the button click handlers, so btnDelete_Click sees the current selection.
        /// </summary>
        private System.Collections.ArrayList arrSelected = new System.Collections.ArrayList();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Attached on every request, because event subscriptions are not kept between
            // requests.
            grdList.ItemCommand += new Grid.ItemCommandEventHandler(grdList_ItemCommand);
            if (!IsPostBack)
            {
                // The client functions validform and validSearch can cancel the postback by
                // returning false.
                btnSave.Attributes.Add("onclick", "return validform();");
                btnSearch.Attributes.Add("onclick", "return validSearch();");
                loadDropDown();
                bindDataGrid();
                // Value is empty when the query string lacks it, and doLoadData then returns
                // without loading.
                string KeyValue = Request.Params["Value"] == null ? "" : Request.Params["Value"].ToString();
                doLoadData(KeyValue);
            }
            arrSelected.Clear();
            // Collects the items checked in the "Select" column of the grid's top level, keyed by
            // its DataKeyField.
            GridItemCollection arrCheckedItems = grdList.GetCheckedItems(grdList.Levels[0], grdList.Levels[0].Columns["Select"]);
            foreach (GridItem item in arrCheckedItems)
            {
                arrSelected.Add((item[grdList.Levels[0].DataKeyField]).ToString());
            }      
        }

        #region Datagrid Events
        private void grdList_ItemCommand(Object sender, ComponentArt.Web.UI.GridItemCommandEventArgs e)
        {
            try
            {
                // Reloads the page for the clicked row's key; Page_Load then passes that key to
                // doLoadData to fill the form.
                string KeyValue = (e.Item[this.grdList.Levels[0].DataKeyField]).ToString();
                Response.Redirect("Course.aspx?Value=" + KeyValue);
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
            
        }
        #endregion

        #region Create datagrid

        private void bindDataGrid()
        {
            try
            {
                DataTable dtbData;
                using (SqlCommand myCommand = new SqlCommand("spfrmLS_Course"))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@Activity", "GetData");
                    myCommand.Parameters.AddWithValue("@CourseName", txtCourseName.Text);
                    myCommand.Parameters.AddWithValue("@CourseTypeID", cboCourseTypeID.SelectedValue);
                    myCommand.Parameters.AddWithValue("@ContentRemark", txtContentRemark.Text);
                    myCommand.Parameters.AddWithValue("@Rank", txtRank.Text);
                    myCommand.Parameters.AddWithValue("@Used", cboUsed.SelectedValue);                    
                    dtbData = clsCommon.GetData(myCommand);
                }
                // Add column Select
                DataColumn dtmColumn = new DataColumn();
                // The boolean "Select" column defaults to false, so every row starts unchecked and
                // GetCheckedItems has a column to read.
                dtmColumn.DataType = System.Type.GetType("System.Boolean");
                dtmColumn.ColumnName = "Select";
                dtmColumn.DefaultValue = false;
                dtbData.Columns.Add(dtmColumn);
                dtbData.AcceptChanges();

                //Create Column STT
                DataColumn colNum = new DataColumn();
                // STT is an auto-increment integer starting at 1 with step 1, used as a running
                // row number.
                colNum.DataType = System.Type.GetType("System.Int32");
                colNum.ColumnName = "STT";
                colNum.AutoIncrement = true;
                colNum.AutoIncrementSeed = 1;
                colNum.AutoIncrementStep = 1;
                dtbData.Columns.Add(colNum);
                dtbData.AcceptChanges();

                grdList.DataSource = dtbData;
                grdList.DataBind();
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsUtil.ENumMsgBox.MsgBox_Alert, ex.Message, true);
            }
        }
       

        #endregion
        
        #region Create combobox

        private void loadDropDown()
        {
            clsUtil.CreateDropDownTrueFalse(cboUsed);          
            // Course types come from vLS_CourseType, with CourseTypeID as the value and
            // CourseTypeName as the text, sorted by name.
            clsUtil.CreateDropDown(cboCourseTypeID, "vLS_CourseType", "CourseTypeID as ID, CourseTypeName as Name", "CourseTypeName", true);
        }
        #endregion

        #region Common events
        private void doReset(bool blnIsAll)
        {
            // After the fields are cleared, the grid is re-bound with empty filters.
            clsCommon.ClearControlValue(this);
            cboCourseTypeID.SelectedValue = "";
            bindDataGrid();            
            if (blnIsAll) lblMessage.Text = string.Empty;
        }

        private void doLoadData(string strKeyValue)
        {
            string strErr;

            // A blank or whitespace-only key loads nothing.
            if (strKeyValue.Trim() == "") return;
            clsUtil.HideMsgBox(this);

            // Loads the record through the GetDataByID activity; any returned non-empty text is
            // treated as an error.
            strErr = clsUtil.sImpactFromDB("@CourseID", strKeyValue, "GetDataByID", this, "spfrmLS_Course");
            if (strErr != "") clsUtil.ShowMsgBox(this, clsUtil.ENumMsgBox.MsgBox_Alert, strErr, true);
        }       
        #endregion

        #region Button Click Events

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);            
            bindDataGrid();            
        }
        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string strErr = "";

            // Saves through sImpactDB using the page's values; on success, doReset(false) clears
            // the form and refreshes the grid but keeps the message label.
            strErr = clsDB.sImpactDB(this.Page, "Save", "spfrmLS_Course", "", "", "");
            if (strErr == "")
            {
                clsUtil.ShowMsgBox(this, clsUtil.ENumMsgBox.MsgBox_SaveSuccess, "", false);
                doReset(false);
            }
            else
            {
                clsUtil.ShowMsgBox(this, clsUtil.ENumMsgBox.MsgBox_Alert, "", true);
            }

        }
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                string strErr = "";
                // When no rows are checked, the user is prompted to select rows and nothing is
                // deleted.
                if (arrSelected.Count <= 0)
                {
                    clsUtil.ShowMsgBox(this, clsUtil.ENumMsgBox.MsgBox_DeleteRows, "", true);
                    return;
                }
                for (int i = 0; i < arrSelected.Count; i++)
                {
                    // Each key is deleted in its own call, and the error texts are concatenated;
                    // deletions before a failing key have already run when the alert shows.
                    strErr = strErr + clsDB.sImpactDB("Delete", "spfrmLS_Course", "@CourseID", arrSelected[i].ToString(), "" );                    
                }
                if (strErr != "") clsUtil.ShowMsgBox(this, clsUtil.ENumMsgBox.MsgBox_Alert, strErr, true);
                else
                {
                    clsUtil.ShowMsgBox(this, clsUtil.ENumMsgBox.MsgBox_DeleteSuccess, "", false);
                    doReset(false);
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsUtil.ENumMsgBox.MsgBox_Alert, ex.Message, true);
            }
        }
       
        #endregion
      
    }
    
}
