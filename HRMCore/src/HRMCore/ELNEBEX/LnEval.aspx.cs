/*
 * Shows a learning evaluation form for one training result and saves the answers. Page_Load reads
 * course details by the ResultID request value. doCreateForm then builds one multi-line text box
 * per evaluation category from the same stored procedure, grouped under headers. On save,
 * getEvalData finds the boxes by the IDs doCreateForm gave them and packs their text into two
 * @-separated strings kept in fields, which btnSave_Click sends with the Save activity. The back
 * button redirects only to a Back value that isLocalUrl accepts.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace HRMCore.ELNEBEX
{
public class LearnEval : Framework.Class.PageComNotPer
{
    protected Framework.Controls.PageLinks PageLinks;
    protected HRMCore.Include.TableField_top TableField_top1;
    protected Label lblCateNo1;
    protected Label Label3;
    protected Label lblCourseDesc;
    protected Label Label4;
    protected Label lblDuration;
    protected Label Label6;
    protected Label lblOrganizedBy;
    protected Label Label9;
    protected Label lblLocation;
    protected PlaceHolder phControls;
    protected Label lblErr;
    protected Label lblMessage;
    protected Label Label2;
    protected HRMCore.Include.TableField_bottom TableField_bottom1;
    protected Button btnBack;
    protected Button btnSave;

    /// <summary>
    /// Runs on every request, postbacks included, so the text boxes exist again before
    /// btnSave_Click. ASP.NET loads posted values into controls added during Load, so the text the
    /// user typed replaces the stored values set in doCreateForm.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        string iLnEval_ID = getResultID();
        DataTable dtb;
        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("spfrmTR_LearningEvaluation"))
        {
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@Activity", "GetInfoByTrainingResult");
            cmd.Parameters.AddWithValue("@ResultID", iLnEval_ID);
            dtb = Framework.Com.clsCommon.GetData(cmd);
        }

        // With no result row the page stops here, so no form is built and btnSave keeps its markup
        // state.
        if (dtb == null)
            return;
        if (dtb.Rows.Count == 0)
            return;

        lblCourseDesc.Text = dtb.Rows[0]["CourseDesc"].ToString();
        lblDuration.Text = dtb.Rows[0]["Duration"].ToString();
        lblOrganizedBy.Text = dtb.Rows[0]["CompanyName"].ToString();        

        doCreateForm();
        // Save is enabled only when the EmpID value, with "&nbsp;" removed, equals sEmpID as a
        // string.
        if (getEmpID() == sEmpID)
            btnSave.Enabled = true;
        else
            btnSave.Enabled = false;
    }
    /// <summary>
    /// Each reader returns "" for a missing parameter. Request.Params also searches form, cookie
    /// and server variables, not only the query string.
    /// </summary>
    private string getEmpID()
    {
        if (Request.Params["EmpID"] != null)
        {
            return Request.Params["EmpID"].ToString().Replace("&nbsp;", "");
        }
        else
            return "";
    }

    private string getLnEval_ID()
    {
        if (Request.Params["LnEval_ID"] != null)
        {
            return Request.Params["LnEval_ID"].ToString().Replace("&nbsp;", "").Trim(); // Mono reads "&nbsp;" in a query as a no-break space
        }
        else
            return "";
    }
    private string getResultID()
    {
        if (Request.Params["ResultID"] != null)
        {
            return Request.Params["ResultID"].ToString().Replace("&nbsp;", "");
        }
        else
            return "";
    }
    private string getMode()
    {
        if (Request.Params["Mode"] != null)
        {
            return Request.Params["Mode"].ToString().Replace("&nbsp;", "");
        }
        else
            return "";
    }
    private string getBack()
    {
        if (Request.Params["Back"] != null)
        {
            return Request.Params["Back"].ToString().Replace("&nbsp;", "");
        }
        else
            return "";
    }

    private void doCreateForm()
    {        
        string iLnEval_ID = getLnEval_ID();
        string iMode = getMode();

        DataTable dtbGroup = new DataTable();

        // Without LnEval_ID the GetGroup activity runs as fixed command text; otherwise LnEval_ID
        // is passed as a parameter.
        if (iLnEval_ID == "")
        {
            dtbGroup = Framework.Com.clsCommon.GetDataTable("spfrmTR_LearningEvaluation @Activity ='GetGroup'");
        }
        else
        {
            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("spfrmTR_LearningEvaluation"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetGroupByLnEval_ID");
                cmd.Parameters.AddWithValue("@LnEval_ID", iLnEval_ID);
                dtbGroup = Framework.Com.clsCommon.GetData(cmd);
            }
        }      

        Table tbl = new Table();

        // A header row is added whenever GroupName differs from the previous row's, so rows must
        // come ordered by group. Groups A, A, B give header A, two items, then header B, while A,
        // B, A repeats header A.
        string groupname = "";
        foreach (DataRow drow in dtbGroup.Rows)
        {
            if (groupname != drow["GroupName"].ToString())
            {
                TableRow tr1 = new TableRow();
                Label lblGroupName = new Label();
                lblGroupName.CssClass = "Header2";
                lblGroupName.Text = drow["CateNo"].ToString() + "." + drow["GroupName"].ToString();
                TableCell tc1 = new TableCell();
                tc1.HorizontalAlign = HorizontalAlign.Left;
                tc1.Controls.Add(lblGroupName);
                tr1.Cells.Add(tc1);
                tbl.Rows.Add(tr1);
                groupname = drow["GroupName"].ToString();
            }
            TableRow tr = new TableRow();            

            Label lblTitle = new Label();
            lblTitle.Text = drow["LnEvalCateName"].ToString();           
           
            TableCell tc = new TableCell();
            tc.HorizontalAlign = HorizontalAlign.Left;
            tc.Controls.Add(lblTitle);
            tr.Cells.Add(tc);
            tbl.Rows.Add(tr);

            TableRow tr_txt = new TableRow();
            TextBox tb = new TextBox();
            // getEvalData finds each box by "txt" plus LnEvalCateID, so the two methods must build
            // this ID the same way. Duplicate category IDs would give duplicate control IDs.
            tb.ID = "txt" + drow["LnEvalCateID"].ToString();
            tb.Text = drow["Value"].ToString() ;
            tb.Width = 1000;
            tb.TextMode = TextBoxMode.MultiLine;

            // Administrator, KhuVucAdmin and User get read-only boxes. For NhanVien, the box is
            // set enabled when EmpID matches sEmpID. Other roles keep the TextBox default.
            switch (UserRoles)
            { 
                case  (int)Framework.Class.clsUser.RoleTypes.Administrator:  
                case  (int)Framework.Class.clsUser.RoleTypes.KhuVucAdmin:  
                case  (int)Framework.Class.clsUser.RoleTypes.User:
                    tb.Enabled = false;
                    break;
                case (int)Framework.Class.clsUser.RoleTypes.NhanVien:
                    if (getEmpID() == sEmpID)
                        tb.Enabled = true;
                    break;
            }

            TableCell tc_clnValue = new TableCell();
            tc_clnValue.HorizontalAlign = HorizontalAlign.Left;
            tc_clnValue.Controls.Add(tb);
            tr_txt.Cells.Add(tc_clnValue);
            tbl.Rows.Add(tr_txt);
        }
        
        phControls.Controls.Add(tbl);
    }

    /// <summary>
    /// Repeats doCreateForm's query so it walks the same rows in the same order, pairing each
    /// category ID with its box's text.
    /// </summary>
    protected void getEvalData()
    {
        // Reset so that a second call in the same request does not append to the earlier lists.
        strListEvalCateID = "";
        strListValue = "";
        DataTable dtbGroup = new DataTable();
        string iLnEval_ID = getLnEval_ID();

        if (iLnEval_ID == "")
        {
            dtbGroup = Framework.Com.clsCommon.GetDataTable("spfrmTR_LearningEvaluation @Activity ='GetGroup'");
        }
        else
        {
            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("spfrmTR_LearningEvaluation"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "GetGroupByLnEval_ID");
                cmd.Parameters.AddWithValue("@LnEval_ID", iLnEval_ID);
                dtbGroup = Framework.Com.clsCommon.GetData(cmd);
            }
        }

        foreach (DataRow drow in dtbGroup.Rows)
        {            
            TextBox txtValue = (TextBox)phControls.FindControl("txt" + drow["LnEvalCateID"].ToString());

            // Every entry, the last one included, ends with "@": categories 3 and 5 give "3@5@".
            strListEvalCateID = strListEvalCateID + drow["LnEvalCateID"].ToString() + "@";
            // "%" is escaped before "@"; otherwise the "%" in "%40" would be escaped again to
            // "%2540". For example, "a@b%" becomes "a%40b%25", so a typed "@" cannot split an
            // entry.
            strListValue = strListValue + txtValue.Text.Replace("%", "%25").Replace("@", "%40") + "@";           
        }
    }

    /// <summary>
    /// getEvalData fills these and btnSave_Click reads them straight after. A new page instance
    /// serves each request, so they do not carry over between requests.
    /// </summary>
    private string strListEvalCateID = "";
    private string strListValue = "";

    protected void btnSave_Click(object sender, EventArgs e)
    {
        // Any exception from reading the boxes or running Save is caught, and its message is shown
        // with Msg11. Msg1 is shown only after ExecuteNonQuery returns.
        try
        {
            getEvalData();         

            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("spfrmTR_LearningEvaluation"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", "Save");
                cmd.Parameters.AddWithValue("@ResultID", getResultID());
                cmd.Parameters.AddWithValue("@LnEval_ID", getLnEval_ID());
                cmd.Parameters.AddWithValue("@ListEvalCateID", strListEvalCateID);
                cmd.Parameters.AddWithValue("@ListValue", strListValue);
                cmd.Parameters.AddWithValue("@EmployeeID", sEmpID);
                Framework.Com.clsCommon.ExecuteNonQuery(cmd);
            }
            HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Msg1, null, false);
        }
        catch (Exception ex)
        {
            HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.Msg11, ex.Message, true);
        }
    }
    protected void btnBack_Click(object sender, EventArgs e)
    {
        string sBack = getBack();
        // A Back value that fails isLocalUrl ends the handler without a redirect.
        if (!isLocalUrl(sBack))
            return;
        // Only the exact string "TrainingRecord.aspx" gets ResultID appended; any other accepted
        // value is redirected to unchanged.
        if (sBack == "TrainingRecord.aspx")
            sBack = sBack + "?ResultID=" + getResultID();
        Response.Redirect(sBack);
    }

    private static bool isLocalUrl(string url)
    {
        foreach (char c in url)
            if (c < ' ')
                return false;
        string s = url.Trim();
        if (s.StartsWith("//") || s.StartsWith("/\\") || s.StartsWith("\\"))
            return false;
        Uri uri;
        return !Uri.TryCreate(s, UriKind.Absolute, out uri);
    }
}
}
