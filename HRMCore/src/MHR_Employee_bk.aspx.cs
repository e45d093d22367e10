/*
 * Loads an existing employee into the form and saves the employee's photo. On first load,
 * Page_Load builds the breadcrumb. If the base page has no sEmpID it redirects to List.aspx;
 * otherwise it fills the fields through LoadData and points the header control at that employee.
 * cmdSave_Click stores any uploaded photo in the employee upload folder. It then passes the
 * creator, the ID from txtID and the chosen image file name to "spfrmHR_Employee". hdImageEmp
 * carries the stored image name from LoadData to the save, so an untouched photo is kept.
 */
using System;
using System.Data;

public class MHR_Employee_bk : Framework.Class.PageCom
{
    protected Framework.Controls.PageLinks PageLinks;
    protected System.Web.UI.WebControls.Label LblHeader;
    protected HRMCore.Include.ucEmpHeader ucEmpHeader1;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.TextBox txtID;
    protected System.Web.UI.WebControls.Label LblError;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.TextBox txtEmployeeCode;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator8;
    protected System.Web.UI.WebControls.CustomValidator Customvalidator2;
    protected System.Web.UI.WebControls.Label Label14;
    protected System.Web.UI.WebControls.TextBox txtJoinDate;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender2;
    protected System.Web.UI.WebControls.CustomValidator CVdComInDate;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator9;
    protected System.Web.UI.WebControls.Label Label4;
    protected System.Web.UI.WebControls.TextBox txtFirstName;
    protected System.Web.UI.WebControls.RequiredFieldValidator RFVFirstName;
    protected System.Web.UI.WebControls.Label LblLastName;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtHideID;
    protected System.Web.UI.WebControls.TextBox txtlastName;
    protected System.Web.UI.WebControls.RequiredFieldValidator RFVLastName;
    protected System.Web.UI.WebControls.Label Label5;
    protected System.Web.UI.WebControls.TextBox txtBirthDay;
    protected AjaxControlToolkit.CalendarExtender defaultCalendarExtender;
    protected System.Web.UI.WebControls.RequiredFieldValidator RFVBrithDay;
    protected System.Web.UI.WebControls.CustomValidator CVdBrithDay;
    protected System.Web.UI.WebControls.Label Label8;
    protected System.Web.UI.WebControls.RadioButton OptSex;
    protected System.Web.UI.WebControls.RadioButton OptFemale;
    protected System.Web.UI.WebControls.Image ImageEmp;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.TextBox txtAddressBorn;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.TextBox txtIDCard;
    protected System.Web.UI.WebControls.RequiredFieldValidator RFVIDCard;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
    protected System.Web.UI.WebControls.CustomValidator CVIDCard;
    protected System.Web.UI.WebControls.Label LblIDIssueDate;
    protected System.Web.UI.WebControls.TextBox txtIDIssueDate;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected System.Web.UI.WebControls.CustomValidator CVIDIssueDate;
    protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
    protected System.Web.UI.WebControls.Label Label17;
    protected System.Web.UI.WebControls.DropDownList cboIssuePlaceID;
    protected System.Web.UI.WebControls.Label Label7;
    protected System.Web.UI.WebControls.TextBox txtPhone;
    protected System.Web.UI.WebControls.Label Label6;
    protected System.Web.UI.WebControls.TextBox txtAddress;
    protected System.Web.UI.WebControls.Label Label22;
    protected System.Web.UI.WebControls.TextBox txtEmail;
    protected System.Web.UI.WebControls.Label Label19;
    protected System.Web.UI.WebControls.TextBox txtAddressPopulation;
    protected System.Web.UI.WebControls.Label Label18;
    protected System.Web.UI.WebControls.TextBox txtAddressNativePlace;
    protected System.Web.UI.WebControls.Label Label10;
    protected System.Web.UI.WebControls.DropDownList cboCultureLevelID;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
    protected System.Web.UI.WebControls.Label Label20;
    protected System.Web.UI.WebControls.DropDownList cboNationalID;
    protected System.Web.UI.WebControls.RequiredFieldValidator RFVNation;
    protected System.Web.UI.WebControls.Label Label12;
    protected System.Web.UI.WebControls.DropDownList cboProfessionalLevelID;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
    protected System.Web.UI.WebControls.Label Label21;
    protected System.Web.UI.WebControls.DropDownList cboReligionID;
    protected System.Web.UI.WebControls.FileUpload UploadFile;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegVal;
    protected System.Web.UI.WebControls.Label Label15;
    protected System.Web.UI.WebControls.DropDownList cboRecuitTypeID;
    protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
    protected System.Web.UI.WebControls.CheckBox chkDelImage;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdImageEmp;
    protected System.Web.UI.WebControls.CheckBox chkPartyMember;
    protected System.Web.UI.WebControls.CheckBox chkSoldier;
    protected System.Web.UI.WebControls.CheckBox chkRevolutionary;
    protected System.Web.UI.WebControls.CheckBox chkWoundedSoldier;
    protected System.Web.UI.WebControls.Label Label23;
    protected System.Web.UI.WebControls.TextBox txtNote;
    protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
    protected AjaxControlToolkit.CascadingDropDown ccdIssuePlaceID;
    protected AjaxControlToolkit.CascadingDropDown ccdCultureLevelID;
    protected AjaxControlToolkit.CascadingDropDown ccdNationalID;
    protected AjaxControlToolkit.CascadingDropDown ccdProfessionalLevelID;
    protected AjaxControlToolkit.CascadingDropDown ccdReligionID;
    protected AjaxControlToolkit.CascadingDropDown ccdRecuitTypeID;
    protected System.Web.UI.WebControls.Button cmdSave;
    protected System.Web.UI.WebControls.Button cmdCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so client script can reach the AjaxMethod
        // members of MHR_Employee.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(MHR_Employee));
        // A file cannot be sent in a partial (asynchronous) postback. Registering the save button
        // forces a full postback, so UploadFile.HasFile can be true even when the button sits
        // inside an UpdatePanel.
        System.Web.UI.ScriptManager.GetCurrent(this).RegisterPostBackControl(this.cmdSave);
        if (!base.IsPostBack)
        {
            this.PageLinks.AddLink(base.GetText(true, "HomePage"), "../Default.aspx");
            this.PageLinks.AddLink(base.PageModuleName, "List.aspx");
            this.PageLinks.AddLink(base.PagePageName, "");
            this.loadCombo();
            if (this.sEmpID != "")
            {
                base.Session.Add("blnStatusFlag", "true");
                this.LoadData(this.sEmpID);
                this.ucEmpHeader1.sEmpID = this.sEmpID;
                // The link joins the module and form IDs; module "3" and form "Edit.aspx" give
                // "M3/Edit.aspx".
                this.ucEmpHeader1.sHyperLink = "M" + base.PageModuleID + "/" + base.PageFormID;
            }
            else
            {
                // With no employee ID there is nothing to edit, and the redirect ends the request
                // here.
                base.Response.Redirect("List.aspx");
            }
        }
    }

    /// <summary>
    /// Copies the first row returned by GetEmployeeByEmpID into the controls. Any failure stores
    /// the message in Session["msgError"] and redirects to ErrorPage.aspx. Failures include an
    /// empty result, where Rows[0] throws, and a DBNull passed to Convert.ToBoolean.
    /// </summary>
    private void LoadData(string strID)
    {
        try
        {
            using (DataTable table = HRMCore.Class.HR.clsEmployee.GetEmployeeByEmpID(strID))
            {
                DataRow row = table.Rows[0];
                this.txtID.Text = strID;
                this.txtEmployeeCode.Text = row["EmployeeCode"].ToString();
                this.txtFirstName.Text = row["FirstName"].ToString();
                this.txtlastName.Text = row["LastName"].ToString();
                this.txtBirthDay.Text = base.FormatDateTime(row["BirthDay"]);
                // True checks OptSex; false leaves it unchecked here.
                this.OptSex.Checked = Convert.ToBoolean(row["Sex"]);
                this.txtAddressBorn.Text = row["AddressBorn"].ToString();
                this.txtIDCard.Text = row["IDCard"].ToString();
                this.txtIDIssueDate.Text = base.FormatDateTime(row["IDIssueDate"]);
                // Cascading lists get their value through the extender, which fills the
                // DropDownList on the client and selects this value.
                this.ccdIssuePlaceID.SelectedValue = row["IssuePlaceID"].ToString();
                this.txtAddress.Text = row["Address"].ToString();
                this.txtEmail.Text = row["Email"].ToString();
                this.txtPhone.Text = row["Phone"].ToString();
                this.txtAddressPopulation.Text = row["AddressPopulation"].ToString();
                this.txtAddressNativePlace.Text = row["AddressNativePlace"].ToString();
                this.txtJoinDate.Text = base.FormatDateTime(row["JoinDate"]);
                // An empty stored name hides both the picture and the delete box. Otherwise the
                // name is kept in hdImageEmp for the save, and the URL is the application path
                // plus UploadDirEmp plus the name.
                if (row["ImageEmp"].ToString() == "")
                {
                    this.ImageEmp.Visible = false;
                    this.chkDelImage.Visible = false;
                }
                else
                {
                    this.ImageEmp.Visible = true;
                    this.chkDelImage.Visible = true;
                    this.hdImageEmp.Value = row["ImageEmp"].ToString();
                    this.ImageEmp.ImageUrl = Framework.Com.clsCommon.GetMyApplicationPath() + Framework.Com.Config.UploadDirEmp + row["ImageEmp"].ToString();
                }
                // The delete box always starts unticked, so loading never leaves a pending delete.
                this.chkDelImage.Checked = false;
                this.ccdCultureLevelID.SelectedValue = row["CultureLevelID"].ToString();
                this.ccdNationalID.SelectedValue = row["NationalID"].ToString();
                this.ccdProfessionalLevelID.SelectedValue = row["ProfessionalLevelID"].ToString();
                this.ccdReligionID.SelectedValue = row["ReligionID"].ToString();
                this.ccdRecuitTypeID.SelectedValue = row["RecuitTypeID"].ToString();
                this.chkPartyMember.Checked = Convert.ToBoolean(row["PartyMember"]);
                this.chkSoldier.Checked = Convert.ToBoolean(row["Soldier"]);
                this.chkRevolutionary.Checked = Convert.ToBoolean(row["Revolutionary"]);
                this.chkWoundedSoldier.Checked = Convert.ToBoolean(row["WoundedSoldier"]);
                this.txtNote.Text = row["Note"].ToString();
            }
        }
        catch (Exception exception)
        {
            base.Session["msgError"] = exception.Message.ToString();
            base.Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    /// <summary>
    /// Callable from client script through AjaxPro. It passes the code and the current ID to
    /// clsEmployee.CheckEmpCode2 and returns its answer unchanged.
    /// </summary>
    [AjaxPro.AjaxMethod]
    public bool CheckEmpCode(object EmpCode, object EmpID)
    {
        return HRMCore.Class.HR.clsEmployee.CheckEmpCode2(EmpCode, EmpID);
    }

    protected void cmdCancel_Click(object sender, EventArgs e)
    {
        base.Response.Redirect("List.aspx");
    }

    /// <summary>
    /// Chooses the image name str in priority order. A new upload wins over the delete box; the
    /// delete box clears the name; otherwise the name held in hdImageEmp is kept. If none applies,
    /// str stays "".
    /// </summary>
    protected void cmdSave_Click(object sender, EventArgs e)
    {
        try
        {
            string str = "";
            string str2 = "";
            string path = "";
            if (this.UploadFile.HasFile)
            {
                // The upload's validator is checked on the server. An invalid file ends the
                // handler before anything is written, and the validator's message is left on the
                // page.
                this.RegVal.Validate();
                if (!this.RegVal.IsValid)
                {
                    return;
                }
                // Prefixing the employee ID keeps same-named files of different employees apart;
                // ID "15" and "photo.jpg" give "15_photo.jpg". GetFileName keeps only the name
                // part of what the client sent.
                str2 = this.txtID.Text + "_" + System.IO.Path.GetFileName(this.UploadFile.FileName.ToString());
                str = str2;
                // The file is written before the database call, so a failing call still leaves it
                // in the upload folder.
                path = base.Server.MapPath(Framework.Com.clsCommon.GetMyApplicationPath() + Framework.Com.Config.UploadDirEmp + str2);
                this.UploadFile.PostedFile.SaveAs(path);
            }
            else if (this.chkDelImage.Checked)
            {
                str = "";
            }
            else if ((this.hdImageEmp.Value != "") && !this.chkDelImage.Checked)
            {
                str = this.hdImageEmp.Value;
            }
            // Names and values are each joined with '$' in matching order; user "admin", ID "15"
            // and "15_photo.jpg" give "admin$15$15_photo.jpg". Any non-empty return is treated as
            // an error message.
            this.LblError.Text = Framework.Com.clsDB.sImpactDB(this.Page, "Edit", "spfrmHR_Employee", "@Creater$@EmployeeID$@ImageEmp", base.PageUserName + "$" + this.txtID.Text + "$" + str);
            if (this.LblError.Text != "")
            {
                base.Session["msgError"] = this.LblError.Text;
                base.Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
            }
            else
            {
                // On success, the request is sent back to this form through PageFormID.
                base.Response.Redirect(base.PageFormID);
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            throw;
        }
        catch (Exception exception)
        {
            this.LblError.Text = exception.Message.ToString();
        }
    }

    private void loadCombo()
    {
    }
}
