/*
 * Keeps a SQLite table of academic session names. EnsureTable creates the table if it is missing.
 * Only when the table is empty, it seeds three consecutive sessions starting from the current
 * year, using the same open connection for the count and the inserts. GetAll returns every name in
 * descending order. Both methods log errors instead of throwing them, and GetAll then returns
 * whatever it read so far, which may be an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace EldaNix.Helpers
{
    public static class SessionHelper
    {
        public static void EnsureTable()
        {
            try
            {
                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();

                    string query = @"CREATE TABLE IF NOT EXISTS AcademicSessionMaster (
                                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                                SessionName TEXT UNIQUE NOT NULL,
                                CreatedOn TEXT NOT NULL
                            );";

                    using (var cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.ExecuteNonQuery();

                        // Seeding happens only on an empty table, so if every row is removed the
                        // next call seeds again, but rows are never added to a table that has any.
                        // In year Y the names are Y-(Y+1), (Y+1)-(Y+2) and (Y+2)-(Y+3).
                        if (GetCount(conn) == 0)
                        {
                            int year = DateTime.Now.Year;
                            var defaults = new[]
                            {
                                $"{year}-{year + 1}",
                                $"{year + 1}-{year + 2}",
                                $"{year + 2}-{year + 3}"
                            };

                            foreach (var session in defaults)
                            {
                                Add(session, conn);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ SessionHelper.EnsureTable: " + ex.Message);
            }
        }

        private static void Add(string session, SQLiteConnection conn)
        {
            // INSERT OR IGNORE together with the UNIQUE SessionName turns a duplicate name into a
            // silent no-op instead of an error.
            string query = "INSERT OR IGNORE INTO AcademicSessionMaster (SessionName, CreatedOn) VALUES (@n,@d);";

            using (var cmd = new SQLiteCommand(query, conn))
            {
                cmd.Parameters.AddWithValue("@n", session);
                // CreatedOn stores the UTC time in round-trip ISO 8601 form.
                cmd.Parameters.AddWithValue("@d", DateTime.UtcNow.ToString("o"));
                cmd.ExecuteNonQuery();
            }
        }

        public static List<string> GetAll()
        {
            List<string> sessions = new List<string>();
            try
            {
                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();

                    // Names are sorted as text, and because a four-digit year comes first, the
                    // latest starting year comes first.
                    string query = "SELECT SessionName FROM AcademicSessionMaster ORDER BY SessionName DESC;";
                    using (var cmd = new SQLiteCommand(query, conn))
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            sessions.Add(reader["SessionName"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ SessionHelper.GetAll: " + ex.Message);
            }
            return sessions;
        }

        /// <summary>
        /// Uses the caller's connection, which is already open, and converts ExecuteScalar's count
        /// to int.
        /// </summary>
        private static int GetCount(SQLiteConnection conn)
        {
            using (var cmd = new SQLiteCommand("SELECT COUNT(*) FROM AcademicSessionMaster;", conn))
            {
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }
    }
}
