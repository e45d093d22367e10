/*
 * Manages the caption rows stored for one form ID, given by the ID query parameter or else
 * "CommonPage". Each request first resolves that ID in Page_Load, which runs before the postback
 * handlers. Every handler sets fields on the shared caption object, calls one data operation and
 * then rebinds the grid through Load_dtg. One button also dumps every language row to an XML file
 * under the application folder.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using HRMCore.Class.LS;
using Framework.Class;
using Framework.Com;
using System.Data.SqlClient;
using HRMCore.Com;

namespace HRMCore.MTools
{
    public class ToolLanguages : System.Web.UI.Page
    {
        clsCaptionLang Cap=new clsCaptionLang();
        /// <summary>
        /// Form ID whose captions are listed; reset on every request by Page_Load, so handlers
        /// always see the value from the current query string.
        /// </summary>
        string _ID;
        /// <summary>
        /// Path appended to the application domain by the back link; equals the form ID itself, or
        /// "/" for the common page.
        /// </summary>
        string _lnkBack;

        protected HtmlForm form1;
        protected AjaxControlToolkit.ToolkitScriptManager ScriptManager1;
        protected Label Label1;
        protected LinkButton btnBack;
        protected LinkButton btnCompage;
        protected UpdatePanel UpdatePanel1;
        protected Button cmdAddNew;
        protected Label lblMess;
        protected DataGrid dtgDish;
        protected AjaxControlToolkit.ConfirmButtonExtender ConfirmButtonExtender2;
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtender1;
        protected Panel PNL;
        protected Panel Panel3;
        protected TextBox txtCode;
        protected TextBox txtVN;
        protected TextBox txtEN;
        protected Button ButtonOk;
        protected Button ButtonCancel;
        protected Button Button1;
        protected Button cmdDeleteAll;

        public string PageID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string lnkBack
        {
            get { return _lnkBack; }
            set { _lnkBack = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or empty ID both fall back to "CommonPage" with the site root as back
            // link; for example ?ID=frmEmp gives PageID "frmEmp" and back link "frmEmp".
            if (Request.Params["ID"] != null)
            {
                if (Request.Params["ID"].ToString() != "")
                {
                    _ID = Request.Params["ID"];
                    _lnkBack = Request.Params["ID"];
                }
                else
                {
                    _ID = "CommonPage";
                    _lnkBack = "/";
                }
            }
            else 
            {
                _ID = "CommonPage";
                _lnkBack = "/";
            }
            if(!this.Page.IsPostBack)
            {
                Load_dtg(PageID);
                if (PageID != "CommonPage")
                    btnBack.Text = HttpUtility.HtmlEncode(PageID);
                else
                    btnBack.Text = "Home";
            }
        }

        private void Load_dtg(string strID)
        {
            try
            {
                // An empty ID skips binding; any exception from loading is swallowed and the grid
                // is left unbound.
                if (strID != "")
                {
                    // FormID must be set before GetCaptionbyForm, which reads it to select the
                    // rows.
                    Cap.FormID = strID;
                    dtgDish.DataSource = Cap.GetCaptionbyForm();
                    dtgDish.DataBind();
                }
            }
            catch 
            {
            }
        }
        protected void dtgDish_CancelCommand(object source, DataGridCommandEventArgs e)
        {
            dtgDish.EditItemIndex = -1;
            Load_dtg(PageID);
        }
        protected void dtgDish_EditCommand(object source, DataGridCommandEventArgs e)
        {
            // Setting the edit index alone does not redraw the grid; the rebind makes the chosen
            // row render its edit template.
            dtgDish.EditItemIndex = e.Item.ItemIndex;
            Load_dtg(PageID);
        }
        protected void dtgDish_UpdateCommand(object source, DataGridCommandEventArgs e)
        {
            // The data key of the edited row supplies the record ID, and the three text boxes are
            // found by ID inside that row's edit template.
            Cap.AutoID = dtgDish.DataKeys[e.Item.ItemIndex].ToString();
            Cap.Code = ((TextBox)dtgDish.Items[e.Item.ItemIndex].FindControl("txtCode")).Text;
            Cap.CaptionVNCtl = ((TextBox)dtgDish.Items[e.Item.ItemIndex].FindControl("txtCapVN")).Text;
            Cap.CaptionENCtl = ((TextBox)dtgDish.Items[e.Item.ItemIndex].FindControl("txtCapEN")).Text;
            Cap.UpDateCaption();
            // Leaving edit mode before rebinding shows the saved row read-only again.
            dtgDish.EditItemIndex = -1;
            Load_dtg(PageID);
        }
        protected void dtgDish_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dtgDish.CurrentPageIndex = e.NewPageIndex;
            Load_dtg(PageID);
        }
        protected void dtgDish_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            Cap.AutoID = dtgDish.DataKeys[e.Item.ItemIndex].ToString();
            Cap.DeleteCaption();
            dtgDish.EditItemIndex = -1;
            Load_dtg(PageID);
        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect(Config.App_Domain + lnkBack);
        }
        protected void cmdDeleteAll_Click(object sender, EventArgs e)
        {
            // Removes every caption of the current form, then reloads the now empty list.
            Cap.FormID = PageID;
            Cap.DeleteAllCaption();
            Load_dtg(PageID);
        }
        protected void cmdAddNew_Click(object sender, EventArgs e)
        {
            Cap.FormID = PageID;
            Cap.Code = txtCode.Text;
            Cap.CaptionVNCtl = txtVN.Text;
            Cap.CaptionENCtl = txtEN.Text;
            Cap.InsertCaption();
            // Redirecting with the ID runs a fresh, non-postback load, which rebinds the grid and
            // clears the popup's text boxes.
            Response.Redirect("ToolLanguages.aspx?ID=" + PageID);
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            DataTable dtbl = new DataTable("tableNameDay");
            // The table built above is replaced by the one GetAllLang returns; only that result is
            // written.
            dtbl = Cap.GetAllLang();
            DataSet myDataSet = new DataSet("Langguages");
            myDataSet.Tables.Add(dtbl);
            string sPath = Request.PhysicalApplicationPath;
            // Writes to XML\Languages.xml under the application's physical root, replacing any
            // existing file.
            myDataSet.WriteXml(sPath + "\\XML\\Languages.xml");
        }


        void WriteXmlToFile(DataSet thisDataSet, string sPath)
        {
            // A null data set writes nothing.
            if (thisDataSet == null)
            {
            }
            else
            {
                string sFile = sPath + "\\XML\\Languages.xml";
                // FileMode.Create overwrites an existing file; the writer encodes the XML as
                // UTF-16.
                System.IO.FileStream myFileStream = new System.IO.FileStream(sFile, System.IO.FileMode.Create);
                System.Xml.XmlTextWriter myXmlTextWriter = new System.Xml.XmlTextWriter(myFileStream,System.Text.Encoding.Unicode);
                thisDataSet.WriteXml(myXmlTextWriter);
                myXmlTextWriter.Close();
            }
        }

        protected void btnCompage_Click(object sender, EventArgs e)
        {
            // Dropping the ID makes the next load fall back to the common page.
            Response.Redirect("ToolLanguages.aspx");
        }
    }
}
