/*
 * Puts the app's shared helpers behind one static class, with nested classes grouped by area:
 * database, students and staff, settings, messaging, marks, fees, attendance, export, print and
 * cloud. Most members pass the call straight to a helper. A few build their own SQL and run it
 * through DatabaseHelper: the student e-mail lookup, marks search and delete, the fee report, and
 * the attendance upsert and summary. SQL values are passed as (name, value) tuples.
 * Database.Initialize sets the database up once for the whole process, using a lock and a flag
 * that every caller shares; EnsureAllTables and EnsureTable(null) both go through it.
 */
using System.Data;
using System.Data.SQLite;
using EldaNix.Helpers;
using EldaNix.Models;

namespace EldaNix
{
    /// <summary>
    /// One entry point for the shared helpers: each member hands on to the helper that does the work.
    /// </summary>
    public static class AppMasterHelper
    {
        /// <summary>
        /// Rebuilt from DatabaseHelper.DbPath on every read. "Version=3" is the System.Data.SQLite
        /// keyword for the SQLite 3 file format.
        /// </summary>
        public static string ConnectionString => "Data Source=" + DatabaseHelper.DbPath + ";Version=3;";

        // ============================================================
        // 🗄 DATABASE
        // ============================================================
        public static class Database
        {
            /// <summary>
            /// Every thread shares this lock, so concurrent first calls to Initialize run
            /// InitializeDatabase one at a time.
            /// </summary>
            private static readonly object initLock = new();
            /// <summary>
            /// Becomes true only after InitializeDatabase has returned without throwing, so a
            /// failed setup is retried on the next call.
            /// </summary>
            private static bool initialized;

            public static string Path => DatabaseHelper.DbPath;

            public static SQLiteConnection GetConnection() => DatabaseHelper.GetConnection();

            public static DataTable GetDataTable(string sql, params (string name, object value)[] parameters) =>
                DatabaseHelper.GetDataTable(sql, parameters);

            public static int ExecuteNonQuery(string sql, params (string name, object value)[] parameters) =>
                DatabaseHelper.ExecuteNonQuery(sql, parameters);

            /// <summary>
            /// Converts the single value returned by the query to T. NULL becomes default(T), so
            /// the result can be 0 or null rather than an exception.
            /// </summary>
            public static T ExecuteScalar<T>(string sql, params (string name, object value)[] parameters)
            {
                object result = DatabaseHelper.ExecuteScalar(sql, parameters);
                // An aggregate over no rows gives NULL here. For example, MAX over an empty table
                // comes back as 0 when T is long.
                if (result == null || result == DBNull.Value) return default;
                // Converts the value SQLite returned, such as an Int64 count, into T (for example
                // int). Convert.ChangeType throws if the value cannot be converted to T.
                return (T)Convert.ChangeType(result, typeof(T));
            }

            /// <summary>Sets the database up once per run (every table of GetTableDefinitions).</summary>
            public static void Initialize()
            {
                lock (initLock)
                {
                    // Skips setup only when it has already run and the database file still exists.
                    // A deleted file makes the next call rebuild it.
                    if (initialized && File.Exists(Path)) return;
                    DatabaseHelper.InitializeDatabase();
                    initialized = true;
                }
            }

            /// <summary>
            /// Same effect as Initialize; kept as a second name for callers.
            /// </summary>
            public static void EnsureAllTables() => Initialize();

            /// <summary>
            /// With no name, runs the full Initialize. With a name, handles only that one table.
            /// </summary>
            public static void EnsureTable(string tableName = null)
            {
                if (tableName == null) { Initialize(); return; }
                // A name found in GetTableDefinitions is ensured with its own CREATE SQL; any
                // other name goes to DatabaseHelper.CreateTable.
                if (DatabaseHelper.GetTableDefinitions().TryGetValue(tableName, out string sql))
                    DatabaseHelper.EnsureTableExists(tableName, sql);
                else
                    DatabaseHelper.CreateTable(tableName);
            }
        }

        public static class LoggerService
        {
            public static void Log(string message) => DatabaseHelper.Log(message);
        }

        // ============================================================
        // 🎓 STUDENT / STAFF / SESSION
        // ============================================================
        public static class Student
        {
            public static void EnsureTable() => StudentHelper.EnsureTable();
            /// <summary>
            /// A null search is turned into an empty string before it reaches StudentHelper.
            /// </summary>
            public static DataTable GetList(string search = "") => StudentHelper.GetStudents(search ?? "");
            public static string GetName(string studentId) => StudentHelper.Get(studentId);
            public static string GetPhone(string studentId) => StudentHelper.GetStudentPhone(studentId);

            /// <summary>
            /// Returns "" both when no student matches (a null scalar) and when Email is NULL,
            /// because DBNull's ToString is empty.
            /// </summary>
            public static string GetStudentEmail(string studentId) =>
                DatabaseHelper.ExecuteScalar("SELECT Email FROM Students WHERE StudentId = @id;", ("@id", studentId))?.ToString() ?? "";
        }

        public static class Staff
        {
            /// <summary>
            /// Hands back the list from Helper.GetAllDesignations unchanged.
            /// </summary>
            public static List<string> GetDesignations() => Helper.GetAllDesignations();
        }

        public static class Session
        {
            /// <summary>
            /// Makes sure the session table exists on every call, so GetAll can run even on a new
            /// database.
            /// </summary>
            public static List<string> GetList()
            {
                SessionHelper.EnsureTable();
                return SessionHelper.GetAll();
            }
        }

        // ============================================================
        // 🏫 SETTINGS / USER
        // ============================================================
        public static class SystemInfo
        {
            /// <summary>
            /// Same call as App.GetSettings; both return AppHelper.GetSystemSettings().
            /// </summary>
            public static SystemSettingsModel GetSettings() => AppHelper.GetSystemSettings();
            public static string SchoolName => SystemDataHelper.SchoolName;
            public static string Address => SystemDataHelper.Address;
            public static string Get(string key) => SystemDataHelper.Get(key);
            /// <summary>
            /// Asks SystemDataHelper to reload, so SchoolName, Address and Get can see the new
            /// values.
            /// </summary>
            public static void Reload() => SystemDataHelper.ForceReload();
        }

        public static class App
        {
            /// <summary>
            /// Same call as SystemInfo.GetSettings.
            /// </summary>
            public static SystemSettingsModel GetSettings() => AppHelper.GetSystemSettings();
        }

        public static class CurrentUser
        {
            /// <summary>
            /// Read from AppSession each time, so it always reflects the user now signed in.
            /// </summary>
            public static string UserName => AppSession.UserName;
            public static bool IsAdmin => AppSession.IsAdmin;
        }

        public static class Validation
        {
            /// <summary>
            /// Plain pass-through to ValidationHelper.
            /// </summary>
            public static bool IsRequired(string text) => ValidationHelper.IsRequired(text);
            public static bool IsEmail(string email) => ValidationHelper.IsEmailValid(email);
        }

        // ============================================================
        // ✉ MESSAGING
        // ============================================================
        public static class Email
        {
            /// <summary>
            /// Blocks the caller until the send finishes. Task.Run starts the send on a thread-pool
            /// thread, so its continuations do not need the calling (for example UI) thread while
            /// that thread waits in GetResult.
            /// </summary>
            public static bool Send(string to, string subject, string body, string attachmentPath = null) =>
                Task.Run(() => EmailHelper.SendEmailAsync(to, subject, body, attachmentPath)).GetAwaiter().GetResult();

            /// <summary>
            /// Non-blocking form of Send; the caller awaits the bool.
            /// </summary>
            public static Task<bool> SendAsync(string to, string subject, string body, string attachmentPath = null) =>
                EmailHelper.SendEmailAsync(to, subject, body, attachmentPath);
        }

        public static class SMS
        {
            /// <summary>
            /// Pass-through; the returned task carries the helper's success flag.
            /// </summary>
            public static Task<bool> SendAsync(string mobile, string message) => SMSHelper.SendSMSAsync(mobile, message);
        }

        public static class WhatsApp
        {
            /// <summary>
            /// Pass-through to WhatsAppHelper.SmartSendAsync.
            /// </summary>
            public static Task SmartSendAsync(string mobile, string message) => WhatsAppHelper.SmartSendAsync(mobile, message);
        }

        // ============================================================
        // 📝 MARKS (Exam_Marks)
        // ============================================================
        public static class Marks
        {
            /// <summary>
            /// Wraps the filter in % on both sides and matches it as a substring of any of four
            /// columns, newest Id first. An empty filter becomes "%%", which matches every row
            /// where at least one of those columns is non-NULL. A % or _ typed in the filter acts
            /// as a wildcard.
            /// </summary>
            public static DataTable GetList(string filter = "") =>
                DatabaseHelper.GetDataTable(@"SELECT * FROM Exam_Marks
                    WHERE StudentId LIKE @f OR Subject LIKE @f OR ExamType LIKE @f OR ClassName LIKE @f
                    ORDER BY Id DESC;", ("@f", "%" + (filter ?? "") + "%"));

            /// <summary>
            /// True only when a row with this Id was removed; an unknown Id returns false.
            /// </summary>
            public static bool Delete(int id) =>
                DatabaseHelper.ExecuteNonQuery("DELETE FROM Exam_Marks WHERE Id = @id;", ("@id", id)) > 0;
        }

        // ============================================================
        // 💰 FEES
        // ============================================================
        public static class FeeHead
        {
            /// <summary>
            /// Pass-through to FeeHeadHelper.EnsureTable.
            /// </summary>
            public static void Ensure() => FeeHeadHelper.EnsureTable();
            public static List<string> GetList() => FeeHeadHelper.GetAll();
        }

        public static class Fee
        {
            /// <summary>FeeCollection rows; an empty filter (or UIHelper's prompt text) means all.</summary>
            public static DataTable GetFeeReportData(string className, string feeHead, string paymentMode, DateTime? from, DateTime? to)
            {
                // A filter counts as chosen unless it is blank, begins with "Select" (any case),
                // or is exactly "All". For example, "Select Class" or "All" adds no Class
                // condition.
                static bool chosen(string value) =>
                    !string.IsNullOrWhiteSpace(value) && !value.StartsWith("Select", StringComparison.OrdinalIgnoreCase) && value != "All";

                // "WHERE 1=1" lets every optional condition below start with AND, whichever ones
                // are added.
                string sql = @"SELECT ReceiptNo, StudentId, StudentName, Class, FeeHead, AmountPaid, PaymentMode, PaymentDate, Remarks
                               FROM FeeCollection WHERE 1=1";
                // Only filters that are actually used add a parameter, so the list always matches
                // the placeholders in sql.
                var args = new List<(string, object)>();
                if (chosen(className)) { sql += " AND Class = @cls"; args.Add(("@cls", className)); }
                if (chosen(feeHead)) { sql += " AND FeeHead = @head"; args.Add(("@head", feeHead)); }
                if (chosen(paymentMode)) { sql += " AND PaymentMode = @mode"; args.Add(("@mode", paymentMode)); }
                // Both sides go through SQLite date(), so the time part of PaymentDate is ignored
                // and the bounds include whole days. For example, to = 31 March still keeps a
                // payment made at 18:00 on 31 March. A stored value date() cannot parse gives NULL
                // and is dropped whenever a date bound is set.
                if (from.HasValue) { sql += " AND date(PaymentDate) >= date(@from)"; args.Add(("@from", from.Value.ToString("yyyy-MM-dd"))); }
                if (to.HasValue) { sql += " AND date(PaymentDate) <= date(@to)"; args.Add(("@to", to.Value.ToString("yyyy-MM-dd"))); }
                // Newest payment first; ReceiptNo descending orders payments made on the same
                // PaymentDate.
                return DatabaseHelper.GetDataTable(sql + " ORDER BY PaymentDate DESC, ReceiptNo DESC;", args.ToArray());
            }
        }

        // ============================================================
        // 🕒 STAFF ATTENDANCE
        // ============================================================
        public static class Attendance
        {
            /// <summary>Marks (or re-marks) a staff member's attendance for one day.</summary>
            public static bool Mark(string staffId, string staffName, string department, DateTime date, string status,
                string remarks, string mode, string photoPath, string latitude, string longitude)
            {
                // The day is stored as yyyy-MM-dd text, so a row is found again only through this
                // exact format.
                string day = date.ToString("yyyy-MM-dd");
                // Both the UPDATE and the INSERT below use this array. @now appears only in the
                // INSERT, so CreatedOn keeps the time the day was first marked.
                var args = new (string, object)[]
                {
                    ("@id", staffId), ("@name", staffName), ("@dept", department), ("@date", day), ("@status", status),
                    ("@remarks", remarks), ("@mode", mode), ("@photo", photoPath), ("@lat", latitude), ("@lng", longitude),
                    ("@now", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                };
                // Tries first to overwrite the row for this staff member and day.
                int updated = DatabaseHelper.ExecuteNonQuery(@"UPDATE StaffAttendance SET StaffName=@name, Department=@dept,
                    Status=@status, Remarks=@remarks, Mode=@mode, PhotoPath=@photo, Latitude=@lat, Longitude=@lng
                    WHERE StaffId=@id AND AttendanceDate=@date;", args);
                // A changed row means the day was already marked, so no second row is inserted.
                if (updated > 0) return true;
                // No row existed for that staff member and day, so a new one is inserted. The
                // result is true if that insert added a row.
                return DatabaseHelper.ExecuteNonQuery(@"INSERT INTO StaffAttendance
                    (StaffId, StaffName, Department, AttendanceDate, Status, Remarks, Mode, PhotoPath, Latitude, Longitude, CreatedOn)
                    VALUES (@id, @name, @dept, @date, @status, @remarks, @mode, @photo, @lat, @lng, @now);", args) > 0;
            }

            /// <summary>Present, Absent, Late and Leave counts of one day.</summary>
            public static (int, int, int, int) GetSummary(DateTime date)
            {
                // Returns one row per distinct Status value for that day, with its count.
                var dt = DatabaseHelper.GetDataTable(
                    "SELECT Status, COUNT(*) AS Cnt FROM StaffAttendance WHERE AttendanceDate = @date GROUP BY Status;",
                    ("@date", date.ToString("yyyy-MM-dd")));
                // Matches Status case-insensitively and adds up every group that matches. A status
                // with no rows counts 0, and statuses other than the four asked for are left out.
                int count(string status) => dt.AsEnumerable()
                    .Where(r => string.Equals(r["Status"]?.ToString(), status, StringComparison.OrdinalIgnoreCase))
                    .Sum(r => Convert.ToInt32(r["Cnt"]));
                // Tuple order is Present, Absent, Late, Leave.
                return (count("Present"), count("Absent"), count("Late"), count("Leave"));
            }
        }

        // ============================================================
        // 📤 EXPORT / PRINT / CLOUD
        // ============================================================
        public static class Export
        {
            /// <summary>A full path, or a bare name saved as .xlsx in the user's documents.</summary>
            public static void ToExcel(DataTable table, string pathOrName)
            {
                // A bare name has an empty directory part (a root path gives null), so it is
                // placed in the user's Documents folder. For example, "Fees" becomes
                // Documents\Fees.xlsx, "Fees.csv" keeps its extension, and "D:\out\Fees.xlsx" is
                // used unchanged.
                if (string.IsNullOrEmpty(System.IO.Path.GetDirectoryName(pathOrName)))
                    pathOrName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                        System.IO.Path.HasExtension(pathOrName) ? pathOrName : pathOrName + ".xlsx");
                ExportHelper.ExportToExcel(table, pathOrName);
            }
        }

        public static class Print
        {
            /// <summary>
            /// Pass-through to PrintHelper.PrintText.
            /// </summary>
            public static void PrintText(string title, string content) => PrintHelper.PrintText(title, content);
            public static void ShowSettings() => PrintHelper.ShowPrinterSettings();
        }

        public static class Cloud
        {
            /// <summary>
            /// Runs CloudSyncHelper.AutoSyncAllAsync; the bool comes from that helper.
            /// </summary>
            public static Task<bool> AutoSyncAsync() => CloudSyncHelper.AutoSyncAllAsync();
        }
    }
}
