/*
 * Manages language caption entries per form, each holding a Code plus Vietnamese and English
 * texts, through the spfrmSYS_CaptionLANGUAGE procedure, which picks its action from @Activity.
 * Each method switches a shared static connection string to Config.ConnectionString_SYS before its
 * one call and back to Config.ConnectionString afterwards. GetCaptionbyForm and GetAllLang switch
 * clsDB.sConnection, while the write methods switch clsCommon.sConnection, in each case the helper
 * they then call. Null text properties are sent as empty strings, while AutoID is sent unchanged.
 */
using System.Web.UI;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using Framework.Com;
namespace Framework.Class
{
    public class clsCaptionLang
    {
        #region Parameter
        private Control _cPage;
        private string _AutoID;
        private string _FormID;
        private string _Code;
        private string _CaptionVNCtl;
        private string _CaptionENCtl;

        public Control cPage { get { return _cPage; } set { _cPage = value; } }
        public string AutoID { get { return _AutoID; } set { _AutoID = value; } }
        public string FormID{get { return _FormID; }set { _FormID = value; }}
        public string Code { get { return _Code; } set { _Code = value; } }
        public string CaptionVNCtl { get { return _CaptionVNCtl; } set { _CaptionVNCtl = value; } }
        public string CaptionENCtl { get { return _CaptionENCtl; } set { _CaptionENCtl = value; } }

        #endregion

        /// <summary>
        /// Loads every caption entry of FormID through the 'GetDataAll' action, binding a null
        /// FormID as an empty string. Errors from GetData still reach the caller, after the finally
        /// has restored the default connection.
        /// </summary>
        public DataTable GetCaptionbyForm()
        {
            DataTable dt = new DataTable();
            clsDB.sConnection = Config.ConnectionString_SYS;
            try
            {
                using (SqlCommand mCommand = new SqlCommand("spfrmSYS_CaptionLANGUAGE"))
                {
                    mCommand.CommandType = CommandType.StoredProcedure;
                    mCommand.Parameters.AddWithValue("@Activity", "GetDataAll");
                    mCommand.Parameters.AddWithValue("@FormID", (object)FormID ?? "");
                    // The connection was switched before the using block; the finally switches
                    // clsDB back even when an exception is thrown.
                    dt = Framework.Com.clsDB.GetData(mCommand);
                }
            }
            finally
            {
                clsDB.sConnection = Config.ConnectionString;
            }
            return dt;

        }

        /// <summary>
        /// Loads all entries with the 'DataAll' action by handing the text as a batch to the string
        /// overload of GetData, so no parameters are bound and the connection switch has no finally
        /// around it.
        /// </summary>
        public DataTable GetAllLang()
        {
            DataTable dt = new DataTable();
            clsDB.sConnection = Config.ConnectionString_SYS;
            dt = Framework.Com.clsDB.GetData("spfrmSYS_CaptionLANGUAGE @Activity = 'DataAll'");
            clsDB.sConnection = Config.ConnectionString;
            return dt;

        }
        public void UpDateCaption()
        {
            string sSQL = "Exec spfrmSYS_CaptionLANGUAGE @Activity = 'Update'" +
                ",@Code = @Code" +
                ",@VN = @VN" +
                ",@EN = @EN" +
                ",@ID = @ID";
            using (SqlCommand mCommand = new SqlCommand(sSQL))
            {
                mCommand.Parameters.AddWithValue("@Code", (object)Code ?? "");
                mCommand.Parameters.AddWithValue("@VN", (object)CaptionVNCtl ?? "");
                mCommand.Parameters.AddWithValue("@EN", (object)CaptionENCtl ?? "");
                mCommand.Parameters.AddWithValue("@ID", AutoID);
                clsCommon.sConnection = Config.ConnectionString_SYS;
                // The finally restores the default connection even when the procedure raises an
                // error, and that error then propagates to the caller.
                try
                {
                    clsCommon.ExecuteNonQuery(mCommand);
                }
                finally
                {
                    clsCommon.sConnection = Config.ConnectionString;
                }
            }
        }
        public void InsertCaption()
        {
            string sSQL = "Exec spfrmSYS_CaptionLANGUAGE @Activity = 'Save'" +
                ",@Code = @Code" +
                ",@VN = @VN" +
                ",@EN = @EN" +
                ",@FormID = @FormID";
            using (SqlCommand mCommand = new SqlCommand(sSQL))
            {
                mCommand.Parameters.AddWithValue("@Code", (object)Code ?? "");
                mCommand.Parameters.AddWithValue("@VN", (object)CaptionVNCtl ?? "");
                mCommand.Parameters.AddWithValue("@EN", (object)CaptionENCtl ?? "");
                mCommand.Parameters.AddWithValue("@FormID", (object)FormID ?? "");
                clsCommon.sConnection = Config.ConnectionString_SYS;
                try
                {
                    clsCommon.ExecuteNonQuery(mCommand);
                }
                finally
                {
                    clsCommon.sConnection = Config.ConnectionString;
                }
            }
        }
        /// <summary>
        /// Deletes the one entry whose ID equals AutoID, with the connection restored in a finally
        /// as in the other writes.
        /// </summary>
        public void DeleteCaption()
        {
            string sSQL = "Exec spfrmSYS_CaptionLANGUAGE @Activity = 'Delete', @ID = @ID";
            using (SqlCommand mCommand = new SqlCommand(sSQL))
            {
                mCommand.Parameters.AddWithValue("@ID", AutoID);
                clsCommon.sConnection = Config.ConnectionString_SYS;
                try
                {
                    clsCommon.ExecuteNonQuery(mCommand);
                }
                finally
                {
                    clsCommon.sConnection = Config.ConnectionString;
                }
            }
        }
        /// <summary>
        /// Deletes every entry of FormID in one call; a null FormID is sent as an empty string.
        /// </summary>
        public void DeleteAllCaption()
        {
            string sSQL = "Exec spfrmSYS_CaptionLANGUAGE @Activity='DeleteAll', @FormID = @FormID";
            using (SqlCommand mCommand = new SqlCommand(sSQL))
            {
                mCommand.Parameters.AddWithValue("@FormID", (object)this.FormID ?? "");
                clsCommon.sConnection = Config.ConnectionString_SYS;
                clsCommon.ExecuteNonQuery(mCommand);
                clsCommon.sConnection = Config.ConnectionString;
            }
        }
    }
}
