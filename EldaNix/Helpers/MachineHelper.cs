/*
 * Builds an identifier by SHA-256 hashing the machine name, user name and OS version joined by
 * '|', encoded as Base64; it changes whenever any of the three changes.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace EldaNix.Helpers
{
    public static class MachineHelper
    {
        public static string GetMachineId()
        {
            string raw = Environment.MachineName + "|"
                       + Environment.UserName + "|"
                       + Environment.OSVersion.VersionString;

            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(raw)));
        }
    }
}
