/*
 * Shows and saves one business impact evaluation row for a training result and an employee.
 * Page_Load first asks the stored procedure whether sEmpID may evaluate the ResultID, and that
 * flag then gates the save button and every editable grid cell. On first load it fills the course
 * and company header from ResultID and binds the grid through bindDataGrid, which either starts a
 * blank row for EmpID or reloads a saved evaluation by BusImpEval_ID. doSave reads only the first
 * grid row back into a parameterised Save call, and the back button redirects only to relative
 * URLs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Com;
using Framework.Class;
using Framework.Controls;
using ComponentArt.Web.UI;
using System.Data.SqlClient;
using HRMCore.Com;

namespace HRMCore.ELNEBEX
{
    public partial class BusinessImpactEvaluation : PageComNotPer
    { 

        /// <summary>
        /// Assigned at the start of every request in Page_Load; bindDataGrid reads it to enable the
        /// grid inputs, so it must be set before bindDataGrid runs.
        /// </summary>
        bool blnAllowSave = false;

        protected void Page_Load(object sender, EventArgs e)
        {
            //Check permission   
            blnAllowSave = checkEvalPermision();           

            if (!this.Page.IsPostBack)
            {                
                // Zero pads day and month into dd/MM/yyyy; for example day 5 and month 3 give
                // "05/03/" followed by the four-digit year.
                txtCreateDate.Text = DateTime.Today.Day.ToString().PadLeft(2, '0') + "/" + DateTime.Today.Month.ToString().PadLeft(2, '0') + "/" + DateTime.Today.Year;
                
                if (Request.Params["ResultID"] != null)
                {
                    // Single quotes in ResultID are doubled so the value stays inside its quoted
                    // procedure argument.
                    DataTable dtbResult = clsCommon.GetDataTable("spfrmTR_BusinessImpactEvaluation @Activity ='GetInfoByTrainingResult', @ResultID='" + Request.Params["ResultID"].ToString().Replace("'", "''") + "'");
                    // A null or empty result returns here, which also skips bindDataGrid, so the
                    // grid is left unbound on that first load.
                    if (dtbResult == null) return;
                    if (dtbResult.Rows.Count == 0) return;
                    
                    txtCourseDesc.Text = dtbResult.Rows[0]["CourseDesc"].ToString();
                    txtCourseName.Text = dtbResult.Rows[0]["CourseName"].ToString();
                    txtCompanyName.Text = dtbResult.Rows[0]["CompanyName"].ToString();
                    txtDeptName.Text = dtbResult.Rows[0]["DeptName"].ToString();
                }
                
                bindDataGrid();
            }

            //Allow to insert
            btnSave.Enabled = blnAllowSave;

            //View only
            if(Request.Params["Mode"] != null)
                if (Request.Params["Mode"].ToString() == "2")
                {                    
                    // Mode 2 is view only and overrides the permission flag, but only for the
                    // button; grid inputs keep the Enabled state bindDataGrid gave them.
                    btnSave.Enabled = false;
                }
        }

        /// <summary>
        /// Each of these four getters reads one request parameter, strips any literal "&amp;nbsp;"
        /// text and returns an empty string when the parameter is absent, which callers treat as
        /// "not given".
        /// </summary>
        private string getBusImpEval_ID()
        {
            if (Request.Params["BusImpEval_ID"] != null)
            {
                return Request.Params["BusImpEval_ID"].ToString().Replace("&nbsp;", "");
            }
            return "";
        }

        private string getResultID()
        {
            if (Request.Params["ResultID"] != null)
            {
                return Request.Params["ResultID"].ToString().Replace("&nbsp;", "");
            }
            return "";
        }

        private string getEmpID()
        {
            if (Request.Params["EmpID"] != null)
            {
                return Request.Params["EmpID"].ToString().Replace("&nbsp;", "");
            }
            return "";
        }

        private string getBack()
        {
            if (Request.Params["Back"] != null)
            {
                return Request.Params["Back"].ToString().Replace("&nbsp;", "");
            }
            return "";
        }

        /// <summary>
        /// With no BusImpEval_ID it selects the employee from vHR_Employee with four empty Value
        /// columns, giving a blank row to fill in; otherwise it loads the stored evaluation. The
        /// loop then copies row i of the table into grid item i, relying on the two having the same
        /// order and count.
        /// </summary>
        protected void bindDataGrid()
        {
            string sBusImpEval_ID = getBusImpEval_ID();
            //Get Data
            DataTable dtbDataGrid = new DataTable();

            if(sBusImpEval_ID == "")
                dtbDataGrid = clsCommon.GetData("SELECT EmployeeID, FullName, '' As Value1, '' As Value2, '' As Value3, '' As Value4 FROM vHR_Employee WHERE EmployeeID='" + getEmpID().Replace("'", "''") + "'");
            else
                dtbDataGrid = clsCommon.GetData("spfrmTR_BusinessImpactEvaluation @Activity ='GetBusinessImpactEvaluation', @BusImpEval_ID='" + getBusImpEval_ID().Replace("'", "''") + "'");

            dgrList.DataSource = dtbDataGrid;
            dgrList.DataBind();

            //Write data to control
            for (int i = 0; i < dgrList.Items.Count; i++)
            {
                CheckBox chkValue1 = (CheckBox)dgrList.Items[i].FindControl("chkValue1");
                // Checked only when the text is exactly "True", which is how a bit column reads
                // through ToString; the blank row's empty string leaves it unchecked.
                chkValue1.Checked = dtbDataGrid.Rows[i]["Value1"].ToString() == "True" ? true : false;
                DropDownList cboValue2 = (DropDownList)dgrList.Items[i].FindControl("cboValue2");
                // The value, empty for a new row, has to match an item in cboValue2, because
                // DropDownList rejects a SelectedValue that is not in its list.
                cboValue2.SelectedValue = dtbDataGrid.Rows[i]["Value2"].ToString();
                TextBox txtValue3 = (TextBox)dgrList.Items[i].FindControl("txtValue3");
                txtValue3.Text = dtbDataGrid.Rows[i]["Value3"].ToString();
                TextBox txtValue4 = (TextBox)dgrList.Items[i].FindControl("txtValue4");
                txtValue4.Text = dtbDataGrid.Rows[i]["Value4"].ToString();

                // All four inputs follow the permission flag, so a user without permission sees
                // the values but cannot edit them.
                chkValue1.Enabled = blnAllowSave;
                cboValue2.Enabled = blnAllowSave;
                txtValue3.Enabled = blnAllowSave;
                txtValue4.Enabled = blnAllowSave;
            }
        }

        protected void doValidate()
        {

        }

        /// <summary>
        /// Any returned row grants permission; an empty table means the user may not save.
        /// </summary>
        private bool checkEvalPermision()
        {
            bool blnEvalPermision = false;
            DataTable dtbResult;
            dtbResult = clsCommon.GetDataTable("spfrmTR_BusinessImpactEvaluation @Activity ='CheckBusinessImpactEvaluation', @ResultID='" + getResultID().Replace("'", "''") + "', @EmployeeID='" + sEmpID + "'");
            if (dtbResult.Rows.Count > 0) blnEvalPermision = true;
            return blnEvalPermision;
        }

        protected void doSave()
        {
            TextBox txtControl = new TextBox();
            CheckBox chkControl = new CheckBox();
            DropDownList cboControl = new DropDownList();

            bool isPass = true; //true: Pass; false: Fail;
            bool isFail = false;
            try
            {
                using (SqlCommand cmdInsert = new SqlCommand("[spfrmTR_BusinessImpactEvaluation]"))
                {
                    cmdInsert.CommandType = CommandType.StoredProcedure;
                    cmdInsert.Parameters.AddWithValue("@Activity", "Save");
                    cmdInsert.Parameters.AddWithValue("@BusImpEval_ID", getBusImpEval_ID());
                    cmdInsert.Parameters.AddWithValue("@ResultID", getResultID());
                    cmdInsert.Parameters.AddWithValue("@EmployeeID", getEmpID());

                    chkControl = (CheckBox)dgrList.Items[0].FindControl("chkValue1");
                    // The checkbox is mapped through isPass and isFail to true or false for the
                    // @Value1 parameter.
                    bool isColumnChecked = chkControl.Checked ? isPass : isFail;
                    cmdInsert.Parameters.AddWithValue("@Value1", isColumnChecked);
                    
                    cboControl = (DropDownList)dgrList.Items[0].FindControl("cboValue2");


                    cmdInsert.Parameters.AddWithValue("@Value2", cboControl.SelectedValue);
                    txtControl = (TextBox)dgrList.Items[0].FindControl("txtValue3");
                    cmdInsert.Parameters.AddWithValue("@Value3", txtControl.Text);
                    txtControl = (TextBox)dgrList.Items[0].FindControl("txtValue4");
                    cmdInsert.Parameters.AddWithValue("@Value4", txtControl.Text);
                    cmdInsert.Parameters.AddWithValue("@LineMgrEmpID", sEmpID);
                    
                    clsCommon.ExecuteNonQuery(cmdInsert);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown rather than rethrown, so the success message below is reached
                // only when ExecuteNonQuery completes.
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrData, ex.Message, true);
                return;
            }
            clsUtil.ShowMsgBox(this, clsSysParam.Msg.Success, "", false);
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            doSave();   
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
            // Close always goes to CreatePlan.aspx and ignores the Back parameter.
            Response.Redirect("CreatePlan.aspx");
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            string sBackURL = getBack();
            // An absolute or protocol-relative Back value fails isLocalUrl and the click then does
            // nothing.
            if (!isLocalUrl(sBackURL))
                return;

            // TrainingRecord.aspx needs the result appended; Back=TrainingRecord.aspx with
            // ResultID=12 redirects to TrainingRecord.aspx?ResultID=12.
            if (sBackURL == "TrainingRecord.aspx")
                sBackURL = sBackURL + "?ResultID=" + getResultID();
                
            Response.Redirect(sBackURL);
        }

        private static bool isLocalUrl(string sUrl)
        {
            // Leading "//", "/\" and "\" are rejected first because browsers can read them as a
            // host reference; the rest must parse as a well-formed relative URI.
            if (sUrl.StartsWith("//") || sUrl.StartsWith("/\\") || sUrl.StartsWith("\\"))
                return false;
            return Uri.IsWellFormedUriString(sUrl, UriKind.Relative);
        }
    }
}
