// Stand-in for the report builder shared by the FPTToolWeb, NORLELIOToolWeb, eYourKeyToolWeb and
// calriVikToolWeb libraries used by this project, written from its callers: clsBaocao /
// clsBaocaoExcel derive from this class (e.g. SELNERIO/Trainer.aspx.cs, SOLRALOR/SumaryReport.aspx.cs,
// HR_ListEmpNew.aspx.cs).
//
// Template convention (the .htm file named by sfileTemplate, read as UTF-8):
//   {Name}  replaced by the HTML-encoded value of header/footer param "Name" (sHeaderParams /
//           sHeaderValues and sFooterParams / sFooterValues, ';'-separated parallel lists; a missing
//           value counts as ""). Names are letters, digits and '_'; other {...} text is left alone.
//   {Rows}  replaced by the table rows (<tr>...</tr> only; the template writes <table> and the
//           heading row). One <tr> per DataRow with one <td> per column, in DataTable column order,
//           except the active group columns, which appear only in their heading rows:
//             <tr class="group1"><td colspan="N"><b>value</b></td></tr>  when the GroupLv1 value changes
//             <tr class="group2">...                                      when the GroupLv2 value changes
//             (with IsSumGroupHeader2, the group2 heading row instead carries the value in its first
//             cell and the group's sums in the numeric columns)
//             <tr class="sum2">, <tr class="sum1">  subtotal after each level-2 / level-1 group
//                                                   (IsSum2 / IsSum1), <tr class="sum"> grand total (IsSum):
//             first cell "Total [group value]", numeric columns summed, other cells empty.
//           Group columns are 1-based column numbers (GroupLv1 = 1 is the first column). AutoSort
//           (default true) first sorts the rows by the active group columns (stable).
//   Without a {Rows} marker a whole <table> (column-name heading row + rows) goes before </body>.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace ReportKitShared
{
    public abstract class HtmlReportBase
    {
        public bool IsGroupLv1 { get; set; }
        public bool IsGroupLv2 { get; set; }
        public int GroupLv1 { get; set; } = 1;
        public int GroupLv2 { get; set; } = 2;
        public bool IsSum { get; set; }
        public bool IsSum1 { get; set; }
        public bool IsSum2 { get; set; }
        public string sfileTemplate { get; set; }
        public string sHeaderParams { get; set; }
        public string sHeaderValues { get; set; }
        public string sFooterParams { get; set; }
        public string sFooterValues { get; set; }

        // Exposed by the kits whose callers set them (AutoSort, IsSumGroupHeader2).
        protected bool SortByGroups { get; set; } = true;
        protected bool SumInGroupHeader2 { get; set; }

        public double SumColumn(DataTable dt, string column)
        {
            double sum = 0;
            if (dt != null)
                foreach (DataRow r in dt.Rows) sum += ToNumber(r[column]);
            return sum;
        }

        public string strReportBasic(DataTable dt)
        {
            dt = dt ?? new DataTable();
            string template = File.ReadAllText(TemplatePath(sfileTemplate), Encoding.UTF8);
            var values = new Dictionary<string, string>();
            AddParams(values, sHeaderParams, sHeaderValues);
            AddParams(values, sFooterParams, sFooterValues);
            string rows = null;
            string html = Regex.Replace(template, @"\{(\w+)\}", m =>
            {
                string name = m.Groups[1].Value, v;
                if (name == "Rows") return rows ?? (rows = Rows(dt));
                return values.TryGetValue(name, out v) ? HttpUtility.HtmlEncode(v) : m.Value;
            });
            if (rows != null) return html;
            var table = new StringBuilder("<table border=\"1\"><tr>");
            foreach (int c in VisibleColumns(dt)) table.Append("<th>").Append(HttpUtility.HtmlEncode(dt.Columns[c].ColumnName)).Append("</th>");
            table.Append("</tr>").Append(Rows(dt)).Append("</table>");
            int body = html.LastIndexOf("</body>", StringComparison.OrdinalIgnoreCase);
            return body < 0 ? html + table : html.Insert(body, table.ToString());
        }

        // Callers pass Config.App_Domain + Config.DirReport + "NAME.htm" (a site path); a real file path works too.
        static string TemplatePath(string path)
        {
            if (string.IsNullOrEmpty(path)) throw new ArgumentException("sfileTemplate is not set.");
            if (path.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || path.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                path = new Uri(path).AbsolutePath;
            if (!File.Exists(path) && HttpContext.Current != null && (path.StartsWith("/") || path.StartsWith("~")))
                return HttpContext.Current.Server.MapPath(path);
            return path;
        }

        static void AddParams(Dictionary<string, string> values, string names, string vals)
        {
            if (string.IsNullOrEmpty(names)) return;
            string[] n = names.Split(';'), v = (vals ?? "").Split(';');
            for (int i = 0; i < n.Length; i++)
                if (n[i].Trim() != "") values[n[i].Trim()] = i < v.Length ? v[i] : "";
        }

        // Active group levels as (level number, column index).
        List<KeyValuePair<int, int>> Groups(DataTable dt)
        {
            var g = new List<KeyValuePair<int, int>>();
            if (IsGroupLv1 && GroupLv1 >= 1 && GroupLv1 <= dt.Columns.Count) g.Add(new KeyValuePair<int, int>(1, GroupLv1 - 1));
            if (IsGroupLv2 && GroupLv2 >= 1 && GroupLv2 <= dt.Columns.Count && !(g.Count > 0 && g[0].Value == GroupLv2 - 1))
                g.Add(new KeyValuePair<int, int>(2, GroupLv2 - 1));
            return g;
        }

        List<int> VisibleColumns(DataTable dt)
        {
            var groupCols = Groups(dt).Select(g => g.Value).ToList();
            return Enumerable.Range(0, dt.Columns.Count).Where(c => !groupCols.Contains(c)).ToList();
        }

        string Rows(DataTable dt)
        {
            var sb = new StringBuilder();
            var groups = Groups(dt);
            var cols = VisibleColumns(dt);
            IEnumerable<DataRow> rows = dt.Rows.Cast<DataRow>();
            if (SortByGroups && groups.Count > 0)
            {
                var ordered = rows.OrderBy(r => r[groups[0].Value], ValueComparer.Instance);
                for (int i = 1; i < groups.Count; i++) { int c = groups[i].Value; ordered = ordered.ThenBy(r => r[c], ValueComparer.Instance); }
                rows = ordered;
            }
            var list = rows.ToList();
            Render(sb, list, groups, 0, cols, dt);
            if (IsSum) Line(sb, "sum", "Total", list, cols, dt);
            return sb.ToString();
        }

        void Render(StringBuilder sb, List<DataRow> rows, List<KeyValuePair<int, int>> groups, int depth, List<int> cols, DataTable dt)
        {
            if (depth == groups.Count)
            {
                foreach (DataRow r in rows)
                {
                    sb.Append("<tr>");
                    foreach (int c in cols) sb.Append("<td>").Append(HttpUtility.HtmlEncode(Text(r[c]))).Append("</td>");
                    sb.Append("</tr>\r\n");
                }
                return;
            }
            int level = groups[depth].Key, col = groups[depth].Value;
            for (int i = 0; i < rows.Count;)
            {
                string key = Text(rows[i][col]);
                var run = new List<DataRow>();
                while (i < rows.Count && Text(rows[i][col]) == key) run.Add(rows[i++]);
                if (level == 2 && SumInGroupHeader2) Line(sb, "group2", key, run, cols, dt);
                else sb.Append("<tr class=\"group").Append(level).Append("\"><td colspan=\"").Append(Math.Max(cols.Count, 1))
                       .Append("\"><b>").Append(HttpUtility.HtmlEncode(key)).Append("</b></td></tr>\r\n");
                Render(sb, run, groups, depth + 1, cols, dt);
                if (level == 1 ? IsSum1 : IsSum2) Line(sb, "sum" + level, ("Total " + key).Trim(), run, cols, dt);
            }
        }

        // A row with a label in the first cell and the sums of the numeric columns.
        static void Line(StringBuilder sb, string cssClass, string label, List<DataRow> rows, List<int> cols, DataTable dt)
        {
            sb.Append("<tr class=\"").Append(cssClass).Append("\">");
            for (int i = 0; i < cols.Count; i++)
            {
                string cell = "";
                if (i == 0) cell = label;
                else if (IsNumeric(dt.Columns[cols[i]].DataType))
                    cell = rows.Sum(r => ToNumber(r[cols[i]])).ToString("G15", CultureInfo.InvariantCulture);
                sb.Append("<td><b>").Append(HttpUtility.HtmlEncode(cell)).Append("</b></td>");
            }
            sb.Append("</tr>\r\n");
        }

        static bool IsNumeric(Type t)
        {
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return true;
            }
            return false;
        }

        static double ToNumber(object v)
        {
            if (v == null || v is DBNull) return 0;
            if (IsNumeric(v.GetType())) return Convert.ToDouble(v, CultureInfo.InvariantCulture);
            double d;
            string s = v.ToString().Trim();
            return double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d)
                || double.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : 0;
        }

        static string Text(object v)
        {
            if (v == null || v is DBNull) return "";
            if (v is DateTime) { var t = (DateTime)v; return t.ToString(t.TimeOfDay == TimeSpan.Zero ? "dd/MM/yyyy" : "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture); }
            if (v is double || v is float) return Convert.ToDouble(v).ToString("G15", CultureInfo.InvariantCulture);
            var f = v as IFormattable;
            return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : v.ToString();
        }

        sealed class ValueComparer : IComparer<object>
        {
            public static readonly ValueComparer Instance = new ValueComparer();
            public int Compare(object a, object b)
            {
                bool na = a == null || a is DBNull, nb = b == null || b is DBNull;
                if (na || nb) return na == nb ? 0 : na ? -1 : 1;
                if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
                return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
            }
        }
    }
}
