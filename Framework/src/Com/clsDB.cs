using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Framework.Com
{
    /// <summary>
    /// Data helpers with a connection of their own, switched by callers between
    /// Config.ConnectionString (the default) and Config.ConnectionString_SYS.
    /// </summary>
    public class clsDB
    {
        // Kept per request, so a switch to the system database reaches no concurrent or later request.
        public static string sConnection { set { HttpContext.Current.Items["clsDB.sConnection"] = value; } }
        private static string Connection { get { return HttpContext.Current?.Items["clsDB.sConnection"] as string ?? Config.ConnectionString; } }

        public static DataTable GetData(string sql)
        {
            return clsCommon.Fill(new SqlCommand(sql), Connection);
        }

        public static DataTable GetData(SqlCommand cmd)
        {
            return clsCommon.Fill(cmd, Connection);
        }

        public static DataRow GetDataRow(SqlCommand cmd)
        {
            return clsCommon.FirstRow(GetData(cmd));
        }

        public static object ExecuteScalar(SqlCommand cmd)
        {
            return clsCommon.Scalar(cmd, Connection);
        }

        #region sImpactDB
        /// <summary>
        /// Runs proc with @Activity = activity and the "$"-separated parameter names and values
        /// ("@A$@B", "a$b"). Returns "" on success, else the procedure's @ReturnMess or the error text.
        /// </summary>
        public static string sImpactDB(string activity, string proc, string paramNames, object paramValues, object userId)
        {
            return Impact(null, activity, proc, paramNames, Convert.ToString(paramValues), userId);
        }

        /// <summary>
        /// As above, and every input control under the master page's CPH placeholder whose ID
        /// without its three-letter prefix (txtName → @Name) is a parameter of proc gives its value.
        /// </summary>
        public static string sImpactDB(Page page, string activity, string proc, string paramNames, string paramValues, object userId)
        {
            return Impact(page, activity, proc, paramNames, paramValues, userId);
        }

        public static string sImpactDB(Page page, string activity, string proc, string paramNames, string paramValues)
        {
            return Impact(page, activity, proc, paramNames, paramValues, "");
        }

        private static string Impact(Page page, string activity, string proc, string paramNames, string paramValues, object userId)
        {
            try
            {
                SqlCommand cmd = new SqlCommand(proc);
                cmd.CommandType = CommandType.StoredProcedure;
                // The procedure's parameters: "@Name" in column columnname.
                SqlCommand list = new SqlCommand("sp_Common");
                list.CommandType = CommandType.StoredProcedure;
                list.Parameters.AddWithValue("@ObjName", proc);
                DataTable procParams = clsCommon.Fill(list, Connection);

                cmd.Parameters.AddWithValue("@Activity", activity);
                string[] names = (paramNames ?? "").Split('$');
                string[] values = (paramValues ?? "").Split('$');
                for (int i = 0; i < names.Length; i++)
                    if (names[i].Trim() != "") AddValue(cmd, names[i].Trim(), i < values.Length ? values[i] : "");
                if (page != null)
                    AddControls(cmd, procParams, page.Master == null ? page : page.Master.FindControl("CPH"));
                if (HasParam(procParams, "@Creater"))
                    AddValue(cmd, "@Creater", Convert.ToString(userId));
                if (HasParam(procParams, "@ReturnMess"))
                    cmd.Parameters.Add("@ReturnMess", SqlDbType.NVarChar, 4000).Direction = ParameterDirection.Output;

                clsCommon.Scalar(cmd, Connection);
                return cmd.Parameters.Contains("@ReturnMess") ? Convert.ToString(cmd.Parameters["@ReturnMess"].Value) : "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private static bool HasParam(DataTable procParams, string name)
        {
            return procParams.Select("columnname = '" + name.Replace("'", "''") + "'").Length > 0;
        }

        /// <summary>Adds the parameter unless it is already there; an empty value is sent as NULL.</summary>
        private static void AddValue(SqlCommand cmd, string name, string value)
        {
            if (!cmd.Parameters.Contains(name))
                cmd.Parameters.AddWithValue(name, value == "" ? (object)DBNull.Value : value);
        }

        private static void AddControls(SqlCommand cmd, DataTable procParams, Control root)
        {
            foreach (Control c in root.Controls)
            {
                AddControls(cmd, procParams, c);
                if (c.ID == null || c.ID.Length <= 3 || c.ID.ToUpper() == "CHKSELECT") continue;
                string name = "@" + c.ID.Substring(3);
                if (!HasParam(procParams, name)) continue;
                if (c is TextBox) AddValue(cmd, name, ((TextBox)c).Text.Trim());
                else if (c is CheckBox) AddValue(cmd, name, ((CheckBox)c).Checked ? "1" : "0");
                else if (c is ListControl) AddValue(cmd, name, ((ListControl)c).SelectedValue);
                else if (c is Label) AddValue(cmd, name, ((Label)c).Text.Trim());
                else if (c is HiddenField) AddValue(cmd, name, ((HiddenField)c).Value);
            }
        }
        #endregion
    }
}
