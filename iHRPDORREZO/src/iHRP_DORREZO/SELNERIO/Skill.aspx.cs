/*
 * Maintains a hierarchical skill list as a tree under a fixed Root node, with an edit form for the
 * selected skill. buildTree loads every skill row and nests the rows by ParentID. Each node sends
 * "id@level" to the client-side loadBack command. CallBack1_Callback passes that value to
 * doGetSkillDetail, which fills the form and hidden fields and re-renders PlaceHolder1 without a
 * full postback. The Add new, Save and Delete buttons then work on those hidden fields
 * (txtSkillID, txtParentID, txtSkillLevel), and a successful save or delete rebuilds the tree.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Framework.Com;
using HRMCore.Com;
using System.Data.SqlClient;

using AjaxPro;
using ComponentArt.Web.UI;

namespace iHRP_DORREZO.SELNERIO

{
    public partial class Skill : Framework.Class.PageCom
    {
        public string strApp = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Skill));
            btnSave.Attributes.Add("onclick", "return validform();");
            this.strApp = clsCommon.GetMyApplicationPath();
            // This runs on every request, so the path label always follows the current hidden
            // skill ID, and an empty ID shows "Root".
            lblPath.Text = doGetNodePath(txtSkillID.Value);
            if (this.Page.IsPostBack == false)
            {
                loadDropDown();
                buildTree();
                CallBack1.Callback += new CallBack.CallbackEventHandler(CallBack1_Callback);
            }
        }

        private void loadDropDown()
        {
            clsUtil.CreateDropDownTrueFalse(this.cboUsed);
            // Drops the first entry that CreateDropDownTrueFalse adds, so only the real true/false
            // choices remain.
            this.cboUsed.Items.RemoveAt(0);
            clsUtil.CreateDropDown(this.cboArea, "vLS_Area", "AreaID as ID, AreaName as Name", "", true);
        }
        private void buildTree()
        {
            this.TreeView1.Nodes.Clear();
            TreeViewNode roodNode = new TreeViewNode();
            roodNode.ID = "-1";
            roodNode.Text = "Root";
            // The Root node sends level 0, which doGetSkillDetail treats as "nothing to load".
            roodNode.ClientSideCommand = "loadBack('" + roodNode.ID + "@0');";
            TreeView1.Nodes.Add(roodNode);
            try
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                dt = clsCommon.GetDataTable(@"spfrmLS_Skill @Activity='GetDataAll'");
                ds.Tables.Add(dt);
                // The relation maps SkillID (parent) to ParentID (child), so GetChildRows returns
                // the direct children of a row; PopulateSubTree depends on it.
                ds.Relations.Add("NodeRelation", ds.Tables[0].Columns["SkillID"], ds.Tables[0].Columns["ParentID"]);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Only rows without a parent are attached here; all deeper rows are reached by
                    // recursion from them.
                    if (dr.IsNull("ParentID"))
                    {
                        TreeViewNode node = this.CreateNode(dr["SkillName"].ToString(), dr["SkillID"].ToString(), "", false);
                        node.ID = dr["SkillID"].ToString();
                        node.ClientSideCommand = "loadBack('" + node.ID + "@1');";
                        roodNode.Nodes.Add(node);
                        this.PopulateSubTree(dr, node);
                    }
                }
                dt.Dispose();
                ds.Dispose();
                // Top-level nodes are created collapsed and children expanded, but expanding
                // everything under Root overrides both settings.
                roodNode.ExpandAll();
            }
            catch (Exception eX)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.PlainMsg, eX.Message, true);
            }
        }
        private void PopulateSubTree(DataRow dbRow, TreeViewNode node)
        {
            foreach (DataRow item in dbRow.GetChildRows("NodeRelation"))
            {
                TreeViewNode childRow = this.CreateNode(item["SkillName"].ToString(), item["SkillID"].ToString(), "", true);
                childRow.ID = item["SkillID"].ToString();
                // The level sent to the client equals the tree depth of the new node, e.g. a child
                // of a top-level skill (depth 1) sends "@2".
                childRow.ClientSideCommand = "loadBack('" + childRow.ID + "@" + (node.Depth + 1).ToString() + "');";
                node.Nodes.Add(childRow);
                this.PopulateSubTree(item, childRow);
            }
        }
        private TreeViewNode CreateNode(string text, string value, string imageurl, bool expanded)
        {
            TreeViewNode node = new TreeViewNode();
            node.Text = text;
            node.Value = value;
            node.ImageUrl = imageurl;
            node.Expanded = expanded;
            return node;
        }
        private string doGetNodePath(string strSkillID)
        {
            // An empty ID means no skill is selected yet, so the path falls back to the root
            // label.
            if (strSkillID == "") return "Root";
            TreeViewNode childRow = TreeView1.FindNodeById(strSkillID);
            if (childRow.Depth == 0)
            {
                return childRow.Text;
            }
            else
            {
                string strPath = childRow.Text;
                TreeViewNode parentNode = childRow.ParentNode;
                // Walks up to Root and prepends each ancestor, e.g. "Root  /  Technical  /
                // Coding" for a skill at depth 2.
                while (parentNode != null && parentNode.Depth >= 0)
                {
                    strPath = parentNode.Text + "  /  " + strPath;
                    parentNode = parentNode.ParentNode;
                    if (parentNode == null) break;
                }
                return strPath;
            }
        }

        private void doGetSkillDetail(string strSkill)
        {
            // The parameter is "id@level" as built in buildTree, e.g. "42@3" means skill 42 at
            // depth 3.
            string[] strSkillArr = strSkill.Split('@');
            string strSkillID = strSkillArr[0];
            int nSkillLevel = int.Parse(strSkillArr[1]);
            this.lblPath.Text = doGetNodePath(strSkillID);
            this.Session["SkillPath"] = this.lblPath.Text;

            // Root (level 0) only updates the path. Levels 1 to 3 hide the detail panel, level 4
            // shows it, and any higher level leaves its visibility unchanged.
            if (nSkillLevel <= 0)
            {
                pnlSkillD.Visible = false;
                return;
            }
            else
                if (nSkillLevel >= 1 && nSkillLevel <= 3)
                {
                    pnlSkillD.Visible = false;
                }
                else
                    if (nSkillLevel == 4)
                    {
                        pnlSkillD.Visible = true;
                    }
            long nSkillID;
            // A non-numeric ID stops here, before any database call, and leaves the form as it
            // was.
            if (!long.TryParse(strSkillID, out nSkillID)) return;
            DataTable dt = new DataTable();
            dt = clsCommon.GetData(@"spfrmLS_Skill @Activity='GetDataByID', @SkillID=" + nSkillID.ToString());
            if (dt == null) return;
            if (dt.Rows.Count <= 0) return;
            this.txtSkillID.Value = strSkillID;
            this.txtParentID.Value = dt.Rows[0]["ParentID"].ToString();
            this.txtSkillLevel.Value = nSkillLevel.ToString();
            this.txtSkillName.Text = dt.Rows[0]["SkillName"].ToString();
            this.txtRank.Text = dt.Rows[0]["Rank"].ToString();
            // The Used flag maps to the dropdown values "1" and "0", matching what doSave sends as
            // @Used.
            this.cboUsed.SelectedValue = ((dt.Rows[0]["Used"].ToString().ToUpper() == "TRUE") ? "1" : "0");
            this.hplChecklist.Text = dt.Rows[0]["CheckListTitle"].ToString();
            this.hplChecklist.NavigateUrl = "ChecklistTemplate.aspx?SkillID=" + strSkillID;

            dt = clsCommon.GetData(@"spfrmLS_Skill @Activity='GetAreaOfSkill', @SkillID=" + nSkillID.ToString());
            if (dt == null) return;
            // The list is cleared first, so a skill with no linked areas shows none.
            this.lstAreas.Items.Clear();
            if (dt.Rows.Count <= 0) return;
            foreach (DataRow item in dt.Rows)
            {
                ListItem itemx = new ListItem(item["AreaName"].ToString(), item["AreaID"].ToString());
                itemx.Selected = false;
                this.lstAreas.Items.Add(itemx);
            }
        }

        private void doReset()
        {
            // Clears every form field and hidden ID, so the next Save without a new selection has
            // no skill or parent.
            this.lblPath.Text = "";
            this.txtParentID.Value = "";
            this.txtSkillID.Value = "";
            this.txtSkillLevel.Value = "";
            this.txtSkillName.Text = "";
            this.txtRank.Text = "";
            this.txtListAreas.Value = "";
            this.lstAreas.Items.Clear();
            this.cboArea.SelectedIndex = 0;
            this.cboUsed.SelectedIndex = 0;
            this.hplChecklist.Text = "Create new";
        }

        private void doAddNew()
        {
            try
            {
                this.lblPath.Text = doGetNodePath(txtSkillID.Value);
                // Relies on a node having been selected first; an empty level makes int.Parse
                // throw, and the catch below shows the message.
                int nLevel = int.Parse(txtSkillLevel.Value);
                // The new record is one level below the selected one, so it is a level-4 skill
                // exactly when the selected one is level 3.
                if (nLevel == 3) this.pnlSkillD.Visible = true;
                else this.pnlSkillD.Visible = false;
                // The selected skill becomes the parent and the skill ID is emptied, so the next
                // Save sends an empty @SkillID for a child of that node.
                this.txtParentID.Value = this.txtSkillID.Value;
                this.txtSkillID.Value = "";
                this.txtSkillLevel.Value = (nLevel + 1).ToString();
                this.txtSkillName.Text = "";
                this.txtRank.Text = "";
                this.cboUsed.SelectedIndex = 0;
                this.hplChecklist.Text = "";
                this.hplChecklist.NavigateUrl = "";
                this.txtSkillName.Focus();
            }
            catch (Exception eX)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.PlainMsg, eX.Message, true);
            }
        }

        private void doSave()
        {
            try
            {
                // lblPath is set from txtSkillID in Page_Load and from node clicks, so an empty
                // label stops the save with a warning.
                if (this.lblPath.Text.Trim() == "")
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Warning, null, true);
                    return;
                }
                this.txtListAreas.Value = "";
                foreach (ListItem item in this.lstAreas.Items)
                {
                    // Joins the area IDs with "@", e.g. areas 5 and 7 become "5@7@", and the
                    // trailing separator is cut below to give "5@7".
                    this.txtListAreas.Value += item.Value + "@";
                }
                if (txtListAreas.Value != "")
                    this.txtListAreas.Value = this.txtListAreas.Value.Substring(0, this.txtListAreas.Value.Length - 1);

                // An empty level is saved as 1, the level of a top-level skill.
                int nSkillLevel = int.Parse(this.txtSkillLevel.Value == "" ? "1" : this.txtSkillLevel.Value);
                try
                {
                    using (SqlCommand cmd = new SqlCommand("spfrmLS_Skill"))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Activity", "Save");
                        cmd.Parameters.AddWithValue("@SkillID", this.txtSkillID.Value);
                        cmd.Parameters.AddWithValue("@SkillName", this.txtSkillName.Text);
                        cmd.Parameters.AddWithValue("@Level", nSkillLevel.ToString());
                        cmd.Parameters.AddWithValue("@Rank", this.txtRank.Text);
                        cmd.Parameters.AddWithValue("@Used", this.cboUsed.SelectedValue);
                        cmd.Parameters.AddWithValue("@ListAreas", this.txtListAreas.Value);
                        // @ParentID is added only when a parent is known, so a skill saved with no
                        // parent is sent without that parameter.
                        if (this.txtParentID.Value != "")
                        cmd.Parameters.AddWithValue("@ParentID", this.txtParentID.Value);
                        clsCommon.ExecuteNonQuery(cmd);
                    }
                    // The form is reset and the tree rebuilt only after the command succeeds; on
                    // failure the entered values stay for correction.
                    doReset();
                    buildTree();
                }
                catch (Exception eX)
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.PlainMsg, eX.Message, true);
                }
            }
            catch (Exception eX)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.PlainMsg, eX.Message, true);
            }
        }
        private void doDelete()
        {
            try
            {
                string vRet = "";
                vRet = clsDB.sImpactDB("Delete", "spfrmLS_Skill", "@SkillID", this.txtSkillID.Value, "");
                // A non-empty return string is shown as the message and ends the delete, leaving
                // the form and tree as they were.
                if (vRet != "")
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.PlainMsg, vRet, true);
                    return;
                }
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Deleted, "", false);
                doReset();
                buildTree();
            }
            catch (Exception eX)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.PlainMsg, eX.Message, true);
            }
        }
        private void CallBack1_Callback(object sender, CallBackEventArgs e)
        {
            Thread.Sleep(250);
            doGetSkillDetail(e.Parameter);
            // Only the placeholder's markup is written back to the callback output, so the form
            // refreshes while the tree stays in place.
            this.PlaceHolder1.RenderControl(e.Output);
        }
        protected void btnAddArea_Click(object sender, EventArgs e)
        {
            // The area is added only if a non-empty value is selected and that value is not
            // already in the list, so duplicates never appear.
            if (this.cboArea.Items.Count == 0) return;
            if (this.cboArea.SelectedValue == "") return;
            foreach (ListItem item in lstAreas.Items)
            {
                if (item.Value == this.cboArea.SelectedValue) return;
            }
            ListItem x = new ListItem(cboArea.SelectedItem.Text, cboArea.SelectedValue);
            x.Selected = false;
            this.lstAreas.Items.Add(x);
        }

        protected void btnDelArea_Click(object sender, EventArgs e)
        {
            // Removes from the end so that RemoveAt does not shift items that the loop has not
            // reached yet.
            for (int i = lstAreas.Items.Count - 1; i >= 0; i--)
            {
                if (lstAreas.Items[i].Selected) lstAreas.Items.RemoveAt(i);
            }
        }
        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            doAddNew();
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            doSave();
        }
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            doDelete();
        }

    }

}
