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
    }
}
