/*
 * Popup that sends a reminder email about one training result for one employee, either as a
 * learning evaluation (Type 1) or a business impact evaluation. On first load loadData sets the
 * title and the recipient control by Type, fills the line manager list and copies the result
 * details into text boxes. btnSendMail_Click takes the recipient from the email box for Type 1 or
 * from the selected line manager otherwise, sends from the current user's own address and reports
 * the outcome in a message box. lblTitle, set in loadData, becomes the mail subject on the later
 * postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Class;
using Framework.Com;
using Framework.Controls;
using System.Data.SqlClient;
using eYourKeyToolWeb.Reports.v12;
using eYourKeyToolWeb.ToolExportExcel;
using ComponentArt.Web.UI;
using AjaxControlToolkit;
using System.Web.Services;
using HRMCore.Com;

namespace HRMCore.ELNEBEX
{
    public partial class EvaluationRemindPopup : PageComNotPer
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // Close is handled in the browser by window.close, so it causes no postback.
                btnClose.Attributes.Add("onclick", "Javascript: window.close();");
                loadData();                
            }
        }

        /// <summary>
        /// These getters return the raw parameter or an empty string when absent; loadData doubles
        /// single quotes itself before placing ResultID and EmpID in the SQL text.
        /// </summary>
        private string getResultID()
        {
            if (Request.Params["ResultID"] != null)
            {
                return Request.Params["ResultID"].ToString();
            }
            return "";
        }

        private string getEmpID()
        {
            if (Request.Params["EmpID"] != null)
            {
                return Request.Params["EmpID"].ToString();
            }
            return "";
        }

        private string getType()
        {
            if (Request.Params["Type"] != null)
            {
                return Request.Params["Type"].ToString();
            }
            return "";
        }

        protected void loadData()
        {
            string sEmpID = getEmpID();
            string sResultID = getResultID();
            string sType = getType();

            //Type=1: phần Learning Evaluation 
            //Type=2: BusinessImpactEvaluation
            if (sType == "1") 
            {
                lblTitle.Text = "LEARNING EVALUATION REMIND";
                // For learning evaluation the mail goes to the address shown in txtEmail, so the
                // manager list is hidden.
                cboRemindTo.Visible = false;
                txtEmail.Visible = true;
            }
            else
            {
                // Any Type other than "1", a missing one included, takes this branch and needs a
                // line manager choice before sending.
                lblTitle.Text = "BUSINESS IMPACT EVALUATION REMIND";
                cboRemindTo.Visible = true;
                txtEmail.Visible = false;
            }
            
            DataTable dtbList;
            //Load combolistbox
            dtbList = clsDB.GetData("spfrmHR_Employee @Activity ='GetListLineManager'");
            // The list is loaded in both modes, with Email as the item value, so the selected
            // value is itself the recipient address.
            clsCommon.LoadDropDownListControl(cboRemindTo, dtbList, "Email", "FullName", true);

            //Get Data
            DataTable dtbEvaluation = clsCommon.GetDataTable("spfrmTR_TrainingResult @Activity ='GetResultForRemind', @ResultID='" + sResultID.Replace("'", "''") + "', @EmployeeID='" + sEmpID.Replace("'", "''") + "'");
            // With no result row the text boxes stay empty, while the title and manager list are
            // already set.
            if (dtbEvaluation == null) return;
            if (dtbEvaluation.Rows.Count == 0) return;
            
            //Year	CompanyName	DeptName	CourseName	FromDate	ToDate	CourseDesc	EmployeeCode	FullName	Email
            txtYear.Text = dtbEvaluation.Rows[0]["Year"].ToString();
            txtCompanyName.Text = dtbEvaluation.Rows[0]["CompanyName"].ToString();
            txtDeptName.Text = dtbEvaluation.Rows[0]["DeptName"].ToString();
            txtCourseName.Text = dtbEvaluation.Rows[0]["CourseName"].ToString();
            txtFromDate.Text = dtbEvaluation.Rows[0]["FromDate"].ToString();
            txtToDate.Text = dtbEvaluation.Rows[0]["ToDate"].ToString();
            txtCourseDesc.Text = dtbEvaluation.Rows[0]["CourseDesc"].ToString();
            txtEmployeeCode.Text = dtbEvaluation.Rows[0]["EmployeeCode"].ToString();
            txtFullName.Text = dtbEvaluation.Rows[0]["FullName"].ToString();
            txtEmail.Text = dtbEvaluation.Rows[0]["Email"].ToString();
        }

        protected void btnSendMail_Click(object sender, EventArgs e)
        {
            string sToEmail = "";
            //Type=1: phần Learning Evaluation 
            //Type=2: BusinessImpactEvaluation
            string sType = getType();
            if (sType == "1")
            {
                sToEmail = txtEmail.Text;
            }
            else
            {
                // An empty selected value, as when no manager is chosen, stops here before any
                // mail is built.
                if (cboRemindTo.SelectedValue.Trim() == "")
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrData, "Please select Line Manager to send mail!", true);
                    return;
                }

                sToEmail = cboRemindTo.SelectedValue;
            }

            DataTable dtbSend = new DataTable();
            
            // The sender is the address looked up for sEmpID; if it is blank the send stops below.
            clsEmpInfo empInfo = clsUtil.GetEmpInfo(sEmpID);        

            string fromEmail = empInfo.Email;
            string toEmail = sToEmail;
            string subject = lblTitle.Text;

            string bodyMsg = "";
            if (fromEmail.Trim() == "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrData, "You have not an email to send!", true);
                return;
            }

            // The body is HTML joined with <br>; only year, duration, course name, course
            // description and full name are included, not company, department or employee code.
            bodyMsg = bodyMsg + "Year" + txtYear.Text;
            bodyMsg = bodyMsg + "<br>Duration" + txtFromDate.Text + " - " + txtToDate.Text;
            bodyMsg = bodyMsg + "<br>Course Name: " + txtCourseName.Text;
            bodyMsg = bodyMsg + "<br>Course Desc: " + txtCourseDesc.Text;
            bodyMsg = bodyMsg + "<br>Legal Name: " + txtFullName.Text;
                        
            string outputMail = clsUtil.SendMail(fromEmail, toEmail, subject, bodyMsg);
            
            // An empty return from SendMail means success; any other text is shown as the error
            // message.
            if(outputMail=="")
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrData, "Mail has been sent success!", false);
            else
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ErrData, outputMail, true);
        }
    }
}
