/*
 * Lets a user upload one file from a popup, saves it under the application's Upload folder,
 * records the file name against a training result through the spfrmTR_TrainingResult procedure,
 * and shows a link to the saved file. The result ID comes from the ResultID request parameter. The
 * file is written to disk before the procedure runs. The close button writes a script call that
 * hands the uploaded file name back to the opening window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.IO;
using Framework.Com;
using Framework.Class;
using HRMCore.Com;
using AjaxPro;

namespace HRMCore.ELNEBEX
{
    public partial class FileUploadPopup : PageComNotPer
    {
        protected void Page_Load(object sender, EventArgs e)
        {            
            // A FileUpload does not send its file during an UpdatePanel partial postback, so the
            // upload button is registered for a full postback; without this, HasFile would be
            // false on every click.
            ScriptManager.GetCurrent(this).RegisterPostBackControl(btnUpload);
            if (!Page.IsPostBack)
            {
            }

        }

        #region Local Function
        private string getResultID()
        {
            if (Request.Params["ResultID"] != null)
            {
                // Removes any "&nbsp;" text from the value, so "12&nbsp;" becomes "12" and a bare
                // "&nbsp;" becomes an empty string.
                return Request.Params["ResultID"].ToString().Replace("&nbsp;", "");
            }
            // A missing parameter yields an empty string, which is still passed on as @ResultID.
            return "";
            
        }        
        #endregion

        #region Button Click

        protected void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                string strFile="";
                if (FileAttachUpload.HasFile)
                {
                    if (Path.GetExtension(FileAttachUpload.FileName) != ".exe")
                    {
                        // The target path is the application path plus /Upload/ plus the file name
                        // as the client sent it.
                        strFile = Server.MapPath(clsCommon.GetMyApplicationPath()  + "/Upload/" + FileAttachUpload.FileName);
                        // This runs before the database call, so if the procedure throws, the
                        // catch block reports the error but the file stays on disk.
                        FileAttachUpload.PostedFile.SaveAs(strFile);
                        using (SqlCommand myCommand = new SqlCommand("spfrmTR_TrainingResult"))
                        {
                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.Parameters.AddWithValue("@Activity", "SaveReactionFile");
                            myCommand.Parameters.AddWithValue("@ResultID", getResultID());
                            myCommand.Parameters.AddWithValue("@ReactionEval", FileAttachUpload.FileName);
                            clsCommon.ExecuteNonQuery(myCommand);
                        }
                        // Built from the same application path and file name as the saved file, so
                        // the link points at the upload just written.
                        hlFile.NavigateUrl = clsCommon.GetMyApplicationPath() + @"\Upload\" + FileAttachUpload.FileName;
                        hlFile.Text = FileAttachUpload.FileName;
                        clsUtil.ShowMsgBox(this, clsUtil.ENumMsgBox.MsgBox_SaveSuccess, "Upload Reaction evaluation success!", false);
                    }
                    else
                    {
                        clsUtil.ShowMsgBox(this, clsUtil.ENumMsgBox.MsgBox_Alert, "Can not attach file with extension [.exe],", true);
                        // The .exe case stops here with an alert, and nothing is saved.
                        return;                    
                    }
                }
                else
                {
                    clsUtil.ShowMsgBox(this, clsUtil.ENumMsgBox.MsgBox_Alert, "Please select one file to upload.", true);
                }
            }
            catch (Exception ex)
            {
                // An exception from either the file save or the procedure call is shown to the
                // user as an alert with its message.
                clsUtil.ShowMsgBox(this, clsUtil.ENumMsgBox.MsgBox_Alert, ex.Message, true);
            }
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
            // Writes a script call into the literal, passing the link text to returnToOpener; that
            // text is the last uploaded file name, or empty if nothing has been uploaded.
            ltlAlert.Text = "returnToOpener('" + hlFile.Text + "')";            
        }
        #endregion

    }
}
