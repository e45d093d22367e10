global using Xunit;
using System.Net;
using System.Text.RegularExpressions;
using MySqlConnector;

// One request at a time, as one user works: under concurrent requests Mono's fastcgi host now and then ends one with
// "Unable to reset abort because no abort was requested" (a 500 from any page).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HRMCore.Tests;

/// <summary>
/// A browser on the running site (./run test starts it at 127.0.0.1:8080): keeps the session
/// cookie, follows redirects, and posts a page's form back with its fields as a browser does.
/// </summary>
public class Browser
{
    private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri("http://127.0.0.1:8080/"),
        Timeout = TimeSpan.FromMinutes(5)
    };

    public Browser() { }
    private Browser(HttpClient shared) => client = shared;

    /// <summary>Another tab of this browser: the same session, a page of its own.</summary>
    public Browser NewTab() => new Browser(client);

    public string Html { get; private set; } = "";
    public Uri Url { get; private set; }
    /// <summary>The last response's headers (Content-Disposition of a download, …).</summary>
    public HttpResponseMessage Response { get; private set; }

    /// <summary>Signs in at Login.aspx. The licence ships empty, so every sign-in ends with its message; the session stays.</summary>
    public static async Task<Browser> SignIn(string user = "sa", string password = "admin", bool local = false)
    {
        var browser = new Browser();
        await browser.Get("Login.aspx");
        await browser.Post(("txtUserName", user), ("txtPassword", password), ("Account", local ? "rdLocal" : "rdDomain"), ("btnLogin", "Login"));
        Assert.Equal("Invalid Licence Key. Please try again!!!", browser.Text("lblError"));
        return browser;
    }

    /// <summary>Runs SQL on the test database (MariaDB behind the SQL Server stand-in); returns the first value read, if any.</summary>
    public static async Task<object> Sql(string sql, params (string Name, object Value)[] args)
    {
        await using var db = new MySqlConnection("Server=127.0.0.1;Port=3306;User ID=hrm;Password=hrm;Database=hrm");
        await db.OpenAsync();
        var cmd = new MySqlCommand(sql, db);
        foreach (var (name, value) in args) cmd.Parameters.AddWithValue(name, value);
        return await cmd.ExecuteScalarAsync();
    }

    /// <summary>From now on sends a desktop browser's user agent, for which the site renders its validators' script.</summary>
    public void AsDesktopBrowser() => client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36");

    /// <summary>Opens the popup that a ShowDialog('<paramref name="link"/>') link of the current page opens (link relative to the page).</summary>
    public Task<string> OpenDialog(string link)
    {
        Assert.Contains($"ShowDialog(&#39;{WebUtility.HtmlEncode(link)}&#39;)", Html);
        return Get(new Uri(Url, link).ToString());
    }

    public Task<string> Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

    /// <summary>
    /// Posts the form of the current page: its hidden, text and password inputs, checked boxes and
    /// radios and selected options, then <paramref name="fields"/> over them (the button pressed
    /// among them; a null value leaves the field out, as an unticked box).
    /// </summary>
    public Task<string> Post(params (string Name, string Value)[] fields) => PostWithFile(null, null, null, fields);

    /// <summary>Posts the form as multipart with one file in the file input <paramref name="fileField"/>.</summary>
    public Task<string> PostWithFile(string fileField, string fileName, byte[] content, params (string Name, string Value)[] fields)
    {
        var form = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
        {
            string type = Attr(m.Value, "type") ?? "text", name = Attr(m.Value, "name");
            if (name == null || type is "submit" or "button" or "image" or "reset") continue;
            if (type is "checkbox" or "radio" && !Regex.IsMatch(m.Value, @"\schecked\b", RegexOptions.IgnoreCase)) continue;
            form[name] = WebUtility.HtmlDecode(Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : ""));
        }
        foreach (Match m in Regex.Matches(Html, @"<select\b[^>]*name=""([^""]*)""[^>]*>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            var option = Regex.Match(m.Groups[2].Value, @"<option\b[^>]*selected[^>]*>", RegexOptions.IgnoreCase);
            if (option.Success) form[WebUtility.HtmlDecode(m.Groups[1].Value)] = WebUtility.HtmlDecode(Attr(option.Value, "value") ?? "");
        }
        foreach (Match m in Regex.Matches(Html, @"<textarea\b[^>]*name=""([^""]*)""[^>]*>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            form[WebUtility.HtmlDecode(m.Groups[1].Value)] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
        foreach (var (name, value) in fields) if (value == null) form.Remove(name); else form[name] = value;
        string action = Attr(Regex.Match(Html, @"<form\b[^>]*>", RegexOptions.IgnoreCase).Value, "action") ?? "";
        HttpContent body = new FormUrlEncodedContent(form);
        if (fileField != null)
        {
            var multipart = new MultipartFormDataContent();
            foreach (var (name, value) in form) multipart.Add(new StringContent(value), name);
            multipart.Add(new ByteArrayContent(content), fileField, fileName);
            body = multipart;
        }
        return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action)) { Content = body });
    }

    /// <summary>The text of the element with this id, tags removed.</summary>
    public string Text(string id)
    {
        var m = Regex.Match(Html, $@"<(\w+)\b[^>]*\bid=""{id}""[^>]*>(.*?)</\1>", RegexOptions.Singleline);
        return m.Success ? WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]*>", "")).Trim() : null;
    }

    /// <summary>The mails that reached the local SMTP sink (.run/mail/new of the checkout), raw text, oldest first.</summary>
    public static string[] Mails()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "run"))) dir = dir.Parent;
        var box = Path.Combine(dir.FullName, ".run", "mail", "new");
        return Directory.Exists(box)
            ? Directory.GetFiles(box).OrderBy(File.GetLastWriteTimeUtc).Select(File.ReadAllText).ToArray()
            : Array.Empty<string>();
    }

    private async Task<string> Send(HttpRequestMessage request)
    {
        var response = Response = await client.SendAsync(request);
        Url = response.RequestMessage.RequestUri;
        Html = await response.Content.ReadAsStringAsync();
        Assert.True(response.IsSuccessStatusCode, $"{(int)response.StatusCode} from {Url}: {Html}");
        return Html;
    }

    private static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, $@"\s{name}=""([^""]*)""", RegexOptions.IgnoreCase);
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }
}
