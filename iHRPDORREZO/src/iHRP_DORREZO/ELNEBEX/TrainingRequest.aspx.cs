/*
 * Lets the current employee submit a training request. On the first load it reads the employee's
 * details into emp and shows them, then fills the status and course lists. It then selects a
 * listed course and an individual request and syncs which course input is visible. Saving sends
 * every field to spfrmTR_TrainingRequest with activity "Save" and shows a success or error message
 * box.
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

using HRMCore.Com;
using Framework.Com;
using Framework.Class;
using Framework.Controls;
using AjaxPro;

namespace iHRP_DORREZO.ELNEBEX
{
    public partial class TrainingRequest : PageCom
    {
        /// <summary>
        /// Set only on the first load and null on postbacks, so loadDropDown can only run within
        /// that first load.
        /// </summary>
        clsEmpInfo emp;
        protected void Page_Load(object sender, EventArgs e)
        {

            Utility.RegisterTypeForAjax(typeof(TrainingRequest));
            if (!Page.IsPostBack)
            {
                btnSave.Attributes.Add("onclick", "return validform();");

                // Must come before loadDropDown, which fills the company, department and name
                // labels from emp.
                emp = clsUtil.GetEmpInfo(base.PageUserID, base.sEmpID);
                loadDropDown();
                // The Value query parameter defaults to an empty string when absent.
                string strKeyValue = Request.Params["Value"] == null ? "" : Request.Params["Value"].ToString();
                doLoadData(strKeyValue);

                optFromCourse.Checked = true;
                optIndividual.Checked = true;
                // Called directly so the course list and the free-text course box match the
                // default selection before the first render.
                optCourse_CheckedChanged(null, null);
            }
            txtYear.Focus();
        }

        #region Methods
        [AjaxPro.AjaxMethod]
        private void loadDropDown()
        {
            lblCompanyName.Text = emp.CompanyName;
            lblDeptName.Text = emp.DeptName;
            lblEmployeeMaster.Text = emp.EmployeeMaster;
            lblFullName.Text = emp.FullName;

            clsUtil.CreateDropDown(cboStatus, "tblLS_RequestStatus", "StatusID as ID, StatusName as Name", "Rank", true);
            clsUtil.CreateDropDown(cboCourse, "vLS_Course", "CourseID as ID, CourseName as Name", "Rank", true);

            // Starts the request status on the entry whose value is "1".
            cboStatus.SelectedValue = "1";
        }
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            // Passing false keeps lblMessage; true clears it as well.
            if (blnIsAll)
                lblMessage.Text = "";
        }
        private void doLoadData(string strKeyValue)
        {

        }
        #endregion

        #region Event
        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand("spfrmTR_TrainingRequest"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "Save");
                    // Flags are sent as "1"/"0" strings, and both the selected course and the
                    // typed course name are sent whichever option is chosen.
                    cmd.Parameters.AddWithValue("@CourseType", optFromCourse.Checked?"1":"0");
                    cmd.Parameters.AddWithValue("@CourseID", cboCourse.SelectedValue);
                    cmd.Parameters.AddWithValue("@Year", txtYear.Text);
                    cmd.Parameters.AddWithValue("@OtherCourse", txtCourseName.Text);
                    cmd.Parameters.AddWithValue("@IsTeam", optIndividual.Checked ? "0" : "1");
                    cmd.Parameters.AddWithValue("@Reason", txtReason.Text);
                    cmd.Parameters.AddWithValue("@MailNotify", chkMailNotify.Checked ? "1" : "0");
                    cmd.Parameters.AddWithValue("@EmployeeID", base.sEmpID);
                    clsCommon.ExecuteNonQuery(cmd);
                }

                HRMCore.Com.clsUtil.ShowMsgBox(this.Page, HRMCore.Com.clsSysParam.Msg.Save, null, false);
                // Clears the form after a successful save but keeps the message text.
                doReset(false);
            }
            catch (Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this.Page, HRMCore.Com.clsSysParam.Msg.Error, ex.Message, true);
            }
        }

        /// <summary>
        /// Shows the course list when a listed course is chosen and the text box otherwise, never
        /// both at once.
        /// </summary>
        protected void optCourse_CheckedChanged(object sender, EventArgs e)
        {
            if (optFromCourse.Checked)
            {
                cboCourse.Visible = true;
                txtCourseName.Visible = false;
            }
            else
            {
                cboCourse.Visible = false;
                txtCourseName.Visible = true;
            }
        }
        #endregion
    }
}
