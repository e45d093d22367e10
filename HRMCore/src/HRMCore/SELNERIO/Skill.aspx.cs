/*
 * Renders a skill hierarchy as nested HTML lists inside PlaceHolder1 and exposes AjaxPro methods
 * that read and delete skills. On first load or a search click, createOrgChart gets the top-level
 * skills from clsLS.GetDropDown_Skill(1). It then queries each row's children by that row's ID,
 * down to four levels. Each item gets links that call client-side functions with the item's level
 * and ID. The bind and delete buttons redirect back to this page so the tree is rebuilt on a fresh
 * request.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Framework.Class;
using Framework.Com;
using AjaxPro;
using System.Web.Configuration;
using System.Text;
using System.Security.Cryptography;
using HRMCore.Com;
using HRMCore.Class.LS;

namespace HRMCore.SELNERIO
{
    [AjaxNamespace("Default")]
    public partial class Skill : PageComNotPer
    {
        /// <summary>
        /// Evaluated once per page instance, when the object is constructed.
        /// </summary>
        public string strApp = clsCommon.GetMyApplicationPath();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so the client-side proxies for the
            // AjaxMethod members are always registered.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Skill));

            // Literal controls added to PlaceHolder1 are not restored on postback, so after a
            // postback the tree appears only if a handler such as btnSearch_Click rebuilds it.
            if (!Page.IsPostBack)
            {
                createOrgChart();
            }
        }

       private void createOrgChart()
       {
           string strAddChild;
           // Root entry: its Add link calls addChild with level 0 and the parent ID "-1". Its <li>
           // stays open until after the outer list is closed at the end of the method.
           strAddChild = "<li><a href=# onClick=\"addChild(0, {0})\">Add</a> &nbsp;&nbsp;&nbsp;<span style=\"color:blue; font-weight:bold\">Skill Structure</span>";
           PlaceHolder1.Controls.Add(new LiteralControl(string.Format(strAddChild, "-1")));


           PlaceHolder1.Controls.Add(new LiteralControl("<ul>"));

           // Each level follows the same pattern: query the rows, write one <li> per row, then
           // query that row's ID for the next level's children.
           DataTable dtLV1 = clsLS.GetDropDown_Skill(1);
           foreach (DataRow drLV1 in dtLV1.Rows)
           {
               StringBuilder sbLV1Menu = new StringBuilder();
               string strIDLevel1 = drLV1["ID"].ToString();
               // Names are HTML-encoded so markup in a skill name is shown as text. IDs go into
               // the onClick script unencoded.
               string strNameLevel1 = HttpUtility.HtmlEncode(drLV1["Name"].ToString());
               // Argument {0} is the name and {1} is the ID, so ID 7 named "Java" yields
               // addChild(1, 7), editChild(1, 7) and delChild(1, 7).
               sbLV1Menu.AppendFormat("<a href=# onClick=\"addChild(1, {1})\">Add</a>|<a href=# onClick=\"editChild(1, {1})\">Edit</a>|<a href=# onClick=\"delChild(1, {1})\">Del</a>&nbsp;&nbsp;&nbsp;<span style=\"color:blue; font-weight:bold\">{0}</span>", strNameLevel1, strIDLevel1);
               // The <li> is closed before any child <ul> is appended, so each nested list is a
               // sibling of its parent item rather than inside it.
               PlaceHolder1.Controls.Add(new LiteralControl("<li>" + sbLV1Menu.ToString() + "</li>"));
               DataTable dtLV2 = clsLS.GetDropDown_Skill(strIDLevel1);
               // A nested <ul> is written only when children exist, so leaf items produce no empty
               // list.
               if (dtLV2.Rows.Count > 0)
               {
                   PlaceHolder1.Controls.Add(new LiteralControl("<ul>"));
                   foreach (DataRow drLV2 in dtLV2.Rows)
                   {
                       StringBuilder sbLV2Menu = new StringBuilder();
                       string strIDLevel2 = drLV2["ID"].ToString();
                       string strNameLevel2 = HttpUtility.HtmlEncode(drLV2["Name"].ToString());
                       sbLV2Menu.AppendFormat("<a href=# onClick=\"addChild(2, {1})\">Add</a>|<a href=# onClick=\"editChild(2, {1})\">Edit</a>|<a href=# onClick=\"delChild(2, {1})\">Del</a>&nbsp;&nbsp;&nbsp;<span style=\"color:blue; font-weight:bold\">{0}</span>", strNameLevel2, strIDLevel2);
                       PlaceHolder1.Controls.Add(new LiteralControl("<li>" + sbLV2Menu.ToString() + "</li>"));
                       DataTable dtLV3 = clsLS.GetDropDown_Skill(strIDLevel2);
                       if (dtLV3.Rows.Count > 0)
                       {
                           PlaceHolder1.Controls.Add(new LiteralControl("<ul>"));
                           foreach (DataRow drLV3 in dtLV3.Rows)
                           {
                               StringBuilder sbLV3Menu = new StringBuilder();
                               string strIDLevel3 = drLV3["ID"].ToString();
                               string strNameLevel3 = HttpUtility.HtmlEncode(drLV3["Name"].ToString());
                               sbLV3Menu.AppendFormat("<a href=# onClick=\"addChild(3, {1})\">Add</a>|<a href=# onClick=\"editChild(3, {1})\">Edit</a>|<a href=# onClick=\"delChild(3, {1})\">Del</a>&nbsp;&nbsp;&nbsp;<span style=\"color:blue; font-weight:bold\">{0}</span>", strNameLevel3, strIDLevel3);
                               PlaceHolder1.Controls.Add(new LiteralControl("<li>" + sbLV3Menu.ToString() + "</li>"));
                               // Level 4 is the deepest level queried; children of level-4 skills
                               // are never fetched or shown.
                               DataTable dtLV4 = clsLS.GetDropDown_Skill(strIDLevel3);
                               if (dtLV4.Rows.Count > 0)
                               {
                                   PlaceHolder1.Controls.Add(new LiteralControl("<ul>"));
                                   foreach (DataRow drLV4 in dtLV4.Rows)
                                   {
                                       StringBuilder sbLV4Menu = new StringBuilder();
                                       string strIDLevel4 = drLV4["ID"].ToString();
                                       string strNameLevel4 = HttpUtility.HtmlEncode(drLV4["Name"].ToString());
                                       // Level-4 items have no Add link. They offer Assign and
                                       // CheckList instead, alongside Edit and Del.
                                       sbLV4Menu.AppendFormat("<a href=# onClick=\"editChild(4, {1})\">Edit</a>|<a href=# onClick=\"delChild(4, {1})\">Del</a>|<a href=# onClick=\"Assign(4, {1})\">Assign</a>|<a href=# onClick=\"CheckList(4, {1})\">CheckList</a> &nbsp;&nbsp;&nbsp;<span style=\"color:blue; font-weight:bold\">{0}</span>", strNameLevel4, strIDLevel4);
                                       PlaceHolder1.Controls.Add(new LiteralControl("<li>" + sbLV4Menu.ToString() + "</li>"));
                                   }

                                   PlaceHolder1.Controls.Add(new LiteralControl("</ul>"));
                               }
                           }

                           PlaceHolder1.Controls.Add(new LiteralControl("</ul>"));
                       }

                   }
                   // Each </ul> closes the list opened under the same row-count check, keeping the
                   // open and close tags balanced at every level.
                   PlaceHolder1.Controls.Add(new LiteralControl("</ul>"));
               }
           }

           PlaceHolder1.Controls.Add(new LiteralControl("</ul>"));
           // Closes the root <li> written before the outer list.
           PlaceHolder1.Controls.Add(new LiteralControl("</li>"));
       }

        [AjaxMethod]
        public DataTable GetDataAllSkill()
        {
            // Returns every skill row, sorted by level and then by rank within a level.
            DataTable dtb = clsDB.GetData("select SkillID, ParentID, SkillName, [Level], Rank, Used from tblLS_Skill order by LEVEL, Rank");
            return dtb;
        }
         [AjaxMethod]
        public static DataTable GetDataSkillA()
        {
            DataTable dtb = clsLS.GetDropDown_Skill(1);
            return dtb;
        }
         [AjaxMethod]
         public static string Hello()
         { 
            return "asdas";
         }
        [AjaxMethod]
        public static string DeleteSkill(object SkillID)
        {
            string tmpMsg= "";
            // Sends the ID to stored procedure spfrmLS_Skill with the "Delete" action and hands
            // the helper's message string back to the client unchanged.
            tmpMsg = clsDB.sImpactDB("Delete", "spfrmLS_Skill", "@SkillID", SkillID, "");
            return tmpMsg;
        }

        protected void btnBindata_Click(object sender, EventArgs e)
        {
             // Redirecting makes a fresh GET, so Page_Load sees no postback and rebuilds the tree
             // from current data.
             Response.Redirect("Skill.aspx");
        }

        protected void btnDeleteSkill_Click(object sender, EventArgs e)
        {
            Response.Redirect("Skill.aspx");
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Rebuilds the whole tree on postback. It does not read the cboSkill dropdown
            // selections.
            createOrgChart();
        }
    }

}
