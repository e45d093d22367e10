/*
 * End-to-end tests of the ELNEBEX training pages. Each test seeds rows with Browser.Sql, signs in
 * through Browser and drives the pages by posting the form fields a user would send. It then
 * checks the returned HTML, database rows, saved files and captured mails. The helpers build
 * employees, users with every right on the module's menus, reporting lines, absences and requests
 * with a preset next reviewer. Row turns a grid row's visible text into the control-name prefix
 * that later posts need, so a grid must be loaded by a Get or Post before Row reads browser.Html.
 */
using System.Text.RegularExpressions;

namespace HRMCore.Tests;

/// <summary>
/// Training requests and their review chain, provider evaluations, the document library and the training
/// history (ELNEBEX). Users are local accounts linked to employees, with a role (1 staff, 2 line manager,
/// 3 training, 4 administrator) and the rights of the training pages; reporting lines and absences are
/// rows of the tables the reporting-line pages keep.
/// </summary>
public class TrainingRequestTests
{
    /// <summary>
    /// The prefix gets the first 8 hex digits of a new GUID in "N" form (32 digits, no hyphens), so
    /// "RQ" becomes something like "RQ3f9a1c0b". Text assertions then match only this test's rows,
    /// even against data left by other tests or runs.
    /// </summary>
    private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    /// <summary>An employee of a company and department of its own; returns its EmployeeID.</summary>
    private static async Task<int> AddEmployee(string code, string name, string email = null)
    {
        // Every employee gets a company and department of its own, so no two tests share them. The
        // insert and LAST_INSERT_ID run in one batch, which returns the new key.
        var company = await Browser.Sql("INSERT INTO tblLS_Company (CompanyName) VALUES (@n); SELECT LAST_INSERT_ID();", ("@n", "Co " + code));
        var dept = await Browser.Sql("INSERT INTO tblLS_Dept (DeptName, CompanyID) VALUES (@n, @c); SELECT LAST_INSERT_ID();", ("@n", "Dept " + code), ("@c", company));
        // The scalar comes back boxed, so it is converted to int. A missing email is sent as
        // DBNull, and the cast to object lets both operands of ?? share a type.
        return Convert.ToInt32(await Browser.Sql("INSERT INTO tblHR_Employee (EmployeeCode, FullName, CompanyID, DeptID, Email) VALUES (@c, @n, @co, @d, @e); SELECT LAST_INSERT_ID();",
            ("@c", code), ("@n", name), ("@co", company), ("@d", dept), ("@e", email ?? (object)DBNull.Value)));
    }

    /// <summary>A local user (password "pw") for the employee, with the role and every right on the training pages.</summary>
    private static async Task<Browser> User(int employeeId, int role)
    {
        string name = Unique("tru");
        // The password column holds the upper-case MD5 hex of "pw", while SignIn below is given
        // the plain "pw".
        var id = await Browser.Sql("INSERT INTO tblSYS_User (UserName, Password, sFullName, EmployeeID, Roles) VALUES (@u, UPPER(MD5('pw')), @u, @e, @r); SELECT LAST_INSERT_ID();",
            ("@u", name), ("@e", employeeId), ("@r", role));
        // Copies one right row per menu of module LNEBEX with run, edit, delete and add all set.
        // What the user then sees is shaped by the role alone.
        await Browser.Sql("INSERT INTO tblSYS_UserGroupRight (MenuID, UserID, FRun, FEdit, FDel, FAdd) SELECT MenuID, @id, 1, 1, 1, 1 FROM tblSYS_Menu WHERE ModuleID = 'LNEBEX'", ("@id", id));
        return await Browser.SignIn(name, "pw", local: true);
    }

    /// <summary>
    /// Every reporting line written here has RoleID 1.
    /// </summary>
    private static Task ReportsTo(int employee, int reviewer) =>
        Browser.Sql("INSERT INTO tblHR_EmpReportTo (EmployeeID, ReportToID, RoleID) VALUES (@e, @r, 1)", ("@e", employee), ("@r", reviewer));

    /// <summary>An absence covering today, handed to the delegate (none: nobody stands in).</summary>
    private static Task Absent(int employee, int? delegateId) =>
        Browser.Sql("INSERT INTO tblHR_EmpDelegateTo (EmployeeID, EmpDelegateID, FromDate, ToDate) VALUES (@e, @d, NOW() - INTERVAL 1 DAY, NOW() + INTERVAL 1 DAY)",
            ("@e", employee), ("@d", delegateId ?? (object)DBNull.Value));

    /// <summary>A request of the employee for an "other" course, as saved by the request page, with its next reviewer.</summary>
    private static async Task<int> AddRequest(int employee, string course, int nextReviewer)
    {
        // CourseType 0 with an OtherCourse name is the "other course" form of a request, dated in
        // the current year.
        var id = Convert.ToInt32(await Browser.Sql("INSERT INTO tblTR_TrainingRequest (EmployeeID, CourseType, OtherCourse, [Year], Reason, CreateDate) VALUES (@e, 0, @c, YEAR(NOW()), 'needed', NOW()); SELECT LAST_INSERT_ID();",
            ("@e", employee), ("@c", course)));
        // The next reviewer is written directly, so the page's routing plays no part for requests
        // made here.
        await Browser.Sql("INSERT INTO tblTR_TrainingRequestNextReview (RequestID, NextReviewID) VALUES (@r, @n)", ("@r", id), ("@n", nextReviewer));
        return id;
    }

    /// <summary>The name prefix (…$dtgList$ctlNN$) of the grid row that shows the text.</summary>
    private static string Row(Browser browser, string grid, string text)
    {
        // Singleline lets a row span lines, and the lazy match stops each row at its first </tr>.
        // The first row that contains the text and has a control of the grid wins.
        foreach (Match tr in Regex.Matches(browser.Html, @"<tr\b.*?</tr>", RegexOptions.Singleline))
            if (tr.Value.Contains(text))
            {
                // For name="ctl00$CPH$dtgList$ctl03$chkSelect" the prefix is
                // "ctl00$CPH$dtgList$ctl03$". A row without such a control is skipped.
                var m = Regex.Match(tr.Value, $@"name=""([^""]*\${grid}\$ctl\d+\$)");
                if (m.Success) return m.Groups[1].Value;
            }
        // Null means no row shows the text, and the tests assert on that to prove a row left a
        // grid.
        return null;
    }

    private static string SiteFile(string relative)
    {
        // Climbs from the test output folder until one contains a file named "run", and then
        // points into the site's source tree. The loop relies on such a folder existing above the
        // output directory.
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "run"))) dir = dir.Parent;
        return Path.Combine(dir.FullName, "HRMCore", "src", "HRMCore", relative);
    }

    [Fact]
    public async Task ProvidersAreScoredSideBySideListedByMarkViewedAndTheirEvaluationDeleted()
    {
        string code = Unique("PV"), a = "Prov A " + code, b = "Prov B " + code;
        var idA = await Browser.Sql("INSERT INTO tblLS_Provider (ProviderCode, ProviderName) VALUES (@c, @n); SELECT LAST_INSERT_ID();", ("@c", code + "A"), ("@n", a));
        var idB = await Browser.Sql("INSERT INTO tblLS_Provider (ProviderCode, ProviderName) VALUES (@c, @n); SELECT LAST_INSERT_ID();", ("@c", code + "B"), ("@n", b));
        var browser = await Browser.SignIn();
        await browser.Get("ELNEBEX/ProviderEvaluationManagement.aspx");
        await browser.Post(("ctl00$CPH$btnAddNew", "Add new"));
        Assert.EndsWith("/ELNEBEX/ProviderEvaluation.aspx", browser.Url.AbsolutePath);

        // The provider picker takes "id:::name". Each Add puts one more provider column on the
        // form.
        await browser.Post(("ctl00$CPH$ccdProvider", $"{idA}:::{a}"), ("ctl00$CPH$btnAdd", "Add"));
        await browser.Post(("ctl00$CPH$ccdProvider", $"{idB}:::{b}"), ("ctl00$CPH$btnAdd", "Add"));
        Assert.Contains(a + "<br>(Score/Observation)", browser.Html);
        Assert.Contains(b + "<br>(Score/Observation)", browser.Html);
        // Criterion 1 weighs 3 and criterion 2 weighs 2: A scores 5 and 4, B scores 2 on the first only.
        string row1 = Row(browser, "dgrList", "Quality of trainers"), row2 = Row(browser, "dgrList", "Course content and materials");
        await browser.Post((row1 + "txtS1", "5"), (row1 + "txtO1", "Senior trainers"), (row2 + "txtS1", "4"), (row1 + "txtS2", "2"), ("ctl00$CPH$btnSave", "Save"));
        Assert.Equal("Saved successfully.", browser.Text("ctl00_CPH_lblMessage"));

        await browser.Get("ELNEBEX/ProviderEvaluationManagement.aspx");
        // B's total is 2 x 3 = 6, below the mark of 20, so only A is listed.
        await browser.Post(("ctl00$CPH$txtProviderCode", code), ("ctl00$CPH$txtMarkFrom", "20"), ("ctl00$CPH$btnSearch", "Search"));
        Assert.Contains(a, browser.Html);
        Assert.DoesNotContain(b, browser.Html);
        Assert.Matches(@">23</td>", browser.Html);   // 5 x 3 + 4 x 2

        // Takes the postback target of the link whose text begins with A's name. Quotes may come
        // as &#39; or as plain apostrophes.
        var view = Regex.Match(browser.Html, @"__doPostBack\((?:&#39;|')([^&']*)(?:&#39;|')[^>]*>" + Regex.Escape(a));
        // Posting that target as __EVENTTARGET is the same as clicking the link.
        await browser.Post(("__EVENTTARGET", view.Groups[1].Value), ("__EVENTARGUMENT", ""));
        Assert.EndsWith("/ELNEBEX/ProviderEvaluationView.aspx", browser.Url.AbsolutePath);
        Assert.Contains("value=\"" + a + "\"", browser.Html);
        Assert.Contains("Senior trainers", browser.Html);

        await browser.Get("ELNEBEX/ProviderEvaluationManagement.aspx");
        // Without a mark filter both providers are listed again, so the delete below can be seen
        // to touch A only.
        await browser.Post(("ctl00$CPH$txtProviderCode", code), ("ctl00$CPH$btnSearch", "Search"));
        await browser.Post((Row(browser, "dtgList", a) + "chkSelect", "on"), ("ctl00$CPH$btnDelete", "Delete"));
        Assert.DoesNotContain(a, browser.Html);
        Assert.Contains(b, browser.Html);
    }

    [Fact]
    public async Task ARequestGoesUpTheReportingLinePassingAnAbsentReviewerToTheDelegate()
    {
        string code = Unique("RQ");
        int staff = await AddEmployee(code + "S", "Staff " + code), lead = await AddEmployee(code + "L", "Lead " + code),
            head = await AddEmployee(code + "H", "Head " + code), stand = await AddEmployee(code + "D", "Stand-in " + code);
        // Chain: staff to lead, lead to head. Both are absent today.
        await ReportsTo(staff, lead);
        await ReportsTo(lead, head);
        await Absent(lead, null);      // away, nobody stands in: passed over
        await Absent(head, stand);     // away, the stand-in answers for the head
        var browser = await User(staff, 1);

        var type = await Browser.Sql("INSERT INTO tblLS_CourseType (CourseTypeName) VALUES (@n); SELECT LAST_INSERT_ID();", ("@n", "Type " + code));
        var course = await Browser.Sql("INSERT INTO tblLS_Course (CourseName, CourseTypeID) VALUES (@n, @t); SELECT LAST_INSERT_ID();", ("@n", "Course " + code), ("@t", type));
        await browser.Get("ELNEBEX/TrainingRequest.aspx");
        Assert.Equal("Staff " + code, browser.Text("ctl00_CPH_lblFullName"));
        // Naming the course-type list as __EVENTTARGET replays its auto-postback, which fills the
        // course list that the next post picks from.
        await browser.Post(("ctl00$CPH$cboCourseType", type.ToString()), ("__EVENTTARGET", "ctl00$CPH$cboCourseType"));
        await browser.Post(("ctl00$CPH$cboCourse", course.ToString()), ("ctl00$CPH$txtReason", "New machine"), ("ctl00$CPH$btnSave", "Save"));
        Assert.Equal("Saved successfully.", browser.Text("ctl00_CPH_lblMessage"));

        // The course exists only in this test, so its CourseID finds the one request just saved.
        var id = await Browser.Sql("SELECT RequestID FROM tblTR_TrainingRequest WHERE CourseID = @c", ("@c", course));
        await browser.Get($"ELNEBEX/TrainingRequestHistory.aspx?RequestID={id}&Year={DateTime.Today.Year}");
        Assert.Equal("Standard", browser.Text("ctl00_CPH_lblCourse"));
        Assert.Equal("Course " + code, browser.Text("ctl00_CPH_lblCourseName"));
        // The lead has no delegate cell text and is marked passed, so the request went on to the
        // head.
        Assert.Contains($"<td>Lead {code}</td><td>&nbsp;</td><td>Passed (absent)</td>", browser.Html);
        Assert.Contains($"<td>Head {code}</td><td>Stand-in {code}</td>", browser.Html);

        // The stand-in approves for the head: the request goes on to the head's own reviewer.
        int director = await AddEmployee(code + "R", "Director " + code);
        await ReportsTo(head, director);
        var delegated = await User(stand, 2);
        await delegated.Get("ELNEBEX/trainingrequestmanagement.aspx");
        // Setting the Stage radio and naming it as event target switches the grid to the
        // unanswered tab.
        await delegated.Post(("ctl00$CPH$Stage", "optUnReplied"), ("__EVENTTARGET", "ctl00$CPH$optUnReplied"));
        string row = Row(delegated, "dtgList", "Course " + code);
        // Status "1" is the choice that shows as "Approved" in the history.
        await delegated.Post((row + "chkSelect", "on"), (row + "cboStatus", "1"), ("ctl00$CPH$btnSave", "Save"));
        await browser.Get($"ELNEBEX/TrainingRequestHistory.aspx?RequestID={id}&Year={DateTime.Today.Year}");
        Assert.Contains($"<td>Head {code}</td><td>Stand-in {code}</td><td>Approved</td>", browser.Html);
        // An empty delegate cell and no answer yet: the director is the reviewer now.
        Assert.Contains($"<td>Director {code}</td><td>&nbsp;</td>", browser.Html);
    }

    [Fact]
    public async Task ATeamRequestIsCreatedLikeAnEarlierOne()
    {
        string code = Unique("RL");
        int staff = await AddEmployee(code + "S", "Staff " + code), mate = await AddEmployee(code + "T", "Mate " + code);
        int first = await AddRequest(staff, "Course " + code, await AddEmployee(code + "L", "Lead " + code));
        // Marks the request as a team request and adds a teammate, so the copy can be checked for
        // both.
        await Browser.Sql("UPDATE tblTR_TrainingRequest SET IsTeam = 1 WHERE RequestID = @r; INSERT INTO tblTR_TrainingRequestEmp (RequestID, EmployeeID) VALUES (@r, @m)", ("@r", first), ("@m", mate));
        var browser = await User(staff, 1);
        await browser.Get("ELNEBEX/trainingrequestmanagement.aspx");
        // "Create like" opens the request page in Mode=1 with the earlier request's fields and
        // team filled in.
        await browser.Post((Row(browser, "dtgList", "Course " + code) + "chkSelect", "on"), ("ctl00$CPH$btnCreateLike", "Create like"));
        Assert.Contains("Mode=1&RequestID=", browser.Url.Query);
        Assert.Contains($"value=\"Course {code}\"", browser.Html);
        Assert.Contains("Mate " + code, browser.Html);
        // Saving the prefilled form unchanged creates a new request.
        await browser.Post(("ctl00$CPH$btnSave", "Save"));

        // MAX picks the newest of this employee's requests for the course, which differs from the
        // first if a copy was made.
        var copy = await Browser.Sql("SELECT MAX(RequestID) FROM tblTR_TrainingRequest WHERE OtherCourse = @c AND EmployeeID = @e", ("@c", "Course " + code), ("@e", staff));
        Assert.NotEqual(first, Convert.ToInt32(copy));
        await browser.Get($"ELNEBEX/TrainingRequestHistory.aspx?RequestID={copy}&Year={DateTime.Today.Year}");
        Assert.Equal("Team", browser.Text("ctl00_CPH_lblPart"));
        // The copy carries the teammate row over under its own RequestID.
        Assert.Equal(1L, await Browser.Sql("SELECT COUNT(*) FROM tblTR_TrainingRequestEmp WHERE RequestID = @r AND EmployeeID = @m", ("@r", copy), ("@m", mate)));
    }

    [Fact]
    public async Task AnOtherCourseWithoutItsNameIsNotSaved()
    {
        string code = Unique("RX");
        var browser = await User(await AddEmployee(code, "Staff " + code), 1);
        await browser.Get("ELNEBEX/TrainingRequest.aspx");
        // Choosing the "other course" radio by postback swaps the course picker for a free-text
        // course name.
        await browser.Post(("ctl00$CPH$Course", "optOtherCourse"), ("__EVENTTARGET", "ctl00$CPH$optOtherCourse"));
        await browser.Post(("ctl00$CPH$txtReason", "Reason " + code), ("ctl00$CPH$btnSave", "Save"));
        // The message keeps the page's two spaces after the colon.
        Assert.Equal("Please enter:  Course Name;", browser.Text("ctl00_CPH_lblMessage"));
        // No request with this reason exists, so the failed save wrote nothing.
        Assert.Null(await Browser.Sql("SELECT RequestID FROM tblTR_TrainingRequest WHERE Reason = @r", ("@r", "Reason " + code)));
    }

    [Fact]
    public async Task TheReviewerApprovesTheRequestAndItMovesBetweenTheTabs()
    {
        string code = Unique("RM");
        int staff = await AddEmployee(code + "S", "Staff " + code), lead = await AddEmployee(code + "L", "Lead " + code);
        await ReportsTo(staff, lead);
        int id = await AddRequest(staff, "Course " + code, lead);

        var requester = await User(staff, 1);
        await requester.Get("ELNEBEX/trainingrequestmanagement.aspx");
        Assert.NotNull(Row(requester, "dtgList", "Course " + code));   // under "my requests unanswered"

        var reviewer = await User(lead, 2);
        await reviewer.Get("ELNEBEX/trainingrequestmanagement.aspx");
        await reviewer.Post(("ctl00$CPH$Stage", "optUnReplied"), ("__EVENTTARGET", "ctl00$CPH$optUnReplied"));
        string row = Row(reviewer, "dtgList", "Course " + code);
        // Approves with a comment, which the requester later sees in the same row as the status.
        await reviewer.Post((row + "chkSelect", "on"), (row + "cboStatus", "1"), (row + "txtComment", "Go ahead"), ("ctl00$CPH$btnSave", "Save"));
        // Posting the tab again reloads the grid after the save.
        await reviewer.Post(("ctl00$CPH$Stage", "optUnReplied"), ("__EVENTTARGET", "ctl00$CPH$optUnReplied"));
        Assert.Null(Row(reviewer, "dtgList", "Course " + code));
        await reviewer.Post(("ctl00$CPH$Stage", "optReplied"), ("__EVENTTARGET", "ctl00$CPH$optReplied"));
        Assert.NotNull(Row(reviewer, "dtgList", "Course " + code));

        await requester.Get("ELNEBEX/trainingrequestmanagement.aspx");
        // Once answered, the request leaves the requester's default list.
        Assert.Null(Row(requester, "dtgList", "Course " + code));
        await requester.Post(("ctl00$CPH$Stage", "optAnswered"), ("__EVENTTARGET", "ctl00$CPH$optAnswered"));
        // The tempered ((?!</tr>).)* parts keep the course, "Approved" and the comment inside one
        // table row.
        Assert.Matches($@"(?s)Course {code}</td>((?!</tr>).)*>Approved<((?!</tr>).)*>Go ahead<", requester.Html);

        // An administrator who reviews the next request answers that one alone, in the grid sorted last first.
        await AddRequest(staff, "Later " + code, lead);
        // The same lead signs in again with role 4.
        var leadAdmin = await User(lead, 4);
        await leadAdmin.Get("ELNEBEX/trainingrequestmanagement.aspx");
        await leadAdmin.Post(("ctl00$CPH$txtEmployeeCode", code + "S"), ("ctl00$CPH$btnSearch", "Search"));
        for (int i = 0; i < 2; i++)
            await leadAdmin.Post(("__EVENTTARGET", Regex.Match(leadAdmin.Html, @"__doPostBack\(&#39;([^&]+)&#39;,&#39;&#39;\)"">No\.<").Groups[1].Value), ("__EVENTARGUMENT", ""));
        Assert.Matches($"Later {code}[\\s\\S]*Course {code}", leadAdmin.Html);
        // Only the later request, still awaiting this reviewer, offers a status list; the answered
        // one has none.
        Assert.Contains($"name=\"{Row(leadAdmin, "dtgList", "Later " + code)}cboStatus\"", leadAdmin.Html);
        Assert.DoesNotContain($"name=\"{Row(leadAdmin, "dtgList", "Course " + code)}cboStatus\"", leadAdmin.Html);

        var admin = await Browser.SignIn();
        await admin.Get("ELNEBEX/trainingrequestmanagement.aspx");
        // The default sign-in deletes the request from the grid, and the database check below
        // shows the row is gone.
        await admin.Post((Row(admin, "dtgList", "Course " + code) + "chkSelect", "on"), ("ctl00$CPH$btnDelete", "Delete"));
        Assert.Null(Row(admin, "dtgList", "Course " + code));
        Assert.Null(await Browser.Sql("SELECT RequestID FROM tblTR_TrainingRequest WHERE RequestID = @r", ("@r", id)));
    }

    [Fact]
    public async Task TheAdministratorRollsBackTheLastReviewStep()
    {
        string code = Unique("RH");
        int staff = await AddEmployee(code + "S", "Staff " + code), lead = await AddEmployee(code + "L", "Lead " + code),
            head = await AddEmployee(code + "H", "Head " + code);
        int id = await AddRequest(staff, "Course " + code, head);
        // Two review steps: the lead an hour ago, the head now. The head's step is therefore the
        // last one.
        await Browser.Sql("INSERT INTO tblTR_TrainingRequestReview (RequestID, EmployeeID, ReviewActionCode, Comment, ReviewDate) VALUES (@r, @l, 1, 'Fine by me', NOW() - INTERVAL 1 HOUR), (@r, @h, 1, 'Agreed too', NOW())",
            ("@r", id), ("@l", lead), ("@h", head));

        var admin = await Browser.SignIn();
        await admin.Get($"ELNEBEX/TrainingRequestHistory.aspx?RequestID={id}&Year={DateTime.Today.Year}");
        Assert.Contains("Agreed too", admin.Html);
        Assert.Matches($@"<td>Head {code}</td>", admin.Html);

        // The last step's row link rolls that step back.
        var link = Regex.Match(admin.Html, @"__doPostBack\((?:&#39;|')(ctl00\$CPH\$dtgList\$ctl\d+\$btnDelete)(?:&#39;|')[^>]*>Roll back<");
        // Rolls back the head's step only; the lead's step stays.
        await admin.Post(("__EVENTTARGET", link.Groups[1].Value), ("__EVENTARGUMENT", ""));
        Assert.DoesNotContain("Agreed too", admin.Html);
        Assert.Contains("Fine by me", admin.Html);

        // The page's own button then rolls back the step that is now last, the lead's.
        await admin.Post(("ctl00$CPH$btnDelete", "Roll back last step"));
        Assert.DoesNotContain("Fine by me", admin.Html);
        // The lead's row is back with empty cells and closes the table row: the request waits on
        // the lead again.
        Assert.Matches($@"<td>Lead {code}</td><td>&nbsp;</td>\s*</tr>", admin.Html);   // the lead answers again
    }

    [Fact]
    public async Task ALineManagerMailsAReminderToTheLineManagerPicked()
    {
        string code = Unique("RR");
        int staff = await AddEmployee(code + "S", "Staff " + code), lead = await AddEmployee(code + "L", "Lead " + code, code + "lead@example.com");
        await ReportsTo(staff, lead);
        int managerId = await AddEmployee(code + "M", "Manager " + code, code + "mgr@example.com");
        // The request's next reviewer is the manager, not the staff member's line manager. The
        // reminder therefore goes from the manager to the lead.
        int id = await AddRequest(staff, "Course " + code, managerId);
        var manager = await User(managerId, 2);

        await manager.Get("ELNEBEX/trainingrequestmanagement.aspx");
        await manager.Post(("ctl00$CPH$Stage", "optUnReplied"), ("__EVENTTARGET", "ctl00$CPH$optUnReplied"));
        await manager.OpenDialog("RequestRemindPopup.aspx?RequestID=" + id);
        Assert.Equal("Line Manager e-mail", manager.Text("ctl00_CPH_lblMailTo"));
        // The line-manager list shows the lead by name, with the lead's e-mail address as the
        // option value.
        Assert.Contains($"<option value=\"{code}lead@example.com\">Lead {code}</option>", manager.Html);
        await manager.Post(("ctl00$CPH$cboLineManager", code + "lead@example.com"), ("ctl00$CPH$btnSendMail", "Send mail"));
        Assert.Equal("Mail has been sent success!", manager.Text("ctl00_CPH_lblMessage"));

        // Single fails unless exactly one captured mail is addressed to the lead.
        var mail = Browser.Mails().Single(m => m.Contains("To: " + code + "lead@example.com"));
        Assert.Contains("From: " + code + "mgr@example.com", mail);
        Assert.Contains("TRAINING REMIND", mail);
        // The body is the base64 text after the first blank line. Its wrapped lines are joined
        // before decoding as UTF-8.
        string body = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(mail.Split("\n\n", 2)[1].Replace("\n", "")));
        Assert.Contains("Course Name: Course " + code + "<br>", body);
    }

    [Fact]
    public async Task ADocumentIsAddedWithItsFileEditedAndDeletedWithIt()
    {
        string code = Unique("DC");
        var browser = await Browser.SignIn();
        await browser.Get("Default.aspx");
        // Reaches the document page through the href of the top menu's entry, not by typing its
        // address.
        var menu = Regex.Match(browser.Html, @"<a\b[^>]*href=""([^""]*ELNEBEX/Document\.aspx)""");   // the top menu's Document row
        Assert.True(menu.Success);
        // The menu href may be relative, so it is resolved against the current page's address.
        await browser.Get(new Uri(browser.Url, menu.Groups[1].Value).ToString());
        // Uploads the file with the form; both category pickers take "id:::name" values.
        await browser.PostWithFile("ctl00$CPH$FileAttachUpload", code + ".txt", "safety first"u8.ToArray(),
            ("ctl00$CPH$txtDocumentCode", code), ("ctl00$CPH$txtDocumentName", "Manual " + code), ("ctl00$CPH$ccd1", "1:::Manual"),
            ("ctl00$CPH$ccd2", "1:::Safety"), ("ctl00$CPH$txtAuthor", "Lan"), ("ctl00$CPH$btnSave", "Save"));
        Assert.Equal("Saved successfully.", browser.Text("ctl00_CPH_lblMessage"));
        var id = await Browser.Sql("SELECT DocumentID FROM tblLS_Document WHERE DocumentCode = @c", ("@c", code));
        // The file is stored in the site's Upload folder as {DocumentID}_{original name}.
        string file = SiteFile($"Upload/{id}_{code}.txt");
        Assert.Equal("safety first", File.ReadAllText(file));

        // Value=id reopens the saved document for editing, with a link to its file.
        await browser.Get("ELNEBEX/Document.aspx?Value=" + id);
        Assert.Contains($"href=\"../Upload/{id}_{code}.txt\"", browser.Html);
        await browser.Post(("ctl00$CPH$txtDocumentName", "Manual v2 " + code), ("ctl00$CPH$btnSave", "Save"));
        Assert.Contains("Manual v2 " + code, browser.Html);

        // Deleting the document from the grid removes its uploaded file as well, as the last
        // assert checks.
        await browser.Post((Row(browser, "dtgList", "Manual v2 " + code) + "chkSelect", "on"), ("ctl00$CPH$btnDelete", "Delete"));
        Assert.DoesNotContain("Manual v2 " + code, browser.Html);
        Assert.False(File.Exists(file));
    }

    [Fact]
    public async Task MailToOpensAMailWithTheTickedDocumentsNames()
    {
        string code = Unique("DL");
        // The insert supplies the key itself, one above the highest DocumentID, since no key comes
        // back from it.
        await Browser.Sql("INSERT INTO tblLS_Document (DocumentID, DocumentCode, DocumentName, DocTypeID) SELECT IFNULL(MAX(DocumentID), 0) + 1, @c, @n, 2 FROM tblLS_Document",
            ("@c", code), ("@n", "Procedure " + code));
        var browser = await Browser.SignIn();
        await browser.Get("ELNEBEX/DocumentList.aspx");
        await browser.Post(("ctl00$CPH$txtDocumentCode", code), ("ctl00$CPH$btnSearch", "Search"));
        await browser.Post((Row(browser, "dtgList", "Procedure " + code) + "chkSelect", "on"), ("ctl00$CPH$btnMailTo", "Mail to"));
        // The subject joins the ticked documents' names, each followed by a comma.
        Assert.Contains($"<script language='javascript'>window.open('mailto:address_here?subject=Procedure {code},&body=Message here'", browser.Html);
    }

    [Fact]
    public async Task StaffSeeOnlyTheirOwnTrainingAndOpenTheRecordReadOnly()
    {
        string code = Unique("TH");
        int staff = await AddEmployee(code + "S", "Staff " + code), other = await AddEmployee(code + "O", "Other " + code);
        // A one-day plan for today, 8 hours long, that the result below belongs to.
        var plan = await Browser.Sql("INSERT INTO tblTR_TrainingPlan ([Year], CourseDesc, FromDate, ToDate, Duration) VALUES (YEAR(NOW()), @d, CURDATE(), CURDATE(), 8); SELECT LAST_INSERT_ID();",
            ("@d", "Forklift " + code));
        var result = await Browser.Sql("INSERT INTO tblTR_TrainingResult (PlanID, FromDate, ToDate, Duration) VALUES (@p, CURDATE(), CURDATE(), 8); SELECT LAST_INSERT_ID();", ("@p", plan));
        // Both employees are on the same result: staff with ResultFail 0, the other with 1.
        await Browser.Sql("INSERT INTO tblTR_TrainingResultEmp (ResultID, EmployeeID, ResultFail) VALUES (@r, @s, 0), (@r, @o, 1)", ("@r", result), ("@s", staff), ("@o", other));

        var browser = await User(staff, 1);
        await browser.Get("Default.aspx");
        // The staff user's menu links straight to the training information page.
        Assert.Contains("href=\"/ELNEBEX/EmployeeTrainingInfomation.aspx\"", browser.Html);
        await browser.Get("ELNEBEX/EmployeeTrainingInfomation.aspx");
        Assert.Contains("Staff " + code, browser.Html);
        Assert.Contains("Forklift " + code, browser.Html);
        // Only the signed-in employee's own training is listed, not the other attendee's.
        Assert.DoesNotContain("Other " + code, browser.Html);
        string link = $"TrainingRecord.aspx?PlanID={plan}&ResultID={result}&EmpID={staff}&Back=EmployeeTrainingInfomation.aspx";
        // The link sits in HTML, so its ampersands appear as &amp;.
        Assert.Contains($"href=\"{link.Replace("&", "&amp;")}\"", browser.Html);
        await browser.Get("ELNEBEX/" + link);
        // A disabled Save button is how the record shows it is read-only.
        Assert.Matches(@"<input[^>]*name=""ctl00\$CPH\$btnSave""[^>]*disabled=""disabled""", browser.Html);
    }
}
