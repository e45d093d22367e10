/*
 * Shows the evaluation of one provider, identified by the ProviderID request parameter, without
 * editing. On the first request Page_Load redirects to the management page when the ID is missing.
 * Otherwise bindDataGrid loads the GetDataProviderEvalView rows into the grid and copies the
 * provider code and name from the first row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using HRMCore.Com;
using Framework.Com;

namespace HRMCore.ELNEBEX
{
    public class ProviderEvaluationView : Framework.Class.PageComNotPer
    {
        protected Framework.Controls.PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected TextBox txtProviderCode;
        protected TextBox txtProviderName;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected Label lblMessage;
        protected DataGrid dtgList;
        protected Button btnBack;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // Response.Redirect ends the response here, so the grid is never bound without an
                // ID.
                if (getProviderID() == "")
                    Response.Redirect("ProviderEvaluationManagement.aspx");

                bindDataGrid();
            }
        }

        /// <summary>
        /// Request.Params searches the query string, form, cookies and server variables. Removing
        /// "&amp;nbsp;" makes a value made only of that entity count as empty; e.g. "&amp;nbsp;"
        /// becomes "" and Page_Load redirects.
        /// </summary>
        private string getProviderID()
        {
            if (Request.Params["ProviderID"] != null)
            {
                return Request.Params["ProviderID"].ToString().Replace("&nbsp;", "");
            }
            else
                return "";
        }
        protected void bindDataGrid()
        {
            try
            {
                // An empty ID is still sent to the stored procedure if this runs on a postback.
                string istrProviderID = getProviderID();

                DataTable dtb;
                using (SqlCommand cmd = new SqlCommand("[spfrmLS_Provider]"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetDataProviderEvalView");
                    cmd.Parameters.AddWithValue("@ProviderID", istrProviderID);

                    dtb = clsCommon.GetData(cmd);
                }
                dtgList.DataSource = dtb;
                dtgList.DataBind();
                // The code and name boxes stay blank when no rows come back.
                if (dtb != null)
                {
                    if (dtb.Rows.Count > 0)
                    {
                        txtProviderCode.Text = dtb.Rows[0]["ProviderCode"].ToString();
                        txtProviderName.Text = dtb.Rows[0]["ProviderName"].ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg11, ex.Message, true);
            }
        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("ProviderEvaluationManagement.aspx");
        }
    }
}
