/*
 * Edits the checklist template tied to one skill, whose ID arrives as the SkillID query parameter
 * and is then kept in txtSkillID for later postbacks. First load shows the skill name, sets the
 * date to today, fills the category-group dropdown and through it the four level dropdowns (levels
 * 2 to 5), then loads any existing template and its chosen categories into four checkbox lists.
 * The user moves categories from each level dropdown into the matching list and removes checked
 * ones. On save each list's values are joined with "@" into the txtListCate text boxes and sent
 * with the header fields to spfrmLS_CheckListTemp. Delete and Back leave the page by redirect.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;

using System.DirectoryServices; 
using HRMCore.Com;
using Framework.Com;

using System.Web.Configuration;
using AjaxPro;
using AjaxControlToolkit;
using ComponentArt.Web.UI;

namespace HRMCore.SELNERIO
{
    public partial class ChecklistTemplate : Framework.Class.PageComNotPer
    {
        #region "Page"
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request so client script can reach the page's AjaxMethod members.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(ChecklistTemplate));

            if (!this.Page.IsPostBack)
            {
                try
                {
                    // Later handlers read the skill ID from txtSkillID, not the query string; a
                    // missing parameter gives an empty string.
                    txtSkillID.Text = Request.Params["SkillID"] == null ? "" : Request.Params["SkillID"].ToString();
                    // LookUpTable returns the SkillName column of the matching row; quotes in the
                    // ID are doubled so it stays inside the literal.
                    string strSkillName = clsCommon.LookUpTable("select * from tblLS_Skill where SkillID = '" + txtSkillID.Text.Replace("'", "''") + "'", "SkillName");
                    lblSkill.Text = strSkillName;
                    // Built as day/month/year without zero padding, e.g. day 5 of month 3 gives
                    // "5/3/" followed by the year; loadChecklist overwrites it when a template
                    // exists.
                    txtCheckListDate.Text = DateTime.Today.Day + "/" + DateTime.Today.Month + "/" + DateTime.Today.Year;
                    // loadDropDown runs first so the level dropdowns are filled before the saved
                    // categories are loaded.
                    loadDropDown();
                    loadChecklist();
                }
                catch (Exception ex)
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrOthers, ex.Message, true);
                }
            }
        }
        #endregion
        #region "Method Ajax"
        [AjaxPro.AjaxMethod]
        private void loadDropDown()
        {
            // Group names come from tblLS_ChkLstCategoryGroup ordered by Rank, with ID and Name
            // aliased for the dropdown's value and text.
            clsUtil.CreateDropDown(cboChecklistCateGroup, "tblLS_ChkLstCategoryGroup", "ChkLstCateGroupID as ID, ChkLstCateGroupName as Name", "", "Rank", true);            
            // Called directly with null arguments to fill the level dropdowns for the group
            // selected now; the handler does not read either argument.
            cboChecklistCateGroup_SelectedIndexChanged(null, null);
        }

        #endregion

        #region "Method"
        private void loadChecklist()
        {
            DataTable dt = new DataTable();
            dt = clsCommon.GetData("spfrmLS_CheckListTemp @Activity='GetDataByID', @SkillID='" + txtSkillID.Text.Replace("'", "''") + "'");
            // No result or no template row for the skill disables Delete and leaves the default
            // title, date and status.
            if (dt == null)
            {
                btnDelete.Enabled = false;
                return;
            }
            if (dt.Rows.Count<=0)
            {
                btnDelete.Enabled = false;
                return;
            }
            txtCheckListTempID.Text = dt.Rows[0]["CheckListTempID"].ToString();
            txtCheckListTitle.Text = dt.Rows[0]["CheckListTitle"].ToString();
            txtCheckListDate.Text = dt.Rows[0]["CheckListDate"].ToString();
            // The Status column's text form decides the value: "True" selects "1", anything else,
            // including a null, selects "0".
            if (dt.Rows[0]["Status"].ToString()=="True")
                cboStatus.SelectedValue = "1";
            else
                cboStatus.SelectedValue = "0";

            dt = new DataTable();
            dt = clsCommon.GetData("spfrmLS_CheckListTemp @Activity='GetCategoryForCheklist', @SkillID='" + txtSkillID.Text.Replace("'", "''") + "'");

            if (dt == null) return;
            if (dt.Rows.Count <= 0) return;
            // The lists are cleared only when the category query returns rows.
            lstCate2.Items.Clear();
            lstCate3.Items.Clear();
            lstCate4.Items.Clear();
            lstCate5.Items.Clear();

            foreach (DataRow dr in dt.Rows)
            {
                ListItem liItem = new ListItem(dr["ChkLstCateName"].ToString(),dr["ChkLstCateID"].ToString());
                liItem.Selected = false;
                // Each row goes to the list for its Level, so a row whose level is outside 2 to 5
                // is dropped.
                if (dr["Level"].ToString() == "2")
                    lstCate2.Items.Add(liItem);
                if (dr["Level"].ToString() == "3")
                    lstCate3.Items.Add(liItem);
                if (dr["Level"].ToString() == "4")
                    lstCate4.Items.Add(liItem);
                if (dr["Level"].ToString() == "5")
                    lstCate5.Items.Add(liItem);
            
            }
        }       
        private string doValidate()
        {
            string strMsg = "";
            if (txtCheckListTitle.Text == "")
                strMsg += " Checklist Title;";
            if (strMsg != "")
                strMsg = clsUtil.GetMessage(clsSysParam.Msg.FillData).Replace("@text@", strMsg);
            return strMsg;
        }
        /// <summary>
        /// Clears the title, level selections, lists and join boxes; the template ID, skill ID,
        /// date, status and group are kept, so a later save still targets the same template.
        /// </summary>
        private void doReset()
        {
            txtCheckListTitle.Text = "";
            cboCate2.SelectedValue = "";
            cboCate3.SelectedValue = "";
            cboCate4.SelectedValue = "";
            cboCate5.SelectedValue = "";
            lstCate2.Items.Clear();
            lstCate3.Items.Clear();
            lstCate4.Items.Clear();
            lstCate5.Items.Clear();
            
            txtListCate2.Text = "";
            txtListCate3.Text = "";
            txtListCate4.Text = "";
            txtListCate5.Text = "";
        }

        private void doAddCate(DropDownList cbo, CheckBoxList lst)
        {
            // Returns without change when the dropdown has no items or nothing is chosen, and the
            // loop below returns when the value is already listed, so a list never holds
            // duplicates.
            if (cbo.Items.Count == 0) return;
            if (cbo.SelectedValue == "") return;
            foreach (ListItem liItem in lst.Items)
            {
                if (liItem.Value == cbo.SelectedValue)
                    return;
            }
            ListItem liItem2 = new ListItem(cbo.SelectedItem.Text, cbo.SelectedValue);
            liItem2.Selected = false;
            lst.Items.Add(liItem2);
            // The dropdown goes back to its empty entry after each add.
            cbo.SelectedValue = "";
        }
        private void doRemoveCate(CheckBoxList lst)
        {
            // Walks backward so RemoveAt does not shift items not yet visited; e.g. items 0, 1 and
            // 2 with 0 and 1 checked: 2 is kept, then 1 and 0 are removed.
            for (int i = lst.Items.Count - 1; i >= 0; i--)
            {
                if (lst.Items[i].Selected == true)
                    lst.Items.RemoveAt(i);
            }
        }
        #endregion

        #region "Event"
        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset();
        }
        protected void btnAdd2_Click(object sender, EventArgs e)
        {
            doAddCate(cboCate2, lstCate2);        
        }

        protected void btnAdd3_Click(object sender, EventArgs e)
        {
            doAddCate(cboCate3, lstCate3);        
        }

        protected void btnAdd4_Click(object sender, EventArgs e)
        {
            doAddCate(cboCate4, lstCate4);        
        }

        protected void btnAdd5_Click(object sender, EventArgs e)
        {
            doAddCate(cboCate5, lstCate5);        
        }

        protected void btnRemove2_Click(object sender, EventArgs e)
        {
            doRemoveCate(lstCate2);
        }

        protected void btnRemove3_Click(object sender, EventArgs e)
        {
            doRemoveCate(lstCate3);
        }

        protected void btnRemove4_Click(object sender, EventArgs e)
        {
            doRemoveCate(lstCate4);
        }

        protected void btnRemove5_Click(object sender, EventArgs e)
        {
            doRemoveCate(lstCate5);
        }

        /// <summary>
        /// Same action as btnReset_Click.
        /// </summary>
        protected void btnReset_Click1(object sender, EventArgs e)
        {
            doReset();
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a skill ID the user is sent back to Skill.aspx, and the save below does
                // not run.
                if (txtSkillID.Text == "")
                    Response.Redirect("Skill.aspx");
                string strMsg = doValidate();
                if (strMsg != "")
                    clsUtil.ShowMsgBox(this,clsSysParam.Msg.ErrOthers, strMsg, true);
                else
                {
                    // Each list's values are joined with a trailing "@", and the last "@" is cut
                    // off below; e.g. values 12 and 15 give "12@15@", then "12@15".
                    txtListCate2.Text = "";
                    txtListCate3.Text = "";
                    txtListCate4.Text = "";
                    txtListCate5.Text = "";
                    foreach (ListItem liItem in lstCate2.Items)
                        txtListCate2.Text += liItem.Value + "@";
                    foreach (ListItem liItem in lstCate3.Items)
                        txtListCate3.Text += liItem.Value + "@";
                    foreach (ListItem liItem in lstCate4.Items)
                        txtListCate4.Text += liItem.Value + "@";
                    foreach (ListItem liItem in lstCate5.Items)
                        txtListCate5.Text += liItem.Value + "@";
                    if (txtListCate2.Text.Trim() != "")
                        txtListCate2.Text = txtListCate2.Text.Substring(0, txtListCate2.Text.Length - 1);
                    if (txtListCate3.Text.Trim() != "")
                        txtListCate3.Text = txtListCate3.Text.Substring(0, txtListCate3.Text.Length - 1);
                    if (txtListCate4.Text.Trim() != "")
                        txtListCate4.Text = txtListCate4.Text.Substring(0, txtListCate4.Text.Length - 1);
                    if (txtListCate5.Text.Trim() != "")
                        txtListCate5.Text = txtListCate5.Text.Substring(0, txtListCate5.Text.Length - 1);

                    using (SqlCommand comm = new SqlCommand("spfrmLS_CheckListTemp"))
                    {
                        comm.CommandType = CommandType.StoredProcedure;
                        comm.Parameters.AddWithValue("@Activity", "Save");
                        comm.Parameters.AddWithValue("@CheckListTempID", txtCheckListTempID.Text);
                        comm.Parameters.AddWithValue("@CheckListTitle", txtCheckListTitle.Text);
                        comm.Parameters.AddWithValue("@CheckListDate", txtCheckListDate.Text);
                        comm.Parameters.AddWithValue("@Status", cboStatus.SelectedValue);
                        comm.Parameters.AddWithValue("@SkillID", txtSkillID.Text);

                        // An empty list is sent as DBNull rather than an empty string.
                        if(txtListCate2.Text== "")
                            comm.Parameters.AddWithValue("@ListCate2", DBNull.Value);
                        else
                            comm.Parameters.AddWithValue("@ListCate2", txtListCate2.Text);

                        if (txtListCate3.Text == "")
                            comm.Parameters.AddWithValue("@ListCate3", DBNull.Value);
                        else
                            comm.Parameters.AddWithValue("@ListCate3", txtListCate3.Text);

                        if (txtListCate4.Text == "")
                            comm.Parameters.AddWithValue("@ListCate4", DBNull.Value);
                        else
                            comm.Parameters.AddWithValue("@ListCate4", txtListCate4.Text);

                        if (txtListCate5.Text == "")
                            comm.Parameters.AddWithValue("@ListCate5", DBNull.Value);
                        else
                            comm.Parameters.AddWithValue("@ListCate5", txtListCate5.Text);

                        // A database failure throws here and is shown by the catch block, so the
                        // success message only follows a completed call.
                        clsCommon.ExecuteNonQuery(comm);

                        
                    }

                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Save, null, false);
                    // A template now exists for the skill, so Delete is enabled again.
                    btnDelete.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrOthers, ex.Message, true);
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("Skill.aspx");
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            string strSql = "";
            strSql = clsDB.sImpactDB("DeleteCheckList", "spfrmLS_Skill", "@SkillID", txtSkillID.Text, "");
            // The page reloads itself with the same skill, so the first-load path rereads the
            // template and disables Delete when none remains.
            Response.Redirect("ChecklistTemplate.aspx?SkillID=" + txtSkillID.Text);
        }

        protected void cboChecklistCateGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Quotes are doubled because the group ID is spliced into the filter text used below.
            string strChecklistCateGroup = cboChecklistCateGroup.SelectedValue.Replace("'", "''");

            // With no group chosen, all four level dropdowns are emptied and disabled, and
            // doAddCate returns early on an empty dropdown.
            if (strChecklistCateGroup == "")
            {
                
                cboCate2.Items.Clear();
                cboCate3.Items.Clear();
                cboCate4.Items.Clear();
                cboCate5.Items.Clear();
                cboCate2.Enabled = false;
                cboCate3.Enabled = false;
                cboCate4.Enabled = false;
                cboCate5.Enabled = false;
            
            }
            else
            { 
                // Each level dropdown is filled from vLS_ChkLstCategory with the categories of one
                // level in the chosen group, ordered by Rank.
                clsUtil.CreateDropDown(cboCate2, "vLS_ChkLstCategory", "ChkLstCateID as ID, ChkLstCateName as Name", "and [Level]=2 and ChkLstCateGroupID='" + strChecklistCateGroup + "'", "Rank", true);
                clsUtil.CreateDropDown(cboCate3, "vLS_ChkLstCategory", "ChkLstCateID as ID, ChkLstCateName as Name", "and [Level]=3 and ChkLstCateGroupID='" + strChecklistCateGroup + "'", "Rank", true);
                clsUtil.CreateDropDown(cboCate4, "vLS_ChkLstCategory", "ChkLstCateID as ID, ChkLstCateName as Name", "and [Level]=4 and ChkLstCateGroupID='" + strChecklistCateGroup + "'", "Rank", true);
                clsUtil.CreateDropDown(cboCate5, "vLS_ChkLstCategory", "ChkLstCateID as ID, ChkLstCateName as Name", "and [Level]=5 and ChkLstCateGroupID='" + strChecklistCateGroup + "'", "Rank", true);
                cboCate2.Enabled = true;
                cboCate3.Enabled = true;
                cboCate4.Enabled = true;
                cboCate5.Enabled = true;
            
            }
        }
        #endregion
    }
}
