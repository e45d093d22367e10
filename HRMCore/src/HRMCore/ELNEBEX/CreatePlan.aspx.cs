/*
 * Builds, edits and displays a training plan record through the spfrmTR_TrainingPlan stored
 * procedure, driven by the query-string values Mode, PlanID, Save and Mess. On the first request
 * Page_Load fills the lookup lists and three grids: budget account codes, participating employees
 * and participating departments. In Edit and View modes bindTrainingPlan then replays the stored
 * values through the combobox change handlers, so each dependent list is reloaded in order. The
 * grids' rows live in DataTables kept in Session under "dtAccountCode", "dtEmp" and "dtDept", and
 * the add and delete handlers edit those tables by row index before rebinding. btnSave_Click
 * validates the form, sends the header fields plus '@'-joined lists of grid values, and redirects
 * back in Edit mode with the returned PlanID.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using HRMCore.Com;
using Framework.Com;
using Framework.Class;


namespace HRMCore.ELNEBEX
{
    public partial class CreatePlan : PageCom
    {
        /// <summary>
        /// Index of the cell in each dgrBudget item whose text is sent as the account code ID when
        /// saving.
        /// </summary>
        private const int colAccountCodeID = 0;
        private const int colPlanCost = 4;        
        private const int colEmpID = 0;
        /// <summary>
        /// Index of the cell in each dgrDept item whose text is sent as the department ID when
        /// saving.
        /// </summary>
        private const int colDeptID = 0;

        /// <summary>
        /// Stays empty unless TotalDeptOrEmp finds more than 10 employee rows, when it holds the
        /// CSS declaration "height: 337px;".
        /// </summary>
        public string strDivEmp = "";

        /// <summary>
        /// Page modes. getMode maps the query-string Mode text "1" to Edit and "2" to View and
        /// defaults to New, comparing strings rather than these numeric values.
        /// </summary>
        private enum eMode
        {
            New = 0 ,
            Edit = 1,
            View = 2
        }

        #region " Events "

        /// <summary>
        /// All setup runs only on the first request; on postbacks the control event handlers do the
        /// work, so Page_Load does not overwrite typed values or grid edits.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, before any event handler can show a new
            // message.
            clsUtil.HideMsgBox(this);

            if (!this.Page.IsPostBack)
            {
                // Returning the script's result lets OpenWindowEmp cancel the button's postback by
                // returning false.
                btnAddEmp.Attributes.Add("onclick", "return OpenWindowEmp();");
                txtYear.Text = DateTime.Now.Year.ToString();

                // Each grid gets its initial rows here, before any plan data is replayed. In Edit
                // and View modes txtPlanID is still empty at this point, so bindBudget runs again
                // from bindTrainingPlan after txtPlanID has been filled.
                loadDropDown();
                bindBudget();
                bindEmp();
                bindDept();

                // Employee participation is the default. The radio handler is called directly
                // because CheckedChanged does not fire for a value set in code; it shows the
                // employee panel and fills txtTotal.
                optEmp.Checked = true;
                optPart_CheckedChanged(sender, e);

                // These lists stay disabled until a company, course type or external method is
                // chosen, and the matching change handlers enable them.
                cboProviderID.Enabled = false;
                cboCourseID.Enabled = false;
                cboAccountCode.Enabled = false;

                // Mess=1 in the incoming URL shows the save-success message.
                if (Request.Params["Mess"] != null)
                {
                    if (Request.Params["Mess"].ToString() == "1")
                        clsUtil.ShowMsgBox(this, clsSysParam.Msg.Save_Success);
                }
                
                // Edit and View both load the stored plan; View then disables saving and
                // resetting.
                if (getMode() == eMode.Edit)
                {
                    if (Request.Params["PlanID"] != null)
                        bindTrainingPlan(Request.Params["PlanID"].ToString());
                }
                else if (getMode() == eMode.View)
                {
                    if (Request.Params["PlanID"] != null)
                        bindTrainingPlan(Request.Params["PlanID"].ToString());

                    btnSave.Enabled = false;
                    btnReset.Enabled = false;
                }
                // Any Save value, such as the one in the redirect built by btnSave_Click, shows
                // the success message.
                if (Request.Params["Save"] != null)
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Save_Success);
            }

            
        }

        #endregion

        #region " Functions & Procedures "

        /// <summary>
        /// Returns New when Mode is missing or holds anything other than "1" or "2"; for example,
        /// Mode=5 gives New.
        /// </summary>
        private eMode getMode()
        {
            eMode pMode = eMode.New;
            if (Request.Params["Mode"] != null)
            {
                if (Request.Params["Mode"].ToString() == "1")
                {
                    pMode = eMode.Edit;
                }
                else if (Request.Params["Mode"].ToString() == "2")
                {
                    pMode = eMode.View;
                }
            }
            return pMode;
        }

        /// <summary>
        /// Also copies the query-string PlanID into hidden txtPlanID, so calling it changes the
        /// value that bindBudget and btnSave_Click read later. Returns "" when there is no PlanID,
        /// which doValidate treats as a new plan.
        /// </summary>
        private string getPlanID()
        {
            if (Request.Params["PlanID"] != null)
            {
                // Strips any "&nbsp;" text from the value before storing it.
                txtPlanID.Value = Request.Params["PlanID"].ToString().Replace("&nbsp;", "");
                return txtPlanID.Value;
            }
            else
                return "";
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the single-quoted literals of the
        /// SQL text built in this class; for example, ab'c becomes ab''c, and null becomes "".
        /// </summary>
        private string escapeSql(string strValue)
        {
            return (strValue == null ? "" : strValue.Replace("'", "''"));
        }

        #region doReset

        /// <summary>
        /// Reset form
        /// </summary>
        /// <param name="blnIsAll">Reset all form or paritial form</param>
        private void doReset(bool blnIsAll)
        {
            // blnIsAll is ignored. Redirecting to the bare page URL drops Mode and PlanID, so the
            // next request starts a New-mode form and Page_Load rebuilds the Session grids.
            Response.Redirect("CreatePlan.aspx");
        }

        #endregion

        /// <summary>
        /// Returns the participant total shown in txtTotal. In employee mode this is the employee
        /// row count; otherwise it is the sum of the typed department quantities.
        /// </summary>
        private int TotalDeptOrEmp()
        {
            int x = 0;
            DataTable dtEmp;
            TextBox txtQuantity;

            if (optEmp.Checked)
            {
                // Counts the Session table rather than the grid items, so it returns 0 when no
                // employee table has been stored yet.
                dtEmp = (DataTable)this.Session["dtEmp"];
                if (dtEmp == null)
                    return 0;

                // More than 10 employees sets a fixed list height through strDivEmp; 10 or fewer
                // leaves its current value.
                if (dtEmp.Rows.Count > 10)
                    strDivEmp = "height: 337px;";

                x = dtEmp.Rows.Count;
            }
            else
            {
                txtQuantity = new TextBox();
                for (int i = 0; i < dgrDept.Items.Count; i++)
                {
                    txtQuantity = (TextBox)dgrDept.Items[i].FindControl("txtQuantity");
                    // Each quantity text goes through clsUtil.ToNumeric before conversion; for
                    // example, quantities 3 and 5 in two rows give a total of 8.
                    x += Convert.ToInt32(clsUtil.ToNumeric(txtQuantity.Text));
                }
            }

            return x;
        }

        #endregion

        #region " Format Controls "

        /// <summary>
        /// Both lists are filled straight from a view and a table, sorted by name. Courses are
        /// loaded later by cboCourseType_SelectedIndexChanged.
        /// </summary>
        private void loadDropDown()
        {
            //Course Type
            clsUtil.CreateDropDown(cboCourseType
                , "vLS_CourseType"
                , "CourseTypeID as ID, CourseTypeName as Name"
                , "CourseTypeName"
                , true);

            // Index 1 places "All" (value -1) right after the list's first entry. That -1 is
            // passed unchanged as @CourseTypeID when courses are loaded.
            cboCourseType.Items.Insert(1, new ListItem("All", "-1"));

            // Loss Category
            clsUtil.CreateDropDown(cboLossCategory
                , "tblLS_LossCategory"
                , "LossCategoryID as ID, LossCategoryName as Name"
                , "LossCategoryName"
                , true,"");                
        }

        #region bindTrainingPlan

        /// <summary>
        /// Fills the form from a stored plan. Controls are set in dependency order, and after each
        /// parent value its change handler is called by hand so the child list is reloaded before
        /// the child's own value is set. Setting a child first would pick from a stale or empty
        /// list.
        /// </summary>
        private void bindTrainingPlan(string strPlanID)
        {
            try
            {
                DataTable dtbl = new DataTable();
                // GetDataByID returns the plan row. A null table or no rows leaves the form as
                // Page_Load filled it.
                dtbl = clsCommon.GetData("spfrmTR_TrainingPlan @Activity='GetDataByID', @PlanID='" + escapeSql(strPlanID) + "'");
                if (dtbl == null)
                    return;
                if (dtbl.Rows.Count <= 0)
                    return;
                DataRow dr = dtbl.Rows[0];
                // Must be set before the department handler below, because bindBudget reads
                // txtPlanID to load the plan's budget on this first request.
                txtPlanID.Value = dr["PlanID"].ToString();

                // The company goes into both ccdCompany and cboCompanyID, because
                // cboCompanyID_SelectedIndexChanged falls back to ccdCompany when cboCompanyID has
                // no value.
                ccdCompany.SelectedValue = dr["CompanyID"].ToString();
                cboCompanyID.SelectedValue = dr["CompanyID"].ToString();
                cboCompanyID_SelectedIndexChanged(null, null);
                cboDeptID.SelectedValue = dr["DeptID"].ToString();
                // Rebinds the budget and employee grids for the plan and refreshes txtTotal.
                cboDeptID_SelectedIndexChanged(null,null);
                cboCourseType.SelectedValue = dr["CourseTypeID"].ToString();
                cboCourseType_SelectedIndexChanged(null, null);
                cboCourseID.SelectedValue = dr["CourseID"].ToString();
                // ToString on a bit column gives "True" or "False", so these comparisons turn the
                // stored flags into checkbox states.
                chkIsAddition.Checked = (dr["IsAddition"].ToString() == "True" ? true : false);
                chkIsOther.Checked = (dr["IsOther"].ToString() == "True" ? true : false);
                txtCourseDesc.Text = dr["CourseDesc"].ToString();
                txtYear.Text = dr["Year"].ToString();
                txtFromDate.Text = dr["FromDate"].ToString();
                txtToDate.Text = dr["ToDate"].ToString();
                txtDuration.Text = dr["Duration"].ToString();
                cboMethod.SelectedValue = dr["Method"].ToString();
                // Loads the provider or trainer lists for the stored method before ProviderID and
                // TeacherID are selected.
                cboMethod_SelectedIndexChanged(null, null);
                cboProviderID.SelectedValue = dr["ProviderID"].ToString();
                // Loads the provider's trainers so the stored TeacherID can be selected next.
                cboProviderID_SelectedIndexChanged(null, null);
                cboTrainerID.SelectedValue = dr["TeacherID"].ToString();                
                chkLearningEval.Checked = (dr["LearningEval"].ToString() == "True" ? true : false);
                chkBusImpEval.Checked = (dr["BusImpEval"].ToString() == "True" ? true : false);
                chkReactionEval.Checked = (dr["ReactionEval"].ToString() == "True" ? true : false);

                // IsNoOfPart True means participants were recorded by department. The two radio
                // buttons are set as opposites, and the handler shows the matching panel.
                optEmp.Checked = (dr["IsNoOfPart"].ToString() == "True" ? false : true);
                optDept.Checked = (dr["IsNoOfPart"].ToString() == "True" ? true : false);
                optPart_CheckedChanged(null, null);

                // Trimmed so padded stored text still matches the list item values.
                cboTrainLocation.SelectedValue = dr["TrainLocation"].ToString().Trim();
                cboLossCategory.SelectedValue = dr["LossCategoryID"].ToString().Trim();

            }
            catch (Exception ex)
            {
                // Any failure, including a stored value that is not in a list, is reported in a
                // message box instead of stopping the page.
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }

        #endregion

        #region bindBudget

        /// <summary>
        /// Rebinds the budget grid while keeping what the user typed: costs and checkbox states are
        /// read from the current items, the grid is rebound, and the values are restored by
        /// position. The bound table goes to Session "dtAccountCode" for the add and delete
        /// handlers.
        /// </summary>
        private void bindBudget()
        {
            try
            {
                DataTable dtb = new DataTable();
                ArrayList listCost = new ArrayList();
                ArrayList listCheckBox = new ArrayList();

                //Save budget before databind
                for (int i = 0; i < this.dgrBudget.Items.Count; i++)
                {
                    TextBox txtCost = (TextBox)dgrBudget.Items[i].FindControl("txtCost");
                    listCost.Add(txtCost.Text);

                    CheckBox chkSelectAccountCode = (CheckBox)dgrBudget.Items[i].FindControl("chkSelectAccountCode");
                    listCheckBox.Add(chkSelectAccountCode.Checked);
                }

                // Only the first request of an Edit or View page loads the plan's saved budget.
                // Every postback, and New mode, loads the account codes for the selected company
                // and department.
                if (this.getMode() != eMode.New && !this.Page.IsPostBack)
                    dtb = clsCommon.GetDataTable("spfrmTR_TrainingPlan @Activity ='GetBudgetByPlanID', @PlanID='" + escapeSql(txtPlanID.Value) + "'");
                else
                    dtb = clsCommon.GetDataTable("spfrmLS_AccountCode @Activity ='GetDataByDept', @CompanyID='" + escapeSql(cboCompanyID.SelectedValue) 
                        + "', @DeptID='" + escapeSql(cboDeptID.SelectedValue) + "'");

                dgrBudget.DataSource = dtb;
                dgrBudget.DataBind();
                // The add and delete handlers take this table from Session and match its rows to
                // grid items by index.
                this.Session["dtAccountCode"] = dtb;

                for (int i = 0; i < dgrBudget.Items.Count; i++)
                {
                    TextBox txtCost = (TextBox)dgrBudget.Items[i].FindControl("txtCost");
                    // A bound cost of "00" is shown as "0".
                    if (txtCost.Text.Trim() == "00")
                        txtCost.Text = "0";
                }
                    

                // If nothing was read from the old grid (first bind or an empty grid), the freshly
                // bound values are kept.
                if (listCost.Count == 0)
                    return;

                // Restores only as many rows as both grids share; for example, 3 old rows and 5
                // new ones restore rows 0 to 2 and leave rows 3 and 4 as bound.
                int intNumOfCost = (dgrBudget.Items.Count > listCost.Count ? listCost.Count : dgrBudget.Items.Count);
                for (int i = 0; i < intNumOfCost; i++)
                {
                    TextBox txtCost = (TextBox)dgrBudget.Items[i].FindControl("txtCost");
                    // Restores by position, not by account code, so after a department change row
                    // i gets whatever cost row i held before.
                    txtCost.Text = clsUtil.ToCurrency(listCost[i].ToString());

                    CheckBox chkSelectAccountCode = (CheckBox)dgrBudget.Items[i].FindControl("chkSelectAccountCode");
                    chkSelectAccountCode.Checked = Boolean.Parse(listCheckBox[i].ToString());
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }

        #endregion

        #region bindEmp

        /// <summary>
        /// Fills the employee grid in employee mode only. Its table is stored as Session "dtEmp",
        /// which btnAddEmpBack_Click, btnDeleteEmp_Click, TotalDeptOrEmp and btnSave_Click all
        /// read.
        /// </summary>
        private void bindEmp()
        {
            try
            {
                // In department mode the grid and Session "dtEmp" keep their current contents.
                if (optDept.Checked) return;

                DataTable dtb;
                // A saved plan's employees are loaded only on the first request. Otherwise
                // GetGridEmp is called with empty company and department values.
                if (getMode() != eMode.New && !this.Page.IsPostBack)
                    dtb = clsCommon.GetDataTable("spfrmTR_TrainingPlan @Activity ='GetEmpByPlanID', @PlanID='" + escapeSql(getPlanID()) + "'");
                else
                    dtb = clsCommon.GetDataTable("spfrmTR_TrainingPlan @Activity ='GetGridEmp', @CompanyID='" + "" + "', @DeptID='" + ""  + "'");

                dgrEmp.DataSource = dtb;
                dgrEmp.DataBind();
                this.Session["dtEmp"] = dtb;
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }

        #endregion

        #region bindDept

        /// <summary>
        /// Called only from Page_Load. New mode starts from an empty table with DeptID, DeptName
        /// and Quantity columns so btnAddDept_Click can add rows; Edit and View load the plan's
        /// departments.
        /// </summary>
        private void bindDept()
        {
            DataTable dtDept = new DataTable();
            if (getMode() == eMode.New)
            {
                DataColumn dtClDeptID = new DataColumn("DeptID");
                DataColumn dtClDeptName = new DataColumn("DeptName");
                DataColumn dtClQuantity = new DataColumn("Quantity");


                dtDept.Columns.Add(dtClDeptID);
                dtDept.Columns.Add(dtClDeptName);
                dtDept.Columns.Add(dtClQuantity);

                dtDept.AcceptChanges();

                dgrDept.DataSource = dtDept;
                dgrDept.DataBind();
            }
            else
            {
                dtDept = clsCommon.GetDataTable("spfrmTR_TrainingPlan @Activity ='GetDeptByPlanID', @PlanID='" + escapeSql(getPlanID()) + "'");
                dgrDept.DataSource = dtDept;
                dgrDept.DataBind();

                for (int i = 0; i < dgrDept.Items.Count; i++)
                {
                    TextBox txtQuantity = (TextBox)dgrDept.Items[i].FindControl("txtQuantity");
                    // Quantities are written through clsUtil.ToCurrency after binding, using the
                    // table row with the same index as the grid item.
                    txtQuantity.Text = clsUtil.ToCurrency(dtDept.Rows[i]["Quantity"].ToString());
                }
            }

            // Saved in both branches so btnAddDept_Click and btnDelDept_Click always find a table.
            this.Session["dtDept"] = dtDept;
        }

        #endregion

        #endregion

        #region " Validate "

        /// <summary>
        /// Returns "" when the form passes. Otherwise it returns an HTML-joined error text, which
        /// btnSave_Click shows.
        /// </summary>
        private string doValidate()
        {
            // Missing fields are collected as " Name;" fragments; for example, no company and no
            // year give " Company; Year;".
            string strErr = "";
            if (cboCompanyID.SelectedValue == "")
                strErr += " Company;";

            if (cboCourseType.SelectedValue == "")
                strErr += " Course Type;";

            if (cboCourseID.SelectedValue == "")
                strErr += " Course;";

            if (txtYear.Text == "")
                strErr += " Year;";

            if (txtFromDate.Text == "")
                strErr += " From date;";

            if (txtToDate.Text == "")
                strErr += " To date;";

            if (txtDuration.Text == "")
                strErr += " Duration;";

            // Only the active participant grid must have rows.
            if (optEmp.Checked)
            {
                if (dgrEmp.Items.Count == 0)
                    strErr += " Part. --> Employee;";
            }
            else
            {
                if (dgrDept.Items.Count == 0)
                    strErr += " Part. --> Department;";
            }

            // The fragments replace the @text@ marker in the Missing_Input message. The later
            // checks append their text after this wrapping.
            if (strErr != "")
                strErr = clsUtil.GetMessage(clsSysParam.Msg.Missing_Input).Replace("@text@", strErr);

            // Dates are compared only when both are filled; equal dates pass.
            if (txtFromDate.Text != "" && txtToDate.Text != "")
            {
                DateTime dtmFrom = clsUtil.GetDate(txtFromDate.Text);
                DateTime dtmTo = clsUtil.GetDate(txtToDate.Text);
                if (dtmFrom > dtmTo)
                    strErr += "<br> [From date] must less than [To date];";
            }

            // The duplicate-course check runs only for new plans, when the query string has no
            // PlanID. Edits skip it.
            if (getPlanID() == "")
            {
                // Any row returned by CheckPlan for this course and date range adds the duplicate
                // error.
                DataTable dtbl = clsCommon.GetDataTable("spfrmTR_TrainingPlan @Activity ='CheckPlan' , @FromDate='" + escapeSql(txtFromDate.Text) + "', @ToDate='" + escapeSql(txtToDate.Text) + "', @CourseID='" + escapeSql(cboCourseID.SelectedValue) + "'");
                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        strErr = strErr + "<br> This Course [" + cboCourseID.SelectedItem.Text + "] on date [" + txtFromDate.Text + "-" + txtToDate.Text + "] is already had;";
                    }
                }
            }

            return strErr;
        }

        #endregion

        #region " Button Events "

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("PlanManagement.aspx");
        }

        /// <summary>
        /// Validates the form and sends it to spfrmTR_TrainingPlan with Activity Save. It then
        /// redirects to the page in Edit mode for the returned PlanID, where Save=1 shows the
        /// success message.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string err = doValidate();
            if (err != "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, err, true);
                return;
            }

            // Database or conversion errors are shown in a message box, and the user stays on the
            // form.
            try
            {

                string strAccountCodeID = "";
                string strCost = "";

                string strEmpID = "";
                string strDeptID = "";
                string strDeptQuantity = "";

                // Values are passed as command parameters and executed through
                // clsCommon.ExecuteNonQuery, not concatenated into SQL text.
                using (SqlCommand dcmSave = new SqlCommand())
                {
                    dcmSave.CommandType = CommandType.StoredProcedure;
                    dcmSave.CommandText = "spfrmTR_TrainingPlan";

                    dcmSave.Parameters.AddWithValue("@Activity", "Save");
                    dcmSave.Parameters.AddWithValue("@CourseDesc", txtCourseDesc.Text);
                    dcmSave.Parameters.AddWithValue("@Year", txtYear.Text);
                    dcmSave.Parameters.AddWithValue("@FromDate", txtFromDate.Text);
                    dcmSave.Parameters.AddWithValue("@ToDate", txtToDate.Text);
                    dcmSave.Parameters.AddWithValue("@Duration", clsUtil.ToNumeric(txtDuration.Text));
                    dcmSave.Parameters.AddWithValue("@IsAddition", (chkIsAddition.Checked ? "1" : "0"));
                    dcmSave.Parameters.AddWithValue("@IsOther", (chkIsOther.Checked ? "1" : "0"));
                    dcmSave.Parameters.AddWithValue("@Method", cboMethod.SelectedValue);
                    dcmSave.Parameters.AddWithValue("@LearningEval", (chkLearningEval.Checked ? "1" : "0"));
                    dcmSave.Parameters.AddWithValue("@BusImpEval", (chkBusImpEval.Checked ? "1" : "0"));
                    dcmSave.Parameters.AddWithValue("@ReactionEval", (chkReactionEval.Checked ? "1" : "0"));
                    dcmSave.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue);
                    dcmSave.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue);
                    dcmSave.Parameters.AddWithValue("@CourseID", cboCourseID.SelectedValue);
                    // @ProviderID is added only when the method value is "External"; otherwise the
                    // procedure receives no such parameter.
                    if (cboMethod.SelectedValue == "External")
                        dcmSave.Parameters.AddWithValue("@ProviderID", cboProviderID.SelectedValue);
                    dcmSave.Parameters.AddWithValue("@TeacherID", cboTrainerID.SelectedValue);
                    dcmSave.Parameters.AddWithValue("@TrainLocation", cboTrainLocation.SelectedValue);

                    //---AccCode---
                    for (int i = 0; i < dgrBudget.Items.Count; i++)
                    {
                        // Each grid row adds "value@". For example, account codes 5 and 7 with
                        // costs 100 and empty build "5@7@" and "100@0@"; the trailing '@' is
                        // trimmed below.
                        strAccountCodeID += dgrBudget.Items[i].Cells[colAccountCodeID].Text + "@";

                        TextBox txtCost = (TextBox)dgrBudget.Items[i].FindControl("txtCost");
                        string strTemp = clsUtil.ToNumeric(txtCost.Text);
                        // An empty cost is sent as "0" so the cost list keeps one entry per
                        // account code.
                        strCost += (strTemp == "" ? "0" : strTemp) + "@";
                    }

                    // "0" means employee participation and "1" means department participation,
                    // matching how bindTrainingPlan reads IsNoOfPart.
                    dcmSave.Parameters.AddWithValue("@IsNoOfPart", (optEmp.Checked ? "0" : "1"));

                    //---EmpID---
                    DataTable dtbl = (DataTable)this.Session["dtEmp"];
                    // Employee IDs come from Session "dtEmp", the table the add and delete
                    // handlers maintain, not from the grid cells.
                    foreach (DataRow dr in dtbl.Rows)
                    {
                        strEmpID = strEmpID + dr["EmployeeID"].ToString() + "@";
                    }

                    //---DeptID---
                    for (int i = 0; i < dgrDept.Items.Count; i++)
                    {
                        strDeptID += dgrDept.Items[i].Cells[colDeptID].Text + "@";

                        TextBox txtQuantity = (TextBox)dgrDept.Items[i].FindControl("txtQuantity");
                        strDeptQuantity += txtQuantity.Text + "@";
                    }

                    // Removes the trailing '@', so "5@7@" becomes "5@7"; an empty list stays "".
                    if (strAccountCodeID.Length > 0)
                        strAccountCodeID = strAccountCodeID.Substring(0, strAccountCodeID.Length - 1);

                    if (strCost.Length > 0)
                        strCost = strCost.Substring(0, strCost.Length - 1);

                    if (strEmpID.Length > 0)
                        strEmpID = strEmpID.Substring(0, strEmpID.Length - 1);

                    if (strDeptID.Length > 0)
                        strDeptID = strDeptID.Substring(0, strDeptID.Length - 1);

                    if (strDeptQuantity.Length > 0)
                        strDeptQuantity = strDeptQuantity.Substring(0, strDeptQuantity.Length - 1);

                    dcmSave.Parameters.AddWithValue("@ListAccountCode", strAccountCodeID);
                    dcmSave.Parameters.AddWithValue("@ListPlanCost", clsUtil.ToNumeric(strCost));

                    // Only the active participant list is sent: employees in employee mode,
                    // otherwise departments and their quantities.
                    if (optEmp.Checked)
                        dcmSave.Parameters.AddWithValue("@ListEmp", strEmpID);
                    else
                    {
                        dcmSave.Parameters.AddWithValue("@ListDept", strDeptID);
                        dcmSave.Parameters.AddWithValue("@ListDeptQuantity", clsUtil.ToNumeric(strDeptQuantity));
                    }

                    // With no loss category selected, the value sent is DBNull.Value.ToString(),
                    // which is the empty string.
                    dcmSave.Parameters.AddWithValue("@LossCategoryID", (cboLossCategory.SelectedValue == "" ? DBNull.Value.ToString() : cboLossCategory.SelectedValue));

                    //---PlanID---                                       
                    SqlParameter paramPlanID = new SqlParameter();
                    paramPlanID.ParameterName = "@PlanID";
                    paramPlanID.SqlDbType = SqlDbType.Int;
                    paramPlanID.Direction = ParameterDirection.InputOutput;
                    // -1 marks a new plan, and an existing plan sends its ID. The parameter is
                    // InputOutput so the procedure can hand back the saved plan's ID.
                    paramPlanID.Value = (txtPlanID.Value == "" ? -1 : Int32.Parse(txtPlanID.Value));

                    dcmSave.Parameters.Add(paramPlanID);

                    clsCommon.ExecuteNonQuery(dcmSave);

                    // Read after execution; this is the ID placed in the redirect.
                    txtPlanID.Value = dcmSave.Parameters["@PlanID"].Value.ToString();

                    // Mode=1 reopens the saved plan in Edit mode, and Save=1 makes Page_Load show
                    // the success message.
                    string strString = "CreatePlan.aspx?Save=1&Mode=1&PlanID=@0@";
                    strString = strString.Replace("@0@", txtPlanID.Value);
                    Response.Redirect(strString);
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            // The argument has no effect; doReset always redirects to a blank form.
            this.doReset(true);
        }

        #endregion

        #region " Grid Event "

        #region dgrBudget

        /// <summary>
        /// Adds one account code to the budget grid through the Session "dtAccountCode" table,
        /// keeping costs already typed into existing rows.
        /// </summary>
        protected void btnAddAccountCode_Click(object sender, EventArgs e)
        {
            if (cboAccountCode.SelectedValue.Trim() == "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, "Please select Account Code.", true);
                return;
            }

            // The duplicate check runs against the table, so an account code already listed is
            // rejected before anything changes.
            DataTable dtbl = (DataTable)this.Session["dtAccountCode"];
            foreach (DataRow dr in dtbl.Rows)
            {
               if (dr["AccountCodeID"].ToString() == cboAccountCode.SelectedValue)
                {
                   clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, "This Account Code is already selected.", true);
                   return;
                }
            }

            //Save Input before AddRow
            for (int i = 0; i < dgrBudget.Items.Count; i++)
            {
                // Typed costs are written back into table rows by index before rebinding. DataBind
                // rebuilds the text boxes from the table, so without this step the typed values
                // would be lost.
                TextBox txtCost = (TextBox)dgrBudget.Items[i].FindControl("txtCost");
                DataRow drEdit = dtbl.Rows[i];
                drEdit["Cost"] = clsUtil.ToNumeric(txtCost.Text);
            }
            dtbl.AcceptChanges();

            //Insert New Row From AccountCodeList
            string strCombo = cboAccountCode.SelectedItem.Text;
            DataRow drNew = dtbl.NewRow();
            drNew["AccountCodeID"] = cboAccountCode.SelectedValue;
            // The list text is split at its first space; for example, "6421 Training fees" gives
            // AccountCode "6421" and Description "Training fees".
            drNew["AccountCode"] = strCombo.Substring(0, strCombo.IndexOf(" "));
            drNew["Description"] = strCombo.Substring(strCombo.IndexOf(" ")).Trim();

            dtbl.Rows.Add(drNew);
            dtbl.AcceptChanges();

            dgrBudget.DataSource = dtbl;
            dgrBudget.DataBind();

            // Costs are shown through clsUtil.ToCurrency, and the new row's Cost starts empty.
            for (int i = 0; i < dgrBudget.Items.Count; i++)
            {
                TextBox txtCost = (TextBox)dgrBudget.Items[i].FindControl("txtCost");
                txtCost.Text = clsUtil.ToCurrency(dtbl.Rows[i]["Cost"].ToString());
            }

            this.Session["dtAccountCode"] = dtbl;
        }

        /// <summary>
        /// Removes every checked budget row, keeping the typed costs on the rows that remain.
        /// </summary>
        protected void btnDelAccountCode_Click(object sender, EventArgs e)
        {
            DataTable dtbl = (DataTable)this.Session["dtAccountCode"];

            for (int i = 0; i < dgrBudget.Items.Count; i++)
            {
                TextBox txtCost = (TextBox)dgrBudget.Items[i].FindControl("txtCost");
                DataRow drEdit = dtbl.Rows[i];                
                drEdit["Cost"] = clsUtil.ToNumeric(txtCost.Text);
            }

            CheckBox checkSelect = new CheckBox();
            // Walking from the last item down keeps the index of each row not yet visited
            // unchanged, so grid item i still matches table row i.
            for (int i = dgrBudget.Items.Count - 1; i >= 0; i--)
            {
                checkSelect = (CheckBox)dgrBudget.Items[i].FindControl("chkSelectAccountCode");
                if (checkSelect.Checked)
                    dtbl.Rows[i].Delete();
            }
            // AcceptChanges drops the rows marked as deleted before the grid is rebound.
            dtbl.AcceptChanges();

            dgrBudget.DataSource = dtbl;
            dgrBudget.DataBind();

            for (int i = 0; i < dgrBudget.Items.Count; i++)
            {
                TextBox txtCost = (TextBox)dgrBudget.Items[i].FindControl("txtCost");
                txtCost.Text = clsUtil.ToCurrency(dtbl.Rows[i]["Cost"].ToString());
            }

            this.Session["dtAccountCode"] = dtbl;
        }

        #endregion

        #region dgrEmp

        /// <summary>
        /// Merges employees passed back in five hidden fields as '@'-separated lists, where entry i
        /// of every list describes the same employee.
        /// </summary>
        protected void btnAddEmpBack_Click(object sender, EventArgs e)
        {
            // Split always returns at least one element, so the Length check below always passes,
            // and an empty field yields one empty ID that is skipped.
            string[] strEmpID = txtEmpListID.Value.Split('@');
            string[] strEmpCode = txtEmpListCode.Value.Split('@');
            string[] strEmpName = txtEmpListName.Value.Split('@');
            string[] strEmpJobTitle = txtEmpListJobTitle.Value.Split('@');
            string[] strEmpDept = txtEmpListDept.Value.Split('@');

            bool bInsert = false;
            DataTable dtbl = (DataTable)this.Session["dtEmp"];
            if (strEmpID.Length > 0)
            {
                for (int i = 0; i <= strEmpID.Length - 1; i++)
                {
                    // Empty IDs, such as one produced by a trailing '@', are skipped.
                    if (strEmpID[i] != "")
                    {
                        // bInsert is set when the employee is already in the table. Only IDs not
                        // yet present are added, so choosing the same employee twice adds one row.
                        bInsert = false;
                        foreach (DataRow dr in dtbl.Rows)
                        {
                            if (dr["EmployeeID"].ToString() == strEmpID[i])
                            {
                                bInsert = true;
                                break;
                            }
                        }
                        if (!bInsert)
                        {
                            DataRow dr = dtbl.NewRow();
                            dr["EmployeeID"] = strEmpID[i];
                            dr["EmployeeCode"] = strEmpCode[i];
                            dr["FullName"] = strEmpName[i];
                            dr["JobTitleName"] = strEmpJobTitle[i];
                            dr["DeptName"] = strEmpDept[i];

                            dtbl.Rows.Add(dr);
                        }
                    }
                }
                dtbl.AcceptChanges();

                dgrEmp.DataSource = dtbl;
                dgrEmp.DataBind();

                this.Session["dtEmp"] = dtbl;
            }

            // The total is recounted from Session "dtEmp".
            txtTotal.Text = TotalDeptOrEmp().ToString();
        }

        /// <summary>
        /// Deletes the checked employee rows. With none checked it shows a prompt but still rebinds
        /// and recounts.
        /// </summary>
        protected void btnDeleteEmp_Click(object sender, EventArgs e)
        {
            DataTable dtbl = (DataTable)this.Session["dtEmp"];

            CheckBox checkSelectEmp;
            int x = 0;
            // Reverse order keeps the lower indexes aligned with the grid items while rows are
            // deleted.
            for (int i = dgrEmp.Items.Count - 1; i >= 0; i--)
            {
                checkSelectEmp = (CheckBox)dgrEmp.Items[i].FindControl("chkSelectEmp");
                if (checkSelectEmp.Checked)
                {
                    x++;
                    dtbl.Rows[i].Delete();
                }
            }

            if (x == 0)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Please_Select_Item, null, true);
            }

            dtbl.AcceptChanges();
            dgrEmp.DataSource = dtbl;
            dgrEmp.DataBind();

            this.Session["dtEmp"] = dtbl;

            txtTotal.Text = TotalDeptOrEmp().ToString();
        }

        #endregion

        #region dgrDept

        /// <summary>
        /// Adds the department chosen in cboDeptID2 with an empty quantity. It rejects a department
        /// already listed and keeps quantities typed into existing rows.
        /// </summary>
        protected void btnAddDept_Click(object sender, EventArgs e)
        {
            if (cboDeptID2.SelectedValue.Trim() == "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, "Please select a department.", true);
                return;
            }

            DataTable dtbl = (DataTable)this.Session["dtDept"];
            foreach (DataRow dr in dtbl.Rows)
            {
                if (dr["DeptID"].ToString() == cboDeptID2.SelectedValue)
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, "This department is already selected.", true);
                    return;
                }
            }

            //Save Input before AddRow
            for (int i = 0; i < dgrDept.Items.Count; i++)
            {
                // Typed quantities are copied into the table by index before DataBind rebuilds the
                // text boxes.
                TextBox txtQuantity = (TextBox)dgrDept.Items[i].FindControl("txtQuantity");
                DataRow drEdit = dtbl.Rows[i];                
                drEdit["Quantity"] = clsUtil.ToNumeric(txtQuantity.Text);
            }
            dtbl.AcceptChanges();

            DataRow drNew = dtbl.NewRow();
            drNew["DeptID"] = cboDeptID2.SelectedValue;
            // The list item's display text is stored as the department name.
            drNew["DeptName"] = cboDeptID2.SelectedItem.Text;
            dtbl.Rows.Add(drNew);

            dtbl.AcceptChanges();

            dgrDept.DataSource = dtbl;
            dgrDept.DataBind();

            for (int i = 0; i < dgrDept.Items.Count; i++)
            {
                TextBox txtQuantity = (TextBox)dgrDept.Items[i].FindControl("txtQuantity");
                txtQuantity.Text = clsUtil.ToCurrency(dtbl.Rows[i]["Quantity"].ToString());
            }

            this.Session["dtDept"] = dtbl;
        }

        /// <summary>
        /// Removes every checked department row; quantities on the rows that remain are kept.
        /// </summary>
        protected void btnDelDept_Click(object sender, EventArgs e)
        {
            DataTable dtbl = (DataTable)this.Session["dtDept"];

            for (int i = 0; i < dgrDept.Items.Count; i++)
            {
                TextBox txtQuantity = (TextBox)dgrDept.Items[i].FindControl("txtQuantity");
                DataRow drEdit = dtbl.Rows[i];                
                drEdit["Quantity"] = clsUtil.ToNumeric(txtQuantity.Text);
            }

            CheckBox checkSelect = new CheckBox();
            // Runs from the last item down, so deleting a row never shifts an index still to be
            // visited.
            for (int i = dgrDept.Items.Count - 1; i >= 0; i--)
            {
                checkSelect = (CheckBox)dgrDept.Items[i].FindControl("chkSelectDept");
                if (checkSelect.Checked)
                    dtbl.Rows[i].Delete();
            }
            dtbl.AcceptChanges();

            dgrDept.DataSource = dtbl;
            dgrDept.DataBind();

            for (int i = 0; i < dgrDept.Items.Count; i++)
            {
                TextBox txtQuantity = (TextBox)dgrDept.Items[i].FindControl("txtQuantity");                
                txtQuantity.Text = clsUtil.ToCurrency(dtbl.Rows[i]["Quantity"].ToString());
            }

            this.Session["dtDept"] = dtbl;
        }

        #endregion

        #endregion

        #region " Combobox Event "

        /// <summary>
        /// Reloads both department lists and the account code list for the chosen company, keeping
        /// earlier selections where possible. An empty company clears and disables them.
        /// </summary>
        protected void cboCompanyID_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // cboCompanyID is used when it has a value; otherwise ccdCompany's value is used.
                string strComID = (cboCompanyID.SelectedValue == "" ? ccdCompany.SelectedValue : cboCompanyID.SelectedValue);

                if (strComID == "")
                {
                    cboDeptID.Items.Clear(); cboDeptID2.Items.Clear();
                    cboDeptID.Enabled = false; cboDeptID2.Enabled = false;

                    cboAccountCode.Items.Clear();
                    cboAccountCode.Enabled = false;
                }
                else
                {
                    string strDeptID = "", strDeptID2 = "";
                    // Selections are remembered only when the list held more than its first entry,
                    // meaning it had been loaded before.
                    if (cboDeptID.Items.Count > 1)
                    {
                        strDeptID = cboDeptID.SelectedValue;
                        strDeptID2 = cboDeptID2.SelectedValue;
                    }

                    // One query feeds both department lists, so cboDeptID and cboDeptID2 offer the
                    // same departments.
                    DataTable dtCompanyDept = clsCommon.GetDataTable("spfrmLS_CompanyDeptGroup @Activity='GetDeptByCompany', @CompanyID='" + escapeSql(strComID) + "'");
                    clsCommon.LoadDropDownListControl(cboDeptID, dtCompanyDept, "ID", "Name", true, "Select...");
                    clsCommon.LoadDropDownListControl(cboDeptID2, dtCompanyDept, "ID", "Name", true, "Select...");

                    if (cboDeptID.Items.Count > 1)
                    {
                        cboDeptID.SelectedValue = strDeptID;
                        cboDeptID2.SelectedValue = strDeptID2;
                    }

                    // Account Code
                    string strSelected = "";
                    if (cboAccountCode.Items.Count > 1)
                        strSelected = cboAccountCode.SelectedValue;

                    // Account codes are limited to the chosen company and ordered by AccountCode.
                    clsUtil.CreateDropDown(cboAccountCode, "vLS_AccountCode"
                        , "AccountCodeID as ID, AccountCodeDesc as Name"
                        , "And CompanyID='" + escapeSql(strComID) + "'" ," AccountCode"
                        , true);

                    // Page_Load disables this list; it is enabled here once a company is chosen.
                    cboAccountCode.Enabled = true;

                    if (cboAccountCode.Items.Count > 1)
                        cboAccountCode.SelectedValue = strSelected;
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }

        /// <summary>
        /// A department change rebinds the budget grid (account codes for the company and
        /// department, with typed costs kept by position) and the employee grid, then recounts
        /// txtTotal.
        /// </summary>
        protected void cboDeptID_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                bindBudget();
                bindEmp();
                txtTotal.Text = TotalDeptOrEmp().ToString();
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }

        /// <summary>
        /// Loads the courses of the chosen type into cboCourseID; an empty type clears and disables
        /// it. The "All" entry sends -1 as the type.
        /// </summary>
        protected void cboCourseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cboCourseType.SelectedValue == "")
                {
                    cboCourseID.Items.Clear();
                    cboCourseID.Enabled = false;
                }
                else
                {
                    string sppara = "spfrmLS_Course @Activity ='GetCourseByType', @CourseTypeID='" + escapeSql(cboCourseType.SelectedValue) + "'";
                    clsUtil.CreateDropDownSQL(cboCourseID, sppara, "CourseName", "CourseID", true);

                    cboCourseID.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }

        /// <summary>
        /// Picks the provider and trainer lists by the method's list position: 1 External, 2
        /// Internal, 3 Others. Any other position clears both lists.
        /// </summary>
        protected void cboMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTable dtbl;

            // This check uses the list index while btnSave_Click checks the value "External", so
            // both must stay in step if the list items change.
            if (cboMethod.SelectedIndex == 1) // External
            {
                cboProviderID.Enabled = true; 
                cboTrainerID.Enabled = true;
                dtbl = clsCommon.GetDataTable("select ProviderID, ProviderName from tblLS_Provider order by ProviderName");
                clsCommon.LoadDropDownListControl(cboProviderID, dtbl, "ProviderID", "ProviderName", true, "Select...");

                // Loads trainers for whichever provider is selected after the reload; the handler
                // returns early when that value is empty.
                cboProviderID_SelectedIndexChanged(null, null);
            }
            else if (cboMethod.SelectedIndex == 2) // Internal
            {
                // Internal trainers are listed by EmployeeID and FullName.
                cboProviderID.Items.Clear(); cboProviderID.Enabled = false;
                dtbl = clsCommon.GetDataTable("spfrmLS_Trainer @Activity ='GetTrainerByInternal'");
                clsCommon.LoadDropDownListControl(cboTrainerID, dtbl, "EmployeeID", "FullName", true, "Select...");
            }
            else if (cboMethod.SelectedIndex == 3) // Others
            {
                cboProviderID.Items.Clear(); cboProviderID.Enabled = false;
                // Others uses FromSource=2 with no provider, while
                // cboProviderID_SelectedIndexChanged uses FromSource=1 with a ProviderID.
                dtbl = clsCommon.GetDataTable("spfrmLS_Trainer @Activity ='GetTrainerByFromSource', @FromSource=2");
                clsCommon.LoadDropDownListControl(cboTrainerID, dtbl, "TrainerID", "FromName", true, "Select...");
            }
            else
            {
                cboProviderID.Items.Clear(); cboTrainerID.Items.Clear();
                cboProviderID.Enabled = false; cboTrainerID.Enabled = false;
            }
        }

        /// <summary>
        /// Leaves the trainer list untouched when no provider is selected; otherwise reloads it
        /// with that provider's trainers.
        /// </summary>
        protected void cboProviderID_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strProviderID = cboProviderID.SelectedValue;
            if (strProviderID == "")
                return;

            DataTable dtbl = clsCommon.GetDataTable("spfrmLS_Trainer @Activity ='GetTrainerByFromSource', @FromSource=1, @ProviderID='" + escapeSql(strProviderID) + "'");
            clsCommon.LoadDropDownListControl(cboTrainerID, dtbl, "TrainerID", "TrainerName", true, "Select...");
        }

        #endregion
        
        #region " RadioButton Event & "

        /// <summary>
        /// Shows the panel for the chosen participation type and recounts txtTotal. Page_Load and
        /// bindTrainingPlan call it directly, besides the radio event.
        /// </summary>
        protected void optPart_CheckedChanged(object sender, EventArgs e)
        {
            if (optEmp.Checked)
            {
                pnlEmp.Visible = true;
                pnlDept.Visible = false;

                // The employee grid is filled only when empty, so employees already added survive
                // switching back and forth between the two modes.
                if (dgrEmp.Items.Count == 0)
                    this.bindEmp();
            }
            else
            {
                pnlEmp.Visible = false;
                pnlDept.Visible = true;
            }

            txtTotal.Text = TotalDeptOrEmp().ToString();
        }

        #endregion
    }
}
