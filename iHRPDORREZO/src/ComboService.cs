/*
 * Serves lookup lists to script-enabled ASP.NET dropdowns. Each web method asks a data source for
 * a DataTable, turns every row into a CascadingDropDownNameValue (display text from one column,
 * value from another) and returns the array. Most lookups read "Name" and "ID" from tables
 * returned through the ls field, which all methods of an instance share. Module and first-level
 * menu lists come instead from static clsModuleMenu calls with their own column names. Only
 * GetDropDownMenu1ByModule and GetFieldForFormDomain read knownCategoryValues, taking a parent
 * selection from it. Every method ignores category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Data;

   /// <summary>
   /// ScriptService together with the (knownCategoryValues, category) signature lets the
   /// AjaxControlToolkit CascadingDropDown extender call these methods from the browser.
   /// WebServiceBinding declares Basic Profile 1.1 conformance for SOAP clients, and
   /// ToolboxItem(false) keeps the class off the designer toolbox.
   /// </summary>
   [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = System.Web.Services.WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    
public class ComboService  :  System.Web.Services.WebService
{
     /// <summary>
     /// This one clsAllCombo instance backs every lookup below except the module and menu ones. It
     /// is built by its field initializer whenever a service object is created, so each service
     /// instance gets its own.
     /// </summary>
     private HRMCore.Class.LS.clsAllCombo ls = new HRMCore.Class.LS.clsAllCombo();

    /// <summary>
    /// No setup is needed here, because the field initializer for ls runs before this constructor
    /// body.
    /// </summary>
    public ComboService()
    {
    }
    [WebMethod]
    public string HelloWorld()
    {
        // Returns a constant literal and reads no data, so it does not depend on ls or any table.
        return "Hello Worlda";
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownProvince(string knownCategoryValues, string category)
    {
        // The list grows one entry per row, and ToArray at the end copies it into the fixed-size
        // array the extender expects.
        List<AjaxControlToolkit.CascadingDropDownNameValue> provinces = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // The using block disposes the DataTable once the loop finishes, including when an
        // exception leaves the loop, so the table must not be kept past this block.
        using (DataTable dt = ls.GetDataProvince())
        {
            foreach (DataRow dr in dt.Rows)
            {
                // Each row gives its text from "Name" and its value from "ID", so a row with Name
                // "A" and ID 7 becomes ("A", "7"). ToString on a DBNull cell yields an empty
                // string, and a missing column throws ArgumentException.
                provinces.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        // An empty table gives an empty array, which leaves the dropdown with no items rather than
        // failing.
        return provinces.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownCultureLevel(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> dt_CultureLevel = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // Same shape as GetDropDownProvince, with only the source call differing. A change to the
        // Name/ID mapping has to be repeated in each method that copies this pattern.
        using (DataTable dt = ls.GetDataCultureLevel())
        {
            foreach (DataRow dr in dt.Rows)
            {
                dt_CultureLevel.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return dt_CultureLevel.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownNational(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> dt_National = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // Rows are added in the order the table holds them, and nothing here sorts them, so the
        // list order is whatever GetDataNational returns.
        using (DataTable dt = ls.GetDataNational())
        {
            foreach (DataRow dr in dt.Rows)
            {
                // Duplicate rows are not filtered: two rows with the same ID give two entries
                // carrying the same value.
                dt_National.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return dt_National.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownProfessionalLevel(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> dt_ProLevel = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // knownCategoryValues and category are accepted only to match the signature the extender
        // calls, and neither affects this query.
        using (DataTable dt = ls.GetDataProfessionalLevel())
        {
            foreach (DataRow dr in dt.Rows)
            {
                dt_ProLevel.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return dt_ProLevel.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownReligion(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> Religions = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // If the source returned null, the using statement would still accept it, but dt.Rows
        // would then throw NullReferenceException.
        using (DataTable dt = ls.GetDataReligion())
        {
            foreach (DataRow dr in dt.Rows)
            {
                // The value string is what the page gets back as the selection. Code parsing it
                // must expect the ToString form of the ID column's type.
                Religions.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return Religions.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownRecruitType(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> dt_RecruitType = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // Each call goes back to GetDataRecruitType, and this method keeps no copy of the result
        // between calls.
        using (DataTable dt = ls.GetDataRecruitType())
        {
            foreach (DataRow dr in dt.Rows)
            {
                dt_RecruitType.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return dt_RecruitType.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownPosition(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> positions = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // Both columns are read by name, so GetDataPosition must return columns called exactly
        // "Name" and "ID".
        using (DataTable dt = ls.GetDataPosition())
        {
            foreach (DataRow dr in dt.Rows)
            {
                positions.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return positions.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownJobTitle(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> position = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // Same Name/ID mapping as GetDropDownPosition, but the rows come from GetDataJobTitle, so
        // the two lists are built independently.
        using (DataTable dt = ls.GetDataJobTitle())
        {
            foreach (DataRow dr in dt.Rows)
            {
                position.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return position.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownJobLevel(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> positions = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // The list is a local variable, so every call builds its own array, and only ls lives on
        // the instance.
        using (DataTable dt = ls.GetDataJobLevel())
        {
            foreach (DataRow dr in dt.Rows)
            {
                positions.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return positions.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownBusiness(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> buss = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // Text is passed through exactly as ToString produces it. No trimming, encoding or length
        // limit is applied here.
        using (DataTable dt = ls.GetDataBusiness())
        {
            foreach (DataRow dr in dt.Rows)
            {
                buss.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return buss.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownCurency(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> curs = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // GetDataCurency is called with no arguments, so every caller receives the same full list.
        using (DataTable dt = ls.GetDataCurency())
        {
            foreach (DataRow dr in dt.Rows)
            {
                curs.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return curs.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownEmpStatus(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> empSt = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // The array length always equals dt.Rows.Count, because each row adds exactly one entry.
        using (DataTable dt = ls.GetDataEmpStatus())
        {
            foreach (DataRow dr in dt.Rows)
            {
                empSt.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return empSt.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownModule(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // This method uses the static clsModuleMenu.GetAllModule instead of ls, and its table uses
        // different column names from the ls lookups.
        using (DataTable dt = Framework.Class.clsModuleMenu.GetAllModule())
        {
            foreach (DataRow dr in dt.Rows)
            {
                // FunctionNameV becomes the text and ModuleID the value. When this list is the
                // parent of the menu dropdown, this ModuleID string is what
                // GetDropDownMenu1ByModule later finds inside knownCategoryValues.
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["FunctionNameV"].ToString(), dr["ModuleID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownMenu1ByModule(string knownCategoryValues, string category)
    {
        string[] kcv;

        // Splitting on both separators turns "Module:5;" into ["Module", "5", ""], so kcv[1] is
        // "5". With several known categories, such as "Module:5;Other:9;", kcv[1] is still the
        // first value. An empty string splits into one element, and kcv[1] then throws
        // IndexOutOfRangeException.
        kcv = knownCategoryValues.Split(':', ';');
        // The value is passed on as text without parsing, so GetAllMenuLevel1 receives it exactly
        // as the browser sent it.
        string intModuleID = kcv[1];
        List<AjaxControlToolkit.CascadingDropDownNameValue> empSt = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        using (DataTable dt = Framework.Class.clsModuleMenu.GetAllMenuLevel1(intModuleID))
        {
            foreach (DataRow dr in dt.Rows)
            {
                // Menu rows map FunctionNameV to the text and MenuID to the value, not Name and
                // ID.
                empSt.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["FunctionNameV"].ToString(), dr["MenuID"].ToString()));
            }
        }
        return empSt.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownDecisionType(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // Entries mirror DecisionType rows one to one, with no grouping or merging.
        using (DataTable dt = ls.GetDataDecisionType())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownlevelUnit(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // The text and value come from the fixed Name and ID columns, so GetDatalevelUnit must
        // return columns with exactly those names.
        using (DataTable dt = ls.GetDatalevelUnit())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownlevel(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // GetDatalevel is a separate source call from GetDatalevelUnit, so the two lists share no
        // rows through this code.
        using (DataTable dt = ls.GetDatalevel())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownRanking(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // ToString is applied to both columns, so an ID of 12 becomes the value "12", and a
        // non-string Name is shown in its default string form.
        using (DataTable dt = ls.GetDataRanking())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownGraduatedPlace(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // No row is skipped, so even a row with an empty Name appears as a blank item.
        using (DataTable dt = ls.GetDataGraduatedPlace())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownSkill(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // GetDataSkill is a different source call from the GetDropDown_Skill used further down.
        // The two methods return separate lists even though both read Name and ID.
        using (DataTable dt = ls.GetDataSkill())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownStatusChange(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // Nothing here filters rows, so any choice of which statuses appear belongs to
        // GetDataStatusChange.
        using (DataTable dt = ls.GetDataStatusChange())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownContractType(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // An exception from GetDataContractType propagates out of the web method unhandled, so the
        // caller receives a fault instead of an empty list.
        using (DataTable dt = ls.GetDataContractType())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownProfessionType(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // A table with rows (Name "X", ID 3) and (Name "Y", ID 4) yields [("X", "3"), ("Y", "4")]
        // in that order.
        using (DataTable dt = ls.GetDataProfessionType())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownRelative(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // Nothing here depends on a parent selection, so this list can be loaded without any
        // parent dropdown.
        using (DataTable dt = ls.GetDataRelative())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownOccupation(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // Disposal happens after the loop and before ToArray. That is harmless because the list
        // holds strings copied out of the rows, not the rows themselves.
        using (DataTable dt = ls.GetDataOccupation())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownDisciplineForm(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // The category argument is never checked, so this method answers whatever category name a
        // page assigns to it.
        using (DataTable dt = ls.GetDataDisciplineForm())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownRewardForm(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // Null cells in Name or ID come through as empty strings, giving an item with blank text
        // or a blank value rather than an error.
        using (DataTable dt = ls.GetDataRewardForm())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownAppellation(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // Columns are looked up by name on every row, so a renamed source column surfaces here as
        // an ArgumentException at the first row.
        using (DataTable dt = ls.GetDataAppellation())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownGoAbroadType(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // The returned array holds only text and value pairs, and no other column of the
        // GoAbroadType table reaches the browser.
        using (DataTable dt = ls.GetDataGoAbroadType())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }
    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownFormType(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // With zero rows the loop body never runs and an empty array is returned.
        using (DataTable dt = ls.GetDataFormType())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownFormField(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // Calls GetDataFormField without a domain argument, whereas GetFieldForFormDomain below
        // passes a parsed domain ID.
        using (DataTable dt = ls.GetDataFormField())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownFormDomain(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // When this list feeds GetFieldForFormDomain, its ID values are parsed back to int there.
        // They must then be whole numbers within Int32 range for that child lookup to succeed.
        using (DataTable dt = ls.GetDataFormDomain())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetFieldForFormDomain(string knownCategoryValues, string category)
    {
        string[] kcv;

        // Splitting the same way as in GetDropDownMenu1ByModule turns "FormDomain:12;" into
        // ["FormDomain", "12", ""], so kcv[1] is "12". An empty input again leaves no kcv[1].
        kcv = knownCategoryValues.Split(':', ';');
        // Convert.ToInt32 turns "12" into 12. An empty value, as in "FormDomain:;", or a
        // non-numeric one throws FormatException, and a number beyond Int32 range throws
        // OverflowException.
        int intIDformdomain = Convert.ToInt32(kcv[1]);
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // The parsed integer selects which rows come back, so the same method returns different
        // lists for different parent selections.
        using (DataTable dt = ls.ComboFieldbyFormDomain(intIDformdomain))
        {
            foreach (DataRow dr in dt.Rows)
            {
                // Child rows use the same Name/ID mapping as the parent lists, so their values can
                // feed a further child in the same way.
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownFormStyle(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // This is the same flat pattern as the other ls lookups, with no parent value read.
        using (DataTable dt = ls.GetDataFormStyle())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownTrainingLocation(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // A row whose ID cell is DBNull gives an item with an empty value.
        using (DataTable dt = ls.GetDataTrainingLocation())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDownTrainingPlace(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // Rows keep the order GetDataTrainingPlace returns, and duplicates stay in the list.
        using (DataTable dt = ls.GetDataTrainingPlace())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDown_Skill(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // Rows come from ls.GetDropDown_Skill, not ls.GetDataSkill, so this list and
        // GetDropDownSkill's can differ.
        using (DataTable dt = ls.GetDropDown_Skill())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDown_Course(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // Only the Name and ID columns are read, and any other course columns in the table are
        // ignored.
        using (DataTable dt = ls.GetDropDown_Course())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDown_DocDomain(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // The table is disposed as soon as the loop ends, so only the copied strings outlive this
        // block.
        using (DataTable dt = ls.GetDropDown_DocDomain())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }

    [WebMethod]
    public AjaxControlToolkit.CascadingDropDownNameValue[] GetDropDown_DocType(string knownCategoryValues, string category)
    {
        List<AjaxControlToolkit.CascadingDropDownNameValue> cddnvList = new List<AjaxControlToolkit.CascadingDropDownNameValue>();
        // The table is disposed before ToArray runs, and the returned array holds only the copied
        // pairs, so nothing from the table reaches the caller.
        using (DataTable dt = ls.GetDropDown_DocType())
        {
            foreach (DataRow dr in dt.Rows)
            {
                cddnvList.Add(new AjaxControlToolkit.CascadingDropDownNameValue(dr["Name"].ToString(), dr["ID"].ToString()));
            }
        }
        return cddnvList.ToArray();
    }
}
