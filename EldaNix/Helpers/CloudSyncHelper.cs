/*
 * Moves table data between the local database and a cloud HTTP API as JSON arrays of objects that
 * map column names to values. An upload flattens a DataTable into a list of dictionaries and POSTs
 * it to {ApiBaseUrl}/{entity}/sync-upload. A download GETs {entity}/sync-download and rebuilds a
 * DataTable from the returned list. Each public method catches its exceptions, logs them, and
 * reports failure as false or null instead of throwing. AutoSyncAllAsync runs only the uploads,
 * one after another.
 */
using System;
using System.Data;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using System.Text.Json;
using EldaNix.Utilities;

namespace EldaNix.Helpers
{
    /// <summary>
    /// CloudSyncHelper → सभी मास्टर और ट्रांजैक्शन डेटा को Cloud API से sync करता है।
    /// Local DB <-> Cloud DB दोनों direction में sync supported हैं।
    /// </summary>
    public static class CloudSyncHelper
    {
        /// <summary>
        /// The setting is read on every access, so a changed URL applies to the next request.
        /// Trailing slashes are trimmed, so appending "/entity" gives a single slash.
        /// </summary>
        public static string ApiBaseUrl => AppHelper.GetSystemSettings().ApiBaseUrl.TrimEnd('/');
        /// <summary>
        /// A single client is shared by all calls instead of one being created per request.
        /// </summary>
        private static readonly HttpClient http = new HttpClient();

        // -------------------- Upload Local Data --------------------
        public static async Task<bool> UploadDataAsync(string entityName, DataTable localData)
        {
            try
            {
                // A null or empty table counts as success: nothing is sent, and the caller sees
                // true.
                if (localData == null || localData.Rows.Count == 0)
                {
                    Logger.Log($"ℹ No local {entityName} records to upload.");
                    return true;
                }

                var jsonList = DataTableToList(localData);
                string url = $"{ApiBaseUrl}/{entityName}/sync-upload";
                var response = await http.PostAsJsonAsync(url, jsonList);

                // Any non-success status code is logged and returns false.
                if (response.IsSuccessStatusCode)
                {
                    Logger.Log($"✅ Uploaded {localData.Rows.Count} {entityName} records successfully.");
                    return true;
                }

                Logger.Log($"⚠ Upload failed for {entityName}: {response.StatusCode}");
                return false;
            }
            catch (Exception ex)
            {
                Logger.Log($"❌ UploadDataAsync Error ({entityName}): {ex.Message}");
                return false;
            }
        }

        // -------------------- Download Cloud Data --------------------
        public static async Task<DataTable> DownloadDataAsync(string entityName)
        {
            try
            {
                string url = $"{ApiBaseUrl}/{entityName}/sync-download";
                var response = await http.GetAsync(url);
                if (response.IsSuccessStatusCode)
                {
                    // Each JSON object becomes a dictionary, and under System.Text.Json its values
                    // arrive as JsonElement rather than native types.
                    var json = await response.Content.ReadFromJsonAsync<System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>>();
                    DataTable dt = ListToDataTable(json);
                    Logger.Log($"📥 Downloaded {dt.Rows.Count} {entityName} records from cloud.");
                    return dt;
                }

                Logger.Log($"⚠ Download failed for {entityName}: {response.StatusCode}");
                // Null means failure. A successful call with no records returns an empty table
                // instead.
                return null;
            }
            catch (Exception ex)
            {
                Logger.Log($"❌ DownloadDataAsync Error ({entityName}): {ex.Message}");
                return null;
            }
        }

        // -------------------- Helper Conversions --------------------
        private static System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> DataTableToList(DataTable dt)
        {
            var list = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>();
            foreach (DataRow row in dt.Rows)
            {
                var dict = new System.Collections.Generic.Dictionary<string, object>();
                foreach (DataColumn col in dt.Columns)
                {
                    // DBNull is turned into null so that the serializer writes JSON null.
                    dict[col.ColumnName] = row[col] is DBNull ? null : row[col];
                }
                list.Add(dict);
            }
            return list;
        }

        private static DataTable ListToDataTable(System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> list)
        {
            DataTable dt = new DataTable();
            // Null or empty input gives a table with no columns, not null.
            if (list == null || list.Count == 0)
                return dt;

            // Columns create करना
            foreach (var col in list[0].Keys)
                dt.Columns.Add(col);

            // Rows add करना
            foreach (var item in list)
            {
                var row = dt.NewRow();
                // Columns come only from the first object's keys and are created with the default
                // string type. A later object with an extra key makes row[kv.Key] throw, and
                // DownloadDataAsync catches that and returns null.
                foreach (var kv in item)
                    row[kv.Key] = kv.Value ?? DBNull.Value;
                dt.Rows.Add(row);
            }

            return dt;
        }

        // -------------------- Full Auto Sync --------------------
        public static async Task<bool> AutoSyncAllAsync()
        {
            try
            {
                Logger.Log("🔄 Starting full AutoSync...");

                // Example for Students
                bool ok = await UploadDataAsync("students", DatabaseHelper.GetDataTable("SELECT * FROM Students"));

                // Example for Teachers
                ok &= await UploadDataAsync("teachers", DatabaseHelper.GetDataTable("SELECT * FROM Staff"));

                Logger.Log("✅ AutoSync completed successfully.");
                // ok is true only if both uploads succeeded, because &= folds in the second
                // result. The completion message is logged either way.
                return ok;
            }
            catch (Exception ex)
            {
                Logger.Log($"❌ AutoSyncAllAsync Error: {ex.Message}");
                return false;
            }
        }
    }
}
