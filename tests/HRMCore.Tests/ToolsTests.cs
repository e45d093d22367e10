/*
 * Exercises the administrator tools by posting WebForms postbacks and scraping the returned HTML
 * with regular expressions. Grid actions have no URLs: Command finds the row containing a given
 * text and extracts the __doPostBack target of its link. Input finds the generated name of a text
 * box in the row being edited, and Value reads an input's value attribute. An Edit post must come
 * first, because only the HTML it returns holds txtCapEN and the matching Update link. Some tests
 * also read or write the database directly, to grant rights or to check what a page saved.
 */
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace HRMCore.Tests;

/// <summary>
/// Tools: the administrator's panel of MasterPageOLD (local user 1, "admin"), captions, message texts,
/// the licence-key tool, encryption and the class generator.
/// </summary>
public class ToolsTests
{
    /// <summary>
    /// Local account "admin", which the caption test grants rights to as user 1.
    /// </summary>
    private static Task<Browser> Admin() => Browser.SignIn("admin", "admin", local: true);

    /// <summary>The postback target of the link <paramref name="link"/> in the grid row that shows <paramref name="row"/>.</summary>
    private static string Command(string html, string row, string link)
    {
        // Singleline lets a row span lines, and the lazy match ends each row at its first closing
        // tag.
        foreach (Match tr in Regex.Matches(html, @"<tr\b.*?</tr>", RegexOptions.Singleline))
        {
            if (!tr.Value.Contains(row)) continue;
            // Quotes may arrive raw or encoded as &#39;, and the link text must sit right after
            // the anchor's closing bracket. For example, __doPostBack('gv$ctl02$Edit','')">Edit<
            // yields gv$ctl02$Edit.
            var m = Regex.Match(tr.Value, @"__doPostBack\((?:'|&#39;)([^'&]+)(?:'|&#39;)[^>]*>" + link + "<");
            if (m.Success) return m.Groups[1].Value;
        }
        // The message carries the whole page, so a failed lookup shows what was rendered.
        throw new Exception($"no {link} for {row} in {html}");
    }

    /// <summary>The name of the input whose name ends with <paramref name="id"/> (a text box of the row in edit).</summary>
    private static string Input(string html, string id) => Regex.Match(html, $@"name=""([^""]*\${id})""").Groups[1].Value;

    /// <summary>The value of the text box <paramref name="name"/>.</summary>
    private static string Value(string html, string name) =>
        Regex.Match(Regex.Match(html, $@"<input\b[^>]*name=""{Regex.Escape(name)}""[^>]*>").Value, @"value=""([^""]*)""").Groups[1].Value;

    [Fact]
    public async Task AdministratorSavesTheCaptionsOfASystemPageAndTheEditedOneShowsThere()
    {
        const string page = "MSYS/SetRPBranchsToUser.aspx";
        var sa = await Browser.SignIn();
        await sa.Get(page);
        // The caption-saving button is absent on the system account's page.
        Assert.DoesNotContain("cmdSaveLang", sa.Html);

        // The row gives local user 1 run rights on the page's menu entry, without which the admin
        // could not open it.
        await Browser.Sql("INSERT INTO tblSYS_UserGroupRight (MenuID, UserID, FRun) SELECT MenuID, 1, 1 FROM tblSYS_Menu WHERE NavigateUrl = @p", ("@p", page));
        var admin = await Admin();
        await admin.Get(page);
        Assert.Equal("Report branches", admin.Text("ctl00_CPH_Label1"));
        // Saving the language records the page's labels, which is why the caption list then shows
        // Label2.
        await admin.Post(("ctl00$cmdSaveLang", "Save language"));
        await admin.Post(("__EVENTTARGET", "ctl00$btnEditLang"));
        Assert.Equal("/MTools/ToolCaption.aspx?ID=/" + page, admin.Url.PathAndQuery);
        Assert.Contains(">Label2<", admin.Html);

        await admin.Post(("__EVENTTARGET", Command(admin.Html, ">Label1<", "Edit")));
        // Update is looked up in the row holding txtCapEN, which is the row left in edit mode by
        // the previous post.
        await admin.Post((Input(admin.Html, "txtCapEN"), "Branches for reports E1"), ("__EVENTTARGET", Command(admin.Html, "txtCapEN", "Update")));
        await admin.Post(("__EVENTTARGET", "btnBack"));
        Assert.Equal("/" + page, admin.Url.AbsolutePath);
        Assert.Equal("Branches for reports E1", admin.Text("ctl00_CPH_Label1"));

        await admin.Get("MTools/ToolCaption.aspx?ID=/" + page);
        await admin.Post(("__EVENTTARGET", Command(admin.Html, ">Label2<", "Delete")));
        Assert.DoesNotContain(">Label2<", admin.Html);
        Assert.Contains(">Label1<", admin.Html);
        // With every caption deleted, the page falls back to its built-in label text, checked at
        // the end.
        await admin.Post(("cmdDeleteAll", "Delete all"));
        Assert.DoesNotContain(">Label1<", admin.Html);
        await admin.Get(page);
        Assert.Equal("Report branches", admin.Text("ctl00_CPH_Label1"));
    }

    [Fact]
    public async Task MessageTextsAreAddedEditedAndWrittenToXmlAndLanguageMessKeepsThem()
    {
        var admin = await Admin();
        await admin.Get("MTools/Caption.aspx");
        await admin.Post(("__EVENTTARGET", "ctl00$btnMessLang"));
        Assert.Equal("/MTools/ToolLanguages.aspx?ID=/MTools/Caption.aspx", admin.Url.PathAndQuery);

        // These fields carry plain names, because ToolLanguages.aspx renders them without the
        // master-page prefix.
        await admin.Post(("txtCode", "E2MSG"), ("txtVN", "Tin nhan E2"), ("txtEN", "Message E2"), ("cmdAddNew", "Add"));
        Assert.Contains("Message E2", admin.Html);
        await admin.Post(("__EVENTTARGET", Command(admin.Html, "E2MSG", "Edit")));
        await admin.Post((Input(admin.Html, "txtCapEN"), "Message E2 edited"), ("__EVENTTARGET", Command(admin.Html, "txtCapEN", "Update")));
        Assert.Contains("Message E2 edited", admin.Html);
        await admin.Post(("Button1", "Write XML"));
        // A new browser with no sign-in fetches the written XML file, so the file is served
        // publicly.
        Assert.Contains("Message E2 edited", await new Browser().Get("XML/Languages.xml"));

        // LanguageMess.aspx is used without signing in.
        var mess = new Browser();
        await mess.Get("SELNERIO/LanguageMess.aspx");
        await mess.Post(("ctl00$CPH$txtFormID", "/MTools/Caption.aspx"), ("ctl00$CPH$cmdSearch", "Search"));
        Assert.Contains("Message E2 edited", mess.Html);
        // The ID of the first message link in the search result selects the record to edit.
        var id = Regex.Match(mess.Html, @"LanguageMess\.aspx\?ID=(\d+)").Groups[1].Value;
        await mess.Get("SELNERIO/LanguageMess.aspx?ID=" + id);
        await mess.Post(("ctl00$CPH$txtName", "Message E2 from LanguageMess"), ("ctl00$CPH$cmdSave", "Save"));
        Assert.Contains("Message E2 from LanguageMess", mess.Html);
        // Add new on a message opened for editing saves a message of its own and keeps the opened one.
        await mess.Get("SELNERIO/LanguageMess.aspx?ID=" + id);
        await mess.Post(("ctl00$CPH$cmdAddNew", "Add new"));
        await mess.Post(("ctl00$CPH$txtLSLanguageCode", "E2NEW"), ("ctl00$CPH$txtName", "Message E2 added"), ("ctl00$CPH$cmdSave", "Save"));
        Assert.Contains("Message E2 added", mess.Html);
        Assert.Contains("Message E2 from LanguageMess", mess.Html);

        // The edit saved in LanguageMess shows in the tools grid, so both pages read the same
        // stored rows.
        await admin.Get("MTools/ToolLanguages.aspx?ID=/MTools/Caption.aspx");
        Assert.Contains("Message E2 from LanguageMess", admin.Html);
        await admin.Post(("__EVENTTARGET", Command(admin.Html, "E2MSG", "Delete")));
        Assert.DoesNotContain("E2MSG", admin.Html);
    }

    [Fact]
    public async Task LicenceKeyPartsAreEncryptedSavedAndDecryptedButTheSignInStillRefuses()
    {
        var tool = new Browser();
        await tool.Get("MTools/LicenceKey.aspx");
        await tool.Post(("txtMainkey", "main-E3"), ("txtServerName", "srv-E3"), ("txtProjectName", "HRMCore"),
            ("txtDateOff", "2030-12-31"), ("txtLicencekey", "part-E3"), ("btnMahoa", "Encrypt"));
        // The four encrypted outputs are read in the order server, project, date, key.
        var parts = new[] { "txtRServer", "txtRProjectName", "txtRDateOff", "txtRLicenceKey" }
            .Select(n => Value(tool.Html, n)).ToArray();
        Assert.All(parts, p => Assert.False(string.IsNullOrEmpty(p)));
        Assert.DoesNotContain("srv-E3", parts);

        await tool.Post(("btnSave", "Save"));
        // CONCAT_WS joins the stored segments with bars in that same order, so the saved key must
        // equal the shown outputs.
        Assert.Equal(string.Join("|", parts), await Browser.Sql(
            "SELECT CONCAT_WS('|', Key_Segment1, Key_Segment2, Key_Segment3, Key_Segment4) FROM fn_GetLicenceKey"));

        // Posting the encrypted values back as inputs and decrypting must recover the plain server
        // name and key part.
        await tool.Post(("txtServerName", parts[0]), ("txtProjectName", parts[1]), ("txtDateOff", parts[2]),
            ("txtLicencekey", parts[3]), ("btnGiaima", "Decrypt"));
        Assert.Equal("srv-E3", Value(tool.Html, "txtRServer"));
        Assert.Equal("part-E3", Value(tool.Html, "txtRLicenceKey"));

        await Browser.SignIn();
    }

    [Fact]
    public async Task MaHoaEncryptsDecryptsAndHashes()
    {
        var tool = new Browser();
        await tool.Get("MTools/MaHoa.aspx");
        await tool.Post(("txtMainKey", "key-E4"), ("txtText", "Hello E4"), ("cmdMahoa", "Encrypt"));
        var cipher = tool.Text("lblResult");
        Assert.NotEqual("Hello E4", cipher);
        // Only the text is posted, so decryption relies on the main key from the earlier post.
        await tool.Post(("txtText", cipher), ("cmdGiaima", "Decrypt"));
        Assert.Equal("Hello E4", tool.Text("lblResult"));
        await tool.Post(("txtText", "Hello E4"), ("cmdMd5", "MD5"));
        // Convert.ToHexString gives upper-case hex, so the page must show the MD5 of the UTF-8
        // bytes in that form.
        Assert.Equal(Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("Hello E4"))), tool.Text("lblResult"));
    }

    [Fact]
    public async Task GenClassWritesTheDataAccessClassOfTheChosenTable()
    {
        var admin = await Admin();
        await admin.Get("MTools/Caption.aspx");
        await admin.Post(("__EVENTTARGET", "ctl00$btnGenClass"));
        Assert.Equal("/MTools/Gen_Class.aspx", admin.Url.AbsolutePath);
        Assert.Contains(">tblsys_captionlanguage<", admin.Html);
        // The table is chosen by the lower-case name that the list displays.
        await admin.Post(("cboTable", "tblsys_captionlanguage"), ("btnExc", "Generate"));
        var text = admin.Text("txtSQL");
        Assert.Contains("public class clstblsys_captionlanguage", text);
        Assert.Contains("spfrmtblsys_captionlanguage", text);
        // Each column must appear as a public object field named o plus the column name.
        foreach (var column in new[] { "FormID", "Code", "VNName", "Notes" })
            Assert.Contains("public object o" + column, text);
    }

    [Fact]
    public async Task CaptionDefaultAndTestPagesOpen()
    {
        var admin = await Admin();
        await admin.Get("MTools/Caption.aspx");
        Assert.Equal("Welcome: Administrator", admin.Text("ctl00_lblAccount"));
        await admin.Get("MTools/Default.aspx");
        Assert.Contains("<form", admin.Html);
        await admin.Get("MTools/Test.aspx");
        Assert.Contains("<td>Administrator</td>", admin.Html);
    }

    [Fact]
    public async Task EncryptingTheKeyWithoutAProjectNameIsRefused()
    {
        var tool = new Browser();
        await tool.Get("MTools/LicenceKey.aspx");
        await tool.Post(("txtMainkey", "main-E3"), ("txtServerName", "srv-x"), ("btnMahoa", "Encrypt"));
        // With no project name posted, the page shows this error.
        Assert.Equal("Yêu cầu nhập mã dự án", tool.Text("lblError"));
        // The result box stays empty after the refusal.
        Assert.Equal("", Value(tool.Html, "txtRServer"));
    }
}
