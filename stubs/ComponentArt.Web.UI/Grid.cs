// Stand-in for ComponentArt.Web.UI used by this project, written from its callers: the Grid
// (clsMasterList.cs, SELNERIO/*.aspx.cs, MSYS_ListAccount1, ListAccount, TrainingRequestManagement).
// Binds a DataTable (or a DataSet's first table), renders an HTML table with paging, sorting,
// check boxes, editable cells and server templates, and keeps columns and rows in control state
// so that GetCheckedItems and ItemCommand work on postback without re-binding.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ComponentArt.Web.UI
{
    public enum TextAlign { Left, Center, Right }
    public enum GridColumnType { Default, CheckBox }
    public enum InheritBool { Inherit, True, False }

    public class Grid : WebControl, INamingContainer, IPostBackEventHandler
    {
        public delegate void ItemCommandEventHandler(object sender, GridItemCommandEventArgs e);
        public delegate void NeedRebindEventHandler(object sender, EventArgs e);
        public delegate void NeedDataSourceEventHandler(object sender, EventArgs e);
        public delegate void PageIndexChangedEventHandler(object sender, GridPageIndexChangedEventArgs e);
        public delegate void SortCommandEventHandler(object sender, GridSortCommandEventArgs e);
        public event ItemCommandEventHandler ItemCommand;
        public event NeedRebindEventHandler NeedRebind;
        public event NeedDataSourceEventHandler NeedDataSource;
        public event PageIndexChangedEventHandler PageIndexChanged;
        public event SortCommandEventHandler SortCommand;

        [PersistenceMode(PersistenceMode.InnerProperty)] public GridLevelCollection Levels { get; } = new GridLevelCollection();
        [PersistenceMode(PersistenceMode.InnerProperty)] public List<GridServerTemplate> ServerTemplates { get; } = new List<GridServerTemplate>();
        [PersistenceMode(PersistenceMode.InnerProperty)] public List<ClientTemplate> ClientTemplates { get; } = new List<ClientTemplate>();
        public object DataSource { get; set; }
        public int PageSize { get; set; } = 20;
        public bool AllowPaging { get; set; } = true;
        public bool AllowSorting { get; set; } = true;
        public int CurrentPageIndex { get; set; }
        public string Sort { get; set; } = "";

        string[] names;           // column names of the bound rows
        List<object[]> rows;      // bound rows (all pages), DBNull kept as null
        bool bound;

        protected override HtmlTextWriterTag TagKey => HtmlTextWriterTag.Table;
        /// <summary>
        /// Only the first level is ever read. ComponentArt renders further levels as child rows
        /// from related tables; here they have no effect.
        /// </summary>
        GridColumnCollection Cols => Levels[0].Columns;
        int Col(string name) => names == null ? -1 : Array.FindIndex(names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
        int Pages => AllowPaging && PageSize > 0 && rows != null ? Math.Max(1, (rows.Count + PageSize - 1) / PageSize) : 1;
        IEnumerable<int> Shown()
        {
            if (rows == null) return new int[0];
            int start = Pages > 1 ? CurrentPageIndex * PageSize : 0;
            return Enumerable.Range(start, Math.Max(0, Math.Min(Pages > 1 ? PageSize : rows.Count, rows.Count - start)));
        }

        public override void DataBind()
        {
            bound = true;
            // Only a DataTable or a DataSet's first table is read, and ComponentArt also binds
            // other sources such as a DataView. With any other DataSource, the rows from the last
            // binding or from control state stay in place and are re-sorted and rebuilt.
            DataTable t = DataSource as DataTable ?? (DataSource as DataSet)?.Tables[0];
            if (t != null)
            {
                names = t.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                    .Concat(Cols.Select(c => c.DataField).Where(f => !string.IsNullOrEmpty(f) && !t.Columns.Contains(f))).Distinct().ToArray();
                rows = t.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted)
                    .Select(r => names.Select(n => t.Columns.Contains(n) && !r.IsNull(n) ? r[n] : null).ToArray()).ToList();
            }
            if (rows == null) return;
            string f2 = (Sort ?? "").Trim();
            bool desc = f2.EndsWith(" DESC", StringComparison.OrdinalIgnoreCase);
            if (desc || f2.EndsWith(" ASC", StringComparison.OrdinalIgnoreCase)) f2 = f2.Substring(0, f2.LastIndexOf(' ')).Trim();
            int k = Col(f2.Trim('[', ']'));
            if (k >= 0) rows = (desc ? rows.OrderByDescending(r => r[k], Comparer<object>.Default) : rows.OrderBy(r => r[k], Comparer<object>.Default)).ToList();
            CurrentPageIndex = Math.Max(0, Math.Min(CurrentPageIndex, Pages - 1));
            BuildItems(true);
        }

        // One template container per (shown row, server-template column), named r{row}c{column}.
        void BuildItems(bool dataBind)
        {
            Controls.Clear();
            foreach (int r in Shown())
                for (int c = 0; c < Cols.Count; c++)
                {
                    var tpl = ServerTemplates.FirstOrDefault(s => !string.IsNullOrEmpty(Cols[c].DataCellServerTemplateId) && s.ID == Cols[c].DataCellServerTemplateId);
                    if (tpl == null) continue;
                    var box = new GridServerTemplateContainer { ID = "r" + r + "c" + c, DataItem = new GridItem(names, rows[r]) };
                    tpl.Template?.InstantiateIn(box);
                    Controls.Add(box);
                    if (dataBind) box.DataBind();
                }
        }

        /// <summary>
        /// The level argument is ignored. The result holds rows from every page, not just the shown
        /// one, whose value in the column is a true bool or the text "true" in any case; a null or
        /// unknown column gives an empty collection.
        /// </summary>
        public GridItemCollection GetCheckedItems(GridLevel level, GridColumn column)
        {
            var res = new GridItemCollection();
            int k = column == null ? -1 : Col(column.DataField);
            if (k >= 0 && rows != null)
                res.AddRange(rows.Where(r => r[k] is bool b ? b : string.Equals(Convert.ToString(r[k]), "true", StringComparison.OrdinalIgnoreCase)).Select(r => new GridItem(names, r)));
            return res;
        }

        internal void OnItemCommand(GridItemCommandEventArgs e) => ItemCommand?.Invoke(this, e);

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Page.RegisterRequiresControlState(this);
        }

        protected override object SaveControlState() => new object[] {
            base.SaveControlState(), Levels[0].DataKeyField, Cols.Select(c => c.Save()).ToArray(), names,
            rows?.Cast<object>().ToArray(), CurrentPageIndex, Sort };

        // Restores columns and rows, applies the posted check boxes and edited cells, and rebuilds the
        // template rows before view state and postback events are processed.
        protected override void LoadControlState(object state)
        {
            var s = (object[])state;
            base.LoadControlState(s[0]);
            Levels[0].DataKeyField = (string)s[1];
            Cols.Clear();
            foreach (object[] c in (object[])s[2]) Cols.Add(GridColumn.Load(c));
            names = (string[])s[3];
            rows = ((object[])s[4])?.Cast<object[]>().ToList();
            CurrentPageIndex = (int)s[5];
            Sort = (string)s[6];
            var form = Page.Request.Form;
            foreach (int r in Shown())
                for (int c = 0; c < Cols.Count; c++)
                {
                    int k = Col(Cols[c].DataField);
                    if (k < 0 || !Cols[c].Visible) continue;
                    if (Cols[c].ColumnType == GridColumnType.CheckBox)
                        rows[r][k] = (form.GetValues(UniqueID + "$c" + c) ?? new string[0]).Contains(r.ToString());
                    else if (Cols[c].AllowEditing == InheritBool.True && form[UniqueID + "$e" + r + "_" + c] != null)
                        rows[r][k] = form[UniqueID + "$e" + r + "_" + c];
                }
            BuildItems(false);
        }

        // Pager links post "p{index}", heading links post "s{column}".
        public void RaisePostBackEvent(string arg)
        {
            bound = false;
            if (arg.StartsWith("p"))
            {
                CurrentPageIndex = int.Parse(arg.Substring(1));
                PageIndexChanged?.Invoke(this, new GridPageIndexChangedEventArgs(CurrentPageIndex));
            }
            else if (arg.StartsWith("s"))
            {
                string f = Cols[int.Parse(arg.Substring(1))].DataField;
                Sort = f + (string.Equals(Sort, f + " ASC", StringComparison.OrdinalIgnoreCase) ? " DESC" : " ASC");
                SortCommand?.Invoke(this, new GridSortCommandEventArgs(Sort));
            }
            else return;
            NeedDataSource?.Invoke(this, EventArgs.Empty);
            NeedRebind?.Invoke(this, EventArgs.Empty);
            if (!bound) DataBind();
        }

        protected override void RenderContents(HtmlTextWriter w)
        {
            var cs = Page.ClientScript;
            w.Write("<thead><tr>");
            for (int c = 0; c < Cols.Count; c++)
            {
                var col = Cols[c];
                if (!col.Visible) continue;
                w.Write("<th" + col.Style() + ">");
                string text = HttpUtility.HtmlEncode(col.HeadingText);
                if (AllowSorting && col.AllowSorting != InheritBool.False && col.ColumnType == GridColumnType.Default
                    && string.IsNullOrEmpty(col.DataCellServerTemplateId) && Col(col.DataField) >= 0)
                {
                    string mark = string.Equals(Sort, col.DataField + " ASC", StringComparison.OrdinalIgnoreCase) ? " &#9650;"
                        : string.Equals(Sort, col.DataField + " DESC", StringComparison.OrdinalIgnoreCase) ? " &#9660;" : "";
                    text = "<a href=\"" + HttpUtility.HtmlAttributeEncode(cs.GetPostBackClientHyperlink(this, "s" + c)) + "\">" + text + mark + "</a>";
                }
                w.Write(text + "</th>");
            }
            w.Write("</tr></thead><tbody>");
            foreach (int r in Shown())
            {
                w.Write("<tr>");
                for (int c = 0; c < Cols.Count; c++)
                {
                    var col = Cols[c];
                    if (!col.Visible) continue;
                    w.Write("<td" + col.Style() + ">");
                    int k = Col(col.DataField);
                    string val = k < 0 ? "" : Convert.ToString(rows[r][k]);
                    if (!string.IsNullOrEmpty(col.DataCellServerTemplateId))
                        FindControl("r" + r + "c" + c)?.RenderControl(w);
                    else if (col.ColumnType == GridColumnType.CheckBox)
                        w.Write("<input type=\"checkbox\" name=\"" + UniqueID + "$c" + c + "\" value=\"" + r + "\"" + (string.Equals(val, "true", StringComparison.OrdinalIgnoreCase) ? " checked=\"checked\"" : "") + " />");
                    else if (col.AllowEditing == InheritBool.True)
                        w.Write("<input type=\"text\" name=\"" + UniqueID + "$e" + r + "_" + c + "\" value=\"" + HttpUtility.HtmlAttributeEncode(val) + "\" />");
                    else
                        w.Write(HttpUtility.HtmlEncode(val));
                    w.Write("</td>");
                }
                w.Write("</tr>");
            }
            w.Write("</tbody>");
            if (Pages > 1)
            {
                w.Write("<tfoot><tr><td class=\"GridPager\" colspan=\"" + Cols.Count(c => c.Visible) + "\">");
                for (int p = 0; p < Pages; p++)
                    w.Write(p == CurrentPageIndex ? "<b>" + (p + 1) + "</b> "
                        : "<a href=\"" + HttpUtility.HtmlAttributeEncode(cs.GetPostBackClientHyperlink(this, "p" + p)) + "\">" + (p + 1) + "</a> ");
                w.Write("(" + rows.Count + ")</td></tr></tfoot>");
            }
        }
    }

    public class GridLevelCollection : List<GridLevel>
    {
        // Levels[0] always exists, so code can fill a grid declared without <Levels>.
        public new GridLevel this[int i] { get { while (Count <= i) Add(new GridLevel()); return base[i]; } }
    }

    [ParseChildren(true)]
    public class GridLevel
    {
        public string DataKeyField { get; set; } = "";
        [PersistenceMode(PersistenceMode.InnerProperty)] public GridColumnCollection Columns { get; } = new GridColumnCollection();
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn this[string dataField] => Find(c => string.Equals(c.DataField, dataField, StringComparison.OrdinalIgnoreCase));
    }

    public class GridColumn
    {
        public string DataField { get; set; } = "";
        public string HeadingText { get; set; } = "";
        public bool Visible { get; set; } = true;
        public int Width { get; set; }
        public bool FixedWidth { get; set; }
        public TextAlign Align { get; set; }
        public GridColumnType ColumnType { get; set; }
        public string DataCellServerTemplateId { get; set; } = "";
        public InheritBool AllowEditing { get; set; }
        public InheritBool AllowSorting { get; set; }

        internal string Style() => " style=\"text-align:" + Align.ToString().ToLower() + (Width > 0 ? ";width:" + Width + "px" : "") + "\"";
        internal object Save() => new object[] { DataField, HeadingText, Visible, Width, FixedWidth, (int)Align, (int)ColumnType, DataCellServerTemplateId, (int)AllowEditing, (int)AllowSorting };
        internal static GridColumn Load(object[] a) => new GridColumn
        {
            DataField = (string)a[0], HeadingText = (string)a[1], Visible = (bool)a[2], Width = (int)a[3], FixedWidth = (bool)a[4], Align = (TextAlign)(int)a[5],
            ColumnType = (GridColumnType)(int)a[6], DataCellServerTemplateId = (string)a[7], AllowEditing = (InheritBool)(int)a[8], AllowSorting = (InheritBool)(int)a[9]
        };
    }

    public class GridItem
    {
        readonly string[] names; readonly object[] values;
        internal GridItem(string[] names, object[] values) { this.names = names; this.values = values; }
        public object this[string column]
        {
            get
            {
                int i = Array.FindIndex(names, n => string.Equals(n, column, StringComparison.OrdinalIgnoreCase));
                return i < 0 ? null : values[i] ?? DBNull.Value;
            }
        }
    }

    public class GridItemCollection : List<GridItem> { }

    public class GridItemCommandEventArgs : EventArgs
    {
        public GridItemCommandEventArgs(GridItem item) { Item = item; }
        public GridItem Item { get; }
    }

    public class GridSortCommandEventArgs : EventArgs
    {
        public GridSortCommandEventArgs(string sortExpression) { SortExpression = sortExpression; }
        public string SortExpression { get; }
    }

    public class GridPageIndexChangedEventArgs : EventArgs
    {
        public GridPageIndexChangedEventArgs(int newIndex) { NewIndex = newIndex; }
        public int NewIndex { get; }
    }

    // Markup: <ComponentArt:GridServerTemplate ID="EditTemplate"><Template>controls</Template></ComponentArt:GridServerTemplate>
    [ParseChildren(true)]
    public class GridServerTemplate : Control
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridServerTemplateContainer))]
        public ITemplate Template { get; set; }
    }

    // Holds one row's template controls; a command (Button/LinkButton/ImageButton) bubbling up
    // from them raises Grid.ItemCommand for that row.
    public class GridServerTemplateContainer : Control, INamingContainer
    {
        public GridItem DataItem { get; internal set; }
        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            if (!(args is CommandEventArgs)) return false;
            (Parent as Grid)?.OnItemCommand(new GridItemCommandEventArgs(DataItem));
            return true;
        }
    }

    // Client-side template: kept for markup only, never rendered.
    [ParseChildren(false)]
    public class ClientTemplate : Control
    {
        protected override void Render(HtmlTextWriter writer) { }
    }
}
