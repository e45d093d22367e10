/*
 * Shows a rows-per-page box, a total-row label and a sort label, and exposes its two buttons
 * through read-only properties so a host page can attach handlers or attributes. The host reads
 * the page size through iPageRows and pushes the row count and sort text in through write-only
 * properties; TrainingInfo reads iPageRows and sets iTotalRows this way for its grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Framework.Com;
using Framework.Controls;
namespace HRMCore.Include
{
    public class ColumnList : System.Web.UI.UserControl
    {
        #region Controls
        protected System.Web.UI.WebControls.Label lblPageRows;
        protected System.Web.UI.WebControls.TextBox tbPageRows;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected System.Web.UI.WebControls.Label lblTotalRows;
        protected System.Web.UI.WebControls.Label lblTotalRow;
        protected System.Web.UI.WebControls.Label lblSort;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSort;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnPRChanged;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            // InitializeComponent runs first so the ServerClick and Load handlers are attached
            // before base.OnInit raises Init, and well before the Load phase fires.
            base.OnInit(e);
        }
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPRChanged.ServerClick += new System.EventHandler(this.btnPRChanged_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }



        #region properties

        /// <summary>
        /// Any text int.Parse rejects returns 50 instead of throwing: an empty box, letters, or a
        /// number past the Int32 range such as "99999999999". Zero and negative values parse and
        /// are returned unchanged.
        /// </summary>
        public int iPageRows
        {
            get
            {
                int sValue;
                try { sValue = int.Parse(tbPageRows.Text); }
                catch { sValue = 50; }
                return sValue;
            }
            set { tbPageRows.Text = value.ToString(); }
        }

        public int iTotalRows
        {
            // Write-only; the count goes into lblTotalRow, not lblTotalRows.
            set { lblTotalRow.Text = value.ToString(); }
        }

        public string sSort
        {
            set { lblSort.Text = value.ToString(); }
        }

        public HtmlInputButton ButtonSort
        {
            get { return btnSort; }
        }

        public HtmlInputButton ButtonPRChanged
        {
            get { return btnPRChanged; }
        }
        #endregion

        private void btnPRChanged_ServerClick(object sender, EventArgs e)
        {
        }
        protected void cmdChangePage_Click(object sender, EventArgs e)
        {
            lblSort.Text = "asdas";
        }
    }
}
