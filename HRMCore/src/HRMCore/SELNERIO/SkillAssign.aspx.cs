/*
 * Edits which areas and courses are linked to one skill. The skill ID comes from the SkillID
 * request parameter and is kept in txtSkillID across postbacks. On first load the page shows the
 * skill name and fills two grids from spfrmLS_Skill, ticking each row whose second cell is not
 * "-1". Saving replaces the links: it deletes all area links for the skill and inserts one for
 * each ticked area row, using the first cell as the ID. It then does the same for courses. Errors
 * at either stage appear in a message box.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Class;
using System.Data.SqlClient;
using HRMCore.Com;
using Framework.Com;
using AjaxPro;
using Msg = HRMCore.Com.clsSysParam.Msg;




namespace HRMCore.SELNERIO
{
    public partial class SkillAssign : PageComNotPer
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // This registration runs on every request, including postbacks, before the first-load
            // work.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(ChecklistTemplate));
            if (!Page.IsPostBack)
            {
                try
                {
                    // Holding the skill ID in txtSkillID keeps it available to postbacks such as
                    // Save. A missing parameter gives "".
                    txtSkillID.Text = Request.Params["SkillID"] == null ? "" : Request.Params["SkillID"].ToString();
                    string n = "";
                    using (SqlCommand dbc = new SqlCommand("select SkillName from tblLS_Skill where SkillID = @SkillID"))
                    {
                        dbc.Parameters.AddWithValue("@SkillID", txtSkillID.Text);
                        DataTable dtSkill = clsCommon.GetData(dbc);
                        // If no skill matches, the label stays empty.
                        if (dtSkill.Rows.Count > 0) n = dtSkill.Rows[0]["SkillName"].ToString();
                    }
                    lblSkill.Text = n;

                    bindataArea();
                    bindataCourse();
                }
                catch (Exception ex)
                {
                    clsUtil.ShowMsgBox(this, Msg.alErr, ex.Message, true);
                }
            }
           
        }
        /// <summary>
        /// Loads the areas for the skill and sets each row's checkbox from its second cell. For
        /// example, "-1" leaves the box unticked and any other text ticks it. The loop must come
        /// after DataBind, because grid items exist only once the grid is bound.
        /// </summary>
        private void bindataArea()
        {
            DataTable dt;
            using (SqlCommand dbc = new SqlCommand("spfrmLS_Skill"))
            {
                dbc.CommandType = CommandType.StoredProcedure;
                dbc.Parameters.AddWithValue("@Activity", "GetAreaOfSkill");
                dbc.Parameters.AddWithValue("@SkillID", txtSkillID.Text);
                dt = clsCommon.GetData(dbc);
            }
            dtgListArea.DataSource = dt;
            dtgListArea.DataBind();

            CheckBox chk = new CheckBox();
            for (int i = 0; i < dtgListArea.Items.Count; i++)
            {
                // Trim keeps surrounding whitespace in the cell text from blocking a "-1" match.
                string istr = dtgListArea.Items[i].Cells[1].Text.Trim();
                chk = (CheckBox)dtgListArea.Items[i].FindControl("chkSelect0");

                if (istr != "-1") { chk.Checked = true; }
                else { chk.Checked = false; }
            }
        }
        /// <summary>
        /// Works the same way as bindataArea, but for courses and the chkSelect1 checkbox.
        /// </summary>
        private void bindataCourse()
        {
            DataTable dt;
            using (SqlCommand dbc = new SqlCommand("spfrmLS_Skill"))
            {
                dbc.CommandType = CommandType.StoredProcedure;
                dbc.Parameters.AddWithValue("@Activity", "GetCourseOfSkill");
                dbc.Parameters.AddWithValue("@SkillID", txtSkillID.Text);
                dt = clsCommon.GetData(dbc);
            }
            dtgListCourse.DataSource = dt;
            dtgListCourse.DataBind();

            CheckBox chk = new CheckBox();
            for (int i = 0; i < dtgListCourse.Items.Count; i++)
            {
                string istr = dtgListCourse.Items[i].Cells[1].Text.Trim();
                chk = (CheckBox)dtgListCourse.Items[i].FindControl("chkSelect1");

                if (istr != "-1") { chk.Checked = true; }
                else { chk.Checked = false; }
            }
        }
        /// <summary>
        /// Replaces the stored links instead of comparing them: it deletes all of them, then
        /// inserts one per ticked row, so an unticked row is simply not added again. The grids are
        /// not rebound on postback, so the loops read the rows and ticks as posted.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                using (SqlCommand dbc = new SqlCommand("spfrmLS_Skill"))
                {
                    dbc.CommandType = CommandType.StoredProcedure;
                    // Deleting first is what removes the links the user unticked.
                    dbc.Parameters.AddWithValue("@Activity", "DeleteAllArea");
                    dbc.Parameters.AddWithValue("@SkillID", txtSkillID.Text);
                    clsDB.ExecuteScalar(dbc);
                }
                CheckBox chk = new CheckBox();
                for (int i = 0; i < dtgListArea.Items.Count; i++)
                {
                    // The first cell holds the area ID used for the insert. The second cell only
                    // drove the initial tick.
                    string istr = dtgListArea.Items[i].Cells[0].Text.Trim();
                    chk = (CheckBox)dtgListArea.Items[i].FindControl("chkSelect0");
                    if (chk.Checked == true)
                    {
                        using (SqlCommand dbc = new SqlCommand("spfrmLS_Skill"))
                        {
                            dbc.CommandType = CommandType.StoredProcedure;
                            dbc.Parameters.AddWithValue("@Activity", "InsSkillArea");
                            dbc.Parameters.AddWithValue("@SkillID", txtSkillID.Text);
                            dbc.Parameters.AddWithValue("@AreaID", istr);
                            clsDB.ExecuteScalar(dbc);
                        }
                    }
                }

                // Courses go through the same delete-then-insert sequence after the areas are
                // saved.
                using (SqlCommand dbc = new SqlCommand("spfrmLS_Skill"))
                {
                    dbc.CommandType = CommandType.StoredProcedure;
                    dbc.Parameters.AddWithValue("@Activity", "DeleteAllCourse");
                    dbc.Parameters.AddWithValue("@SkillID", txtSkillID.Text);
                    clsDB.ExecuteScalar(dbc);
                }
                for (int i = 0; i < dtgListCourse.Items.Count; i++)
                {
                    string istr = dtgListCourse.Items[i].Cells[0].Text.Trim();
                    chk = (CheckBox)dtgListCourse.Items[i].FindControl("chkSelect1");
                    if (chk.Checked == true)
                    {
                        using (SqlCommand dbc = new SqlCommand("spfrmLS_Skill"))
                        {
                            dbc.CommandType = CommandType.StoredProcedure;
                            dbc.Parameters.AddWithValue("@Activity", "InsSkillCourse");
                            dbc.Parameters.AddWithValue("@SkillID", txtSkillID.Text);
                            dbc.Parameters.AddWithValue("@CourseID", istr);
                            clsDB.ExecuteScalar(dbc);
                        }
                    }
                }
                // The success message appears only after both lists are saved. Any exception skips
                // it and shows the error instead.
                clsUtil.ShowMsgBox(this, Msg.alSucc,"",false);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, Msg.alErr, ex.Message, true);
            }
        }
    }
}
