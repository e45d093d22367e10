#region Using Directive

using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using HRMCore.Com;
using Framework.Con;
using Framework.Com;
using Framework.Lib;
using Mscc.Security;

#endregion

public partial class MSYS_ListAccount1 : Framework.Class.PageCom
{
    #region Defind Control
    /// <summary>
    /// PageLinks control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::Framework.Controls.PageLinks PageLinks;

    /// <summary>
    /// Label4 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label4;

    /// <summary>
    /// ucEmpSearch1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::Include_ucEmpSearch ucEmpSearch1;

    /// <summary>
    /// btnSearch control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnSearch;

    /// <summary>
    /// btnReset control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnReset;

    /// <summary>
    /// btnSave control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnSave;

    /// <summary>
    /// btnDelete control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnDelete;

    /// <summary>
    /// LblResponse control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label LblResponse;

    /// <summary>
    /// lblMessage control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lblMessage;

    /// <summary>
    /// grdList control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::ComponentArt.Web.UI.Grid grdList;

    /// <summary>
    /// EditTemplate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::ComponentArt.Web.UI.GridServerTemplate EditTemplate;

    /// <summary>
    /// textUsername control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::ComponentArt.Web.UI.ClientTemplate textUsername;

    /// <summary>
    /// TextBox1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox TextBox1;

    /// <summary>
    /// GroupHeadingTemplate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::ComponentArt.Web.UI.ClientTemplate GroupHeadingTemplate;

    /// <summary>
    /// LoadingFeedbackTemplate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::ComponentArt.Web.UI.ClientTemplate LoadingFeedbackTemplate;

    /// <summary>
    /// SliderTemplate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::ComponentArt.Web.UI.ClientTemplate SliderTemplate;

    #endregion

    private ArrayList arrSelected = new ArrayList();

    #region Event handler

    /// <summary>
    /// The ItemCommand handler is attached on every request, since handlers added in code do not
    /// survive postbacks. It is attached before the checked items are read.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        grdList.ItemCommand += new ComponentArt.Web.UI.Grid.ItemCommandEventHandler(grdList_ItemCommand);
        if (!IsPostBack)
        {
            //Page Links
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "ListUser.aspx");
            PageLinks.AddLink(PagePageName, "");
            BindDataGrid();

        }
        // Rebuilt on every request from the grid's checked "Select" column. It holds the data-key
        // value of each checked row as a string, and it starts empty after each request because
        // the list is a field on the page instance.
        arrSelected.Clear();
        ComponentArt.Web.UI.GridItemCollection selectedItems = grdList.GetCheckedItems(grdList.Levels[0], grdList.Levels[0].Columns["Select"]);
        foreach (ComponentArt.Web.UI.GridItem gridItem in selectedItems)
        {
            arrSelected.Add(gridItem[grdList.Levels[0].DataKeyField].ToString());
        }
    }

    /// <summary>
    /// Any grid command opens the account editor for that row's key. The key is concatenated into
    /// the query string without encoding. The catch also intercepts the ThreadAbortException thrown
    /// by Response.Redirect.
    /// </summary>
    private void grdList_ItemCommand(object sender, ComponentArt.Web.UI.GridItemCommandEventArgs e)
    {
        try
        {
            string id = e.Item[grdList.Levels[0].DataKeyField].ToString();
            Response.Redirect("AccountCode.aspx?Value=" + id);
        }
        catch (Exception exce)
        {
            LblResponse.Text = exce.Message;
        }
    }

    #endregion

    #region Bind DataGrid
    /// <summary>
    /// Lists the accounts that the search box's criteria select, with status 1, scoped by the current
    /// page user. A Boolean "Select" column defaulting to false is added to back the grid's checkbox
    /// column read in Page_Load.
    /// </summary>
    private void BindDataGrid()
    {
        try
        {
            DataTable dt = new DataTable();
            // The search box's code, name, company, department, section (@SectionID) and area (@AreaID).
            Func<string, string> criteria = id => ((ITextControl)ucEmpSearch1.FindControl(id)).Text;
            dt = clsAccount.SearchAccount(criteria("txtEmployeeCode"), criteria("txtEmployeeName"), criteria("cboCompanyID"),
                criteria("cboDeptID"), criteria("cboSectionID"), criteria("cboArea"), 1, base.PageUserID);

            DataColumn c = new DataColumn();
            c.DataType = System.Type.GetType("System.Boolean");
            c.ColumnName = "Select";
            c.DefaultValue = false;
            dt.Columns.Add(c);
            dt.AcceptChanges();
            grdList.DataSource = dt;
            grdList.DataBind();
        }
        catch (Exception Exce)
        {
            Session["msgError"] = Exce.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, Exce);
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    #endregion

    #region Event Handler

    protected void cmdDelete_Click(object sender, EventArgs e)
    {

    }

    protected void cmdAddNew_Click(object sender, EventArgs e)
    {
        Response.Redirect("NewUser.aspx");

    }

    #endregion

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        try
        {
            BindDataGrid();
        }
        catch (Exception Exce)
        {
            Session["msgError"] = Exce.Message.ToString();
            clsEventLog.eventlog_create(Mession.GlbUser, "", this, Exce);
            Response.Redirect(Framework.Com.clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    protected void btnReset_Click(object sender, EventArgs e)
    {

    }
    protected void btnSave_Click(object sender, EventArgs e)
    {

    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {

    }
}
