/*
 * Translates UI text codes through a language table kept in the application cache under
 * "LangMess", returning the column for the current language.
 */
using System;
using System.Web;
using System.Data;
using Framework.Com;

namespace Framework.Class
{
    public class gText
    {
        private static DataTable dtlang = null;
        public static DataTable dtLang
        {
            // On a cache miss, the table is loaded through clsCaptionLang.GetAllLang and cached,
            // so later reads reuse the cached table.
            get
            {
                if (DataCache.GetCache("LangMess") != null)
                    return (DataTable)DataCache.GetCache("LangMess");
                else
                {
                    clsCaptionLang obj = new clsCaptionLang();
                    DataTable dt = new DataTable();
                    dt = obj.GetAllLang();
                    DataCache.SetCache("LangMess", dt);
                    return dt;
                }
            }
            set { dtlang = value; }
        }

        public static string GetText(string text)
        {
            return GetText("CommonPage", text);
        }

        public static string GetText(bool isComPage, string text)
        {
            if (isComPage)
                return GetText("CommonPage", text);
            else
                return GetText("CommonPage", text);
        }

        /// <summary>
        /// Takes the first row whose FormID and Code match and reads the column named by
        /// Mession.GlbLangID, giving "" when nothing matches. [b] and [/b] then become HTML bold
        /// tags, so "Click [b]Save[/b]" returns "Click &lt;b&gt;Save&lt;/b&gt;".
        /// </summary>
        public static string GetText(string page, string text)
        {
            DataTable datatable = gText.dtLang;
            DataRow[] dr = datatable.Select("FormID='" + page + "' and Code='" + text + "'");

            string returntext = "";
            if (dr.Length > 0)
                returntext = dr[0][Mession.GlbLangID].ToString();

            returntext = returntext.Replace("[b]", "<b>");
            returntext = returntext.Replace("[/b]", "</b>");
            return returntext;
        }
    }

}
