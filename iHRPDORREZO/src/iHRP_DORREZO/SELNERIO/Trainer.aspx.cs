/*
 * Trainer maintenance page built on the stored procedure spfrmLS_Trainer, with the Activity values
 * GetData, GetDataByID and GetCoursesOfTrainer, plus Save and Delete passed through
 * clsDB.sImpactDB. The first load fills the dropdowns, loads the trainer whose key arrives in the
 * Value parameter, and binds the search grid. Clicking a grid row reloads the page with that key.
 * Every request rebuilds arrSelected from the grid's checked rows for the delete button. The
 * External, Internal and Other radios map to eFromSource, whose number is kept in txtFromSource.
 * Chosen courses are gathered in lstCourses and flattened into txtListCourses before a save.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using HRMCore.Com;
using AjaxPro;
using System.Data.SqlClient;
using Framework.Com;

namespace iHRP_DORREZO.SELNERIO
{
    public partial class Trainer : Framework.Class.PageCom
    {
        /// <summary>
        /// The integer values 1, 2 and 3 are what doFromSourceChange writes into txtFromSource and
        /// what doLoadData parses back out of it.
        /// </summary>
        enum eFromSource
        {
            External = 1,     
            Internal = 2,      
            Other = 3 

        }
        /// <summary>
        /// Per-request order matters: the grid command handler is wired, first-load setup runs, and
        /// then arrSelected is refilled, so click handlers that run later in the request see the
        /// current checked rows.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // ajax post
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Trainer));

            // Delegates added in code are not kept between requests, so the handler is attached on
            // postbacks too; without it a row command would not reach grdList_ItemCommand.
            grdList.ItemCommand += new ComponentArt.Web.UI.Grid.ItemCommandEventHandler(grdList_ItemCommand);
            if (!Page.IsPostBack)
            {
                // Returning false from validform or validSearch in the browser cancels these
                // buttons' postback.
                btnSave.Attributes.Add("onclick", "return validform();");
                btnSearch.Attributes.Add("onclick", "return validSearch();");

                // Fills the dropdowns before doLoadData, whose source handling sets
                // cboProviderID.SelectedIndex to 0.
                loadDropDown();

                string strValue;
                // Request.Params also covers the query string written by grdList_ItemCommand; a
                // missing Value becomes "", and doLoadData then returns without loading.
                strValue = Request.Params["Value"] == null ? "" : Request.Params["Value"].ToString();
                doLoadData(strValue);
                // bind data grid
                bindDataGrid();
            }

            // Stores each checked row's DataKeyField value as a string, taking rows whose Select
            // column is checked.
            arrSelected.Clear();
            ComponentArt.Web.UI.GridItemCollection arrChecked = grdList.GetCheckedItems(grdList.Levels[0], grdList.Levels[0].Columns["Select"]);

            foreach (ComponentArt.Web.UI.GridItem gi in arrChecked)
            {
                arrSelected.Add(gi[grdList.Levels[0].DataKeyField].ToString());
            }
        }
        #region ItemCommand
        /// <summary>
        /// Any item command on a row redirects to this page with Value set to that row's key, so
        /// the next first load fills the form for that trainer.
        /// </summary>
        private void grdList_ItemCommand(object sender, ComponentArt.Web.UI.GridItemCommandEventArgs e)
        {
            try
            {
                string strID = e.Item[grdList.Levels[0].DataKeyField].ToString();
                Response.Redirect("Trainer.aspx?Value=" + strID);
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }
        #endregion
        #region bindDataGrid
        /// <summary>
        /// Searches with every search box and dropdown as a parameter, then adds an unchecked
        /// boolean Select column that gives each row the checkbox Page_Load reads back. Any
        /// exception, including one from a null result, is shown through ShowMsgBox instead of
        /// propagating.
        /// </summary>
        [AjaxMethod]
        void bindDataGrid()
        {
            try
            {
                DataTable dt;

                using (SqlCommand cmd = new SqlCommand("spfrmLS_Trainer"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetData");
                    cmd.Parameters.AddWithValue("@TrainerCode", txtTrainerCode.Text);
                    cmd.Parameters.AddWithValue("@TrainerName", txtTrainerName.Text);
                    cmd.Parameters.AddWithValue("@Address", txtAddress.Text);
                    cmd.Parameters.AddWithValue("@Telephone", txtTelephone.Text);
                    cmd.Parameters.AddWithValue("@Email", txtEmail.Text);
                    cmd.Parameters.AddWithValue("@Rank", txtRank.Text);
                    // An unselected dropdown gives SelectedValue "", so empty filters reach the
                    // procedure as empty strings, not DBNull.
                    cmd.Parameters.AddWithValue("@Used", cboUsed.SelectedValue);
                    cmd.Parameters.AddWithValue("@ProviderID",cboProviderID.SelectedValue);
                    cmd.Parameters.AddWithValue("@OtherName",txtOtherName.Text );
                    dt = Framework.Com.clsCommon.GetData(cmd);
                    
                }

                DataColumn myColumnSelect;
                myColumnSelect = new DataColumn();
                myColumnSelect.DataType = System.Type.GetType("System.Boolean");
                myColumnSelect.ColumnName = "Select";
                // The DefaultValue false is given to every row already in the table, and
                // AcceptChanges then marks those rows unchanged.
                myColumnSelect.DefaultValue = false;
                dt.Columns.Add(myColumnSelect);
                dt.AcceptChanges();
                grdList.DataSource = dt;
                grdList.DataBind();
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.exception, ex.Message, true);
            }
        }
        #endregion
        #region loadDropDown
        /// <summary>
        /// cboCourses feeds btnAddCourse, and cboProviderID is enabled only for the External source
        /// by doFromSourceChange.
        /// </summary>
        void loadDropDown()
        {
            clsUtil.CreateDropDownTrueFalse(cboUsed);
            clsUtil.CreateDropDown(cboProviderID,"vLS_Provider", "ProviderID as ID, ProviderName as Name", "", true);
            clsUtil.CreateDropDown(cboCourses,"vLS_Course", "CourseID as ID, CourseName as Name", "", true);
        }
        #endregion
        #region doReset
        /// <summary>
        /// Hàm thực hiện trả về trạng thái control
        /// </summary>
        void doReset(bool blnIsAll)
        {
            //clear all controls (and child) 
            Framework.Com.clsCommon.ClearControlValue(this);
            // bind data grid
            bindDataGrid();

            // The radios are set back to External and optFrom_CheckedChanged is called directly,
            // so txtFromSource is rewritten to "1" and only cboProviderID is enabled after the
            // generic clear.
            optExternal.Checked = true;
            optInternal.Checked = false;
            optOther.Checked = false;
            optFrom_CheckedChanged(null, null);
            // Without this, a following save would carry the previous trainer's courses, since
            // btnSave_Click reads every item in lstCourses.
            lstCourses.Items.Clear();
            // Save and delete pass false and leave lblMessage as it is; btnReset_Click passes true
            // to blank it.
            if (blnIsAll)
                lblMessage.Text = "";
        }
        #endregion
        #region doLoadData
        /// <summary>
        /// Returns at once for a blank key, a non-empty error from sImpactFromDB, a null result, or
        /// an empty result. Otherwise it sets the source radios from txtFromSource, fills the
        /// matching name box from FromName, and lists the trainer's courses from a second query.
        /// </summary>
        void doLoadData(string strKeyValue)
        {
            if (strKeyValue.Trim() == "")
                return;
            string strErrMsg;
            clsUtil.HideMsgBox(this); 
            // sImpactFromDB receives the page along with the key, Activity and procedure name; a
            // non-empty return is error text, which is shown and ends the load.
            strErrMsg = clsUtil.sImpactFromDB("@TrainerID", strKeyValue, "GetDataByID", this,"spfrmLS_Trainer");
            if (strErrMsg != "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.exception, strErrMsg, true);
                return;
            }
            else //Show dữ liệu lên
            {
                DataTable dtTable = new DataTable();
                using (SqlCommand cmd = new SqlCommand("spfrmLS_Trainer"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetDataByID");
                    cmd.Parameters.AddWithValue("@TrainerID", strKeyValue);
                    dtTable = Framework.Com.clsCommon.GetData(cmd);
                }
                
                if (dtTable == null)
                {
                    return;
                }
                if (((dtTable != null ? dtTable.Rows.Count : 0) > 0))
                {

                    // The number is read from txtFromSource, not from dtTable. "2" gives Internal.
                    // An empty box makes Enum.Parse throw, and an undefined number such as 4
                    // matches no case and leaves the radios unchanged.
                    eFromSource objFromSource = (eFromSource)Enum.Parse(typeof(eFromSource), txtFromSource.Text);
                    switch (objFromSource)
                    {
                        // For External, FromName is not read.
                        case eFromSource.External:
                            optExternal.Checked = true;
                            optInternal.Checked = false;
                            optOther.Checked = false;
                            break;
                        
                        case eFromSource.Internal:
                            optExternal.Checked = false;
                            optInternal.Checked = true;
                            optOther.Checked = false;
                            
                            txtInternal.Text = dtTable.Rows[0]["FromName"].ToString();
                            break;

                        case eFromSource.Other :
                            optExternal.Checked = false;
                            optInternal.Checked = false;
                            optOther.Checked = true;


                            txtOtherName.Text = dtTable.Rows[0]["FromName"].ToString();
                            
                            break;
                    }
                    

                    // Re-applies the chosen source so the enabled inputs match the radios. For
                    // Internal this blanks txtOtherName but keeps the txtInternal just filled, and
                    // for Other it does the reverse.
                    optFrom_CheckedChanged(null, null);
                  

                }
                else
                    return;

                // dtTable is reused for the course query. A trainer with no courses leaves
                // lstCourses untouched rather than cleared.
                using (SqlCommand cmd = new SqlCommand("spfrmLS_Trainer"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetCoursesOfTrainer");
                    cmd.Parameters.AddWithValue("@TrainerID", strKeyValue);
                    dtTable = Framework.Com.clsCommon.GetData(cmd);
                }
                if ((dtTable == null))
                {
                    return;
                }
                if (((dtTable != null ? dtTable.Rows.Count : 0) > 0))
                {
                    lstCourses.Items.Clear();
                    foreach (DataRow dr in dtTable.Rows)
                    {
                        ListItem li = new ListItem(dr["CourseName"].ToString(), dr["CourseID"].ToString());
                        li.Selected = false;
                        lstCourses.Items.Add(li);
                    }
                }
             }                   
                    
                
            
        }
        #endregion
        #region Event Form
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
            // Every item counts, checked or not; the CheckBoxList selection only matters to
            // btnDelCourse_Click.
            txtListCourses.Text = "";
            foreach( ListItem li in lstCourses.Items) 
            {
                txtListCourses.Text += li.Value + "@";
             
            }
            // Drops the trailing separator. For example, course IDs 3 and 7 give "3@7@", which
            // becomes "3@7", while an empty list leaves "".
            if (txtListCourses.Text.Length > 0)
                txtListCourses.Text = txtListCourses.Text.Substring(0, txtListCourses.Text.Length - 1);

            string strErrMsg = "";
            // An empty string back means success, followed by a reset that keeps the message; any
            // other text is shown as the error.
            strErrMsg = Framework.Com.clsDB.sImpactDB(this.Page, "Save", "spfrmLS_Trainer", "", "", "");
            if (strErrMsg == "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.success, "", false);
                doReset(false);
            }
            else
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.exception, strErrMsg, true);
            }
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                string strResult = "";
                // With no checked rows, it shows the Msg.select message and deletes nothing.
                if (arrSelected.Count <= 0)
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.select, "", true);
                    return;
                }

                // One Delete call per key. The loop goes on after a key that returns error text,
                // and all texts are joined. The form is reset only when every call returned "".
                for (int i = 0; i < arrSelected.Count; i++)
                {
                    strResult += Framework.Com.clsDB.sImpactDB("Delete", "spfrmLS_Trainer",
                        "@TrainerID", arrSelected[i].ToString(),
                        "");
                }

                if (strResult != "")
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.exception, strResult, true);
                else
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.delsuccess, "", false);
                    doReset(false);
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.exception, ex.Message, true);
            }
        }

        #endregion

        /// <summary>
        /// Called by the radios and directly with null arguments from doReset and doLoadData. The
        /// first checked radio in the order External, Internal, Other wins, and if none is checked
        /// nothing changes.
        /// </summary>
        protected void optFrom_CheckedChanged(object sender, EventArgs e)
        {
            if (optExternal.Checked == true )
                doFromSourceChange(eFromSource.External);
            else
            
            if (optInternal.Checked == true )
                doFromSourceChange(eFromSource.Internal);
            else
            if (optOther.Checked == true )
                doFromSourceChange(eFromSource.Other);


        }

        /// <summary>
        /// Enables only the input for the given source, blanks the others, and focuses the enabled
        /// one. For Internal and Other, cboProviderID is also reset to its first item.
        /// </summary>
        void doFromSourceChange(eFromSource e)
        {     
            switch (e)
            {
                case eFromSource.External :
                    // Round-trips through the enum name: Enum.Parse of "External" cast to int is
                    // 1, so txtFromSource becomes "1".
                    txtFromSource.Text  =  ((int)Enum.Parse(typeof(eFromSource ), eFromSource.External.ToString() )).ToString();
                    cboProviderID.Enabled  = true ;
                    txtInternal.Enabled = false ;
                    txtOtherName.Enabled = false ;
                    txtInternal.Text  = "" ;
                    txtOtherName.Text  = "" ;
                    cboProviderID.Focus();
                    break;
                case eFromSource.Internal :
                    txtFromSource.Text = ((int)Enum.Parse(typeof(eFromSource), eFromSource.Internal.ToString())).ToString();
                    cboProviderID.Enabled  = false ;
                    txtInternal.Enabled = true ;
                    txtOtherName.Enabled = false ;
                    cboProviderID.SelectedIndex = 0 ;
                    txtOtherName.Text  = "" ;
                    txtInternal.Focus();
                    break;
                case eFromSource.Other :
                    txtFromSource.Text = txtFromSource.Text = ((int)Enum.Parse(typeof(eFromSource), eFromSource.Other.ToString())).ToString();
                    cboProviderID.Enabled  = false ;
                    txtInternal.Enabled = false ;
                    txtOtherName.Enabled = true ;
                    cboProviderID.SelectedIndex = 0 ;
                    txtInternal.Text = "";
                    txtOtherName.Focus(); 
                    break;

            }
        }

        /// <summary>
        /// Returns without adding when cboCourses is empty, its value is "", or the course ID is
        /// already listed, so this button never adds a duplicate ID.
        /// </summary>
        protected void btnAddCourse_Click(object sender, EventArgs e)
        {
            if (cboCourses.Items.Count == 0)
                return;
            if (cboCourses.SelectedValue == "")
                return;
            foreach( ListItem i in lstCourses.Items )
            {
                if (i.Value == cboCourses.SelectedValue )
                    return;
            }
            ListItem li = new ListItem(cboCourses.SelectedItem.Text, cboCourses.SelectedValue);
            li.Selected = false;
            lstCourses.Items.Add(li);
            
        }

        protected void btnDelCourse_Click(object sender, EventArgs e)
        {
            // Walks backwards because RemoveAt shifts later items down; walking forwards would
            // skip the item after each one removed.
            for (int i = lstCourses.Items.Count - 1; i >= 0; i--)
            {
                if (lstCourses.Items[i].Selected == true)
                    lstCourses.Items.RemoveAt(i);
            }
        }

        /// <summary>
        /// Filled by Page_Load on every request and read only by btnDelete_Click; it starts empty
        /// because each request gets a new page object.
        /// </summary>
        private ArrayList arrSelected = new ArrayList();
    }
}
