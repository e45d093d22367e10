namespace HRMCore.Tests;

/// <summary>The sign-in page (Login.aspx).</summary>
public class LoginTests
{
    [Fact]
    public async Task SignInPageShowsTheFormAndAWrongPasswordStaysThereWithTheError()
    {
        var browser = new Browser();
        await browser.Get("Login.aspx");
        foreach (var id in new[] { "txtUserName", "txtPassword", "rdDomain", "rdLocal", "btnLogin" })
            Assert.Contains($"id=\"{id}\"", browser.Html);

        await browser.Post(("txtUserName", "nobody"), ("txtPassword", "wrong"), ("Account", "rdDomain"), ("btnLogin", "Login"));

        Assert.EndsWith("/Login.aspx", browser.Url.AbsolutePath);
        // FormLogin's licence check runs last and its text replaces any earlier one: the licence
        // ships empty, so every sign-in ends with it.
        Assert.Equal("Invalid Licence Key. Please try again!!!", browser.Text("lblError"));
    }
}
