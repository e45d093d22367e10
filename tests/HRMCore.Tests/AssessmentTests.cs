/*
 * Drives the skill-assessment pages end to end through Browser: helpers seed employees, users,
 * periods and skill trees straight into the database, then each test signs in, posts forms and
 * checks the HTML that comes back. Row and Field find a grid row by the text of one of its cells
 * and the posted name of an input in that row, so the tests never depend on generated control ids.
 * Every test builds its data under a fresh Unique tag, so rows left by earlier runs and the shared
 * mail sink do not collide with it.
 */
using System.Net;
using System.Text.RegularExpressions;

namespace HRMCore.Tests;

/// <summary>Skill assessment (MASS): periods and their employees, reviewers and mailed links, skill profiles and checklist, roles and flow.</summary>
public class AssessmentTests
{
    /// <summary>
    /// One Random is shared by all the tests; it is not thread-safe, so Unique locks it around each
    /// draw.
    /// </summary>
    private static readonly Random random = new Random();
    /// <summary>
    /// The suffix is six digits, from 100000 to 999998 because Next excludes its upper bound, so
    /// "A1-" becomes something like "A1-482913".
    /// </summary>
    private static string Unique(string prefix) { lock (random) return prefix + random.Next(100000, 999999); }

    private static async Task<int> NewEmployee(string code, string name, string email = null)
    {
        // Browser.Sql opens a new connection for each call, so the new id is read back by the
        // employee code; the code must be unique, which callers get from Unique or a unique tag.
        await Browser.Sql("INSERT INTO tblHR_Employee (EmployeeCode, FullName, Email) VALUES (@c, @n, @m)", ("@c", code), ("@n", name), ("@m", email));
        return Convert.ToInt32(await Browser.Sql("SELECT EmployeeID FROM tblHR_Employee WHERE EmployeeCode = @c", ("@c", code)));
    }

    /// <summary>A local account of an employee with a page role (2 line manager) and the right to run the assessment pages.</summary>
    private static async Task NewUser(string user, int employeeId, int roles)
    {
        // The password is stored as the upper-case MD5 hex of "pass", which is what the tests then
        // sign in with using local: true.
        await Browser.Sql("INSERT INTO tblSYS_User (UserName, Password, sFullName, EmployeeID, Roles) VALUES (@u, UPPER(MD5('pass')), @u, @e, @r)",
            ("@u", user), ("@e", employeeId), ("@r", roles));
        // Grants run, edit, delete, add and approve on every menu of module ASS, looking the user
        // up by name because the id is not returned.
        await Browser.Sql("INSERT INTO tblSYS_UserGroupRight (MenuID, UserID, FRun, FEdit, FDel, FAdd, FApp) " +
            "SELECT MenuID, (SELECT UserID FROM tblSYS_User WHERE UserName = @u), 1, 1, 1, 1, 1 FROM tblSYS_Menu WHERE ModuleID = 'ASS'", ("@u", user));
    }

    private static async Task<int> NewPeriod(int year, string no, params int[] employees)
    {
        // Status 1 is an open period; the fixed date is the one A1 expects to see as
        // day/month/year in the grid.
        await Browser.Sql("INSERT INTO tblASS_Assessment ([Year], [No], [Date], Status) VALUES (@y, @n, '2026-03-05', 1)", ("@y", year), ("@n", no));
        int id = Convert.ToInt32(await Browser.Sql("SELECT AssID FROM tblASS_Assessment WHERE [Year] = @y AND [No] = @n", ("@y", year), ("@n", no)));
        foreach (int e in employees)
            await Browser.Sql("INSERT INTO tblASS_AssessEmp (AssID, EmployeeID) VALUES (@a, @e)", ("@a", id), ("@e", e));
        return id;
    }

    /// <summary>
    /// LAST_INSERT_ID is per connection and Sql opens a new one each time, so the SELECT must go in
    /// the same call as the INSERT; ExecuteScalar then returns its value because the INSERT yields
    /// no rows.
    /// </summary>
    private static async Task<int> Insert(string sql, params (string, object)[] args) =>
        Convert.ToInt32(await Browser.Sql(sql + "; SELECT LAST_INSERT_ID()", args));

    /// <summary>A skill tree A &gt; B &gt; C &gt; D (D assessed) linked to a new area, with a checklist of D: two
    /// categories at level 2 and one at each of levels 3 to 5. Returns the ids of D and of the area.</summary>
    private static async Task<(int Skill, int Area)> NewSkill(string tag)
    {
        // parent and skill both carry the id just inserted, so each level's row points at the one
        // before it.
        int parent = 0, skill = 0;
        // Level 1 gets a null ParentID; levels 2 to 4 are named tag-B to tag-D, since (char)('A' +
        // 4 - 1) is 'D', and the last id is the assessed skill.
        for (int level = 1; level <= 4; level++)
            parent = skill = await Insert("INSERT INTO tblLS_Skill (SkillName, ParentID, [Level]) VALUES (@n, @p, @l)",
                ("@n", $"{tag}-{(char)('A' + level - 1)}"), ("@p", level == 1 ? DBNull.Value : parent), ("@l", level));
        // Only the leaf skill D is linked to the area, so an employee given this area sees D in
        // the profile grid.
        int area = await Insert("INSERT INTO tblLS_Area (AreaName) VALUES (@n)", ("@n", tag + "-Area"));
        await Browser.Sql("INSERT INTO tblLS_SkillArea (SkillID, AreaID) VALUES (@s, @a)", ("@s", skill), ("@a", area));
        int temp = await Insert("INSERT INTO tblLS_CheckListTemp (SkillID, CheckListTitle) VALUES (@s, @t)", ("@s", skill), ("@t", tag + " checklist"));
        // Five categories, two of them both named "tag can do L2", each tied to the one checklist
        // template of D.
        foreach (int level in new[] { 2, 2, 3, 4, 5 })
        {
            int cate = await Insert("INSERT INTO tblLS_ChkLstCategory (ChkLstCateName, [Level]) VALUES (@n, @l)", ("@n", $"{tag} can do L{level}"), ("@l", level));
            await Browser.Sql("INSERT INTO tblLS_CheckListTempCate (CheckListTempID, ChkLstCateID) VALUES (@t, @c)", ("@t", temp), ("@c", cate));
        }
        return (skill, area);
    }

    /// <summary>A line manager who reports staff of a period to a reviewing manager, by the review page; returns the mail it sends.</summary>
    private static async Task<string> MailReviewLinks(string tag, int year, int reviewer, params string[] staffCodes)
    {
        // The boss is a local user of role 2 created by ReviewSetup.
        var boss = await Browser.SignIn(tag + "boss", "pass", local: true);
        await boss.Get("MASS/Perfomancereview.aspx");
        // The year and number lists cascade, so each is sent both as the extender's state field
        // and as the list's own value.
        await boss.Post(Pick("cboYear", "ccdYear", year.ToString()).Concat(Pick("cboNo", "ccdNo", tag)).Append(("ctl00$CPH$btnSearch", "Search")).ToArray());
        // Every reported staff row must show its edit link before reviewers can be picked.
        Assert.All(staffCodes, code => Assert.Contains("Edit ... ", Row(boss.Html, code)));
        // One pair per staff row: that row's reviewer list set to the reviewer's employee id.
        var managers = staffCodes.Select(code => (Field(boss.Html, code, "cboListUser"), reviewer.ToString())).ToArray();
        await boss.Post(managers.Append(("ctl00$CPH$cmdSave", "Save")).ToArray());
        Assert.Equal("Saved successfully.", boss.Text("ctl00_CPH_lblMessage"));
        // The same reviewer choices are sent again together with the ticked rows, so the mail goes
        // to the reviewer just saved.
        await boss.Post(managers.Concat(staffCodes.Select(code => (Field(boss.Html, code, "chkSelect"), "on"))).Append(("ctl00$CPH$cmdMail", "Send mail")).ToArray());
        Assert.Equal("Send mail OK", boss.Text("ctl00_CPH_lblMessage"));
        // The sink keeps the mails of all runs; the reviewer's address is the lower-cased unique
        // tag, so exactly one mail must match.
        return Assert.Single(Browser.Mails(), m => m.Contains("To: " + tag.ToLower() + "@example.com"));
    }

    /// <summary>Gives employees (by code) an assessment role and a report-to assessor on the assign page, as the system account.</summary>
    private static async Task<Browser> AssignRoles(string tag, params (string Code, int Role, int? ReportTo)[] rows)
    {
        // Roles are assigned as the default system account, which has the right to the assign
        // page.
        var browser = await Browser.SignIn();
        await browser.Get("MASS/AssEmpReportToAssign.aspx");
        // The employee-code filter matches every employee whose code begins with the tag.
        await browser.Post(("ctl00$CPH$txtEmployeeCode", tag), ("ctl00$CPH$btnSearch", "Search"));
        // Each row is ticked and gets its role and report-to; a null ReportTo posts an empty
        // value.
        await browser.Post(rows.SelectMany(r => new[] { (Field(browser.Html, r.Code, "chkSelect"), "on"),
            (Field(browser.Html, r.Code, "cboRole"), r.Role.ToString()), (Field(browser.Html, r.Code, "cboReportTo"), r.ReportTo?.ToString() ?? "") })
            .Append(("ctl00$CPH$btnSave", "Save")).ToArray());
        Assert.Equal("Saved successfully.", browser.Text("ctl00_CPH_lblMessage"));
        return browser;
    }

    /// <summary>Staff reporting to a boss (both local users of role 2), a reviewing line manager with a mail address, and a period of the staff.</summary>
    private static async Task<(int Staff, int Reviewer, int Period)> ReviewSetup(string tag, int year)
    {
        // Only boss and reviewer get mail addresses; the reviewer's is the one MailReviewLinks
        // looks for.
        int staff = await NewEmployee(tag + "S", "Staff " + tag), other = await NewEmployee(tag + "T", "Other " + tag), boss = await NewEmployee(tag + "B", "Boss " + tag, tag.ToLower() + ".boss@example.com"),
            reviewer = await NewEmployee(tag + "M", "Manager " + tag, tag.ToLower() + "@example.com");
        // Both staff and the other employee report to the boss as role 1; the reviewer is given
        // role 2 with no report-to.
        await AssignRoles(tag, (tag + "S", 1, boss), (tag + "T", 1, boss), (tag + "M", 2, null));
        await NewUser(tag + "boss", boss, 2);
        await NewUser(tag + "lm", reviewer, 2);
        // The period holds both staff, so the review page lists two rows and A3 expects two links.
        return (staff, reviewer, await NewPeriod(year, tag, staff, other));
    }

    /// <summary>The HTML of the grid row (tr) that holds this cell text.</summary>
    private static string Row(string html, string cellText)
    {
        // Rows are taken in document order and the first one with a cell whose whole trimmed text
        // equals the encoded text wins; null if none does.
        foreach (Match m in Regex.Matches(html, @"<tr\b[^>]*>(.*?)</tr>", RegexOptions.Singleline))
            if (Regex.IsMatch(m.Value, @">\s*" + Regex.Escape(WebUtility.HtmlEncode(cellText)) + @"\s*<")) return m.Value;
        return null;
    }

    /// <summary>The form name of the input of a grid row whose name ends with $id.</summary>
    private static string Field(string html, string cellText, string id)
    {
        string row = Row(html, cellText);
        Assert.True(row != null, $"no row with {cellText}");
        // A row with no matching input yields an empty name rather than failing here.
        return Regex.Match(row, $@"name=""([^""]*\${id})""").Groups[1].Value;
    }

    /// <summary>Picks a cascading drop-down value as the browser would (extender state and list value).</summary>
    private static (string, string)[] Pick(string list, string extender, string value) =>
        new[] { ($"ctl00$CPH${extender}", value + ":::" + value), ($"ctl00$CPH${list}", value) };

    /// <summary>
    /// The period management page names its extenders ccd1 and ccd2, unlike the other pages, and
    /// every post repeats the year and number pick along with the extra fields.
    /// </summary>
    private static async Task<Browser> SearchPeriods(Browser browser, int year, string no, params (string, string)[] more)
    {
        await browser.Post(Pick("cboYear", "ccd1", year.ToString()).Concat(Pick("cboNo", "ccd2", no)).Concat(more).ToArray());
        return browser;
    }

    [Fact]
    public async Task A1_PeriodsAreSearchedCompletedExportedAndDeleted()
    {
        // Two periods of the same year share one employee; one is kept and edited, the other
        // deleted.
        string no = Unique("A1-"), other = Unique("A1x-");
        int emp = await NewEmployee(Unique("A1E"), "Pham Van Binh");
        int kept = await NewPeriod(2026, no, emp);
        int gone = await NewPeriod(2026, other, emp);
        var browser = await Browser.SignIn();
        await browser.Get("MASS/AssessmentManagement.aspx");
        await SearchPeriods(browser, 2026, no, ("ctl00$CPH$btnSearch", "Search"));
        // The period's id is a cell of its row, and the seeded date shows as day/month/year.
        Assert.Contains("05/03/2026", Row(browser.Html, kept.ToString()));

        // A row is saved only when ticked; status 2 and the remark go with the tick.
        await SearchPeriods(browser, 2026, no, (Field(browser.Html, kept.ToString(), "cboStatus"), "2"),
            (Field(browser.Html, kept.ToString(), "txtRemark"), "All reviewed"), (Field(browser.Html, kept.ToString(), "chkSelect"), "on"),
            ("ctl00$CPH$btnSave", "Save"));
        string row = Row(browser.Html, kept.ToString());
        // The selected attribute may come before or after value, so both orders are accepted.
        Assert.Matches(@"<option[^>]*selected[^>]*value=""2""|<option value=""2""[^>]*selected", row);
        Assert.Contains("All reviewed", row);

        await SearchPeriods(browser, 2026, no, ("ctl00$CPH$btnExport", "Export to Excel"));
        // The export answers with an attachment named Excel.xls whose HTML holds the period number
        // in bold and the remark.
        Assert.Contains("Excel.xls", browser.Response.Content.Headers.ContentDisposition?.ToString() ?? "");
        Assert.Contains("<b>" + no + "</b>", browser.Html);
        Assert.Contains("All reviewed", browser.Html);

        await browser.Get("MASS/AssessmentManagement.aspx");
        await SearchPeriods(browser, 2026, other, ("ctl00$CPH$btnSearch", "Search"));
        // Deleting needs a fresh search first so the row's checkbox is on the page.
        await SearchPeriods(browser, 2026, other, (Field(browser.Html, gone.ToString(), "chkSelect"), "on"), ("ctl00$CPH$btnDelete", "Delete"));
        Assert.Null(Row(browser.Html, gone.ToString()));
        // Searching again shows the period is gone from the database, not only from the grid.
        await SearchPeriods(browser, 2026, other, ("ctl00$CPH$btnSearch", "Search"));
        Assert.Null(Row(browser.Html, gone.ToString()));
    }

    [Fact]
    public async Task A2_APeriodIsCreatedWithItsEmployeesEditedAgainAndLockedWhenComplete()
    {
        string no = Unique("A2-");
        int e1 = await NewEmployee(Unique("A2E"), "Le Thi Hoa"), e2 = await NewEmployee(Unique("A2E"), "Vo Van Nam"),
            e3 = await NewEmployee(Unique("A2E"), "Dang Thi Mai");
        var browser = await Browser.SignIn();
        await browser.Get("MASS/NewAssessment.aspx");
        await browser.Post(("ctl00$CPH$txtYear", "2027"), ("ctl00$CPH$txtNo", no), ("ctl00$CPH$txtDate", "10/04/2027"), ("ctl00$CPH$btnSave", "Save"));
        Assert.Contains("NewAssessment.aspx?Value=", browser.Url.PathAndQuery);
        // Saving redirects to the page of the new period, whose query is "Value=" followed by its
        // id.
        string id = browser.Url.Query.Split('=')[1];
        Assert.Equal(no, browser.Text("ctl00_CPH_lblPerfNo"));

        // The picker hands its ids to txtEmpListID and presses cmdSaveData.
        await browser.Post(("ctl00$CPH$txtEmpListID", $"{e1},{e2},{e3}"), ("ctl00$CPH$cmdSaveData", ""));
        Assert.NotNull(Row(browser.Html, "Vo Van Nam"));
        // Removing Nam before the final save checks that removal from the list is kept.
        await browser.Post((Field(browser.Html, "Vo Van Nam", "chkSelect"), "on"), ("ctl00$CPH$btnDelete", "Delete"));
        Assert.Null(Row(browser.Html, "Vo Van Nam"));
        await browser.Post(("ctl00$CPH$btnSave", "Save"));

        // Reopening by id shows what was stored: the date and the two remaining employees.
        await browser.Get("MASS/NewAssessment.aspx?Value=" + id);
        Assert.Equal("10/04/2027", browser.Text("ctl00_CPH_lblDate"));
        Assert.NotNull(Row(browser.Html, "Le Thi Hoa"));
        Assert.NotNull(Row(browser.Html, "Dang Thi Mai"));
        Assert.Null(Row(browser.Html, "Vo Van Nam"));

        // Status is set to 2 straight in the database; the page must then render Save and Add
        // disabled.
        await Browser.Sql("UPDATE tblASS_Assessment SET Status = 2 WHERE AssID = @a", ("@a", id));
        await browser.Get("MASS/NewAssessment.aspx?Value=" + id);
        Assert.Matches(@"id=""ctl00_CPH_btnSave""[^>]*disabled|disabled[^>]*id=""ctl00_CPH_btnSave""", browser.Html);
        Assert.Matches(@"id=""ctl00_CPH_btnAdd""[^>]*disabled|disabled[^>]*id=""ctl00_CPH_btnAdd""", browser.Html);
    }

    [Fact]
    public async Task A2_ASecondPeriodWithTheSameYearAndNumberIsRefused()
    {
        string no = Unique("A2d-");
        // The existing period has no employees; only its year and number matter.
        await NewPeriod(2027, no);
        var browser = await Browser.SignIn();
        await browser.Get("MASS/NewAssessment.aspx");
        await browser.Post(("ctl00$CPH$txtYear", "2027"), ("ctl00$CPH$txtNo", no), ("ctl00$CPH$txtDate", "11/04/2027"), ("ctl00$CPH$btnSave", "Save"));
        Assert.Equal("Period is exists", browser.Text("ctl00_CPH_lblMessage"));
        // COUNT comes back as a 64-bit value, hence the conversion and the 1L; the refused save
        // must add no row.
        Assert.Equal(1L, Convert.ToInt64(await Browser.Sql("SELECT COUNT(*) FROM tblASS_Assessment WHERE [No] = @n", ("@n", no))));
    }

    [Fact]
    public async Task A3_EachReviewingManagerIsMailedLinksThatOpenTheEmployeeOfThePeriod()
    {
        string tag = Unique("A3");
        // Year 2028 and the tag form the period that the mailed links must open.
        var (staff, reviewer, _) = await ReviewSetup(tag, 2028);
        string mail = await MailReviewLinks(tag, 2028, reviewer, tag + "S", tag + "T");
        // Links point at the main site address and are numbered from 1 in the mail.
        var links = Regex.Matches(mail, @"Link (\d) : (http://127\.0\.0\.1:8080/MASS/EmpSkillProfile_Online\.aspx\?Value=[^<\s]+)");
        Assert.Equal(new[] { "1", "2" }, links.Select(l => l.Groups[1].Value));

        var manager = await Browser.SignIn(tag + "lm", "pass", local: true);
        var opened = new List<string>();
        foreach (Match link in links)
        {
            await manager.Get(link.Groups[2].Value);
            Assert.Equal("2028", manager.Text("ctl00_CPH_lblYear"));
            Assert.Equal(tag, manager.Text("ctl00_CPH_lblNo"));
            opened.Add(manager.Text("ctl00_CPH_lblFullName"));
        }
        // The link order is not fixed, so the opened names are sorted: "Other" before "Staff".
        Assert.Equal(new[] { "Other " + tag, "Staff " + tag }, opened.OrderBy(n => n));

        // A manager without a mail address is reported, though the next manager's mail goes out.
        int nomail = await NewEmployee(tag + "N", "Nomail " + tag);
        // The new manager has role 2 but no mail address.
        await AssignRoles(tag, (tag + "N", 2, null));
        var boss = await Browser.SignIn(tag + "boss", "pass", local: true);
        await boss.Get("MASS/Perfomancereview.aspx");
        await boss.Post(Pick("cboYear", "ccdYear", "2028").Concat(Pick("cboNo", "ccdNo", tag)).Append(("ctl00$CPH$btnSearch", "Search")).ToArray());
        // The staff row gets the manager without an address and the other row the reviewer, both
        // ticked.
        await boss.Post((Field(boss.Html, tag + "S", "cboListUser"), nomail.ToString()), (Field(boss.Html, tag + "T", "cboListUser"), reviewer.ToString()),
            (Field(boss.Html, tag + "S", "chkSelect"), "on"), (Field(boss.Html, tag + "T", "chkSelect"), "on"), ("ctl00$CPH$cmdMail", "Send mail"));
        Assert.Equal("Send mail error. Check SMTP again.", boss.Text("ctl00_CPH_lblMessage"));
    }

    [Fact]
    public async Task A4_ALineManagerAssessesTheSkillProfileUsesTheChecklistAndCompletesTheEmployee()
    {
        string tag = Unique("A4");
        // The line manager gets a local user; no roles are assigned on the assign page here.
        int emp = await NewEmployee(tag + "S", "Staff " + tag), lm = await NewEmployee(tag + "M", "Manager " + tag);
        await NewUser(tag + "lm", lm, 2);
        var (skill, area) = await NewSkill(tag);
        await Browser.Sql("INSERT INTO tblHR_EmpArea (EmployeeID, AreaID) VALUES (@e, @a)", ("@e", emp), ("@a", area));
        int period = await NewPeriod(2029, tag, emp);
        // The line manager is set on the period's employee row directly, without the review page.
        await Browser.Sql("UPDATE tblASS_AssessEmp SET LineMgrEmpID = @m WHERE AssID = @a", ("@m", lm), ("@a", period));

        var browser = await Browser.SignIn(tag + "lm", "pass", local: true);
        await browser.Get("MASS/EmpSkillProfile.aspx");
        // Posting __EVENTTARGET stands for the auto-postback of the number list, which fills the
        // employee list.
        await browser.Post(Pick("cboYear", "ccdYear", "2029").Concat(Pick("cboNo", "ccdNo", tag)).Append(("__EVENTTARGET", "ctl00$CPH$cboNo")).ToArray());
        // Choosing the employee by its own postback loads that employee's skill rows.
        await browser.Post(("ctl00$CPH$cboEmpList", emp.ToString()), ("__EVENTTARGET", "ctl00$CPH$cboEmpList"));
        string d = tag + "-D";
        Assert.Contains(tag + "-Area", Row(browser.Html, d));
        // Start 1, current 2 and target 4 are saved for skill D.
        await browser.Post((Field(browser.Html, d, "txtStart"), "1"), (Field(browser.Html, d, "txtCurrent"), "2"),
            (Field(browser.Html, d, "txtTarget"), "4"), ("ctl00$CPH$cmdSave", "Save"));
        await browser.Post(("ctl00$CPH$btnSearch", "Search"));
        Assert.Matches(@"value=""1""[\s\S]*value=""2""[\s\S]*value=""4""", Row(browser.Html, d));
        // With spaces removed, some cell of the row must read exactly 2, the current level.
        Assert.Contains(">2<", Row(browser.Html, d).Replace(" ", ""));

        // The checklist link of the row opens the popup for this employee, skill and period.
        var call = Regex.Match(WebUtility.HtmlDecode(Row(browser.Html, d)), @"OpenWindowChecklist\(([^)]*)\)").Groups[1].Value.Split(',').Select(a => a.Trim(' ', '\'', '"')).ToArray();
        // The first three arguments of the checklist call must be "2", D's id and "true".
        Assert.Equal(new[] { "2", skill.ToString(), "true" }, call.Take(3));
        var popup = await Browser.SignIn(tag + "lm", "pass", local: true);
        // The popup query is built from the call's arguments by position: employee from the sixth,
        // skill the second, svalue the fifth, status the third, period the seventh and sreturn the
        // fourth.
        await popup.Get($"MASS/EmpCheckList.aspx?EmpID={call[5]}&SkillID={call[1]}&svalue={call[4]}&Status={call[2]}&AssID={call[6]}&sreturn={call[3]}");
        Assert.Equal(tag + " checklist", popup.Text("ctl00_CPH_lblChecklistTitle"));
        Assert.Contains(tag + " can do L5", popup.Html);
        // Totals per checklist level: 100 at levels 2 and 3, 50 at 4 and 0 at 5.
        await popup.Post(("ctl00$CPH$txtTotal2", "100"), ("ctl00$CPH$txtTotal3", "100"), ("ctl00$CPH$txtTotal4", "50"), ("ctl00$CPH$txtTotal5", "0"),
            ("ctl00$CPH$cmdSave", "Save"));
        // With those totals the popup hands level 3 back to the opener's field named by sreturn.
        Assert.Contains($"ReturnvalueToOpener('{call[3]}','3')", popup.Html);

        await browser.Post(("ctl00$CPH$btnSearch", "Search"));
        // The checklist result is stored, so after a search the current level reads 3 instead of
        // the 2 saved before.
        Assert.Matches(@"txtCurrent""[^>]*value=""3""|value=""3""[^>]*txtCurrent""", Row(browser.Html, d));
        await browser.Post(("ctl00$CPH$cmdComplete", "Complete"));
        await browser.Post(("ctl00$CPH$btnSearch", "Search"));
        // Once the employee is complete the Save button is rendered disabled.
        Assert.Matches(@"id=""ctl00_CPH_cmdSave""[^>]*disabled|disabled[^>]*id=""ctl00_CPH_cmdSave""", browser.Html);
    }

    [Fact]
    public async Task A5_TheReviewingManagerAssessesAndSavesFromTheMailedLink()
    {
        string tag = Unique("A5");
        var (staff, reviewer, _) = await ReviewSetup(tag, 2030);
        var (_, area) = await NewSkill(tag);
        await Browser.Sql("INSERT INTO tblHR_EmpArea (EmployeeID, AreaID) VALUES (@e, @a)", ("@e", staff), ("@a", area));
        // The link runs up to the first "</br>" after "Link 1 : ".
        string link = Regex.Match(await MailReviewLinks(tag, 2030, reviewer, tag + "S"), @"Link 1 : (\S+?)</br>").Groups[1].Value;

        var manager = await Browser.SignIn(tag + "lm", "pass", local: true);
        await manager.Get(link);
        string d = tag + "-D";
        Assert.Contains(tag + "-Area", Row(manager.Html, d));
        // The reviewer saves start 2, current 3 and target 5 from the mailed page.
        await manager.Post((Field(manager.Html, d, "txtStart"), "2"), (Field(manager.Html, d, "txtCurrent"), "3"),
            (Field(manager.Html, d, "txtTarget"), "5"), ("ctl00$CPH$cmdSave", "Save"));
        Assert.Matches(@"value=""2""[\s\S]*value=""3""[\s\S]*value=""5""", Row(manager.Html, d));
        // Opening the link again shows the values came from the database, not from the posted
        // form.
        await manager.Get(link);
        Assert.Matches(@"value=""2""[\s\S]*value=""3""[\s\S]*value=""5""", Row(manager.Html, d));
    }

    [Fact]
    public async Task A6_RolesAndReportToAssessorsAreSavedAndShownInTheFlow()
    {
        string tag = Unique("A6");
        int staff = await NewEmployee(tag + "S", "Staff " + tag), lm = await NewEmployee(tag + "M", "Manager " + tag),
            head = await NewEmployee(tag + "H", "Head " + tag);
        // The staff reports to the manager and the manager to the head; the returned browser is
        // still on the assign page.
        var browser = await AssignRoles(tag, (tag + "S", 1, lm), (tag + "M", 2, head));
        Assert.Matches($@"<option[^>]*selected[^>]*value=""{lm}""|<option value=""{lm}""[^>]*selected", Row(browser.Html, tag + "S"));
        // Sorted by name, last first (two clicks on the header), each row still shows its own employee's assessor.
        for (int i = 0; i < 2; i++)
            await browser.Post(("__EVENTTARGET", Regex.Match(browser.Html, @"__doPostBack\(&#39;([^&]+)&#39;,&#39;&#39;\)"">Full name<").Groups[1].Value), ("__EVENTARGUMENT", ""));
        // Two clicks sort by full name descending: Staff, Manager, Head, so the codes appear as S,
        // M, H.
        Assert.Matches($@">{tag}S<[\s\S]*>{tag}M<[\s\S]*>{tag}H<", browser.Html);
        Assert.Matches($@"<option[^>]*selected[^>]*value=""{lm}""|<option value=""{lm}""[^>]*selected", Row(browser.Html, tag + "S"));
        Assert.Matches($@"<option[^>]*selected[^>]*value=""{head}""|<option value=""{head}""[^>]*selected", Row(browser.Html, tag + "M"));

        // The flow page lists each employee with role, assessor and the assessor's role and next
        // assessor.
        await browser.Get("MASS/AssEmpReportToFlow.aspx");
        var row = Row(browser.Html, tag + "S");
        Assert.Contains(">Staff<", row);
        Assert.Contains(">Manager " + tag + "<", row);
        Assert.Contains(">Line manager<", row);
        Assert.Contains(">Head " + tag + "<", row);
    }
}
