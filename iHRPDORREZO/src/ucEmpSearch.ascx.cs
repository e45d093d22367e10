/*
 * Sets up an employee search panel with code and name boxes and cascading drop-downs for status,
 * company, department, section, position and area. Only the first request does any work: it calls
 * loadCombo, preselects status value "1" and sets prompt texts. Postbacks skip all of this.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Framework.Class;
using Framework.Com;
using HRMCore.Com;

public class Include_ucEmpSearch : System.Web.UI.UserControl
{
    protected Label Label1;
    protected TextBox txtEmployeeCode;
    protected Label Label2;
    protected TextBox txtEmployeeName;
    protected Label Label7;
    protected DropDownList cboEmployeeStatusID;
    protected Label Label3;
    protected DropDownList cboCompanyID;
    protected Label Label4;
    protected DropDownList cboDeptID;
    protected Label Label6;
    protected DropDownList cboPositionID;
    protected Label Label5;
    protected DropDownList cboSectionID;
    protected Label Label8;
    protected DropDownList cboArea;
    protected AjaxControlToolkit.CascadingDropDown cboArea_CascadingDropDown;
    protected AjaxControlToolkit.CascadingDropDown ccdCompanyID;
    protected AjaxControlToolkit.CascadingDropDown ccdDeptID;
    protected AjaxControlToolkit.CascadingDropDown ccdSectionID;
    protected AjaxControlToolkit.CascadingDropDown ccdPositionID;
    protected AjaxControlToolkit.CascadingDropDown ccdStatus;

    protected void Page_Load(object sender, EventArgs e)    
    {
        if (IsPostBack == false)
        {
            loadCombo();
            // The preset is placed on the extender's SelectedValue, not on the drop-down itself.
            ccdStatus.SelectedValue = "1";
            // Five extenders share the text for key "0002"; cboArea_CascadingDropDown gets no
            // prompt here.
            ccdCompanyID.PromptText = gText.GetText("0002");
            ccdDeptID.PromptText = gText.GetText("0002");
            ccdSectionID.PromptText = gText.GetText("0002");
            ccdPositionID.PromptText = gText.GetText("0002");
            ccdStatus.PromptText = gText.GetText("0002");

        }
    }

    /// <summary>
    /// Empty, so the call in Page_Load has no effect.
    /// </summary>
    private void loadCombo()
    {
    }
}
