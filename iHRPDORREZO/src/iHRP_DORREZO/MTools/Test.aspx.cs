/*
 * Fetches user-group assignment rows through a stored procedure, adds a boolean "Select" column to
 * them, caches the table in Mession.SearchData and binds it to the dgUser grid. Paging then
 * rebinds from that cached table without querying again, so a query must run before any page
 * change.
 */
#region Using

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;

using Framework.Class;
using Framework.Com;

using System.Data.SqlClient;
using HRMCore.Com;
using HRMCore.Class.LS;

#endregion

namespace iHRP_DORREZO.MTools
{
    public partial class Test : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BindDataGridUser(true);
        }

        /// <summary>
        /// When bl is true, the data is queried and the cache refreshed; when false, it reuses
        /// Mession.SearchData as it stands. Either way the grid returns to page 0.
        /// </summary>
        private void BindDataGridUser(bool bl)
        {
            try
            {
                DataTable dt = new DataTable();
                if (bl)
                {
                    //get data  
                    using (SqlCommand cmd = new SqlCommand("spfrmSYS_UserGroupAssign"))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Activity", "GetData");
                        dt = clsCommon.GetData(cmd);
                    }

                    // The default of false gives every fetched row an unticked Select value.
                    DataColumn dataColumn = new DataColumn();
                    dataColumn.DataType = System.Type.GetType("System.Boolean");
                    dataColumn.ColumnName = "Select";
                    dataColumn.DefaultValue = false;
                    dt.Columns.Add(dataColumn);
                    dt.AcceptChanges();
                    Mession.SearchData = dt;
                }
                dt = Mession.SearchData;
                dgUser.DataSource = dt;
                dgUser.CurrentPageIndex = 0;
                dgUser.DataBind();
            }
            catch (Exception ex)
            {
                // Any failure is shown in a message box instead of being thrown.
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.SysError, ex.Message, true);
            }
        }

        protected void dgUser_PageIndexChanged
            (object source, DataGridPageChangedEventArgs e)
        {
            //First reload Data to dataview
            BindDataGridUser(false);
            // This runs after BindDataGridUser has reset the grid to page 0, so the new page index
            // is what the second DataBind shows.
            dgUser.CurrentPageIndex = e.NewPageIndex;
            dgUser.DataBind();
        }
    }
}
