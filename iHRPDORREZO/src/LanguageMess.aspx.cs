/*
 * An editor page for language message records, filtered by a form ID. On the first request it
 * takes the form ID from the Link parameter and lists that form's records in dtgLANG. When an ID
 * parameter is present, it also loads that record into the text boxes. The session key
 * blnStatusFlag holds the string "true" while an existing record is being edited and "false"
 * otherwise; cmdSave_Click reads it to choose between the "Update" and "Save" activities and
 * resets it afterwards. Deleting works row by row from the grid's check boxes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using HRMCore.Class;
using Framework.Com;
using Framework.Class;

public class SELNERIO_LanguageMess : System.Web.UI.Page
{
    protected Label Label1;
    protected Label lblError;
    protected Label Label7;
    protected TextBox txtID;
    protected Label Label6;
    protected TextBox txtFormID;
    protected Button cmdSearch;
    protected Label Label5;
    protected TextBox txtLSLanguageCode;
    protected Label Label2;
    protected TextBox txtName;
    protected Label Label4;
    protected TextBox txtVNName;
    protected Label Label3;
    protected TextBox txtNote;
    protected Button cmdAddNew;
    protected Button cmdSave;
    protected Button cmdTest;
    protected Button cmdDelete;
    protected DataGrid dtgLANG;
    public string strLANGID;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ClearControl();
            if (Request.Params["Link"] != null)
            {
                txtFormID.Text = Request.Params["Link"].ToString();
            }
            this.Load_dtgLANG();
            if (Request.Params["ID"] != null)
            {
                Session.Add("blnStatusFlag", "true");
                LoadData(Request.Params["ID"]);
            }
            else
            {
                Session.Add("blnStatusFlag", "false");
            }
        }
        // Set on every request, including postbacks, so that a false result from the client-side
        // CheckValidData cancels the save postback.
        cmdSave.Attributes["OnClick"] = "return CheckValidData();";
    }

    private void LoadData(string strID)
    {
        // Only the first row is read; if no record matches strID, Rows[0] throws and nothing here
        // catches it.
        using (DataTable dt = clsLanguageMess.LanguageID(strID))
        {
            DataRow dr = dt.Rows[0];
            txtID.Text = dr["ID"].ToString();
            txtFormID.Text = dr["FormID"].ToString();
            txtLSLanguageCode.Text = dr["Code"].ToString();
            txtName.Text = dr["Name"].ToString();
            txtVNName.Text = dr["VNName"].ToString();
            txtNote.Text = dr["NOTES"].ToString();
        }
    }

    private void Load_dtgLANG()
    {
        try
        {
            dtgLANG.DataSource = clsLanguageMess.Language_list(txtFormID.Text);
            dtgLANG.DataBind();
        }
        catch (Exception ex)
        {
            lblError.Text = ex.Message;
        }
    }
    /// <summary>
    /// Leaves txtID and txtFormID untouched so the form filter survives a clear; cmdAddNew_Click
    /// empties txtID itself.
    /// </summary>
    private void ClearControl()
    {
        txtLSLanguageCode.Text = "";
        txtName.Text = "";
        txtVNName.Text = "";
        txtNote.Text = "";
        lblError.Text = "";
    }

    protected void cmdAddNew_Click(object sender, EventArgs e)
    {
        this.ClearControl();
        txtID.Text = "";
        Session.Add("blnStatusFlag", "false");
    }
    protected void cmdSave_Click(object sender, EventArgs e)
    {
        // Relies on Page_Load having set the flag on the first request; a missing key would make
        // ToString throw.
        if (Session["blnStatusFlag"].ToString() == "true")
        {
            strLANGID = Request.Params["ID"];
            clsLanguageMess.Language_save("Update", txtID.Text, txtFormID.Text,
                                   txtLSLanguageCode.Text, txtName.Text, txtVNName.Text, txtNote.Text);
        }
        else
        {
            strLANGID = txtID.Text.Trim();
            clsLanguageMess.Language_save("Save", txtID.Text, txtFormID.Text,
                                   txtLSLanguageCode.Text, txtName.Text, txtVNName.Text, txtNote.Text);
        }
        // After either save the grid is reloaded for the same form ID and the flag goes back to
        // "false", so the next save inserts unless a record is loaded again.
        this.Load_dtgLANG();
        ClearControl();
        Session.Add("blnStatusFlag", "false");
    }

    protected void cmdDelete_Click(object sender, EventArgs e)
    {
        CheckBox chkBoxControl = new CheckBox();
        string bkID = "";
        // Cell 0 of each row holds the record ID. Each checked row is deleted on its own, so one
        // failure does not stop the rest, and a later message overwrites an earlier one in
        // lblError.
        for (int N = 0; N < dtgLANG.Items.Count; N++)
        {
            chkBoxControl = (CheckBox)dtgLANG.Items[N].FindControl("chkDelete");
            if (chkBoxControl.Checked == true)
            {
                try
                {
                    bkID = dtgLANG.Items[N].Cells[0].Text.ToString().Trim();
                    bool blnDeleted = clsLanguageMess.Language_delete(bkID);
                    if (!blnDeleted)
                        lblError.Text = "You cannot delete this access mask because it is in use.";
                }
                catch (Exception ex)
                {
                    lblError.Text = ex.Message.ToString();
                }
            }
        }
        this.Load_dtgLANG();
    }

    protected void cmdTest_Click(object sender, EventArgs e)
    {
    }
    protected void cmdSearch_Click(object sender, EventArgs e)
    {
    }
}
