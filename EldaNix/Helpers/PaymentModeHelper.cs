/*
 * Maintains a SQLite table of payment mode names. It creates the table on demand, seeds default
 * modes only into an empty table, and returns the names in sorted order. Both public entry points
 * log and swallow errors, so callers never see an exception, and GetAll then returns whatever it
 * had read, which may be nothing.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace EldaNix.Helpers
{
    public static class PaymentModeHelper
    {
        public static void EnsureTable()
        {
            try
            {
                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();
                    string q = @"CREATE TABLE IF NOT EXISTS PaymentModeMaster (
                                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                                ModeName TEXT UNIQUE NOT NULL,
                                CreatedOn TEXT NOT NULL
                            );";
                    using (var cmd = new SQLiteCommand(q, conn)) cmd.ExecuteNonQuery();
                    // Seeding runs only when the count is zero, so once any mode exists, defaults
                    // that were removed are not restored.
                    if (GetCount(conn) == 0)
                    {
                        foreach (var mode in new[] { "Cash", "UPI", "Card", "Cheque", "Bank Transfer"})
                            Add(mode, conn);
                    }
                }
            }
            catch (Exception ex) { AppMasterHelper.LoggerService.Log("❌ PaymentModeHelper.EnsureTable: " + ex.Message); }
        }

        /// <summary>
        /// Add needs the caller's already open connection. Because ModeName is UNIQUE, INSERT OR
        /// IGNORE skips a repeated name without error. CreatedOn is stored as the UTC time in
        /// round-trip ISO 8601 form.
        /// </summary>
        private static void Add(string mode, SQLiteConnection conn)
        {
            if (string.IsNullOrWhiteSpace(mode)) return;
            using (var cmd = new SQLiteCommand("INSERT OR IGNORE INTO PaymentModeMaster (ModeName, CreatedOn) VALUES (@n,@d);", conn))
            {
                cmd.Parameters.AddWithValue("@n", mode.Trim());
                cmd.Parameters.AddWithValue("@d", DateTime.UtcNow.ToString("o"));
                cmd.ExecuteNonQuery();
            }
        }

        public static List<string> GetAll()
        {
            var list = new List<string>();
            try
            {
                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();
                    // SQLite's default binary collation sorts case-sensitively, so the seeded
                    // defaults come back as Bank Transfer, Card, Cash, Cheque, UPI.
                    using (var cmd = new SQLiteCommand("SELECT ModeName FROM PaymentModeMaster ORDER BY ModeName;", conn))
                    using (var r = cmd.ExecuteReader())
                        while (r.Read()) list.Add(r["ModeName"].ToString());
                }
            }
            catch (Exception ex) { AppMasterHelper.LoggerService.Log("❌ PaymentModeHelper.GetAll: " + ex.Message); }
            return list;
        }

        /// <summary>
        /// GetCount also uses the caller's open connection, and the COUNT result is converted from
        /// SQLite's integer type.
        /// </summary>
        private static int GetCount(SQLiteConnection conn)
        {
            using (var cmd = new SQLiteCommand("SELECT COUNT(*) FROM PaymentModeMaster;", conn))
                return Convert.ToInt32(cmd.ExecuteScalar());
        }
    }
}
