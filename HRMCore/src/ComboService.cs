/*
 * Serves lookup lists as script-callable web methods whose result is the name/value array that
 * AjaxControlToolkit's CascadingDropDown expects. Every method except HelloWorld follows one path:
 * it fetches a DataTable, either from the ls field or from static methods on clsLS and
 * clsModuleMenu, copies each row's display column and key column into a
 * CascadingDropDownNameValue, disposes the table and returns the pairs in row order. Dependent
 * lists first read their parent selection from knownCategoryValues, the "category:value;" string
 * the extender sends, by splitting it and taking the value at a fixed index. Such a list can only
 * be filled once its parent has a selection. The ls field is the only shared state, and no method
 * assigns it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Web.Services;
using AjaxControlToolkit;
using HRMCore.Class.LS;
using Framework.Class;


/// <summary>
/// Summary description for Combo
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[System.ComponentModel.ToolboxItem(false)]
[System.Web.Script.Services.ScriptService]
public class ComboService : System.Web.Services.WebService
{
    /// <summary>
    /// Created by the field initializer along with the service object and only read afterwards. The
    /// instance-method lookups call it, and the static lookups on clsLS and clsModuleMenu don't
    /// touch it.
    /// </summary>
    private clsAllCombo ls = new clsAllCombo();

    /// <summary>
    /// Nothing to set up here; the ls initializer has already run before this body executes.
    /// </summary>
    public ComboService()
    {
    }

    /// <summary>
    /// Returns a fixed literal without touching any data source. Unlike the rest of the class, it
    /// does not return name/value pairs, so it can't feed a CascadingDropDown.
    /// </summary>
    [WebMethod]
    public string HelloWorld()
    {
        return "Hello Worlda";
    }

    /// <summary>
    /// Template for the flat lists below. The (knownCategoryValues, category) pair is the signature
    /// the CascadingDropDown extender invokes, but a top-level list like this builds the same array
    /// whatever the page has selected. Name becomes the shown text and ID the submitted value.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownProvince(string knownCategoryValues, string category)
    {
        // Collects pairs as rows are read, because the row count isn't used up front. It is turned
        // into the array the extender expects only at the end.
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        // The pairs hold strings made by ToString rather than references into the table, so
        // disposing the table when this block ends leaves the returned array intact.
        using (DataTable dtb = ls.GetDataProvince())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                // Columns are looked up by name, so a table lacking Name or ID throws
                // ArgumentException on the first row. A DBNull value becomes an empty string: a
                // row with Name DBNull and ID 7 shows blank text with value "7".
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        // Rows keep the table's order and nothing is sorted or de-duplicated, so two rows sharing
        // an ID both appear. An empty table yields an empty array, not null.
        return values.ToArray();
    }

    /// <summary>
    /// Same flat shape as GetDropDownProvince, with rows from GetDataCultureLevel on the ls
    /// instance.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownCultureLevel(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataCultureLevel())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }


    /// <summary>
    /// Flat list from GetDataNational; while the data is unchanged, the same array comes back
    /// whatever the page has selected.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownNational(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataNational())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Flat list from GetDataProfessionalLevel; an empty table gives an empty array rather than
    /// null.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownProfessionalLevel(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataProfessionalLevel())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Flat list from GetDataReligion, returned in the row order the table holds.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownReligion(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataReligion())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Flat list from GetDataRecruitType; every row becomes one pair, including rows whose ID
    /// repeats.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownRecruitType(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataRecruitType())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Flat list from GetDataPosition, with columns read by name, so a renamed column fails on the
    /// first row with ArgumentException.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownPosition(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataPosition())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Flat list from GetDataJobTitle; nothing in this method caches the table, so each call asks
    /// ls again.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownJobTitle(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataJobTitle())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Flat list from GetDataJobLevel, copied row by row before the table is disposed.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownJobLevel(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataJobLevel())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Flat list from GetDataBusiness; a DBNull Name yields a pair with empty text but its ID
    /// intact.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownBusiness(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataBusiness())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Flat list from GetDataCurency, keeping that spelling. The web method name is what a page's
    /// ServiceMethod setting refers to, so renaming it breaks that binding.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownCurency(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataCurency())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Flat list from GetDataEmpStatus; IDs are sent as text, so a numeric 3 arrives at the client
    /// as "3".
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownEmpStatus(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataEmpStatus())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Differs from the flat lists in source and columns: rows come from the static
    /// clsModuleMenu.GetAllModule, FunctionNameV is the shown text and ModuleID the value. A table
    /// without those column names throws ArgumentException at the row indexer.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownModule(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsModuleMenu.GetAllModule())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["FunctionNameV"].ToString(), dtr["ModuleID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Child list that depends on the module chosen in its parent. The extender sends
    /// knownCategoryValues as "category:value;" pairs, so "Module:5;" splits on ':' and ';' into
    /// ["Module", "5", ""].
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownMenu1ByModule(string knownCategoryValues, string category)
    {
        // A null knownCategoryValues throws NullReferenceException here, before any lookup runs.
        string[] strKv = knownCategoryValues.Split(new char[] { ':', ';' });
        // Index 1 is the first pair's value, "5" in the example above. An empty string splits into
        // a single element, so this index then throws IndexOutOfRangeException. The value is
        // passed on as a string without any numeric check.
        string strModuleID = strKv[1].ToString();

        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsModuleMenu.GetAllMenuLevel1(strModuleID))
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                // Text comes from FunctionNameV and the value from MenuID, matching neither the
                // Name/ID lists nor GetDropDownModule's key column.
                values.Add(new CascadingDropDownNameValue(dtr["FunctionNameV"].ToString(), dtr["MenuID"].ToString()));
            }
        }
        return values.ToArray();
    }



    /// <summary>
    /// Flat list from GetDataDecisionType with the usual Name and ID columns.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownDecisionType(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataDecisionType())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Flat list from GetDatalevelUnit. It differs from GetDropDownlevel below only in name and in
    /// the ls method it calls.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownlevelUnit(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDatalevelUnit())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Flat list from GetDatalevel, built the same way as the previous method.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownlevel(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDatalevel())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }


    /// <summary>
    /// Flat list from GetDataRanking; the order is whatever the source table returns.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownRanking(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataRanking())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Flat list from GetDataGraduatedPlace with Name shown and ID submitted.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownGraduatedPlace(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataGraduatedPlace())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Flat list from GetDataSkill on ls. It is separate from the clsLS.GetDropDown_Skill calls
    /// further down, which take an argument.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownSkill(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataSkill())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Flat list from GetDataStatusChange; a table with no rows gives the control an empty list.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownStatusChange(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataStatusChange())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Flat list from GetDataContractType, copied before disposal like the others.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownContractType(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataContractType())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Flat list from GetDataProfessionType with the standard Name/ID mapping.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownProfessionType(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataProfessionType())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }




    /// <summary>
    /// Flat list from GetDataRelative; rows with equal IDs are not merged.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownRelative(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataRelative())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Flat list from GetDataOccupation, returned in table order.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownOccupation(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataOccupation())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }


    /// <summary>
    /// Flat list from GetDataDisciplineForm with Name shown and ID submitted.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownDisciplineForm(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataDisciplineForm())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Flat list from GetDataRewardForm; a DBNull ID becomes an empty value string.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownRewardForm(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataRewardForm())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Flat list from GetDataAppellation using the standard columns.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownAppellation(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataAppellation())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Flat list from GetDataGoAbroadType, independent of any parent selection.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownGoAbroadType(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataGoAbroadType())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Flat list from GetDataFormType using the standard columns.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownFormType(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataFormType())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Flat list from GetDataFormField with every field listed. GetFieldForFormDomain below narrows
    /// fields by a parent id instead.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownFormField(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataFormField())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Flat list from GetDataFormDomain, which can serve as the parent whose selection
    /// GetFieldForFormDomain reads.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownFormDomain(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataFormDomain())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    [WebMethod]
    public CascadingDropDownNameValue[] GetFieldForFormDomain(string knownCategoryValues, string category)
    {
        //FormTypeID:1
        string[] strKv = knownCategoryValues.Split(new char[] { ':', ';' });
        // Convert.ToInt32 turns the "1" from the key shown above into 1. A non-numeric value such
        // as "abc", or an empty one as in "FormTypeID:;", throws FormatException before any
        // lookup. Fewer than two split parts throws IndexOutOfRangeException.
        int FormTypeID = Convert.ToInt32(strKv[1]);

        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        // The parsed id is the only input to ComboFieldbyFormDomain. Its rows are mapped with the
        // same Name/ID columns as the flat lists.
        using (DataTable dtb = ls.ComboFieldbyFormDomain(FormTypeID))
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Flat list from GetDataFormStyle with the standard columns.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownFormStyle(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataFormStyle())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }


    /// <summary>
    /// Flat list from GetDataTrainingLocation, in table order.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownTrainingLocation(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataTrainingLocation())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Flat list from GetDataTrainingPlace, with Name shown and ID submitted.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDownTrainingPlace(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDataTrainingPlace())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    #region "ComboService"

    /// <summary>
    /// Calls the static clsLS.GetDropDown_Skill with the fixed integer 4, where GetDropDown_SkillA
    /// passes 1 to the same int overload. The argument never comes from knownCategoryValues, so
    /// this list doesn't vary with the page's selection.
    /// </summary>
    [WebMethod]//TR-------
    public CascadingDropDownNameValue[] GetSkill(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsLS.GetDropDown_Skill(4))
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Flat list from GetDropDown_Course on the ls instance, not on clsLS.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_Course(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDropDown_Course())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Flat list from GetDropDown_DocDomain on ls, with the standard Name/ID columns.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_DocDomain(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDropDown_DocDomain())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Flat list from GetDropDown_DocType on ls, in table order.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_DocType(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDropDown_DocType())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Passes the literal true to GetDropDown_GroupName; no method in this service passes false.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_GroupNameTrue(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDropDown_GroupName(true))
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Flat list from GetDropDown_TrainingStatus. Its selection can drive
    /// GetDropDown_TrainingStatusReason through knownCategoryValues.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_TrainingStatus(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDropDown_TrainingStatus())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_TrainingStatusReason(string knownCategoryValues, string category)
    {
        // For input "X:2;" the split yields ["X", "2", ""], so the parent value sits at index 1. A
        // null string throws NullReferenceException, and one without a pair throws
        // IndexOutOfRangeException on the next line.
        string[] strKv = knownCategoryValues.Split(new char[] { ':', ';' });
        // Kept as a string without parsing, so any text, numeric or not, reaches
        // GetDropDown_TrainingStatusReason unchanged.
        string TrainingStatusID = strKv[1].ToString();

        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = ls.GetDropDown_TrainingStatusReason(TrainingStatusID))
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    #endregion

    /// <summary>
    /// Static clsLS lookup with no argument; the parent selection plays no part in the result.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_PerYear(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsLS.GetDropDown_PerYear())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Static flat list from clsLS.GetDropDown_PerDepartment, using the Name/ID columns.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_PerDepartment(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsLS.GetDropDown_PerDepartment())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Static flat list from clsLS.GetDropDown_PerSkill, unrelated to the leveled skill lists
    /// below.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_PerSkill(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsLS.GetDropDown_PerSkill())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Static flat list from clsLS.GetDropDown_PerArea, returned in table order.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_PerArea(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsLS.GetDropDown_PerArea())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Static flat list from clsLS.GetDropDown_PerSection with the standard mapping.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_PerSection(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsLS.GetDropDown_PerSection())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Static flat list from clsLS.GetDropDown_PerNo; unlike GetDropDown_No, it takes no parent
    /// value.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_PerNo(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsLS.GetDropDown_PerNo())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    /// <summary>
    /// Static flat list from clsLS.GetDropDown_Year that can act as the parent read by
    /// GetDropDown_No.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_Year(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsLS.GetDropDown_Year())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_No(string knownCategoryValues, string category)
    {
        string[] strKv = knownCategoryValues.Split(new char[] { ':', ';' });
        // The first pair's value is parsed as an int, so "Year:3;" gives 3. A non-numeric value
        // throws FormatException and an empty string throws IndexOutOfRangeException, both before
        // clsLS is called.
        int YearID = Convert.ToInt32(strKv[1]);

        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsLS.GetDropDown_No(YearID))
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    #region Department, company, assessment and skill lists
    /// <summary>
    /// Static flat list from clsLS.GetDropDown_Department with Name shown and ID submitted.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_Department(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsLS.GetDropDown_Department())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Static flat list from clsLS.GetDropDown_Company, in table order.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_Company(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsLS.GetDropDown_Company())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Static flat list from clsLS.GetDropDown_AssStatus with the standard columns.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_AssStatus(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsLS.GetDropDown_AssStatus())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Top of the four-level skill chain. It passes the int 1 to GetDropDown_Skill, while the B, C
    /// and D levels pass a parent ID as a string to the string overload.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_SkillA(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsLS.GetDropDown_Skill(1))
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_SkillBByID(string knownCategoryValues, string category)
    {
        string[] strKv = knownCategoryValues.Split(new char[] { ':', ';' });
        // Reads the first pair's value at index 1. Parsing to int and back normalises the text
        // before it reaches the string overload: "007" becomes 7 and then "7", while "abc" throws
        // FormatException, so no lookup runs.
        int iID = Convert.ToInt32(strKv[1]);

        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsLS.GetDropDown_Skill(iID.ToString()))
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_SkillCByID(string knownCategoryValues, string category)
    {
        string[] strKv = knownCategoryValues.Split(new char[] { ':', ';' });
        // Index 3 is the second pair's value: "A:3;B:12;" splits into ["A", "3", "B", "12", ""],
        // so iID is 12. With only one pair the array has three elements and this index throws
        // IndexOutOfRangeException.
        int iID = Convert.ToInt32(strKv[3]);

        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        // Same string overload as level B, so the levels differ only in which pair's value they
        // pass.
        using (DataTable dtb = clsLS.GetDropDown_Skill(iID.ToString()))
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_SkillDByID(string knownCategoryValues, string category)
    {
        string[] strKv = knownCategoryValues.Split(new char[] { ':', ';' });
        // Index 5 is the third pair's value: "A:3;B:12;C:40;" splits into seven parts and iID is
        // 40. Fewer than three pairs throws IndexOutOfRangeException. The fixed positions assume
        // the pairs arrive in the same order on every call, so reordering the parent chain shifts
        // which ID is read.
        int iID = Convert.ToInt32(strKv[5]);

        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsLS.GetDropDown_Skill(iID.ToString()))
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }

    /// <summary>
    /// Static flat list from clsLS.GetDropDown_PlanYear; like the other lists in this region, it
    /// maps Name to text and ID to value.
    /// </summary>
    [WebMethod]
    public CascadingDropDownNameValue[] GetDropDown_PlanYear(string knownCategoryValues, string category)
    {
        List<CascadingDropDownNameValue> values = new List<CascadingDropDownNameValue>();
        using (DataTable dtb = clsLS.GetDropDown_PlanYear())
        {
            foreach (DataRow dtr in dtb.Rows)
            {
                values.Add(new CascadingDropDownNameValue(dtr["Name"].ToString(), dtr["ID"].ToString()));
            }
        }
        return values.ToArray();
    }
    #endregion
}
