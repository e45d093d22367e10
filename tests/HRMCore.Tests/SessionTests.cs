/*
 * Drives the site through the Browser helper: it signs in either as the system account or as local
 * accounts, then loads pages and posts forms. Each test checks the resulting URL, the HTML or an
 * element's text. The password tests insert an account straight into the user table and change its
 * password through the change-password form. They then open separate fresh sign-ins to show which
 * password still opens the home page.
 */
namespace HRMCore.Tests;

/// <summary>Signing in, the home page with its menu, and changing one's own password.</summary>
public class SessionTests
{
    /// <summary>Adds a local account straight to the user table, as an administrator's tool would.</summary>
    private static async Task AddUser(string user, string password, string fullName)
    {
        // The database computes the stored password as the upper-cased MD5 of the plain text, so a
        // later sign-in with the same text matches it.
        await Browser.Sql("INSERT INTO tblSYS_User (UserName, Password, sFullName) VALUES (@u, UPPER(MD5(@p)), @n)",
            ("@u", user), ("@p", password), ("@n", fullName));
    }

    [Fact]
    public async Task SystemAccountOpensTheHomePageWithTheMenu()
    {
        var browser = await Browser.SignIn("sa", "admin", local: false);
        await browser.Get("Default.aspx");
        // Only the path is compared, so a redirect away from the home page fails here even if the
        // query string differs.
        Assert.EndsWith("/Default.aspx", browser.Url.AbsolutePath);
        Assert.Contains("Welcome: System", browser.Html);
        Assert.Contains(">Human resources<", browser.Html);
        Assert.Contains("href=\"/MSYS/ListUser.aspx\"", browser.Html);
    }

    [Fact]
    public async Task WrongPasswordLeavesNoSession()
    {
        // A refused sign-in is observed indirectly: without a session, asking for Default.aspx
        // ends on Login.aspx.
        var browser = await Browser.SignIn("sa", "wrong", local: false);
        await browser.Get("Default.aspx");
        Assert.EndsWith("/Login.aspx", browser.Url.AbsolutePath);
    }

    [Fact]
    public async Task LocalUserChangesTheirPasswordAndTheOldOneNoLongerSignsIn()
    {
        await AddUser("lan", "old-pass", "Nguyen Thi Lan");
        var browser = await Browser.SignIn("lan", "old-pass", local: true);
        await browser.Get("MSYS/ChangePass.aspx");
        Assert.Equal("Nguyen Thi Lan", browser.Text("ctl00_CPH_lblFullName"));

        // Fields use their rendered names, prefixed by ctl00$CPH$; posting the button's name and
        // value makes the server raise the Save click.
        await browser.Post(("ctl00$CPH$txtOldPass", "old-pass"), ("ctl00$CPH$txtPassword", "new-pass"),
            ("ctl00$CPH$txtComfirmPass", "new-pass"), ("ctl00$CPH$cmdSave", "Save"));
        Assert.Equal("Password changed successfull!", browser.Text("ctl00_CPH_lblMessage"));

        // Each sign-in makes its own browser, so the old and new passwords are tested in sessions
        // that share nothing.
        var old = await Browser.SignIn("lan", "old-pass", local: true);
        await old.Get("Default.aspx");
        Assert.EndsWith("/Login.aspx", old.Url.AbsolutePath);
        var renewed = await Browser.SignIn("lan", "new-pass", local: true);
        await renewed.Get("Default.aspx");
        Assert.Contains("Welcome: Nguyen Thi Lan", renewed.Html);
    }

    [Fact]
    public async Task AWrongOldPasswordChangesNothing()
    {
        await AddUser("minh", "first-pass", "Tran Van Minh");
        var browser = await Browser.SignIn("minh", "first-pass", local: true);
        await browser.Get("MSYS/ChangePass.aspx");
        await browser.Post(("ctl00$CPH$txtOldPass", "not-it"), ("ctl00$CPH$txtPassword", "other-pass"),
            ("ctl00$CPH$txtComfirmPass", "other-pass"), ("ctl00$CPH$cmdSave", "Save"));
        Assert.Equal("Old pass is wrong. Please try again!!!", browser.Text("ctl00_CPH_lblMessage"));

        // The original password still opening the home page shows that the refused change stored
        // nothing.
        var again = await Browser.SignIn("minh", "first-pass", local: true);
        await again.Get("Default.aspx");
        Assert.Contains("Welcome: Tran Van Minh", again.Html);
    }
}
