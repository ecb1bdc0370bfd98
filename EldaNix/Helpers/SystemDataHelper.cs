using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using EldaNix.Utilities;

namespace EldaNix.Helpers
{
    /// <summary>
    /// Reads the single SystemSettings row and caches it for five minutes. Every property below
    /// reads through this cache, so a setting may be stale for up to that long.
    /// </summary>
    public static class SystemDataHelper
    {
        // Cache fields
        private static DataRow _cachedSettings = null;
        private static DateTime _lastLoadedTime;
        private static readonly TimeSpan _cacheDuration = TimeSpan.FromMinutes(5); // Refresh every 5 minutes

        /// <summary>
        /// Force reload settings from database (useful when admin updates settings)
        /// </summary>
        public static void ForceReload()
        {
            // Clearing the cache first makes the next call query the database even if the five
            // minutes have not passed.
            _cachedSettings = null;
            GetSystemSettingsInternal(); // Reload immediately
        }

        /// <summary>
        /// Get SystemSettings row with caching
        /// </summary>
        private static DataRow GetSystemSettingsInternal()
        {
            // When the table has no row, the cache and timestamp stay as they were, so every later
            // call queries again. A stale row, if any, keeps being returned.
            if (_cachedSettings == null || (DateTime.Now - _lastLoadedTime) > _cacheDuration)
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var da = new SQLiteDataAdapter("SELECT * FROM SystemSettings LIMIT 1;", conn))
                    {
                        var dt = new DataTable();
                        da.Fill(dt);

                        if (dt.Rows.Count > 0)
                        {
                            _cachedSettings = dt.Rows[0];
                            _lastLoadedTime = DateTime.Now;
                        }
                    }
                }
            }

            // This is null when no row was ever loaded. Connection and query errors are not caught
            // here and reach the caller.
            return _cachedSettings;
        }

        /// <summary>
        /// Get value from SystemSettings by column name
        /// </summary>
        public static string Get(string column)
        {
            // A null row gives an empty string, but a column name missing from SystemSettings
            // throws from the DataRow indexer.
            return GetSystemSettingsInternal()?[column]?.ToString() ?? string.Empty;
        }

        // -------------------- Properties --------------------
        public static string SchoolName => Get("Name");
        /// <summary>
        /// Blank parts keep their separators, so empty Address, City and PinCode give ", - ", and
        /// "A", "B", "C" give "A, B - C".
        /// </summary>
        public static string Address => $"{Get("Address")}, {Get("City")} - {Get("PinCode")}";
        public static string StateCountry => Get("State") + ", " + Get("Country");
        public static string Phone => Get("Phone");
        public static string Email => Get("Email");
        public static string UPI => Get("UPI");
        public static string LogoPath => Get("LogoPath");
        public static string Prefix => Get("Prefix");
        public static string Registration => Get("Registration");
        public static string RazorpayKey => Get("RazorpayKey");
        public static string RazorpaySecret => Get("RazorpaySecret");

        /// <summary>
        /// Load logo image from LogoPath in a way that releases the file lock immediately.
        /// </summary>
        public static Image Logo
        {
            get
            {
                string path = Get("LogoPath");
                if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
                {
                    try
                    {
                        // A Bitmap built from a file keeps that file locked until it is disposed.
                        // Copying it and disposing the original lets the logo file be replaced
                        // while the image is in use.
                        using (var temp = new Bitmap(path))
                        {
                            // The caller owns the returned copy and is responsible for disposing
                            // it.
                            return new Bitmap(temp); // Copy to new independent bitmap
                        }
                    }
                    catch { /* Silent fail – logo is optional */ }
                }
                return null; // Let UI handle missing logo
            }
        }

        /// <summary>
        /// Get formatted institute signature for reports (name + phone + email + UPI, without address)
        /// </summary>
        public static string GetInstituteSignature()
        {
            // The name and phone lines are always present, even when blank; the email and UPI
            // lines appear only when non-blank.
            string signature = $"— {SchoolName}\n📞 {Phone}";

            if (!string.IsNullOrWhiteSpace(Email))
                signature += $"\n📧 {Email}";

            if (!string.IsNullOrWhiteSpace(UPI))
                signature += $"\n💰 UPI: {UPI}";

            return signature;
        }
    }
}
