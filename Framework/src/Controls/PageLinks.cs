using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace Framework.Controls
{
    /// <summary>
    /// The breadcrumb of a page: the links added with AddLink, in order, separated by " » ". A link
    /// with no URL is plain text. The links are kept across postbacks.
    /// </summary>
    public class PageLinks : Control
    {
        private List<string[]> Links
        {
            get
            {
                if (ViewState["Links"] == null) ViewState["Links"] = new List<string[]>();
                return (List<string[]>)ViewState["Links"];
            }
        }

        public void AddLink(string title, string url)
        {
            Links.Add(new[] { title ?? "", url ?? "" });
        }

        public void AddLink(string title)
        {
            AddLink(title, "");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div class=\"PageLinks\">");
            for (int i = 0; i < Links.Count; i++)
            {
                if (i > 0) writer.Write(" &raquo; ");
                string title = HttpUtility.HtmlEncode(Links[i][0]);
                if (Links[i][1] == "") writer.Write(title);
                else writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(ResolveUrl(Links[i][1])) + "\">" + title + "</a>");
            }
            writer.Write("</div>");
        }
    }

    /// <summary>The page footer of the master page.</summary>
    public class Footer : Control
    {
    }
}
