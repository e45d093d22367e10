/*
 * Code-behind for a page that edits the checklist template of one skill. The skill's ID comes from
 * the SkillID request parameter, and its display path comes from the SkillPath session entry. On
 * first load the page fills four category drop-downs, one for each level from 2 to 5. It then
 * loads any saved template header and its categories into four matching check-box lists. The Add
 * and Remove buttons change those lists on the server during postbacks, and nothing is stored
 * until Save. Save joins each list into an "@"-separated ID string and sends it, with the header
 * fields, to spfrmLS_CheckListTemp.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxPro;
using Framework.Class;
using Framework.Com;
using HRMCore.Com;
using System.Data.SqlClient;

namespace iHRP_DORREZO.SELNERIO
{
    public class ChecklistTemplate : PageCom
    {
        protected Framework.Controls.PageLinks PageLinks;
        protected Label Label2;
        protected TextBox txtCheckListTempID;
        protected TextBox txtSkillID;
        /// <summary>
        /// These boxes receive the joined category IDs built in btnSave_Click, one box per level.
        /// </summary>
        protected TextBox txtListCate2;
        protected TextBox txtListCate3;
        protected TextBox txtListCate4;
        protected TextBox txtListCate5;
        protected Label lblSkill;
        protected TextBox txtCheckListTitle;
        protected TextBox txtCheckListDate;
        protected DropDownList cboStatus;
        protected Label lblMessage;
        protected Label Label1;
        protected DropDownList cboCate2;
        protected Button btnAdd2;
        protected Button btnRemove2;
        protected CheckBoxList lstCate2;
        protected DropDownList cboCate3;
        protected Button btnAdd3;
        protected Button btnRemove3;
        protected CheckBoxList lstCate3;
        protected DropDownList cboCate4;
        protected Button btnAdd4;
        protected Button btnRemove4;
        protected CheckBoxList lstCate4;
        protected DropDownList cboCate5;
        protected Button btnAdd5;
        protected Button btnRemove5;
        protected CheckBoxList lstCate5;
        protected Button btnReset;
        protected Button btnSave;
        protected Button btnBack;

        /// <summary>
        /// Errors while loading are shown in a message box on this page instead of redirecting
        /// elsewhere.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Utility.RegisterTypeForAjax(typeof(ChecklistTemplate));
            if (!Page.IsPostBack)
            {
                try {
                    string strSkillPath = Session["SkillPath"] == null ? "" : Session["SkillPath"].ToString();
                    // Only the exact prefix "Root  /  ", with two spaces on each side of the
                    // slash, is removed from the displayed path.
                    lblSkill.Text = strSkillPath.Replace("Root  /  ", "");

                    // The default date is day/month/year with no leading zeros. For example, day 5
                    // of month 3 gives "5/3/" followed by the year. A saved template replaces this
                    // value in loadChecklist.
                    txtCheckListDate.Text = DateTime.Today.Day + "/" + DateTime.Today.Month + "/" + DateTime.Today.Year;

                    // A missing SkillID leaves this box empty. btnSave_Click then redirects to
                    // Skill.aspx instead of saving.
                    txtSkillID.Text = Request.Params["SkillID"] == null ? "" : Request.Params["SkillID"].ToString();

                    loadDropDown();
                    loadChecklist();
                }
                catch (Exception ex)
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
                }
            }
        }

        [AjaxMethod]
        private void loadDropDown()
        {
            // Each drop-down lists the categories of one level, sorted by Rank, with ChkLstCateID
            // as value and ChkLstCateName as text.
            clsUtil.CreateDropDown(cboCate2, "vLS_ChkLstCategory", "ChkLstCateID as ID, ChkLstCateName as Name", "and [Level]=2", "Rank", true);
            clsUtil.CreateDropDown(cboCate3, "vLS_ChkLstCategory", "ChkLstCateID as ID, ChkLstCateName as Name", "and [Level]=3", "Rank", true);
            clsUtil.CreateDropDown(cboCate4, "vLS_ChkLstCategory", "ChkLstCateID as ID, ChkLstCateName as Name", "and [Level]=4", "Rank", true);
            clsUtil.CreateDropDown(cboCate5, "vLS_ChkLstCategory", "ChkLstCateID as ID, ChkLstCateName as Name", "and [Level]=5", "Rank", true);
        }

        /// <summary>
        /// This loads the template header first and its categories second. Either step returns
        /// early when it gets no rows, leaving the remaining controls as they were.
        /// </summary>
        private void loadChecklist()
        {
            System.Data.DataTable dt = new DataTable();
            // Single quotes in the skill ID are doubled, because the ID is embedded inside a
            // quoted SQL literal.
            dt = Framework.Com.clsCommon.GetData("spfrmLS_CheckListTemp @Activity='GetDataByID', @SkillID='" + txtSkillID.Text.Replace("'", "''") + "'");
            if (dt == null) return;
            if (dt.Rows.Count == 0) return;
            txtCheckListTempID.Text = dt.Rows[0]["CheckListTempID"].ToString();
            txtCheckListTitle.Text = dt.Rows[0]["CheckListTitle"].ToString();
            txtCheckListDate.Text = dt.Rows[0]["CheckListDate"].ToString();
            cboStatus.SelectedValue = dt.Rows[0]["Status"].ToString();

            //category
            dt = new DataTable();
            dt = Framework.Com.clsCommon.GetData("spfrmLS_CheckListTemp @Activity='GetCategoryForCheklist', @SkillID='" + txtSkillID.Text.Replace("'", "''") + "'");
            if (dt == null) return;
            if (dt.Rows.Count == 0) return;

            lstCate2.Items.Clear();
            lstCate3.Items.Clear();
            lstCate4.Items.Clear();
            lstCate5.Items.Clear();
            // Each category goes to the list matching its Level value. Rows with any level other
            // than 2 to 5 are ignored.
            foreach (DataRow row in dt.Rows)
            {
                ListItem li = new ListItem(row["ChkLstCateName"].ToString(), row["ChkLstCateID"].ToString());
                li.Selected = false;

                if (row["Level"].ToString() == "2") lstCate2.Items.Add(li);
                if (row["Level"].ToString() == "3") lstCate3.Items.Add(li);
                if (row["Level"].ToString() == "4") lstCate4.Items.Add(li);
                if (row["Level"].ToString() == "5") lstCate5.Items.Add(li);
            }
        }

        private string doValidate()
        {
            string ret = "";
            if (txtCheckListTitle.Text == "") ret += " Checklist Title;";
            if (ret != "") ret = clsUtil.GetMessage(clsSysParam.Msg.MissingInformation).Replace("@text@", ret);

            return ret;
        }

        /// <summary>
        /// The template ID, date and status are not cleared. A save after a reset therefore still
        /// targets the same template and skill.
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

        /// <summary>
        /// Nothing is added when the drop-down is empty, has no selection, or names a category
        /// already in the list. After a successful add, the drop-down is reset to its empty-value
        /// entry.
        /// </summary>
        private void doAddCate(DropDownList cbo, CheckBoxList lst)
        {
            if (cbo.Items.Count == 0) return;
            if (cbo.SelectedValue == "") return;

            foreach (ListItem li in lst.Items)
                if (li.Value == cbo.SelectedValue) return;

            ListItem litem = new ListItem(cbo.SelectedItem.Text, cbo.SelectedValue);
            litem.Selected = false;
            lst.Items.Add(litem);

            cbo.SelectedValue = "";
        }

        /// <summary>
        /// The loop runs backwards so that RemoveAt shifts only items that have already been
        /// checked. A forward loop would skip the item after each removal.
        /// </summary>
        private void doRemoveCate(CheckBoxList lst)
        {
            for (int i = lst.Items.Count - 1; i >= 0; i--)
            {
                if (lst.Items[i].Selected) lst.Items.RemoveAt(i);
            }
        }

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
        /// Both reset handlers run the same doReset.
        /// </summary>
        protected void btnReset_Click1(object sender, EventArgs e)
        {
            doReset();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Response.Redirect ends the response, so nothing below runs without a skill ID.
                if (txtSkillID.Text == "") Response.Redirect("Skill.aspx");

                string err = doValidate();
                if (err != "")
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, err, true);
                else
                {
                    // The boxes are cleared before rebuilding, so repeated saves do not append the
                    // same IDs again.
                    txtListCate2.Text = "";
                    txtListCate3.Text = "";
                    txtListCate4.Text = "";
                    txtListCate5.Text = "";

                    foreach (ListItem li in lstCate2.Items)
                        txtListCate2.Text += li.Value + "@";
                    foreach (ListItem li in lstCate3.Items)
                        txtListCate3.Text += li.Value + "@";
                    foreach (ListItem li in lstCate4.Items)
                        txtListCate4.Text += li.Value + "@";
                    foreach (ListItem li in lstCate5.Items)
                        txtListCate5.Text += li.Value + "@";


                    // The trailing "@" is cut off. For example, IDs 7 and 9 build "7@9@", which
                    // becomes "7@9". An empty list stays "".
                    if (txtListCate2.Text.Trim() != "") txtListCate2.Text = txtListCate2.Text.Substring(0, txtListCate2.Text.Length - 1);
                    if (txtListCate3.Text.Trim() != "") txtListCate3.Text = txtListCate3.Text.Substring(0, txtListCate3.Text.Length - 1);
                    if (txtListCate4.Text.Trim() != "") txtListCate4.Text = txtListCate4.Text.Substring(0, txtListCate4.Text.Length - 1);
                    if (txtListCate5.Text.Trim() != "") txtListCate5.Text = txtListCate5.Text.Substring(0, txtListCate5.Text.Length - 1);

                    // All values are sent as command parameters rather than embedded in the SQL
                    // text.
                    using (SqlCommand sqlCmd = new SqlCommand("spfrmLS_CheckListTemp"))
                    {
                        sqlCmd.CommandType = CommandType.StoredProcedure;
                        sqlCmd.Parameters.AddWithValue("@Activity", "Save");
                        sqlCmd.Parameters.AddWithValue("@CheckListTempID", txtCheckListTempID.Text);
                        sqlCmd.Parameters.AddWithValue("@CheckListTitle", txtCheckListTitle.Text);
                        sqlCmd.Parameters.AddWithValue("@CheckListDate", txtCheckListDate.Text);
                        sqlCmd.Parameters.AddWithValue("@Status", cboStatus.SelectedValue);
                        sqlCmd.Parameters.AddWithValue("@SkillID", txtSkillID.Text);
                        sqlCmd.Parameters.AddWithValue("@ListCate2", txtListCate2.Text);
                        sqlCmd.Parameters.AddWithValue("@ListCate3", txtListCate3.Text);
                        sqlCmd.Parameters.AddWithValue("@ListCate4", txtListCate4.Text);
                        sqlCmd.Parameters.AddWithValue("@ListCate5", txtListCate5.Text);
                        Framework.Com.clsCommon.ExecuteNonQuery(sqlCmd);
                    }

                    // The success message is shown on this page, and the form keeps its current
                    // values.
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.SaveSuccessful, null, false);
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("Skill.aspx");
        }
    }
}
