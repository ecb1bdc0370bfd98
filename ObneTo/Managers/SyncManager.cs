/*
 * Moves data in both directions between the local SQLite database and a remote HTTP API.
 * SyncToServerAsync reads unprocessed Outbox rows through GetPendingOutbox and POSTs each payload
 * to its entity endpoint. It stamps each successful row with MarkAsSynced, so rows that fail stay
 * pending and are retried on the next call. SyncFromServerAsync fetches a fixed list of entities
 * as JSON arrays and passes each record to UpsertRecord over one connection per entity.
 * GetPendingOutbox and MarkAsSynced open their own connections, and each helper logs its own
 * exceptions instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using EldaNix.Helpers;
using EldaNix.Utilities;
using Newtonsoft.Json;

namespace ObneTo.Managers
{
    /// <summary>
    /// Handles bidirectional sync between local SQLite and API Server.
    /// </summary>
    public static class SyncManager
    {
        /// <summary>
        /// Entity names, plus a trailing "/all" for pulls, are appended directly to this base,
        /// which ends with a slash.
        /// </summary>
        private static readonly string ApiBaseUrl = "https://api.school-sync.example/api/";

        //Push local (Outbox) to online server
        //Fetch updates from server and apply to local SQLite

        /// <summary>
        /// 🔹 Push pending local data (Outbox) to online server.
        /// </summary>
        public static async Task<bool> SyncToServerAsync()
        {
            try
            {
                Logger.Log("🔁 Starting sync from local DB to server...");

                // An empty list also comes back when the Outbox query fails at once, because
                // GetPendingOutbox logs the error and returns what it has read; that case returns
                // true here too.
                var pendingRecords = GetPendingOutbox();
                if (pendingRecords.Count == 0)
                {
                    Logger.Log("✅ No pending data to sync.");
                    return true;
                }

                // One client serves every record in this call and is disposed when the loop ends.
                using (var client = new HttpClient())
                {
                    foreach (var item in pendingRecords)
                    {
                        string endpoint = ApiBaseUrl + item.Entity;
                        var content = new StringContent(item.Payload, Encoding.UTF8, "application/json");

                        // Records are sent one at a time in query order. A non-success status
                        // leaves that row unprocessed, and the loop moves on.
                        var response = await client.PostAsync(endpoint, content);
                        if (response.IsSuccessStatusCode)
                        {
                            // Each row is marked right after its own success, so if a later POST
                            // throws, rows already sent stay marked and are not resent.
                            MarkAsSynced(item.OutboxId);
                            Logger.Log($"✅ Synced {item.Entity} (RecordID: {item.RecordId})");
                        }
                        else
                        {
                            Logger.Log($"❌ Failed to sync {item.Entity}: {response.StatusCode}");
                        }
                    }

                    Logger.Log("✅ All pending records processed successfully.");
                    // True is returned once the loop finishes, even if some records got a
                    // non-success status. Only an exception, such as a network failure, yields
                    // false.
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log($"⚠ SyncToServer Error: {ex.Message}");
                return false;
            }
        }

        // Pull Data From Server Side API
        public static async Task<bool> SyncFromServerAsync()
        {
            try
            {
                Logger.Log("⬇ Fetching latest updates from API...");

                // 🔸 Define entities to sync
                var entities = new List<string> { "Students", "FeeCollection", "Staff" };

                using (var client = new HttpClient())
                {
                    foreach (var entity in entities)
                    {
                        string endpoint = ApiBaseUrl + entity + "/all";
                        // GetStringAsync throws on a non-success status, which jumps to the outer
                        // catch. Entities later in the list are then skipped, while those already
                        // applied stay written.
                        string response = await client.GetStringAsync(endpoint);

                        // 🔹 Convert JSON to list of dictionaries
                        var data = JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(response);
                        // A JSON null or an empty array skips the entity without opening a
                        // database connection.
                        if (data == null || data.Count == 0)
                        {
                            Logger.Log($"ℹ No data received for {entity}");
                            continue;
                        }

                        using (var conn = DatabaseHelper.GetConnection())
                        {
                            conn.Open();

                            // Records are applied one by one with no surrounding transaction. A
                            // record that fails is logged inside UpsertRecord, the loop goes on,
                            // and earlier records stay written.
                            foreach (var record in data)
                                UpsertRecord(conn, entity, record);

                            Logger.Log($"✅ Updated {data.Count} {entity} records locally.");
                        }
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log($"⚠ SyncFromServer Error: {ex.Message}");
                return false;
            }
        }

        // --- Helper Methods ---

        private static List<OutboxRecord> GetPendingOutbox()
        {
            var list = new List<OutboxRecord>();
            try
            {
                using var conn = DatabaseHelper.GetConnection();
                conn.Open();
                // A row counts as pending while ProcessedAtUtc is NULL; only MarkAsSynced sets
                // that column.
                using var cmd = new SQLiteCommand("SELECT * FROM Outbox WHERE ProcessedAtUtc IS NULL;", conn);
                using var rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    // DBNull text columns become empty strings through ToString. An OutboxId that
                    // cannot convert to int ends the read in the catch below.
                    list.Add(new OutboxRecord
                    {
                        OutboxId = Convert.ToInt32(rdr["OutboxId"]),
                        RecordId = rdr["RecordId"]?.ToString(),
                        Entity = rdr["Entity"]?.ToString(),
                        Operation = rdr["Operation"]?.ToString(),
                        Payload = rdr["Payload"]?.ToString()
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.Log($"⚠ Outbox Fetch Error: {ex.Message}");
            }
            // After an error this holds the rows read before the failure, possibly none.
            return list;
        }

        private static void MarkAsSynced(int outboxId)
        {
            try
            {
                using var conn = DatabaseHelper.GetConnection();
                conn.Open();
                using var cmd = new SQLiteCommand("UPDATE Outbox SET ProcessedAtUtc=@time WHERE OutboxId=@id", conn);
                // Stored as a UTC round-trip ISO 8601 string. Any non-null value keeps the row out
                // of the next GetPendingOutbox.
                cmd.Parameters.AddWithValue("@time", DateTime.UtcNow.ToString("o"));
                cmd.Parameters.AddWithValue("@id", outboxId);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logger.Log($"⚠ MarkAsSynced Error: {ex.Message}");
            }
        }

        /// <summary>
        /// Uses the caller's open connection and does not close it. Only the Students entity has a
        /// branch; records for any other entity name pass through without a write.
        /// </summary>
        private static void UpsertRecord(SQLiteConnection conn, string entity, Dictionary<string, object> record)
        {
            try
            {
                if (entity.Equals("Students", StringComparison.OrdinalIgnoreCase))
                {
                    // A record without a StudentId key throws here, and the catch skips it. The id
                    // is bound as text.
                    string id = record["StudentId"].ToString();
                    using var checkCmd = new SQLiteCommand("SELECT COUNT(*) FROM Students WHERE StudentId=@id", conn);
                    checkCmd.Parameters.AddWithValue("@id", id);
                    // SQLite returns COUNT(*) as a 64-bit integer, hence the cast to long. Zero
                    // means insert; any other count means update.
                    long exists = (long)checkCmd.ExecuteScalar();

                    if (exists == 0)
                    {
                        // INSERT
                        using var insertCmd = new SQLiteCommand(
                            "INSERT INTO Students (StudentId, StudentName, Class, Phone, Email) VALUES (@id, @name, @class, @ph, @em)", conn);
                        insertCmd.Parameters.AddWithValue("@id", id);
                        // Missing keys default to an empty string rather than NULL, so an update
                        // blanks any column absent from the incoming record.
                        insertCmd.Parameters.AddWithValue("@name", record.GetValueOrDefault("StudentName", ""));
                        insertCmd.Parameters.AddWithValue("@class", record.GetValueOrDefault("Class", ""));
                        insertCmd.Parameters.AddWithValue("@ph", record.GetValueOrDefault("Phone", ""));
                        insertCmd.Parameters.AddWithValue("@em", record.GetValueOrDefault("Email", ""));
                        insertCmd.ExecuteNonQuery();
                    }
                    else
                    {
                        // UPDATE
                        using var updateCmd = new SQLiteCommand(
                            "UPDATE Students SET StudentName=@name, Class=@class, Phone=@ph, Email=@em WHERE StudentId=@id", conn);
                        updateCmd.Parameters.AddWithValue("@id", id);
                        updateCmd.Parameters.AddWithValue("@name", record.GetValueOrDefault("StudentName", ""));
                        updateCmd.Parameters.AddWithValue("@class", record.GetValueOrDefault("Class", ""));
                        updateCmd.Parameters.AddWithValue("@ph", record.GetValueOrDefault("Phone", ""));
                        updateCmd.Parameters.AddWithValue("@em", record.GetValueOrDefault("Email", ""));
                        updateCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // The entity name is included in the log so a failed record can be traced to its
                // pull.
                Logger.Log($"⚠ Upsert {entity} Error: {ex.Message}");
            }
        }
    }

    /// <summary>
    /// Carries one Outbox row from GetPendingOutbox to the POST loop. Payload is sent as the JSON
    /// body, and Entity picks the endpoint.
    /// </summary>
    public class OutboxRecord
    {
        public int OutboxId { get; set; }
        public string RecordId { get; set; } = string.Empty;
        public string Entity { get; set; } = string.Empty;
        public string Operation { get; set; } = string.Empty;
        public string Payload { get; set; } = string.Empty;
    }
}
