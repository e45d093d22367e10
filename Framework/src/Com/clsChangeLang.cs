using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Framework.Com
{
    /// <summary>
    /// Per-control captions of a form, kept in tblSYS_CaptionFrmCtl of the system database (one row
    /// per FormID, ControlID and ColumnIndex, with the caption in the VN and EN columns).
    /// </summary>
    public class clsChangeLang
    {
        private static DataTable Captions(string formPath)
        {
            SqlCommand cmd = new SqlCommand("SELECT * FROM tblSYS_CaptionFrmCtl WHERE FormID=@FormID");
            cmd.Parameters.AddWithValue("@FormID", formPath ?? "");
            return clsCommon.Fill(cmd, Config.ConnectionString_SYS);
        }

        /// <summary>
        /// Puts the captions of the form in language langId (a caption column) on its controls: the
        /// heading of column ColumnIndex of a grid, else the control's text. A row with bShow 0
        /// hides its control.
        /// </summary>
        public static void ChangePage(string formPath, Page page, string langId)
        {
            foreach (DataRow dr in Captions(formPath).Rows)
            {
                Control c = Find(page, dr["ControlID"].ToString());
                if (c == null) continue;
                string text = dr[langId].ToString();
                int col = clsCommon.SafeDataInteger(dr["ColumnIndex"]);
                if (c is DataGrid)
                {
                    if (col >= 0 && col < ((DataGrid)c).Columns.Count) ((DataGrid)c).Columns[col].HeaderText = text;
                }
                else if (HasCaption(c)) c.GetType().GetProperty("Text").SetValue(c, text);
                if (dr["bShow"].ToString() == "0" || dr["bShow"].ToString() == "False") c.Visible = false;
            }
        }

        /// <summary>Labels, buttons, check boxes, links: controls whose Text is a caption (not an input; an image button has none).</summary>
        private static bool HasCaption(Control c)
        {
            return (c is IButtonControl || c is CheckBox || c is HyperLink || (c is ITextControl && !(c is TextBox)))
                && c.GetType().GetProperty("Text") != null;
        }

        private static Control Find(Control root, string id)
        {
            if (root.ID == id) return root;
            foreach (Control c in root.Controls)
            {
                Control found = Find(c, id);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Registers the captioned controls under c (labels, buttons, check boxes, links, grid
        /// columns) for the form at path, with their current text in both languages, skipping those
        /// already there. Returns the IDs added, "$"-separated.
        /// </summary>
        public static string GetAllControlOfForm(Control c, string path)
        {
            DataTable existing = Captions(path);
            return Register(c, path, existing);
        }

        private static string Register(Control c, string path, DataTable existing)
        {
            string added = "";
            if (c.ID != null)
            {
                if (c is DataGrid)
                    for (int i = 0; i < ((DataGrid)c).Columns.Count; i++)
                        added += Insert(path, c, i, ((DataGrid)c).Columns[i].HeaderText, existing);
                else if (HasCaption(c)) added += Insert(path, c, -1, (string)c.GetType().GetProperty("Text").GetValue(c), existing);
            }
            foreach (Control child in c.Controls) added += Register(child, path, existing);
            return added;
        }

        private static string Insert(string path, Control c, int column, string text, DataTable existing)
        {
            if (existing.Select("ControlID = '" + c.ID.Replace("'", "''") + "' AND ColumnIndex = " + column).Length > 0) return "";
            SqlCommand cmd = new SqlCommand("INSERT INTO tblSYS_CaptionFrmCtl (FormID, ControlID, ColumnIndex, VN, EN, Parent, bShow) VALUES (@FormID, @ControlID, @ColumnIndex, @Text, @Text, @Parent, 1)");
            cmd.Parameters.AddWithValue("@FormID", path ?? "");
            cmd.Parameters.AddWithValue("@ControlID", c.ID);
            cmd.Parameters.AddWithValue("@ColumnIndex", column);
            cmd.Parameters.AddWithValue("@Text", text ?? "");
            cmd.Parameters.AddWithValue("@Parent", c.Parent == null || c.Parent.ID == null ? "" : c.Parent.ID);
            clsCommon.Scalar(cmd, Config.ConnectionString_SYS);
            return c.ID + "$";
        }
    }
}
