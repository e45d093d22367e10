using System;
using System.Data;
using System.Web.UI;
using HRMCore.Com;
using Framework.Com;

namespace HRMCore.Menu
{
	public partial class TopMenu : System.Web.UI.UserControl
	{
        public string strApp = "";
		protected void Page_Load(object sender, EventArgs e)
		{
		    // CreateItem prefixes every URL with this path, so it is set before buildMenu.
		    strApp = clsCommon.GetMyApplicationPath();
		    // The menu is built and shown only when a user ID is in the session.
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

        #region MENU

        private void buildMenu()
        {
            // Clearing first keeps repeated loads from adding duplicate items.
            Menu1.Items.Clear();
            try
            {
                DataSet myDataSet;
                myDataSet = clsUtil.GetTopMenu(Session);
                // The first table must hold the menu rows, and the DataSet must define a relation
                // named "ParentChild" for GetChildRows. Rows with a null Parent are the roots.
                DataTable tblMenu = myDataSet.Tables[0];

                foreach (DataRow myRow in tblMenu.Rows)
                {
                    //Only populate starting from the top-level menu items.
                    if (myRow.IsNull("Parent"))
                    {
                        //Create a new ComponentArt.Web.UI.MenuItem for the current top-level row.
                        ComponentArt.Web.UI.MenuItem topItem = CreateItem(myRow);
                        // Set before PopulateSubMenu, whose check keeps top items from getting
                        // ExpandableItemLook.
                        topItem.LookId = "TopItemLook";
                        //Add the MenuItem to the Menu.
                        Menu1.Items.Add(topItem);
                        //Recursively populate the MenuItem with submenu items (that maintains the hierarchical relationship in the DataTable).
                        PopulateSubMenu(myRow, topItem);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure leaves the menu with whatever items were added before it.
                string str = ex.Message;
            }
        }
        private void PopulateSubMenu(DataRow dbRow, ComponentArt.Web.UI.MenuItem item)
        {
            //This is used to keep track of whether Items were added
            //in this scope. If none were added, then it's a leaf node.
            Boolean MenuItemsAdded = false;

            //Get the child rows
            DataRow[] childRows = dbRow.GetChildRows("ParentChild");

            //Iterate through each child row.
            for (int i = 0; i < childRows.Length; i++)
            {
                DataRow childRow = childRows[i];
                //Make a new item.
                ComponentArt.Web.UI.MenuItem subItem = CreateItem(childRow);
                //Add to the parent item.
                item.Items.Add(subItem);
                PopulateSubMenu(childRow, subItem);
                MenuItemsAdded = true;

            }

            //Expandable items, label the look accordingly.
            //Leave top-level items with the default
            //style, however.
            if (MenuItemsAdded && (item.LookId != "TopItemLook"))
                item.LookId = "ExpandableItemLook";
        }


        /// <summary>
        /// Converts a specified DataRow into a new ComponentArt.Web.UI.MenuItem
        /// </summary>
        private ComponentArt.Web.UI.MenuItem CreateItem(DataRow dbRow)
        {
            ComponentArt.Web.UI.MenuItem item = new ComponentArt.Web.UI.MenuItem();
            item.Text = dbRow["FunctionName"].ToString();

            string str = dbRow["NavigateUrl"].ToString();
            string sFun = dbRow["Frun"].ToString();
            // An item with Frun "0" is disabled but still gets its URL.
            if ( sFun == "0")
                item.Enabled = false;
            // With strApp "/HRM" and NavigateUrl "MHR/EmpManagement.aspx", this gives
            // "/HRM/MHR/EmpManagement.aspx".
            item.NavigateUrl = strApp + "/" + str;
            return item;
        }

        #endregion
	}
}
