// Stand-in for the cipher shared by the FPTToolWeb, NORLELIOToolWeb and eYourKeyToolWeb libraries
// used by this project, written from its callers: FPTToolWeb.Encrypt.Encryption.Encrypt builds the
// ?Value= link of ELNEBEX/Perfomancereview.aspx.cs that NORLELIOToolWeb.Encrypt.Encryption.Decrypt
// reads in MASS/EmpSkillProfile_Online.aspx.cs; eYourKeyToolWeb.Encrypt.mahoa (MTools/MaHoa.aspx.cs,
// MTools/LicenceKey.aspx.cs).
// AES-256-CBC with a random IV, then HMAC-SHA256 (first 16 bytes) over IV + ciphertext; both keys
// come from SHA-512 of the UTF-8 key string. Output: URL-safe Base64 without padding (A-Z a-z 0-9 - _),
// so it can go into a query string as is.
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

[assembly: InternalsVisibleTo("FPTToolWeb")]
[assembly: InternalsVisibleTo("NORLELIOToolWeb")]
[assembly: InternalsVisibleTo("eYourKeyToolWeb")]

namespace ReportKitShared
{
    internal static class KitCipher
    {
        // The kits' own fixed key: Encryption.Encrypt/Decrypt and mahoa.MaHoa/giaiMa without a key.
        internal const string BuiltInKey = "ReportKit-BuiltIn-Key-2f6c1e9a7d";
        const int TagSize = 16;

        internal static string Encrypt(string text, string key)
        {
            byte[] encKey, macKey;
            Keys(key, out encKey, out macKey);
            using (var aes = Aes.Create())
            {
                aes.Key = encKey;
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
                byte[] data;
                using (var enc = aes.CreateEncryptor())
                    data = aes.IV.Concat(enc.TransformFinalBlock(plain, 0, plain.Length)).ToArray();
                return Convert.ToBase64String(data.Concat(Tag(macKey, data)).ToArray())
                    .TrimEnd('=').Replace('+', '-').Replace('/', '_');
            }
        }

        // Returns null when the value is not a cipher text made with this key.
        internal static string Decrypt(string cipher, string key)
        {
            string s = (cipher ?? "").Trim().Replace('-', '+').Replace('_', '/').TrimEnd('=');
            if (s.Length % 4 == 1) return null;
            byte[] all;
            try { all = Convert.FromBase64String(s.PadRight(s.Length + (4 - s.Length % 4) % 4, '=')); }
            catch (FormatException) { return null; }
            if (all.Length < 16 + 16 + TagSize) return null;
            byte[] encKey, macKey;
            Keys(key, out encKey, out macKey);
            byte[] data = all.Take(all.Length - TagSize).ToArray();
            byte[] tag = Tag(macKey, data);
            int diff = 0;
            for (int i = 0; i < TagSize; i++) diff |= tag[i] ^ all[data.Length + i];
            if (diff != 0) return null;
            using (var aes = Aes.Create())
            {
                aes.Key = encKey;
                aes.IV = data.Take(16).ToArray();
                using (var dec = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 16, data.Length - 16));
            }
        }

        static void Keys(string key, out byte[] encKey, out byte[] macKey)
        {
            using (var sha = SHA512.Create())
            {
                byte[] h = sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? ""));
                encKey = h.Take(32).ToArray();
                macKey = h.Skip(32).ToArray();
            }
        }

        static byte[] Tag(byte[] macKey, byte[] data)
        {
            using (var hmac = new HMACSHA256(macKey))
                return hmac.ComputeHash(data).Take(TagSize).ToArray();
        }
    }
}
