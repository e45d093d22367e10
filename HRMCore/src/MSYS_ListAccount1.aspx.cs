/*
 * Lists accounts in a ComponentArt grid, filtered by the values in an employee search control, and
 * opens the edit page for a row when a grid item command fires. On the first request it builds the
 * breadcrumb links and binds the grid. On every request it rebuilds arrSelected from the rows
 * ticked in the Select column. Searching rebinds the grid with the current criteria. Binding
 * errors are stored in the session, logged, and followed by a redirect to the error page.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections; 
using Framework.Class;
using Framework.Com;


public partial class MSYS_ListAccount1  : PageCom    
{
    /// <summary>
    /// Holds the data-key values of the ticked rows, cleared and refilled on each Page_Load.
    /// </summary>
    private ArrayList arrSelected = new ArrayList();
    #region Page Events
	protected void Page_Load(object sender, System.EventArgs e)
	{ 
        // Attached on every request, postbacks included, because event wiring done in code is not
        // kept between requests.
        grdList.ItemCommand += new ComponentArt.Web.UI.Grid.ItemCommandEventHandler(grdList_ItemCommand);
        //Nếu là lần chạy đầu tiên thì cũng như Reset lại trang
		if (this.IsPostBack == false)
		{ 
            PageLinks.AddLink(GetText(true,"HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "ListUser.aspx");
            PageLinks.AddLink(PagePageName, "");
			BindDataGrid();
		}
        arrSelected.Clear();
        // Reads the checkbox state of the Boolean Select column that BindDataGrid adds, at the top
        // grid level only.
        ComponentArt.Web.UI.GridItemCollection zitem = grdList.GetCheckedItems(grdList.Levels[0], grdList.Levels[0].Columns["Select"]);
        foreach (ComponentArt.Web.UI.GridItem item in zitem)
        {
            arrSelected.Add(item[grdList.Levels[0].DataKeyField].ToString());
        }

	}  
     
    #endregion 

    private void grdList_ItemCommand(object sender, ComponentArt.Web.UI.GridItemCommandEventArgs e)
    {
        try
        {
            // The clicked row's data-key value becomes the Value query parameter of the edit page.
            string zstrUserCode = e.Item[grdList.Levels[0].DataKeyField].ToString();
            Response.Redirect("AccountCode.aspx?Value=" + zstrUserCode);
        }
        catch (Exception ex)
        {
            LblResponse.Text = ex.Message;
        }
    }
    #region "BIND DATA"

    private void BindDataGrid()
    {
        try
        {
            DataTable zdt = new DataTable();
            // The search box's code, name, company, department, section (@SectionID) and area (@AreaID).
            Func<string, string> criteria = id => ((ITextControl)ucEmpSearch1.FindControl(id)).Text;
            zdt = HRMCore.Com.clsAccount.SearchAccount(criteria("txtEmployeeCode"), criteria("txtEmployeeName"), criteria("cboCompanyID"),
                criteria("cboDeptID"), criteria("cboSectionID"), criteria("cboArea"), 1, PageUserID);
            // Adds an unbound Select column defaulting to false so the grid's checkbox column has
            // a field to bind to.
            DataColumn zdc = new DataColumn();
            zdc.DataType = System.Type.GetType("System.Boolean");
            zdc.ColumnName = "Select";
            zdc.DefaultValue = false;
            zdt.Columns.Add(zdc);
            zdt.AcceptChanges();
            grdList.DataSource = zdt;
            grdList.DataBind();
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Framework.Com.clsEventLog.eventlog_create(Mession.GlbUser, "", this, ex);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    #endregion
    #region "Events"
    protected void cmdDelete_Click(object sender, EventArgs e)
    { 
    }
    protected void cmdAddNew_Click(object sender, EventArgs e)
    {
        Response.Redirect("NewUser.aspx");
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        try
        {
            // Rebinds using whatever the search control currently holds.
            BindDataGrid();
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Framework.Com.clsEventLog.eventlog_create(Mession.GlbUser, "", this, ex);
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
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
    #endregion 
}
