/*
 * Queries user group assignments through spfrmSYS_UserGroupAssign on every request, adds a Boolean
 * Select column defaulting to false, caches the table in Mession.SearchData and binds it to
 * dgUser. The paging handler rebinds from that cache at the new page.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Framework.Class;
using Framework.Com;
using HRMCore.Com;

namespace HRMCore.MTools
{
    public class Test : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected DataGrid dgUser;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on postbacks too, before any event handler, so the database is queried on every
            // request.
            BindDataGridUser(true);
        }
        private void BindDataGridUser(bool bl)
        {
            try
            {
                DataTable dt;
                if (bl)
                {
                    using (SqlCommand myCmd = new SqlCommand("spfrmSYS_UserGroupAssign"))
                    {
                        myCmd.CommandType = CommandType.StoredProcedure;
                        myCmd.Parameters.AddWithValue("@Activity", "GetData");
                        dt = clsCommon.GetData(myCmd);
                    }
                    // add column
                    DataColumn dclBool = new DataColumn();
                    dclBool.DataType = System.Type.GetType("System.Boolean");
                    dclBool.ColumnName = "Select";
                    dclBool.DefaultValue = false;
                    dt.Columns.Add(dclBool);

                    dt.AcceptChanges();
                    Mession.SearchData = dt;
                }
                dt = Mession.SearchData;
                dgUser.DataSource = dt;
                // Every bind from here shows the first page; the paging handler changes the index
                // afterwards.
                dgUser.CurrentPageIndex = 0;
                dgUser.DataBind();

            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg_00_Error, ex.Message, true);
            }
        }

        protected void dgUser_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Binds once at page 0, then sets the new index and binds again, so the second
            // DataBind renders the requested page.
            BindDataGridUser(false);
            dgUser.CurrentPageIndex = e.NewPageIndex;
            dgUser.DataBind();

        }
    }
}
