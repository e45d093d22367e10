/*
 * Exercises the System menu's security pages end to end. Each test seeds its own companies,
 * employees, users, groups or menu rows with Browser.Sql, drives the pages through a signed-in
 * Browser, and checks the rendered HTML and the database. Grids name their controls by row
 * position, so the helpers find controls by a row's visible text: Row isolates the table row,
 * Field and Ticked read controls in it, Click and Event raise postbacks, and Find pages through a
 * list until the text appears. Rights are proved by signing in again as the seeded local user and
 * checking which buttons render disabled or which pages end on ErrorPage.aspx.
 */
using System.Text.RegularExpressions;

namespace HRMCore.Tests;

/// <summary>The System menu's security jobs: users, groups, rights, data scope, branches, module and menu tree.</summary>
public class SecurityTests
{
    /// <summary>
    /// Counter shared by all the tests in the class. Interlocked.Increment gives each Unique call
    /// its own number even when tests run at the same time. For example, a tick count of 123456789
    /// keeps 456789, and with seq 7, Unique("Group ") gives "Group 4567897".
    /// </summary>
    private static int seq;
    /// <summary>A name no other test uses.</summary>
    private static string Unique(string prefix) => $"{prefix}{Environment.TickCount64 % 1000000}{Interlocked.Increment(ref seq)}";

    /// <summary>
    /// Runs the SQL and converts the value it yields to int. The inserts below end in SELECT
    /// LAST_INSERT_ID() in the same command, so the new row's key comes back.
    /// </summary>
    private static async Task<int> Id(string sql, params (string, object)[] args) => Convert.ToInt32(await Browser.Sql(sql, args));

    /// <summary>A company with one department and an employee in it.</summary>
    private static async Task<(int Company, int Dept, int Emp, string Code)> Employee(int status = 1)
    {
        string code = Unique("SE");
        // Names are derived from the code as "<code> company", "<code> dept" and "Staff <code>".
        // Tests find rows and welcome texts by these exact strings.
        int company = await Id("INSERT INTO tblLS_Company (CompanyName) VALUES (@n); SELECT LAST_INSERT_ID()", ("@n", code + " company"));
        int dept = await Id("INSERT INTO tblLS_Dept (DeptName, CompanyID) VALUES (@n, @c); SELECT LAST_INSERT_ID()", ("@n", code + " dept"), ("@c", company));
        // The status is a parameter because some pages list only employees of status 2.
        int emp = await Id("INSERT INTO tblHR_Employee (EmployeeCode, FullName, CompanyID, DeptID, EmployeeStatusID) VALUES (@c, @n, @co, @d, @s); SELECT LAST_INSERT_ID()",
            ("@c", code), ("@n", "Staff " + code), ("@co", company), ("@d", dept), ("@s", status));
        return (company, dept, emp, code);
    }

    /// <summary>A local account (password MD5 as the sign-in stores it), optionally of an employee.</summary>
    private static async Task<(int Id, string Name)> User(int? emp = null)
    {
        string name = Unique("su");
        // The password is stored as the upper-case MD5 hex of "pw", so Browser.SignIn(name, "pw",
        // local: true) signs in. A null employee is sent as DBNull, which leaves the column null.
        int id = await Id("INSERT INTO tblSYS_User (UserName, Password, sFullName, EmployeeID) VALUES (@u, UPPER(MD5('pw')), @u, @e); SELECT LAST_INSERT_ID()",
            ("@u", name), ("@e", (object)emp ?? DBNull.Value));
        return (id, name);
    }

    private static async Task<int> Group(string name) =>
        await Id("INSERT INTO tblSYS_Group (GroupName) VALUES (@n); SELECT LAST_INSERT_ID()", ("@n", name));

    /// <summary>The table row of the current page that holds this text.</summary>
    private static string Row(Browser b, string text) =>
        Regex.Matches(b.Html, @"<tr\b[^>]*>(?:(?!<tr\b).)*?</tr>", RegexOptions.Singleline).Select(m => m.Value)
            .First(r => Regex.IsMatch(r, $@">\s*{Regex.Escape(text)}\s*<"));

    /// <summary>The form name of the control with this id in the row holding the text.</summary>
    private static string Field(Browser b, string rowText, string id) =>
        Regex.Match(Row(b, rowText), $@"name=""([^""]*\${id})""").Groups[1].Value;

    /// <summary>Clicks the postback link with this text in the row holding the text (grid commands).</summary>
    private static Task<string> Click(Browser b, string rowText, string link, params (string, string)[] fields)
    {
        // Row takes the first innermost <tr> whose element text equals rowText apart from
        // whitespace, so "Team 1" does not match a cell reading "Team 12", and it throws if no row
        // matches. Within that row, the link is found with its quotes either HTML-encoded as &#39;
        // or plain, whichever the page renders, and the group that matched holds the target. The
        // link text goes into the pattern unescaped.
        string target = Regex.Match(Row(b, rowText), $@"__doPostBack\(&#39;([^&]*)&#39;,&#39;&#39;\)""[^>]*>{link}<|__doPostBack\('([^']*)',''\)""[^>]*>{link}<") is var m && m.Groups[1].Success
            ? m.Groups[1].Value : m.Groups[2].Value;
        // The caller's fields are posted with the event, so row inputs such as a typed user name
        // travel with the row's Save link.
        return Event(b, target, fields);
    }

    /// <summary>Posts the form as the control named raises its postback event.</summary>
    private static Task<string> Event(Browser b, string target, params (string, string)[] fields) =>
        b.Post(fields.Append(("__EVENTTARGET", target)).Append(("__EVENTARGUMENT", "")).ToArray());

    /// <summary>Pages a list on (its "&gt;" link) until a row holds the text.</summary>
    private static async Task Find(Browser b, string text)
    {
        // The loop ends when the text shows or when no next-page link is left. In the second case
        // it returns quietly, and the caller's own assertion reports the miss.
        while (!Regex.IsMatch(b.Html, $@">\s*{Regex.Escape(text)}\s*<"))
        {
            // The pager's next link renders as "&gt;", and its target is a control two levels
            // under a grid.
            var next = Regex.Match(b.Html, @"__doPostBack\(&#39;(ctl00\$CPH\$\w+\$ctl\d+\$ctl\d+)&#39;,&#39;&#39;\)""[^>]*>&gt;</a>");
            if (!next.Success) return;
            await Event(b, next.Groups[1].Value);
        }
    }

    /// <summary>The HTML of the grid with this id.</summary>
    private static string Grid(Browser b, string id) =>
        Regex.Match(b.Html, $@"<table[^>]*id=""ctl00_CPH_{id}"".*?</table>", RegexOptions.Singleline).Value;

    /// <summary>
    /// Reads the checked attribute of the rendered input whose name ends in $id within that row.
    /// The checked attribute must come after the name.
    /// </summary>
    private static bool Ticked(Browser b, string rowText, string id) =>
        Regex.IsMatch(Row(b, rowText), $@"<input[^>]*name=""[^""]*\${id}""[^>]*checked");

    [Fact]
    public async Task GroupsAreAddedEditedAndDeleted()
    {
        string name = Unique("Group "), renamed = name + " renamed";
        var b = await Browser.SignIn();
        await b.Get("MSYS/NewGroup.aspx");
        // After Save the new id is read from the database, because the list shows it only inside
        // the edit link.
        await b.Post(("ctl00$CPH$txtGroupName", name), ("ctl00$CPH$txtNote", "first"), ("ctl00$CPH$cmdSave", "Save"));
        int id = await Id("SELECT GroupID FROM tblSYS_Group WHERE GroupName = @n", ("@n", name));
        // Find pages through the group list, because the new group may not be on the first page.
        await Find(b, name);
        Assert.Contains($"NewGroup.aspx?GroupID={id}", b.Html);

        await b.Get($"MSYS/NewGroup.aspx?GroupID={id}");
        Assert.Contains($"value=\"{name}\"", b.Html);
        // Only the name is posted, and the note stays as the form shows it.
        await b.Post(("ctl00$CPH$txtGroupName", renamed), ("ctl00$CPH$cmdSave", "Save"));
        await Find(b, renamed);
        Assert.Contains(">" + renamed + "<", b.Html);
        Assert.DoesNotContain(">" + name + "<", b.Html);

        // Field returns the full posted name of the checkbox in the renamed group's row, so only
        // that row is ticked for delete. The query afterwards yields null because no row is left.
        await b.Post((Field(b, renamed, "chkDelete"), "on"), ("ctl00$CPH$cmdDelete", "Delete"));
        Assert.DoesNotContain(renamed, b.Html);
        Assert.Null(await Browser.Sql("SELECT GroupID FROM tblSYS_Group WHERE GroupID = @i", ("@i", id)));
    }

    [Fact]
    public async Task GroupsAreGivenToAUser()
    {
        var e = await Employee();
        var user = await User(e.Emp);
        string g1 = Unique("Team "), g2 = Unique("Team ");
        int id1 = await Group(g1), id2 = await Group(g2);
        var b = await Browser.SignIn();
        await b.Get("MSYS/SetGroupToUser.aspx");
        // The company postback sends both the extender field ccd1 and the select itself, so the
        // server lists that company's users.
        await Event(b, "ctl00$CPH$cboCompany", ("ctl00$CPH$ccd1", e.Company.ToString()), ("ctl00$CPH$cboCompany", e.Company.ToString()));
        // Select opens the user's groups, with one checkbox per group row.
        await Click(b, user.Name, "Select");
        await b.Post((Field(b, g2, "chkSelect"), "on"), ("ctl00$CPH$cmdUpdate", "Update"));
        Assert.True(Ticked(b, g2, "chkSelect"));
        Assert.False(Ticked(b, g1, "chkSelect"));
        // Id reads the first matching row. g2 is the only box ticked, so the user's group row
        // holds id2.
        Assert.Equal(id2, await Id("SELECT GroupID FROM tblSYS_UserGroup WHERE UserID = @u", ("@u", user.Id)));
    }

    [Fact]
    public async Task GroupRightsDecideWhatItsUsersMayOpenAndSave()
    {
        var user = await User();
        string group = Unique("Clerks ");
        int gid = await Group(group);
        // Membership is inserted directly, so the clerk's abilities come from the rights set
        // below.
        await Browser.Sql("INSERT INTO tblSYS_UserGroup (UserID, GroupID) VALUES (@u, @g)", ("@u", user.Id), ("@g", gid));
        var b = await Browser.SignIn();
        await b.Get("MSYS/GroupPermission.aspx");
        await Click(b, group, "Select");
        // The SYS module lists a row titled "New Group", which is the right edited here.
        await Event(b, "ctl00$CPH$cboModuleID", ("ctl00$CPH$ccd1", "SYS"), ("ctl00$CPH$cboModuleID", "SYS"));
        // chkSelect marks the row for Update and CBread grants reading. Save is left unticked and
        // must stay unticked.
        await b.Post((Field(b, "New Group", "chkSelect"), "on"), (Field(b, "New Group", "CBread"), "on"), ("ctl00$CPH$cmdUpdate", "Update"));
        Assert.True(Ticked(b, "New Group", "CBread"));
        Assert.False(Ticked(b, "New Group", "CBSave"));
        // Approve is its own right: ticked alone it is kept, and it gives no save.
        await b.Post((Field(b, "New Group", "chkSelect"), "on"), (Field(b, "New Group", "CbApprove"), "on"), ("ctl00$CPH$cmdUpdate", "Update"));
        Assert.True(Ticked(b, "New Group", "CbApprove"));
        Assert.False(Ticked(b, "New Group", "CBSave"));

        // A fresh sign-in as the clerk, with the seeded password "pw", sees the rights just saved.
        var clerk = await Browser.SignIn(user.Name, "pw", local: true);
        await clerk.Get("MSYS/NewGroup.aspx");
        // The read right lets the page open but renders Save disabled. A page the group has no
        // right to goes to ErrorPage.aspx with its message.
        Assert.Matches(@"<input[^>]*name=""ctl00\$CPH\$cmdSave""[^>]*disabled", clerk.Html);
        await clerk.Get("MSYS/ListUser.aspx");
        Assert.EndsWith("/ErrorPage.aspx", clerk.Url.AbsolutePath);
        Assert.Contains("You not permission", clerk.Html);
    }

    [Fact]
    public async Task FunctionsSetToAGroupAllowSaving()
    {
        var user = await User();
        string group = Unique("Editors ");
        int gid = await Group(group);
        await Browser.Sql("INSERT INTO tblSYS_UserGroup (UserID, GroupID) VALUES (@u, @g)", ("@u", user.Id), ("@g", gid));
        var b = await Browser.SignIn();
        await b.Get("MSYS/SetFunctionToGroup.aspx");
        // On this page the module drop-down's extender field is ccd1, unlike CascadingDropDown1 on
        // the per-user page.
        await Event(b, "ctl00$CPH$cboModuleID", ("ctl00$CPH$ccd1", "ELNERIO"), ("ctl00$CPH$cboModuleID", "ELNERIO"));
        await Click(b, group, "Select");
        // Only save is ticked, yet read comes back ticked too, so the save right brings read with
        // it.
        await b.Post((Field(b, "Module", "chkSelect"), "on"), (Field(b, "Module", "CBSave"), "on"), ("ctl00$CPH$cmdUpdate", "Update"));
        Assert.True(Ticked(b, "Module", "CBread"));
        Assert.True(Ticked(b, "Module", "CBSave"));

        var editor = await Browser.SignIn(user.Name, "pw", local: true);
        await editor.Get("SELNERIO/Module.aspx");
        // The negative lookahead rejects any input tag with disabled before its closing bracket,
        // so the pattern matches only an enabled Save.
        Assert.Matches(@"<input(?![^>]*disabled)[^>]*name=""ctl00\$CPH\$cmdSave""", editor.Html);
    }

    [Fact]
    public async Task RightsSetToOneUserTakeEffect()
    {
        var user = await User();
        var b = await Browser.SignIn();
        await b.Get("MSYS/SetFunctionToUser.aspx");
        // Here the module postback comes before the user pick, the reverse of the group page's
        // order.
        await Event(b, "ctl00$CPH$cboModuleID", ("ctl00$CPH$CascadingDropDown1", "SYS"), ("ctl00$CPH$cboModuleID", "SYS"));
        await Click(b, user.Name, "Select");
        // "Set Branchs To User" is the row's text in the SYS list.
        await b.Post((Field(b, "Set Branchs To User", "chkSelect"), "on"), (Field(b, "Set Branchs To User", "CBread"), "on"), ("ctl00$CPH$cmdUpdate", "Update"));
        Assert.True(Ticked(b, "Set Branchs To User", "CBread"));

        var one = await Browser.SignIn(user.Name, "pw", local: true);
        await one.Get("MSYS/SetBranchsToUser.aspx");
        Assert.EndsWith("/SetBranchsToUser.aspx", one.Url.AbsolutePath);
        // The read right alone opens the page but leaves Update disabled.
        Assert.Matches(@"<input[^>]*name=""ctl00\$CPH\$cmdUpdate""[^>]*disabled", one.Html);
        await one.Get("MSYS/SetFunctionToUser.aspx");
        // A page with no granted right shows the refusal message.
        Assert.Contains("You not permission", one.Html);
    }

    [Fact]
    public async Task APageRefusedToAUserOpensAfterRunIsGivenAndTheUserSignsInAgain()
    {
        var user = await User();
        // The new user has been granted nothing, and the page refuses it.
        var one = await Browser.SignIn(user.Name, "pw", local: true);
        await one.Get("MSYS/SetBranchsToUser.aspx");
        Assert.Contains("You not permission", one.Html);

        var b = await Browser.SignIn();
        await b.Get("MSYS/SetFunctionToUser.aspx");
        await Event(b, "ctl00$CPH$cboModuleID", ("ctl00$CPH$CascadingDropDown1", "SYS"), ("ctl00$CPH$cboModuleID", "SYS"));
        await Click(b, user.Name, "Select");
        await b.Post((Field(b, "Set Branchs To User", "chkSelect"), "on"), (Field(b, "Set Branchs To User", "CBread"), "on"), ("ctl00$CPH$cmdUpdate", "Update"));

        // The check is made after a new sign-in; the test never looks at the earlier session after
        // the grant.
        one = await Browser.SignIn(user.Name, "pw", local: true);
        await one.Get("MSYS/SetBranchsToUser.aspx");
        Assert.EndsWith("/SetBranchsToUser.aspx", one.Url.AbsolutePath);
    }

    [Fact]
    public async Task BranchesGivenToAUserShowTicked()
    {
        var e = await Employee();
        // A second department of the same company gives a row that must stay unticked.
        int other = await Id("INSERT INTO tblLS_Dept (DeptName, CompanyID) VALUES (@n, @c); SELECT LAST_INSERT_ID()", ("@n", e.Code + " other"), ("@c", e.Company));
        var user = await User();
        var b = await Browser.SignIn();
        await b.Get("MSYS/SetBranchsToUser.aspx");
        await Click(b, user.Name, "Select");
        // The company postback comes after the user pick and lists that company's departments.
        await Event(b, "ctl00$CPH$cboCompanyID", ("ctl00$CPH$ccdCompanyID", e.Company.ToString()), ("ctl00$CPH$cboCompanyID", e.Company.ToString()));
        await b.Post((Field(b, e.Code + " dept", "chkSelect"), "on"), ("ctl00$CPH$cmdUpdate", "Update"));
        Assert.True(Ticked(b, e.Code + " dept", "chkSelect"));
        Assert.False(Ticked(b, e.Code + " other", "chkSelect"));
        // The saved branch is the ticked department, stored as LSDeptID for the user.
        Assert.Equal(e.Dept, await Id("SELECT LSDeptID FROM tblSYS_UserByComByDept WHERE UserID = @u", ("@u", user.Id)));
    }

    [Fact]
    public async Task ModulesAndMenuItemsAreKeptAndShowInTheMenuAndRights()
    {
        string module = Unique("M"), name1 = Unique("Level one "), name2 = Unique("Level two ");
        var b = await Browser.SignIn();
        await b.Get("SELNERIO/Module.aspx");
        // The module is the menu row with no parent, saved here with its id, its names, rank 20
        // and Display on.
        await b.Post(("ctl00$CPH$txtModuleID", module), ("ctl00$CPH$txtFunctionNameV", module + " VN"), ("ctl00$CPH$txtFunctionNameE", module + " EN"),
            ("ctl00$CPH$txtRank", "20"), ("ctl00$CPH$chkDisplay", "on"), ("ctl00$CPH$cmdSave", "Save"));
        int moduleId = await Id("SELECT MenuID FROM tblSYS_Menu WHERE ModuleID = @m AND Parent IS NULL", ("@m", module));
        Assert.Contains(">" + module + " EN<", b.Html);

        await b.Get("SELNERIO/Menu1.aspx");
        // Menu1 adds a level-one item under the module chosen through ccd1 and cboModuleID, and
        // its parent is the module's MenuID.
        await b.Post(("ctl00$CPH$ccd1", module), ("ctl00$CPH$cboModuleID", module), ("ctl00$CPH$txtFunctionNameV", name1), ("ctl00$CPH$txtFunctionNameE", name1),
            ("ctl00$CPH$txtNavigateUrl", "MSYS/ListUser.aspx"), ("ctl00$CPH$chkDisplay", "on"), ("ctl00$CPH$cmdSave", "Save"));
        int item1 = await Id("SELECT MenuID FROM tblSYS_Menu WHERE FunctionNameE = @n AND Parent = @p", ("@n", name1), ("@p", moduleId));
        // Opened for editing, then the page opens empty in a second tab: saving the first still edits the item.
        await b.Get($"SELNERIO/Menu1.aspx?ID={item1}");
        // The blank page opens in another tab while b keeps the edit page it loaded, so the next
        // post comes from the edit form.
        await b.NewTab().Get("SELNERIO/Menu1.aspx");
        await b.Post(("ctl00$CPH$cboModuleID", module), ("ctl00$CPH$txtRank", "3"), ("ctl00$CPH$cmdSave", "Save"));
        // The rank lands on item1 and the name appears once in the table, so the post edited the
        // item rather than adding a new one.
        Assert.Equal(3, await Id("SELECT [Rank] FROM tblSYS_Menu WHERE MenuID = @i", ("@i", item1)));
        Assert.Equal(1, await Id("SELECT COUNT(*) FROM tblSYS_Menu WHERE FunctionNameE = @n", ("@n", name1)));

        await b.Get("SELNERIO/Menu2.aspx");
        // Menu2 adds a level-two item, and ccd2 and cboParent both carry item1 as its parent.
        await b.Post(("ctl00$CPH$ccd1", module), ("ctl00$CPH$cboModuleID", module), ("ctl00$CPH$ccd2", item1.ToString()), ("ctl00$CPH$cboParent", item1.ToString()),
            ("ctl00$CPH$txtFunctionNameV", name2), ("ctl00$CPH$txtFunctionNameE", name2), ("ctl00$CPH$txtNavigateUrl", "MSYS/NewGroup.aspx"),
            ("ctl00$CPH$chkDisplay", "on"), ("ctl00$CPH$cmdSave", "Save"));
        Assert.Contains(">" + name2 + "<", b.Html);
        int item2 = await Id("SELECT MenuID FROM tblSYS_Menu WHERE FunctionNameE = @n AND Parent = @p", ("@n", name2), ("@p", item1));

        // A level-2 item opens in Menu2 as itself, with its level-1 parent.
        await b.Get($"SELNERIO/Menu2.aspx?ID={item2}");
        Assert.Contains($"value=\"{name2}\"", b.Html);
        // The level-one parent comes back as the value of the ccd2 field.
        Assert.Contains($"name=\"ctl00$CPH$ccd2\" id=\"ctl00$CPH$ccd2\" value=\"{item1}\"", b.Html);
        await b.Post(("ctl00$CPH$txtFunctionNameE", name2 + " edited"), ("ctl00$CPH$cmdSave", "Save"));
        Assert.Contains(">" + name2 + " edited<", b.Html);

        // A new sign-in builds the menu afresh, and the start page shows the module and its
        // level-one item.
        var next = await Browser.SignIn();
        await next.Get("Default.aspx");
        Assert.Contains(">" + module + " EN<", next.Html);
        Assert.Contains(">" + name1 + "<", next.Html);

        await next.Get("MSYS/SetFunctionToGroup.aspx");
        // The rights page lists the module's items, including the renamed level-two item.
        await Event(next, "ctl00$CPH$cboModuleID", ("ctl00$CPH$ccd1", module), ("ctl00$CPH$cboModuleID", module));
        Assert.Contains(">" + name2 + " edited<", next.Html);

        await b.Get($"SELNERIO/Menu2.aspx?ID={item2}");
        // The row is found by the item's MenuID shown as cell text. Deleting it removes the item
        // from both the grid and the table.
        await b.Post((Field(b, item2.ToString(), "chkDelete"), "on"), ("ctl00$CPH$cmdDelete", "Delete"));
        Assert.DoesNotContain(name2, Grid(b, "dtgList"));
        Assert.Null(await Browser.Sql("SELECT MenuID FROM tblSYS_Menu WHERE MenuID = @i", ("@i", item2)));
        await b.Get("SELNERIO/Module.aspx");
        // Deleting the module also removes its level-one item, whose MenuID is no longer found.
        await b.Post((Field(b, moduleId.ToString(), "chkDelete"), "on"), ("ctl00$CPH$cmdDelete", "Delete"));
        Assert.DoesNotContain(module, Grid(b, "dtgList"));
        Assert.Null(await Browser.Sql("SELECT MenuID FROM tblSYS_Menu WHERE MenuID = @i", ("@i", item1)));
    }

    /// <summary>A menu row (a module when parent is null); returns its MenuID.</summary>
    private static Task<int> MenuRow(string moduleId, int? parent, string name, string url = "") =>
        Id("INSERT INTO tblSYS_Menu (ModuleID, Parent, FunctionNameV, FunctionNameE, NavigateUrl, FormID, Display) VALUES (@m, @p, @v, @n, @u, SUBSTRING_INDEX(@u, '/', -1), 1); SELECT LAST_INSERT_ID()",
            ("@m", moduleId), ("@p", (object)parent ?? DBNull.Value), ("@v", name + " VN"), ("@n", name), ("@u", url));

    [Fact]
    public async Task AHiddenMenuItemHidesItsShownChildrenAndTheSiteStillOpens()
    {
        string module = Unique("H"), name1 = Unique("Hidden one "), name2 = Unique("Shown two ");
        // MenuRow sets FormID to the last path part of the URL, so "MSYS/ListUser.aspx" gives
        // "ListUser.aspx". The module row, built inline here as item1's parent, has an empty URL
        // and so an empty FormID.
        int item1 = await MenuRow(module, await MenuRow(module, null, module + " EN"), name1, "MSYS/ListUser.aspx");
        await MenuRow(module, item1, name2, "MSYS/NewGroup.aspx");
        var b = await Browser.SignIn();
        await b.Get($"SELNERIO/Menu1.aspx?ID={item1}");
        // Posting null for chkDisplay unticks the box, which would otherwise go out as rendered,
        // and the stored Display becomes 0.
        await b.Post(("ctl00$CPH$ccd1", module), ("ctl00$CPH$cboModuleID", module), ("ctl00$CPH$chkDisplay", null), ("ctl00$CPH$cmdSave", "Save"));
        Assert.Equal(0, await Id("SELECT Display FROM tblSYS_Menu WHERE MenuID = @i", ("@i", item1)));

        var next = await Browser.SignIn();
        // The start page still renders and shows the module, but it hides both the hidden item and
        // its child, even though the child itself is set to display.
        await next.Get("Default.aspx");
        Assert.Contains(">" + module + " EN<", next.Html);
        Assert.DoesNotContain(name1, next.Html);
        Assert.DoesNotContain(name2, next.Html);
    }

    [Fact]
    public async Task AModuleOpensForEditWithItsEnglishName()
    {
        string module = Unique("E");
        int id = await MenuRow(module, null, module + " EN");
        var b = await Browser.SignIn();
        // The edit page fills the English-name box from the module row, and the test matches value
        // before name as the page renders them.
        await b.Get($"SELNERIO/Module.aspx?ID={id}");
        Assert.Contains($"value=\"{module} EN\" name=\"ctl00$CPH$txtFunctionNameE\"", b.Html);
    }

    [Fact]
    public async Task PlaceholderPagesOpenWithTheirName()
    {
        var b = await Browser.SignIn();
        foreach (var (page, name) in new[] { ("SetRPBranchsToUser", "Set RPBranchs To User"), ("SetUsersToBranch", "Set Users To Branch"), ("SetUserToGoup", "Set User To Goup") })
        {
            await b.Get($"MSYS/{page}.aspx");
            Assert.EndsWith($"/{page}.aspx", b.Url.AbsolutePath);
            // A placeholder page has only its title to check: "iHRP: " followed by its spaced
            // name.
            Assert.Matches(@"<title>\s*iHRP: " + name + @"\s*</title>", b.Html);
        }
    }

    [Fact]
    public async Task ANewLocalUserOfAnEmployeeSignsInAndIsListedAndDeleted()
    {
        var e = await Employee(status: 2); // the page lists the employees of status 2
        // Another employee of the department comes first in the list, so the one picked must outlast the save's postback.
        await Browser.Sql("INSERT INTO tblHR_Employee (EmployeeCode, FullName, CompanyID, DeptID, EmployeeStatusID) VALUES (@c, 'First in list', @co, @d, 2)",
            ("@c", "SA" + e.Code), ("@co", e.Company), ("@d", e.Dept));
        string name = Unique("nu");
        var b = await Browser.SignIn();
        await b.Get("MSYS/ListUser.aspx");
        await b.Post(("ctl00$CPH$cmdAddNew", "Add new"));
        Assert.EndsWith("/NewUser.aspx", b.Url.AbsolutePath);
        // The department postback sends the company and department with their extender fields, so
        // the employee drop-down fills for that department.
        await Event(b, "ctl00$CPH$cboDept", ("ctl00$CPH$ccd1", e.Company.ToString()), ("ctl00$CPH$cboCompany", e.Company.ToString()),
            ("ctl00$CPH$ccd2", e.Dept.ToString()), ("ctl00$CPH$cboDept", e.Dept.ToString()));
        Assert.Contains($"<option value=\"{e.Emp}\">Staff {e.Code}</option>", b.Html);
        // cboEmp is posted with the seeded employee rather than the first one listed.
        await b.Post(("ctl00$CPH$cboEmp", e.Emp.ToString()), ("ctl00$CPH$txtUserName", name), ("ctl00$CPH$txtPassword", "secret1"),
            ("ctl00$CPH$txtComfirmPass", "secret1"), ("ctl00$CPH$cmdSave", "Save"));
        // "OK" in LblResponse marks the save.
        Assert.Equal("OK", b.Text("ctl00_CPH_LblResponse"));

        var user = await Browser.SignIn(name, "secret1", local: true);
        await user.Get("Default.aspx");
        // The welcome text uses the linked employee's full name, which proves the account is tied
        // to that employee.
        Assert.Contains("Welcome: Staff " + e.Code, user.Html);

        int id = await Id("SELECT UserID FROM tblSYS_User WHERE UserName = @n", ("@n", name));
        await b.Get($"MSYS/NewUser.aspx?ID={id}");
        Assert.Contains($"value=\"{name}\"", b.Html);
        // The rename and the new password send the page back to the user list, and the new name
        // and password then sign in.
        await b.Post(("ctl00$CPH$txtUserName", name + "x"), ("ctl00$CPH$txtPassword", "secret2"), ("ctl00$CPH$txtComfirmPass", "secret2"), ("ctl00$CPH$cmdSave", "Save"));
        Assert.EndsWith("/ListUser.aspx", b.Url.AbsolutePath);
        var renamed = await Browser.SignIn(name + "x", "secret2", local: true);
        await renamed.Get("Default.aspx");
        Assert.Contains("Welcome: Staff " + e.Code, renamed.Html);
        // Saved again as a Domain account (the password rows hidden), it keeps its password.
        await b.Get($"MSYS/NewUser.aspx?ID={id}");
        await b.Post(("ctl00$CPH$rdbStyle", "2"));
        Assert.DoesNotContain("txtPassword", b.Html);
        await b.Post(("ctl00$CPH$cmdSave", "Save"));
        Assert.EndsWith("/ListUser.aspx", b.Url.AbsolutePath);
        // A local sign-in with the previous password still works after the Domain save.
        var kept = await Browser.SignIn(name + "x", "secret2", local: true);
        await kept.Get("Default.aspx");
        Assert.Contains("Welcome: Staff " + e.Code, kept.Html);

        // The user row is found by its id, which the grid shows as a cell.
        await Find(b, id.ToString());
        await b.Post((Field(b, id.ToString(), "chkDelete"), "on"), ("ctl00$CPH$cmdDelete", "Delete"));
        Assert.DoesNotContain(name + "x", b.Html);
        Assert.Null(await Browser.Sql("SELECT UserID FROM tblSYS_User WHERE UserID = @i", ("@i", id)));
    }

    [Fact]
    public async Task TheAccountsGridShowsEmployeesWithTheirUserNames()
    {
        var e = await Employee();
        var user = await User(e.Emp);
        var b = await Browser.SignIn();
        // The employee's row may be on a later page. The loop below posts the pager's p1, p2 and
        // so on until the code shows as a cell or no link for the next number remains.
        await b.Get("MSYS/ListAccount1.aspx");
        // The grid shows 50 employees a page: its pager posts "p<page>".
        for (int page = 1; !Regex.IsMatch(b.Html, $@">\s*{e.Code}\s*<") && b.Html.Contains($"&#39;p{page}&#39;"); page++)
            await b.Post(("__EVENTTARGET", "ctl00$CPH$grdList"), ("__EVENTARGUMENT", "p" + page));
        Assert.Contains(user.Name, Row(b, e.Code));
        // A search by the employee's code lists that employee alone.
        await b.Post(("ctl00$CPH$ucEmpSearch1$txtEmployeeCode", e.Code), ("ctl00$CPH$btnSearch", "Search"));
        Assert.Contains(user.Name, Row(b, e.Code));
        // After the search no cell reads E001, so other employees are filtered out.
        Assert.DoesNotMatch(@">\s*E001\s*<", b.Html);
    }

    /// <summary>The account list searched for one employee code.</summary>
    private static async Task<Browser> Accounts(string code)
    {
        var b = await Browser.SignIn();
        await b.Get("MSYS/ListAccount.aspx");
        // Each call signs in anew and searches by one code, so the returned page holds that
        // employee's row.
        await b.Post(("ctl00$CPH$txtEmployeeCode", code), ("ctl00$CPH$btnSearch", "Search"));
        return b;
    }

    [Fact]
    public async Task EmployeesGetLocalSignInsFromTheAccountList()
    {
        var e1 = await Employee();
        var e2 = await Employee();
        string n1 = Unique("la"), n2 = Unique("lb");
        var b = await Accounts(e1.Code);
        // The top Save button needs the row ticked, and the row's user name and password boxes
        // supply the account.
        await b.Post((Field(b, e1.Code, "chkSelect"), "on"), (Field(b, e1.Code, "txtUsername"), n1), (Field(b, e1.Code, "txtPassword"), "pa"),
            ("ctl00$CPH$btnSave", "Save"));
        Assert.Equal("Saved successfully.", b.Text("ctl00_CPH_lblMessage"));
        b = await Accounts(e2.Code);
        // The row's own Save link saves without a tick, sending the typed boxes with its postback.
        await Click(b, e2.Code, "Save", (Field(b, e2.Code, "txtUsername"), n2), (Field(b, e2.Code, "txtPassword"), "pb"));
        Assert.Equal("Saved successfully.", b.Text("ctl00_CPH_lblMessage"));

        var one = await Browser.SignIn(n1, "pa", local: true);
        await one.Get("Default.aspx");
        Assert.Contains("Welcome: Staff " + e1.Code, one.Html);
        var two = await Browser.SignIn(n2, "pb", local: true);
        await two.Get("Default.aspx");
        Assert.Contains("Welcome: Staff " + e2.Code, two.Html);

        b = await Accounts(e1.Code);
        // Reset sets the ticked row's password to the default that the message names, and that
        // default then signs in.
        await b.Post((Field(b, e1.Code, "chkSelect"), "on"), ("ctl00$CPH$btnResetPass", "Reset pass"));
        Assert.Equal("Reset password successful. Pass default is 123456", b.Text("ctl00_CPH_lblMessage"));
        var reset = await Browser.SignIn(n1, "123456", local: true);
        await reset.Get("Default.aspx");
        Assert.Contains("Welcome: Staff " + e1.Code, reset.Html);
    }

    [Fact]
    public async Task AUserNameWithoutPasswordOrNothingTickedSavesNothing()
    {
        var e = await Employee();
        var b = await Accounts(e.Code);
        // With nothing ticked, nothing is saved. A ticked row with a name but no password is
        // refused too, and afterwards the employee still has no user row.
        await b.Post(("ctl00$CPH$btnSave", "Save"));
        Assert.Equal("Please select record to save", b.Text("ctl00_CPH_lblMessage"));
        await b.Post((Field(b, e.Code, "chkSelect"), "on"), (Field(b, e.Code, "txtUsername"), Unique("np")), ("ctl00$CPH$btnSave", "Save"));
        Assert.Equal("Password is not blank", b.Text("ctl00_CPH_lblMessage"));
        Assert.Null(await Browser.Sql("SELECT UserID FROM tblSYS_User WHERE EmployeeID = @e", ("@e", e.Emp)));
    }

    [Fact]
    public async Task EachEmployeesAccountIsPutInAGroup()
    {
        var e = await Employee();
        var user = await User(e.Emp);
        string group = Unique("Row group ");
        int gid = await Group(group);
        var b = await Browser.SignIn();
        await b.Get("MSYS/UserGroupAssign.aspx");
        await b.Post(("ctl00$CPH$txtEmployeeCode", e.Code), ("ctl00$CPH$btnSearch", "Search"));
        // Each row has its own group drop-down, and its selected value is saved for that row's
        // user.
        await b.Post((Field(b, e.Code, "chkSelect"), "on"), (Field(b, e.Code, "cboGroupName"), gid.ToString()), ("ctl00$CPH$btnSave", "Save"));
        Assert.Equal("Saved successfully.", b.Text("ctl00_CPH_lblMessage"));
        // The saved group shows as the selected option in the row.
        Assert.Matches($@"<option selected=""selected"" value=""{gid}"">", Row(b, e.Code));
        Assert.Equal(gid, await Id("SELECT GroupID FROM tblSYS_UserGroup WHERE UserID = @u", ("@u", user.Id)));
    }

    [Fact]
    public async Task RightsOfOneEmployeesUserTakeEffect()
    {
        var e = await Employee();
        var user = await User(e.Emp);
        var b = await Browser.SignIn();
        await b.Get("MSYS/UserPermission.aspx");
        await b.Post(("ctl00$CPH$txtEmployeeCode", e.Code), ("ctl00$CPH$btnSearch", "Search"));
        await Click(b, e.Code, "Select");
        // On this page the extender field is CascadingDropDown1.
        await Event(b, "ctl00$CPH$cboModuleID", ("ctl00$CPH$CascadingDropDown1", "SYS"), ("ctl00$CPH$cboModuleID", "SYS"));
        await b.Post((Field(b, "New Group", "chkSelect"), "on"), (Field(b, "New Group", "CBSave"), "on"), ("ctl00$CPH$cmdUpdate", "Update"));
        Assert.True(Ticked(b, "New Group", "CBSave"));
        Assert.False(Ticked(b, "New Group", "CbApprove"));   // save gives no approve

        var one = await Browser.SignIn(user.Name, "pw", local: true);
        await one.Get("MSYS/NewGroup.aspx");
        // Save renders enabled while Delete stays disabled, and approve was not ticked, so the
        // save right grants neither delete nor approve.
        Assert.Matches(@"<input(?![^>]*disabled)[^>]*name=""ctl00\$CPH\$cmdSave""", one.Html);
        Assert.Matches(@"<input[^>]*name=""ctl00\$CPH\$cmdDelete""[^>]*disabled", one.Html);
    }

    [Fact]
    public async Task EmployeesAreAddedToAndRemovedFromAUsersDataScope()
    {
        var e = await Employee();
        var seen1 = await Employee();
        var seen2 = await Employee();
        var user = await User(e.Emp);
        var b = await Browser.SignIn();
        await b.Get("MSYS/UserDataPermission.aspx");
        await b.Post(("ctl00$CPH$txtEmployeeCode", e.Code), ("ctl00$CPH$btnSearch", "Search"));
        await Click(b, e.Code, "Select");
        // Employee ids go in as a comma-separated list, and Add puts each one into the grid.
        await b.Post(("ctl00$CPH$txtEmpList", $"{seen1.Emp}, {seen2.Emp}"), ("ctl00$CPH$cmdSaveAndBin", "Add"));
        Assert.Contains(">" + seen1.Code + "<", Grid(b, "dgPermission"));
        Assert.Contains(">" + seen2.Code + "<", Grid(b, "dgPermission"));

        // Deleting the ticked seen1 row leaves seen2 in place.
        await b.Post((Field(b, seen1.Code, "chkSelect"), "on"), ("ctl00$CPH$cmdDelete", "Delete"));
        Assert.DoesNotContain(">" + seen1.Code + "<", Grid(b, "dgPermission"));
        Assert.Contains(">" + seen2.Code + "<", Grid(b, "dgPermission"));
    }

    [Fact]
    public async Task TheLocalAccountPageOpensForTheEmployeeChosenInTheList()
    {
        var e = await Employee(status: 2); // the employee list opens on the employees of status 2
        var user = await User(e.Emp);
        var b = await Browser.SignIn();
        await b.Get("MHR/List.aspx?HyperLink=MSYS/NewAccountLocal.aspx");
        // The list row is found by the employee id cell, and its link text is the code. The
        // HyperLink parameter sends the click to the local account page.
        await Click(b, e.Emp.ToString(), e.Code);
        Assert.EndsWith("/MSYS/NewAccountLocal.aspx", b.Url.AbsolutePath);
        // The page loads the user linked to the chosen employee.
        Assert.Contains($"value=\"{user.Name}\"", b.Html);

        // Save gives the chosen employee's account the new password and goes back to the account list.
        await b.Post(("ctl00$CPH$txtPassword", "other"), ("ctl00$CPH$txtComfirmPass", "other"), ("ctl00$CPH$cmdSave", "Save"));
        Assert.EndsWith("/MSYS/ListAccount.aspx", b.Url.AbsolutePath);
        // The query yields 'pw' only when the stored hash equals that of "other", and null
        // otherwise, so the match proves the new password was saved.
        Assert.Equal("pw", await Browser.Sql("SELECT 'pw' FROM tblSYS_User WHERE UserID = @u AND Password = UPPER(MD5('other'))", ("@u", user.Id)));
    }
}
