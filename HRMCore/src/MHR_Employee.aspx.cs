/*
 * Edit page for one employee record. On first load it finds the employee ID from the "Value"
 * request parameter or sEmpID, fills the form from clsEmployee.GetEmployeeByEmpID, and sends the
 * user back to List.aspx when there is no ID. Save works out the photo file name: a newly uploaded
 * image stored under a random name, the existing name kept, or an empty name when deletion is
 * ticked. It then submits the edit through clsDB.sImpactDB and redirects. Failures are stored in
 * Session["msgError"] and lead to ErrorPage.aspx. CheckEmpCode is exposed to client script through
 * AjaxPro.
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
using HRMCore.Com;
using HRMCore.Class;
using HRMCore;
using AjaxControlToolkit;
using HRMCore.Class.HR;
using Framework.Com;
using System.Data.SqlClient;
using System.IO;

public class MHR_Employee : PageCom
{
    protected Framework.Controls.PageLinks PageLinks;
    protected Panel Panel1;
    protected TextBox txtID;
    protected Label LblError;
    protected Label Label1;
    protected TextBox txtEmployeeCode;
    protected RequiredFieldValidator Requiredfieldvalidator8;
    protected CustomValidator Customvalidator2;
    protected Label Label14;
    protected TextBox txtJoinDate;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender2;
    protected CustomValidator CVdComInDate;
    protected RequiredFieldValidator Requiredfieldvalidator9;
    protected Label Label4;
    protected TextBox txtFirstName;
    protected RequiredFieldValidator RFVFirstName;
    protected Label LblLastName;
    protected HtmlInputHidden txtHideID;
    protected TextBox txtlastName;
    protected RequiredFieldValidator RFVLastName;
    protected Label Label5;
    protected TextBox txtBirthDay;
    protected AjaxControlToolkit.CalendarExtender defaultCalendarExtender;
    protected RequiredFieldValidator RFVBrithDay;
    protected CustomValidator CVdBrithDay;
    protected Label Label8;
    protected RadioButton OptSex;
    protected RadioButton OptFemale;
    protected System.Web.UI.WebControls.Image ImageEmp;
    protected Label Label2;
    protected TextBox txtAddressBorn;
    protected Label Label3;
    protected TextBox txtIDCard;
    protected RequiredFieldValidator RFVIDCard;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected CustomValidator CVIDCard;
    protected Label LblIDIssueDate;
    protected TextBox txtIDIssueDate;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected CustomValidator CVIDIssueDate;
    protected CustomValidator CustomValidator1;
    protected Label Label17;
    protected DropDownList cboIssuePlaceID;
    protected Label Label7;
    protected TextBox txtPhone;
    protected Label Label6;
    protected TextBox txtAddress;
    protected Label Label22;
    protected TextBox txtEmail;
    protected Label Label19;
    protected TextBox txtAddressPopulation;
    protected Label Label18;
    protected TextBox txtAddressNativePlace;
    protected Label Label10;
    protected DropDownList cboCultureLevelID;
    protected RequiredFieldValidator Requiredfieldvalidator3;
    protected Label Label20;
    protected DropDownList cboNationalID;
    protected RequiredFieldValidator RFVNation;
    protected Label Label12;
    protected DropDownList cboProfessionalLevelID;
    protected RequiredFieldValidator Requiredfieldvalidator1;
    protected Label Label21;
    protected DropDownList cboReligionID;
    protected FileUpload UploadFile;
    protected RegularExpressionValidator RegVal;
    protected Label Label15;
    protected DropDownList cboRecuitTypeID;
    protected RequiredFieldValidator Requiredfieldvalidator2;
    protected CheckBox chkDelImage;
    protected HtmlInputHidden hdImageEmp;
    protected CheckBox chkPartyMember;
    protected CheckBox chkSoldier;
    protected CheckBox chkRevolutionary;
    protected CheckBox chkWoundedSoldier;
    protected Label Label23;
    protected TextBox txtNote;
    protected RegularExpressionValidator RegularExpressionValidator2;
    protected AjaxControlToolkit.CascadingDropDown ccdIssuePlaceID;
    protected AjaxControlToolkit.CascadingDropDown ccdCultureLevelID;
    protected AjaxControlToolkit.CascadingDropDown ccdNationalID;
    protected AjaxControlToolkit.CascadingDropDown ccdProfessionalLevelID;
    protected AjaxControlToolkit.CascadingDropDown ccdReligionID;
    protected AjaxControlToolkit.CascadingDropDown ccdRecuitTypeID;
    protected Button cmdSave;
    protected Button cmdCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registers the page type with AjaxPro on every request, so client script can call the
        // [AjaxPro.AjaxMethod] members such as CheckEmpCode.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(MHR_Employee));
        // Makes cmdSave cause a full postback, which the FileUpload needs to send its file when
        // the page uses ASP.NET AJAX partial updates.
        ScriptManager.GetCurrent(this).RegisterPostBackControl(cmdSave);
        if (!IsPostBack)
        {
            PageLinks.AddLink(GetText(true,"HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "List.aspx");
            PageLinks.AddLink(PagePageName, "");
            loadCombo();
            // The query string "Value" takes priority; sEmpID is used only when that parameter is
            // absent.
            string strEmpID = Request.Params["Value"] == null ? sEmpID : Request.Params["Value"].ToString();
            // An empty ID means there is no record to edit, so the user is returned to the list.
            if (strEmpID != "")
            {
                Session.Add("blnStatusFlag", "true");
                LoadData(strEmpID);
            }
            else
                Response.Redirect("List.aspx");
            // All six cascading lists show the same prompt text, looked up with key "0002".
            ccdCultureLevelID.PromptText = GetText(true, "0002");
            ccdIssuePlaceID.PromptText = GetText(true, "0002");
            ccdNationalID.PromptText = GetText(true, "0002");
            ccdProfessionalLevelID.PromptText = GetText(true, "0002");
            ccdRecuitTypeID.PromptText = GetText(true, "0002");
            ccdReligionID.PromptText = GetText(true, "0002");
        }
    }
    /// <summary>
    /// Uses the first returned row; if the query returns no rows, the IndexOutOfRangeException is
    /// logged and the user is sent to the error page.
    /// </summary>
    private void LoadData(string strID)
    {
        try
        {
            using (DataTable dt = clsEmployee.GetEmployeeByEmpID(strID))
            {
                DataRow myRow = dt.Rows[0];
                txtID.Text = strID;
                txtEmployeeCode.Text = myRow["EmployeeCode"].ToString();
                txtFirstName.Text = myRow["FirstName"].ToString();
                txtlastName.Text = myRow["LastName"].ToString();
                txtBirthDay.Text = FormatDateTime(myRow["BirthDay"]);
                // A DBNull column converts to "", and Convert.ToBoolean would throw on DBNull, so
                // empty values leave the control unchanged; the flag checkboxes below use the same
                // guard.
                if (myRow["Sex"].ToString() != "") OptSex.Checked = Convert.ToBoolean(myRow["Sex"]);
                txtAddressBorn.Text = myRow["BirthPlace"].ToString();
                txtIDCard.Text = myRow["IDCard"].ToString();
                txtIDIssueDate.Text = FormatDateTime(myRow["IDIssueDate"]);
                // Set on the extender so the list reselects this value after the client-side
                // cascade loads its items.
                ccdIssuePlaceID.SelectedValue = myRow["IssuePlaceID"].ToString();
                txtAddress.Text = myRow["Address"].ToString();
                txtEmail.Text = myRow["Email"].ToString();
                txtPhone.Text = myRow["Phone"].ToString();
                txtAddressPopulation.Text = myRow["AddressPopulation"].ToString();
                txtAddressNativePlace.Text = myRow["AddressNativePlace"].ToString();
                txtJoinDate.Text = FormatDateTime(myRow["JoinDate"]);
                // With no stored image, both the picture and the delete option are hidden;
                // otherwise the file name is kept in hdImageEmp so a save without a new upload can
                // keep it.
                if (myRow["ImageEmp"].ToString() == "")
                {
                    ImageEmp.Visible = false;
                    chkDelImage.Visible = false;
                }
                else
                {
                    ImageEmp.Visible = true;
                    chkDelImage.Visible = true;
                    hdImageEmp.Value = myRow["ImageEmp"].ToString();
                    // The image URL is the application path followed by the upload folder and the
                    // stored file name.
                    ImageEmp.ImageUrl = Framework.Com.clsCommon.GetMyApplicationPath() + Framework.Com.Config.UploadDirEmp + myRow["ImageEmp"].ToString();
                }
                // Deleting the image must be ticked again on each load; it is never pre-checked.
                chkDelImage.Checked = false;
                ccdCultureLevelID.SelectedValue = myRow["CultureLevelID"].ToString();
                ccdNationalID.SelectedValue = myRow["NationalID"].ToString();
                ccdProfessionalLevelID.SelectedValue = myRow["ProfessionalLevelID"].ToString();
                ccdReligionID.SelectedValue = myRow["ReligionID"].ToString();
                ccdRecuitTypeID.SelectedValue = myRow["RecuitTypeID"].ToString();
                if (myRow["PartyMember"].ToString() != "")
                {
                    chkPartyMember.Checked = Convert.ToBoolean(myRow["PartyMember"]);
                }
                if (myRow["Soldier"].ToString() != "")
                {
                    chkSoldier.Checked = Convert.ToBoolean(myRow["Soldier"]);
                }
                if (myRow["Revolutionary"].ToString() != "")
                {
                    chkRevolutionary.Checked = Convert.ToBoolean(myRow["Revolutionary"]);
                }
                if (myRow["WoundedSoldier"].ToString() != "")
                {
                    chkWoundedSoldier.Checked = Convert.ToBoolean(myRow["WoundedSoldier"]);
                }
                txtNote.Text = myRow["Note"].ToString();
            }
            
        }
        catch (Exception err)
        {
            Session["msgError"] = err.Message.ToString();
            Framework.Com.clsEventLog.eventlog_create(Framework.Com.Mession.GlbUser, "", this, err);
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    /// <summary>
    /// Called from client script through AjaxPro; passes the code and the ID through to
    /// clsEmployee.CheckEmpCode2 and returns its result.
    /// </summary>
    [AjaxPro.AjaxMethod]
    public bool CheckEmpCode(object EmpCode, object EmpID)
    {
        return clsEmployee.CheckEmpCode2(EmpCode, EmpID);
    }
    private void loadCombo()
    {
    }
    protected void cmdCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("List.aspx");
    }
    /// <summary>
    /// Only the creator name, the employee ID and the image file name are passed to the "Edit"
    /// activity. Every early return leaves the page without saving and without a message.
    /// </summary>
    protected void cmdSave_Click(object sender, EventArgs e)
    {
        try
        {
            string strImageEmp = "";
            string strFileName = "";
            string savePath = "";
            if (UploadFile.HasFile)
            {
                // The file-type validator is run explicitly here, and a failure ends the save
                // silently.
                RegVal.Validate();
                if (!RegVal.IsValid)
                    return;
                // GetFileName drops any directory part sent by the browser; empty names, "." and
                // ".." are rejected.
                strFileName = Path.GetFileName(UploadFile.FileName.ToString());
                if (strFileName == "" || strFileName == "." || strFileName == "..")
                    return;
                // The stored name is a new GUID in "N" format (32 hex digits, no hyphens) plus the
                // original extension. For example, "me.PNG" becomes the 32 digits followed by
                // ".PNG", with the extension's case kept.
                strFileName = Guid.NewGuid().ToString("N") + Path.GetExtension(strFileName);
                strImageEmp = strFileName;
                string uploadDir = Path.GetFullPath(Server.MapPath(Framework.Com.clsCommon.GetMyApplicationPath()
                    + Framework.Com.Config.UploadDirEmp));
                savePath = Path.GetFullPath(Path.Combine(uploadDir, strFileName));
                // Compares the saved file's directory with the upload folder, ignoring case and
                // any trailing separator, and returns unless the file would land directly in that
                // folder.
                if (!string.Equals(Path.GetDirectoryName(savePath).TrimEnd(Path.DirectorySeparatorChar),
                    uploadDir.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                    return;
                UploadFile.PostedFile.SaveAs(savePath);
            }
            else
            {
                // With no new upload, a ticked delete box saves an empty name; otherwise the
                // existing name from hdImageEmp is kept, and it stays "" if there was none.
                if (chkDelImage.Checked)
                    strImageEmp = "";
                else
                {
                    if (hdImageEmp.Value != "" && chkDelImage.Checked == false)
                    {
                        strImageEmp = hdImageEmp.Value;
                    }
                }
                    
            }
            // Parameter names and values are two "$"-separated strings matched by position, e.g.
            // "@Creater$@EmployeeID$@ImageEmp" with "admin$12$abc.png". A non-empty return value
            // is treated as an error message.
            LblError.Text = Framework.Com.clsDB.sImpactDB(this.Page,
           "Edit",
           "spfrmHR_Employee",
           "@Creater$@EmployeeID$@ImageEmp",
           PageUserName + "$" + txtID.Text+"$"+strImageEmp, PageUserID);
            if (LblError.Text != "")
            {
                Session["msgError"] = LblError.Text;
                Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
            }
            else
            Response.Redirect(PageFormID);
        }
        catch (System.Threading.ThreadAbortException)
        {
            // Response.Redirect ends the request by throwing ThreadAbortException; rethrowing it
            // keeps the general handler below from logging it and sending a successful save to the
            // error page.
            throw;
        }
        catch (Exception err)
        {
            // Any other failure is logged for the global user and shown on the error page through
            // Session["msgError"].
            Session["msgError"] = err.Message.ToString();
            Framework.Com.clsEventLog.eventlog_create(Framework.Com.Mession.GlbUser, "", this, err);
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
}
