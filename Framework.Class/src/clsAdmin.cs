/*
 * Fetches an admin account row by calling sp_AdminGetAccountByRole with the user name and password
 * written as N'' literals.
 */
using System;
using System.Web;

namespace Framework.Class
{
    public class clsAdmin
    {
        public static System.Data.DataRow AdminGetAccountByRole(String UserName, String Pass)
        {
            System.Data.DataRow Table;
            Table = Framework.Com.clsCommon.GetDataRow("sp_AdminGetAccountByRole N'" + EscapeSql(UserName) + "',N'" + EscapeSql(Pass) + "'");
            return Table;
        }

        /// <summary>
        /// Doubles single quotes, so O'Neil becomes O''Neil. Null stays null and concatenates as an
        /// empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
