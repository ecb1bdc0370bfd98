/*
 * Keeps the master list of fee head names in a SQLite table whose names are unique. EnsureTable
 * creates the table and, when it holds no rows, seeds eleven default heads through the private Add
 * on its own open connection. The public members each open a fresh connection from
 * AppMasterHelper.Database. Errors are written to AppMasterHelper.LoggerService and turned into
 * empty results or false rather than thrown.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SQLite;

namespace EldaNix.Helpers
{
    public static class FeeHeadHelper
    {
        public static void EnsureTable()
        {
            try
            {
                // HeadName is UNIQUE, which the INSERT OR IGNORE statements rely on to skip
                // duplicates silently.
                string sql = @"CREATE TABLE IF NOT EXISTS FeeHeadMaster (
                                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                                HeadName TEXT UNIQUE NOT NULL,
                                CreatedOn TEXT NOT NULL
                            );";

                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(sql, conn))
                    {
                        cmd.ExecuteNonQuery();

                        // Seed only if empty
                        if (GetCount(conn) == 0)
                        {
                            // Eleven defaults, added only when the table is completely empty, so a
                            // single deleted head is not restored.
                            string[] defaults = {
                                "Tuition Fee","Admission Fee","Examination Fee","Library Fee",
                                "Development Fee","Transport Fee","Computer Fee","Hostel Fee",
                                "Activity Fee","Sports Fee","Miscellaneous Fee"
                            };
                            foreach (var h in defaults)
                                Add(h, conn);                    // seed silently without MessageBox
                        }

                        // Logged on every successful run, whether or not seeding happened.
                        AppMasterHelper.LoggerService.Log("✅ FeeHeadHelper: FeeHeadMaster verified successfully.");
                    }
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ FeeHeadHelper.EnsureTable Error: " + ex.Message);
            }
        }

        // INTERNAL add used only during EnsureTable seeding
        private static void Add(string head, SQLiteConnection conn)
        {
            if (string.IsNullOrWhiteSpace(head))
                return;
            try
            {
                using (var cmd = new SQLiteCommand("INSERT OR IGNORE INTO FeeHeadMaster (HeadName, CreatedOn) VALUES (@h, @c);", conn))
                {
                    cmd.Parameters.AddWithValue("@h", head.Trim());
                    // CreatedOn is stored as UTC in the round-trip "o" format.
                    cmd.Parameters.AddWithValue("@c", DateTime.UtcNow.ToString("o"));
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ FeeHeadHelper.Add(Internal): " + ex.Message);
            }
        }

        // PUBLIC add user-triggered
        public static void Add(string head)
        {
            if (string.IsNullOrWhiteSpace(head))
                return;

            try
            {
                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand("INSERT OR IGNORE INTO FeeHeadMaster (HeadName, CreatedOn) VALUES (@h, @c);", conn))
                    {
                        cmd.Parameters.AddWithValue("@h", head.Trim());
                        cmd.Parameters.AddWithValue("@c", DateTime.UtcNow.ToString("o"));
                        cmd.ExecuteNonQuery();

                        AppMasterHelper.LoggerService.Log("➕ FeeHead Added: " + head);
                    }
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ FeeHeadHelper.Add: " + ex.Message);
            }
        }

        /// <summary>
        /// Names come back sorted by HeadName. On error the list holds the rows read before the
        /// failure, or is empty.
        /// </summary>
        public static List<string> GetAll()
        {
            List<string> list = new List<string>();
            try
            {
                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand("SELECT HeadName FROM FeeHeadMaster ORDER BY HeadName;", conn))
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(reader["HeadName"].ToString()!);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ FeeHeadHelper.GetAll: " + ex.Message);
            }
            return list;
        }

        /// <summary>
        /// Returns the same rows as GetAll plus Id and CreatedOn; an empty table comes back on
        /// error.
        /// </summary>
        public static DataTable GetDataTable()
        {
            DataTable dt = new DataTable();
            try
            {
                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();
                    using (var adapter = new SQLiteDataAdapter("SELECT Id, HeadName, CreatedOn FROM FeeHeadMaster ORDER BY HeadName;", conn))
                    {
                        adapter.Fill(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ FeeHeadHelper.GetDataTable: " + ex.Message);
            }
            return dt;
        }

        /// <summary>
        /// Expects an already open connection, and any error counts as zero rows.
        /// </summary>
        private static int GetCount(SQLiteConnection conn)
        {
            try
            {
                using (var cmd = new SQLiteCommand("SELECT COUNT(*) FROM FeeHeadMaster;", conn))
                    return Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch { return 0; }
        }

        public static bool Delete(string headName)
        {
            if (string.IsNullOrWhiteSpace(headName)) return false;
            try
            {
                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();
                    // Matches the trimmed name exactly with SQLite's default case-sensitive
                    // comparison, so "tuition fee" does not remove "Tuition Fee". Returns true
                    // only when a row was deleted.
                    using (var cmd = new SQLiteCommand("DELETE FROM FeeHeadMaster WHERE HeadName=@h;", conn))
                    {
                        cmd.Parameters.AddWithValue("@h", headName.Trim());
                        int rows = cmd.ExecuteNonQuery();
                        if (rows > 0)
                            AppMasterHelper.LoggerService.Log("🗑 Deleted Fee Head: " + headName);
                        return rows > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ FeeHeadHelper.Delete: " + ex.Message);
                return false;
            }
        }

        public static bool Exists(string headName)
        {
            try
            {
                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand("SELECT COUNT(*) FROM FeeHeadMaster WHERE HeadName=@h;", conn))
                    {
                        // A null name throws here and is caught, giving false.
                        cmd.Parameters.AddWithValue("@h", headName.Trim());
                        return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ FeeHeadHelper.Exists: " + ex.Message);
                return false;
            }
        }
    }
}
