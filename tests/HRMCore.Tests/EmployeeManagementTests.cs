/*
 * Drives the employee-management and report pages through the shared Browser helper. Each test
 * seeds its own employees by SQL under a unique code prefix, signs in as the admin and searches
 * the grid by that prefix, which keeps rows from other tests out. It then posts fields named by
 * the ASP.NET row prefixes and reads the result back from both the HTML and the database. Row,
 * Selected and Input extract names and values with regular expressions, so they depend on the
 * markup the pages emit. Examples: a bare <tr>, name as the first attribute of a select, and
 * selected before value in an option.
 */
using System.Text.RegularExpressions;

namespace HRMCore.Tests;

/// <summary>Employee management (MHR, SOLRALOR): bulk status and export, reporting lines, assessors, flows, delegation,
/// pickers, HR import, new-employee report.</summary>
public class EmployeeManagementTests
{
    /// <summary>
    /// This is the naming-container prefix that every server control of the content area carries in
    /// its posted name.
    /// </summary>
    private const string P = "ctl00$CPH$";

    /// <summary>A unique code prefix for one test ("I9" + a tag + a random part).</summary>
    private static string Code(string tag) => "I9" + tag + Random.Shared.Next(100000, 999999);

    /// <summary>Adds an employee of Head Company / Production / Assembly (seed rows of db/04_hr.sql); returns its id.</summary>
    private static async Task<string> AddEmployee(string code, string fullName, string joinDate = "2019-04-01")
    {
        // The fixed ids 1, 2, 3, 1, 1, 1 point at the seed rows named in the summary. FirstName is
        // left empty, and the name goes into both LastName and FullName.
        await Browser.Sql(@"INSERT INTO tblHR_Employee (EmployeeCode, FirstName, LastName, FullName, JoinDate, CompanyID, DeptID,
            SectionID, PositionID, JobTitleID, EmployeeStatusID) VALUES (@c, '', @n, @n, @j, 1, 2, 3, 1, 1, 1)",
            ("@c", code), ("@n", fullName), ("@j", joinDate));
        // If the code is not found, Convert.ToString of null or DBNull returns "", so callers get
        // an empty string rather than null.
        return Convert.ToString(await Browser.Sql("SELECT EmployeeID FROM tblHR_Employee WHERE EmployeeCode = @c", ("@c", code)));
    }

    /// <summary>The grid row (its naming prefix, e.g. ctl00$CPH$dtgList$ctl02$) whose cell shows this text.</summary>
    private static string Row(Browser b, string grid, string cellText)
    {
        // Rows are tried in document order and the first match wins. Only tags written exactly as
        // <tr> are considered.
        foreach (Match m in Regex.Matches(b.Html, @"<tr>(.*?)</tr>", RegexOptions.Singleline))
        {
            // Group 1 captures a prefix such as ctl00$CPH$dtgList$ctl02$. Callers append a control
            // name to it, for example "chkSelect".
            var name = Regex.Match(m.Groups[1].Value, $@"name=""({Regex.Escape(P + grid)}\$ctl\d+\$)");
            // The cell text must fill a whole cell, between > and <. So a search for code "…A"
            // does not match a cell showing "…AB".
            if (name.Success && m.Groups[1].Value.Contains($">{cellText}<")) return name.Groups[1].Value;
        }
        // Throwing XunitException fails the test with a readable message instead of letting a null
        // prefix build wrong field names.
        throw new Xunit.Sdk.XunitException($"No row of {grid} shows {cellText}");
    }

    /// <summary>The value of the selected option of a drop-down, by name.</summary>
    private static string Selected(Browser b, string name)
    {
        var select = Regex.Match(b.Html, $@"<select name=""{Regex.Escape(name)}""[^>]*>(.*?)</select>", RegexOptions.Singleline);
        // If no option is marked selected, the failed match yields "" and not an exception, so the
        // assertion reports a mismatch.
        return Regex.Match(select.Groups[1].Value, @"<option selected=""selected"" value=""([^""]*)""").Groups[1].Value;
    }

    /// <summary>The input tag of this name.</summary>
    private static string Input(Browser b, string name) =>
        Regex.Match(b.Html, $@"<input[^>]*name=""{Regex.Escape(name)}""[^>]*>").Value;

    [Fact]
    public async Task ManagementSavesTheStatusOfSeveralEmployeesAndExportsTheListToExcel()
    {
        string prefix = Code("M");
        await AddEmployee(prefix + "A", "Ha Van Manh");
        await AddEmployee(prefix + "B", "Ha Thi Mai");
        var b = await Browser.SignIn();
        await b.Get("MHR/EmpManagement.aspx");
        await b.Post((P + "txtEmployeeCode", prefix), (P + "btnSearch", "Search"));
        string rowA = Row(b, "dtgList", prefix + "A"), rowB = Row(b, "dtgList", prefix + "B");
        // The status starts at "1" because AddEmployee writes EmployeeStatusID 1.
        Assert.Equal("1", Selected(b, rowA + "cboStatus"));

        // Both rows' statuses go in one Save, which checks that the page stores several rows at
        // once.
        await b.Post((rowA + "cboStatus", "3"), (rowB + "cboStatus", "2"), (P + "btnSave", "Save"));
        Assert.Equal("Saved successfully.", b.Text("ctl00_CPH_lblMessage"));
        // The grid is re-rendered after the save, so each row prefix is looked up again instead of
        // reusing rowA and rowB.
        Assert.Equal("3", Selected(b, Row(b, "dtgList", prefix + "A") + "cboStatus"));
        Assert.Equal("2", Selected(b, Row(b, "dtgList", prefix + "B") + "cboStatus"));

        await b.Get("MHR/EmpManagement.aspx");
        // A fresh GET still shows the earlier search code in the box. The export that follows
        // posts no code and relies on that kept filter.
        Assert.Contains($"value=\"{prefix}\"", Input(b, P + "txtEmployeeCode"));
        await b.Post((P + "btnExport", "Export"));
        // ContentDisposition is null when the response is not a download. The ?? "" turns that
        // into a failed Contains instead of a NullReferenceException.
        Assert.Contains("Excel.xls", b.Response.Content.Headers.ContentDisposition?.ToString() ?? "");
        Assert.Contains("Employee list", b.Html);
        Assert.Contains($"<td>{prefix}A</td>", b.Html);
        Assert.Contains("Ha Thi Mai", b.Html);
        Assert.Contains("<b>Head Company</b>", b.Html);
    }

    [Fact]
    public async Task LineManagerPickedInThePopupAndRoleAreSavedForTheTickedEmployee()
    {
        string code = Code("R"), boss = Code("S");
        string id = await AddEmployee(code, "Do Van Rang");
        string bossId = await AddEmployee(boss, "Do Thi Sen");
        var b = await Browser.SignIn();
        await b.Get("MHR/FrmEmpReportToAssign.aspx");
        await b.Post((P + "txtEmployeeCode", code), (P + "btnSearch", "Search"));
        string row = Row(b, "dtgList", code);
        // The quotes and ampersand in the link's javascript are HTML-encoded as &#39; and &amp;.
        // Groups 1 and 2 capture the client ids of the row's name and id fields, which the popup
        // needs to write its result back.
        var link = Regex.Match(b.Html, $@"href=""javascript:var PopUpWin = ShowDialog\(&#39;\.\./MHR/PopupEmpReportTo\.aspx\?NameClientID=([^&]*)&amp;IDClientID=([^&]*)&#39;\)""");
        Assert.True(link.Success);

        // The picker lists the employees; the chosen one goes back to the row's two fields.
        var popup = await Browser.SignIn();
        await popup.Get($"MHR/PopupEmpReportTo.aspx?NameClientID={link.Groups[1].Value}&IDClientID={link.Groups[2].Value}");
        Assert.Contains(">Nguyen Van An<", popup.Html);
        await popup.Post((P + "txtEmployeeCode", boss), (P + "btnSearch", "Search"));
        // ctl02 is the first data row after the DataGrid header. The captured target is that row's
        // select link.
        var select = Regex.Match(popup.Html, @"__doPostBack\(&#39;(ctl00\$CPH\$dgUser\$ctl02\$ctl\d+)&#39;");
        // Posting __EVENTTARGET with an empty argument reproduces what the link's __doPostBack
        // call would send.
        await popup.Post(("__EVENTTARGET", select.Groups[1].Value), ("__EVENTARGUMENT", ""));
        // The script returns the picked id and name together with the two client ids, so the
        // opener knows which row's fields to fill.
        Assert.Contains($"ReturnDataToOpener('{bossId}','Do Thi Sen','{link.Groups[1].Value}','{link.Groups[2].Value}')", popup.Html);

        // The test fills txtReportToID directly with the value the popup would have written. The
        // name field is not posted; the reload below shows it anyway.
        await b.Post((row + "chkSelect", "on"), (row + "cboRole", "2"), (row + "txtReportToID", bossId), (P + "btnSave", "Save"));
        Assert.Equal("Saved successfully.", b.Text("ctl00_CPH_lblMessage"));
        row = Row(b, "dtgList", code);
        Assert.Equal("2", Selected(b, row + "cboRole"));
        Assert.Contains("value=\"Do Thi Sen\"", Input(b, row + "txtReportToName"));
        // After the save, the row links to the delegation page with the employee's own id as
        // Value.
        Assert.Contains($"ShowDialog(&#39;../MHR/EmpDelegateTo.aspx?Value={id}&#39;)", b.Html);
    }

    [Fact]
    public async Task TheRoleSavedOnTheReportingLineIsTheUsersRoleAtTheNextSignIn()
    {
        string code = Code("L"), user = Code("U");
        string id = await AddEmployee(code, "Vu Van Luong");
        // The password is stored as the uppercase hex MD5 of "pw", which is the pair that SignIn
        // with local: true is given.
        await Browser.Sql("INSERT INTO tblSYS_User (UserName, Password, sFullName, EmployeeID) VALUES (@u, UPPER(MD5('pw')), @u, @e)", ("@u", user), ("@e", id));
        // This grants FRun on menu 113 to the new user, so the user can open the page checked
        // below.
        await Browser.Sql("INSERT INTO tblSYS_UserGroupRight (MenuID, UserID, FRun) SELECT 113, UserID, 1 FROM tblSYS_User WHERE UserName = @u", ("@u", user));
        var staff = await Browser.SignIn(user, "pw", local: true);
        await staff.Get("ELNEBEX/PlanManagement.aspx");
        Assert.DoesNotContain(P + "btAddNew", staff.Html); // the training staff's button (role above 2)

        var b = await Browser.SignIn();
        await b.Get("MHR/FrmEmpReportToAssign.aspx");
        await b.Post((P + "txtEmployeeCode", code), (P + "btnSearch", "Search"));
        string row = Row(b, "dtgList", code);
        // Only the role changes; no report-to id is posted for this row.
        await b.Post((row + "chkSelect", "on"), (row + "cboRole", "3"), (P + "btnSave", "Save"));

        // A new sign-in is needed because, as the test name states, the role takes effect at the
        // next sign-in.
        staff = await Browser.SignIn(user, "pw", local: true);
        await staff.Get("ELNEBEX/PlanManagement.aspx");
        Assert.Contains(P + "btAddNew", staff.Html);
    }

    [Fact]
    public async Task AssessmentReviewerAndRoleAreSavedForTheTickedEmployee()
    {
        string code = Code("A"), reviewer = Code("V");
        await AddEmployee(code, "Mai Van Anh");
        string reviewerId = await AddEmployee(reviewer, "Mai Thi Vy");
        var b = await Browser.SignIn();
        await b.Get("MHR/AssReportToAssign.aspx");
        await b.Post((P + "txtEmployeeCode", code), (P + "btnSearch", "Search"));
        string row = Row(b, "dtgList", code);

        await b.Post((row + "chkSelect", "on"), (row + "cboRole", "2"), (row + "txtReportToID", reviewerId), (P + "btnSave", "Save"));
        row = Row(b, "dtgList", code);
        Assert.Equal("2", Selected(b, row + "cboRole"));
        Assert.Contains("value=\"Mai Thi Vy\"", Input(b, row + "txtReportToName"));
        // Reading tblHR_AssEmpReportTo checks the stored reviewer id, not just the name shown in
        // the grid.
        Assert.Equal(reviewerId, Convert.ToString(await Browser.Sql("SELECT ReportToID FROM tblHR_AssEmpReportTo WHERE EmployeeID = (SELECT EmployeeID FROM tblHR_Employee WHERE EmployeeCode = @c)", ("@c", code))));
    }

    [Fact]
    public async Task SavingWithNoRowTickedSaysSoAndSavesNothing()
    {
        string code = Code("N");
        string id = await AddEmployee(code, "Trinh Van Nam");
        var b = await Browser.SignIn();
        await b.Get("MHR/FrmEmpReportToAssign.aspx");
        await b.Post((P + "txtEmployeeCode", code), (P + "btnSearch", "Search"));
        string row = Row(b, "dtgList", code);
        // The role is changed but chkSelect is not posted, so no row counts as ticked.
        await b.Post((row + "cboRole", "3"), (P + "btnSave", "Save"));
        Assert.Equal("Please select at least an item to Save.", b.Text("ctl00_CPH_lblMessage"));
        // The assertion expects no RoleID for this employee, meaning nothing was written for the
        // unticked row.
        Assert.Null(await Browser.Sql("SELECT RoleID FROM tblHR_EmpReportTo WHERE EmployeeID = @id", ("@id", id)));
    }

    [Fact]
    public async Task FlowsShowTheLinesUpToTheTop()
    {
        string prefix = Code("F");
        string staff = await AddEmployee(prefix + "1", "Lam Van Tu");
        string lead = await AddEmployee(prefix + "2", "Lam Thi Ba");
        string head = await AddEmployee(prefix + "3", "Lam Van Mot");
        // This builds the chain staff → lead (role 1) → head (role 2). The flow page joins the
        // managers above the staff member with " / ".
        await Browser.Sql("INSERT INTO tblHR_EmpReportTo (EmployeeID, ReportToID, RoleID) VALUES (@s, @l, 1), (@l, @h, 2)",
            ("@s", staff), ("@l", lead), ("@h", head));
        // The assessment line skips the lead and goes straight from staff to head, so the
        // assessment flow shows the head's code.
        await Browser.Sql("INSERT INTO tblHR_AssEmpReportTo (EmployeeID, ReportToID, AssRoleID) VALUES (@s, @h, 1)", ("@s", staff), ("@h", head));
        var b = await Browser.SignIn();

        await b.Get("MHR/MHR_EmpReportToFlow.aspx");
        await b.Post((P + "txtEmployeeCode", prefix + "1"), (P + "btnSearch", "Search"));
        Assert.Contains("<td>Lam Van Tu</td>", b.Html);
        Assert.Contains("<td>Staff</td>", b.Html);
        Assert.Contains("<td>Lam Thi Ba / Lam Van Mot</td>", b.Html);

        // No search is posted on this page; the assertions expect the seeded employee's rows to be
        // shown anyway.
        await b.Get("MHR/AssEmpReportToFlow.aspx");
        Assert.Contains("<td>Lam Van Tu</td>", b.Html);
        Assert.Contains("<td>Staff</td>", b.Html);
        Assert.Contains($"<td>{prefix}3</td>", b.Html);
    }

    [Fact]
    public async Task DelegationIsSavedAnOverlappingPeriodRefusedAndTheRowDeleted()
    {
        string id = await AddEmployee(Code("D"), "Quach Van Dat");
        string other = await AddEmployee(Code("E"), "Quach Thi Em");
        var b = await Browser.SignIn();
        await b.Get("MHR/EmpDelegateTo.aspx?Value=" + id);
        Assert.Equal("Quach Van Dat", b.Text("ctl00_CPH_lblFullName"));

        // Dates are posted day/month/year. The delegate is picked from cboEmpDelegateID by
        // employee id.
        await b.Post((P + "cboEmpDelegateID", other), (P + "txtFromDate", "01/03/2031"), (P + "txtToDate", "10/03/2031"), (P + "btnSave", "Save"));
        Assert.Equal("Saved successfully.", b.Text("ctl00_CPH_lblMessage"));
        Assert.Contains("<td>Quach Thi Em</td><td>", b.Html);
        Assert.Contains("<td>01/03/2031</td><td>10/03/2031</td>", b.Html);

        // The second period starts inside the first one for the same delegate, so the save is
        // refused with the period echoed in the message.
        await b.Post((P + "cboEmpDelegateID", other), (P + "txtFromDate", "05/03/2031"), (P + "txtToDate", "20/03/2031"), (P + "btnSave", "Save"));
        Assert.Equal("This From Date [05/03/2031] and To Date [20/03/2031] is exist! Please choose another date!", b.Text("ctl00_CPH_lblMessage"));
        // The refused save leaves exactly one delegation row for this employee.
        Assert.Equal(1L, Convert.ToInt64(await Browser.Sql("SELECT COUNT(*) FROM tblHR_EmpDelegateTo WHERE EmployeeID = @id", ("@id", id))));

        // The grid row is found by its From-date cell; its chkSelect is then ticked for Delete.
        string row = Row(b, "grdDelegateTo", "01/03/2031");
        await b.Post((row + "chkSelect", "on"), (P + "btnDelete", "Delete"));
        Assert.DoesNotContain("01/03/2031", b.Html);
        Assert.Equal(0L, Convert.ToInt64(await Browser.Sql("SELECT COUNT(*) FROM tblHR_EmpDelegateTo WHERE EmployeeID = @id", ("@id", id))));
    }

    [Fact]
    public async Task AnAbsenceAddedAfterAnEditKeepsTheEditedOne()
    {
        string id = await AddEmployee(Code("D"), "Tang Van Duc");
        string other = await AddEmployee(Code("E"), "Tang Thi Em");
        var b = await Browser.SignIn();
        await b.Get("MHR/EmpDelegateTo.aspx?Value=" + id);
        await b.Post((P + "cboEmpDelegateID", other), (P + "txtFromDate", "01/05/2031"), (P + "txtToDate", "10/05/2031"), (P + "btnSave", "Save"));
        // The Edit link's target is the row prefix plus ctl00, posted as a __doPostBack would post
        // it.
        await b.Post(("__EVENTTARGET", Row(b, "grdDelegateTo", "01/05/2031") + "ctl00"), ("__EVENTARGUMENT", "")); // Edit
        // Only the To date is posted with Save, so this save edits the row opened by Edit.
        await b.Post((P + "txtToDate", "12/05/2031"), (P + "btnSave", "Save"));
        await b.Post((P + "cboEmpDelegateID", other), (P + "txtFromDate", "01/06/2031"), (P + "txtToDate", "05/06/2031"), (P + "btnSave", "Save"));
        Assert.Contains("<td>01/05/2031</td><td>12/05/2031</td>", b.Html);
        Assert.Contains("<td>01/06/2031</td><td>05/06/2031</td>", b.Html);
        // A count of two shows that adding the new period did not overwrite the edited row.
        Assert.Equal(2L, Convert.ToInt64(await Browser.Sql("SELECT COUNT(*) FROM tblHR_EmpDelegateTo WHERE EmployeeID = @id", ("@id", id))));
    }

    [Fact]
    public async Task EmployeePopupHandsThePickedIdsNamesAndDepartmentsBack()
    {
        string prefix = Code("P");
        string a = await AddEmployee(prefix + "A", "Vo Van Phuc");
        string c = await AddEmployee(prefix + "C", "Vo Thi Cam");
        var b = await Browser.SignIn();
        await b.Get("MHR/EmpPopup.aspx");
        await b.Post((P + "txtEmployeeCode", prefix), (P + "btnSearch", "Search"));
        // Both rows are ticked in one post, and cmdSelect returns them together.
        await b.Post((Row(b, "dtgList", prefix + "A") + "chkSelect", "on"), (Row(b, "dtgList", prefix + "C") + "chkSelect", "on"),
            (P + "cmdSelect", "Select"));
        // Ids, names and departments come back as comma-joined lists in grid order. Both
        // departments are Production because AddEmployee always uses DeptID 2.
        Assert.Contains($"ReturnDataToOpener('{a},{c}','Vo Van Phuc,Vo Thi Cam','Production,Production')", b.Html);
    }

    [Fact]
    public async Task ImportOffersItsTemplateAndRefusesAFileThatIsNoWorkbook()
    {
        var b = await Browser.SignIn();
        await b.Get("MHR/HRImports.aspx?tabid=1");
        Assert.Contains("return ViewTemplate(&#39;TemplateExcel/HR_Employee.xls&#39;);", b.Html);
        // The template is fetched with a separate client that has no session, so the file must be
        // served without signing in.
        using var http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/") };
        // The template content holds an HTML table header, which the assertion looks for.
        Assert.Contains("<th>Code</th>", await http.GetStringAsync("MHR/TemplateExcel/HR_Employee.xls"));

        // An .xls file is saved under Upload and read through OleDb, which Mono lacks (see the README): the page shows
        // the code's own message, and the site goes on answering.
        await b.PostWithFile(P + "txtFile", "staff.xls", new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, (P + "btnViewGrid", "View"));
        Assert.Equal("Please select file excel!", b.Text("ctl00_CPH_lblErr"));
        // A .txt file is refused by its extension, and the file name appears in the message.
        await b.PostWithFile(P + "txtFile", "staff.txt", new byte[] { 65, 66 }, (P + "btnViewGrid", "View"));
        Assert.Equal("This file is staff.txt, not file Excel", b.Text("ctl00_CPH_lblErr"));
        // Save without a viewed grid is refused with its own message.
        await b.Post((P + "btnSaveGrid", "Save"));
        Assert.Equal("Please select file Excel and view grid before click save!", b.Text("ctl00_CPH_lblErr"));
    }

    [Fact]
    public async Task NewEmployeesOfThePeriodAreExportedFromBothReportPages()
    {
        string prefix = Code("J");
        // One employee joins inside the February 2024 period and one a year earlier. Only the
        // first may appear in either export.
        await AddEmployee(prefix + "1", "Kieu Van Moi", "2024-02-10");
        await AddEmployee(prefix + "2", "Kieu Thi Cu", "2023-02-10");
        var b = await Browser.SignIn();
        // Both report pages share the same field names, so one loop body tests both.
        foreach (var page in new[] { "SOLRALOR/HR_ListEmpNew.aspx", "SOLRALOR/HR_EmpCV.aspx" })
        {
            await b.Get(page);
            // The employee code box sits inside the UcEmpReport1 user control, which adds its id
            // to the posted name.
            await b.Post((P + "UcEmpReport1$txtEmployeeCode", prefix), (P + "txtFromDate", "01/02/2024"), (P + "txtToDate", "29/02/2024"),
                (P + "cmdExport", "Export"));
            Assert.Contains("Excel.xls", b.Response.Content.Headers.ContentDisposition?.ToString() ?? "");
            Assert.Contains("From 01/02/2024 to 29/02/2024", b.Html);
            Assert.Contains($"<td>{prefix}1</td><td>Kieu Van Moi</td>", b.Html);
            // The join date is rendered day/month/year.
            Assert.Contains("10/02/2024", b.Html);
            Assert.DoesNotContain("Kieu Thi Cu", b.Html);
        }
    }
}
