/*
 * Synchronises the local SQLite Students table with a remote API in both directions.
 * RunStudentSyncAsync first reads rows that are unsynced or flagged deleted, posts them as a JSON
 * array and, on a success status, sets IsSynced = 1 for each. It then fetches the server's updated
 * students and upserts them. The upsert only overwrites rows already marked synced, so a local
 * edit whose upload failed keeps IsSynced = 0 and is not replaced by the server copy. Every helper
 * catches and logs its own exceptions, so a failing step yields an empty or partial result and the
 * next step still runs.
 */
using System.Data.SQLite;
using EldaNix.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace ObneTo.Services
{
    public static class SyncManager
    {
        // 🗂 Local database path
        private static readonly string _dbPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments),
            "ZenneLor_Hybrid",
            "ObneTo",
            "Database",
            "school.db"
        );

        /// <summary>
        /// Main function — Sync Students between Offline and Server
        /// </summary>
        public static async Task RunStudentSyncAsync()
        {
            Console.WriteLine("🔄 Starting Student Sync...");

            // Upload runs before download, so rows just marked synced can be overwritten by the
            // server's copy within the same run.
            try
            {
                // 1️⃣ Collect modified students locally
                var modifiedStudents = GetModifiedStudents();

                // 2️⃣ Upload modified students to server
                if (modifiedStudents.Count > 0)
                {
                    Console.WriteLine($"⬆ Uploading {modifiedStudents.Count} modified students...");
                    await UploadStudentsAsync(modifiedStudents);
                }

                // 3️⃣ Download updated students from server
                Console.WriteLine("⬇ Downloading updates from server...");
                // This runs even if the upload failed, because UploadStudentsAsync swallows its
                // own errors.
                var serverStudents = await DownloadUpdatedStudentsAsync();

                // 4️⃣ Merge and save them locally
                if (serverStudents.Count > 0)
                {
                    Console.WriteLine($"⬇ Received {serverStudents.Count} new/updated students...");
                    // Saving happens only when the list is non-empty, which also covers every
                    // download failure.
                    SaveStudentsToDatabase(serverStudents);
                }

                Console.WriteLine("✅ Sync Completed!");
            }
            catch (Exception ex)
            {
                Console.WriteLine("❌ Sync Failed: " + ex.Message);
            }
        }

        #region 🔹 Offline → Server

        /// <summary>
        /// Reads the pending rows into models. A read error ends the loop, and whatever rows were
        /// read before it are still returned.
        /// </summary>
        private static List<StudentModel> GetModifiedStudents()
        {
            var list = new List<StudentModel>();

            try
            {
                using (var conn = new SQLiteConnection("Data Source=" + _dbPath + ";Version=3;"))
                {
                    conn.Open();

                    // A row with IsDeleted = 1 matches even after it has been marked synced, so
                    // deleted rows are selected again on every run.
                    string sql = "SELECT * FROM Students WHERE IsSynced = 0 OR IsDeleted = 1";
                    using (var cmd = new SQLiteCommand(sql, conn))
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A NULL column reads as DBNull, whose string form is empty, so text
                            // fields never hold null. An unparseable LastModifiedUtc becomes the
                            // current UTC time, and IsModified is true exactly when IsSynced is 0.
                            list.Add(new StudentModel
                            {
                                StudentId = reader["StudentId"]?.ToString() ?? "",
                                StudentName = reader["StudentName"]?.ToString() ?? "",
                                Gender = reader["Gender"]?.ToString() ?? "",
                                DOB = reader["DOB"]?.ToString() ?? "",
                                AadhaarNo = reader["AadhaarNo"]?.ToString() ?? "",
                                Class = reader["Class"]?.ToString() ?? "",
                                Section = reader["Section"]?.ToString() ?? "",
                                FatherName = reader["FatherName"]?.ToString() ?? "",
                                FatherAadhaarNo = reader["FatherAadhaarNo"]?.ToString() ?? "",
                                MotherName = reader["MotherName"]?.ToString() ?? "",
                                MotherAadhaarNo = reader["MotherAadhaarNo"]?.ToString() ?? "",
                                Phone = reader["Phone"]?.ToString() ?? "",
                                Email = reader["Email"]?.ToString() ?? "",
                                Address = reader["Address"]?.ToString() ?? "",
                                PostOffice = reader["PostOffice"]?.ToString() ?? "",
                                Tehsil = reader["Tehsil"]?.ToString() ?? "",
                                District = reader["District"]?.ToString() ?? "",
                                PinCode = reader["PinCode"]?.ToString() ?? "",
                                State = reader["State"]?.ToString() ?? "",
                                Country = reader["Country"]?.ToString() ?? "",
                                Religion = reader["Religion"]?.ToString() ?? "",
                                Category = reader["Category"]?.ToString() ?? "",
                                Caste = reader["Caste"]?.ToString() ?? "",
                                SRNNo = reader["SRNNo"]?.ToString() ?? "",
                                ApaarID = reader["ApaarID"]?.ToString() ?? "",
                                StateID = reader["StateID"]?.ToString() ?? "",
                                AdmissionDate = reader["AdmissionDate"]?.ToString() ?? "",
                                PhotoPath = reader["PhotoPath"]?.ToString() ?? "",
                                LastModifiedUtc = DateTime.TryParse(reader["LastModifiedUtc"]?.ToString(), out var lm)
                                                  ? lm : DateTime.UtcNow,
                                IsDeleted = Convert.ToInt32(reader["IsDeleted"]) == 1,
                                IsModified = Convert.ToInt32(reader["IsSynced"]) == 0
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("❌ GetModifiedStudents: " + ex.Message);
            }

            return list;
        }

        /// <summary>
        /// Sends all pending students in one POST. On a non-success status or an exception nothing
        /// is marked, so the same rows are selected again on the next run.
        /// </summary>
        private static async Task UploadStudentsAsync(List<StudentModel> students)
        {
            try
            {
                string serverUrl = EldaNix.Helpers.CloudSyncHelper.ApiBaseUrl + "/students/sync";
                using var client = new HttpClient();
                // The full models are serialized, so IsDeleted and IsModified are sent along with
                // each student.
                var json = JsonSerializer.Serialize(students);
                var content = new StringContent(json, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(serverUrl, content);
                // Any 2xx status counts as success, and the response body is not read.
                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine("✅ Students uploaded successfully!");
                    // Every uploaded StudentId is marked synced without comparing the row's
                    // current contents to what was sent.
                    MarkStudentsAsSynced(students);
                }
                else
                {
                    Console.WriteLine($"❌ Upload failed: {response.StatusCode}");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("❌ UploadStudentsAsync error: " + ex.Message);
            }
        }

        #endregion

        #region 🔹 Server → Offline

        /// <summary>
        /// Returns an empty list on a failed status, an exception or a JSON body of null, so the
        /// caller's Count check skips saving.
        /// </summary>
        private static async Task<List<StudentModel>> DownloadUpdatedStudentsAsync()
        {
            List<StudentModel> students = new();

            try
            {
                string serverUrl = EldaNix.Helpers.CloudSyncHelper.ApiBaseUrl + "/students/updated";
                using var client = new HttpClient();
                var response = await client.GetAsync(serverUrl);

                if (response.IsSuccessStatusCode)
                {
                    var jsonStr = await response.Content.ReadAsStringAsync();
                    // Default JsonSerializer options match property names case-sensitively, so the
                    // server's JSON keys must match StudentModel's property names exactly.
                    students = JsonSerializer.Deserialize<List<StudentModel>>(jsonStr)
                               ?? new List<StudentModel>();
                }
                else
                {
                    Console.WriteLine($"❌ Download failed: {response.StatusCode}");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("❌ DownloadUpdatedStudentsAsync error: " + ex.Message);
            }

            return students;
        }

        /// <summary>
        /// Upserts each student with its own auto-committed statement on one connection. If a later
        /// row throws, rows already written stay saved and the remaining ones are skipped.
        /// </summary>
        private static void SaveStudentsToDatabase(List<StudentModel> students)
        {
            try
            {
                using var conn = new SQLiteConnection("Data Source=" + _dbPath + ";Version=3;");
                conn.Open();

                foreach (var s in students)
                {
                    // ON CONFLICT(StudentId) needs a unique or primary-key constraint on
                    // StudentId, and the WHERE clause limits updates to rows already synced. For
                    // example, if a local row has IsSynced = 0 and the server sends the same id,
                    // the local row is left untouched. If the local row has IsSynced = 1, every
                    // column, including IsDeleted, is replaced and IsSynced stays 1.
                    string sql = @"
                        INSERT INTO Students
                        (StudentId, StudentName, DOB, Gender, AadhaarNo, Class, Section,
                         FatherName, FatherAadhaarNo, MotherName, MotherAadhaarNo,
                         Phone, Email, Address, PostOffice, Tehsil, District, PinCode,
                         State, Country, Religion, Category, Caste, SRNNo, ApaarID,
                         StateID, AdmissionDate, PhotoPath, LastModifiedUtc, IsDeleted, IsSynced)
                        VALUES
                        (@id, @name, @dob, @gender, @aadhaar, @class, @section,
                         @father, @fAadhaar, @mother, @mAadhaar,
                         @phone, @email, @addr, @post, @tehsil, @district, @pincode,
                         @state, @country, @religion, @category, @caste, @srn, @apaar,
                         @stateid, @adate, @photo, @lm, @del, @mod)
                        ON CONFLICT(StudentId) DO UPDATE SET
                         StudentName=excluded.StudentName, DOB=excluded.DOB, Gender=excluded.Gender, AadhaarNo=excluded.AadhaarNo,
                         Class=excluded.Class, Section=excluded.Section, FatherName=excluded.FatherName, FatherAadhaarNo=excluded.FatherAadhaarNo,
                         MotherName=excluded.MotherName, MotherAadhaarNo=excluded.MotherAadhaarNo, Phone=excluded.Phone, Email=excluded.Email,
                         Address=excluded.Address, PostOffice=excluded.PostOffice, Tehsil=excluded.Tehsil, District=excluded.District,
                         PinCode=excluded.PinCode, State=excluded.State, Country=excluded.Country, Religion=excluded.Religion,
                         Category=excluded.Category, Caste=excluded.Caste, SRNNo=excluded.SRNNo, ApaarID=excluded.ApaarID,
                         StateID=excluded.StateID, AdmissionDate=excluded.AdmissionDate, PhotoPath=excluded.PhotoPath,
                         LastModifiedUtc=excluded.LastModifiedUtc, IsDeleted=excluded.IsDeleted, IsSynced=excluded.IsSynced
                        WHERE Students.IsSynced = 1;";

                    // The using declaration disposes the command at the end of each iteration, so
                    // parameters never carry over between students.
                    using var cmd = new SQLiteCommand(sql, conn);
                    FillParameters(cmd, s);
                    cmd.ExecuteNonQuery();
                }

                Console.WriteLine("✅ Local database updated successfully!");
            }
            catch (Exception ex)
            {
                Console.WriteLine("❌ SaveStudentsToDatabase: " + ex.Message);
            }
        }

        /// <summary>
        /// Runs one UPDATE per student, and an id with no local row changes nothing.
        /// </summary>
        private static void MarkStudentsAsSynced(List<StudentModel> students)
        {
            try
            {
                using var conn = new SQLiteConnection("Data Source=" + _dbPath + ";Version=3;");
                conn.Open();

                foreach (var s in students)
                {
                    string sql = "UPDATE Students SET IsSynced = 1 WHERE StudentId = @id";
                    using var cmd = new SQLiteCommand(sql, conn);
                    cmd.Parameters.AddWithValue("@id", s.StudentId);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("❌ MarkStudentsAsSynced error: " + ex.Message);
            }
        }
        #endregion

        #region 🔧 Helpers
        /// <summary>
        /// Binds each named placeholder in the upsert. Null strings become empty strings, so these
        /// columns receive empty text rather than NULL.
        /// </summary>
        private static void FillParameters(SQLiteCommand cmd, StudentModel s)
        {
            cmd.Parameters.AddWithValue("@id", s.StudentId ?? "");
            cmd.Parameters.AddWithValue("@name", s.StudentName ?? "");
            cmd.Parameters.AddWithValue("@dob", s.DOB ?? "");
            cmd.Parameters.AddWithValue("@gender", s.Gender ?? "");
            cmd.Parameters.AddWithValue("@aadhaar", s.AadhaarNo ?? "");
            cmd.Parameters.AddWithValue("@class", s.Class ?? "");
            cmd.Parameters.AddWithValue("@section", s.Section ?? "");
            cmd.Parameters.AddWithValue("@father", s.FatherName ?? "");
            cmd.Parameters.AddWithValue("@fAadhaar", s.FatherAadhaarNo ?? "");
            cmd.Parameters.AddWithValue("@mother", s.MotherName ?? "");
            cmd.Parameters.AddWithValue("@mAadhaar", s.MotherAadhaarNo ?? "");
            cmd.Parameters.AddWithValue("@phone", s.Phone ?? "");
            cmd.Parameters.AddWithValue("@email", s.Email ?? "");
            cmd.Parameters.AddWithValue("@addr", s.Address ?? "");
            cmd.Parameters.AddWithValue("@post", s.PostOffice ?? "");
            cmd.Parameters.AddWithValue("@tehsil", s.Tehsil ?? "");
            cmd.Parameters.AddWithValue("@district", s.District ?? "");
            cmd.Parameters.AddWithValue("@pincode", s.PinCode ?? "");
            cmd.Parameters.AddWithValue("@state", s.State ?? "");
            cmd.Parameters.AddWithValue("@country", s.Country ?? "");
            cmd.Parameters.AddWithValue("@religion", s.Religion ?? "");
            cmd.Parameters.AddWithValue("@category", s.Category ?? "");
            cmd.Parameters.AddWithValue("@caste", s.Caste ?? "");
            cmd.Parameters.AddWithValue("@srn", s.SRNNo ?? "");
            cmd.Parameters.AddWithValue("@apaar", s.ApaarID ?? "");
            cmd.Parameters.AddWithValue("@stateid", s.StateID ?? "");
            cmd.Parameters.AddWithValue("@adate", s.AdmissionDate ?? "");
            cmd.Parameters.AddWithValue("@photo", s.PhotoPath ?? "");
            // The value is stored as text without fractional seconds or a time-zone marker, and
            // GetModifiedStudents later parses it back with DateTime.TryParse.
            cmd.Parameters.AddWithValue("@lm", s.LastModifiedUtc.ToString("yyyy-MM-dd HH:mm:ss"));
            cmd.Parameters.AddWithValue("@del", s.IsDeleted ? 1 : 0);
            // Every row written from the server is saved as synced. GetModifiedStudents therefore
            // does not select it for upload unless IsSynced is set back to 0 or the row is flagged
            // deleted.
            cmd.Parameters.AddWithValue("@mod", 1);
        }
        #endregion
    }
}
