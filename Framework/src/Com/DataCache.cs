using System.Collections;
using System.Collections.Generic;
using System.Web;

namespace Framework.Com
{
    /// <summary>
    /// Application-wide cache of query results (menus, page rights, captions), shared by all
    /// sessions. Storing null removes the entry.
    /// </summary>
    public static class DataCache
    {
        public static object GetCache(string key)
        {
            return HttpRuntime.Cache[key];
        }

        public static void SetCache(string key, object value)
        {
            if (value == null) HttpRuntime.Cache.Remove(key);
            else HttpRuntime.Cache.Insert(key, value);
        }

        public static void RemoveCache(string key)
        {
            HttpRuntime.Cache.Remove(key);
        }

        /// <summary>Removes one user's entries of a kind: the keys prefix + … + "_" + userID (a user's page rights, "pageinfo_").</summary>
        public static void RemoveUserCache(string prefix, string userID)
        {
            var keys = new List<string>();
            foreach (DictionaryEntry entry in HttpRuntime.Cache)
            {
                string key = (string)entry.Key;
                if (key.StartsWith(prefix) && key.EndsWith("_" + userID)) keys.Add(key);
            }
            foreach (string key in keys) HttpRuntime.Cache.Remove(key);
        }
    }
}
