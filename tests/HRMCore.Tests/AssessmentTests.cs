using System.Net;
using System.Text.RegularExpressions;

namespace HRMCore.Tests;

/// <summary>Skill assessment (MASS): periods and their employees, reviewers and mailed links, skill profiles and checklist, roles and flow.</summary>
public class AssessmentTests
{
    private static readonly Random random = new Random();
    private static string Unique(string prefix) { lock (random) return prefix + random.Next(100000, 999999); }

    private static async Task<int> NewEmployee(string code, string name, string email = null)
    {
        await Browser.Sql("INSERT INTO tblHR_Employee (EmployeeCode, FullName, Email) VALUES (@c, @n, @m)", ("@c", code), ("@n", name), ("@m", email));
        return Convert.ToInt32(await Browser.Sql("SELECT EmployeeID FROM tblHR_Employee WHERE EmployeeCode = @c", ("@c", code)));
    }

    /// <summary>A local account of an employee with a page role (2 line manager) and the right to run the assessment pages.</summary>
    private static async Task NewUser(string user, int employeeId, int roles)
    {
        await Browser.Sql("INSERT INTO tblSYS_User (UserName, Password, sFullName, EmployeeID, Roles) VALUES (@u, UPPER(MD5('pass')), @u, @e, @r)",
            ("@u", user), ("@e", employeeId), ("@r", roles));
        await Browser.Sql("INSERT INTO tblSYS_UserGroupRight (MenuID, UserID, FRun, FEdit, FDel, FAdd, FApp) " +
            "SELECT MenuID, (SELECT UserID FROM tblSYS_User WHERE UserName = @u), 1, 1, 1, 1, 1 FROM tblSYS_Menu WHERE ModuleID = 'ASS'", ("@u", user));
    }

    private static async Task<int> NewPeriod(int year, string no, params int[] employees)
    {
        await Browser.Sql("INSERT INTO tblASS_Assessment ([Year], [No], [Date], Status) VALUES (@y, @n, '2026-03-05', 1)", ("@y", year), ("@n", no));
        int id = Convert.ToInt32(await Browser.Sql("SELECT AssID FROM tblASS_Assessment WHERE [Year] = @y AND [No] = @n", ("@y", year), ("@n", no)));
        foreach (int e in employees)
            await Browser.Sql("INSERT INTO tblASS_AssessEmp (AssID, EmployeeID) VALUES (@a, @e)", ("@a", id), ("@e", e));
        return id;
    }

    /// <summary>The HTML of the grid row (tr) that holds this cell text.</summary>
    private static string Row(string html, string cellText)
    {
        foreach (Match m in Regex.Matches(html, @"<tr\b[^>]*>(.*?)</tr>", RegexOptions.Singleline))
            if (Regex.IsMatch(m.Value, @">\s*" + Regex.Escape(WebUtility.HtmlEncode(cellText)) + @"\s*<")) return m.Value;
        return null;
    }

    /// <summary>The form name of the input of a grid row whose name ends with $id.</summary>
    private static string Field(string html, string cellText, string id)
    {
        string row = Row(html, cellText);
        Assert.True(row != null, $"no row with {cellText}");
        return Regex.Match(row, $@"name=""([^""]*\${id})""").Groups[1].Value;
    }

    /// <summary>Picks a cascading drop-down value as the browser would (extender state and list value).</summary>
    private static (string, string)[] Pick(string list, string extender, string value) =>
        new[] { ($"ctl00$CPH${extender}", value + ":::" + value), ($"ctl00$CPH${list}", value) };

    private static async Task<Browser> SearchPeriods(Browser browser, int year, string no, params (string, string)[] more)
    {
        await browser.Post(Pick("cboYear", "ccd1", year.ToString()).Concat(Pick("cboNo", "ccd2", no)).Concat(more).ToArray());
        return browser;
    }

    [Fact]
    public async Task A1_PeriodsAreSearchedCompletedExportedAndDeleted()
    {
        string no = Unique("A1-"), other = Unique("A1x-");
        int emp = await NewEmployee(Unique("A1E"), "Pham Van Binh");
        int kept = await NewPeriod(2026, no, emp);
        int gone = await NewPeriod(2026, other, emp);
        var browser = await Browser.SignIn();
        await browser.Get("MASS/AssessmentManagement.aspx");
        await SearchPeriods(browser, 2026, no, ("ctl00$CPH$btnSearch", "Search"));
        Assert.Contains("05/03/2026", Row(browser.Html, kept.ToString()));

        await SearchPeriods(browser, 2026, no, (Field(browser.Html, kept.ToString(), "cboStatus"), "2"),
            (Field(browser.Html, kept.ToString(), "txtRemark"), "All reviewed"), (Field(browser.Html, kept.ToString(), "chkSelect"), "on"),
            ("ctl00$CPH$btnSave", "Save"));
        string row = Row(browser.Html, kept.ToString());
        Assert.Matches(@"<option[^>]*selected[^>]*value=""2""|<option value=""2""[^>]*selected", row);
        Assert.Contains("All reviewed", row);

        await SearchPeriods(browser, 2026, no, ("ctl00$CPH$btnExport", "Export to Excel"));
        Assert.Contains("Excel.xls", browser.Response.Content.Headers.ContentDisposition?.ToString() ?? "");
        Assert.Contains("<b>" + no + "</b>", browser.Html);
        Assert.Contains("All reviewed", browser.Html);

        await browser.Get("MASS/AssessmentManagement.aspx");
        await SearchPeriods(browser, 2026, other, ("ctl00$CPH$btnSearch", "Search"));
        await SearchPeriods(browser, 2026, other, (Field(browser.Html, gone.ToString(), "chkSelect"), "on"), ("ctl00$CPH$btnDelete", "Delete"));
        Assert.Null(Row(browser.Html, gone.ToString()));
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
        string id = browser.Url.Query.Split('=')[1];
        Assert.Equal(no, browser.Text("ctl00_CPH_lblPerfNo"));

        // The picker hands its ids to txtEmpListID and presses cmdSaveData.
        await browser.Post(("ctl00$CPH$txtEmpListID", $"{e1},{e2},{e3}"), ("ctl00$CPH$cmdSaveData", ""));
        Assert.NotNull(Row(browser.Html, "Vo Van Nam"));
        await browser.Post((Field(browser.Html, "Vo Van Nam", "chkSelect"), "on"), ("ctl00$CPH$btnDelete", "Delete"));
        Assert.Null(Row(browser.Html, "Vo Van Nam"));
        await browser.Post(("ctl00$CPH$btnSave", "Save"));

        await browser.Get("MASS/NewAssessment.aspx?Value=" + id);
        Assert.Equal("10/04/2027", browser.Text("ctl00_CPH_lblDate"));
        Assert.NotNull(Row(browser.Html, "Le Thi Hoa"));
        Assert.NotNull(Row(browser.Html, "Dang Thi Mai"));
        Assert.Null(Row(browser.Html, "Vo Van Nam"));

        await Browser.Sql("UPDATE tblASS_Assessment SET Status = 2 WHERE AssID = @a", ("@a", id));
        await browser.Get("MASS/NewAssessment.aspx?Value=" + id);
        Assert.Matches(@"id=""ctl00_CPH_btnSave""[^>]*disabled|disabled[^>]*id=""ctl00_CPH_btnSave""", browser.Html);
        Assert.Matches(@"id=""ctl00_CPH_btnAdd""[^>]*disabled|disabled[^>]*id=""ctl00_CPH_btnAdd""", browser.Html);
    }

    [Fact]
    public async Task A2_ASecondPeriodWithTheSameYearAndNumberIsRefused()
    {
        string no = Unique("A2d-");
        await NewPeriod(2027, no);
        var browser = await Browser.SignIn();
        await browser.Get("MASS/NewAssessment.aspx");
        await browser.Post(("ctl00$CPH$txtYear", "2027"), ("ctl00$CPH$txtNo", no), ("ctl00$CPH$txtDate", "11/04/2027"), ("ctl00$CPH$btnSave", "Save"));
        Assert.Equal("Period is exists", browser.Text("ctl00_CPH_lblMessage"));
        Assert.Equal(1L, Convert.ToInt64(await Browser.Sql("SELECT COUNT(*) FROM tblASS_Assessment WHERE [No] = @n", ("@n", no))));
    }
}
