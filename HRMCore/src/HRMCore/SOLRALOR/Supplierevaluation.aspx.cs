/*
 * Lists providers from [spfrmLS_Provider] in a grid with a checkbox on each row. The report button
 * collects the IDs of the checked rows into the strPro session value as a comma-separated list and
 * redirects to Report_Supplierevaluation.aspx.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Framework.Class;
using Framework.Com;
using HRMCore.Com;

namespace HRMCore.SOLRALOR
{
    public partial class Supplierevaluation :PageCom
    {
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                bindDataGrid();
            }
        }
        protected void bindDataGrid()
        {
            try
            {
                DataTable dt = new DataTable();
                using (SqlCommand cmd = new SqlCommand("[spfrmLS_Provider]"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetDataProvider");
                    dt = Framework.Com.clsCommon.GetData(cmd);
                }
                dgrList.DataSource = dt;
                dgrList.DataBind();
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, ex.Message, true);
            }
        }

        protected void btnReport_Click(object sender, EventArgs e)
    {
        // The Length, arr and ssss session entries are set to null before each new selection is
        // stored.
        this.Session["Length"] = null;
        this.Session["arr"] = null;
        this.Session["ssss"] = null;
        string[] arrList = new string[dgrList.Items.Count];
        string str = "";
        CheckBox chkTmp = new CheckBox();
        // n stays one below the count of checked rows while looping, so the increment after the
        // loop makes it equal that count and bounds the join below. For example, checking rows
        // whose cell 0 holds 4 and 9 gives n = 2 and strPro "4,9".
        int n = -1;
        for (int i = 0; i < dgrList.Items.Count; i++)
        {
            chkTmp = (CheckBox)dgrList.Items[i].FindControl("chkSelect");
            if (chkTmp.Checked)
            {
                n++;
                arrList[n] = dgrList.Items[i].Cells[0].Text;
                str = str + dgrList.Items[i].Cells[0].Text + ",";
            }
        }
        n++;
        string strID = "";
            for (int i = 0; i < n; i++)
            {
                strID = strID + arrList[i] + ",";
            }
        // The trailing comma is dropped. With nothing checked, strPro is stored as an empty
        // string.
        if (strID.Length > 0)
            strID = strID.Remove(strID.Length - 1, 1);
        Session["strPro"] = strID;
        Response.Redirect("Report_Supplierevaluation.aspx");
    }
}
}
