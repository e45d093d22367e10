/*
 * Popup that shows one training result's course and employee details and uploads a
 * reaction-evaluation file for it. ResultID, EmpID and ReactionEval_ID come from the request on
 * every use. loadData fills the read-only fields, and a link to the stored file when there is one.
 * btnUpload_Click cleans the client file name and rejects listed extensions. It then saves the
 * file under the application's Upload folder and records the file name through the Save activity
 * of spfrmTR_ReactionEval.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Framework.Class;
using Framework.Com;
using System.Data.SqlClient;
using System.IO;

namespace HRMCore.ELNEBEX
{
    public class ReactionEvalPopup : PageComNotPer
    {
        protected Framework.Controls.PageLinks PageLinks;
        protected Label lblTitle;
        protected TextBox txtYear;
        protected TextBox txtCompanyName;
        protected TextBox txtDeptName;
        protected TextBox txtCourseName;
        protected TextBox txtFromDate;
        protected TextBox txtToDate;
        protected TextBox txtCourseDesc;
        protected TextBox txtEmployeeCode;
        protected TextBox txtFullName;
        protected HyperLink hlReaction;
        protected FileUpload FileAttachUpload;
        protected Label lblMessage;
        protected Button btnUpload;
        protected Button btnClose;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registered for a full postback because a FileUpload's file is not sent in an
            // asynchronous partial postback.
            ScriptManager.GetCurrent(this).RegisterPostBackControl(btnUpload);

            if (!this.Page.IsPostBack)
            {
                // Closing happens in the browser only, with no postback.
                btnClose.Attributes.Add("onclick", "Javascript: window.close();");
  
                loadData();
            }
        }
        

        private string getResultID()
        {
            // Request.Params searches the query string, form, cookies and server variables. A
            // missing key gives "", as in the two getters below.
            if (Request.Params["ResultID"] != null)
            {
                return Request.Params["ResultID"].ToString();
            }else return "";

        }
        private string getEmpID()
        {
            if (Request.Params["EmpID"] != null)
            {
                return Request.Params["EmpID"].ToString();
            }
            else return "";
        }
        private string getReactionEval_ID()
        {
            if (Request.Params["ReactionEval_ID"] != null)
            {
                return Request.Params["ReactionEval_ID"].ToString();
            }
            else return "";
        }

        private static string SqlQuote(string sValue)
        {
            // Wraps the value in single quotes and doubles any quote inside it; for example, ab'c
            // becomes 'ab''c'. Null becomes ''.
            return "'" + (sValue ?? "").Replace("'", "''") + "'";
        }

        /// <summary>
        /// Compared exactly against the extension, which btnUpload_Click lowercases before the
        /// check.
        /// </summary>
        private static readonly string[] BlockedExtensions = new string[]
        {
            ".exe", ".asp", ".aspx", ".ashx", ".asmx", ".asax", ".ascx", ".axd", ".asa", ".cer", ".cdx",
            ".svc", ".soap", ".rem", ".cshtml", ".vbhtml", ".master", ".config", ".shtml", ".shtm", ".stm"
        };

        private static bool IsBlockedExtension(string sExt)
        {
            // A name without an extension gives "", which is not in the list, so the file is
            // accepted.
            return Array.IndexOf(BlockedExtensions, sExt) >= 0;
        }

        protected void loadData()
        {
            string sEmpID =getEmpID();
            string sResultID = getResultID();
            string sReactionEval_ID = getReactionEval_ID();

            // The command text embeds the quoted IDs. When no table or no row comes back, every
            // field stays blank.
            DataTable dt = Framework.Com.clsCommon.GetDataTable("spfrmTR_TrainingResult @Activity ='GetResultReactionEval', @ResultID=" + SqlQuote(sResultID)  + ", @EmployeeID=" + SqlQuote(sEmpID));
            if (dt == null) return;
            if (dt.Rows.Count == 0) return;

            txtYear.Text = dt.Rows[0]["Year"].ToString();
            txtCompanyName.Text = dt.Rows[0]["CompanyName"].ToString();
            txtDeptName.Text = dt.Rows[0]["DeptName"].ToString();
            txtCourseName.Text = dt.Rows[0]["CourseName"].ToString();

            txtFromDate.Text = dt.Rows[0]["FromDate"].ToString();
            txtToDate.Text = dt.Rows[0]["ToDate"].ToString();

            txtCourseDesc.Text = dt.Rows[0]["CourseDesc"].ToString();
            txtEmployeeCode.Text = dt.Rows[0]["EmployeeCode"].ToString();
            txtFullName.Text = dt.Rows[0]["FullName"].ToString();

            // The link is set only when a file name has already been recorded for this result and
            // employee.
            if (dt.Rows[0]["FileName"].ToString() != "")
            {
                hlReaction.Text = dt.Rows[0]["FileName"].ToString();
                hlReaction.NavigateUrl = Framework.Com.clsCommon.GetMyApplicationPath() + "\\Upload\\" + dt.Rows[0]["FileName"].ToString();
            }


        }

        protected void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                string sPath = "";

                if (FileAttachUpload.HasFile)
                {
                    // Forward slashes become backslashes so GetFileName keeps only the last
                    // segment of a client path. Trailing dots and spaces are then trimmed; for
                    // example, "docs/eval.pdf. " gives "eval.pdf".
                    string sFileName = System.IO.Path.GetFileName(FileAttachUpload.FileName.Replace('/', '\\')).TrimEnd('.', ' ');
                    // Lowercased so that, for example, ".ASPX" matches ".aspx" in the list.
                    string sExt = System.IO.Path.GetExtension(sFileName).ToLowerInvariant();

                    if (sFileName == "" || sFileName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                    {
                        HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.ErrMessage, "Please select one file to upload.", true);
                        return;
                    }

                    if (!IsBlockedExtension(sExt))
                    {
                        // The file is written before the database call. If that call fails, the
                        // file stays on disk and the exception message is shown.
                        sPath = Server.MapPath(Framework.Com.clsCommon.GetMyApplicationPath() + "/Upload/" + sFileName);
                        FileAttachUpload.PostedFile.SaveAs(sPath);

                        using (SqlCommand cmd = new SqlCommand("spfrmTR_ReactionEval"))
                        {
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;

                            cmd.Parameters.AddWithValue("@Activity", "Save");
                            cmd.Parameters.AddWithValue("@ReactionEval_ID", getReactionEval_ID());
                            cmd.Parameters.AddWithValue("@ResultID", getResultID());
                            cmd.Parameters.AddWithValue("@EmployeeID", getEmpID());
                            cmd.Parameters.AddWithValue("@Filename", sFileName);

                            Framework.Com.clsCommon.ExecuteNonQuery(cmd);
                        }

                        HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.ErrMessage, "Upload Reaction evaluation success!", false);

                    }
                    else
                    {
                        HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.ErrMessage, "Can not attach file with extension [" + sExt + "],", true);
                        return;
                    }
                }
                else
                {
                    HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.ErrMessage, "Please select one file to upload.", true);

                }

            }
            catch (System.Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.ErrMessage, ex.Message, true);
            }
        }
    }
}
