/*
 * Lists and edits the captions of one form in an editable grid backed by clsCaption; the form's
 * identifier comes from the ID request parameter. Every grid command sets fields on Cap, calls the
 * matching clsCaption operation and then reloads through Load_dtg with the same ID. Edit index and
 * page changes made before that call take effect on the rebind.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Framework.Class;
using Framework.Com;

namespace HRMCore.MTools
{
    public partial class ToolCaption : System.Web.UI.Page 
    {
        private clsCaption Cap = new clsCaption();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Without an ID nothing is bound, but the back button still receives the
                // HTML-encoded ID value as its text.
                if (Request.Params["ID"] !=  null)
                {
                    Load_dtg(Request.Params["ID"]);
                }
                btnBack.Text =  HttpUtility.HtmlEncode(Request.Params["ID"]);
            }
        }

        private void Load_dtg(string strID)
        {
            try
            {
                // An empty ID skips binding. Any exception while loading is caught and ignored, so
                // the grid keeps whatever it showed before.
                if (strID != "")
                {
                    Cap.FormID = strID;
                    dtgDish.DataSource = Cap.GetCaptionbyForm();
                    dtgDish.DataBind();
                }
            }
            catch { }
        }

        protected void dtgDish_CancelCommand(object source, DataGridCommandEventArgs e)
        {
            dtgDish.EditItemIndex = -1;
            Load_dtg(Request.Params["ID"]);
        }

        protected void dtgDish_EditCommand(object source, DataGridCommandEventArgs e)
        {
            dtgDish.EditItemIndex = e.Item.ItemIndex;
            Load_dtg(Request.Params["ID"]);
        }

        /// <summary>
        /// The row key comes from DataKeys, and the two captions come from that row's txtCapVN and
        /// txtCapEN edit boxes. Clearing EditItemIndex afterwards makes the reload show the row
        /// read-only.
        /// </summary>
        protected void dtgDish_UpdateCommand(object source, DataGridCommandEventArgs e)
        {
            Cap.AutoID = dtgDish.DataKeys[e.Item.ItemIndex].ToString();
            Cap.CaptionVNCtl = ((TextBox)dtgDish.Items[e.Item.ItemIndex].FindControl("txtCapVN")).Text;
            Cap.CaptionENCtl = ((TextBox)dtgDish.Items[e.Item.ItemIndex].FindControl("txtCapEN")).Text;
            Cap.UpDateCaption();
            dtgDish.EditItemIndex = -1;
            Load_dtg(Request.Params["ID"]);
        }

        protected void dtgDish_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dtgDish.CurrentPageIndex = e.NewPageIndex;
            Load_dtg(Request.Params["ID"]);
        }

        protected void dtgDish_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            Cap.AutoID = dtgDish.DataKeys[e.Item.ItemIndex].ToString();
            Cap.DeleteCaption();
            dtgDish.EditItemIndex = -1;
            Load_dtg(Request.Params["ID"]);
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            // The ID value is appended to Config.App_Domain, so it acts as a path under the
            // application domain.
            Response.Redirect(Config.App_Domain + Request.Params["ID"]);
        }

        protected void cmdDeleteAll_Click(object sender, EventArgs e)
        {
            // Removes every caption of the current form; this requires the ID parameter to be
            // present in the request.
            Cap.FormID = Request.Params["ID"].ToString();
            Cap.DeleteAllCaption();
            Load_dtg(Request.Params["ID"]);
        }

        
    }
}
