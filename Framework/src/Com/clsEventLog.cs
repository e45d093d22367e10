using System;
using System.Data.SqlClient;

namespace Framework.Com
{
    /// <summary>
    /// Error log: one row in tblSYS_EventLog of the system database per call. A failure to log
    /// is ignored, so logging never hides the error being logged.
    /// </summary>
    public class clsEventLog
    {
        public static void eventlog_create(object user, string source, object sender, Exception ex)
        {
            Write(user, source, sender == null ? "" : sender.ToString(), ex == null ? "" : ex.ToString());
        }

        internal static void Write(object user, string source, string action, string detail)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("INSERT INTO tblSYS_EventLog (LogDate, UserName, Source, Action, Detail) VALUES (@LogDate, @UserName, @Source, @Action, @Detail)");
                cmd.Parameters.AddWithValue("@LogDate", DateTime.Now);
                cmd.Parameters.AddWithValue("@UserName", Convert.ToString(user));
                cmd.Parameters.AddWithValue("@Source", source ?? "");
                cmd.Parameters.AddWithValue("@Action", action ?? "");
                cmd.Parameters.AddWithValue("@Detail", detail ?? "");
                clsCommon.Scalar(cmd, Config.ConnectionString_SYS);
            }
            catch
            {
            }
        }
    }

    /// <summary>Audit log of data changes, in the same table as the error log.</summary>
    public class clsEventLogDB
    {
        public static void eventlogDB_create(object user, string proc, string action, string detail)
        {
            clsEventLog.Write(user, proc, action, detail);
        }
    }
}
