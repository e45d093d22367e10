/*
 * Declares the controls of an employee filter panel: text boxes for employee code and name,
 * drop-down lists for company, department, group and position, and four cascading drop-down
 * extenders. The class holds no logic of its own, so any use of the entered values happens outside
 * it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Framework.Class;
using System.Data.SqlClient;
using HRMCore.Class.HR;

namespace HRMCore.Include
{
    public class ucEmpReport : System.Web.UI.UserControl
    {
        protected Label Label1;
        protected TextBox txtEmployeeCode;
        protected Label Label2;
        protected TextBox txtEmployeeName;
        protected Label Label3;
        protected DropDownList cboCompanyID;
        protected Label Label4;
        protected DropDownList cboDeptID;
        protected Label Label5;
        protected DropDownList cboGroupID;
        protected Label Label6;
        protected DropDownList cboPositionID;
        protected AjaxControlToolkit.CascadingDropDown ccd1;
        protected AjaxControlToolkit.CascadingDropDown ccd2;
        protected AjaxControlToolkit.CascadingDropDown CascadingDropDown8;
        protected AjaxControlToolkit.CascadingDropDown CascadingDropDown5;

        /// <summary>
        /// Empty on every request: the control keeps no state and fills no list here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
