/*
 * Reads and maintains the per-form control caption rows kept in the system database, each with a
 * Vietnamese and an English text. Callers fill the properties and then call one method. Each
 * method points the shared static clsCommon.sConnection at Config.ConnectionString_SYS, runs one
 * command, and then points it back at Config.ConnectionString. That way later data calls in the
 * program go to the default database again.
 */
using System.Web.UI;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using Framework.Com;
namespace Framework.Class
{
    public class clsCaption
    {
        #region Parameter
        private Control _cPage;
        private string _AutoID;
        private string _FormID;
        private string _ControlID;
        private int _ColumnIndex;
        private string _CaptionCtl;
        private string _CaptionVNCtl;
        private string _CaptionENCtl;
        private string _Parent;
        private int _bShow;

        public Control cPage { get { return _cPage; } set { _cPage = value; } }
        public string AutoID { get { return _AutoID; } set { _AutoID = value; } }
        public string FormID{get { return _FormID; }set { _FormID = value; }}
        public string ControlID {get { return _ControlID; }set { _ControlID = value; }}
        public int ColumnIndex { get { return _ColumnIndex; } set { _ColumnIndex = value; } }
        public string CaptionCtl { get { return _CaptionCtl; } set { _CaptionCtl = value; } }
        public string CaptionVNCtl { get { return _CaptionVNCtl; } set { _CaptionVNCtl = value; } }
        public string CaptionENCtl { get { return _CaptionENCtl; } set { _CaptionENCtl = value; } }
        public string Parent { get { return _Parent; } set { _Parent = value; } }
        public int bShow { get { return _bShow; } set { _bShow = value; } }

        #endregion

        /// <summary>
        /// Returns every caption row of FormID, sorted by Parent, then ControlID, then ColumnIndex,
        /// so rows of one parent and control come out together in column order. A null FormID is
        /// sent as an empty string, so it matches only rows whose FormID is empty.
        /// </summary>
        public DataTable GetCaptionbyForm()
        {
            DataTable dt = new DataTable();
            clsCommon.sConnection = Config.ConnectionString_SYS;
            using (SqlCommand mCommand = new SqlCommand("SELECT * FROM tblSYS_CaptionFrmCtl WHERE FormID=@FormID ORDER BY Parent,ControlID,ColumnIndex --sp_password"))
            {
                mCommand.Parameters.AddWithValue("@FormID", (object)this.FormID ?? "");
                dt = clsCommon.GetData(mCommand);
            }
            clsCommon.sConnection = Config.ConnectionString;
            return dt;

        }

        /// <summary>
        /// Passes the 'Update' action and then the two texts and AutoID by position, so the order
        /// VN, EN, ID must match the procedure's parameter order. Null texts become empty strings;
        /// AutoID is bound as it is.
        /// </summary>
        public void UpDateCaption()
        {
            string sSQL = "Exec spfrmSYS_CaptionFrmCtl 'Update'" +
                ",@VN" +
                ",@EN" +
                ",@ID";
            using (SqlCommand mCommand = new SqlCommand(sSQL))
            {
                mCommand.Parameters.AddWithValue("@VN", (object)CaptionVNCtl ?? "");
                mCommand.Parameters.AddWithValue("@EN", (object)CaptionENCtl ?? "");
                mCommand.Parameters.AddWithValue("@ID", AutoID);
                clsCommon.sConnection = Config.ConnectionString_SYS;
                clsCommon.ExecuteNonQuery(mCommand);
                clsCommon.sConnection = Config.ConnectionString;
            }
        }
        public void DeleteCaption()
        {
            string sSQL = "Exec spfrmSYS_CaptionFrmCtl @para='Delete', @autoID = @autoID";
            using (SqlCommand mCommand = new SqlCommand(sSQL))
            {
                mCommand.Parameters.AddWithValue("@autoID", AutoID);
                clsCommon.sConnection = Config.ConnectionString_SYS;
                clsCommon.ExecuteNonQuery(mCommand);
                clsCommon.sConnection = Config.ConnectionString;
            }
        }
        /// <summary>
        /// Removes every caption row of FormID in one call; a null FormID is sent as an empty
        /// string.
        /// </summary>
        public void DeleteAllCaption()
        {
            string sSQL = "Exec spfrmSYS_CaptionFrmCtl @para='DeleteAll', @FormID = @FormID";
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
