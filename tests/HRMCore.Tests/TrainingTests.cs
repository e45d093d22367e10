/*
 * Drives the ELNEBEX training pages end to end through Browser, with no mocks. Each test seeds its
 * own rows straight into the database with MakeOrg, Plan, Result and User, then signs in and
 * replays page form posts. It checks the returned HTML with the regex helpers Row, Click, Name,
 * Input and Disabled, and sometimes checks the database too. The 8-character suffix U from MakeOrg
 * goes into every name, code and mail address, so a marker only matches rows made by the same
 * test, whatever other runs left behind. Every HTML helper reads the Html of the browser's last
 * response, so it must be called after the Get or Post that loaded the page it inspects.
 */
using System.Net;
using System.Text.RegularExpressions;

namespace HRMCore.Tests;

/// <summary>
/// Training plans, results and evaluations (ELNEBEX), driven as the training staff (sa or a training user), the
/// trainees and their line managers do. Each test makes its own company, course and employees.
/// </summary>
public class TrainingTests
{
    /// <summary>
    /// Ids made by MakeOrg, plus its suffix U. Emps holds one employee id per name, in the order
    /// the names were passed.
    /// </summary>
    private record Org(int Company, int Dept, int CourseType, int Course, string U, int[] Emps);

    /// <summary>
    /// Uses the dd/MM/yyyy form that the date boxes take. It must also match CURDATE() in Plan,
    /// since the duplicate-plan message quotes it back as Today-Today.
    /// </summary>
    private static string Today => DateTime.Today.ToString("dd/MM/yyyy");

    /// <summary>
    /// Appends SELECT LAST_INSERT_ID() to the statement so one round trip returns the key of the
    /// row just inserted. Use it only with INSERTs into tables that have an auto-increment key.
    /// </summary>
    private static async Task<int> Id(string sql, params (string, object)[] args) =>
        Convert.ToInt32(await Browser.Sql(sql + "; SELECT LAST_INSERT_ID();", args));

    /// <summary>A company with a department, a course, a course-fee account code and one employee per name.</summary>
    private static async Task<Org> MakeOrg(params string[] names)
    {
        // Takes the first 8 hex digits of a dash-free GUID, so every company, course, code and
        // address from this call is distinct from those of other tests.
        string u = Guid.NewGuid().ToString("N")[..8];
        int c = await Id("INSERT INTO tblLS_Company (CompanyName) VALUES (@n)", ("@n", "Co " + u));
        int d = await Id("INSERT INTO tblLS_Dept (DeptName, CompanyID) VALUES (@n, @c)", ("@n", "Dept " + u), ("@c", c));
        int t = await Id("INSERT INTO tblLS_CourseType (CourseTypeName) VALUES (@n)", ("@n", "Type " + u));
        int k = await Id("INSERT INTO tblLS_Course (CourseName, CourseTypeID) VALUES (@n, @t)", ("@n", "Course " + u), ("@t", t));
        // A course-fee account code for this company and department. The create-plan test finds
        // its budget row in dgrBudget by the code "A" + u.
        await Browser.Sql("INSERT INTO tblLS_AccountCode (ACode, Description, IsCourseFee, Used, CompanyID, DeptID) VALUES (@a, 'Course fee', 1, 1, @c, @d)",
            ("@a", "A" + u), ("@c", c), ("@d", d));
        var emps = new List<int>();
        // emps.Count is read before each Add, so the codes run T{u}0, T{u}1 and so on in the order
        // of names. The create-plan test searches by exactly these codes, and the reminder test
        // expects the lower-cased name plus u in each address.
        foreach (var n in names)
            emps.Add(await Id("INSERT INTO tblHR_Employee (EmployeeCode, FullName, CompanyID, DeptID, SectionID, Email) VALUES (@c, @n, @co, @d, 1, @m)",
                ("@c", $"T{u}{emps.Count}"), ("@n", $"{n} {u}"), ("@co", c), ("@d", d), ("@m", $"{n.ToLower()}{u}@localhost")));
        return new Org(c, d, t, k, u, emps.ToArray());
    }

    /// <summary>A local user linked to an employee, with a role and the run right on the given menu pages; signed in.</summary>
    private static async Task<Browser> User(Org o, string name, int emp, int roles, params int[] menus)
    {
        // Stores the upper-case MD5 hex of "pw", the same plain text that SignIn sends below.
        // UserName gets the suffix so repeated names such as "chief" stay unique.
        int id = await Id("INSERT INTO tblSYS_User (UserName, Password, sFullName, EmployeeID, Roles) VALUES (@u, UPPER(MD5('pw')), @n, @e, @r)",
            ("@u", name + o.U), ("@n", name), ("@e", emp), ("@r", roles));
        // Each listed menu page gets run, edit, delete and add rights. When no menus are passed,
        // the user has no page rights at all.
        foreach (var m in menus)
            await Browser.Sql("INSERT INTO tblSYS_UserGroupRight (MenuID, UserID, FRun, FEdit, FDel, FAdd) VALUES (@m, @u, 1, 1, 1, 1)", ("@m", m), ("@u", id));
        return await Browser.SignIn(name + o.U, "pw", local: true);
    }

    /// <summary>A plan of today for the given employees, as the training staff would have made it.</summary>
    private static async Task<int> Plan(Org o, string desc, params int[] emps)
    {
        // From and to dates are both today, with 8 as the duration and all three evaluation flags
        // set. The learning and business-impact flags are what the record and evaluation tests
        // rely on.
        int p = await Id("INSERT INTO tblTR_TrainingPlan (Year, CompanyID, DeptID, CourseID, CourseDesc, FromDate, ToDate, Duration, LearningEval, BusImpEval, ReactionEval) " +
            "VALUES (YEAR(CURDATE()), @c, @d, @k, @s, CURDATE(), CURDATE(), 8, 1, 1, 1)", ("@c", o.Company), ("@d", o.Dept), ("@k", o.Course), ("@s", desc));
        // Attaches each trainee through tblTR_TrainingPlanEmp. With no employees, the plan has no
        // trainees.
        foreach (var e in emps) await Browser.Sql("INSERT INTO tblTR_TrainingPlanEmp (PlanID, EmployeeID) VALUES (@p, @e)", ("@p", p), ("@e", e));
        return p;
    }

    /// <summary>The finished result of a plan, the trainee's line manager picked.</summary>
    private static async Task<int> Result(int plan, int trainee, int lineManager)
    {
        // Copies the plan's description, dates and duration into a new result with INSERT ...
        // SELECT, giving it StatusID 4. The record page shows that status as "Finish", as the
        // record test asserts after saving status 4.
        int r = await Id("INSERT INTO tblTR_TrainingResult (PlanID, CourseDesc, FromDate, ToDate, Duration, StatusID) " +
            "SELECT PlanID, CourseDesc, FromDate, ToDate, Duration, 4 FROM tblTR_TrainingPlan WHERE PlanID = @p", ("@p", plan));
        // The plan itself is also moved to status 4. The cancel test then checks that a later save
        // changes this value.
        await Browser.Sql("UPDATE tblTR_TrainingPlan SET StatusID = 4 WHERE PlanID = @p", ("@p", plan));
        // LineManager on the trainee's result row is what the business-impact list and its
        // reminder use to show the result to that manager.
        await Browser.Sql("INSERT INTO tblTR_TrainingResultEmp (ResultID, EmployeeID, LineManager) VALUES (@r, @e, @m)", ("@r", r), ("@e", trainee), ("@m", lineManager));
        return r;
    }

    /// <summary>The HTML of the grid row showing marker.</summary>
    private static string Row(Browser b, string grid, string marker)
    {
        // Finds the grid by its rendered id ctl00_CPH_{grid}, then the first occurrence of marker
        // after it. For example, grid "dgUser" with the plan description finds that plan's line.
        int g = b.Html.IndexOf($"id=\"ctl00_CPH_{grid}\"");
        int i = g < 0 ? -1 : b.Html.IndexOf(marker, g);
        // Returns null when either the grid or the marker is missing. Tests use this to assert
        // that a row was deleted.
        if (i < 0) return null;
        // The row runs from the last "<tr" before the marker up to, but not including, the next
        // "</tr>". Its cells' controls can then be searched on their own.
        int s = b.Html.LastIndexOf("<tr", i);
        return b.Html[s..b.Html.IndexOf("</tr>", i)];
    }

    /// <summary>Posts the grid command of the link with this text in the row showing marker.</summary>
    private static Task<string> Click(Browser b, string grid, string marker, string link)
    {
        // Matches __doPostBack with the target quoted either literally or as &#39;, then the rest
        // of the tag, then the exact link text followed by "<". A null row becomes "", so the
        // assert below reports which link was missing.
        var m = Regex.Match(Row(b, grid, marker) ?? "", @"__doPostBack\((?:'|&#39;)([^'&]+)(?:'|&#39;)[^>]*>" + Regex.Escape(link) + "<");
        Assert.True(m.Success, $"no {link} in the row of {marker}");
        // Posting the captured target as __EVENTTARGET with an empty argument replays the link
        // click.
        return b.Post(("__EVENTTARGET", m.Groups[1].Value), ("__EVENTARGUMENT", ""));
    }

    /// <summary>
    /// Returns the full posted name of the first name attribute that ends with idEnd, such as a
    /// grid row's chkSelect. On no match it returns "". With an empty idEnd, as in the
    /// questionnaire test, it returns the first name in the given tag, which is a radio button's
    /// group name.
    /// </summary>
    private static string Name(string html, string idEnd) =>
        Regex.Match(html ?? "", $@"name=""([^""]*{Regex.Escape(idEnd)})""").Groups[1].Value;

    /// <summary>The value of the input or text area with this id or name (Mono indents a text area's text).</summary>
    private static string Input(Browser b, string key)
    {
        // Text areas are tried first. Singleline lets .*? span lines, and the lazy match stops at
        // the first closing tag.
        var area = Regex.Match(b.Html, $@"<textarea\b[^>]*(?:id|name)=""{Regex.Escape(key)}""[^>]*>(.*?)</textarea>", RegexOptions.Singleline);
        // Only leading whitespace is trimmed, so text the user typed with trailing spaces is still
        // compared as saved.
        if (area.Success) return WebUtility.HtmlDecode(area.Groups[1].Value).TrimStart('\r', '\n', '\t', ' ');
        // Falls back to the input tag. If there is neither element, the value match fails and ""
        // is returned.
        var tag = Regex.Match(b.Html, $@"<input\b[^>]*(?:id|name)=""{Regex.Escape(key)}""[^>]*>").Value;
        // The \s before value keeps attributes that merely end in "value" from matching.
        return WebUtility.HtmlDecode(Regex.Match(tag, @"\svalue=""([^""]*)""").Groups[1].Value);
    }

    /// <summary>
    /// Looks only at the first tag whose id or name equals key. It is true when "disabled" appears
    /// anywhere in that tag, including inside another attribute's value.
    /// </summary>
    private static bool Disabled(Browser b, string key) =>
        Regex.Match(b.Html, $@"<\w+\b[^>]*(?:id|name)=""{Regex.Escape(key)}""[^>]*>").Value.Contains("disabled");

    [Fact]
    public async Task PlanListFindsAPlanOpensItForEditAndRecordAndDeletesIt()
    {
        var o = await MakeOrg("Hoa");
        string desc = "Plan list " + o.U;
        int plan = await Plan(o, desc, o.Emps);
        // Signs in with Browser's default account, which the list, record and upload tests also
        // use.
        var b = await Browser.SignIn();
        await b.Get("ELNEBEX/PlanManagement.aspx");
        // Searches by the unique description, so the grid holds only this plan. The button name is
        // spelled as the page posts it.
        await b.Post(("ctl00$CPH$txtCourseDesc", desc), ("ctl00$CPH$btnSnearch", "Search"));
        // A freshly inserted plan has no StatusID set here, and the list shows it as Plan.
        Assert.Contains(">Plan<", Row(b, "dgUser", desc));

        await Click(b, "dgUser", desc, "Edit");
        Assert.EndsWith($"/ELNEBEX/CreatePlan.aspx?Mode=1&PlanID={plan}", b.Url.PathAndQuery);
        Assert.Equal(desc, Input(b, "ctl00_CPH_txtCourseDesc"));

        await b.Get("ELNEBEX/PlanManagement.aspx");
        // On returning to the list, the search box still holds the last description.
        Assert.Equal(desc, Input(b, "ctl00_CPH_txtCourseDesc"));
        await Click(b, "dgUser", desc, "Record");
        // The empty ResultID is rendered as &nbsp; in the link. The URL is decoded and that entity
        // removed before comparing, which leaves ResultID= with no value.
        Assert.EndsWith($"/ELNEBEX/TrainingRecord.aspx?PlanID={plan}&ResultID=&Back=PlanManagement.aspx", WebUtility.UrlDecode(b.Url.PathAndQuery).Replace("&nbsp;", ""));
        Assert.Equal("Plan", Input(b, "ctl00_CPH_txtStatus"));

        await b.Get("ELNEBEX/PlanManagement.aspx");
        // Posting "on" under the row checkbox's full name selects it, and the same post presses
        // Delete.
        await b.Post((Name(Row(b, "dgUser", desc), "chkSelect"), "on"), ("ctl00$CPH$btDelete", "Delete"));
        Assert.Equal("Deleted successfully.", b.Text("ctl00_CPH_lblMessage"));
        Assert.Null(Row(b, "dgUser", desc));
    }

    [Fact]
    public async Task CreatePlanWithPickedEmployeesAndBudgetSavesAndLoadsItBack()
    {
        var o = await MakeOrg("Mai", "Tuan");
        var picker = await Browser.SignIn();
        // Opens the employee picker for this company and department. The code prefix T + U matches
        // both employees and no one else's.
        await picker.Get($"ELNEBEX/PopupEmpByDept.aspx?CompanyID={o.Company}&DeptID={o.Dept}");
        await picker.Post(("ctl00$CPH$txtEmployeeCode", "T" + o.U), ("ctl00$CPH$btnSearch", "Search"));
        // Both rows are ticked in one post, together with the Select button.
        await picker.Post((Name(Row(picker, "dgUser", $"T{o.U}0"), "chkSelect"), "on"), (Name(Row(picker, "dgUser", $"T{o.U}1"), "chkSelect"), "on"),
            ("ctl00$CPH$cmdSelect", "Select"));
        // Select writes a ReturnDataToOpener call with five quoted lists. Group 1 holds ids, each
        // followed by '@', for example "101@102@". The other groups are passed on unread into the
        // matching create-plan fields.
        var pick = Regex.Match(picker.Html, @"ReturnDataToOpener\('([^']*)','([^']*)','([^']*)','([^']*)','([^']*)'\)");
        Assert.Equal($"{o.Emps[0]}@{o.Emps[1]}@", pick.Groups[1].Value);

        int provider = await Id("INSERT INTO tblLS_Provider (ProviderCode, ProviderName) VALUES (@c, @n)", ("@c", "P" + o.U), ("@n", "Provider " + o.U));
        // The trainer belongs to the new provider, so it can be picked after that provider is
        // chosen.
        int trainer = await Id("INSERT INTO tblLS_Trainer (TrainerCode, TrainerName, ProviderID, FromSource) VALUES (@c, @n, @p, 1)",
            ("@c", "R" + o.U), ("@n", "Trainer " + o.U), ("@p", provider));

        var b = await Browser.SignIn();
        await b.Get("ELNEBEX/CreatePlan.aspx");
        // Each post replays one drop-down's auto-postback. Course is posted only after the
        // course-type postback, and trainer only after the provider postback, so each value is
        // chosen from a list the page has already reloaded.
        await b.Post(("ctl00$CPH$ccdCompany", $"{o.Company}"), ("ctl00$CPH$cboCompanyID", $"{o.Company}"), ("__EVENTTARGET", "ctl00$CPH$cboCompanyID"));
        await b.Post(("ctl00$CPH$cboDeptID", $"{o.Dept}"), ("__EVENTTARGET", "ctl00$CPH$cboDeptID"));
        await b.Post(("ctl00$CPH$cboMethod", "External"), ("__EVENTTARGET", "ctl00$CPH$cboMethod"));
        await b.Post(("ctl00$CPH$cboProviderID", $"{provider}"), ("__EVENTTARGET", "ctl00$CPH$cboProviderID"));
        await b.Post(("ctl00$CPH$cboCourseType", $"{o.CourseType}"), ("__EVENTTARGET", "ctl00$CPH$cboCourseType"));
        // Hands the picker's lists to the page as the opener would. btnAddEmpBack adds them, and
        // txtTotal then counts 2.
        await b.Post(("ctl00$CPH$txtEmpListID", pick.Groups[1].Value), ("ctl00$CPH$txtEmpListCode", pick.Groups[2].Value),
            ("ctl00$CPH$txtEmpListName", pick.Groups[3].Value), ("ctl00$CPH$txtEmpListJobTitle", pick.Groups[4].Value),
            ("ctl00$CPH$txtEmpListDept", pick.Groups[5].Value), ("ctl00$CPH$btnAddEmpBack", "x"));
        Assert.Equal("2", Input(b, "ctl00_CPH_txtTotal"));
        // The cost is typed with thousands separators and reads back as "1500000". The budget box
        // name comes from the row of this company's course-fee code.
        await b.Post(("ctl00$CPH$cboCourseID", $"{o.Course}"), ("ctl00$CPH$txtCourseDesc", "New plan " + o.U), ("ctl00$CPH$txtFromDate", Today),
            ("ctl00$CPH$txtToDate", Today), ("ctl00$CPH$txtDuration", "16"), ("ctl00$CPH$chkLearningEval", "on"), ("ctl00$CPH$cboTrainerID", $"{trainer}"),
            (Name(Row(b, "dgrBudget", "A" + o.U), "txtCost"), "1,500,000"), ("ctl00$CPH$btnSave", "Save"));

        // A successful save redirects with Save=1 and Mode=1 to the new PlanID.
        Assert.Matches(@"/ELNEBEX/CreatePlan\.aspx\?Save=1&Mode=1&PlanID=\d+$", b.Url.PathAndQuery);
        Assert.Equal("Saved successfully.", b.Text("ctl00_CPH_lblMessage"));
        Assert.Equal("New plan " + o.U, Input(b, "ctl00_CPH_txtCourseDesc"));
        Assert.Equal("16", Input(b, "ctl00_CPH_txtDuration"));
        // The exact option markup checks that the provider and trainer were stored and are
        // reselected on load.
        Assert.Contains($"<option selected=\"selected\" value=\"{provider}\">Provider {o.U}</option>", b.Html);
        Assert.Contains($"<option selected=\"selected\" value=\"{trainer}\">Trainer {o.U}</option>", b.Html);
        Assert.Contains("checked", Regex.Match(b.Html, @"<input[^>]*id=""ctl00_CPH_chkLearningEval""[^>]*>").Value);
        Assert.Equal("1500000", Input(b, Name(Row(b, "dgrBudget", "A" + o.U), "txtCost")));
        Assert.NotNull(Row(b, "dgrEmp", "Mai " + o.U));
        Assert.NotNull(Row(b, "dgrEmp", "Tuan " + o.U));
    }

    [Fact]
    public async Task ASecondPlanOfTheSameCourseAndDatesIsRefused()
    {
        var o = await MakeOrg("Kim");
        // A plan of the same course dated today already exists.
        await Plan(o, "First " + o.U, o.Emps);
        var b = await Browser.SignIn();
        await b.Get("ELNEBEX/CreatePlan.aspx");
        await b.Post(("ctl00$CPH$ccdCompany", $"{o.Company}"), ("ctl00$CPH$cboCompanyID", $"{o.Company}"), ("__EVENTTARGET", "ctl00$CPH$cboCompanyID"));
        await b.Post(("ctl00$CPH$cboCourseType", $"{o.CourseType}"), ("__EVENTTARGET", "ctl00$CPH$cboCourseType"));
        await b.Post(("ctl00$CPH$cboCourseID", $"{o.Course}"), ("ctl00$CPH$txtFromDate", Today), ("ctl00$CPH$txtToDate", Today),
            ("ctl00$CPH$txtDuration", "8"), ("ctl00$CPH$btnSave", "Save"));
        // A refused save stays on CreatePlan with no query string, shows the duplicate message,
        // and adds no second row.
        Assert.EndsWith("/ELNEBEX/CreatePlan.aspx", b.Url.AbsolutePath);
        Assert.Contains($"This Course [Course {o.U}] on date [{Today}-{Today}] is already had;", b.Text("ctl00_CPH_lblMessage"));
        Assert.Equal(1L, await Browser.Sql("SELECT COUNT(*) FROM tblTR_TrainingPlan WHERE CourseID = @k", ("@k", o.Course)));
    }

    [Fact]
    public async Task TrainingRecordSavesStatusThenTheFinishedResultAndIsReadOnlyFromTheEmployeePage()
    {
        var o = await MakeOrg("Lan", "Boss");
        int plan = await Plan(o, "Record " + o.U, o.Emps[0]);
        var b = await Browser.SignIn();
        // An empty ResultID opens the record of a plan that has no result yet.
        string url = $"ELNEBEX/TrainingRecord.aspx?PlanID={plan}&ResultID=&Back=PlanManagement.aspx";
        await b.Get(url);
        // Status 2 with reason 1 reloads as "Changed" and "New date".
        await b.Post(("ctl00$CPH$ccdStatus", "2"), ("ctl00$CPH$ccdReason", "1"), ("ctl00$CPH$btnSave", "Save"));
        Assert.Equal("Saved successfully.", b.Text("ctl00_CPH_lblMessage"));
        await b.Get(url);
        Assert.Equal("Changed", Input(b, "ctl00_CPH_txtStatus"));
        Assert.Equal("New date", Input(b, "ctl00_CPH_txtReason"));

        // The trainee row is kept from before the failed save so its control names can be reused
        // in the final post.
        string row = Row(b, "dgrEmp", "Lan " + o.U);
        // Each trainee row opens the report-to picker to choose a line manager.
        Assert.Contains("ShowDialog(&#39;../MHR/PopupEmpReportTo.aspx?NameClientID=", row);
        // The plan has BusImpEval set. Saving status 4 with no manager fails, and the message
        // names the missing manager.
        await b.Post(("ctl00$CPH$ccdStatus", "4"), ("ctl00$CPH$btnSave", "Save"));
        Assert.Contains("Bus. Imp. Manager;", b.Text("ctl00_CPH_lblMessage"));
        // txtManagerID takes the manager's employee id, and the reloaded row shows that employee's
        // full name.
        await b.Post(("ctl00$CPH$ccdStatus", "4"), ("ctl00$CPH$ccdReason", "5"), ("ctl00$CPH$txtCertification", "Cert " + o.U),
            (Name(row, "txtManagerID"), $"{o.Emps[1]}"), (Name(row, "txtNotes"), "Did well"), ("ctl00$CPH$btnSave", "Save"));
        // The redirect carries the new ResultID, captured for the read-only visit below.
        var m = Regex.Match(b.Url.PathAndQuery, $@"TrainingRecord\.aspx\?Save=1&PlanID={plan}&ResultID=(\d+)&Back=PlanManagement\.aspx$");
        Assert.True(m.Success, b.Url.PathAndQuery);
        Assert.Equal("Saved successfully.", b.Text("ctl00_CPH_lblMessage"));
        Assert.Equal("Cert " + o.U, Input(b, "ctl00_CPH_txtCertification"));
        row = Row(b, "dgrEmp", "Lan " + o.U);
        Assert.Contains("value=\"Did well\"", row);
        Assert.Contains($"value=\"Boss {o.U}\"", row);
        Assert.False(Disabled(b, "ctl00_CPH_btnSave"));

        // Reached with Back=EmployeeTrainingInfomation (spelled as the page spells it) and EmpID,
        // the same result shows Finish and its save button is disabled.
        await b.Get($"ELNEBEX/TrainingRecord.aspx?PlanID={plan}&ResultID={m.Groups[1].Value}&Back=EmployeeTrainingInfomation.aspx&EmpID={o.Emps[0]}");
        Assert.Equal("Finish", Input(b, "ctl00_CPH_txtStatus"));
        Assert.True(Disabled(b, "ctl00_CPH_btnSave"));
    }

    [Fact]
    public async Task ARecordReachedBackFromAnEvaluationCancelsItsPlan()
    {
        var o = await MakeOrg("Kim", "Sep");
        int plan = await Plan(o, "Cancel " + o.U, o.Emps[0]);
        // After this call the plan has status 4 and a finished result.
        int result = await Result(plan, o.Emps[0], o.Emps[1]);
        var b = await Browser.SignIn();
        await b.Get($"ELNEBEX/BusinessImpactEvaluation.aspx?ResultID={result}&Back=TrainingRecord.aspx");
        // The evaluation's Back button returns to TrainingRecord with only ResultID and no PlanID.
        // The save below must still find the plan.
        await b.Post(("ctl00$CPH$btnBack", "Back"));
        Assert.EndsWith($"/ELNEBEX/TrainingRecord.aspx?ResultID={result}", b.Url.PathAndQuery);
        await b.Post(("ctl00$CPH$ccdStatus", "3"), ("ctl00$CPH$ccdReason", "1"), ("ctl00$CPH$btnSave", "Save"));
        Assert.Equal("Saved successfully.", b.Text("ctl00_CPH_lblMessage"));
        // Saving status 3 on that record writes 3 to the plan row as well.
        Assert.Equal(3, Convert.ToInt32(await Browser.Sql("SELECT StatusID FROM tblTR_TrainingPlan WHERE PlanID = @p", ("@p", plan))));
    }

    [Fact]
    public async Task ReactionFilesUploadPerResultAndPerTrainee()
    {
        var o = await MakeOrg("Nga", "Head");
        int plan = await Plan(o, "Reaction " + o.U, o.Emps[0]);
        int result = await Result(plan, o.Emps[0], o.Emps[1]);
        var b = await Browser.SignIn();
        string file = $"reaction-{o.U}.txt";
        await b.Get($"ELNEBEX/FileUploadPopup.aspx?ResultID={result}");
        // The bytes are posted as a file under the upload control's name, together with the Upload
        // button.
        await b.PostWithFile("ctl00$CPH$FileAttachUpload", file, "good course"u8.ToArray(), ("ctl00$CPH$btnUpload", "Upload"));
        Assert.Equal("Upload Reaction evaluation success!", b.Text("ctl00_CPH_lblMessage"));
        await b.Post(("ctl00$CPH$btnClose", "Close"));
        // Close renders returnToOpener with the stored file name.
        Assert.Contains($"returnToOpener('{file}')", b.Html);
        // The file is served back under Upload/ by the same name with the same content, and the
        // record page links it as the result's reaction file.
        Assert.Equal("good course", await b.Get("Upload/" + file));
        await b.Get($"ELNEBEX/TrainingRecord.aspx?PlanID={plan}&ResultID={result}&Back=PlanManagement.aspx");
        Assert.Equal(file, b.Text("ctl00_CPH_hlReactionEval"));

        string own = $"reaction-{o.U}-nga.txt";
        await b.OpenDialog($"ReactionEvalPopup.aspx?ResultID={result}&EmpID={o.Emps[0]}"); // from the trainee's row
        Assert.Equal("Nga " + o.U, Input(b, "ctl00_CPH_txtFullName"));
        await b.PostWithFile("ctl00$CPH$FileAttachUpload", own, "useful"u8.ToArray(), ("ctl00$CPH$btnUpload", "Upload"));
        Assert.Equal("Upload Reaction evaluation success!", b.Text("ctl00_CPH_lblMessage"));
        // Reloading the trainee popup shows the trainee's own file, kept apart from the
        // result-wide file above.
        await b.Get($"ELNEBEX/ReactionEvalPopup.aspx?ResultID={result}&EmpID={o.Emps[0]}");
        Assert.Equal(own, b.Text("ctl00_CPH_hlReaction"));
    }

    [Fact]
    public async Task TraineeFillsTheLearningEvaluationAndOthersOnlyReadIt()
    {
        var o = await MakeOrg("Thu", "Chief");
        int result = await Result(await Plan(o, "Learning " + o.U, o.Emps[0]), o.Emps[0], o.Emps[1]);
        // The trainee's user is linked to Emps[0] and gets right on menu 108.
        var trainee = await User(o, "thu", o.Emps[0], 1, 108);
        await trainee.Get("ELNEBEX/LearnEvalManagement.aspx");
        // The list marks the result as not yet evaluated (No) and as evaluated (Yes) after the
        // save.
        Assert.Contains(">No<", Row(trainee, "dtgList", "Learning " + o.U));
        await Click(trainee, "dtgList", "Learning " + o.U, "Evaluate");
        Assert.Contains($"/ELNEBEX/LearnEval.aspx?EmpID={o.Emps[0]}&ResultID={result}", trainee.Url.PathAndQuery);
        Assert.False(Disabled(trainee, "ctl00_CPH_txt1"));
        // Only the first and third boxes are filled. The second is left empty on purpose, and both
        // filled values are read back.
        await trainee.Post(("ctl00$CPH$txt1", "Planning with the team (team@hrm.local) " + o.U), ("ctl00$CPH$txt3", "Weekly plans"), ("ctl00$CPH$btnSave", "Save"));
        Assert.Equal("Saved successfully.", trainee.Text("ctl00_CPH_lblMessage"));

        await trainee.Get("ELNEBEX/LearnEvalManagement.aspx");
        Assert.Contains(">Yes<", Row(trainee, "dtgList", "Learning " + o.U));
        await Click(trainee, "dtgList", "Learning " + o.U, "Evaluate");
        Assert.Equal("Planning with the team (team@hrm.local) " + o.U, Input(trainee, "ctl00_CPH_txt1"));
        Assert.Equal("Weekly plans", Input(trainee, "ctl00_CPH_txt3"));

        var other = await User(o, "chief", o.Emps[1], 2);
        // A user linked to the line manager, with no menu rights, opens the trainee's own
        // evaluation URL. The answers show, but the fields and save are disabled.
        await other.Get(trainee.Url.PathAndQuery.TrimStart('/'));
        Assert.Equal("Planning with the team (team@hrm.local) " + o.U, Input(other, "ctl00_CPH_txt1"));
        Assert.True(Disabled(other, "ctl00_CPH_btnSave"));
        Assert.True(Disabled(other, "ctl00_CPH_txt1"));
    }

    [Fact]
    public async Task LineManagerFillsTheBusinessImpactEvaluationAndOthersCannot()
    {
        var o = await MakeOrg("Vy", "Lead");
        // Result names Emps[1] as line manager, which is why the manager's business-impact list
        // shows this result.
        await Result(await Plan(o, "Impact " + o.U, o.Emps[0]), o.Emps[0], o.Emps[1]);
        var manager = await User(o, "lead", o.Emps[1], 2);
        await manager.Get("ELNEBEX/BusImpEvalManagement.aspx");
        await Click(manager, "dtgList", "Impact " + o.U, "Evaluate");
        Assert.Contains("/ELNEBEX/BusinessImpactEvaluation.aspx?ResultID=", manager.Url.PathAndQuery);
        Assert.False(Disabled(manager, "ctl00_CPH_btnSave"));
        string row = Row(manager, "dgrList", "Vy " + o.U);
        // Each trainee row has its own controls: a checkbox, a drop-down posted as 4, and two text
        // boxes. Their full names come from the row.
        await manager.Post((Name(row, "chkValue1"), "on"), (Name(row, "cboValue2"), "4"), (Name(row, "txtValue3"), "Fewer defects"),
            (Name(row, "txtValue4"), "Keep going"), ("ctl00$CPH$btnSave", "Save"));
        Assert.Equal("Saved successfully.", manager.Text("ctl00_CPH_lblMessage"));

        await manager.Get("ELNEBEX/BusImpEvalManagement.aspx");
        Assert.Contains(">Yes<", Row(manager, "dtgList", "Impact " + o.U));
        await Click(manager, "dtgList", "Impact " + o.U, "Evaluate");
        row = Row(manager, "dgrList", "Vy " + o.U);
        // All three saved answers are read back from the reloaded row.
        Assert.Contains("checked", Regex.Match(row, @"<input[^>]*chkValue1[^>]*>").Value);
        Assert.Contains("<option selected=\"selected\" value=\"4\">", row);
        Assert.Equal("Fewer defects", Input(manager, Name(row, "txtValue3")));

        var trainee = await User(o, "vy", o.Emps[0], 1);
        // The trainee opening the manager's evaluation URL gets a disabled save.
        await trainee.Get(manager.Url.PathAndQuery.TrimStart('/'));
        Assert.True(Disabled(trainee, "ctl00_CPH_btnSave"));
    }

    [Fact]
    public async Task ReminderMailsGoToTheTraineeAndToThePickedLineManager()
    {
        // The third employee, "Trainer", is linked to the sending user, so the sender's address is
        // trainer + U at localhost.
        var o = await MakeOrg("Linh", "Manh", "Trainer");
        int result = await Result(await Plan(o, "Remind " + o.U, o.Emps[0]), o.Emps[0], o.Emps[1]);
        // Makes Emps[1] the trainee's report-to manager.
        await Browser.Sql("INSERT INTO tblHR_EmpReportTo (EmployeeID, ReportToID) VALUES (@e, @m)", ("@e", o.Emps[0]), ("@m", o.Emps[1]));
        var b = await User(o, "trainer", o.Emps[2], 3, 108);
        // Gives the trainer user data permission over the trainee, looking up its UserID by the
        // suffixed user name.
        await Browser.Sql("INSERT INTO tblSYS_UserDataPermission (UserID, EmployeeID, ByBranch) SELECT UserID, @e, 0 FROM tblSYS_User WHERE UserName = @u",
            ("@e", o.Emps[0]), ("@u", "trainer" + o.U));
        await b.Get("ELNEBEX/LearnEvalManagement.aspx");
        // Type=1 is the learning reminder, and its address box defaults to the trainee's email.
        await b.OpenDialog($"EvaluationRemindPopup.aspx?Type=1&ResultID={result}&EmpID={o.Emps[0]}");
        Assert.Equal($"linh{o.U}@localhost", Input(b, "ctl00_CPH_txtEmail"));
        await b.Post(("ctl00$CPH$btnSendMail", "Send mail"));
        Assert.Equal("Mail has been sent success!", b.Text("ctl00_CPH_lblMessage"));
        // Single demands exactly one captured mail to this suffixed address, so a duplicate send
        // fails the test. From is the sending user's employee address.
        var mail = Browser.Mails().Single(x => x.Contains($"To: linh{o.U}@localhost"));
        Assert.Contains("LEARNING EVALUATION REMIND", mail);
        Assert.Contains($"From: trainer{o.U}@localhost", mail);

        var manager = await User(o, "manh", o.Emps[1], 2, 100); // the business-impact list shows the manager's trainees
        await manager.Get("ELNEBEX/BusImpEvalManagement.aspx");
        await manager.OpenDialog($"EvaluationRemindPopup.aspx?Type=2&ResultID={result}&EmpID={o.Emps[0]}");
        // Type=2 is the business-impact reminder. The manager chooses his own address from
        // cboRemindTo.
        await manager.Post(("ctl00$CPH$cboRemindTo", $"manh{o.U}@localhost"), ("ctl00$CPH$btnSendMail", "Send mail"));
        Assert.Equal("Mail has been sent success!", manager.Text("ctl00_CPH_lblMessage"));
        Assert.Contains("BUSINESS IMPACT EVALUATION REMIND", Browser.Mails().Single(x => x.Contains($"To: manh{o.U}@localhost")));
    }

    [Fact]
    public async Task TrainingStaffCreateEditAndDeleteAnOteRound()
    {
        var o = await MakeOrg("Quang", "Staff");
        // Makes Emps[0] the report-to manager of the staff user's employee. The round then gets
        // Emps[0] added as its line manager.
        await Browser.Sql("INSERT INTO tblHR_EmpReportTo (EmployeeID, ReportToID) VALUES (@e, @m)", ("@e", o.Emps[1]), ("@m", o.Emps[0]));
        var b = await User(o, "staff", o.Emps[1], 3, 111);
        await b.Get("ELNEBEX/PopupAddOverTrainEff.aspx");
        await b.Post(("ctl00$CPH$cboLineManager", $"{o.Emps[0]}"), ("ctl00$CPH$btnAddLM", "Add"));
        Assert.Contains($"Quang {o.U}", b.Text("ctl00_CPH_lstLineManager"));
        // The line manager is added first, and No plus a description are saved with the round.
        await b.Post(("ctl00$CPH$txtNo", "1"), ("ctl00$CPH$txtDescription", "OTE " + o.U), ("ctl00$CPH$btnSave", "Save"));
        Assert.Equal("Saved successfully.", b.Text("ctl00_CPH_lblMessage"));

        await b.Get("ELNEBEX/OverTrainEffManagement.aspx");
        await b.Post(("ctl00$CPH$txtDescription", "OTE " + o.U), ("ctl00$CPH$btnSearch", "Search"));
        string row = Row(b, "dtgList", "OTE " + o.U);
        Assert.Contains($"Quang {o.U}", row);
        // The round id is read from the row's edit link and used to reopen the round and then to
        // check the delete in the database.
        string id = Regex.Match(row, @"PopupAddOverTrainEff\.aspx\?OverTrainEff_ID=(\d+)").Groups[1].Value;

        await b.Get($"ELNEBEX/PopupAddOverTrainEff.aspx?OverTrainEff_ID={id}");
        Assert.Equal("OTE " + o.U, Input(b, "ctl00_CPH_txtDescription"));
        await b.Post(("ctl00$CPH$txtDescription", "OTE changed " + o.U), ("ctl00$CPH$btnSave", "Save"));
        Assert.Equal("Saved successfully.", b.Text("ctl00_CPH_lblMessage"));

        await b.Get("ELNEBEX/OverTrainEffManagement.aspx");
        await b.Post(("ctl00$CPH$txtDescription", "OTE changed " + o.U), ("ctl00$CPH$btnSearch", "Search"));
        row = Row(b, "dtgList", "OTE changed " + o.U);
        Assert.Contains($"Quang {o.U}", row);
        await b.Post((Name(row, "chkSelect"), "on"), ("ctl00$CPH$btnDelete", "Delete"));
        Assert.Null(Row(b, "dtgList", "OTE changed " + o.U));
        // Delete removes the round's row from tblTR_OverTrainEff, not just from the grid.
        Assert.Equal(0L, await Browser.Sql("SELECT COUNT(*) FROM tblTR_OverTrainEff WHERE OverTrainEff_ID = @i", ("@i", id)));
    }

    [Fact]
    public async Task LineManagerAnswersTheOteQuestionnaireWhichShowsAgainAndReadOnly()
    {
        var o = await MakeOrg("Son", "Team");
        await Browser.Sql("INSERT INTO tblHR_EmpReportTo (EmployeeID, ReportToID) VALUES (@e, @m)", ("@e", o.Emps[1]), ("@m", o.Emps[0]));
        // Round number 2 of this year, with Emps[0] listed as its line manager.
        int round = await Id("INSERT INTO tblTR_OverTrainEff (Year, No, Date, Description) VALUES (YEAR(CURDATE()), 2, CURDATE(), @d)", ("@d", "Questions " + o.U));
        await Browser.Sql("INSERT INTO tblTR_OverTrainEffLM (OverTrainEff_ID, EmployeeID) VALUES (@r, @e)", ("@r", round), ("@e", o.Emps[0]));
        var b = await User(o, "son", o.Emps[0], 1, 111);
        await b.Get("ELNEBEX/OverTrainEffManagement.aspx");
        // The link text is the manager's full name, and it opens the questionnaire in Mode=1 for
        // that manager.
        await Click(b, "dtgList", "Questions " + o.U, $"Son {o.U}");
        Assert.EndsWith($"/ELNEBEX/OverTrainEff.aspx?Mode=1&OverTrainEff_ID={round}&EmpID={o.Emps[0]}", b.Url.PathAndQuery);
        Assert.Equal("Questions " + o.U, b.Text("ctl00_CPH_lblDescription"));
        // Name with an empty idEnd returns the group name of the radio button with that id. The
        // posted value is the id's tail, such as optB_1, which the reload shows checked.
        await b.Post((Name(Regex.Match(b.Html, @"<input[^>]*id=""ctl00_CPH_optB_1""[^>]*>").Value, ""), "optB_1"),
            (Name(Regex.Match(b.Html, @"<input[^>]*id=""ctl00_CPH_optC_2""[^>]*>").Value, ""), "optC_2"),
            ("ctl00$CPH$txtB_1", "Plan needs with HR"), ("ctl00$CPH$btnSave", "Save"));
        Assert.Equal("Saved successfully.", b.Text("ctl00_CPH_lblMessage"));

        await b.Get(b.Url.PathAndQuery.TrimStart('/'));
        Assert.Matches(@"<input[^>]*id=""ctl00_CPH_optB_1""[^>]*checked", b.Html);
        Assert.Matches(@"<input[^>]*id=""ctl00_CPH_optC_2""[^>]*checked", b.Html);
        Assert.Equal("Plan needs with HR", Input(b, "ctl00_CPH_txtB_1"));
        // The score shown after these two picks is expected to read 8.
        Assert.Equal("8", b.Text("ctl00_CPH_txtTotalScore"));
        Assert.False(Disabled(b, "ctl00_CPH_btnSave"));

        // Mode=2 shows the same answers with save and the text boxes disabled.
        await b.Get($"ELNEBEX/OverTrainEff.aspx?Mode=2&OverTrainEff_ID={round}&EmpID={o.Emps[0]}");
        Assert.Matches(@"<input[^>]*id=""ctl00_CPH_optB_1""[^>]*checked", b.Html);
        Assert.True(Disabled(b, "ctl00_CPH_btnSave"));
        Assert.True(Disabled(b, "ctl00_CPH_txtB_1"));
    }
}
