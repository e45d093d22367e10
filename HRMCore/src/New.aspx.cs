/*
 * Handles the create-employee form. On first load it sets the breadcrumb, hides the image preview
 * and delete checkbox, and gives every cascading dropdown the same prompt. Saving first checks an
 * optional image upload, stores it under a GUID name, and passes the user's ID, name and image
 * name to spfrmHR_Employee. It then resets that user's permissions and clears the form. Exceptions
 * are logged, stored in Session["msgError"], and the user is sent to ErrorPage.aspx.
 */
using HRMCore.Class.HR;
using AjaxPro;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Framework.Class;
using Framework.Com;
using System.IO;

public partial class MHR_EmployeeNew : PageComNotPer
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AjaxPro.Utility.RegisterTypeForAjax(typeof(MHR_EmployeeNew));
        if (!IsPostBack)
        {
            //Page header
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            // The module name links to List.aspx; the current page name is added without a link.
            PageLinks.AddLink(PageModuleName, "List.aspx");
            PageLinks.AddLink(PagePageName, "");

            loadCombo();

            // Eleven cascading dropdowns all use the text for resource key "0002" as their prompt.
            ccd1.PromptText = GetText(true, "0002");
            ccd2.PromptText = GetText(true, "0002");
            ccd3.PromptText = GetText(true, "0002");
            CascadingDropDown1.PromptText = GetText(true, "0002");
            CascadingDropDown2.PromptText = GetText(true, "0002");
            CascadingDropDown3.PromptText = GetText(true, "0002");
            CascadingDropDown4.PromptText = GetText(true, "0002");
            CascadingDropDown5.PromptText = GetText(true, "0002");
            CascadingDropDown6.PromptText = GetText(true, "0002");
            CascadingDropDown7.PromptText = GetText(true, "0002");
            CascadingDropDown8.PromptText = GetText(true, "0002");
        }
    }
    [AjaxMethod]
    public bool CheckEmpCode(object EmpCode)
    {
        return clsEmployee.CheckEmpCode(EmpCode);
    }
    [AjaxMethod]
    public string Hello()
    {

        return "123";
    }
    private void loadCombo()
    {

        // A new employee has no stored image yet, so the preview and its delete option are hidden.
        ImageEmp.Visible = false;
        chkDelImage.Visible = false;
    }

    protected void cmdCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("List.aspx");

    }



    protected void cmdSave_Click(object sender, EventArgs e)
    {
        try
        {
            string imgName = "";
            string imgName1 = "";
            string strTypeFile = "";
            if (UploadFile.Value != "")
            {
                // The extension is taken from the last '.' in the client-side path and lowercased,
                // so "C:\pics\Face.JPG" gives ".jpg". A path with no '.' makes Substring throw,
                // which lands in the catch block below.
                strTypeFile = UploadFile.Value.Substring(UploadFile.Value.LastIndexOf(".")).ToLower();
                if (strTypeFile != ".gif" && strTypeFile != ".jpeg" && strTypeFile != ".jpg" && strTypeFile != ".bmp")
                {
                    // Shows an error listing the allowed extensions and returns without saving
                    // anything.
                    LblError.Text = "File không hợp lệ! (.gif, .jpg, .jpeg, .bmp)";
                    return;
                }
                imgName1 = System.IO.Path.GetFileName(UploadFile.PostedFile.FileName);

                if (imgName1 != "")
                {
                    // The stored name is a 32-hex-digit GUID plus the original extension, so
                    // uploads never overwrite each other and the client's file name is not kept.
                    imgName1 = Guid.NewGuid().ToString("N") + System.IO.Path.GetExtension(imgName1);
                    FUploadFile(UploadFile, clsCommon.GetMyApplicationPath() + Config.UploadDirEmp + imgName1);
                    imgName = imgName1;
                }

            }
             // Parameter names and values are both joined with '$' in the same order. User 5 named
             // "an" with image "x.jpg" sends "5$an$x.jpg", and the image part is empty when
             // nothing was uploaded.
             LblError.Text = clsDB.sImpactDB(this.Page, "Save", "spfrmHR_Employee", "@UserID$@Creater$@ImageEmp", PageUserID.ToString() + "$" + PageUserName + "$" + imgName, this.PageUserID) + " OK";

            // Runs after the save so the current user's permissions are recomputed.
            clsSetPermission.ResetUserPermisstion(PageUserID);

            // Empties the form controls so another employee can be entered.
            clsCommon.ClearControlValue(this);
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, ex);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }

    }
    private void FUploadFile(HtmlInputFile objFile, string strPathFile)
    {
        try
        {
            // Maps the virtual upload path to a physical path on the server.
            String strFileName = Server.MapPath(strPathFile);
            if (objFile.PostedFile != null)
            {
                // Save newfile...
                objFile.PostedFile.SaveAs(strFileName);
            }
        }
        catch (Exception ex)
        {
            // The "UploadFile()" prefix marks the upload step as the failure point in the error
            // message.
            Session["msgError"] = "UploadFile() <br>" + ex.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, ex);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }

    protected void cmdTest_Click(object sender, EventArgs e)
    {
    }
}
