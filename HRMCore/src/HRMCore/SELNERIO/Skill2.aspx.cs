/*
 * Shows a four-level skill hierarchy from tblLS_Skill in two ways: as a nested HTML list with
 * client-side action links, or as an Excel export. The four drop-downs cboSkillA to cboSkillD each
 * narrow one level. An empty selection loads the children of the current parent through
 * clsLS.GetDropDown_Skill, while a chosen value loads only that skill by ID. createOrgChart, run
 * by Search, and createDataTableSkill, run by Export, walk the same levels with nested loops and
 * query the database once per visited node. The first writes literals into PlaceHolder1, and the
 * second flattens each level-4 skill into a row that clsBaocao and ExcelExporter turn into a
 * spreadsheet. Methods marked AjaxMethod are exposed to client script through AjaxPro so it can
 * read and delete skills.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using Framework.Class;
using Framework.Com;
using Framework.Controls;
using System.Data.SqlClient;
using ComponentArt.Web.UI;
using Framework.LicenceKey;
using MyCommon = Framework.Class.PageCom;
using HRMCore.Class.LS;
using HRMCore.Com;
using System.Text;
using FPTToolWeb.Reports.v10;
using FPTToolWeb.Exports;
using System.Data;
using HRMCore.Class.HR;
using HRMCore.Class.Reports;
using AjaxPro;
using System.Web.Services;
using System.Data.OleDb;
using HRMCore.Class.TR;

namespace HRMCore.SELNERIO
{
    [AjaxNamespace("Default")]
    public partial class Skill2 : PageCom
    {
        /// <summary>
        /// Evaluated as a field initializer, so it runs once per page instance when the page object
        /// is constructed, before Page_Load.
        /// </summary>
        public string strApp = clsCommon.GetMyApplicationPath();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Makes the export button do a full postback instead of an asynchronous ScriptManager
            // postback, because the file download written by ExcelExporter cannot be delivered
            // through a partial-page update.
            ScriptManager.GetCurrent(this.Page).RegisterPostBackControl(btnExport);
            // Registers the AjaxPro client proxy for this class on every load, so script can call
            // the AjaxMethod members under the "Default" namespace set on the class.
            Utility.RegisterTypeForAjax(typeof(Skill2));

            if (!Page.IsPostBack)
            {
            }
        }

        /// <summary>
        /// Turns a drop-down value into the text placed after "SkillID =" in the queries below.
        /// int.TryParse accepts an optionally signed integer with surrounding spaces, so " 42"
        /// becomes "42". An empty string, "abc" or a number outside the Int32 range becomes the SQL
        /// literal NULL. As a result, only digits and a minus sign ever reach the SQL text.
        /// </summary>
        private static string ToSqlId(string value)
        {
            int id;
            return int.TryParse(value, out id) ? id.ToString() : "NULL";
        }

        /// <summary>
        /// Builds the tree as a flat sequence of LiteralControls whose concatenated HTML forms
        /// nested ul/li lists. Each node shows its HTML-encoded name in bold after links that call
        /// client functions such as addChild(level, id), so the client knows both the depth and the
        /// SkillID of the clicked node.
        /// </summary>
        private void createOrgChart()
        {
            // The root item offers only Add, with level 0 and id -1. Its opening li stays open
            // until the very end of the method, so the whole tree sits inside it.
            PlaceHolder1.Controls.Add(new LiteralControl(string.Format("<li><a href=\"JavaScript:void(0);\" onClick=\"addChild(0, {0})\">Add</a> &nbsp;&nbsp;&nbsp;<span style=\"color:blue; font-weight:bold\">Skill Structure</span>", -1)));
            // This outer list is opened even when level 1 returns no rows, so an empty search
            // still renders the root and an empty ul.
            PlaceHolder1.Controls.Add(new LiteralControl("<ul>"));
            //level 1
            DataTable dtLV1;
            // A non-empty selection replaces the level-1 list with the single selected skill. A
            // blank selection lists the level-1 skills.
            if (cboSkillA.SelectedValue != "")
            {
                dtLV1 = clsDB.GetData("Select SkillID as ID, SkillName as Name, ParentID from tblLS_Skill where SkillID = " + ToSqlId(cboSkillA.SelectedValue));
            }
            else
            {
                dtLV1 = clsLS.GetDropDown_Skill(1);
            }

            foreach (DataRow drLV1 in dtLV1.Rows)
            {
                StringBuilder strLV1 = new StringBuilder();
                var parentIDLv1 = drLV1["ID"].ToString();
                var parentNameLv1 = drLV1["Name"].ToString();

                // {0} is the encoded name and {1} is the raw ID. Because ToString of an integer
                // key holds only digits, it can be placed inside the JavaScript call as a numeric
                // argument.
                strLV1.AppendFormat("<a href=\"JavaScript:void(0);\" onClick=\"addChild(1, {1})\">Add</a>|<a href=\"JavaScript:void(0);\" onClick=\"editChild(1, {1})\">Edit</a>|<a href=\"JavaScript:void(0);\" onClick=\"delChild(1, {1})\">Del</a>&nbsp;&nbsp;&nbsp;<span style=\"color:blue; font-weight:bold\">{0}</span>", Server.HtmlEncode(parentNameLv1), parentIDLv1);
                // The li is closed before its children are added, so each child ul follows as a
                // sibling of its parent's li rather than inside it.
                PlaceHolder1.Controls.Add(new LiteralControl("<li>" + strLV1.ToString() + "</li>"));

                DataTable dtLV2;
                if (cboSkillB.SelectedValue != "")
                {
                    dtLV2 = clsDB.GetData("Select SkillID as ID, SkillName as Name, ParentID from tblLS_Skill where SkillID = " + ToSqlId(cboSkillB.SelectedValue));
                }
                else
                {
                    // Passes the level-1 ID as text to fetch that node's children. The same
                    // pattern repeats at levels 3 and 4.
                    dtLV2 = clsLS.GetDropDown_Skill(parentIDLv1);
                }

                //level 2
                if (dtLV2.Rows.Count > 0)
                {
                    // A nested ul is emitted only when the level has rows, so a skill without
                    // children gets no empty list. The matching close sits after the inner loop.
                    PlaceHolder1.Controls.Add(new LiteralControl("<ul>"));
                    foreach (DataRow drLV2 in dtLV2.Rows)
                    {
                        StringBuilder strLV2 = new StringBuilder();
                        var parentIDLv2 = drLV2["ID"].ToString();
                        var parentNameLv2 = drLV2["Name"].ToString();
                        strLV2.AppendFormat("<a href=\"JavaScript:void(0);\" onClick=\"addChild(2, {1})\">Add</a>|<a href=\"JavaScript:void(0);\" onClick=\"editChild(2, {1})\">Edit</a>|<a href=\"JavaScript:void(0);\" onClick=\"delChild(2, {1})\">Del</a>&nbsp;&nbsp;&nbsp;<span style=\"color:blue; font-weight:bold\">{0}</span>", Server.HtmlEncode(parentNameLv2), parentIDLv2);
                        PlaceHolder1.Controls.Add(new LiteralControl("<li>" + strLV2.ToString() + "</li>"));

                        DataTable dtLV3;
                        if (cboSkillC.SelectedValue != "")
                        {
                            dtLV3 = clsDB.GetData("Select SkillID as ID, SkillName as Name, ParentID from tblLS_Skill where SkillID = " + ToSqlId(cboSkillC.SelectedValue));
                        }
                        else
                        {
                            dtLV3 = clsLS.GetDropDown_Skill(parentIDLv2);
                        }

                        //level 3
                        if (dtLV3.Rows.Count > 0)
                        {

                            PlaceHolder1.Controls.Add(new LiteralControl("<ul>"));
                            foreach (DataRow drLV3 in dtLV3.Rows)
                            {
                                StringBuilder strLV3 = new StringBuilder();
                                var parentIDLv3 = drLV3["ID"].ToString();
                                var parentNameLv3 = drLV3["Name"].ToString();
                                strLV3.AppendFormat("<a href=\"JavaScript:void(0);\" onClick=\"addChild(3, {1})\">Add</a>|<a href=\"JavaScript:void(0);\" onClick=\"editChild(3, {1})\">Edit</a>|<a href=\"JavaScript:void(0);\" onClick=\"delChild(3, {1})\">Del</a>&nbsp;&nbsp;&nbsp;<span style=\"color:blue; font-weight:bold\">{0}</span>", Server.HtmlEncode(parentNameLv3), parentIDLv3);
                                PlaceHolder1.Controls.Add(new LiteralControl("<li>" + strLV3.ToString() + "</li>"));

                                DataTable dtLV4;
                                if (cboSkillD.SelectedValue != "")
                                {
                                    dtLV4 = clsDB.GetData("Select SkillID as ID, SkillName as Name, ParentID from tblLS_Skill where SkillID = " + ToSqlId(cboSkillD.SelectedValue));
                                }
                                else
                                {
                                    dtLV4 = clsLS.GetDropDown_Skill(parentIDLv3);
                                }

                                //level 4
                                if (dtLV4.Rows.Count > 0)
                                {
                                    PlaceHolder1.Controls.Add(new LiteralControl("<ul>"));
                                    foreach (DataRow drLV4 in dtLV4.Rows)
                                    {
                                        StringBuilder strLV4 = new StringBuilder();
                                        var parentIDLv4 = drLV4["ID"].ToString();
                                        var parentNameLv4 = drLV4["Name"].ToString();
                                        // Level 4 is the deepest level rendered, so its links
                                        // offer Edit, Del, Assign and CheckList but no Add.
                                        strLV4.AppendFormat("<a href=\"JavaScript:void(0);\" onClick=\"editChild(4, {1})\">Edit</a>|<a href=\"JavaScript:void(0);\" onClick=\"delChild(4, {1})\">Del</a>|<a href=\"JavaScript:void(0);\" onClick=\"Assign(4, {1})\">Assign</a>|<a href=\"JavaScript:void(0);\" onClick=\"CheckList(4, {1})\">CheckList</a> &nbsp;&nbsp;&nbsp;<span style=\"color:blue; font-weight:bold\">{0}</span>", Server.HtmlEncode(parentNameLv4), parentIDLv4);

                                        PlaceHolder1.Controls.Add(new LiteralControl("<li>" + strLV4.ToString() + "</li>"));
                                    }//end level 4
                                    PlaceHolder1.Controls.Add(new LiteralControl("</ul>"));
                                }


                            }//end level 3

                            PlaceHolder1.Controls.Add(new LiteralControl("</ul>"));
                        }


                    }//end level 2

                    PlaceHolder1.Controls.Add(new LiteralControl("</ul>"));
                }
            } //end level 1

            // Closes the list opened under the root, then the root li opened at the start.
            PlaceHolder1.Controls.Add(new LiteralControl("</ul>"));

            PlaceHolder1.Controls.Add(new LiteralControl("</li>"));
        }

        /// <summary>
        /// Produces the export table with one row per level-4 record, carrying the names of its
        /// three ancestors. Example: a branch A &gt; B &gt; C with no level-4 child contributes no
        /// row, because rows are added only inside the innermost loop.
        /// </summary>
        private DataTable createDataTableSkill()
        {
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add(new DataColumn("LevelA"));
            dtResult.Columns.Add(new DataColumn("LevelB"));
            dtResult.Columns.Add(new DataColumn("LevelC"));
            dtResult.Columns.Add(new DataColumn("SkillName"));
            dtResult.Columns.Add(new DataColumn("Checklist"));
            // No rows exist yet, so this only commits the empty table with its five text columns.
            dtResult.AcceptChanges();

            DataTable dtLV1;
            if (cboSkillA.SelectedValue != "")
                dtLV1 = clsDB.GetData("Select SkillID as ID, SkillName as Name, ParentID from tblLS_Skill where SkillID = " + ToSqlId(cboSkillA.SelectedValue) + " order by SkillName");
            else
                dtLV1 = clsLS.GetDropDown_Skill(1);
            foreach (DataRow drLV1 in dtLV1.Rows)
            {
                var parentIDLv1 = drLV1["ID"].ToString();
                var parentNameLv1 = drLV1["Name"].ToString();

                DataTable dtLV2;
                if (cboSkillB.SelectedValue != "")
                    dtLV2 = clsDB.GetData("Select SkillID as ID, SkillName as Name, ParentID from tblLS_Skill where SkillID = " + ToSqlId(cboSkillB.SelectedValue) + " order by SkillName");
                else
                    dtLV2 = clsLS.GetDropDown_Skill(parentIDLv1);

                //level 2
                if (dtLV2.Rows.Count > 0)
                {
                    foreach (DataRow drLV2 in dtLV2.Rows)
                    {
                        var parentIDLv2 = drLV2["ID"].ToString();
                        var parentNameLv2 = drLV2["Name"].ToString();

                        DataTable dtLV3;
                        if (cboSkillC.SelectedValue != "")
                            dtLV3 = clsDB.GetData("Select SkillID as ID, SkillName as Name, ParentID from tblLS_Skill where SkillID = " + ToSqlId(cboSkillC.SelectedValue) + " order by SkillName");
                        else
                            dtLV3 = clsLS.GetDropDown_Skill(parentIDLv2);

                        //level 3
                        if (dtLV3.Rows.Count > 0)
                        {

                            foreach (DataRow drLV3 in dtLV3.Rows)
                            {
                                StringBuilder strLV3 = new StringBuilder();
                                var parentIDLv3 = drLV3["ID"].ToString();
                                var parentNameLv3 = drLV3["Name"].ToString();

                                DataTable dtLV4;
                                // With a level-4 selection, the left join yields one row per
                                // matching CheckListTemp title. A skill with no checklist still
                                // yields one row, whose Checklist value is DBNull.
                                if (cboSkillD.SelectedValue != "")
                                    dtLV4 = clsDB.GetData(@"Select a.SkillID as ID, SkillName as Name, ParentID, b.CheckListTitle as Checklist 
                                FROM tblLS_Skill a left join tblLS_CheckListTemp b on a.SkillID = b.SkillID where a.SkillID = " + ToSqlId(cboSkillD.SelectedValue) + " order by a.SkillName");
                                else
                                    dtLV4 = clsLS.GetDropDown_Skill(parentIDLv3);

                                //level 4
                                if (dtLV4.Rows.Count > 0)
                                {
                                    foreach (DataRow drLV4 in dtLV4.Rows)
                                    {
                                        var parentIDLv4 = drLV4["ID"].ToString();
                                        var parentNameLv4 = drLV4["Name"].ToString();

                                        DataRow newRow = dtResult.NewRow();
                                        newRow["LevelA"] = parentNameLv1;
                                        newRow["LevelB"] = parentNameLv2;
                                        newRow["LevelC"] = parentNameLv3;
                                        newRow["SkillName"] = parentNameLv4;
                                        // DBNull.ToString() gives "", so a missing checklist
                                        // exports as an empty cell. The indexer throws if the
                                        // row's table has no Checklist column, so both branches
                                        // above must supply that column.
                                        newRow["Checklist"] = drLV4["Checklist"].ToString();
                                        dtResult.Rows.Add(newRow);
                                    }//end level 4
                                }


                            }//end level 3

                        }

                    }//end level 2
                }
            } //end level 1

            // Marks the added rows as Unchanged before the table is handed to the report builder.
            dtResult.AcceptChanges();

            return dtResult;
        }

        /// <summary>
        /// Returns every skill row with its parent, level, rank and used flag, ordered by Level and
        /// then SkillName, so all rows of one level come before the next.
        /// </summary>
        [AjaxPro.AjaxMethod()]
        public DataTable GetDataAllSkill()
        {
            DataTable dtAll = clsDB.GetData(@"select SkillID, ParentID, SkillName, [Level], Rank, Used from tblLS_Skill order by LEVEL, SkillName");
            return dtAll;
        }

        /// <summary>
        /// Static counterpart that returns the same level-1 list used when cboSkillA is blank.
        /// </summary>
        [AjaxPro.AjaxMethod()]
        public static DataTable GetDataSkillA()
        {
            DataTable dtAll = clsLS.GetDropDown_Skill(1);
            return dtAll;
        }

        /// <summary>
        /// Returns a fixed string and reads no data.
        /// </summary>
        [AjaxPro.AjaxMethod()]
        public static string Hello()
        {
            return "asdas";
        }

        [AjaxPro.AjaxMethod()]
        public static string DeleteSkill(object SkillID)
        {
            string stU = "";
            stU = clsDB.sImpactDB("Delete", "spfrmLS_Skill", "@SkillID", SkillID, "");
            return stU;
        }

        #region BUTTON CLICK EVENT

        /// <summary>
        /// Response.Redirect(string) ends the current response, so this button only navigates to
        /// Skill.aspx.
        /// </summary>
        protected void btnBindata_Click(object sender, EventArgs e)
        {
            Response.Redirect("Skill.aspx");
        }

        #region btnDeleteSkill_Click
        protected void btnDeleteSkill_Click(object sender, EventArgs e)
        {
            Response.Redirect("Skill.aspx");
        }
        #endregion

        /// <summary>
        /// The tree exists only in the response to this click. Dynamically added literals are not
        /// recreated on later postbacks, so any other postback renders an empty placeholder.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            createOrgChart();
        }

        /// <summary>
        /// Clears the selections through the CascadingDropDown extenders, which drive the four
        /// lists, and removes any tree already added during this request.
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            ccdSkillD.SelectedValue = "";
            ccdSkillC.SelectedValue = "";
            ccdSkillB.SelectedValue = "";
            ccdSkillA.SelectedValue = "";
            PlaceHolder1.Controls.Clear();
        }

        #region Export Excel
        /// <summary>
        /// Flattens the hierarchy under the current filters, fills the report template with it, and
        /// sends the resulting HTML to the browser as an Excel file.
        /// </summary>
        protected void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dtData = createDataTableSkill();

                string paramName = "", paramValue = "";
                string footerParams = "", footerValues = "";
                string sReport = "", sDateFooter = "";
                //
                paramName = "";
                paramValue = "";
                // Today's date, formatted day/month/year, becomes the footer value paired with the
                // label "Date". The header parameter lists stay empty.
                sReport = DateTime.Now.ToString("dd/MM/yyyy");
                sDateFooter = "Date";
                footerValues = sReport;
                clsBaocao report = new clsBaocao();
                report.IsGroupLv1 = true;
                report.GroupLv1 = 1;
                report.IsGroupLv2 = true;
                report.GroupLv2 = 2;
                report.IsSum = false;
                report.IsSum1 = false;
                report.IsSum2 = false;
                // The path is built by plain string concatenation, so any directory separators
                // must already be part of the two Config values.
                report.sfileTemplate = Config.App_Domain + Config.DirReport + "LS_SkillList.htm";
                report.sHeaderParams = paramName;
                report.sHeaderValues = paramValue;
                report.sFooterParams = sDateFooter;
                report.sFooterValues = footerValues;
                //
                string sreport = report.strReportBasic(dtData);
                ExcelExporter ex = new ExcelExporter(Page);
                ex.ExportHTMLToExcel(sreport, "Excel");
                ex = null;

            }
            catch (Exception ex)
            {
                // Any failure while building the table, reading the template or exporting is
                // reported to the user as a message box showing the exception text.
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Msg1, ex.Message, true);
            }
        }
        #endregion

        #endregion
    }
}
