/*
 * Hashes UTF-8 text with SHA-256 or MD5; null or empty input returns an empty string instead of a
 * hash.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace EldaNix.Helpers
{
    public static class HashHelper
    {
        public static string SHA256(string input)
        {
            if (string.IsNullOrEmpty(input))
                return string.Empty;

            using (var sha256 = System.Security.Cryptography.SHA256.Create())
            {
                var bytes = Encoding.UTF8.GetBytes(input);
                var hash = sha256.ComputeHash(bytes);
                // The 32 hash bytes in Base64 give a 44-character string.
                return Convert.ToBase64String(hash);
            }
        }

        public static string MD5(string input)
        {
            if (string.IsNullOrEmpty(input))
                return string.Empty;

            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                var bytes = Encoding.UTF8.GetBytes(input);
                var hash = md5.ComputeHash(bytes);

                StringBuilder sb = new StringBuilder();
                // Each of the 16 bytes becomes two lowercase hex digits, giving a 32-character
                // string.
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));

                return sb.ToString();
            }
        }
    }
}
