/*
 * Maps the key string in Text to an assembly name through a fixed table and compares that name
 * with sAssembly; it also creates new keys in the same shape. Set both properties before calling
 * isLicenceKey.
 */
namespace Framework.LicenceKey
{
    public class Key
    {
        private string text = "";
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        private string sassembly = "";
        public string sAssembly
        {
            get
            {
                return sassembly;
            }
            set
            {
                sassembly = value;
            }
        }

        /// <summary>
        /// The match on Text is exact and case-sensitive, and an unknown key gives an empty name.
        /// </summary>
        private string GetName()
        {
            switch (text)
            {
                case "B3FA3F1B-6BAF-4214-9E68-B710BB3A": return "HRMCore";
                case "7755CA3D-F7A5-46A8-9251-3760A121": return "iHRP_DORREZO";
            }

            return "";
        }

        public bool isLicenceKey()
        {
           bool result;
            if (sassembly.ToString().ToLower() == GetName().ToString().ToLower()) result =true;
            else result= false;
            return result;
        }

        public string GenerateCode()
        {
            // Cutting the 36-character 8-4-4-4-12 GUID text to 32 characters shortens the last
            // group to 8, matching the table's keys.
            string sCode = System.Guid.NewGuid().ToString().Substring(0, 32).ToUpper();
            return sCode;
        }
    }
}
