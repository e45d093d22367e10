/*
 * Maintains language text entries for a form: it lists entries filtered by a form ID, loads one
 * entry for editing, and saves, adds or deletes entries. Whether Save inserts or updates is
 * carried between postbacks in the session key blnStatusFlag. The key is "true" when the page
 * opened with an ID parameter, and "false" when no ID was given, after Add New and after each
 * save.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Framework.Class;

public partial class SELNERIO_LanguageMess : System.Web.UI.Page
{
    public string strLANGID;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ClearControl();
            // The Link parameter presets the form ID, which filters the list that loads next.
            if (Request.Params["Link"] != null)
            {
                txtFormID.Text = Request.Params["Link"].ToString();
            }
            Load_dtgLANG();
            if (Request.Params["ID"] != null)
            {
                // An ID parameter puts the page in update mode and fills the fields from that
                // record.
                Session.Add("blnStatusFlag", "true");
                LoadData(Request.Params["ID"]);
            }
            else
            {
                Session.Add("blnStatusFlag", "false");
            }
        }
        // Set on every request so the client-side check runs before each save; a false result from
        // it cancels the postback.
        cmdSave.Attributes["OnClick"] = "return CheckValidData();";
    }

    private void LoadData(String strID)
    {        
        // Reads the first row only; an empty table makes Rows[0] throw, and this method does not
        // catch it.
        using (DataTable _dt = clsLanguageMess.LanguageID(strID))
        {
            // Data Row
            DataRow _row = _dt.Rows[0];

            // Assigne Value
            txtID.Text = _row["ID"].ToString();
            txtFormID.Text = _row["FormID"].ToString();
            txtLSLanguageCode.Text = _row["Code"].ToString();
            txtName.Text = _row["Name"].ToString();
            txtVNName.Text = _row["VNName"].ToString();
            txtNote.Text = _row["NOTES"].ToString();
        }
    }

    private void Load_dtgLANG()
    {
        try
        {
            // The list is filtered by the current form ID text; a load error appears in lblError
            // instead of the grid.
            dtgLANG.DataSource = clsLanguageMess.Language_list(txtFormID.Text);
            dtgLANG.DataBind();
        }
        catch (Exception err)
        {
            lblError.Text = err.Message;
        }
    }

    /// <summary>
    /// The ID and form ID fields are left untouched, so the form filter survives a clear.
    /// </summary>
    private void ClearControl()
    {
        txtLSLanguageCode.Text = "";
        txtName.Text = "";
        txtVNName.Text = "";
        txtNote.Text = "";
        lblError.Text = "";
    }

    #region Process
    protected void cmdAddNew_Click(object sender, EventArgs e)
    {
        ClearControl();
        txtID.Text = "";
        Session.Add("blnStatusFlag", "false");
    }

    protected void cmdSave_Click(object sender, EventArgs e)
    {
        // Update mode sends "Update" and any other state sends "Save"; both pass the same field
        // values, including txtID.
        if (Session["blnStatusFlag"].ToString() == "true")
        {
            strLANGID = Request.Params["ID"];
            clsLanguageMess.Language_save("Update", txtID.Text,txtFormID.Text, txtLSLanguageCode.Text, txtName.Text, txtVNName.Text, txtNote.Text);
        }
        else
        {
            strLANGID = txtID.Text.Trim();
            clsLanguageMess.Language_save("Save", txtID.Text, txtFormID.Text, txtLSLanguageCode.Text, txtName.Text, txtVNName.Text, txtNote.Text);
        }
        Load_dtgLANG();
        ClearControl();
        // After any save the page returns to insert mode with the list refreshed.
        Session.Add("blnStatusFlag", "false");
    }
   

    protected void cmdDelete_Click(object sender, EventArgs e)
    {
        CheckBox _checked = new CheckBox();
        string strCode = "";
        for (int _item = 0; _item < dtgLANG.Items.Count; _item++)
        {
            _checked = (CheckBox)dtgLANG.Items[_item].FindControl("chkDelete");
            // Each checked row is deleted by the code in cell 0. A false result or an exception
            // for a row sets lblError and the loop continues, so the label shows only the last
            // problem.
            if (_checked.Checked)
            {
                try
                {
                    strCode = dtgLANG.Items[_item].Cells[0].Text.ToString().Trim();
                    if (!clsLanguageMess.Language_delete(strCode))
                       lblError.Text = "You cannot delete this access mask because it is in use.";                                        
                }
                catch (Exception ex)
                {
                    lblError.Text = ex.Message.ToString();
                }
            }
        }
        Load_dtgLANG();
    }
    #endregion

    protected void cmdTest_Click(object sender, EventArgs e)
    {
    }
    protected void cmdSearch_Click(object sender, EventArgs e)
    {
        Load_dtgLANG();
    }
}
