/*
 * Maintains section records through the stored procedure spfrmLS_Section, whose Activity parameter
 * selects GetData, GetDataByID, Save or Delete. The grid lists sections matching the form fields.
 * Choosing a grid item reloads this page with its key in Value, and the first request then loads
 * that record into the form. Save validates the form and hands the whole page to clsDB.sImpactDB,
 * and Delete removes every row whose Select box is checked. Page_Load gathers the checked keys
 * into arrSelected on each request, before any button handler reads them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using Framework.Com;
using System.Data.SqlClient;
using System.Collections;

namespace iHRP_DORREZO.SELNERIO
{
    public class Section : Framework.Class.PageCom
    {
        protected Framework.Controls.PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected TextBox txtSectionID;
        protected DropDownList cboCompanyID;
        protected DropDownList cboDeptID;
        protected TextBox txtSectionName;
        protected TextBox txtRank;
        protected TextBox txtRemark;
        protected DropDownList cboUsed;
        protected Label lblMessage;
        protected Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected AjaxControlToolkit.CascadingDropDown ccd1;
        protected AjaxControlToolkit.CascadingDropDown ccd2;
        protected Button btnSearch;
        protected Button btnReset;
        protected Button btnSave;
        protected Button btnDelete;
        protected ComponentArt.Web.UI.Grid grdList;
        protected ComponentArt.Web.UI.GridServerTemplate EditTemplate;
        protected ComponentArt.Web.UI.ClientTemplate GroupHeadingTemplate;
        protected ComponentArt.Web.UI.ClientTemplate LoadingFeedbackTemplate;
        protected ComponentArt.Web.UI.ClientTemplate SliderTemplate;

        /// <summary>
        /// Keys of the checked grid rows for the current request. The list is rebuilt in Page_Load,
        /// which runs before button click handlers, so btnDelete_Click sees the latest checks.
        /// </summary>
        ArrayList arrSelected = new ArrayList();
        
       protected void Page_Load(object sender, EventArgs e)
       { 
           AjaxPro.Utility.RegisterTypeForAjax(typeof(Section));
           // The handler is attached on every request because event wiring made in code does not
           // survive a postback.
           grdList.ItemCommand += new ComponentArt.Web.UI.Grid.ItemCommandEventHandler(grdList_ItemCommand);
           
           if (!Page.IsPostBack)
           {
               HRMCore.Com.clsUtil.CreateDropDownTrueFalse(cboUsed);
               // An absent Value gives an empty key, which doLoadData treats as nothing to load.
               string strKeyValue = Request.Params["Value"] == null ? "" : Request.Params["Value"].ToString();
               doLoadData(strKeyValue);
               bindDataGrid();
           }
           arrSelected.Clear();
           // Checked items come from the Select column that bindDataGrid adds; each key is read
           // from the level's DataKeyField.
           ComponentArt.Web.UI.GridItemCollection myDataItems = grdList.GetCheckedItems(grdList.Levels[0], grdList.Levels[0].Columns["Select"]);
           foreach (ComponentArt.Web.UI.GridItem dataitem in myDataItems)
               arrSelected.Add(dataitem[grdList.Levels[0].DataKeyField].ToString());
        }

       [AjaxPro.AjaxMethod]
       private void grdList_ItemCommand(object sender, ComponentArt.Web.UI.GridItemCommandEventArgs e)
       {
           try
           {
               // The chosen item's key goes into the query string so the reloaded page opens that
               // section.
               String strValue = e.Item[grdList.Levels[0].DataKeyField].ToString();
               this.Response.Redirect("Section.aspx?Value=" + strValue);
           }
           catch(Exception ex)
           {
               lblMessage.Text = ex.Message;
           }
       }
        
        
        private void bindDataGrid()
        {
             try
             {
                 DataTable objDT;
                 using (SqlCommand cmd = new SqlCommand("spfrmLS_Section"))
                 {
                     cmd.CommandType = CommandType.StoredProcedure;
                     // The form fields serve as search filters; how empty ones are treated is left
                     // to the stored procedure.
                     cmd.Parameters.AddWithValue("@Activity", "GetData");
                     cmd.Parameters.AddWithValue("@SectionName", txtSectionName.Text);
                     cmd.Parameters.AddWithValue("@Remark", txtRemark.Text);
                     cmd.Parameters.AddWithValue("@Rank", txtRank.Text);
                     // Every colon is removed from the cascading selections, so a value such as
                     // "12:" is sent as "12".
                     cmd.Parameters.AddWithValue("@CompanyID", ccd1.SelectedValue.Replace(":", ""));
                     cmd.Parameters.AddWithValue("@DeptID", ccd2.SelectedValue.Replace(":", ""));
                     cmd.Parameters.AddWithValue("@Used", cboUsed.SelectedValue);
                     objDT = Framework.Com.clsCommon.GetData(cmd);
                 }

                 // Adds a Boolean Select column, false for every row, so the grid's Select
                 // checkbox column has a field to bind and starts unchecked. AcceptChanges marks
                 // the added values as unchanged.
                 DataColumn newCol = new DataColumn();
                 newCol.DataType = System.Type.GetType("System.Boolean");
                 newCol.ColumnName = "Select";
                 newCol.DefaultValue = false;
                 objDT.Columns.Add(newCol);
                 objDT.AcceptChanges();
                 grdList.DataSource = objDT;
                 grdList.DataBind();
             }
             catch (Exception ex)
             {
                 HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Error, ex.Message, true);
             }
        }
        /// <summary>
        /// Returns an empty string when the form is valid; otherwise it returns an HTML message
        /// listing the missing fields and any Rank error.
        /// </summary>
        private string doValidate()
        {
            string strMsg = "";
           
            if (cboCompanyID.SelectedValue == "") strMsg = strMsg + " Company;";
            if (cboDeptID.SelectedValue == "") strMsg = strMsg + " Department;";
            if (txtSectionName.Text == "") strMsg = strMsg + " Section Name;";
            if (cboUsed.SelectedValue == "-1") strMsg = strMsg + " Used;";
    

            // Missing fields are gathered first and placed into the Require message at @text@; for
            // an empty company and section name the inserted text is " Company; Section Name;".
            if (strMsg != "") strMsg = HRMCore.Com.clsUtil.GetMessage(HRMCore.Com.clsSysParam.Msg.Require).Replace("@text@", strMsg);
            
            // Rank is checked on its own and appended after a <br />, so a message with only a
            // Rank error begins with that break.
            if ((!HRMCore.Com.clsUtil.IsInteger(txtRank.Text)))
                strMsg = strMsg + "<br />" + HRMCore.Com.clsUtil.GetMessage(HRMCore.Com.clsSysParam.Msg.NotNumber).Replace("@text@", "Rank");
         
            return strMsg;
        }
        private void doReset(bool blnIsAll)
        {
            // Clears the page's controls, then the cascading selections separately, and rebinds
            // the grid with the cleared filters; blnIsAll false keeps lblMessage.
            Framework.Com.clsCommon.ClearControlValue(this);
            ccd1.SelectedValue = "";
            ccd2.SelectedValue = "";
       
            bindDataGrid();
            if (blnIsAll) lblMessage.Text = "";
        }


        private void doLoadData(string strKeyValue)
        {
             // An empty or blank key leaves the form as it is.
             if (strKeyValue.Trim() == "") return;
             HRMCore.Com.clsUtil.HideMsgBox(this);
             // sImpactFromDB is handed the page, the key and the GetDataByID activity; a non-empty
             // return is an error that is shown and stops the load.
             string strErr = HRMCore.Com.clsUtil.sImpactFromDB("@SectionID", strKeyValue, "GetDataByID", this, "spfrmLS_Section");
             if (strErr != "")
             {
                 HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Error, strErr, true);
                 return;
             }
             
             DataTable dtbl = new DataTable();
             // A second GetDataByID query reads CompanyID and DeptID so the cascading selections
             // can be set directly; a null table or no row leaves them unchanged.
             using (SqlCommand cmd = new SqlCommand("spfrmLS_Section"))
             {
                 cmd.CommandType = CommandType.StoredProcedure;
                 cmd.Parameters.AddWithValue("@Activity", "GetDataByID");
                 cmd.Parameters.AddWithValue("@SectionID", strKeyValue);
                 dtbl = Framework.Com.clsCommon.GetData(cmd);
             }
             if (dtbl == null) return;
             if (dtbl.Rows.Count <= 0) return;
             ccd1.SelectedValue = dtbl.Rows[0]["CompanyID"].ToString();
             ccd2.SelectedValue = dtbl.Rows[0]["DeptID"].ToString();
          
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
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string strMsg = doValidate();
            if (strMsg != "") 
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Error, strMsg, true);
            else
            {
                string strErr = "";
                // The page itself is passed with the Save activity. An empty return means success,
                // and the form is then cleared with doReset(false) and the grid reloaded.
                strErr = Framework.Com.clsDB.sImpactDB(this.Page, "Save", "spfrmLS_Section", "", "", "");
                if (strErr == "")
                {
                    HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.UpdatedSuccess, "", false);
                    doReset(false);
                }
                else
                    HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Error, strErr, true);
            }
        }
        protected void btnDelete_Click(object sender, EventArgs e)
        {
             try
             {
                 string strError = "";
               
                 // With no checked rows nothing is deleted and the user is told to select some.
                 if (arrSelected.Count <= 0)
                 {
                     HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.NotSelectedRowDelete, "", true);
                     return;
                 }
                 // Each key is deleted by its own call and the error texts are joined. One failure
                 // does not stop later deletes, and rows already deleted stay deleted. Success is
                 // shown only when every call returned an empty string.
                 for (int i = 0; i < arrSelected.Count; i++)
                     strError += Framework.Com.clsDB.sImpactDB("Delete", "spfrmLS_Section", "@SectionID", arrSelected[i].ToString(), "");

                 if (strError != "")
                     HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Error, strError, true);
                 else
                 {
                     HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.DeletedSuccess, "", false);
                     doReset(false);
                 }
             }
             catch (Exception ex)
             {
                 HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Error, ex.Message, true);
             }
        }
    }
}
