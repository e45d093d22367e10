using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Framework.Com
{
    /// <summary>
    /// Data and page helpers. Queries run on sConnection, which is Config.ConnectionString until a
    /// caller switches it (to Config.ConnectionString_SYS) and back. Database errors are thrown to
    /// the caller.
    /// </summary>
    public class clsCommon
    {
        // Kept per request, so a switch to the system database reaches no concurrent or later request.
        public static string sConnection { set { HttpContext.Current.Items["clsCommon.sConnection"] = value; } }
        private static string Connection { get { return HttpContext.Current?.Items["clsCommon.sConnection"] as string ?? Config.ConnectionString; } }

        /// <summary>Page roles (the Roles column of the page's rights): 1 staff, 2 line manager, 3 training, 4 administrator.</summary>
        public enum UserRoles { User = 1, Supervisor = 2, Manager = 3, Administrator = 4 }

        #region Data
        /// <summary>Runs the command on a new connection to connectionString and returns its first result set.</summary>
        internal static DataTable Fill(SqlCommand cmd, string connectionString)
        {
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cmd.Connection = cn;
                DataTable dt = new DataTable();
                using (SqlDataAdapter da = new SqlDataAdapter(cmd)) da.Fill(dt);
                return dt;
            }
        }

        internal static object Scalar(SqlCommand cmd, string connectionString)
        {
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cmd.Connection = cn;
                cn.Open();
                return cmd.ExecuteScalar();
            }
        }

        internal static DataRow FirstRow(DataTable dt)
        {
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        public static DataTable GetData(SqlCommand cmd)
        {
            return Fill(cmd, Connection);
        }

        public static DataTable GetData(string sql)
        {
            return Fill(new SqlCommand(sql), Connection);
        }

        public static DataTable GetDataTable(string sql)
        {
            return GetData(sql);
        }

        public static DataRow GetDataRow(string sql)
        {
            return FirstRow(GetData(sql));
        }

        public static DataRow GetDataRow(SqlCommand cmd)
        {
            return FirstRow(GetData(cmd));
        }

        public static int ExecuteNonQuery(SqlCommand cmd)
        {
            using (SqlConnection cn = new SqlConnection(Connection))
            {
                cmd.Connection = cn;
                cn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(SqlCommand cmd)
        {
            return Scalar(cmd, Connection);
        }

        public static void Exc_CommandText(string sql)
        {
            ExecuteNonQuery(new SqlCommand(sql));
        }

        /// <summary>The value of column in the first row the query returns, or "" when there is none.</summary>
        public static string LookUpTable(string sql, string column)
        {
            DataRow dr = GetDataRow(sql);
            return dr == null ? "" : dr[column].ToString();
        }
        #endregion

        #region Conversions
        public static int SafeDataInteger(object value)
        {
            int i;
            return value != null && int.TryParse(value.ToString().Trim(), out i) ? i : 0;
        }

        /// <summary>Search text as typed, trimmed; null gives "".</summary>
        public static string SafeDataString(string value)
        {
            return (value ?? "").Trim();
        }

        /// <summary>Maps a type name of sp_Common's datatype column ("nvarchar", "int" …) to SqlDbType; unknown names give NVarChar.</summary>
        public static SqlDbType ConvertDataType(string sqlTypeName)
        {
            SqlDbType t;
            if (sqlTypeName.ToLower() == "numeric") return SqlDbType.Decimal;
            return Enum.TryParse(sqlTypeName, true, out t) ? t : SqlDbType.NVarChar;
        }

        /// <summary>"dd/MM/yyyy" to "MM/dd/yyyy"; other text is returned as it is.</summary>
        public static string ConvertDMYtoMDY(string date)
        {
            DateTime d;
            if (DateTime.TryParseExact(date.Trim(), "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return d.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            return date;
        }
        #endregion

        #region Page helpers
        /// <summary>The application's virtual root without a trailing "/" ("" at the site root).</summary>
        public static string GetMyApplicationPath()
        {
            return HttpContext.Current.Request.ApplicationPath.TrimEnd('/');
        }

        /// <summary>Empties the input controls under root.</summary>
        public static void ClearControlValue(Control root)
        {
            foreach (Control c in root.Controls)
            {
                if (c is TextBox) ((TextBox)c).Text = "";
                else if (c is CheckBox) ((CheckBox)c).Checked = false;
                else if (c is ListControl) ((ListControl)c).ClearSelection();
                else if (c is HiddenField) ((HiddenField)c).Value = "";
                ClearControlValue(c);
            }
        }

        public static void LoadDropDownListControl(DropDownList ddl, DataTable dt, string valueField, string textField, bool addBlank)
        {
            LoadDropDownListControl(ddl, dt, valueField, textField, addBlank, "");
        }

        public static void LoadDropDownListControl(DropDownList ddl, DataTable dt, string valueField, string textField, bool addBlank, string blankText)
        {
            ddl.Items.Clear();
            ddl.DataSource = dt;
            ddl.DataValueField = valueField;
            ddl.DataTextField = textField;
            ddl.DataBind();
            if (addBlank) ddl.Items.Insert(0, new ListItem(blankText, ""));
        }

        public static void LoadDropDownListControl(DropDownList ddl, string sql, string valueField, string textField, bool addBlank)
        {
            LoadDropDownListControl(ddl, GetData(sql), valueField, textField, addBlank);
        }

        /// <summary>
        /// Shows import messages in the grid rows: msgs holds "row@message$" entries (as
        /// clsImports.ImpactDB_DataGrid returns them) and each message goes into the label labelId of
        /// that row. With mode "label" the entries carry empty messages and clear the labels.
        /// </summary>
        public static void ShowMessageToDataGrid(string msgs, string mode, string labelId, DataGrid grid)
        {
            foreach (string entry in msgs.Split(new[] { '$' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int at = entry.IndexOf('@');
                int row;
                if (at < 0 || !int.TryParse(entry.Substring(0, at), out row) || row >= grid.Items.Count) continue;
                Label lbl = grid.Items[row].FindControl(labelId) as Label;
                if (lbl != null) lbl.Text = mode == "label" ? "" : entry.Substring(at + 1);
            }
        }
        #endregion
    }
}
