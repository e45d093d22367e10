/*
 * Each test inserts its own rows straight into the database under a fresh name prefix, signs in,
 * opens one report page and posts its form with filter values and a button. It then checks the
 * response's HTML for exact cells, totals and rows that must be left out. The insert helpers chain
 * through the ids they return: a company feeds its departments and employees, which feed a course,
 * a plan and then the runs of that plan. Row, Link and Tick pull a grid row, its postback target
 * and its check box name out of the page, so a test can click what the page rendered. Cells and
 * Sums build the expected report markup.
 */
using System.Text.RegularExpressions;

namespace HRMCore.Tests;

/// <summary>The reports (SOLRALOR): each is downloaded as an Excel file and holds the rows and totals of the
/// test's own data (its own company, employees, courses, plans and results, inserted plainly).</summary>
public class ReportTests
{
    /// <summary>
    /// Prefix of every posted control name; for example P + "txtYear" posts the field
    /// "ctl00$CPH$txtYear".
    /// </summary>
    private const string P = "ctl00$CPH$";

    /// <summary>
    /// Appends the first 8 hex digits of a new GUID, so names such as "R1" + "3fa85f64" differ on
    /// each run and a test's Contains and DoesNotContain checks only meet its own rows.
    /// </summary>
    private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// Converts the scalar that Browser.Sql returns to an int, for both inserted ids and values
    /// that are read back.
    /// </summary>
    private static async Task<int> Id(string sql, params (string, object)[] args) => Convert.ToInt32(await Browser.Sql(sql, args));

    /// <summary>
    /// Adds MySQL's LAST_INSERT_ID() to the statement, so the call yields the auto-increment id of
    /// the row just inserted.
    /// </summary>
    private static Task<int> Insert(string sql, params (string, object)[] args) => Id(sql + "; SELECT LAST_INSERT_ID()", args);

    /// <summary>
    /// Returns the new company id that the departments, employees, courses, plans and the company
    /// filter of each report take.
    /// </summary>
    private static Task<int> Company(string name) => Insert("INSERT INTO tblLS_Company (CompanyName) VALUES (@n)", ("@n", name));

    /// <summary>
    /// The department name is what the reports show as a group heading, for example
    /// "&lt;b&gt;R1…D&lt;/b&gt;".
    /// </summary>
    private static Task<int> Dept(string name, int company) =>
        Insert("INSERT INTO tblLS_Dept (DeptName, CompanyID) VALUES (@n, @c)", ("@n", name), ("@c", company));

    /// <summary>
    /// Every employee joins on 2020-02-03 and gets the full name code + " Name", which the asserts
    /// rebuild as n + "E1 Name".
    /// </summary>
    private static Task<int> Emp(string code, int company, int dept) =>
        Insert("INSERT INTO tblHR_Employee (EmployeeCode, FullName, CompanyID, DeptID, JoinDate) VALUES (@c, @n, @co, @d, '2020-02-03')",
            ("@c", code), ("@n", code + " Name"), ("@co", company), ("@d", dept));

    /// <summary>
    /// Type 0 means "make a fresh type named name + 'Type'", so each course gets its own type
    /// unless a shared one is passed, as in the standard course test.
    /// </summary>
    private static async Task<int> Course(string name, int company, int type = 0)
    {
        // This new type's name is the group heading that the monthly training export shows.
        if (type == 0) type = await Insert("INSERT INTO tblLS_CourseType (CourseTypeName) VALUES (@n)", ("@n", name + "Type"));
        // The course belongs to the company given, and the standard course report filters on that
        // company.
        return await Insert("INSERT INTO tblLS_Course (CourseName, CourseTypeID, CompanyID) VALUES (@n, @t, @c)", ("@n", name), ("@t", type), ("@c", company));
    }

    /// <summary>
    /// The plan starts and ends on the same day, and its duration defaults to 8 hours.
    /// </summary>
    private static Task<int> Plan(int year, int company, int dept, int course, string from, int duration = 8) =>
        Insert("INSERT INTO tblTR_TrainingPlan ([Year], CompanyID, DeptID, CourseID, FromDate, ToDate, Duration) VALUES (@y, @c, @d, @co, @f, @f, @du)",
            ("@y", year), ("@c", company), ("@d", dept), ("@co", course), ("@f", from), ("@du", duration));

    /// <summary>A course run of the plan with its employees, each at the cost given.</summary>
    private static async Task<int> Result(int plan, string from, int duration, decimal cost, params int[] emps)
    {
        // The run's description is "Run <planId> <from>", so asserts can rebuild it, and the raw
        // yyyy-MM-dd date inside it lets DoesNotContain("2031-04-01") prove that a run was left
        // out.
        int result = await Insert("INSERT INTO tblTR_TrainingResult (PlanID, CourseDesc, FromDate, ToDate, Duration) VALUES (@p, @t, @f, @f, @d)",
            ("@p", plan), ("@t", "Run " + plan + " " + from), ("@f", from), ("@d", duration));
        // Each employee is added with the same cost, and an empty list leaves a run with no
        // participants, as the budget test uses.
        foreach (int e in emps)
            await Browser.Sql("INSERT INTO tblTR_TrainingResultEmp (ResultID, EmployeeID, Cost) VALUES (@r, @e, @c)", ("@r", result), ("@e", e), ("@c", cost));
        // Returns the run id so callers can add budget rows or update this run's employees.
        return result;
    }

    /// <summary>The value a cascading drop-down posts: id and its text.</summary>
    private static string Pick(int id, string text) => id + ":::" + text;

    /// <summary>The table row with a cell that begins with this text, or "".</summary>
    private static string Row(string html, string text) =>
        Regex.Match(html, @"<tr\b[^>]*>(?:(?!</?tr\b).)*?<td[^>]*>" + Regex.Escape(text) + @"(?:(?!</?tr\b).)*</tr>", RegexOptions.Singleline).Value;

    /// <summary>The postback target of the row's link.</summary>
    private static (string, string) Link(string row) =>
        ("__EVENTTARGET", Regex.Match(row, @"__doPostBack\(&#39;([^&]*)&#39;").Groups[1].Value);

    /// <summary>
    /// Builds consecutive plain cells; for example Cells("A", 8) gives
    /// "&lt;td&gt;A&lt;/td&gt;&lt;td&gt;8&lt;/td&gt;", and a null or "" value gives an empty cell.
    /// </summary>
    private static string Cells(params object[] values) => string.Concat(values.Select(v => "<td>" + v + "</td>"));

    /// <summary>
    /// Builds a bold totals row: the label, then blanks empty bold cells, then the sums. For
    /// example Sums("Total", 1, 3, 18) gives
    /// "&lt;td&gt;&lt;b&gt;Total&lt;/b&gt;&lt;/td&gt;&lt;td&gt;&lt;b&gt;&lt;/b&gt;&lt;/td&gt;&lt;td&gt;&lt;b&gt;3&lt;/b&gt;&lt;/td&gt;&lt;td&gt;&lt;b&gt;18&lt;/b&gt;&lt;/td&gt;".
    /// </summary>
    private static string Sums(string label, int blanks, params object[] sums) =>
        "<td><b>" + label + "</b></td>" + string.Concat(Enumerable.Repeat("<td><b></b></td>", blanks)) + string.Concat(sums.Select(v => "<td><b>" + v + "</b></td>"));

    /// <summary>
    /// Confirms the last response is an Excel download and not a page: the media type must match
    /// exactly and the disposition must name an attachment.
    /// </summary>
    private static void AssertDownload(Browser b)
    {
        Assert.Equal("application/vnd.ms-excel", b.Response.Content.Headers.ContentType?.MediaType);
        // A missing Content-Disposition header becomes "", so the check fails instead of throwing.
        Assert.Contains("attachment", b.Response.Content.Headers.ContentDisposition?.ToString() ?? "");
    }

    /// <summary>
    /// March 2031 holds one run of 8 hours with 2 employees. Runs in January and April bracket it,
    /// to test the period bounds and the year-to-date figures.
    /// </summary>
    [Fact]
    public async Task MonthlyTrainingListsTheRunsOfThePeriodWithItsSums()
    {
        string n = Unique("R1");
        int co = await Company(n + "Co"), d = await Dept(n + "D", co);
        int e1 = await Emp(n + "E1", co, d), e2 = await Emp(n + "E2", co, d);
        int course = await Course(n + "Course", co);
        int plan = await Plan(2031, co, d, course, "2031-03-10");
        await Result(plan, "2031-03-10", 8, 10, e1, e2);
        await Result(plan, "2031-01-15", 4, 10, e1);
        await Result(plan, "2031-04-01", 5, 10, e2);

        var b = await Browser.SignIn();
        await b.Get("SOLRALOR/133_DS_MonthlyTraining.aspx");
        // With no post yet, the from-date box shows the first of the current month in dd/MM/yyyy
        // form.
        Assert.Equal("01/" + DateTime.Today.ToString("MM/yyyy"), Regex.Match(b.Html, @"value=""([^""]*)"" name=""ctl00\$CPH\$txtFromDate""").Groups[1].Value);
        // The company is posted in the cascading drop-down's "id:::text" form together with the
        // export button, so one post filters and downloads.
        await b.Post((P + "txtFromDate", "01/03/2031"), (P + "txtToDate", "31/03/2031"), (P + "ccdCompanyID", Pick(co, n + "Co")),
            (P + "cmdExport", "Export"));
        AssertDownload(b);
        Assert.Contains("Company: " + n + "Co From: 01/03/2031 To: 31/03/2031", b.Html);
        Assert.Contains("<b>" + n + "CourseType</b>", b.Html);
        // Columns are course, run description, from, to, an empty cell, duration 8, participants 2
        // and hours 16 = 8 × 2.
        Assert.Contains(Cells(n + "Course", "Run " + plan + " 2031-03-10", "10/03/2031", "10/03/2031", "", 8, 2, 16), b.Html);
        // The April run falls after the 31/03/2031 end and must not appear.
        Assert.DoesNotContain("2031-04-01", b.Html);
        // Period figures: 16 hours over 2 participants gives 8.00 hours per employee.
        Assert.Contains("Training hours: 16; participants: 2; hours per employee: 8.00;", b.Html);
        Assert.Contains("course runs: 1; employees: 2", b.Html);
        // Year to date adds the January run: 16 + 4 = 20 hours, 20 / 2 employees = 10.00, and 2
        // runs. The April run lies beyond the period end, so it is not counted.
        Assert.Contains("Year to date: training hours: 20; hours per employee: 10.00; course runs: 2", b.Html);
    }

    /// <summary>
    /// Budgets are tied to account codes, and each code has its own department. The plan is in D1,
    /// but code A3 belongs to D2, so its 30 is listed and totalled under D2.
    /// </summary>
    [Fact]
    public async Task BudgetControlShowsPlannedAgainstActualByDepartment()
    {
        string n = Unique("R2");
        int co = await Company(n + "Co"), d1 = await Dept(n + "D1", co), d2 = await Dept(n + "D2", co);
        async Task<int> Code(string code, int dept) => await Insert(
            "INSERT INTO tblLS_AccountCode (ACode, BCode, TRCode, Description, CompanyID, DeptID) VALUES (@a, 'B', 'T', @a, @c, @d)",
            ("@a", code), ("@c", co), ("@d", dept));
        // D1 holds codes A1 and A2; D2 holds A3.
        int a1 = await Code(n + "A1", d1), a2 = await Code(n + "A2", d1), a3 = await Code(n + "A3", d2);
        int plan = await Plan(2031, co, d1, await Course(n + "Course", co), "2031-05-01");
        // Planned costs: A1 100, A2 50, A3 30.
        await Browser.Sql("INSERT INTO tblTR_TrainingPlanBudget (PlanID, AccountCodeID, Cost) VALUES (@p, @a1, 100), (@p, @a2, 50), (@p, @a3, 30)",
            ("@p", plan), ("@a1", a1), ("@a2", a2), ("@a3", a3));
        // A run with no employees, which only carries the actual cost below.
        int result = await Result(plan, "2031-05-01", 8, 0);
        // Only A1 gets an actual cost (80), so A2 and A3 must show 0.
        await Browser.Sql("INSERT INTO tblTR_TrainingResultBudget (ResultID, AccountCodeID, ActualCost) VALUES (@r, @a1, 80)", ("@r", result), ("@a1", a1));

        var b = await Browser.SignIn();
        await b.Get("SOLRALOR/Budgetcontrol.aspx");
        // An empty department posts no filter value, so both departments of the company are
        // listed.
        var filters = new[] { (P + "ccdCompany", Pick(co, n + "Co")), (P + "ccdDept", ""), (P + "ccdYear", "2031") };
        // Search first renders the grid on the page, where the A1 row shows planned 100 next to
        // actual 80.
        await b.Post(filters.Append((P + "btnSearch", "Search")).ToArray());
        Assert.Contains("<td>" + n + "A1</td>", Row(b.Html, n + "A1"));
        Assert.Contains("<td>100</td><td>80</td>", Row(b.Html, n + "A1"));

        // The same filters are posted again with the export button, this time from the page the
        // search returned.
        await b.Post(filters.Append((P + "btnExport", "Export")).ToArray());
        AssertDownload(b);
        Assert.Contains("Company: " + n + "Co Year: 2031", b.Html);
        Assert.Contains("<b>" + n + "D1</b>", b.Html);
        // Columns are A code, B code, TR code, description, planned and actual.
        Assert.Contains(Cells(n + "A2", "B", "T", n + "A2", 50, 0), b.Html);
        // D1 totals: planned 100 + 50 = 150, actual 80. D2: 30 and 0. Grand total: 180 and 80,
        // each after 3 blank cells.
        Assert.Contains(Sums("Total " + n + "D1", 3, 150, 80), b.Html);
        Assert.Contains(Sums("Total " + n + "D2", 3, 30, 0), b.Html);
        Assert.Contains(Sums("Total", 3, 180, 80), b.Html);
    }

    [Fact]
    public async Task CourseNameExportsTheParticipantsOfOneRun()
    {
        string n = Unique("R3");
        int co = await Company(n + "Co"), d = await Dept(n + "D", co);
        int e1 = await Emp(n + "E1", co, d), e2 = await Emp(n + "E2", co, d);
        int plan = await Plan(2031, co, d, await Course(n + "Course", co), "2031-05-02");
        // E1 takes the run at cost 100.
        await Result(plan, "2031-05-02", 16, 100, e1);
        // E2 is added at cost 200 to each run of the plan, and the plan has only this one, so the
        // run ends with two participants at different costs.
        await Browser.Sql("INSERT INTO tblTR_TrainingResultEmp (ResultID, EmployeeID, Cost) SELECT ResultID, @e, 200 FROM tblTR_TrainingResult WHERE PlanID = @p",
            ("@e", e2), ("@p", plan));

        var b = await Browser.SignIn();
        await b.Get("SOLRALOR/CourseName.aspx");
        await b.Post((P + "ccdYear", "2031"), (P + "txtFromDate", "01/01/2031"), (P + "txtToDate", "31/12/2031"),
            (P + "ccdCompanyID", Pick(co, n + "Co")), (P + "ccdDeptID", ""), (P + "ccdCourseID", ""), (P + "btnSearch", "Search"));
        // Row finds the first <tr> that has a cell starting with the run's date in dd/MM/yyyy
        // form, and returns "" if none does.
        string row = Row(b.Html, "02/05/2031");
        // The grid shows the run description followed by its participant count, 2.
        Assert.Contains("<td>Run " + plan + " 2031-05-02</td><td>2</td>", row);

        // Posting the row link's __EVENTTARGET with an empty argument acts like clicking the link,
        // and that click downloads the run's file.
        await b.Post(Link(row), ("__EVENTARGUMENT", ""));
        AssertDownload(b);
        Assert.Contains("<h3>Run " + plan + " 2031-05-02</h3>", b.Html);
        Assert.Contains("From: 02/05/2031 To: 02/05/2031", b.Html);
        Assert.Contains(Cells(n + "E1", n + "E1 Name", n + "D", 16, 100), b.Html);
        Assert.Contains(Cells(n + "E2", n + "E2 Name", n + "D", 16, 200), b.Html);
        // Footer: 2 participants, duration 16 + 16 = 32, cost 100 + 200 = 300.
        Assert.Contains("Participants: 2; duration: 32; cost: 300", b.Html);
    }

    [Fact]
    public async Task EndOfLearningContractListsTheContractsEndingFromTheDate()
    {
        string n = Unique("R4");
        int co = await Company(n + "Co"), d = await Dept(n + "D", co);
        int e1 = await Emp(n + "E1", co, d), e2 = await Emp(n + "E2", co, d);
        int plan = await Plan(2031, co, d, await Course(n + "Course", co), "2031-05-02");
        int result = await Result(plan, "2031-05-02", 16, 100, e1, e2);
        // E1's contract ends 2090-06-30 and E2's ends 2090-05-31, one on each side of the
        // 01/06/2090 from-date.
        await Browser.Sql("UPDATE tblTR_TrainingResultEmp SET EndLearningContract = IF(EmployeeID = @e1, '2090-06-30', '2090-05-31') WHERE ResultID = @r",
            ("@e1", e1), ("@r", result));

        var b = await Browser.SignIn();
        await b.Get("SOLRALOR/EffLearning.aspx");
        await b.Post((P + "txtFromDate", "01/06/2090"), (P + "cmdExport", "Export"));
        AssertDownload(b);
        Assert.Contains("From: 01/06/2090", b.Html);
        // Columns are code, name, department, course, run from, run to, contract end and cost.
        Assert.Contains(Cells(n + "E1", n + "E1 Name", n + "D", n + "Course", "02/05/2031", "02/05/2031", "30/06/2090", 100), b.Html);
        // E2's contract ends before the from-date, so E2 is left out.
        Assert.DoesNotContain(n + "E2", b.Html);
    }

    [Fact]
    public async Task MonthlyTrainingPlanListsThePlansOfThePeriodByDepartment()
    {
        string n = Unique("R5");
        int co = await Company(n + "Co"), d = await Dept(n + "D", co);
        int e1 = await Emp(n + "E1", co, d), e2 = await Emp(n + "E2", co, d);
        int course = await Course(n + "Course", co);
        // An April plan of 6 hours, so the duration cell shows 6 and not the default 8.
        int plan = await Plan(2031, co, d, course, "2031-04-10", 6);
        // A May plan with a course named "Later" falls outside April and must not appear.
        await Plan(2031, co, d, await Course(n + "Later", co), "2031-05-10");
        // Two planned participants, which the row shows as 2.
        await Browser.Sql("INSERT INTO tblTR_TrainingPlanEmp (PlanID, EmployeeID) VALUES (@p, @e1), (@p, @e2)", ("@p", plan), ("@e1", e1), ("@e2", e2));
        // A planned budget of 500 under account code 0, which the row shows as the plan's cost.
        await Browser.Sql("INSERT INTO tblTR_TrainingPlanBudget (PlanID, AccountCodeID, Cost) VALUES (@p, 0, 500)", ("@p", plan));

        var b = await Browser.SignIn();
        await b.Get("SOLRALOR/Monthlytrainingplan.aspx");
        await b.Post((P + "txtFromDate", "01/04/2031"), (P + "txtToDate", "30/04/2031"), (P + "ccdCompanyID", Pick(co, n + "Co")),
            (P + "cmdExport", "Export"));
        AssertDownload(b);
        Assert.Contains("Company: " + n + "Co From: 01/04/2031 To: 30/04/2031", b.Html);
        Assert.Contains("<b>" + n + "D</b>", b.Html);
        // After the course come an empty cell, from, to, duration 6, another empty cell, 2
        // participants and cost 500.
        Assert.Contains("<td>" + n + "Course</td><td></td><td>10/04/2031</td><td>10/04/2031</td><td>6</td><td></td><td>2</td><td>500</td>", b.Html);
        Assert.DoesNotContain(n + "Later", b.Html);
    }

    [Fact]
    public async Task SupplierEvaluationComparesTheTickedProviders()
    {
        string n = Unique("R6");
        // P1's id is kept because only P1 gets marks.
        int p1 = await Insert("INSERT INTO tblLS_Provider (ProviderCode, ProviderName) VALUES (@c, @n)", ("@c", n + "P1"), ("@n", n + " First"));
        await Insert("INSERT INTO tblLS_Provider (ProviderCode, ProviderName) VALUES (@c, @n)", ("@c", n + "P2"), ("@n", n + " Second"));
        // P1 gets a mark of 7 in every evaluation category, with total 7 × the category's weight
        // and an observation built from the prefix and the category id. P2 gets no marks.
        await Browser.Sql("INSERT INTO tblLS_ProviderEval (ProviderID, ProEvalCateID, Mark, TotalMark, Observation) " +
            "SELECT @p, ProEvalCateID, 7, 7 * Weight, CONCAT(@n, ' obs ', ProEvalCateID) FROM tblLS_ProEvalCategory", ("@p", p1), ("@n", n));
        // The first category by id. The MIN query on the next line selects the same row, so the
        // name, id and weight below all describe one category.
        string category = (string)await Browser.Sql("SELECT ProEvalCateName FROM tblLS_ProEvalCategory ORDER BY ProEvalCateID LIMIT 1");
        int first = await Id("SELECT MIN(ProEvalCateID) FROM tblLS_ProEvalCategory");
        int weight = await Id("SELECT Weight FROM tblLS_ProEvalCategory WHERE ProEvalCateID = @c", ("@c", first));

        var b = await Browser.SignIn();
        await b.Get("SOLRALOR/Supplierevaluation.aspx");
        // Both providers' rows are ticked and Report is posted. The response's path must be the
        // report page.
        await b.Post(Tick(Row(b.Html, n + "P1")), Tick(Row(b.Html, n + "P2")), (P + "btnReport", "Report"));
        Assert.EndsWith("/SOLRALOR/Report_Supplierevaluation.aspx", b.Url.AbsolutePath);
        Assert.Contains(n + " First", b.Html);
        Assert.Contains(n + " Second", b.Html);
        // Columns are category, weight, mark 7, observation and total 7 × weight. For a weight of
        // 2, the total cell would read 14.
        string expected = $"<td align=\"left\">{category}</td><td>{weight}</td><td>7</td><td align=\"left\">{n} obs {first}</td><td>{7 * weight}</td><td>";
        Assert.Contains(expected, b.Html);

        // Export is posted from the report page itself, and the file holds both providers and the
        // same row.
        await b.Post((P + "btnExport", "Export"));
        AssertDownload(b);
        Assert.Contains(n + " Second", b.Html);
        Assert.Contains(expected, b.Html);

        // A new session that opens the report page directly ends up on the selection page, where
        // P1 is listed again.
        var other = await Browser.SignIn();
        await other.Get("SOLRALOR/Report_Supplierevaluation.aspx");
        Assert.EndsWith("/SOLRALOR/Supplierevaluation.aspx", other.Url.AbsolutePath);
        Assert.Contains(n + "P1", other.Html);
    }

    /// <summary>The row's check box, ticked.</summary>
    private static (string, string) Tick(string row) =>
        (Regex.Match(Regex.Match(row, @"<input[^>]*type=""checkbox""[^>]*>").Value, @"name=""([^""]*)""").Groups[1].Value, "on");

    /// <summary>
    /// Coverage for 2031: E1 has 2 runs (8 + 4), E2 has 1 run of 8 because its 9-hour run is in
    /// 2030, and E3 has none.
    /// </summary>
    [Fact]
    public async Task CoverageListsTheEmployeesWithTheirTrainingAndTheShareTrained()
    {
        string n = Unique("R7");
        int co = await Company(n + "Co"), d = await Dept(n + "D", co);
        int e1 = await Emp(n + "E1", co, d), e2 = await Emp(n + "E2", co, d);
        await Emp(n + "E3", co, d);
        int plan = await Plan(2031, co, d, await Course(n + "Course", co), "2031-02-01");
        await Result(plan, "2031-02-01", 8, 0, e1, e2);
        await Result(plan, "2031-03-01", 4, 0, e1);
        // This 2030 run must not count toward E2's 2031 figures.
        await Result(plan, "2030-03-01", 9, 0, e2);

        var b = await Browser.SignIn();
        await b.Get("SOLRALOR/SELNERIO_TR_Coverage.aspx");
        // The year is typed in rather than given as a date range.
        await b.Post((P + "txtYear", "2031"), (P + "ccdCompanyID", Pick(co, n + "Co")), (P + "btnExport", "Export"));
        AssertDownload(b);
        Assert.Contains("<h3>Training Coverage Report</h3>", b.Html);
        // The two empty cells stand between the department and the counts. The counts are 2 runs
        // and 12 hours.
        Assert.Contains(Cells(n + "E1", n + "E1 Name", n + "D", "", "", 2, 12), b.Html);
        Assert.Contains(Cells(n + "E2", n + "E2 Name", n + "D", "", "", 1, 8), b.Html);
        Assert.Contains(Cells(n + "E3", n + "E3 Name", n + "D", "", "", 0, 0), b.Html);
        // Totals after 4 blanks: 2 + 1 + 0 = 3 runs and 12 + 8 = 20 hours.
        Assert.Contains(Sums("Total", 4, 3, 20), b.Html);
        // 2 of the 3 employees have training, and 2 / 3 = 66.67 %.
        Assert.Contains("Trained: 2 of 3 employees; coverage: 66.67 %", b.Html);
    }

    [Fact]
    public async Task StandardCourseListsTheCoursesOfTheCompanyAndType()
    {
        string n = Unique("R8");
        int co = await Company(n + "Co");
        int type = await Insert("INSERT INTO tblLS_CourseType (CourseTypeName) VALUES (@n)", ("@n", n + "Type"));
        // C1 has the chosen type and company. "Other" has its own new type, and "Elsewhere"
        // belongs to a second company.
        await Course(n + "C1", co, type);
        await Course(n + "Other", co);
        await Course(n + "Elsewhere", await Company(n + "Co2"), type);

        var b = await Browser.SignIn();
        await b.Get("SELNERIO/Course.aspx"); // the course page names no company: its course is every company's
        // C2 is saved through the course page with the same type, and cboUsed is posted as 1.
        await b.Post((P + "cboCourseTypeID", type.ToString()), (P + "txtCourseName", n + "C2"), (P + "cboUsed", "1"), (P + "btnSave", "Save"));
        await b.Get("SOLRALOR/SOLRALORStandardCourse.aspx");
        // Filtering on the company and the type must list C1 and C2, and neither Other nor
        // Elsewhere.
        await b.Post((P + "ccdCompanyID", Pick(co, n + "Co")), (P + "cboCourseTypeID", type.ToString()), (P + "cmdExport", "Export"));
        AssertDownload(b);
        Assert.Contains("<h3>Standard course list</h3>", b.Html);
        Assert.Contains(Cells(n + "Type", n + "C1", "", ""), b.Html);
        Assert.Contains(Cells(n + "Type", n + "C2", "", ""), b.Html);
        Assert.DoesNotContain(n + "Other", b.Html);
        Assert.DoesNotContain(n + "Elsewhere", b.Html);
        // The count reflects the two matching courses.
        Assert.Contains("Count: 2<br />", b.Html);
    }

    /// <summary>
    /// Two departments: D1 has E1 and E2, and D2 has E3. The third run mixes E3 from D2 with E1
    /// from D1.
    /// </summary>
    [Fact]
    public async Task SummaryReportSumsTheYearsTrainingHoursByDepartment()
    {
        string n = Unique("R9");
        int co = await Company(n + "Co"), d1 = await Dept(n + "D1", co), d2 = await Dept(n + "D2", co);
        int e1 = await Emp(n + "E1", co, d1), e2 = await Emp(n + "E2", co, d1), e3 = await Emp(n + "E3", co, d2);
        int plan = await Plan(2031, co, d1, await Course(n + "Course", co), "2031-02-01");
        await Result(plan, "2031-02-01", 8, 0, e1);
        await Result(plan, "2031-03-01", 4, 0, e2);
        await Result(plan, "2031-04-01", 6, 0, e3, e1);

        var b = await Browser.SignIn();
        await b.Get("SOLRALOR/SumaryReport.aspx");
        await b.Post((P + "txtYear", "2031"), (P + "ccdCompanyID", Pick(co, n + "Co")), (P + "cmdExport", "Export"));
        AssertDownload(b);
        Assert.Contains("<h3>Summary report 2031</h3>", b.Html);
        Assert.Contains("<b>" + n + "D1</b>", b.Html);
        // E1 has 2 runs, 8 + 6 = 14 hours.
        Assert.Contains(Cells(n + "E1", n + "E1 Name", 2, 14), b.Html);
        // Totals count employee-run pairs. D1: 3 pairs, 8 + 4 + 6 = 18 hours. D2: 1 pair, 6 hours.
        // Overall: 4 pairs, 24 hours.
        Assert.Contains(Sums("Total " + n + "D1", 1, 3, 18), b.Html);
        Assert.Contains(Sums("Total " + n + "D2", 1, 1, 6), b.Html);
        Assert.Contains(Sums("Total", 1, 4, 24), b.Html);
        // 24 hours over 3 employees is 8 each. All 3 are trained, so coverage is 100.
        Assert.Contains("Training hours: 24; employees: 3; hours per employee: 8<br />Trained employees: 3; coverage: 100", b.Html);
        // Three runs, even though the totals above count four employee-run pairs.
        Assert.Contains("course runs carried out: 3", b.Html);
    }

    [Fact]
    public async Task SupplierListAndInternalTrainerList()
    {
        string n = Unique("R10");
        int p = await Insert("INSERT INTO tblLS_Provider (ProviderCode, ProviderName) VALUES (@c, @n)", ("@c", n + "P"), ("@n", n + " Provider"));
        // FromSource 1 with a provider is the external trainer, which the supplier list shows
        // beside its provider.
        await Browser.Sql("INSERT INTO tblLS_Trainer (TrainerCode, TrainerName, ProviderID, FromSource) VALUES (@c, @n, @p, 1)",
            ("@c", n + "T1"), ("@n", n + " External"), ("@p", p));
        // FromSource 2 with no provider is the internal trainer, which only the internal list
        // shows, with its source name and email.
        int t = await Insert("INSERT INTO tblLS_Trainer (TrainerCode, TrainerName, FromSource, FromName, Email) VALUES (@c, @n, 2, 'Training dept', 'in@localhost')",
            ("@c", n + "T2"), ("@n", n + " Internal"));
        // The course is created under company id 1, not under a company made by this test.
        int course = await Course(n + "Course", 1);
        // Links the internal trainer to the course, which the internal list shows as its last
        // column.
        await Browser.Sql("INSERT INTO tblLS_TrainerCourse (TrainerID, CourseID) VALUES (@t, @c)", ("@t", t), ("@c", course));

        var b = await Browser.SignIn();
        await b.Get("SOLRALOR/Supplierlist.aspx");
        await b.Post((P + "cmdExport", "Supplier list"));
        AssertDownload(b);
        Assert.Contains("<h3>Supplier List</h3>", b.Html);
        Assert.Contains(Cells(n + "P", n + " Provider", n + " External"), b.Html);
        Assert.DoesNotContain(n + " Internal", b.Html);

        // After the download the page is loaded again, and the second export is posted from it.
        await b.Get("SOLRALOR/Supplierlist.aspx");
        await b.Post((P + "cmdExportInternal", "Internal trainer list"));
        AssertDownload(b);
        // Columns are code, name, source name, an empty cell, email and the trainer's course.
        Assert.Contains(Cells(n + "T2", n + " Internal", "Training dept", "", "in@localhost", n + "Course"), b.Html);
        Assert.DoesNotContain(n + " External", b.Html);
    }

    [Fact]
    public async Task TrainingInfoExportsTheRowsEmployeesCoursesOfTheRange()
    {
        string n = Unique("R11");
        int co = await Company(n + "Co"), d = await Dept(n + "D", co);
        int e = await Emp(n + "E", co, d);
        int plan = await Plan(2031, co, d, await Course(n + "Course", co), "2031-02-01");
        // Two 2031 runs (8 h at 100, 4 h at 50) and one 2030 run that the range must exclude.
        await Result(plan, "2031-02-01", 8, 100, e);
        await Result(plan, "2031-06-01", 4, 50, e);
        await Result(plan, "2030-06-01", 7, 70, e);

        var b = await Browser.SignIn();
        await b.Get("SOLRALOR/TrainingInfo.aspx");
        // The employee code is the filter, and an empty company does not narrow the search.
        await b.Post((P + "txtFromDate", "01/01/2031"), (P + "txtToDate", "31/12/2031"), (P + "txtEmployeeCode", n + "E"),
            (P + "ccdCompanyID", ""), (P + "btnSearch", "Search"));
        string row = Row(b.Html, n + "E");
        Assert.Contains("<td>" + n + "E Name</td>", row);

        await b.Post(Link(row), ("__EVENTARGUMENT", ""));
        AssertDownload(b);
        Assert.Contains("Employee: " + n + "E " + n + "E Name; company: " + n + "Co; department: " + n + "D", b.Html);
        // The join date 2020-02-03 is shown in dd/MM/yyyy form as 03/02/2020.
        Assert.Contains("joined: 03/02/2020<br />From: 01/01/2031 To: 31/12/2031", b.Html);
        Assert.Contains(Cells(n + "Course", "Run " + plan + " 2031-02-01", "01/02/2031", "01/02/2031", "", 8, 100), b.Html);
        Assert.DoesNotContain("2030-06-01", b.Html);
        // Totals after 4 blanks: 8 + 4 = 12 hours and 100 + 50 = 150 cost. The 2030 run is left
        // out.
        Assert.Contains(Sums("Total", 4, 12, 150), b.Html);
    }

    /// <summary>A level-4 skill under its own three-level chain; returns the ids of levels 1..4.</summary>
    private static async Task<int[]> Skill(string name)
    {
        // Level 1 has a null parent, and each later level's parent is the id from the step before.
        // Skill("X") yields X L1, X L2, X L3 and then X itself at level 4.
        var ids = new int[4];
        for (int level = 1; level <= 4; level++)
            ids[level - 1] = await Insert("INSERT INTO tblLS_Skill (ParentID, SkillName, [Level]) VALUES (@p, @n, @l)",
                ("@p", level == 1 ? DBNull.Value : ids[level - 2]), ("@n", level == 4 ? name : name + " L" + level), ("@l", level));
        return ids;
    }

    /// <summary>An assessment of the year with the employees' skill levels (employee, skill, start, current, target).</summary>
    private static async Task<int> Assessment(int year, params (int Emp, int Skill, int Start, int Current, int Target)[] rows)
    {
        // Every assessment is number '1', dated 2031-06-01, in the year given.
        int ass = await Insert("INSERT INTO tblASS_Assessment ([Year], [No], [Date]) VALUES (@y, '1', '2031-06-01')", ("@y", year));
        foreach (var r in rows)
        {
            // INSERT IGNORE lets an employee with several skill rows be inserted again without the
            // repeat failing on a duplicate key.
            await Browser.Sql("INSERT IGNORE INTO tblASS_AssessEmp (AssID, EmployeeID) VALUES (@a, @e)", ("@a", ass), ("@e", r.Emp));
            await Browser.Sql("INSERT INTO tblASS_EmpSkillProfile (AssID, EmployeeID, SkillID, Start, [Current], Target) VALUES (@a, @e, @s, @st, @c, @t)",
                ("@a", ass), ("@e", r.Emp), ("@s", r.Skill), ("@st", r.Start), ("@c", r.Current), ("@t", r.Target));
        }
        // Returns the assessment id, which the tests here do not use.
        return ass;
    }

    [Fact]
    public async Task EmpSkillProfileExportsTheRowsEmployeesProfile()
    {
        string n = Unique("R12");
        int co = await Company(n + "Co"), d = await Dept(n + "D", co);
        int e1 = await Emp(n + "E1", co, d), e2 = await Emp(n + "E2", co, d);
        // Three separate chains. The profile rows use each chain's level-4 id, a[3] and so on.
        int[] a = await Skill(n + "SkillA"), b4 = await Skill(n + "SkillB"), c = await Skill(n + "SkillC");
        // E1 has A (1, 2, 4) and B (2, 3, 3), and E2 has C (1, 1, 5).
        await Assessment(2031, (e1, a[3], 1, 2, 4), (e1, b4[3], 2, 3, 3), (e2, c[3], 1, 1, 5));

        var b = await Browser.SignIn();
        await b.Get("SOLRALOR/rptEmpSkillprofile.aspx");
        // The code prefix matches both employees, so the grid lists E1 and E2, and E1's row link
        // is clicked.
        await b.Post((P + "ccdYear", "2031"), (P + "ccdNo", ""), (P + "txtEmpID", n + "E"), (P + "btnSearch", "Search"));
        string row = Row(b.Html, n + "E1");
        Assert.Contains("<td>" + n + "E2</td>", b.Html);

        await b.Post(Link(row), ("__EVENTARGUMENT", ""));
        AssertDownload(b);
        Assert.Contains("Employee: " + n + "E1 " + n + "E1 Name", b.Html);
        // The first cell is empty. After it come the level-3 name, the skill, start, current,
        // target and gap 4 − 2 = 2. B's gap is 3 − 3 = 0.
        Assert.Contains(Cells("", n + "SkillA L3", n + "SkillA", 1, 2, 4, 2), b.Html);
        Assert.Contains(Cells("", n + "SkillB L3", n + "SkillB", 2, 3, 3, 0), b.Html);
        Assert.DoesNotContain(n + "SkillC", b.Html);
        // E1's averages: start (1 + 2) / 2 = 1.5, current 2.5, target 3.5, gap (2 + 0) / 2 = 1. C
        // belongs to E2 and is left out.
        Assert.Contains("Average: start 1.5; current 2.5; target 3.5; gap 1", b.Html);
    }

    [Fact]
    public async Task EmpSkillProfile2FiltersBySkillsAToD()
    {
        string n = Unique("R13");
        int co = await Company(n + "Co"), d = await Dept(n + "D", co);
        int e1 = await Emp(n + "E1", co, d), e2 = await Emp(n + "E2", co, d);
        int[] a = await Skill(n + "SkillA"), other = await Skill(n + "Other");
        // Both employees have skill A. E1 also has an "Other" skill, which the skill A filter must
        // drop.
        await Assessment(2031, (e1, a[3], 1, 2, 4), (e2, a[3], 2, 2, 3), (e1, other[3], 1, 1, 5));

        var b = await Browser.SignIn();
        await b.Get("SOLRALOR/rptEmpSkillprofile2.aspx");
        // Skill A is picked at level 1 (a[0]), and that matches the level-4 skills below it. The
        // title box sets the file's heading.
        var filters = new[] { (P + "ccdYear", "2031"), (P + "ccdNo", ""), (P + "ccdSkillA", Pick(a[0], n + "SkillA L1")),
            (P + "ccdCompanyID", Pick(co, n + "Co")), (P + "txtTitle", n + " profiles") };
        await b.Post(filters.Append((P + "btnExport", "Export")).ToArray());
        AssertDownload(b);
        Assert.Contains("<h3>" + n + " profiles</h3>", b.Html);
        Assert.Contains("Skill A: " + n + "SkillA L1;", b.Html);
        Assert.Contains(Cells(n + "E1", n + "E1 Name", n + "D", n + "SkillA L3", n + "SkillA", 1, 2, 4, 2), b.Html);
        // E2: start 2, current 2, target 3, gap 1.
        Assert.Contains(Cells(n + "E2", n + "E2 Name", n + "D", n + "SkillA L3", n + "SkillA", 2, 2, 3, 1), b.Html);
        Assert.DoesNotContain(n + "Other", b.Html);
        // Averages over the two A rows: start 1.5, current 2, target 3.5, gap (2 + 1) / 2 = 1.5.
        Assert.Contains("Average: start 1.5; current 2; target 3.5; gap 1.5", b.Html);

        // Nobody matches: the file comes with no rows and the averages at 0.
        await b.Get("SOLRALOR/rptEmpSkillprofile2.aspx");
        // The same filters plus an employee code that matches nobody.
        await b.Post(filters.Append((P + "txtEmpID", n + "Nobody")).Append((P + "btnExport", "Export")).ToArray());
        AssertDownload(b);
        // No data rows at all, so the file holds no <td> cells.
        Assert.DoesNotContain("<td>", b.Html);
        Assert.Contains("Average: start 0; current 0; target 0; gap 0", b.Html);
    }
}
