/*
 * Builds the top menu for the user held in session as GlbUserID. On a first load with no cached
 * copy, the menu rows for the configured language and that user come from spfrmMenu, are linked
 * parent to child, and are cached under "TopMenu_" plus the user id. Later first loads for that
 * user take the cached DataSet instead of querying. The DataSet becomes nested XML for
 * xmlDataSource. With no user in session, Menu1 is hidden.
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

namespace HRMCore.Include
{
    public partial class TopMenu2 : System.Web.UI.UserControl
    {
        /// <summary>
        /// Replaced by Config.LangID only on the first load, so on postbacks it keeps this default.
        /// </summary>
        public string strLanguage = "VN";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //Get Menu
                strLanguage = Framework.Com.Config.LangID;
                DataSet dsMenu = new DataSet();
                string strConnection = Framework.Com.Config.ConnectionString_SYS; //Lay chuoi connection
                if (Session["GlbUserID"] != null)
                {
                    //Co User login
                    if (Framework.Com.DataCache.GetCache("TopMenu_" + Session["GlbUserID"].ToString()) == null)
                    {
                        //Load du lieu tu database
                        using (SqlConnection cnLoadMenu = new SqlConnection(strConnection))
                        {
                            string strSql = "spfrmMenu @Activity = 'GetTopMenu2',@Language=@Language, @UserGroupID=@UserGroupID";
                            SqlDataAdapter dtAdap = new SqlDataAdapter(strSql, cnLoadMenu);
                            dtAdap.SelectCommand.Parameters.AddWithValue("@Language", strLanguage);
                            dtAdap.SelectCommand.Parameters.AddWithValue("@UserGroupID", Session["GlbUserID"].ToString());
                            dtAdap.Fill(dsMenu);
                            dtAdap.Dispose();

                        }
                        //Dat ten cho dataset va table
                        dsMenu.DataSetName = "Menus";
                        dsMenu.Tables[0].TableName = "Menu";
                        //Tao quan he Cha ~ Con
                        DataRelation relation = new DataRelation("ParentChild", dsMenu.Tables["Menu"].Columns["MenuID"], dsMenu.Tables["Menu"].Columns["Parent"], true);
                        // Nesting makes GetXml write each child Menu element inside its parent's
                        // element. For example, row 5 with Parent 1 sits within row 1, so the XML
                        // mirrors the menu tree.
                        relation.Nested = true;
                        dsMenu.Relations.Add(relation);

                        //Luu cache
                        Framework.Com.DataCache.SetCache("TopMenu_" + Session["GlbUserID"].ToString(), dsMenu);
                    }
                    //Load tu du lieu cache
                    dsMenu = (DataSet)Framework.Com.DataCache.GetCache("TopMenu_" + Session["GlbUserID"].ToString());
                    //Gan vao XMLDataSource
                    xmlDataSource.EnableCaching = false;
                    xmlDataSource.Data = dsMenu.GetXml();
                }
                else
                {
                    //Ko co user login
                    Menu1.Visible = false;
                }
            }
        }
    }
}
