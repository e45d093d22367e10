global using Xunit;
using System.Net;
using System.Text.RegularExpressions;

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

    public string Html { get; private set; } = "";
    public Uri Url { get; private set; }

    public Task<string> Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

    /// <summary>
    /// Posts the form of the current page: its hidden, text and password inputs, checked boxes and
    /// radios and selected options, then <paramref name="fields"/> over them (the button pressed
    /// among them).
    /// </summary>
    public Task<string> Post(params (string Name, string Value)[] fields)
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
        foreach (var (name, value) in fields) form[name] = value;
        string action = WebUtility.HtmlDecode(Attr(Regex.Match(Html, @"<form\b[^>]*>", RegexOptions.IgnoreCase).Value, "action") ?? "");
        return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action)) { Content = new FormUrlEncodedContent(form) });
    }

    /// <summary>The text of the element with this id, tags removed.</summary>
    public string Text(string id)
    {
        var m = Regex.Match(Html, $@"<(\w+)\b[^>]*\bid=""{id}""[^>]*>(.*?)</\1>", RegexOptions.Singleline);
        return m.Success ? WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]*>", "")).Trim() : null;
    }

    private async Task<string> Send(HttpRequestMessage request)
    {
        var response = await client.SendAsync(request);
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
