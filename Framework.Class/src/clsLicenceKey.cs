/*
 * Holds four licence key segments. SaveLicenceKey writes them as literals into the body of a
 * table-valued function, fn_GetLicenceKey, created with encryption, and GetLicenceKey reads them
 * back as one row from that function. The four properties must be set before saving.
 */
using System;
namespace Framework.Class
{
	public class clsLicenceKey
	{
		private string key_Segment1;

		private string key_Segment2;

		private string key_Segment4;

		private string key_Segment3;

		public string Key_Segment1
		{
			get
			{
				return this.key_Segment1;
			}
			set
			{
				this.key_Segment1 = value;
			}
		}

		public string Key_Segment2
		{
			get
			{
				return this.key_Segment2;
			}
			set
			{
				this.key_Segment2 = value;
			}
		}

		public string Key_Segment4
		{
			get
			{
				return this.key_Segment4;
			}
			set
			{
				this.key_Segment4 = value;
			}
		}

		public string Key_Segment3
		{
			get
			{
				return this.key_Segment3;
			}
			set
			{
				this.key_Segment3 = value;
			}
		}

		/// <summary>
		/// Returns the one row the function yields, with columns Key_Segment1 to Key_Segment4. The
		/// function must first have been created by SaveLicenceKey.
		/// </summary>
		public System.Data.DataRow GetLicenceKey()
		{
			return Framework.Com.clsCommon.GetDataRow("select * from fn_GetLicenceKey() --sp_password , encryption");
		}

		/// <summary>
		/// The old function is dropped in a separate command first, because CREATE FUNCTION must
		/// start its own batch and fails if the name already exists.
		/// </summary>
		public void SaveLicenceKey()
		{
			string text = "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[fn_GetLicenceKey]') and xtype in (N'FN', N'IF', N'TF')) " +
				"  drop function [dbo].[fn_GetLicenceKey] --sp_password , encryption";
			Framework.Com.clsCommon.Exc_CommandText(text);
			string format = "\r\n                CREATE FUNCTION fn_GetLicenceKey() RETURNS @LicenceKey TABLE (Key_Segment1 Nvarch" +
				"ar(200),Key_Segment2 Nvarchar(200),Key_Segment3 Nvarchar(200),Key_Segment4 Nvarchar" +
				"(200)) with encryption AS \r\n                BEGIN  \r\n                INSERT INTO @Licenc" +
				"eKey(Key_Segment1,Key_Segment2,Key_Segment3,Key_Segment4)  \r\n                SELECT" +
				" N\'{0}\' AS Key_Segment1, N\'{1}\' As Key_Segment2, N\'{2}\' As Key_Segment3, N\'{3}\' As Key_S" +
				"egment4\r\n                 Return END ----sp_password , encryption";
			// Placeholders {0} to {3} take segments 1 to 4 in order. Each value has its quotes
			// doubled so it stays inside its N'' literal.
			object[] args = new object[4];
			args[0] = EscapeSql(this.key_Segment1);
			args[1] = EscapeSql(this.key_Segment2);
			args[2] = EscapeSql(this.key_Segment3);
			args[3] = EscapeSql(this.key_Segment4);
			text = string.Format(format, args);
			Framework.Com.clsCommon.Exc_CommandText(text);
		}

		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}

}
