// Stand-in for ComponentArt.Web.UI used by this project, written from its callers: Menu and MenuItem
// (HRMCore and iHRPDORREZO Menu/TopMenu.ascx.cs). Renders the items, built in code on every request, as nested
// <ul>/<li> links; LookId becomes the item's CSS class, disabled items are plain text.
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ComponentArt.Web.UI
{
    public class Menu : WebControl
    {
        public Menu() : base(HtmlTextWriterTag.Div) { }
        public MenuItemCollection Items { get; } = new MenuItemCollection();
        public string ImagesBaseUrl { get; set; }

        protected override void RenderContents(HtmlTextWriter w)
        {
            // Sub-menus open on hover.
            w.Write("<style>#" + ClientID + " ul ul{display:none;position:absolute;z-index:99}#" + ClientID + " li:hover>ul{display:block}</style>");
            RenderItems(w, Items);
        }

        static void RenderItems(HtmlTextWriter w, MenuItemCollection items)
        {
            if (items.Count == 0) return;
            w.Write("<ul>");
            foreach (var i in items)
            {
                string text = HttpUtility.HtmlEncode(i.Text);
                w.Write("<li class=\"" + HttpUtility.HtmlAttributeEncode(i.LookId) + "\">");
                w.Write(!i.Enabled ? "<span class=\"MenuItemDisabled\">" + text + "</span>"
                    : string.IsNullOrEmpty(i.NavigateUrl) ? "<span>" + text + "</span>"
                    : "<a href=\"" + HttpUtility.HtmlAttributeEncode(i.NavigateUrl) + "\">" + text + "</a>");
                RenderItems(w, i.Items);
                w.Write("</li>");
            }
            w.Write("</ul>");
        }
    }

    public class MenuItem
    {
        public string Text { get; set; } = "";
        public string NavigateUrl { get; set; } = "";
        public bool Enabled { get; set; } = true;
        public string LookId { get; set; } = "";
        public MenuItemCollection Items { get; } = new MenuItemCollection();
    }

    public class MenuItemCollection : List<MenuItem> { }
}
