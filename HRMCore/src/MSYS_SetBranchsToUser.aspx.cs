/*
 * Lets an administrator choose which department and company pairs a user is assigned to. The user
 * grid is filtered by the company and department lists. Clicking a user stores its ID in txtUserID
 * and its row index in txtRowth, then loads the branch grid for that user and the company in
 * cboCompanyID, with assigned rows checked. Saving deletes the user's existing rows for that
 * company, saves one row for each checked branch, and rebinds both grids.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using Framework.Controls;
using Framework.Class;
using Framework.Com;

public partial class MSYS_SetBranchsToUser : PageCom
{
    

    protected void Page_Load(object sender, EventArgs e)
    {
       
        if (!IsPostBack)
        {
            // Breadcrumb links and the first user grid bind run only on the first request; later
            // binds come from the event handlers.
            PageLinks.AddLink(GetText(true, "HomePage"), "../Default.aspx");
            PageLinks.AddLink(PageModuleName, "ListUser.aspx");
            PageLinks.AddLink(PagePageName, "");

            BindDataGridUser();
        }
    }
   
    private void BindDataGridUser()
    {
                
        try
        {
            DataTable dtbStt = new DataTable();

            // Rebinding resets cell text, so afterwards the flag marking the selected user is
            // drawn again at the row index kept in txtRowth. An empty txtRowth means no row is
            // marked.
            dtbStt = clsUser.GetAllUser(cboCompany.SelectedValue, cboDept.SelectedValue);
            dgUser.DataSource = dtbStt;
            dgUser.DataBind();

            if (txtRowth.Text != "")
                dgUser.Items[Convert.ToInt16(txtRowth.Text)].Cells[0].Text = "<img border=0 Alt='Chọn' src=../Images/flag-red.jpg>";

        }
        catch (Exception ex)
        {
            // The error message is stored in Session and the request is redirected to the shared
            // error page, the pattern most handlers here follow.
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
   
    protected void dgUser_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        dgUser.CurrentPageIndex = e.NewPageIndex;
        // The stored index points to a row on the old page, so it is cleared rather than carried
        // to the new page.
        txtRowth.Text = "";
        BindDataGridUser();
    }
    protected void dgUser_ItemCommand(object source, DataGridCommandEventArgs e)
    {
        try
        {
            e.Item.Cells[0].Text = "<img border=0 Alt='Edit this category' src=../Images/flag-red.jpg>";

            // Cell 2 of a user row holds the user ID, which drives both the branch grid and the
            // save.
            txtUserID.Text = e.Item.Cells[2].Text;
            txtRowth.Text = e.Item.ItemIndex.ToString();
            BindDataGridBranch();
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    protected void dgUser_EditCommand(object source, DataGridCommandEventArgs e)
    {
        // Edit opens the user form with the same cell 2 ID in the query string.
        Response.Redirect("NewUser.aspx?ID="+e.Item.Cells[2].Text);
    }

    

    protected void cboCompany_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Changing the filter drops the selected user. With txtUserID empty, BindDataGridBranch
        // returns at once, so the branch grid keeps its old rows.
        txtUserID.Text = "";
        txtRowth.Text = "";
        BindDataGridBranch();
        BindDataGridUser();
    }
    protected void cboDept_SelectedIndexChanged(object sender, EventArgs e)
    {
        txtUserID.Text = "";
        txtRowth.Text = "";
        BindDataGridBranch();
        BindDataGridUser();
    }
    protected void cboCompanyID_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // cboCompanyID keeps the current user and reloads the branch grid for the new company.
            BindDataGridBranch();
            BindDataGridUser();

        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    private void BindDataGridBranch()
    {
        
        try
        {
            // Without a selected user there is nothing to load, and the grid keeps its previous
            // contents.
            if (txtUserID.Text == "") return;
           
            dgBranch.DataSource = clsSetPermission.GetAllBranchUserByComID(txtUserID.Text, cboCompanyID.SelectedValue);
            dgBranch.DataBind();


            //Load checkbox
            CheckBox chkSelect;
           
            chkSelect = new CheckBox();

            for (int i = 0; i < dgBranch.Items.Count; i++)
            {
                // A row counts as assigned when cell 3 equals the selected user's ID; every other
                // row is left unchecked.
                if (dgBranch.Items[i].Cells[3].Text.ToString().Trim() == txtUserID.Text)
                {                    
                    chkSelect = (CheckBox)dgBranch.Items[i].FindControl("chkSelect");                  
                    chkSelect.Checked = true;
                }
            }
        }
        catch (Exception ex)
        {
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
    protected void cmdUpdate_Click(object sender, EventArgs e)
    {
        
        try
        {
            CheckBox chkSelect = new CheckBox();
            string iLSDeptID = "";
            string sResult = "";
            int i;
          

            // Nothing is deleted or saved until a user is selected.
            if (txtUserID.Text == "") return;

            //*****Xoa Nhung Chi Nhanh cua User*********//
            clsDB.sConnection = Config.ConnectionString_SYS;  

            // This is delete then reinsert: every row for this user and company is removed first,
            // so an unchecked branch simply stays removed. Fields and values are '$'-separated
            // lists matched by position, and a non-empty result string is treated as an error.
            sResult = clsDB.sImpactDB("DeleteByUserID", "spfrmSYS_UserByComByDept", "@UserID$@LSCompanyID",
                                        txtUserID.Text + "$" + cboCompanyID.SelectedValue, PageUserID);

            if (sResult != "")
            {
                Session["msgError"] = sResult;
                Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
            }

            for (i = 0; i < dgBranch.Items.Count; i++)
            {
                chkSelect = (CheckBox)dgBranch.Items[i].FindControl("chkSelect");
                if (chkSelect.Checked)
                {
                    string sFields = "";
                    string sValues = "";
                    sFields = "@LSDeptID$@LSCompanyID$@UserID";
                    // Cell 2 supplies the department ID and cell 4 the company ID. This gives a
                    // value of the form dept$company$user, matching
                    // @LSDeptID$@LSCompanyID$@UserID.
                    iLSDeptID = dgBranch.Items[i].Cells[2].Text.ToString().Trim();
                    iLSDeptID = iLSDeptID +"$"+dgBranch.Items[i].Cells[4].Text.ToString().Trim();
                    sValues = iLSDeptID + "$" + txtUserID.Text;  
                    sResult = clsDB.sImpactDB("SaveByUserID", "spfrmSYS_UserByComByDept", sFields, sValues, PageUserID);
                    if (sResult != "")
                    {
                        Session["msgError"] = sResult;
                        Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
                    }
                }
            }


            // The system connection is switched back before rebinding, and in the catch as well,
            // so later clsDB calls use Config.ConnectionString again.
            clsDB.sConnection = Config.ConnectionString;           
            BindDataGridBranch();
            BindDataGridUser();
        }
        catch (Exception ex)
        {
            clsDB.sConnection = Config.ConnectionString;
            Session["msgError"] = ex.Message.ToString();
            Response.Redirect(clsCommon.GetMyApplicationPath() + "/ErrorPage.aspx");
        }
    }
}
