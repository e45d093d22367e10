/*
 * Shows one training request, chosen by the RequestID request value, in text fields and sends a
 * reminder e-mail about it. loadData fills the fields and recipient lists on the first request and
 * shows only the recipient control that matches the user's role. btnSendMail_Click takes the
 * address from that same control, so the two role switches must stay in step.
 */
using System.Web.UI;
using System.Data;
using Framework.Com;
using Framework.Class;
using HRMCore.Com;
using HRMCore.Class.TR;

namespace HRMCore.ELNEBEX
{
    public partial class RequestRemindPopup : Framework.Class.PageComNotPer
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                btnClose.Attributes.Add("onclick", "Javascript: window.close();");
                loadData();
            }
        }

        private string getRequestID()
        {
            if (Request.Params["RequestID"] != null)
                return Request.Params["RequestID"].ToString();
            else
                return "";
        }

        protected void loadData()
        {
            string strRequestId = getRequestID();

            lblTitle.Text = "TRAINING REMIND";

            DataTable dtLineManager = clsDB.GetData("spfrmHR_Employee @Activity ='GetListLineManager'");
            DataTable dtTraining = clsDB.GetData("spfrmHR_Employee @Activity ='GetListTraining'");

            // Both recipient lists use Email as the item value and FullName as the text, so a
            // selected value is the address itself.
            clsCommon.LoadDropDownListControl(cboLineManager, dtLineManager, "Email", "FullName", true);
            clsCommon.LoadDropDownListControl(cboTraining, dtTraining, "Email", "FullName", true);

            // Single quotes in the request ID are doubled because the ID is placed inside a quoted
            // literal of the SQL text.
            DataTable dt = clsCommon.GetDataTable("spfrmTR_TrainingRequest @Activity ='GetDataByID', @RequestID='" + strRequestId.Replace("'", "''") + "'");

            // With no matching request, the method stops before the role switch, leaving the
            // recipient controls as the markup sets them.
            if (dt == null) return;
            if (dt.Rows.Count == 0) return;
            
            txtYear.Text = dt.Rows[0]["Year"].ToString();
            txtCompanyName.Text = dt.Rows[0]["CompanyName"].ToString();
            txtDeptName.Text= dt.Rows[0]["DeptName"].ToString();
            txtCourseName.Text= dt.Rows[0]["CourseName"].ToString();
            txtStatus.Text = dt.Rows[0]["StatusName"].ToString();
            txtEmployeeCode.Text= dt.Rows[0]["EmployeeCode"].ToString();
            txtFullName.Text= dt.Rows[0]["FullName"].ToString();
            txtStaff.Text= dt.Rows[0]["Email"].ToString();
        
            // Staff users mail the address stored on the request, Training users pick from the
            // training list, and every other role picks a line manager.
            switch (UserRoles)
            {
                case (int)EUserRoles.Staff:
                    cboTraining.Visible = false;
                    cboLineManager.Visible = false;
                    txtStaff.Visible = true;
                    lblMailTo.Text = "Legal e-mail";
                    break;
                case (int)EUserRoles.Training :
                    cboTraining.Visible = true;
                    cboLineManager.Visible = false;
                    txtStaff.Visible = false;
                    lblMailTo.Text = "Training e-mail";
                    break;
                default:
                    cboTraining.Visible = false;
                    cboLineManager.Visible = true;
                    txtStaff.Visible = false;
                    lblMailTo.Text = "Line Manager e-mail";
                    break;
            }
        }

        protected void btnSendMail_Click(object sender, System.EventArgs e)
        {
            string strMailTo = "";
            switch (UserRoles)
            {
                case (int)EUserRoles.Staff:
                    strMailTo = txtStaff.Text;
                    break;
                case (int)EUserRoles.Training:
                    strMailTo = cboTraining.SelectedValue;
                    break;
                default:
                    strMailTo = cboLineManager.SelectedValue;
                    break;
            }

            // An empty address, from no list selection or a request without an e-mail, stops the
            // send with a message.
            if (strMailTo == "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_000, "Please an e-mail to send!", true);
                return;
            }

            clsEmpInfo emp;
            // The sender is the signed-in employee's own address; without one, nothing is sent.
            emp = clsUtil.GetEmpInfo(this.sEmpID);
            string strMailFrom = emp.Email;

            string strSubject = lblTitle.Text;
            string strBody = "";

            if (strMailFrom.Trim() == "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_000, "You have not an email to send!", true);
                return;
            }

            // The body is HTML with <br> line breaks and reuses the values loadData put in the
            // text fields.
            strBody += "Year: " + txtYear.Text ;
            strBody += "<br>Course Name: "+ txtCourseName.Text;
            strBody += "<br>Legal Name: " + txtFullName.Text;
            strBody += "<br>Status: " + txtStatus.Text;

            // SendMail returns an empty string on success and error text otherwise, which is shown
            // as an error message.
            string errMsg = clsUtil.SendMail(strMailFrom, strMailTo, strSubject, strBody);

            if (errMsg == "") clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_000, "Mail has been sent success!", false);
            else clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_000, errMsg, true);
        }
}
}
