/*
 * Creates a training request for the signed-in employee or shows an existing one, chosen by the
 * RequestID and Mode request values. A request names either a listed course or a free-text course,
 * and either the requester alone or a team. Team members are held in a DataTable in
 * Session["dtEmp"], which bindEmp fills, btnAddEmpBack_Click and btnDeleteEmp_Click edit,
 * btnSave_Click reads and doReset empties. Team members arrive as '@'-separated lists in hidden
 * fields. Several radio and drop-down handlers are also called directly with null arguments to
 * bring panel visibility and the course list in line with values set in code.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Framework.Com;
using Framework.Class;
using HRMCore.Com;
using HRMCore.Class.LS;
using HRMCore.Class.TR;

namespace HRMCore.ELNEBEX
{
    public partial class TrainingRequest : Framework.Class.PageCom
    {
        /// <summary>
        /// Employee record of the signed-in user, refreshed on every request and used for the
        /// header labels of a new request.
        /// </summary>
        public clsEmpInfo emp;
        /// <summary>
        /// Style text, set to "height: 337px;" by bindEmp when more than 10 employees are bound.
        /// </summary>
        public string strDivEmp = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            emp = clsUtil.GetEmpInfo(this.sEmpID);

            btnAddEmp.Attributes.Add("onclick", "return OpenWindowEmp();");
            // Attached on every request because handlers added in code are not kept between
            // postbacks; attaching it in Page_Load lets the change event raised later in the same
            // postback reach it.
            cboCourseType.SelectedIndexChanged += new EventHandler(this.cboCourseType_SelectedIndexChanged);
            
            if (!this.Page.IsPostBack)
            {
                // First-request defaults are the current year, a listed course, the individual
                // part and mail notification on; the course list stays disabled until a type is
                // chosen.
                txtYear.Text = System.DateTime.Today.Year.ToString();

                optFromCourse.Checked = true;
                optIndividual.Checked = true;
                optCourse_CheckedChanged(null, null);
                this.chkMailNotify.Checked = true;
                cboCourse.Enabled = false;
                
                loadDropDown();

                // Runs after loadDropDown so that stored course type values exist in the list when
                // doLoadData selects them.
                doLoadData(getRequestID(), getMode());
                this.optPart_CheckedChanged(null, null);
                bindEmp();
            }

            txtYear.Focus();
        }

        /// <summary>
        /// An empty type clears and disables the course list; any other value, including "-1" for
        /// All, reloads the courses of that type and enables the list.
        /// </summary>
        private void cboCourseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboCourseType.SelectedValue == "")
            {
                cboCourse.Items.Clear();
                cboCourse.Enabled = false;
            }
            else
            {
                // The value is quote-doubled because it sits inside a quoted literal of the SQL
                // text.
                string sql = "spfrmLS_Course @Activity ='GetCourseByType', @CourseTypeID='" + cboCourseType.SelectedValue.Replace("'", "''") + "'";
                clsUtil.CreateDropDownSQL(cboCourse, sql, "CourseName", "CourseID", true);
                cboCourse.Enabled = true;
            }
        }

        private string getRequestID()
        {
            if (Request.Params["RequestID"] != null)
                return Request.Params["RequestID"].ToString().Replace("&nbsp;", "");
            else
                return "";
        }
        
        private string getMode()
        {
            if (Request.Params["Mode"] != null)
                return Request.Params["Mode"].ToString().Replace("&nbsp;", "");
            else
                return "";
        }

        private void loadDropDown()
        {
            clsUtil.CreateDropDown(cboCourseType, "vLS_CourseType", "CourseTypeID as ID, CourseTypeName as Name", "", true);
            // Placed at position 1, right after the list's first item, with "-1" as its value.
            cboCourseType.Items.Insert(1, new ListItem("All", "-1"));

        }

        /// <summary>
        /// Clears all controls, returns the form to listed-course and individual mode, and empties
        /// the session employee table in place, keeping its columns so employees can be added
        /// again. When blnIsAll is false, the text in lblMessage is kept.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);

            optFromCourse.Checked = true;
            optIndividual.Checked = true;

            if (Session["dtEmp"] != null)
            {
                DataTable dt = (DataTable)Session["dtEmp"];

                if (dt != null)
                {
                    dt.Rows.Clear();
                    dt.AcceptChanges();
                    dgrEmp.DataSource = dt;
                    dgrEmp.DataBind();
                    Session["dtEmp"] = dt;
                }
            }

            optPart_CheckedChanged(null, null);

            optOtherCourse.Checked = false;
            optTeam.Checked = false;
            optCourse_CheckedChanged(null, null);
            this.chkMailNotify.Checked = true;

            if (blnIsAll) lblMessage.Text = "";
        }

        private string doValidate()
        {
            string mgr = "";
            if (txtYear.Text == "")
                mgr += " Year;";

            if (optFromCourse.Checked)
            {
                if (cboCourseType.SelectedValue == "")
                    mgr += " Course Type;";

                if (cboCourse.SelectedValue == "")
                    mgr += " Course;";
            }
            else
            {
                if (txtCourseName.Text.Trim() == "")
                    mgr += " Course Name;";
                
            }

            if (optTeam.Checked)
            {
                if (dgrEmp.Items.Count == 0)
                    mgr += " Part: Team --> Employee;";
            }

            if (mgr != "")
                mgr = HRMCore.Com.clsUtil.GetMessage(HRMCore.Com.clsSysParam.Msg.Msg_004).Replace("@text@", mgr);

            if (!clsUtil.IsNumeric(txtYear.Text)) mgr += HRMCore.Com.clsUtil.GetMessage(HRMCore.Com.clsSysParam.Msg.Msg_005).Replace("@text@", "Year");         

            return mgr;
        }

        /// <summary>
        /// With no key or with Mode "1", the header shows the signed-in employee. With any other
        /// Mode and a found request, the header shows the request's owner and Save and Reset are
        /// disabled. Form fields are then filled from the request row, and any exception is shown
        /// in a message box.
        /// </summary>
        private void doLoadData(string strKeyValue, string strMode)
        {
            clsUtil.HideMsgBox(this);
            try
            {
                if (strKeyValue == "" || strMode == "1")
                {
                    lblCompanyName.Text = emp.CompanyName;
                    lblDeptName.Text = emp.DeptName;
                    lblEmployeeMaster.Text = emp.EmployeeMaster;
                    lblFullName.Text = emp.FullName;
                    txtDeptID.Value = emp.DeptID.ToString();
                }

                DataTable dt = clsCommon.GetDataTable("spfrmTR_TrainingRequest @Activity ='GetDataByID', @RequestID='" + strKeyValue.Replace("'", "''") + "'");
                if (dt == null) return;
                if (dt.Rows.Count == 0) return;
                DataRow dr = dt.Rows[0];

                if (strMode != "1")
                {
                    lblCompanyName.Text = dr["CompanyName"].ToString();
                    lblDeptName.Text = dr["DeptName"].ToString();
                    lblEmployeeMaster.Text = dr["EmployeeCode"].ToString();
                    lblFullName.Text = dr["FullName"].ToString();
                    txtDeptID.Value = dr["DeptID"].ToString();

                    btnSave.Enabled = false;
                    btnReset.Enabled = false;
                }

                // CourseType "1" marks a listed course; the panel handler then shows the matching
                // panel.
                optFromCourse.Checked = dr["CourseType"].ToString()=="1"?true:false;
                optOtherCourse.Checked = !optFromCourse.Checked;
                optCourse_CheckedChanged(null, null);
                cboCourseType.SelectedValue = dr["CourseTypeID"].ToString();
                // The course list for the stored type is loaded before CourseID is selected, so
                // the course item is present.
                cboCourseType_SelectedIndexChanged(null, null);
                cboCourse.SelectedValue = dr["CourseID"].ToString();

                txtYear.Text = dr["Year"].ToString();
                txtCourseName.Text = dr["OtherCourse"].ToString();

                // Boolean columns are compared with "True", the text that a bool gives from
                // ToString.
                optTeam.Checked = dr["IsTeam"].ToString() == "True" ? true : false;
                optIndividual.Checked = !optTeam.Checked;

                txtReason.Text = dr["Reason"].ToString();
                this.chkMailNotify.Checked = dr["MailNotify"].ToString() == "True" ? true : false;
                
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_000, ex.Message, true);
            }
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }
        
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation runs first, and any message stops the save.
                string msgErr = doValidate();
                if (msgErr != "")
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_000, msgErr, true);
                    return;
                }

                SqlCommand cm;
                using (cm = new SqlCommand("spfrmTR_TrainingRequest"))
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Parameters.AddWithValue("@Activity", "Save");
                    cm.Parameters.AddWithValue("@CourseType", optFromCourse.Checked ? "1" : "0");
                    cm.Parameters.AddWithValue("@CourseID", cboCourse.SelectedValue);
                    cm.Parameters.AddWithValue("@Year", txtYear.Text);
                    cm.Parameters.AddWithValue("@OtherCourse", txtCourseName.Text);
                    cm.Parameters.AddWithValue("@IsTeam", optTeam.Checked ? "1" : "0");
                    cm.Parameters.AddWithValue("@Reason", txtReason.Text);
                    cm.Parameters.AddWithValue("@MailNotify", chkMailNotify.Checked ? "1" : "0");
                    cm.Parameters.AddWithValue("@EmployeeID", sEmpID);

                    // Only team requests send @ListEmp: employee IDs from the session table joined
                    // by '@' with the last separator removed, so IDs 12 and 15 give "12@15".
                    if (optTeam.Checked)
                    {
                        string lstEmpID = "";
                        DataTable dt = (DataTable)this.Session["dtEmp"];
                        foreach (DataRow dr in dt.Rows)
                        {
                            lstEmpID += dr["EmployeeID"].ToString() + "@";
                        }
                        if (lstEmpID.Length > 0) lstEmpID = lstEmpID.Substring(0, lstEmpID.Length - 1);

                        cm.Parameters.AddWithValue("@ListEmp", lstEmpID);
                    }
                 
                    // @RequestID goes in as -1 and comes back as the saved request's ID, which
                    // saveNextReview then receives together with the requester's ID.
                    SqlParameter pm = new SqlParameter();
                    pm.ParameterName = "@RequestID";
                    pm.SqlDbType = SqlDbType.Int;
                    pm.Direction = ParameterDirection.InputOutput;
                    pm.Value = -1;
                    cm.Parameters.Add(pm);

                    clsCommon.ExecuteNonQuery(cm);

                    String strRequestId = cm.Parameters["@RequestID"].Value.ToString();
                    clsTrainingRequest.saveNextReview(strRequestId, sEmpID);

                }

                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Msg_001, null, false);
                // doReset(false) clears the form for the next request while keeping lblMessage.
                doReset(false);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Msg_000, ex.Message, true);
            }
        }
        protected void optCourse_CheckedChanged(object sender, EventArgs e)
        {
            if (optFromCourse.Checked)
            {
                pnlStandardCourse.Visible = true;
                pnlOtherCourse.Visible = false;
            }
            else
            {
                pnlStandardCourse.Visible = false;
                pnlOtherCourse.Visible = true;
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("TrainingRequestManagement.aspx");
        }

        /// <summary>
        /// Loads the employees of the request named by RequestID into the grid and
        /// Session["dtEmp"]; any exception is shown in a message box.
        /// </summary>
        private void bindEmp()
        {
            try
            {
                DataTable dt = clsCommon.GetDataTable("spfrmTR_TrainingRequest @Activity ='GetTrainingRequestEmp', @RequestID='" + getRequestID().Replace("'", "''") + "'");

                dgrEmp.DataSource = dt;
                dgrEmp.DataBind();
                Session["dtEmp"] = dt;

                if(dt.Rows.Count > 10) strDivEmp = "height: 337px;";
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_000, ex.Message, true);
            }
        }

        /// <summary>
        /// Reads the parallel '@'-separated lists from the hidden fields; the same index in each
        /// array describes one employee. Empty pieces, such as the one after a trailing '@', are
        /// skipped, and an EmployeeID already in the session table is not added twice.
        /// </summary>
        protected void btnAddEmpBack_Click(object sender, EventArgs e)
        {
            string[] id = txtEmpListID.Value.Split('@');
            string[] code = txtEmpListCode.Value.Split('@');
            string[] name = txtEmpListName.Value.Split('@');
            string[] jobTitle = txtEmpListJobTitle.Value.Split('@');
            string[] deptName = txtEmpListDept.Value.Split('@');

            bool isExis = false;

            DataTable dt = (DataTable)this.Session["dtEmp"];

            if (id.Length > 0)
            {
                for (int i = 0; i <= id.Length - 1; i++)
                {
                    if (id[i] != "")
                    {
                        isExis = false;
                        foreach (DataRow drE in dt.Rows)
                        {
                            if (drE["EmployeeID"].ToString() == id[i])
                            {
                                isExis = true;
                                break;
                            }
                        }

                        if (!isExis)
                        {
                            DataRow dr = dt.NewRow();
                            dr["EmployeeID"] = id[i];
                            dr["EmployeeCode"] = code[i];
                            dr["FullName"] = name[i];
                            dr["JobTitleName"] = jobTitle[i];
                            dr["DeptName"] = deptName[i];
                            dt.Rows.Add(dr);
                        }
                    }
                }

                dt.AcceptChanges();
                dgrEmp.DataSource = dt;
                dgrEmp.DataBind();
                Session["dtEmp"] = dt;
            }
        }

        /// <summary>
        /// Grid item i is matched to dt.Rows[i], which holds while the table is bound in row order
        /// after AcceptChanges. Delete only marks rows, so indexes stay valid until AcceptChanges
        /// removes them after the loop. With nothing checked, a Msg_003 message is shown and the
        /// grid is still rebound.
        /// </summary>
        protected void btnDeleteEmp_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)Session["dtEmp"];
            CheckBox chkSelectEmp;
            int iCount = 0;
            for (int i = dgrEmp.Items.Count - 1; i >= 0; i--)
            {
                chkSelectEmp = (CheckBox)dgrEmp.Items[i].FindControl("chkSelectEmp");
                if (chkSelectEmp.Checked)
                {
                    iCount++;
                    dt.Rows[i].Delete();
                }
            }
            if (iCount == 0)
            { clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_003, null, true); }
            dt.AcceptChanges();
            dgrEmp.DataSource = dt;
            dgrEmp.DataBind();
            Session["dtEmp"] = dt;
        }
        /// <summary>
        /// The employee panel is shown only when the team option is checked.
        /// </summary>
        protected void optPart_CheckedChanged(object sender, EventArgs e)
        {
            if (optIndividual.Checked)
                pnlEmp.Visible = false;
            else pnlEmp.Visible = true;
        }
}
}
