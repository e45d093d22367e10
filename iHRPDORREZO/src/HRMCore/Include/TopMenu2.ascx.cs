/*
 * Builds the top navigation menu for the signed-in user on the first load. The menu rows come from
 * the stored procedure spfrmMenu. A self relation on the menu table turns them into nested XML.
 * The result is cached per user, so the database is queried only when that user's cache entry is
 * missing. The XML is handed to xmlDataSource, which feeds Menu1, and the menu is hidden when no
 * user is in the session.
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

using Framework.Com;
using Framework.Class;

namespace HRMCore.Include
{
public partial class TopMenu2 : System.Web.UI.UserControl
{
    /// <summary>
    /// Default language code, replaced by Config.LangID on the first load.
    /// </summary>
    public string strLanguage = "VN";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            strLanguage = Config.LangID;


            DataSet ds = new DataSet();

                string connString;

                connString = Config.ConnectionString_SYS;

            if (Session["GlbUserID"] != null)
            {
                    // The cache key is built from the session user ID, so each user keeps a
                    // separate copy of the menu.
                    if(DataCache.GetCache("TopMenu_" + Session["GlbUserID"].ToString()) == null)
                    {
                        var cnn = new SqlConnection(connString);
                        try {
                        SqlCommand cmd = new SqlCommand("spfrmMenu", cnn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Activity", "GetTopMenu2");
                        cmd.Parameters.AddWithValue("@Language", strLanguage ?? "");
                        cmd.Parameters.AddWithValue("@UserGroupID", Session["GlbUserID"].ToString());
                        SqlDataAdapter adap = new SqlDataAdapter(cmd);
                        adap.Fill(ds);
                        adap.Dispose();}
                        finally {
                            if (cnn != null) cnn.Dispose();
                        }
                        ds.DataSetName = "Menus";
                        ds.Tables[0].TableName = "Menu";

                        // Links each row's Parent to another row's MenuID; with Nested set, GetXml
                        // writes child items inside their parent, giving the tree shape. Because
                        // constraints are created, adding it throws if MenuID repeats or a Parent
                        // has no matching MenuID, while a null Parent is allowed for top-level
                        // rows.
                        DataRelation relCategoryProduct = new DataRelation("ParentChild",
                                ds.Tables["Menu"].Columns["MenuID"],
                                ds.Tables["Menu"].Columns["Parent"],
                                true);
                        relCategoryProduct.Nested = true;
                        ds.Relations.Add(relCategoryProduct);


                        DataCache.SetCache("TopMenu_" + Session["GlbUserID"].ToString(), ds);
                        
                    }
                    // Reads back from the cache on both paths, so a cached and a freshly built
                    // menu are handled the same way.
                    ds = (DataSet)DataCache.GetCache("TopMenu_" + Session["GlbUserID"].ToString());
                    // Caching is turned off so the data source uses the Data string set here
                    // rather than a copy held from an earlier load.
                    xmlDataSource.EnableCaching = false;
                    xmlDataSource.Data = ds.GetXml();
            }
            else
            {
                Menu1.Visible = false;
            }
        }
    }
}
}
