/*
 * Wraps one currency row for the stored procedure spfrmtblLS_Curency. Callers set the o-prefixed
 * properties, then call a method that sends an @Activity value with the fields that activity
 * needs. Add and update send every field plus UserGroupID as @Creater, and read the procedure's
 * message back from the @ReturnMess output parameter. Delete and the keyed lookup send only
 * CurencyID, and the full list sends no fields. After each write, an entry is logged through
 * clsEventLogDB only when Config.WriteLog is set, with the values joined by semicolons.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;


using System.Drawing.Imaging;

using Framework.Com;
using HRMCore.Com;

namespace HRMCore.Class
{
    public class clstblLS_Curency 
    {
        #region member
		/// <summary>
		/// This member is using to easy to talk to data table
		/// </summary>
		private object UserGroupID = null;
		/// <summary>
		/// Each field is typed object, so whatever the caller assigns goes to AddWithValue
		/// unchanged, with no conversion or checking here.
		/// </summary>
		private object LanguageID = null;
		private object CurencyID = null;
		private object Name = null;
		private object NameVN = null;
		private object Note = null;
		
		public object oUserGroupID
		{
			get { return UserGroupID; }
			set { UserGroupID = value; }
		}
		
		public object oLanguageID
		{
			get { return LanguageID;}
			set { LanguageID = value;}
		}

		public object oCurencyID
		{
			get { return CurencyID; }
			set { CurencyID = value; }
		}		

		public object oName
		{
			get { return Name; }
			set { Name = value; }
		}		

		public object oNameVN
		{
			get { return NameVN; }
			set { NameVN = value; }
		}		

		public object oNote
		{
			get { return Note; }
			set { Note = value; }
		}		
		#endregion

		/// <summary>
		/// Reads all rows through the "GetAll" activity. No property is sent, so the result does
		/// not depend on what was set on the object.
		/// </summary>
		public DataTable GetAllData() 
		{
				DataTable data = new DataTable();

				using (SqlCommand thecommand = new SqlCommand("spfrmtblLS_Curency")) 
				{
				    thecommand.CommandType = CommandType.StoredProcedure;
				
				    thecommand.Parameters.AddWithValue("@Activity", "GetAll");
				    data = clsDB.GetData(thecommand);
				}
				return data;
		}				

		/// <summary>
		/// Inserts through "AddNew". Set the properties first, because the parameters take the
		/// field values at the moment of the call.
		/// </summary>
		public string sSaveDB()
		{
			string sMsg = null;

			using (SqlCommand cmd = new SqlCommand("spfrmtblLS_Curency"))
			{
			    cmd.CommandType = CommandType.StoredProcedure;
				
		       cmd.Parameters.AddWithValue("@Activity", "AddNew");
			   cmd.Parameters.AddWithValue("@CurencyID",CurencyID);
			   cmd.Parameters.AddWithValue("@Name",Name);
			   cmd.Parameters.AddWithValue("@NameVN",NameVN);
			   cmd.Parameters.AddWithValue("@Note",Note);
									cmd.Parameters.AddWithValue("@Creater", UserGroupID);
		       // A string output parameter needs a size, or SqlClient rejects it. The 4000 caps
		       // how long a message the procedure can hand back.
		       cmd.Parameters.Add("@ReturnMess", SqlDbType.NVarChar, 4000, "ReturnMess");
			   cmd.Parameters["@ReturnMess"].Direction = ParameterDirection.Output;
	
				clsDB.ExecuteScalar(cmd);	        	
			    // The output value is read only after ExecuteScalar returns, which is when the
			    // procedure's value is available.
			    sMsg = cmd.Parameters["@ReturnMess"].Value.ToString();
			}

		    // The log text joins each field by string concatenation, so a null CurencyID, Name, NameVN
		    // or Note gives an empty string. A database null comes back as
		    // DBNull and gives an empty string too.
		    if(Config.WriteLog) clsEventLogDB.eventlogDB_create(UserGroupID, "spfrmtblLS_Curency", "Update", CurencyID +";"+ Name +";"+ NameVN +";"+ Note +";"+ sMsg);
		    return sMsg;
 	} 

		
        ///
        ///<summary>
		///This function is using for update a table into your database
        ///</summary>
		public string sUpdateDB()
		{
			// Builds the same parameter set as sSaveDB and differs from it only in the "Update"
			// activity value.
			string sMsg = null;

			using (SqlCommand cmd = new SqlCommand("spfrmtblLS_Curency"))
			{
			    cmd.CommandType = CommandType.StoredProcedure;
				
		       cmd.Parameters.AddWithValue("@Activity", "Update");
			   cmd.Parameters.AddWithValue("@CurencyID",CurencyID);
			   cmd.Parameters.AddWithValue("@Name",Name);
			   cmd.Parameters.AddWithValue("@NameVN",NameVN);
			   cmd.Parameters.AddWithValue("@Note",Note);
									cmd.Parameters.AddWithValue("@Creater", UserGroupID);
		       cmd.Parameters.Add("@ReturnMess", SqlDbType.NVarChar, 4000, "ReturnMess");
			   cmd.Parameters["@ReturnMess"].Direction = ParameterDirection.Output;
	
				clsDB.ExecuteScalar(cmd);	        	
			    sMsg = cmd.Parameters["@ReturnMess"].Value.ToString();
			}

		    // As in sSaveDB, a null field gives an empty string in this logging line after the
		    // database call has finished.
		    if(Config.WriteLog) clsEventLogDB.eventlogDB_create(UserGroupID, "spfrmtblLS_Curency", "Update", CurencyID +";"+ Name +";"+ NameVN +";"+ Note +";"+ sMsg);
		    return sMsg;
		}
		/// <summary>
		/// Sends only CurencyID with "Delete". The log entry therefore holds the key and the
		/// returned message, not the other fields.
		/// </summary>
		public string Delete() 
		{
			string sMsg = "";			
			using (SqlCommand cmd = new SqlCommand("spfrmtblLS_Curency")) 
			{
				cmd.CommandType = CommandType.StoredProcedure;
				
				cmd.Parameters.AddWithValue("@Activity", "Delete");
				cmd.Parameters.AddWithValue("@CurencyID",CurencyID);
				
	            cmd.Parameters.Add("@ReturnMess", SqlDbType.NVarChar, 4000, "ReturnMess");
	            cmd.Parameters["@ReturnMess"].Direction = ParameterDirection.Output;	

					clsDB.ExecuteScalar(cmd);
					sMsg = cmd.Parameters["@ReturnMess"].Value.ToString();
			}					
			if(Config.WriteLog) clsEventLogDB.eventlogDB_create(UserGroupID, "spfrmtblLS_Curency", "Update", CurencyID + ";" + sMsg);
			return sMsg;
		}				

		/// <summary>
		/// Fetches one row through "GetData_ByKey" for the current CurencyID. What comes back when
		/// no row matches is up to clsDB.GetDataRow.
		/// </summary>
		public System.Data.DataRow GetGetData_ByKey() 
		{
				System.Data.DataRow dr = null;

				using (SqlCommand thecommand = new SqlCommand("spfrmtblLS_Curency")) 
				{
				    thecommand.CommandType = CommandType.StoredProcedure;
				    thecommand.Parameters.AddWithValue("@Activity", "GetData_ByKey");
                    thecommand.Parameters.AddWithValue("@CurencyID", CurencyID);
					dr = clsDB.GetDataRow(thecommand);
				}
				return dr;
		}				

    }
}
