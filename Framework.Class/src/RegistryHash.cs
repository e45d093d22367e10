/*
 * A Hashtable of settings whose names are matched without regard to case, because every key is
 * lowercased on read and write. Values are stored as strings.
 */
using System;
using System.Web;

namespace Framework.Class
{
    public class RegistryHash : System.Collections.Hashtable
    {
        /// <summary>
        /// Default is returned only when the key is absent. A stored value that is not an integer
        /// makes Convert.ToInt32 throw.
        /// </summary>
        public int GetValueInt(string Name, int Default)
        {
            if (this[Name.ToLower()] == null)
                return Default;
            else
                return Convert.ToInt32(this[Name.ToLower()]);
        }
        public void SetValueInt(string Name, int Value)
        {
            this[Name.ToLower()] = Convert.ToString(Value);
        }

        /// <summary>
        /// Booleans are kept as "1" or "0". On read, any non-zero integer is true, so a stored "2"
        /// reads as true.
        /// </summary>
        public Boolean GetValueBool(string Name, Boolean Default)
        {
            if (this[Name.ToLower()] == null)
                return Default;
            else
                return Convert.ToBoolean(Convert.ToInt32(this[Name.ToLower()]));
        }

        public void SetValueBool(string Name, Boolean Value)
        {
            this[Name.ToLower()] = Convert.ToString(Convert.ToInt32(Value));
        }

        public string GetValueString(string Name, string Default)
        {
            if (this[Name.ToLower()] == null)
                return Default;
            else
                return Convert.ToString(this[Name.ToLower()]);
        }
        public void SetValueString(string Name, string Value)
        {
            this[Name.ToLower()] = Value;
        }
    }
}
