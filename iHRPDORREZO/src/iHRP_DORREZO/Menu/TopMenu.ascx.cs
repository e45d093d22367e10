/*
 * Builds the top navigation menu for signed-in users. When Session["GlbUserID"] is set, rows from
 * clsUtil.GetTopMenu become menu items: rows whose Parent is null are top items, and their
 * children are added recursively through the ParentChild relation. Each item's link is the
 * application path plus the row's NavigateUrl. With no session user the menu is hidden.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Com;
namespace iHRP_DORREZO.Menu
{
    public class TopMenu : System.Web.UI.UserControl
    {
        protected ComponentArt.Web.UI.Menu Menu1;

        public string strApp = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            strApp = Framework.Com.clsCommon.GetMyApplicationPath();

            if (Session["GlbUserID"] != null)
            {

                buildMenu();

                Menu1.ImagesBaseUrl = strApp + "/Menu/images/";
                Menu1.Visible = true;
            }
            else
            {
                Menu1.Visible = false;
            }
        }

        private void buildMenu()
        {
            // Clearing first keeps a rebuild on each load from adding the same items a second
            // time.
            Menu1.Items.Clear();

            DataSet ds;

            ComponentArt.Web.UI.MenuItem item;
            string strMsg;

            try
            {
                ds = HRMCore.Com.clsUtil.GetTopMenu(Session);
                
                foreach (DataRow dbRow in ds.Tables[0].Rows)
                {
                    if (dbRow.IsNull("Parent"))
                    {
                        item = CreateItem(dbRow);
                        item.LookId = "TopItemLook";
                        Menu1.Items.Add(item);
                        PopulateSubMenu(dbRow, item);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is kept only in strMsg, so the menu shows whatever items were added
                // before it.
                strMsg = ex.Message;
            }
            
            
        }

        private void PopulateSubMenu(DataRow dbRow, ComponentArt.Web.UI.MenuItem item)
        {
            bool flag = false;
            DataRow[] childRows;

            childRows = dbRow.GetChildRows("ParentChild");

            for (int j = 0; j < childRows.Length; j++)
            {
                DataRow dataRow = childRows[j];
                ComponentArt.Web.UI.MenuItem newitem = CreateItem(dataRow);
                item.Items.Add(newitem);
                PopulateSubMenu(dataRow, newitem);
                flag = true;
            }
            // Top items keep TopItemLook; any deeper item with at least one child gets
            // ExpandableItemLook, and leaves keep the default look.
            if (flag && item.LookId != "TopItemLook") item.LookId = "ExpandableItemLook";
        }
        private ComponentArt.Web.UI.MenuItem CreateItem(DataRow dbRow)
        {
            ComponentArt.Web.UI.MenuItem item = new ComponentArt.Web.UI.MenuItem();
            item.Text = dbRow["FunctionName"].ToString();
            
            string strUrl = dbRow["NavigateUrl"].ToString(); 
            // For strApp "/hr" and NavigateUrl "MSYS/ChangePass.aspx" the link is
            // "/hr/MSYS/ChangePass.aspx"; a DBNull NavigateUrl gives "/hr/".
            item.NavigateUrl = strApp + "/" + strUrl;
            return item;
        }
    }
}
