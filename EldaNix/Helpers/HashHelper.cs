/*
 * Hashes strings and stores and checks passwords. SHA256 returns a Base64 digest and MD5 returns
 * lowercase hex, and both return an empty string for null or empty input. HashPassword writes a
 * four-part '$'-separated record with a random salt. VerifyPassword splits that record, re-derives
 * the key through DeriveKey with the stored salt and iteration count, and compares the result.
 * IsPasswordHash tests for the prefix that HashPassword writes.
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
                return Convert.ToBase64String(hash);
            }
        }

        // Stored passwords: salted PBKDF2-SHA256 as "PBKDF2$iterations$salt$hash" (Base64)
        private const int PasswordIterations = 100000;

        public static string HashPassword(string password)
        {
            // A fresh 16-byte salt per call means the same password gives a different record each
            // time.
            byte[] salt = new byte[16];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            return "PBKDF2$" + PasswordIterations + "$" + Convert.ToBase64String(salt) + "$" +
                   Convert.ToBase64String(DeriveKey(password, salt, PasswordIterations));
        }

        // A row saved before hashing holds its old form (legacyStored) and matches only that
        public static bool VerifyPassword(string password, string stored, string legacyStored)
        {
            string[] parts = (stored ?? "").Split('$');
            if (parts.Length != 4 || parts[0] != "PBKDF2")
                return stored == legacyStored;

            byte[] expected = Convert.FromBase64String(parts[3]);
            // The iteration count comes from the record, so rows stored under another count still
            // verify.
            byte[] actual = DeriveKey(password ?? "", Convert.FromBase64String(parts[2]), int.Parse(parts[1]));
            // A length mismatch makes diff nonzero from the start, and the loop ORs every byte
            // difference without exiting early.
            int diff = expected.Length ^ actual.Length;
            for (int i = 0; i < Math.Min(expected.Length, actual.Length); i++)
                diff |= expected[i] ^ actual[i];
            return diff == 0;
        }

        public static bool IsPasswordHash(string stored) => (stored ?? "").StartsWith("PBKDF2$");

        private static byte[] DeriveKey(string password, byte[] salt, int iterations)
        {
            // Asks for 32 bytes, the size of one SHA-256 output.
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations, HashAlgorithmName.SHA256))
                return pbkdf2.GetBytes(32);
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
                // "x2" gives two lowercase hex digits per byte, so the 16-byte MD5 hash becomes 32
                // characters.
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));

                return sb.ToString();
            }
        }
    }
}
