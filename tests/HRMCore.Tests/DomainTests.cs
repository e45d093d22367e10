/*
 * Covers the domain account paths end to end. Each test first links a directory user to a fresh
 * employee row, either by SQL through LinkedEmployee or through the admin import page. It then
 * signs in as that user and checks the landing path and the welcome text. LinkedEmployee writes
 * the employee, then the domain-user row, then the user row, because the user row copies FullName
 * and EmployeeID from the employee it has just found by code. The Windows sign-in test skips
 * Browser and sends Basic credentials with a bare HttpClient.
 */
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;

namespace HRMCore.Tests;

/// <summary>
/// Domain accounts: sign-in against the directory (the LDAP stand-in, stubs/Ldap/users.txt), the import and linking
/// of domain users (MSYS/ListAccountDomain.aspx) and the automatic Windows sign-in (the stand-in on port 8081).
/// Each test takes its own directory user.
/// </summary>
public class DomainTests
{
    /// <summary>A new employee linked to the domain user, as ListAccountDomain's Save leaves them; returns the name.</summary>
    private static async Task<string> LinkedEmployee(string domainUser)
    {
        // The eight random hex characters make the code unique, for example "DOM" plus "3f2a9c1b".
        // The lookup by EmployeeCode further down then finds only this employee.
        string code = "DOM" + Guid.NewGuid().ToString("N")[..8], name = "Domain " + code;
        await Browser.Sql("INSERT INTO tblHR_Employee (EmployeeCode, FullName) VALUES (@c, @n)", ("@c", code), ("@n", name));
        // INSERT IGNORE turns a duplicate-key error into a warning, so a domain-user row left by
        // an earlier test or run does not stop the setup.
        await Browser.Sql("INSERT IGNORE INTO tblSYS_UserDomain (UserName) VALUES (@u)", ("@u", domainUser));
        // Any earlier link of this user name is dropped first, so the sign-in resolves to the
        // employee made just above and not to one from another test.
        await Browser.Sql("DELETE FROM tblSYS_User WHERE UserName = @u", ("@u", domainUser));
        // No Password column is written here, unlike the local user in EmployeeManagementTests, so
        // this row holds only the name, display name and employee link.
        await Browser.Sql("INSERT INTO tblSYS_User (UserName, sFullName, EmployeeID) SELECT @u, FullName, EmployeeID FROM tblHR_Employee WHERE EmployeeCode = @c",
            ("@u", domainUser), ("@c", code));
        return name;
    }

    [Fact]
    public async Task DomainUserSignsInWithTheDirectoryPassword()
    {
        string name = await LinkedEmployee("tle");
        var browser = await Browser.SignIn("tle", "Domain-Pass2");
        await browser.Get("Default.aspx");
        // The path check proves that asking for Default.aspx was not sent back to Login.aspx.
        Assert.EndsWith("/Default.aspx", browser.Url.AbsolutePath);
        Assert.Contains("Welcome: " + name, browser.Html);
        Assert.DoesNotContain("ChangePass.aspx", browser.Html);   // a domain account changes its password in the domain
    }

    [Fact]
    public async Task AWrongDomainPasswordIsRefused()
    {
        await LinkedEmployee("tle");
        // This password differs from the one the first test accepts. A refusal shows up only as
        // where the next request lands, so the test requests Default.aspx and checks the path.
        var browser = await Browser.SignIn("tle", "Domain-Pass3");
        await browser.Get("Default.aspx");
        Assert.EndsWith("/Login.aspx", browser.Url.AbsolutePath);
    }

    [Fact]
    public async Task ImportedDomainUserIsLinkedToAnEmployeeWhoThenSignsIn()
    {
        string code = "DOM" + Guid.NewGuid().ToString("N")[..8];
        // The employee gets no user row, so the only link this test can observe is the one the
        // Save below makes.
        await Browser.Sql("INSERT INTO tblHR_Employee (EmployeeCode, FullName) VALUES (@c, 'Pham Thi Hoa')", ("@c", code));
        // Clearing any existing hpham user means the import starts from an unlinked directory user
        // on every run.
        await Browser.Sql("DELETE FROM tblSYS_User WHERE UserName = 'hpham'");
        var admin = await Browser.SignIn();
        await admin.Get("MSYS/ListAccountDomain.aspx");
        await admin.Post(("ctl00$CPH$btnGetUser", "Get users"));
        await admin.Post(("ctl00$CPH$txtEmployeeCode", code), ("ctl00$CPH$btnSearch", "Search"));
        // The search by the unique code narrows the grid, so the first cboListUser drop-down found
        // is this employee's. Group 1 is the row's naming prefix, reused to build the field names
        // below, and group 2 is its option list. Singleline lets the lazy match cross line breaks.
        var row = Regex.Match(admin.Html, @"name=""(ctl00\$CPH\$dtgList\$ctl\d+\$)cboListUser""[^>]*>(.*?)</select>", RegexOptions.Singleline);
        Assert.True(row.Success, "the employee's row");
        Assert.Contains(">hpham<", row.Groups[2].Value);           // the directory's users, pulled in by Get users
        Assert.Contains(">dnguyen<", row.Groups[2].Value);

        // One post sets the row's drop-down, ticks the row and presses Save, as a user would in a
        // single submit.
        await admin.Post((row.Groups[1].Value + "cboListUser", "hpham"), (row.Groups[1].Value + "chkSelect", "on"), ("ctl00$CPH$btnSave", "Save"));
        Assert.Matches(@"<td>\d+</td><td>hpham</td><td>" + code + "</td>", admin.Html);
        Assert.Contains("<option selected=\"selected\" value=\"hpham\">", admin.Html);
        await admin.Post(("ctl00$CPH$cmdUserLocal", "Local accounts"));
        Assert.EndsWith("/MSYS/ListAccount.aspx", admin.Url.AbsolutePath);

        var hoa = await Browser.SignIn("hpham", "Domain-Pass3");
        await hoa.Get("Default.aspx");
        Assert.Contains("Welcome: Pham Thi Hoa", hoa.Html);
    }

    [Fact]
    public async Task WindowsSignInOpensTheHomePageAsTheDomainUser()
    {
        string name = await LinkedEmployee("dnguyen");
        using var client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8081/"), Timeout = TimeSpan.FromMinutes(5) };
        Assert.Equal(401, (int)(await client.GetAsync("Default.aspx")).StatusCode);   // nginx asks for the domain user
        // The Basic scheme sends base64 of "user:password" in UTF-8. Because it is set on
        // DefaultRequestHeaders, every later request from this client carries it.
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes("dnguyen:Domain-Pass1")));
        var response = await client.GetAsync("Default.aspx");
        // RequestMessage.RequestUri is the address after any redirects the client followed, so a
        // bounce to Login.aspx would fail this check.
        Assert.EndsWith("/Default.aspx", response.RequestMessage.RequestUri.AbsolutePath);
        Assert.Contains("Welcome: " + name, await response.Content.ReadAsStringAsync());
    }
}
