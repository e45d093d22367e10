using System.Text;
using System.Text.RegularExpressions;

namespace HRMCore.Tests;

/// <summary>Employee records (MHR): list and current employee, register, profile, placement, areas, transfers, tabs.</summary>
public class EmployeeRecordTests
{
    /// <summary>
    /// Prefix of the posted form field names of the page's controls. The matching element ids read
    /// through browser.Text use underscores instead, as in ctl00_CPH_LblError.
    /// </summary>
    private const string P = "ctl00$CPH$";

    /// <summary>A unique employee code for this run ("I8" + a tag + a random part).</summary>
    private static string Code(string tag) => "I8" + tag + Random.Shared.Next(100000, 999999);

    /// <summary>Adds an employee of Head Company / Production / Assembly (seed rows of db/04_hr.sql); returns its id.</summary>
    private static async Task<string> AddEmployee(string code, string firstName = "Hoang Van", string lastName = "Thu")
    {
        // PickOnList searches by the fixed section id 3, and the transfer test reads this
        // placement back as its "from" placement. The database builds FullName from the two name
        // parts, so first name "A B" and last name "C" give "A B C", which is the text the header
        // label tests compare with.
        await Browser.Sql(@"INSERT INTO tblHR_Employee (EmployeeCode, FirstName, LastName, FullName, Address, JoinDate, CompanyID, DeptID,
            SectionID, PositionID, JobTitleID, EmployeeStatusID) VALUES (@c, @f, @l, CONCAT(@f, ' ', @l), '5 Old Street', '2019-04-01', 1, 2, 3, 1, 1, 1)",
            ("@c", code), ("@f", firstName), ("@l", lastName));
        // The id is read back by code rather than taken from the insert, so the code must be
        // unique. Convert.ToString turns the numeric value into the string the tests put into
        // query strings such as EmpInfo.aspx?Value=.
        return Convert.ToString(await Browser.Sql("SELECT EmployeeID FROM tblHR_Employee WHERE EmployeeCode = @c", ("@c", code)));
    }

    /// <summary>Calls a page's [AjaxMethod] as its script does (AjaxPro proxy: JSON body, method in a header).</summary>
    private static async Task<string> AjaxPro(string type, string method, string json)
    {
        using var client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/") };
        // The type name goes into the path before ",HRMCore.ashx", for example
        // ajaxpro/MHR_EmployeeNew,HRMCore.ashx, and the JSON body carries the method's parameters
        // by name.
        var request = new HttpRequestMessage(HttpMethod.Post, $"ajaxpro/{type},HRMCore.ashx")
        {
            Content = new StringContent(json, Encoding.UTF8, "application/json")
        };
        request.Headers.Add("X-AjaxPro-Method", method);
        // The raw response text is returned without a status check, and callers look for
        // "\"value\":true" or "\"value\":false" in it.
        return await (await client.SendAsync(request)).Content.ReadAsStringAsync();
    }

    /// <summary>Asks a drop-down's service for its items as the page's script does (knownCategoryValues = the parents' picks).</summary>
    private static async Task<string> ListItems(string serviceMethod, string known)
    {
        using var client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/") };
        // The doubled braces are literal JSON braces in the interpolated string. known is spliced
        // in unescaped, so it must hold no quote or backslash. A value such as "Company:1;Dept:2;"
        // passes the parents' picks as name:value pairs, each ended by a semicolon.
        var body = $"{{\"knownCategoryValues\":\"{known}\",\"category\":\"\"}}";
        var response = await client.PostAsync(serviceMethod, new StringContent(body, Encoding.UTF8, "application/json"));
        // A failing service stops the test here, so a later Contains does not silently search an
        // error body.
        Assert.True(response.IsSuccessStatusCode);
        return await response.Content.ReadAsStringAsync();
    }

    /// <summary>Searches the list by code (and section, the list the search reads as its group) and clicks the one row.</summary>
    private static async Task PickOnList(Browser browser, string code, string hyperLink = null)
    {
        // With hyperLink given, the list opens the same way the record pages redirect to it
        // (List.aspx?HyperLink=MHR/OriginFile.aspx), so the row click lands on that page instead
        // of the profile.
        await browser.Get("MHR/List.aspx" + (hyperLink == null ? "" : "?HyperLink=" + hyperLink));
        // Drop-down picks are posted in the value:::text form. Section 3 is the one AddEmployee
        // sets, so the search finds employees it seeded.
        await browser.Post((P + "UcEmpSearch1$txtEmployeeCode", code), (P + "UcEmpSearch1$ccdSectionID", "3:::Assembly"),
            (P + "cmdSearch", "Search"));
        // This assertion fails before the click when the search misses, which tells a failed
        // search apart from a failed click.
        Assert.Contains($">{code}</a>", browser.Html);
        // The click raises the postback of the first data row's link, ctl02 in the grid's naming
        // after the header row. The code is unique, so that row is the searched employee.
        await browser.Post(("__EVENTTARGET", P + "dtgList$ctl02$ctl00"), ("__EVENTARGUMENT", ""));
    }

    [Fact]
    public async Task ListSearchesBySectionAndARowClickOpensThatEmployeesProfile()
    {
        string code = Code("L");
        await AddEmployee(code, "Dang Thi", "Lan");
        var browser = await Browser.SignIn();

        await browser.Get("MHR/List.aspx");
        // Section 2 is not the seeded employee's section, so this search must come back empty and
        // stay on the list.
        await browser.Post((P + "UcEmpSearch1$txtEmployeeCode", code), (P + "UcEmpSearch1$ccdSectionID", "2:::Accounting"),
            (P + "cmdSearch", "Search"));
        Assert.EndsWith("/MHR/List.aspx", browser.Url.AbsolutePath);
        Assert.DoesNotContain($">{code}</a>", browser.Html);

        await PickOnList(browser, code);
        Assert.EndsWith("/MHR/Employee.aspx", browser.Url.AbsolutePath);
        // The profile shows the code and first name as input values, which proves the click opened
        // the searched employee.
        Assert.Contains($"value=\"{code}\"", browser.Html);
        Assert.Contains("value=\"Dang Thi\"", browser.Html);
    }

    [Fact]
    public async Task OriginalFilesTabSendsToTheListFirstThenShowsTheChecklistUnderTheEmployeesHeader()
    {
        string code = Code("O");
        await AddEmployee(code, "Bui Van", "Oanh");
        var browser = await Browser.SignIn();

        // Opened with no employee picked, the page sends the browser to the list and names itself
        // in HyperLink as the page to come back to.
        await browser.Get("MHR/OriginFile.aspx");
        Assert.EndsWith("/MHR/List.aspx", browser.Url.AbsolutePath);
        Assert.Equal("?HyperLink=MHR/OriginFile.aspx", browser.Url.Query);

        await PickOnList(browser, code, "MHR/OriginFile.aspx");
        Assert.EndsWith("/MHR/OriginFile.aspx", browser.Url.AbsolutePath);
        // The header labels are read by element id, and the full name is the FullName that
        // AddEmployee has the database build.
        Assert.Equal(code, browser.Text("ctl00_CPH_UcEmpHeader1_lblEmpCode"));
        Assert.Equal("Bui Van Oanh", browser.Text("ctl00_CPH_UcEmpHeader1_lblFullName"));
        Assert.Contains("Curriculum vitae", browser.Html);
    }

    [Fact]
    public async Task RegisteredEmployeeWithPhotoIsFoundOnTheList()
    {
        string code = Code("N");
        var browser = await Browser.SignIn();
        await browser.Get("MHR/List.aspx");
        // Add on the list opens the register page.
        await browser.Post((P + "cmdAdd", "Add"));
        Assert.EndsWith("/MHR/EmployeeNew.aspx", browser.Url.AbsolutePath);

        // The photo goes up with the form fields in one multipart post. The file bytes are
        // arbitrary; the test only checks the stored name's extension and that the file is served.
        await browser.PostWithFile(P + "UploadFile", code + ".jpg", new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 },
            (P + "txtEmployeeCode", code), (P + "ccd1", "1:::Head Company"), (P + "ccd2", "2:::Production"),
            (P + "txtFirstName", "Ngo Thi"), (P + "txtlastName", "Nga"), (P + "txtBirthDay", "02/03/1991"),
            (P + "txtIDCard", "012345678"), (P + "txtJoinDate", "01/02/2021"), (P + "CascadingDropDown5", "1:::Staff"),
            (P + "CascadingDropDown6", "1:::Working"), (P + "txtAddress", "9 Nguyen Trai"), (P + "cmdSave", "Save"));
        // LblError also serves as the result label, and "OK" there means the registration was
        // saved.
        Assert.Equal("OK", browser.Text("ctl00_CPH_LblError"));

        await browser.Get("MHR/List.aspx");
        // Unlike PickOnList, this search posts no section, because the department of the
        // registered employee was chosen on the form.
        await browser.Post((P + "UcEmpSearch1$txtEmployeeCode", code), (P + "cmdSearch", "Search"));
        Assert.Contains($">{code}</a>", browser.Html);
        Assert.Contains("Ngo Thi Nga", browser.Html);
        // The stored file name is read from the database. It must keep the ".jpg" extension of the
        // upload and be served from Upload/Emp.
        string photoName = (string)await Browser.Sql("SELECT ImageEmp FROM tblHR_Employee WHERE EmployeeCode = @c", ("@c", code));
        Assert.EndsWith(".jpg", photoName);
        var photo = await new HttpClient().GetAsync($"http://127.0.0.1:8080/Upload/Emp/{photoName}");
        Assert.True(photo.IsSuccessStatusCode);
    }

    [Fact]
    public async Task RegisteringRefusesACodeThatExists()
    {
        string code = Code("D");
        await AddEmployee(code);
        var browser = await Browser.SignIn();
        await browser.Get("MHR/EmployeeNew.aspx");
        // The register page's validator calls the AJAX method with the typed code, so the script
        // line is checked before the method itself.
        Assert.Contains("MHR_EmployeeNew.CheckEmpCode(args.Value)", browser.Html);

        // The method answers false for a code that is taken and true for a free one. Appending "X"
        // gives a code the test never added.
        Assert.Contains("\"value\":false", await AjaxPro("MHR_EmployeeNew", "CheckEmpCode", $"{{\"EmpCode\":\"{code}\"}}"));
        Assert.Contains("\"value\":true", await AjaxPro("MHR_EmployeeNew", "CheckEmpCode", $"{{\"EmpCode\":\"{code}X\"}}"));
    }

    [Fact]
    public async Task ProfileLoadsItsAddressIsSavedAndThePhotoReplaced()
    {
        string code = Code("E"), other = Code("F");
        string id = await AddEmployee(code, "Vu Van", "Hai");
        await AddEmployee(other);
        var browser = await Browser.SignIn();
        await PickOnList(browser, code);
        Assert.EndsWith("/MHR/Employee.aspx", browser.Url.AbsolutePath);
        Assert.Contains("value=\"5 Old Street\"", browser.Html);
        // On the profile the check also receives the employee's own id. Another employee's code is
        // refused, while the employee's own code counts as free, so a save that keeps the code
        // passes.
        Assert.Contains("\"value\":false", await AjaxPro("MHR_Employee", "CheckEmpCode", $"{{\"EmpCode\":\"{other}\",\"EmpID\":\"{id}\"}}"));
        Assert.Contains("\"value\":true", await AjaxPro("MHR_Employee", "CheckEmpCode", $"{{\"EmpCode\":\"{code}\",\"EmpID\":\"{id}\"}}"));

        // The address fields and a new photo are posted in one save, and the returned page shows
        // the saved values.
        await browser.PostWithFile(P + "UploadFile", code + ".gif", Encoding.ASCII.GetBytes("GIF89a"),
            (P + "txtAddress", "12 New Street"), (P + "txtAddressPopulation", "1 Home Lane"), (P + "cmdSave", "Save"));
        Assert.EndsWith("/MHR/Employee.aspx", browser.Url.AbsolutePath);
        Assert.Contains("value=\"12 New Street\"", browser.Html);
        Assert.Contains("value=\"1 Home Lane\"", browser.Html);
        // The stored name is taken from the img src, and \w+ keeps the match to a single file
        // name. Groups[1] is empty when nothing matches, and that then fails the database
        // comparison.
        string photo = Regex.Match(browser.Html, @"src=""/Upload/Emp/(\w+\.gif)""").Groups[1].Value;
        Assert.Equal(photo, await Browser.Sql("SELECT ImageEmp FROM tblHR_Employee WHERE EmployeeCode = @c", ("@c", code)));

        // A save with no file must leave both the address and the existing photo in place.
        await browser.Post((P + "cmdSave", "Save"));
        Assert.Contains("value=\"12 New Street\"", browser.Html);
        Assert.Contains($"src=\"/Upload/Emp/{photo}\"", browser.Html);

        // Another employee's photo with the same file name is stored apart and leaves this one as it was.
        await PickOnList(browser, other);
        // The second employee uploads under the first employee's file name. Its page must point at
        // a different stored file, and the first file must still serve its own content, so an
        // upload does not overwrite by name.
        await browser.PostWithFile(P + "UploadFile", code + ".gif", Encoding.ASCII.GetBytes("GIF87a"), (P + "cmdSave", "Save"));
        Assert.DoesNotContain($"src=\"/Upload/Emp/{photo}\"", browser.Html);
        Assert.Equal("GIF89a", await new HttpClient().GetStringAsync($"http://127.0.0.1:8080/Upload/Emp/{photo}"));
    }

    [Fact]
    public async Task PlacementAndContactAreSavedAndTickedAreasKept()
    {
        string code = Code("A");
        string id = await AddEmployee(code, "Do Van", "Khoa");
        var browser = await Browser.SignIn();

        // EmpInfo takes the employee id in Value directly, without going through the list.
        await browser.Get("MHR/EmpInfo.aspx?Value=" + id);
        Assert.Contains("value=\"5 Old Street\"", browser.Html);
        // Status 2 and the ticked ctl02 area row are read back through labels after the save: one
        // label shows the ticked area's name, the other the status text.
        await browser.Post((P + "txtTelephone", "0909123456"), (P + "txtAddress", "8 Placement Road"), (P + "cboStatus", "2"),
            (P + "dtgEmpArea$ctl02$chkSelect", "on"), (P + "btnSave", "Save"));
        Assert.Equal("Line 2", browser.Text("ctl00_CPH_lblAreaName"));
        Assert.Equal("Probation", browser.Text("ctl00_CPH_lblStatus"));
        Assert.Contains("value=\"0909123456\"", browser.Html);

        await browser.Get("MHR/EmpAssignArea.aspx?Value=" + id);
        Assert.Contains("value=\"8 Placement Road\"", browser.Html);
        // The area ticked on EmpInfo shows ticked on the assign page. The pattern needs checked to
        // come straight after the name attribute.
        Assert.Matches("name=\"ctl00\\$CPH\\$dtgEmpArea\\$ctl02\\$chkSelect\" checked", browser.Html);
        // Only the first row's box is named in this post, yet the label afterwards lists both
        // areas, so the earlier tick is kept alongside the new one.
        await browser.Post((P + "dtgEmpArea$ctl01$chkSelect", "on"), (P + "btnSave", "Save"));
        Assert.Equal("Line 1, Line 2", browser.Text("ctl00_CPH_lblAreaName"));
    }

    [Fact]
    public async Task TransferIsAddedEditedAndItsTickedRowDeleted()
    {
        string code = Code("T"), decision = "D" + code;
        await AddEmployee(code, "Mai Van", "Tuan");
        var browser = await Browser.SignIn();
        browser.AsDesktopBrowser(); // the page then renders its validators' script
        await PickOnList(browser, code, "MHR/Tranfer.aspx");
        Assert.EndsWith("/MHR/Tranfer.aspx", browser.Url.AbsolutePath);
        // Before any transfer, the "from" labels show the placement that AddEmployee seeded.
        Assert.Equal("Production", browser.Text("ctl00_CPH_lblFromDepartmentData"));
        Assert.Equal("Assembly", browser.Text("ctl00_CPH_lblFromGroupNameData"));

        // The save adds a transfer to department 1, section 2. Afterwards both the "from" label
        // and the header show the new department, so the current placement follows the newest
        // transfer.
        await browser.Post((P + "ccdCompanyID", "1:::Head Company"), (P + "ccdDeptID", "1:::Administration"), (P + "ccdGroupID", "2:::Accounting"),
            (P + "ccdPositionID", "2:::Manager"), (P + "ccdJobTitleID", "2:::Accountant"), (P + "ccdStatusChangeID", "1:::Transfer"),
            (P + "txtDecisionNo", decision), (P + "txtFromDate", "01/07/2024"), (P + "cmdSave", "Save"));
        Assert.Equal("Administration", browser.Text("ctl00_CPH_lblFromDepartmentData"));
        Assert.Equal("Administration", browser.Text("ctl00_CPH_UcEmpHeader1_lblDeptName"));
        Assert.Contains($"<td>{decision}</td><td>01/07/2024</td>", browser.Html);
        Assert.Contains("href=\"javascript:__doPostBack(&#39;ctl00$CPH$dtgList$ctl02$lnkEdit&#39;,&#39;&#39;)\">Edit</a>", browser.Html); // not validating the empty placement fields

        // Edit loads the row's decision into the form, and the "from" label shows the placement
        // held before that transfer.
        await browser.Post(("__EVENTTARGET", P + "dtgList$ctl02$lnkEdit"), ("__EVENTARGUMENT", ""));
        Assert.Contains($"value=\"{decision}\"", browser.Html);
        Assert.Equal("Production", browser.Text("ctl00_CPH_lblFromDepartmentData"));
        // The edit adds a note and an end date, and the row then shows both dates in order.
        await browser.Post((P + "txtNote", "Moved to accounting"), (P + "txtToDate", "31/12/2025"), (P + "cmdSave", "Save"));
        Assert.Contains($"<td>{decision}</td><td>01/07/2024</td><td>31/12/2025</td>", browser.Html);
        Assert.Contains("Moved to accounting", browser.Html);

        // Ticking the row and deleting removes the transfer. The page stays on Tranfer.aspx and
        // still shows its current placement section.
        await browser.Post((P + "dtgList$ctl02$chkSelect", "on"), (P + "cmdDelete", "Delete"));
        Assert.EndsWith("/MHR/Tranfer.aspx", browser.Url.AbsolutePath);
        Assert.DoesNotContain(decision, browser.Html);
        Assert.Contains("Current placement", browser.Html);
    }

    [Fact]
    public async Task RecordTabsOpenUnderTheEmployeesHeaderAndContractListsTheDepartmentsOthers()
    {
        // The colleague's name carries the code, so its option can be matched exactly among the
        // department's other employees.
        string code = Code("C"), colleague = "Ly Van Giang" + code;
        await AddEmployee(code, "Trinh Thi", "Hoa" + code);
        await AddEmployee(Code("G"), "Ly Van", "Giang" + code);
        var browser = await Browser.SignIn();
        await PickOnList(browser, code, "MHR/Contract.aspx");
        Assert.EndsWith("/MHR/Contract.aspx", browser.Url.AbsolutePath);
        Assert.Equal("Trinh Thi Hoa" + code, browser.Text("ctl00_CPH_UcEmpHeader1_lblFullName"));
        // The contract page lists the department's other employees as options with numeric values
        // and leaves out the picked employee.
        Assert.Matches($"<option value=\"\\d+\">{colleague}</option>", browser.Html);
        Assert.DoesNotContain($">Trinh Thi Hoa{code}</option>", browser.Html);

        // These pages open without going back to the list, and each shows in its header the
        // employee picked for Contract.
        foreach (var tab in new[] { "Diploma", "Certificate", "Commend_Discipline", "Discipline", "GoAbroad", "TaskProcess" })
        {
            await browser.Get($"MHR/{tab}.aspx");
            Assert.EndsWith($"/MHR/{tab}.aspx", browser.Url.AbsolutePath);
            Assert.Equal(code, browser.Text("ctl00_CPH_UcEmpHeader1_lblEmpCode"));
        }
        // These pages are checked only by their title label.
        foreach (var (tab, title) in new[] { ("MHR/SalaryCompany", "Salary Company"), ("MHR/SalaryGovernment", "Salary Government"),
            ("VELREVAN/Allowance", "Allowance"), ("VELREVAN/SpecialRight", "Special Right") })
        {
            await browser.Get(tab + ".aspx");
            Assert.Equal(title, browser.Text("ctl00_lblTitle"));
        }
    }

    [Fact]
    public async Task TheDiplomaSkillListHoldsTheLevelFourSkills()
    {
        string code = Code("K"), skill = "Welding " + code;
        await AddEmployee(code);
        // The seeded skill has level 4, and the skill drop-down service on the Diploma page is
        // expected to return it.
        await Browser.Sql("INSERT INTO tblLS_Skill (SkillName, [Level]) VALUES (@n, 4)", ("@n", skill));
        var browser = await Browser.SignIn();
        await PickOnList(browser, code, "MHR/Diploma.aspx");
        // The page's script names the service by its path, and calling that path returns the
        // seeded skill.
        Assert.Contains("\"u\":\"/ComboService.asmx/GetDropDownSkill\"", browser.Html);
        Assert.Contains($"\"{skill}\"", await ListItems("ComboService.asmx/GetDropDownSkill", ""));
    }

    [Fact]
    public async Task SearchListsFillFromTheServicesAndCascadeCompanyDepartmentSectionArea()
    {
        var browser = await Browser.SignIn();
        await browser.Get("MHR/List.aspx");
        // Each drop-down on the list page is wired in the rendered script to its service path.
        foreach (var url in new[] { "/WebService/CompanyService.asmx/GetDropDownCompany", "/WebService/CompanyService.asmx/GetDeptForCompany",
            "/WebService/CompanyService.asmx/GetSectionForDept", "/WebService/CompanyService.asmx/GetAreaForSection",
            "/ComboService.asmx/GetDropDownPosition", "/ComboService.asmx/GetDropDownEmpStatus" })
            Assert.Contains($"\"u\":\"{url}\"", browser.Html);

        Assert.Contains("{\"name\":\"Head Company\",\"value\":\"1\"}", await ListItems("WebService/CompanyService.asmx/GetDropDownCompany", ""));
        // Each call passes the picks above it: departments for company 1, sections for department
        // 2 and areas for section 3.
        var depts = await ListItems("WebService/CompanyService.asmx/GetDeptForCompany", "Company:1;");
        Assert.Contains("\"Administration\"", depts);
        Assert.Contains("\"Production\"", depts);
        var sections = await ListItems("WebService/CompanyService.asmx/GetSectionForDept", "Company:1;Dept:2;");
        Assert.Contains("\"Assembly\"", sections);
        // Accounting, posted as a section in the other tests, is not among department 2's
        // sections.
        Assert.DoesNotContain("\"Accounting\"", sections);
        var areas = await ListItems("WebService/CompanyService.asmx/GetAreaForSection", "Company:1;Dept:2;Section:3;");
        Assert.Contains("{\"name\":\"Line 1\",\"value\":\"4\"}", areas);
        Assert.DoesNotContain("Payroll", areas);
        // Employees are listed for the department alone, and no section names come back among
        // them.
        var emps = await ListItems("WebService/CompanyService.asmx/GetEmpForDept", "Dept:2;");
        Assert.Contains("\"Le Van Cuong\"", emps);
        Assert.DoesNotContain("\"Assembly\"", emps);
        Assert.Contains("\"Working\"", await ListItems("ComboService.asmx/GetDropDownEmpStatus", ""));
        Assert.Contains("\"Ha Noi\"", await ListItems("ComboService.asmx/GetDropDownProvince", ""));
    }
}
