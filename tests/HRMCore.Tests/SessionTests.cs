using MySqlConnector;

namespace HRMCore.Tests;

/// <summary>Signing in, the home page with its menu, and changing one's own password.</summary>
public class SessionTests
{
    private static async Task<Browser> SignIn(string user, string password, bool local)
    {
        var browser = new Browser();
        await browser.Get("Login.aspx");
        await browser.Post(("txtUserName", user), ("txtPassword", password), ("Account", local ? "rdLocal" : "rdDomain"), ("btnLogin", "Login"));
        // The licence ships empty, so FormLogin always ends with this text; the session it set stays.
        Assert.Equal("Invalid Licence Key. Please try again!!!", browser.Text("lblError"));
        return browser;
    }

    /// <summary>Adds a local account straight to the user table, as an administrator's tool would.</summary>
    private static async Task AddUser(string user, string password, string fullName)
    {
        await using var db = new MySqlConnection("Server=127.0.0.1;Port=3306;User ID=hrm;Password=hrm;Database=hrm");
        await db.OpenAsync();
        var cmd = new MySqlCommand("INSERT INTO tblSYS_User (UserName, Password, sFullName) VALUES (@u, UPPER(MD5(@p)), @n)", db);
        cmd.Parameters.AddWithValue("@u", user);
        cmd.Parameters.AddWithValue("@p", password);
        cmd.Parameters.AddWithValue("@n", fullName);
        await cmd.ExecuteNonQueryAsync();
    }

    [Fact]
    public async Task SystemAccountOpensTheHomePageWithTheMenu()
    {
        var browser = await SignIn("sa", "admin", local: false);
        await browser.Get("Default.aspx");
        Assert.EndsWith("/Default.aspx", browser.Url.AbsolutePath);
        Assert.Contains("Welcome: System", browser.Html);
        Assert.Contains(">Human resources<", browser.Html);
        Assert.Contains("href=\"/MSYS/ListUser.aspx\"", browser.Html);
    }

    [Fact]
    public async Task WrongPasswordLeavesNoSession()
    {
        var browser = await SignIn("sa", "wrong", local: false);
        await browser.Get("Default.aspx");
        Assert.EndsWith("/Login.aspx", browser.Url.AbsolutePath);
    }

    [Fact]
    public async Task LocalUserChangesTheirPasswordAndTheOldOneNoLongerSignsIn()
    {
        await AddUser("lan", "old-pass", "Nguyen Thi Lan");
        var browser = await SignIn("lan", "old-pass", local: true);
        await browser.Get("MSYS/ChangePass.aspx");
        Assert.Equal("Nguyen Thi Lan", browser.Text("ctl00_CPH_lblFullName"));

        await browser.Post(("ctl00$CPH$txtOldPass", "old-pass"), ("ctl00$CPH$txtPassword", "new-pass"),
            ("ctl00$CPH$txtComfirmPass", "new-pass"), ("ctl00$CPH$cmdSave", "Save"));
        Assert.Equal("Password changed successfull!", browser.Text("ctl00_CPH_lblMessage"));

        var old = await SignIn("lan", "old-pass", local: true);
        await old.Get("Default.aspx");
        Assert.EndsWith("/Login.aspx", old.Url.AbsolutePath);
        var renewed = await SignIn("lan", "new-pass", local: true);
        await renewed.Get("Default.aspx");
        Assert.Contains("Welcome: Nguyen Thi Lan", renewed.Html);
    }

    [Fact]
    public async Task AWrongOldPasswordChangesNothing()
    {
        await AddUser("minh", "first-pass", "Tran Van Minh");
        var browser = await SignIn("minh", "first-pass", local: true);
        await browser.Get("MSYS/ChangePass.aspx");
        await browser.Post(("ctl00$CPH$txtOldPass", "not-it"), ("ctl00$CPH$txtPassword", "other-pass"),
            ("ctl00$CPH$txtComfirmPass", "other-pass"), ("ctl00$CPH$cmdSave", "Save"));
        Assert.Equal("Old pass is wrong. Please try again!!!", browser.Text("ctl00_CPH_lblMessage"));

        var again = await SignIn("minh", "first-pass", local: true);
        await again.Get("Default.aspx");
        Assert.Contains("Welcome: Tran Van Minh", again.Html);
    }
}
