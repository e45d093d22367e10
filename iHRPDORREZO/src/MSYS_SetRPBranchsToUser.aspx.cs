/*
 * Declares the controls of a page with a user grid, a select-all checkbox, an update link button
 * and two text boxes; Page_Load is empty, so the page runs no server-side logic of its own beyond
 * its base class PageCom.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Com;
using Framework.Class;

    public class MSYS_SetRPBranchsToUser : Framework.Class.PageCom
    {
        protected Label Label2;
        protected Label Label1;
        protected DataGrid dgUser;
        protected HyperLink HPLSelectUser;
        protected CheckBox CbSelectAll;
        protected LinkButton BtnUpdate;
        protected TextBox txtUserID;
        protected TextBox txtRowth;
        
        protected void Page_Load(object sender, EventArgs e)
        {
          
        }
    }
