// Stand-in for ComponentArt.Web.UI used by this project, written from its callers: TreeView and
// TreeViewNode (iHRPDORREZO SELNERIO/Skill.aspx.cs). The tree is built in code on the first request, kept
// in control state across postbacks and rendered as nested <ul>; clicking a node runs its
// ClientSideCommand.
using System.Collections.ObjectModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ComponentArt.Web.UI
{
    public class TreeView : WebControl
    {
        public TreeView() : base(HtmlTextWriterTag.Div) { }
        public TreeViewNodeCollection Nodes { get; } = new TreeViewNodeCollection(null);

        public TreeViewNode FindNodeById(string id) => Find(Nodes, id);
        static TreeViewNode Find(TreeViewNodeCollection nodes, string id)
        {
            foreach (var n in nodes)
                if (n.ID == id) return n;
                else if (Find(n.Nodes, id) is TreeViewNode f) return f;
            return null;
        }

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            Page.RegisterRequiresControlState(this);
        }
        protected override object SaveControlState() => new Pair(base.SaveControlState(), Save(Nodes));
        protected override void LoadControlState(object state)
        {
            var p = (Pair)state;
            base.LoadControlState(p.First);
            Nodes.Clear();
            Load(Nodes, (object[])p.Second);
        }
        static object[] Save(TreeViewNodeCollection nodes) =>
            nodes.Select(n => (object)new object[] { n.ID, n.Text, n.Value, n.ImageUrl, n.Expanded, n.ClientSideCommand, Save(n.Nodes) }).ToArray();
        static void Load(TreeViewNodeCollection nodes, object[] state)
        {
            foreach (object[] a in state)
            {
                var n = new TreeViewNode { ID = (string)a[0], Text = (string)a[1], Value = (string)a[2], ImageUrl = (string)a[3], Expanded = (bool)a[4], ClientSideCommand = (string)a[5] };
                nodes.Add(n);
                Load(n.Nodes, (object[])a[6]);
            }
        }

        protected override void RenderContents(HtmlTextWriter w) => RenderNodes(w, Nodes, true);
        static void RenderNodes(HtmlTextWriter w, TreeViewNodeCollection nodes, bool open)
        {
            if (nodes.Count == 0) return;
            w.Write(open ? "<ul>" : "<ul style=\"display:none\">");
            foreach (var n in nodes)
            {
                w.Write("<li>");
                if (n.Nodes.Count > 0)
                    w.Write("<a href=\"#\" class=\"TreeToggle\" onclick=\"var s=this.parentNode.getElementsByTagName('ul')[0].style;s.display=s.display?'':'none';this.innerHTML=s.display?'+':'-';return false;\">" + (n.Expanded ? "-" : "+") + "</a> ");
                if (!string.IsNullOrEmpty(n.ImageUrl)) w.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(n.ImageUrl) + "\" alt=\"\" /> ");
                // Clicking a node only runs its ClientSideCommand, so a node with an empty command
                // does nothing. There is no server-side node selection or postback, unlike
                // ComponentArt's TreeView.
                w.Write("<a href=\"#\" onclick=\"" + HttpUtility.HtmlAttributeEncode(n.ClientSideCommand.TrimEnd(';', ' ')) + ";return false;\">" + HttpUtility.HtmlEncode(n.Text) + "</a>");
                RenderNodes(w, n.Nodes, n.Expanded);
                w.Write("</li>");
            }
            w.Write("</ul>");
        }
    }

    public class TreeViewNode
    {
        public TreeViewNode() { Nodes = new TreeViewNodeCollection(this); }
        public string ID { get; set; } = "";
        public string Text { get; set; } = "";
        public string Value { get; set; } = "";
        public string ImageUrl { get; set; } = "";
        public bool Expanded { get; set; }
        public string ClientSideCommand { get; set; } = "";
        public TreeViewNodeCollection Nodes { get; }
        public TreeViewNode ParentNode { get; internal set; }
        public int Depth => ParentNode == null ? 0 : ParentNode.Depth + 1;
        public void ExpandAll()
        {
            Expanded = true;
            foreach (var n in Nodes) n.ExpandAll();
        }
    }

    public class TreeViewNodeCollection : Collection<TreeViewNode>
    {
        readonly TreeViewNode owner;
        internal TreeViewNodeCollection(TreeViewNode owner) { this.owner = owner; }
        protected override void InsertItem(int index, TreeViewNode node)
        {
            node.ParentNode = owner;
            base.InsertItem(index, node);
        }
    }
}
