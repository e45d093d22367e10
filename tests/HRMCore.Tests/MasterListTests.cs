/*
 * Exercises the SELNERIO master-list pages. Most tests seed parent rows by SQL and then call
 * ListJob. ListJob walks one record through add, search, edit through the grid's postback link,
 * search again and delete on one Browser, checking the page message after each step. The helpers
 * Row, EditLink, Tick and Value find a table row by the text its cell begins with and pull out its
 * postback target, check box, or an input's value. The skill tests build four-level trees either
 * through the add popup or straight into tblLS_Skill. The tree's delete is called on the page's
 * AjaxPro endpoint with a bare HttpClient.
 */
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;

namespace HRMCore.Tests;

/// <summary>The master lists (SELNERIO): account codes, areas, sections, courses, trainers, the skill tree, skill
/// links, checklist templates and the metadata-driven lookup tables.</summary>
public class MasterListTests
{
    private const string P = "ctl00$CPH$";

    /// <summary>
    /// Eight hex characters of a new GUID follow the prefix, so names and codes do not clash across
    /// tests or runs.
    /// </summary>
    private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// Convert.ToInt32 handles the scalar of both a LAST_INSERT_ID and a COUNT(*), so one helper
    /// serves inserts and counts.
    /// </summary>
    private static async Task<int> Id(string sql, params (string, object)[] args) => Convert.ToInt32(await Browser.Sql(sql, args));

    /// <summary>A company and one of its departments; returns their ids.</summary>
    private static async Task<(int Company, int Dept)> Org(string name)
    {
        // Two statements run in one command. The trailing SELECT returns the new key, which
        // becomes the department's CompanyID.
        int company = await Id("INSERT INTO tblLS_Company (CompanyName) VALUES (@n); SELECT LAST_INSERT_ID()", ("@n", name + " Co"));
        int dept = await Id("INSERT INTO tblLS_Dept (DeptName, CompanyID) VALUES (@n, @c); SELECT LAST_INSERT_ID()", ("@n", name + " Dept"), ("@c", company));
        return (company, dept);
    }

    /// <summary>The table row (grid or data grid) with a cell that begins with this text, or "".</summary>
    private static string Row(string html, string text) =>
        Regex.Match(html, @"<tr\b[^>]*>(?:(?!</?tr\b).)*?<td[^>]*>" + Regex.Escape(text) + @"(?:(?!</?tr\b).)*</tr>", RegexOptions.Singleline).Value;

    /// <summary>The postback target of the row's Edit link.</summary>
    private static (string, string) EditLink(string row) =>
        ("__EVENTTARGET", Regex.Match(row, @"__doPostBack\(&#39;([^&]*)&#39;").Groups[1].Value);

    /// <summary>The row's check box, ticked.</summary>
    private static (string, string) Tick(string row)
    {
        // The first check box in the row is taken; these rows are expected to have one.
        var m = Regex.Match(row, @"<input[^>]*type=""checkbox""[^>]*>");
        string name = Regex.Match(m.Value, @"name=""([^""]*)""").Groups[1].Value;
        // A check box with a value attribute posts that value when ticked. Without one, a browser
        // posts "on", and that is returned instead.
        var value = Regex.Match(m.Value, @"value=""([^""]*)""");
        return (name, value.Success ? value.Groups[1].Value : "on");
    }

    /// <summary>The value of the text input with this name.</summary>
    private static string Value(string html, string name)
    {
        string input = Regex.Match(html, @"<input[^>]*name=""" + Regex.Escape(name) + @"""[^>]*>").Value;
        // HtmlDecode turns entities such as &amp; back into characters, so the value compares
        // equal to the raw text typed in.
        return System.Net.WebUtility.HtmlDecode(Regex.Match(input, @"value=""([^""]*)""").Groups[1].Value);
    }

    /// <summary>Search, add, edit through the grid row (?Value=) and delete on one list page.</summary>
    private static async Task ListJob(string page, string key, string searchField, string editField, string newValue,
        params (string, string)[] add)
    {
        // Each job signs in afresh, so no page state from an earlier job carries over.
        var b = await Browser.SignIn();
        await b.Get(page);
        // Append adds Save after the caller's fields, so the add is one post holding every field
        // plus the button.
        await b.Post(add.Append((P + "btnSave", "Save")).ToArray());
        Assert.Equal("Saved successfully.", b.Text("ctl00_CPH_lblMessage"));

        await b.Post((P + searchField, key), (P + "btnSearch", "Search"));
        // Row returns "" when nothing matches, so this NotEqual is the proof that the search found
        // the new record.
        string row = Row(b.Html, key);
        Assert.NotEqual("", row);

        // The Edit link posts back and the page moves to a URL carrying ?Value=. The next two
        // checks confirm that and the reloaded key.
        await b.Post(EditLink(row), ("__EVENTARGUMENT", ""));
        Assert.Contains("Value=", b.Url.Query);
        Assert.Equal(key, Value(b.Html, P + searchField));
        await b.Post((P + editField, newValue), (P + "btnSave", "Save"));
        Assert.Equal("Saved successfully.", b.Text("ctl00_CPH_lblMessage"));

        await b.Post((P + searchField, key), (P + "btnSearch", "Search"));
        row = Row(b.Html, key);
        // The edited field must show in the searched row, which shows the edit changed this
        // record.
        Assert.Contains(newValue, row);

        // Tick posts the row's own check box, so only this record is deleted.
        await b.Post(Tick(row), (P + "btnDelete", "Delete"));
        Assert.Equal("Deleted successfully.", b.Text("ctl00_CPH_lblMessage"));
        await b.Post((P + searchField, key), (P + "btnSearch", "Search"));
        Assert.Equal("", Row(b.Html, key));
    }

    [Fact]
    public async Task AccountCodeIsAddedFoundEditedAndDeleted()
    {
        string code = Unique("M1A"), name = Unique("M1Org");
        var (company, dept) = await Org(name);
        // The cascading boxes here are posted as "id:::text", while other tests post just the id.
        // The key is searched in txtACode and the edit changes the description.
        await ListJob("SELNERIO/AccountCode.aspx", code, "txtACode", "txtDescription", "Seminar fees",
            (P + "ccd1", company + ":::" + name + " Co"), (P + "ccd2", dept + ":::" + name + " Dept"),
            (P + "txtACode", code), (P + "txtBCode", "B1"), (P + "txtTRCode", "TR1"), (P + "txtCompCode", "C1"),
            (P + "txtDescription", "Course fees"), (P + "cboIsCourseFee", "1"), (P + "cboUsed", "1"));
    }

    [Fact]
    public async Task AreaIsAddedFoundEditedAndDeleted()
    {
        string area = Unique("M2Area");
        var (company, dept) = await Org(area);
        int section = await Id("INSERT INTO tblLS_Section (SectionName, CompanyID, DeptID) VALUES (@n, @c, @d); SELECT LAST_INSERT_ID()",
            ("@n", area + " Section"), ("@c", company), ("@d", dept));
        await ListJob("SELNERIO/Area.aspx", area, "txtAreaName", "txtRemark", "Second floor",
            (P + "ccdCompanyID", company.ToString()), (P + "ccdDeptID", dept.ToString()), (P + "ccdSectionID", section.ToString()),
            (P + "txtAreaCode", "A-" + area), (P + "txtAreaName", area), (P + "txtRank", "1"), (P + "txtRemark", "Ground floor"),
            (P + "cboUsed", "1"));
    }

    [Fact]
    public async Task SectionIsAddedFoundEditedAndDeletedButNotWithoutAName()
    {
        string section = Unique("M3Sec");
        var (company, dept) = await Org(section);
        var b = await Browser.SignIn();
        await b.Get("SELNERIO/Section.aspx");
        // Everything but txtSectionName is posted, which makes the refused save below.
        await b.Post((P + "ccd1", company.ToString()), (P + "ccd2", dept.ToString()), (P + "txtSectionCode", section),
            (P + "cboUsed", "1"), (P + "btnSave", "Save"));
        // The message lists the missing fields, each followed by ";", and ends with the section
        // name label.
        Assert.EndsWith("Section Name;", b.Text("ctl00_CPH_lblMessage"));
        // Nothing is stored with this code, so the refusal happens before any insert.
        Assert.Equal(0, await Id("SELECT COUNT(*) FROM tblLS_Section WHERE SectionCode = @c", ("@c", section)));

        // ListJob uses a different code ("S-" plus the key) and searches by name, so the refused
        // attempt above cannot collide with it.
        await ListJob("SELNERIO/Section.aspx", section, "txtSectionName", "txtRemark", "Night shift",
            (P + "ccd1", company.ToString()), (P + "ccd2", dept.ToString()), (P + "txtSectionCode", "S-" + section),
            (P + "txtSectionName", section), (P + "txtRank", "2"), (P + "txtRemark", "Day shift"), (P + "cboUsed", "1"));
    }

    [Fact]
    public async Task CourseIsAddedFoundEditedAndDeleted()
    {
        string course = Unique("M4Course");
        await ListJob("SELNERIO/Course.aspx", course, "txtCourseName", "txtContentRemark", "Fire drills",
            (P + "cboCourseTypeID", "1"), (P + "txtCourseName", course), (P + "txtContentRemark", "First aid"),
            (P + "txtRemark", "Yearly"), (P + "txtRank", "3"), (P + "cboUsed", "1"));
    }

    [Fact]
    public async Task TrainerKeepsTheCoursesTaughtAndIsExported()
    {
        string trainer = Unique("M5Trainer"), course = Unique("M5Course");
        int provider = await Id("INSERT INTO tblLS_Provider (ProviderCode, ProviderName) VALUES (@c, @n); SELECT LAST_INSERT_ID()",
            ("@c", trainer), ("@n", trainer + " Academy"));
        int courseId = await Id("INSERT INTO tblLS_Course (CourseName, CourseTypeID, Used) VALUES (@n, 1, 1); SELECT LAST_INSERT_ID()", ("@n", course));
        var b = await Browser.SignIn();
        await b.Get("SELNERIO/Trainer.aspx");
        // The course is added to the trainer's list before the trainer is saved, and the list
        // survives that save.
        await b.Post((P + "cboCourses", courseId.ToString()), (P + "btnAddCourse", "Add"));
        Assert.Contains(course, b.Html);
        await b.Post((P + "cboProviderID", provider.ToString()), (P + "txtTrainerCode", trainer), (P + "txtTrainerName", trainer),
            (P + "txtEmail", "trainer@example.com"), (P + "cboUsed", "1"), (P + "btnSave", "Save"));
        // This save is checked by the message label's style colour, read case-insensitively,
        // rather than by its text.
        Assert.Equal("Color:Blue", Regex.Match(b.Html, @"id=""ctl00_CPH_lblMessage"" style=""(c\w+:\w+)").Groups[1].Value, ignoreCase: true);

        await b.Post((P + "txtTrainerName", trainer), (P + "btnSearch", "Search"));
        string row = Row(b.Html, trainer);
        Assert.Contains(trainer + " Academy", row);
        await b.Post(EditLink(row), ("__EVENTARGUMENT", ""));
        Assert.Equal(trainer, Value(b.Html, P + "txtTrainerName"));
        // The course shows as the first item of lstCourses when the saved trainer is opened.
        Assert.Matches("<label for=\"ctl00_CPH_lstCourses_0\">" + course + "</label>", b.Html);

        await b.Get("SELNERIO/Trainer.aspx");
        // The export posts only the name filter, so it lists just this trainer with the course and
        // provider.
        await b.Post((P + "txtTrainerName", trainer), (P + "btnExport", "Export"));
        Assert.Contains("attachment", b.Response.Content.Headers.ContentDisposition?.ToString() ?? "");
        Assert.Contains("<td>" + trainer + "</td>", b.Html);
        Assert.Contains(course, b.Html);
        Assert.Contains(trainer + " Academy", b.Html);
    }

    /// <summary>Adds a skill through the popup, as the tree's Add link opens it; returns its id.</summary>
    private static async Task<int> AddSkill(Browser b, string name, int parent, int level)
    {
        // ParentID and Level go in the query string as the tree's Add link opens the popup.
        await b.Get($"SELNERIO/SkillAddEdit.aspx?ParentID={parent}&Level={level}");
        await b.Post((P + "txtSkillName", name), (P + "txtRank", "1"), (P + "btnSave", "Save"));
        // A successful save answers with a ReturnDataToOpener script that ends with 'OK'.
        Assert.Contains("ReturnDataToOpener(", b.Html);
        Assert.Contains("'OK')", b.Html);
        // MAX(SkillID) picks the newest row with this name; the names are unique anyway.
        return await Id("SELECT MAX(SkillID) FROM tblLS_Skill WHERE SkillName = @n", ("@n", name));
    }

    /// <summary>A level-4 skill under three new parents, straight into the table; returns its id.</summary>
    private static async Task<int> Level4Skill(string name)
    {
        int parent = 0;
        // Each pass inserts one level and keeps its new id as the next parent. For name X this
        // makes "X L1" (no parent), "X L2", "X L3" and finally "X" at level 4, whose id is
        // returned.
        for (int level = 1; level <= 4; level++)
            parent = await Id("INSERT INTO tblLS_Skill (ParentID, SkillName, [Level], [Rank]) VALUES (@p, @n, @l, 1); SELECT LAST_INSERT_ID()",
                ("@p", level == 1 ? DBNull.Value : parent), ("@n", level == 4 ? name : name + " L" + level), ("@l", level));
        return parent;
    }

    [Fact]
    public async Task SkillTreeIsBuiltEditedAndPrunedThroughItsPopupAndDelete()
    {
        string name = Unique("M6Skill");
        var b = await Browser.SignIn();
        // ParentID -1 opens the popup for a root skill at level 1.
        int a = await AddSkill(b, name + " A", -1, 1);
        int bb = await AddSkill(b, name + " B", a, 2);
        int c = await AddSkill(b, name + " C", bb, 3);
        int d = await AddSkill(b, name + " D", c, 4);

        // With SkillID instead of ParentID the same popup loads the skill for editing.
        await b.Get($"SELNERIO/SkillAddEdit.aspx?SkillID={d}&Level=4");
        Assert.Equal(name + " D", Value(b.Html, P + "txtSkillName"));
        await b.Post((P + "txtSkillName", name + " D2"), (P + "btnSave", "Update"));
        Assert.Contains("'OK')", b.Html);

        await b.Get("SELNERIO/Skill.aspx");
        // Tree links carry the level and the skill id, so each asserted link belongs to the new
        // skill.
        Assert.Contains($"onClick=\"addChild(1, {a})\"", b.Html);
        Assert.Contains($"onClick=\"Assign(4, {d})\"", b.Html);
        Assert.Contains(name + " D2", b.Html);

        // The tree's Del link calls the page's AjaxPro method DeleteSkill, then reloads the tree.
        using var http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/") };
        // The AjaxPro URL names the page type and its assembly. The JSON body supplies the
        // method's SkillID argument.
        var call = new HttpRequestMessage(HttpMethod.Post, "ajaxpro/HRMCore.SELNERIO.Skill,HRMCore.ashx")
        { Content = new StringContent("{\"SkillID\":" + bb + "}", Encoding.UTF8, "application/json") };
        // The method to run is chosen by this header, not by the URL.
        call.Headers.Add("X-AjaxPro-Method", "DeleteSkill");
        string answer = await (await http.SendAsync(call)).Content.ReadAsStringAsync();
        // The JSON answer holds "error":null when the call succeeded.
        Assert.Contains("\"error\":null", answer);
        await b.Get("SELNERIO/Skill.aspx");
        Assert.Contains(name + " A", b.Html);
        // Deleting B removes its descendants C and D from the tree, while A above it stays.
        Assert.DoesNotContain(name + " C", b.Html);
        Assert.DoesNotContain(name + " D2", b.Html);
    }

    [Fact]
    public async Task Skill2FiltersOnSkillsAToDAndExportsTheSkillList()
    {
        string name = Unique("M6F");
        int d = await Level4Skill(name);
        int other = await Level4Skill(name + "Other");
        // Three self-joins walk up from the level-4 skill to its level-1 ancestor, whose id fills
        // the first filter box.
        int a = await Id("SELECT s1.SkillID FROM tblLS_Skill s4 JOIN tblLS_Skill s3 ON s3.SkillID = s4.ParentID " +
            "JOIN tblLS_Skill s2 ON s2.SkillID = s3.ParentID JOIN tblLS_Skill s1 ON s1.SkillID = s2.ParentID WHERE s4.SkillID = @d", ("@d", d));
        var b = await Browser.SignIn();
        await b.Get("SELNERIO/Skill2.aspx");
        await b.Post((P + "ccdSkillA", a + ":::" + name + " L1"), (P + "cmdSearch", "Search"));
        Assert.Contains($"onClick=\"CheckList(4, {d})\"", b.Html);
        // The other tree has its own level-1 skill, so filtering on A hides it.
        Assert.DoesNotContain($"onClick=\"CheckList(4, {other})\"", b.Html);

        int c = await Id("SELECT ParentID FROM tblLS_Skill WHERE SkillID = @d", ("@d", d));
        int bb = await Id("SELECT ParentID FROM tblLS_Skill WHERE SkillID = @c", ("@c", c));
        // The sibling shares the level-3 parent, so only the level-4 filter can tell it apart from
        // d.
        int sibling = await Id("INSERT INTO tblLS_Skill (ParentID, SkillName, [Level]) VALUES (@c, @n, 4); SELECT LAST_INSERT_ID()", ("@c", c), ("@n", name + "Sibling"));
        await b.Post((P + "ccdSkillA", a.ToString()), (P + "ccdSkillB", bb.ToString()), (P + "ccdSkillC", c.ToString()),
            (P + "ccdSkillD", d.ToString()), (P + "cmdSearch", "Search"));
        Assert.Contains($"onClick=\"CheckList(4, {d})\"", b.Html);
        Assert.DoesNotContain($"onClick=\"CheckList(4, {sibling})\"", b.Html);

        // B to D are cleared, so the export covers everything under A.
        await b.Post((P + "ccdSkillA", a + ":::" + name + " L1"), (P + "ccdSkillB", ""), (P + "ccdSkillC", ""), (P + "ccdSkillD", ""),
            (P + "btnExport", "Export"));
        Assert.Contains("attachment", b.Response.Content.Headers.ContentDisposition?.ToString() ?? "");
        Assert.Contains("<b>" + name + " L1</b>", b.Html);
        Assert.Contains("<td>" + name + "</td>", b.Html);
        // The sibling added above is under A and appears in the export; the separate tree does
        // not.
        Assert.Contains("<td>" + name + "Sibling</td>", b.Html);
        Assert.DoesNotContain(name + "Other", b.Html);
    }

    [Fact]
    public async Task SkillAssignKeepsTheTickedAreasAndCourses()
    {
        string name = Unique("M7");
        int skill = await Level4Skill(name);
        await Browser.Sql("INSERT INTO tblLS_Area (AreaCode, AreaName) VALUES (@c, @n)", ("@c", name + "Area"), ("@n", name + " area"));
        await Browser.Sql("INSERT INTO tblLS_Course (CourseName, CourseTypeID) VALUES (@n, 1)", ("@n", name + "Course"));
        var b = await Browser.SignIn();
        await b.Get($"SELNERIO/SkillAssign.aspx?SkillID={skill}");
        Assert.Equal(name, b.Text("ctl00_CPH_lblSkill"));
        // Both rows are ticked in one post. Tick supplies each box's posted name and value.
        await b.Post(Tick(Row(b.Html, name + "Area")), Tick(Row(b.Html, name + "Course")), (P + "btnSave", "Save"));
        Assert.Equal("Saved successfully.", b.Text("ctl00_CPH_lblMessage"));

        await b.Get($"SELNERIO/SkillAssign.aspx?SkillID={skill}");
        // On a fresh load the saved links show as checked boxes in the same rows.
        Assert.Matches("type=\"checkbox\"[^>]*checked", Row(b.Html, name + "Area"));
        Assert.Matches("type=\"checkbox\"[^>]*checked", Row(b.Html, name + "Course"));
    }

    [Fact]
    public async Task ChecklistTemplateKeepsItsCategoriesAndIsDeleted()
    {
        string name = Unique("M8");
        int skill = await Level4Skill(name);
        int group = await Id("INSERT INTO tblLS_ChkLstCategoryGroup (ChkLstCateGroupName, [Rank]) VALUES (@n, 1); SELECT LAST_INSERT_ID()", ("@n", name + " group"));
        int cate2 = await Id("INSERT INTO tblLS_ChkLstCategory (ChkLstCateName, [Level], ChkLstCateGroupID, [Rank]) VALUES (@n, 2, @g, 1); SELECT LAST_INSERT_ID()",
            ("@n", name + " knows"), ("@g", group));
        int cate5 = await Id("INSERT INTO tblLS_ChkLstCategory (ChkLstCateName, [Level], ChkLstCateGroupID, [Rank]) VALUES (@n, 5, @g, 1); SELECT LAST_INSERT_ID()",
            ("@n", name + " teaches"), ("@g", group));
        var b = await Browser.SignIn();
        await b.Get($"SELNERIO/ChecklistTemplate.aspx?SkillID={skill}");
        // Posting __EVENTTARGET for the group box reproduces its autopostback, which loads that
        // group's categories into the level boxes.
        await b.Post(("__EVENTTARGET", P + "cboChecklistCateGroup"), (P + "cboChecklistCateGroup", group.ToString()));
        await b.Post((P + "cboCate2", cate2.ToString()), (P + "btnAdd2", "Add"));
        await b.Post((P + "cboCate5", cate5.ToString()), (P + "btnAdd5", "Add"));
        // The title and date (day/month/year) are saved together with the categories added above.
        await b.Post((P + "txtCheckListTitle", name + " checklist"), (P + "txtCheckListDate", "14/12/2026"), (P + "btnSave", "Save"));

        await b.Get($"SELNERIO/ChecklistTemplate.aspx?SkillID={skill}");
        Assert.Equal(name + " checklist", Value(b.Html, P + "txtCheckListTitle"));
        Assert.Equal("14/12/2026", Value(b.Html, P + "txtCheckListDate"));
        Assert.Contains("<label for=\"ctl00_CPH_lstCate2_0\">" + name + " knows</label>", b.Html);
        Assert.Contains("<label for=\"ctl00_CPH_lstCate5_0\">" + name + " teaches</label>", b.Html);

        await b.Post((P + "btnDelete", "Delete"));
        // Delete empties the form and the category lists on the same response.
        Assert.Equal("", Value(b.Html, P + "txtCheckListTitle"));
        Assert.DoesNotContain(name + " knows", b.Html);
        // Back returns to the skill tree page.
        await b.Post((P + "btnBack", "Back"));
        Assert.EndsWith("/SELNERIO/Skill.aspx", b.Url.AbsolutePath);
    }

    [Fact]
    public async Task MasterListEditsCourseTypesRefusesADuplicateCodeAndDescribesANewTable()
    {
        string code = Unique("M9"), group = Unique("M9Group");
        var b = await Browser.SignIn();
        await b.Get("Default.aspx");
        Assert.Contains("href=\"/SELNERIO/MasterList.aspx?ID=1\"", b.Html);

        await b.Get("SELNERIO/MasterList.aspx?ID=1");
        await b.Post((P + "txtCourseTypeCode", code), (P + "txtCourseTypeName", code + " workshop"), (P + "cboUsed", "1"), (P + "btnSave", "Save"));
        Assert.Equal("", b.Text("ctl00_CPH_lblErr"));
        // The same code again is refused with the message shown, and the first row stays the only
        // one.
        await b.Post((P + "txtCourseTypeCode", code), (P + "txtCourseTypeName", "Again"), (P + "cboUsed", "1"), (P + "btnSave", "Save"));
        Assert.Equal("This Code was existed, please input other Code!", b.Text("ctl00_CPH_lblErr"));

        await b.Post((P + "txtCourseTypeCode", code), (P + "btnSearch", "Search"));
        string row = Row(b.Html, code);
        Assert.Contains(code + " workshop", row);
        await b.Post(EditLink(row), ("__EVENTARGUMENT", ""));
        Assert.Equal(code + " workshop", Value(b.Html, P + "txtCourseTypeName"));
        await b.Post((P + "txtCourseTypeName", code + " seminar"), (P + "txtRank", "7"), (P + "btnSave", "Save"));
        Assert.Equal("", b.Text("ctl00_CPH_lblErr"));
        await b.Post((P + "txtCourseTypeCode", code), (P + "btnSearch", "Search"));
        row = Row(b.Html, code);
        Assert.Contains(code + " seminar", row);
        // A count of one shows that the edit updated the row in place rather than adding a copy.
        Assert.Equal(1, await Id("SELECT COUNT(*) FROM tblLS_CourseType WHERE CourseTypeCode = @c", ("@c", code)));

        await b.Post(Tick(row), (P + "btnDelete", "Delete"));
        await b.Post((P + "txtCourseTypeCode", code), (P + "btnSearch", "Search"));
        Assert.Equal("", Row(b.Html, code));

        // Table 2 has no field description yet: the first opening describes it from its columns.
        await b.Get("SELNERIO/MasterList.aspx?ID=2");
        // Only the group name is posted, and the save reports no error.
        await b.Post((P + "txtChkLstCateGroupName", group), (P + "btnSave", "Save"));
        Assert.Equal("", b.Text("ctl00_CPH_lblErr"));
        await b.Post((P + "txtChkLstCateGroupName", group), (P + "btnSearch", "Search"));
        Assert.NotEqual("", Row(b.Html, group));
    }
}
