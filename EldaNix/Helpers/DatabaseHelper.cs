/*
 * Keeps one local SQLite file for the application. It builds its folder tree, takes a timestamped
 * copy of the file, creates or extends every table from a fixed set of CREATE statements, seeds
 * starting rows, and offers small query wrappers for the rest of the program. InitializeDatabase
 * drives start-up in this order: folders, file, backup, then each definition through
 * EnsureTableStructure and SyncTableColumns, then InsertDefaultRecords. The only shared state is
 * the set of static path fields. Each database method except SyncTableColumns, which borrows its
 * caller's connection, creates and disposes its own. Most methods catch their own exceptions and
 * report them through Log to a text file, so callers see failure only as false, 0, null or an
 * empty result.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;

namespace EldaNix.Helpers
{
    /// <summary>
    /// Nothing is cached between calls. Two calls never share a connection or a transaction, so
    /// each statement run through this class is committed on its own and cannot be rolled back
    /// together with another.
    /// </summary>
    public static class DatabaseHelper
    {
        // 🔸 Path (Common Documents - All Users)
        private static readonly string BaseFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments),
            "ZenneLor_Hybrid",
            "ObneTo",
            "Database"
        );

        /// <summary>
        /// Static field initializers run in textual order, so BaseFolder must stay declared above
        /// these three fields. If it were moved below them, it would still be null when
        /// Path.Combine runs here, and the class would fail to initialize on first use.
        /// CommonDocuments is one folder for all users of the machine, so every Windows account
        /// opens the same school.db.
        /// </summary>
        public static readonly string DbPath = Path.Combine(BaseFolder, "school.db");
        /// <summary>
        /// Each BackupDatabase call adds one file here. Nothing in this class deletes old copies,
        /// so the folder grows by one file per start-up.
        /// </summary>
        private static readonly string BackupFolder = Path.Combine(BaseFolder, "Backup");
        /// <summary>
        /// Holds db_log.txt, the only place where the caught exceptions of this class are reported.
        /// </summary>
        private static readonly string LogFolder = Path.Combine(BaseFolder, "Logs");

        /// <summary>
        /// Get a live SQLite connection.
        /// </summary>
        public static SQLiteConnection GetConnection()
        {
            // Each call returns a new connection that is not yet open. The caller owns it, must
            // call Open before running commands, and must dispose it. A data adapter is the
            // exception to Open, as GetDataTable relies on. Version=3 selects the SQLite 3 file
            // format.
            return new SQLiteConnection($"Data Source={DbPath};Version=3;");
        }

        // ============================================================
        // 📁 DATABASE FILE PATH
        // ============================================================
        public static string GetDatabasePath()
        {
            // Returns the same string as the public DbPath field, so callers can use either one.
            return DbPath;
        }

        // ============================================================
        // 🧱 INIT / MIGRATION
        // ============================================================
        public static void InitializeDatabase()
        {
            // Only the folder and file steps below can throw into this catch. BackupDatabase,
            // EnsureTableStructure and InsertDefaultRecords each log their own failures, so one
            // failing table does not stop the tables after it.
            try
            {
                // CreateDirectory does nothing when the folder already exists, so these calls are
                // harmless on every start. BaseFolder must exist before CreateFile can write
                // school.db into it.
                Directory.CreateDirectory(BaseFolder);
                Directory.CreateDirectory(BackupFolder);
                Directory.CreateDirectory(LogFolder);

                // The file is created only when missing, so existing data is never replaced here.
                if (!File.Exists(DbPath))
                {
                    // CreateFile writes an empty file with no tables. The loop below then fills in
                    // the schema.
                    SQLiteConnection.CreateFile(DbPath);
                    Log("✅ New database file created.");
                }

                // The backup runs before any CREATE or ALTER statement of this start, so the copy
                // holds the file as it was before this run's schema changes. On a first run it
                // copies the empty file just created.
                BackupDatabase();

                // A new dictionary is built on each call. Each entry is the name to pass as
                // tableName with its CREATE statement.
                var tables = GetTableDefinitions();
                // Each entry gets a create-if-missing and then a column sync. The
                // idx_unique_student entry also goes through here: its CREATE UNIQUE INDEX runs,
                // and ExtractColumns finds no column lines in it, so no ALTER is attempted.
                foreach (var table in tables)
                    EnsureTableStructure(table.Key, table.Value);

                // This step must come after the table loop, because it counts rows in
                // SystemSettings and SuperAdmin. If either table is missing, the COUNT query
                // throws.
                InsertDefaultRecords();
            }
            catch (Exception ex)
            {
                // Only the message is logged and nothing is rethrown. Start-up goes on with
                // whatever steps finished before the failure.
                Log("❌ InitializeDatabase failed: " + ex.Message);
            }
        }

        // ============================================================
        // 🔧 ENSURE STRUCTURE
        // ============================================================
        private static void EnsureTableStructure(string tableName, string createSQL)
        {
            // One connection serves both the CREATE statement and the column sync, so the sync
            // reads the table as this CREATE left it.
            try
            {
                using var con = GetConnection();
                con.Open();

                // CREATE TABLE IF NOT EXISTS leaves an existing table untouched even when its
                // columns differ from createSQL. Adding missing columns is left to
                // SyncTableColumns. Dropped, renamed or retyped columns are never reconciled
                // anywhere in this class.
                using (var cmd = new SQLiteCommand(createSQL, con))
                    cmd.ExecuteNonQuery();

                // This line is reached only if the CREATE succeeded. An exception there jumps to
                // the catch and skips the sync.
                SyncTableColumns(con, tableName, createSQL);
            }
            catch (Exception ex)
            {
                // The exception is logged and absorbed, so EnsureTableExists, which calls this
                // method, cannot see it.
                Log($"❌ EnsureTableStructure({tableName}) failed: {ex.Message}");
            }
        }

        /// <summary>
        /// Adds every column named in createSQL that the live table lacks, using ALTER TABLE ADD
        /// COLUMN. Existing columns are never removed, renamed or retyped, and existing rows keep
        /// their values.
        /// </summary>
        private static void SyncTableColumns(SQLiteConnection con, string tableName, string createSQL)
        {
            try
            {
                // Primary-key lines and lines without TEXT, INTEGER or REAL are not in this list,
                // so such columns are never added by the sync.
                var expectedCols = ExtractColumns(createSQL);
                var existingCols = new List<string>();

                using (var cmd = new SQLiteCommand($"PRAGMA table_info({tableName});", con))
                using (var rd = cmd.ExecuteReader())
                    while (rd.Read())
                        existingCols.Add(rd["name"].ToString());

                // This flag makes the dialog below appear once per table, however many columns
                // that table gained.
                bool colAdded = false;

                foreach (var col in expectedCols)
                {
                    // List.Contains compares exactly and case-sensitively with the names SQLite
                    // reports.
                    if (!existingCols.Contains(col))
                    {
                        // Finds the first line whose trimmed start is the column name followed by
                        // a space, compared ignoring case. If no line matches, line is empty, so
                        // the column gets TEXT and no default.
                        string line = createSQL.Split('\n')
                            .FirstOrDefault(l => l.TrimStart().StartsWith(col + " ", StringComparison.OrdinalIgnoreCase)) ?? "";

                        // The type is chosen by the first keyword found, checked in the order
                        // INTEGER, REAL, BLOB, and falls back to TEXT. The search is
                        // case-sensitive and covers the whole line, including any trailing --
                        // comment. For example, "Capacity INTEGER DEFAULT 0," gives INTEGER.
                        string type = "TEXT";
                        if (line.Contains("INTEGER")) type = "INTEGER";
                        else if (line.Contains("REAL")) type = "REAL";
                        else if (line.Contains("BLOB")) type = "BLOB";

                        string def = "";
                        // Trace for "    Role TEXT DEFAULT 'User',": the index finds " DEFAULT ".
                        // The steps below turn " DEFAULT 'User'," into "DEFAULT 'User'", and the
                        // statement becomes ALTER TABLE UserManagement ADD COLUMN Role TEXT
                        // DEFAULT 'User';
                        int defIdx = line.IndexOf(" DEFAULT ", StringComparison.OrdinalIgnoreCase);
                        if (defIdx >= 0)
                        {
                            // The cut at "--" happens before the trims, so a trailing comment is
                            // removed first. "TotalMarks REAL DEFAULT 0,  -- Auto (Theory +
                            // Practical + IA)" becomes " DEFAULT 0,  ", then "DEFAULT 0,", then
                            // "DEFAULT 0". The brackets in the comment are already gone before the
                            // check on the next line.
                            def = line.Substring(defIdx).Split(new[] { "--" }, StringSplitOptions.None)[0].Trim().TrimEnd(',').Trim();
                            // SQLite refuses ALTER TABLE ADD COLUMN with an expression default in
                            // brackets or a CURRENT_TIME, CURRENT_DATE or CURRENT_TIMESTAMP
                            // default. Such defaults, for example "DEFAULT (datetime('now'))", are
                            // therefore dropped, and the added column has no default.
                            if (def.Contains("(") || def.IndexOf("CURRENT_", StringComparison.OrdinalIgnoreCase) >= 0) def = "";
                        }

                        // Only the type and the DEFAULT clause are carried over. NOT NULL, UNIQUE
                        // and REFERENCES on the line are not. "UserRole TEXT NOT NULL DEFAULT
                        // 'SuperAdmin'," becomes ADD COLUMN UserRole TEXT DEFAULT 'SuperAdmin'.
                        // Existing rows get the default, or NULL when there is none. If this
                        // statement throws, the loop stops: columns after it are not added, and
                        // the dialog is not shown.
                        using (var alterCmd = new SQLiteCommand($"ALTER TABLE {tableName} ADD COLUMN {col} {type} {def};", con))
                            alterCmd.ExecuteNonQuery();

                        // One log line is written per column actually added.
                        Log($"🧩 Added column '{col}' in '{tableName}'.");
                        colAdded = true;
                    }
                }

                if (colAdded)
                {
                    // The modal dialog blocks this thread until the user presses OK, so
                    // InitializeDatabase pauses once for each table that gained columns.
                    MessageBox.Show(
                        $"✅ Database Updated:\nTable: {tableName}\nNew Columns Added Successfully!",
                        "Database Upgrade",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Columns added before the failure remain in place, because each ALTER statement
                // commits on its own.
                Log($"❌ SyncTableColumns({tableName}) failed: {ex.Message}");
            }
        }

        /// <summary>
        /// Accepts any name and SQL pair, including tables not in GetTableDefinitions, and runs the
        /// same create-then-sync path.
        /// </summary>
        public static bool EnsureTableExists(string tableName, string createSQL)
        {
            try
            {
                // EnsureTableStructure logs and absorbs its own exceptions, and Log never throws.
                // So true here means the step ran, not that the table now matches createSQL. The
                // log file shows whether it did.
                EnsureTableStructure(tableName, createSQL);
                Log($"✅ Table '{tableName}' verified/updated.");
                return true;
            }
            catch (Exception ex)
            {
                Log($"❌ EnsureTableExists({tableName}) failed: {ex.Message}");
                return false;
            }
        }

        // ============================================================
        // 🧩 SINGLE TABLE CONTROLS
        // ============================================================
        public static bool CreateTable(string tableName)
        {
            try
            {
                // The name must match a key exactly, since the default dictionary comparer is
                // case-sensitive. An unknown name returns false without opening a connection.
                var tables = GetTableDefinitions();
                if (!tables.ContainsKey(tableName))
                {
                    Log($"⚠️ Table '{tableName}' not defined in GetTableDefinitions.");
                    return false;
                }

                using (var con = GetConnection())
                {
                    con.Open();
                    // Only the CREATE statement runs, with no column sync. Because of IF NOT
                    // EXISTS, an existing table is left as it is and the method still returns
                    // true.
                    using (var cmd = new SQLiteCommand(tables[tableName], con))
                    {
                        cmd.ExecuteNonQuery();
                        Log($"✅ Table '{tableName}' created successfully.");
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log($"❌ CreateTable({tableName}) failed: {ex.Message}");
                return false;
            }
        }

        public static bool DeleteTable(string tableName)
        {
            try
            {
                using (var con = GetConnection())
                {
                    con.Open();
                    // Wraps the name in double quotes and doubles any quote inside it, so my"tbl
                    // becomes "my""tbl" and is read as a single identifier.
                    string quotedName = "\"" + tableName.Replace("\"", "\"\"") + "\"";
                    // Because of IF EXISTS, a missing table is not an error, so the method returns
                    // true in that case too.
                    using (var cmd = new SQLiteCommand($"DROP TABLE IF EXISTS {quotedName};", con))
                    {
                        cmd.ExecuteNonQuery();
                        Log($"🗑 Table '{tableName}' deleted successfully.");
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log($"❌ DeleteTable({tableName}) failed: {ex.Message}");
                return false;
            }
        }

        public static bool RecreateTable(string tableName)
        {
            try
            {
                // The result of DeleteTable is ignored, and the drop happens before the definition
                // lookup. A name absent from GetTableDefinitions is therefore dropped and not
                // recreated, and CreateTable returns false. For a known name, the table comes back
                // empty: all its rows are lost.
                DeleteTable(tableName);
                return CreateTable(tableName);
            }
            catch (Exception ex)
            {
                Log($"❌ RecreateTable({tableName}) failed: {ex.Message}");
                return false;
            }
        }

        // ============================================================
        // 🧱 HELPERS
        // ============================================================
        private static List<string> ExtractColumns(string sql)
        {
            // Reads column names from a CREATE statement one line at a time, in the order they
            // appear. The result is what SyncTableColumns compares against the live table.
            var cols = new List<string>();
            foreach (var line in sql.Split('\n'))
            {
                var trimmed = line.Trim();
                // Header, bracket and closing lines carry no column. Primary-key lines are skipped
                // because SQLite cannot add a PRIMARY KEY column with ALTER TABLE, so those
                // columns are never in the list. For example, "Key TEXT PRIMARY KEY" in SyncMeta
                // is skipped.
                if (trimmed.StartsWith("CREATE") || trimmed.StartsWith("(") || trimmed.StartsWith(");") || trimmed.Contains("PRIMARY KEY"))
                    continue;
                // Only these three type words count, matched case-sensitively. Lines such as
                // FOREIGN KEY or UNIQUE(...) contain none of them and are ignored.
                if (trimmed.Contains("TEXT") || trimmed.Contains("INTEGER") || trimmed.Contains("REAL"))
                {
                    // The first word of the trimmed line, with commas removed, is taken as the
                    // name: "FeeAmount REAL DEFAULT 0," gives FeeAmount.
                    string colName = trimmed.Split(' ', StringSplitOptions.RemoveEmptyEntries)[0].Replace(",", "");
                    cols.Add(colName);
                }
            }
            // An empty list means the sync has nothing to add. This is the case for the index
            // entry, whose lines contain no type words.
            return cols;
        }

        // ============================================================
        // 🏗 TABLE DEFINITIONS (Complete Fixed Version)
        // ============================================================
        public static Dictionary<string, string> GetTableDefinitions()
        {
            return new Dictionary<string, string>
            {
                // 1️⃣ SystemSettings
                ["SystemSettings"] = @"
                CREATE TABLE IF NOT EXISTS SystemSettings (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    Name TEXT NOT NULL,
                    Address TEXT,
                    City TEXT,
                    PinCode TEXT,
                    State TEXT,
                    Country TEXT,
                    Phone TEXT,
                    Email TEXT,
                    UPI TEXT,
                    Prefix TEXT,
                    MailProvider TEXT,
                    MailAppPassword TEXT,
                    Registration TEXT,
                    LogoPath TEXT,
                    LastUpdated TEXT,
                    ApiBaseUrl TEXT,
                    SyncStatus TEXT DEFAULT 'Pending',
                    LastSyncedUtc TEXT
                );",

                // 2️⃣ UserManagement
                ["UserManagement"] = @"
CREATE TABLE IF NOT EXISTS UserManagement (
    UserId TEXT PRIMARY KEY,
    UserName TEXT UNIQUE,
    Password TEXT,
    Mobile TEXT,
    Email TEXT,

    -- ✅ Default role 'User', SuperAdmin aap manually assign karenge
    Role TEXT DEFAULT 'User',

    IsActive INTEGER DEFAULT 1,
    IsActivated INTEGER DEFAULT 0,
    ActivationDate TEXT,
    ExpiryDate TEXT,

    PhotoPath TEXT,
    CreatedOn TEXT,
    LastLogin TEXT,

    -- ✅ Subscription Payment Approval Flag
    PaymentApproved INTEGER DEFAULT 0,

    SyncStatus TEXT DEFAULT 'Pending'
);",

                // 3️⃣ Security
                ["Security"] = @"
                CREATE TABLE IF NOT EXISTS Security (
                    SecurityId TEXT PRIMARY KEY,
                    UserId TEXT,
                    ParentModule TEXT,
                    SubModule TEXT,
                    CanAccess INTEGER DEFAULT 0
                );",

                // 4️⃣ Preferences
                ["Preferences"] = @"
                CREATE TABLE IF NOT EXISTS Preferences (
                    PrefId INTEGER PRIMARY KEY AUTOINCREMENT,
                    SchoolName TEXT,
                    Address TEXT,
                    ContactNumber TEXT,
                    Email TEXT,
                    DefaultCurrency TEXT,
                    DateFormat TEXT,
                    Theme TEXT,
                    FooterNote TEXT,
                    LastUpdated TEXT
                );",

                // 🎓 SECTION: STUDENTS MODULE
                ["Students"] = @"
                CREATE TABLE IF NOT EXISTS Students (
                    StudentId TEXT PRIMARY KEY,
                    StudentName TEXT,
                    DOB TEXT,
                    Gender TEXT,
                    AadhaarNo TEXT,
                    Class TEXT,
                    Section TEXT,
                    RollNo TEXT,
                    FatherName TEXT,
                    FatherAadhaarNo TEXT,
                    MotherName TEXT,
                    MotherAadhaarNo TEXT,
                    Phone TEXT,
                    Email TEXT,
                    Address TEXT,
                    PostOffice TEXT,
                    Tehsil TEXT,
                    District TEXT,
                    PinCode TEXT,
                    State TEXT,
                    Country TEXT,
                    Religion TEXT,
                    Category TEXT,
                    Caste TEXT,
                    SRNNo TEXT,
                    ApaarID TEXT,
                    StateID TEXT,
                    AdmissionDate TEXT,
                    OldRegisterationNo TEXT,
                    OldRegisterationDate TEXT,
                    PhotoPath TEXT,
                    LastModifiedUtc TEXT,
                    IsDeleted INTEGER DEFAULT 0,
                    IsSynced INTEGER DEFAULT 0
                );",

                ["StudentAttendance"] = @"
                CREATE TABLE IF NOT EXISTS StudentAttendance (
                    ID INTEGER PRIMARY KEY AUTOINCREMENT,
                    StudentID TEXT NOT NULL,
                    Student NameTEXT NOT NULL,
                    Class TEXT NOT NULL,
                    AttendanceDate TEXT NOT NULL,
                    Status TEXT NOT NULL,
                    Remarks TEXT,
                    UNIQUE(StudentID, AttendanceDate)
                );",

                ["StudentMarks"] = @"
                CREATE TABLE IF NOT EXISTS StudentMarks (
                    MarkId INTEGER PRIMARY KEY AUTOINCREMENT,
                    StudentId TEXT,
                    Semester INTEGER,
                    ExamName TEXT,
                    Subject TEXT,
                    MaxMarks REAL,
                    MarksObtained REAL,
                    Percentage REAL,
                    Grade TEXT,
                    Session TEXT,
                    CreatedOn TEXT
                );",

                ["StudentPromotions"] = @"
                CREATE TABLE IF NOT EXISTS StudentPromotions (
                    PromotionId INTEGER PRIMARY KEY AUTOINCREMENT,
                    StudentId TEXT,
                    FromClass TEXT,
                    ToClass TEXT,
                    FromSession TEXT,
                    ToSession TEXT,
                    PromotionType TEXT,
                    Criteria REAL,
                    PromotedOn TEXT,
                    Status TEXT
                );",

                ["StudentReports"] = @"
                CREATE TABLE IF NOT EXISTS StudentReports (
                    ReportId INTEGER PRIMARY KEY AUTOINCREMENT,
                    ReportName TEXT,
                    GeneratedOn TEXT,
                    TotalStudents INTEGER,
                    Description TEXT
                );",

                // ============================================================
                // 🧑‍🏫 SECTION: STAFF MODULE
                // ============================================================
                ["Staff"] = @"
                CREATE TABLE IF NOT EXISTS Staff (
                    ID INTEGER PRIMARY KEY AUTOINCREMENT,
                    StaffId TEXT UNIQUE,
                    FullName TEXT,
                    FatherName TEXT,
                    Gender TEXT,
                    DOB TEXT,
                    Qualification TEXT,
                    Designation TEXT,
                    Subjects TEXT,
                    ExperienceYears REAL,
                    ExperienceMonths INTEGER,
                    Phone TEXT,
                    Email TEXT,
                    Address TEXT,
                    City TEXT,
                    State TEXT,
                    StateId TEXT,
                    PinCode TEXT,
                    Country TEXT,
                    NationalId TEXT,
                    PANCard TEXT,
                    JoiningDate TEXT,
                    LastModifiedUtc TEXT,
                    Photo TEXT,
                    PhotoPath TEXT,
                    IsDeleted INTEGER DEFAULT 0,
                    IsSynced INTEGER DEFAULT 0
                );",

                // =========================
                // 💰 FEE MODULE STARTS HERE
                // =========================
                ["FeeHeadMaster"] = @"
                CREATE TABLE IF NOT EXISTS FeeHeadMaster (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    HeadName TEXT UNIQUE NOT NULL,
                    CreatedOn TEXT NOT NULL
                );",
                ["FeeStructure"] = @"
                CREATE TABLE IF NOT EXISTS FeeStructure (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    Class TEXT,
                    Session TEXT,
                    FeeHead TEXT,
                    Amount REAL,
                    CreatedOn TEXT
                );",

                ["FeeCollection"] = @"
            CREATE TABLE IF NOT EXISTS FeeCollection (
                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                ReceiptNo TEXT,
                StudentId TEXT,
                StudentName TEXT,
                Class TEXT,
                Quantity TEXT,
                FeeHead TEXT,
                FeeAmount REAL DEFAULT 0,
                AmountPaid REAL,
                PaymentMode TEXT,
                PaymentType TEXT,
                FromMonth TEXT,
                Discount REAL DEFAULT 0, 
                ToMonth TEXT,
                PaymentDate TEXT,
                Remarks TEXT,
                CreatedAt TEXT
            );",
                ["PaymentModeMaster"] = @"
                CREATE TABLE IF NOT EXISTS PaymentModeMaster (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    ModeName TEXT UNIQUE,
                    CreatedOn TEXT DEFAULT CURRENT_TIMESTAMP
                );",

                ["SessionMaster"] = @"
                CREATE TABLE IF NOT EXISTS SessionMaster (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    SessionName TEXT UNIQUE,
                    StartDate TEXT,
                    EndDate TEXT,
                    IsActive INTEGER DEFAULT 1
                );",

                ["SyncMeta"] = @"
                CREATE TABLE IF NOT EXISTS SyncMeta (
                    Key TEXT PRIMARY KEY,
                    Value TEXT
                );",
                ["Outbox"] = @"
                CREATE TABLE IF NOT EXISTS Outbox (
                    OutboxId INTEGER PRIMARY KEY AUTOINCREMENT,
                    RecordId TEXT,
                    Entity TEXT,
                    Operation TEXT,
                    Payload TEXT,
                    CreatedAtUtc TEXT,
                    ProcessedAtUtc TEXT NULL
                );",

                ["BackupHistory"] = @"
                CREATE TABLE IF NOT EXISTS BackupHistory (
                    BackupId INTEGER PRIMARY KEY AUTOINCREMENT,
                    FileName TEXT,
                    FilePath TEXT,
                    BackupDate TEXT,
                    FileSizeKB REAL
                );",

                ["Notifications"] = @"
                CREATE TABLE IF NOT EXISTS Notifications (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    ToContact TEXT,
                    Channel TEXT,
                    Message TEXT,
                    Sent INTEGER DEFAULT 0,
                    CreatedAt TEXT DEFAULT CURRENT_TIMESTAMP,
                    LastError TEXT
                );",

                ["Logs"] = @"
                CREATE TABLE IF NOT EXISTS Logs (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    Level TEXT,
                    Source TEXT,
                    Message TEXT,
                    CreatedAt TEXT DEFAULT CURRENT_TIMESTAMP
                );",

                ["idx_unique_student"] = @"
                CREATE UNIQUE INDEX IF NOT EXISTS idx_unique_student
                ON Students (AadhaarNo, Phone, ApaarID, SRNNo
                );",

                ["Exam_Setup"] = @"
                CREATE TABLE IF NOT EXISTS Exam_Setup (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    InstituteCode TEXT,
                    Session TEXT,
                    ClassName TEXT,
                    Section TEXT,
                    ExamType TEXT,
                    Subject TEXT,
                    MaxMarks REAL,
                    MinMarks REAL
                );",

                ["Exam_Marks"] = @"
                CREATE TABLE IF NOT EXISTS Exam_Marks (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    ExamSetupId INTEGER,
                    StudentId TEXT,
                    RollNo TEXT,
                    ClassName TEXT,
                    Section TEXT,
                    ExamType TEXT,              -- Pre-Board / Mid-Term / Final
                    Subject TEXT,
    
                    -- 🔹 Split Marks Columns
                    TheoryMarks REAL DEFAULT 0,
                    PracticalMarks REAL DEFAULT 0,
                    IAMarks REAL DEFAULT 0,
                    TotalMarks REAL DEFAULT 0,  -- Auto (Theory + Practical + IA)
                    MarksObtained REAL DEFAULT 0,
    
                    -- 🔹 Other Info
                    MaxMarks REAL,
                    MinMarks REAL,
                    Grade TEXT,
                    Remarks TEXT,

                    FOREIGN KEY (ExamSetupId) REFERENCES Exam_Setup(Id)
                );",

                ["Exam_Result"] = @"
                CREATE TABLE IF NOT EXISTS Exam_Result (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    StudentId TEXT,
                    ClassName TEXT,
                    Section TEXT,
                    Session TEXT,
                    TotalMarks REAL,
                    Percentage REAL,
                    Grade TEXT,
                    ResultStatus TEXT,
                    Remarks TEXT
                );",

                // 3️⃣ STUDENT ATTENDANCE
                ["StudentAttendance"] = @"
    CREATE TABLE IF NOT EXISTS StudentAttendance (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    InstituteCode TEXT,           
    Session TEXT,                 
    AttendanceDate TEXT,          
    Class TEXT,                   
    Section TEXT,                 
    StudentId TEXT,               
    RollNo TEXT,                  
    StudentName TEXT,             
    Status TEXT,                  
    Remarks TEXT,                 
    CreatedOn TEXT DEFAULT (datetime('now'))
);",

                #region STAFF

                ["StaffAttendance"] = @"
    CREATE TABLE IF NOT EXISTS StaffAttendance (
  Id INTEGER PRIMARY KEY AUTOINCREMENT,
  StaffId TEXT,
  StaffName TEXT,
  Department TEXT,
  AttendanceDate TEXT,
  Status TEXT,
  Remarks TEXT,
  Mode TEXT,        -- NEW (Manual, Biometric, QR, GPS)
  Latitude TEXT,    -- for mobile attendance
  Longitude TEXT,
  PhotoPath TEXT,   -- for biometric or selfie
  CreatedOn TEXT
);",
                #endregion STAFF


                // 4️⃣ ATTENDANCE SUMMARY
                ["Attendance_Summary"] = @"
    CREATE TABLE IF NOT EXISTS Attendance_Summary (
        Id INTEGER PRIMARY KEY AUTOINCREMENT,
        PersonType TEXT,              -- 🧩 'Student' or 'Teacher'
        PersonId TEXT,                -- 🔹 StudentId / TeacherId
        Month TEXT,                   -- 📆 e.g. 'Oct-2025'
        TotalDays INTEGER,            -- 🧮 Working Days
        PresentDays INTEGER,          -- ✅ Present Count
        AbsentDays INTEGER,           -- ❌ Absent Count
        LeaveDays INTEGER,            -- 💤 Leave Count
        Percentage REAL,              -- 📈 Attendance %
        CreatedOn TEXT DEFAULT (datetime('now'))
    );",


                ["Notification_Log"] = @"
                CREATE TABLE IF NOT EXISTS Notification_Log(
                    ID INTEGER PRIMARY KEY AUTOINCREMENT,
                    StudentId TEXT,
                    StudentName TEXT,
                    Mobile TEXT,
                    Email TEXT,
                    Message TEXT,
                    SentDate TEXT,
                    NotificationType TEXT
                    );",

                ["Subjects"] = @"
                CREATE TABLE IF NOT EXISTS Subjects(
                    SubjectId INTEGER PRIMARY KEY AUTOINCREMENT,
                    ClassId INTEGER,
                    SubjectName TEXT,
                    SubjectCode TEXT,
                    Notes TEXT,
                    IsActive INTEGER,
                    CreatedAt TEXT,
                    UpdatedAt TEXT
                    );",

                //QUSTION
                ["Classes"] = @"
                    CREATE TABLE IF NOT EXISTS Classes (
                        ClassId INTEGER PRIMARY KEY AUTOINCREMENT,
                        ClassName TEXT UNIQUE,
                        CreatedAt TEXT DEFAULT CURRENT_TIMESTAMP
                    );",

                ["QuestionBank"] = @"
                         CREATE TABLE IF NOT EXISTS QuestionBank(
                        QuestionId INTEGER PRIMARY KEY AUTOINCREMENT,
                        ClassName TEXT,
                        SubjectName TEXT,
                        ChapterName TEXT,
                        QuestionType TEXT, --Objective / Very Short / Short / Long
                        QuestionText TEXT,
                        Marks INTEGER,
                        CreatedBy TEXT,
                        CreatedAt TEXT DEFAULT(datetime('now'))
                    );",
                ["ExamPaperMaster"] = @"
                        CREATE TABLE IF NOT EXISTS ExamPaperMaster (
                        PaperId INTEGER PRIMARY KEY AUTOINCREMENT,
                        ClassName TEXT,
                        SubjectName TEXT,
                        ExamType TEXT,
                        PaperTitle TEXT,
                        MaxMarks INTEGER,
                        Instructions TEXT,
                        CreatedBy TEXT,
                        CreatedAt TEXT DEFAULT (datetime('now'))
                    );",
                ["ExamPaperQuestions"] = @"
                       CREATE TABLE IF NOT EXISTS ExamPaperQuestions (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    PaperId INTEGER,
                    QuestionId INTEGER,
                    Section TEXT,
                    FOREIGN KEY (PaperId) REFERENCES ExamPaperMaster(PaperId),
                    FOREIGN KEY (QuestionId) REFERENCES QuestionBank(QuestionId)
                );",

                ["SubscriptionPlans"] = @"
CREATE TABLE IF NOT EXISTS SubscriptionPlans (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    PlanName TEXT,
    MonthlyPrice REAL DEFAULT 0,
    InstallFee REAL DEFAULT 0,
    LifetimePrice REAL DEFAULT 0,
    BonusFor6Months INTEGER DEFAULT 0,
    BonusFor12Months INTEGER DEFAULT 0,
    IsActive INTEGER DEFAULT 1,
    CreatedOn TEXT
);",

                ["Subscriptions"] = @"
                CREATE TABLE IF NOT EXISTS Subscriptions (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    UserId TEXT,
                    PlanName TEXT,
                    DurationMonths INTEGER,
                    BonusMonths INTEGER,
                    StartDate TEXT,
                    EndDate TEXT,
                    Amount REAL,
                    PaymentMode TEXT,
                    PaymentStatus TEXT,
                    TransactionId TEXT,
                    CreatedOn TEXT,
                    IsLifetime INTEGER DEFAULT 0,
                    InstallFeeAmount REAL DEFAULT 0
                );",

                ["SubscriptionPlans"] = @"
                CREATE TABLE IF NOT EXISTS SubscriptionPlans (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    PlanName TEXT,
                    MonthlyPrice REAL DEFAULT 0,
                    InstallFee REAL DEFAULT 0,
                    LifetimePrice REAL DEFAULT 0,
                    BonusFor6Months INTEGER DEFAULT 0,
                    BonusFor12Months INTEGER DEFAULT 0,
                    IsActive INTEGER DEFAULT 1,
                    CreatedOn TEXT
                );",


                // 👤 Create HR Tables (with existing structure check)
                ["StaffSalarySetup"] = @"
                  CREATE TABLE IF NOT EXISTS StaffSalarySetup (
                    SetupId INTEGER PRIMARY KEY AUTOINCREMENT,
                    EmployeeId INTEGER NOT NULL,
                    Basic REAL,
                    HRA_Pct REAL,
                    DA_Pct REAL,
                    PF_Pct REAL,
                    ESI_Pct REAL,
                    OtherAllowance REAL,
                    OtherDeduction REAL,
                    PaidLeaveDays INTEGER,
                    EffectiveFrom TEXT,
                    NextIncrementPct REAL,
                    NextIncrementDate TEXT,
                    DOJ TEXT,
                    DOE TEXT,
                    FOREIGN KEY(EmployeeId) REFERENCES Staff(ID)
                );",

                ["SalaryRecords"] = @"
                    CREATE TABLE IF NOT EXISTS SalaryRecords (
                        RecordId INTEGER PRIMARY KEY AUTOINCREMENT,
                        EmployeeId INTEGER,
                        Month TEXT,
                        Year TEXT,
                        BasicSalary REAL,
                        HRA REAL,
                        DA REAL,
                        PF REAL,
                        ESI REAL,
                        OtherAllowance REAL,
                        OtherDeduction REAL,
                        LeaveDays REAL,
                        AbsentDays REAL,
                        AbsentDeduction REAL,
                        TotalEarnings REAL,
                        TotalDeductions REAL,
                        NetSalary REAL,
                        PaidStatus INTEGER DEFAULT 0,
                        CreatedDate TEXT DEFAULT CURRENT_TIMESTAMP,
                        FOREIGN KEY(EmployeeId) REFERENCES Staff(ID)
                    );",

                ["Activation"] = @"
                    CREATE TABLE IF NOT EXISTS Activation(
                    LicenseKey TEXT,
                    ActivatedOn TEXT
                );",


                // ✅ Item / Product Master Table
                ["Item_Master"] = @"
                CREATE TABLE IF NOT EXISTS Item_Master (
                    ItemId INTEGER PRIMARY KEY AUTOINCREMENT,
                    ItemName TEXT NOT NULL,
                    Category TEXT,
                    Rate REAL DEFAULT 0,
                    StockQty REAL DEFAULT 0,
                    Unit TEXT,
                    IsActive INTEGER DEFAULT 1,
                    IsDeleted INTEGER DEFAULT 0,
                    CreatedOn TEXT
                );",


                // =======================================================
                // 🔷 Income_Master / Expense_Master / Ledger Tables
                // =======================================================

                ["Income_Master"] = @"
                CREATE TABLE IF NOT EXISTS Income_Master (
                    IncomeId INTEGER PRIMARY KEY AUTOINCREMENT,
                    IncomeDate TEXT NOT NULL,
                    IncomeHead TEXT NOT NULL,
                    Description TEXT,
                    Amount REAL DEFAULT 0,
                    PaymentMode TEXT,
                    ReferenceNo TEXT,
                    IsDeleted INTEGER DEFAULT 0,
                    CreatedOn TEXT
                );",

                ["Expense_Master"] = @"
                CREATE TABLE IF NOT EXISTS Expense_Master (
                    ExpenseId INTEGER PRIMARY KEY AUTOINCREMENT,
                    ExpenseDate TEXT NOT NULL,
                    ExpenseHead TEXT NOT NULL,
                    Description TEXT,
                    Amount REAL DEFAULT 0,
                    PaymentMode TEXT,
                    ReferenceNo TEXT,
                    IsDeleted INTEGER DEFAULT 0,
                    CreatedOn TEXT
                );",

                ["Ledger"] = @"
                CREATE TABLE IF NOT EXISTS Ledger (
                    LedgerId INTEGER PRIMARY KEY AUTOINCREMENT,
                    EntryDate TEXT NOT NULL,
                    EntryType TEXT NOT NULL,        -- Income / Expense
                    Head TEXT NOT NULL,             -- IncomeHead / ExpenseHead
                    Description TEXT,
                    Debit REAL DEFAULT 0,
                    Credit REAL DEFAULT 0,
                    ReferenceNo TEXT,
                    CreatedOn TEXT
                );",


                ["Vehicle_Master"] = @"
                CREATE TABLE IF NOT EXISTS Vehicle_Master (
                    VehicleId INTEGER PRIMARY KEY AUTOINCREMENT,
                    VehicleNo TEXT NOT NULL,
                    VehicleType TEXT,
                    Capacity INTEGER DEFAULT 0,
                    DriverName TEXT,
                    DriverMobile TEXT,
                    IsActive INTEGER DEFAULT 1,
                    IsDeleted INTEGER DEFAULT 0,
                    CreatedOn TEXT
                );",

                ["Route_Master"] = @"
            CREATE TABLE IF NOT EXISTS Route_Master (
                RouteId INTEGER PRIMARY KEY AUTOINCREMENT,
                RouteName TEXT NOT NULL,
                StartPoint TEXT,
                EndPoint TEXT,
                Distance REAL DEFAULT 0,
                MonthlyFee REAL DEFAULT 0,
                IsActive INTEGER DEFAULT 1,
                IsDeleted INTEGER DEFAULT 0,
                CreatedOn TEXT
            );",

                // 🎓 EXPERIENCE CERTIFICATE
                ["Experience_Certificate"] = @"
            CREATE TABLE IF NOT EXISTS Experience_Certificate (
                CertificateId INTEGER PRIMARY KEY AUTOINCREMENT,
                StaffId INTEGER,
                StaffName TEXT NOT NULL,
                Designation TEXT,
                FromDate TEXT,
                ToDate TEXT,
                IssueDate TEXT,
                Remarks TEXT,
                IsDeleted INTEGER DEFAULT 0,
                CreatedOn TEXT
            );",

                // 🏫 TRANSFER CERTIFICATE
                ["Transfer_Certificate"] = @"
            CREATE TABLE IF NOT EXISTS Transfer_Certificate (
                CertificateId INTEGER PRIMARY KEY AUTOINCREMENT,
                StudentId INTEGER,
                StudentName TEXT NOT NULL,
                FatherName TEXT,
                ClassName TEXT,
                Section TEXT,
                AdmissionNo TEXT,
                FromDate TEXT,
                ToDate TEXT,
                Reason TEXT,
                IssueDate TEXT,
                IsDeleted INTEGER DEFAULT 0,
                CreatedOn TEXT
            );",

                // 📘 CHARACTER CERTIFICATE
                ["Character_Certificate"] = @"
            CREATE TABLE IF NOT EXISTS Character_Certificate (
                CertificateId INTEGER PRIMARY KEY AUTOINCREMENT,
                StudentId INTEGER,
                StudentName TEXT NOT NULL,
                FatherName TEXT,
                ClassName TEXT,
                Section TEXT,
                AdmissionNo TEXT,
                CharacterRemarks TEXT,
                IssueDate TEXT,
                IsDeleted INTEGER DEFAULT 0,
                CreatedOn TEXT
            );",

                // 📊 MARKSHEET CERTIFICATE
                ["Marksheet"] = @"
            CREATE TABLE IF NOT EXISTS Marksheet (
                MarksheetId INTEGER PRIMARY KEY AUTOINCREMENT,
                StudentId INTEGER,
                StudentName TEXT NOT NULL,
                FatherName TEXT,
                ClassName TEXT,
                Section TEXT,
                RollNo TEXT,
                ExamName TEXT,
                Subject TEXT,
                MarksObtained REAL,
                MaxMarks REAL,
                ResultStatus TEXT,
                IssueDate TEXT,
                IsDeleted INTEGER DEFAULT 0,
                CreatedOn TEXT
            );",

                // 📄 SCHOOL LETTER PAD
                ["School_LetterPad"] = @"
            CREATE TABLE IF NOT EXISTS School_LetterPad (
                LetterId INTEGER PRIMARY KEY AUTOINCREMENT,
                LetterTitle TEXT NOT NULL,
                ToWhom TEXT,
                Subject TEXT,
                LetterBody TEXT,
                IssueDate TEXT,
                IsDeleted INTEGER DEFAULT 0,
                CreatedOn TEXT
            );",

                // 🪪 ID CARD
                ["ID_Card"] = @"
            CREATE TABLE IF NOT EXISTS ID_Card (
                IdCardId INTEGER PRIMARY KEY AUTOINCREMENT,
                StudentId INTEGER,
                StudentName TEXT NOT NULL,
                FatherName TEXT,
                ClassName TEXT,
                Section TEXT,
                RollNo TEXT,
                AdmissionNo TEXT,
                BloodGroup TEXT,
                Mobile TEXT,
                Address TEXT,
                IssueDate TEXT,
                IsDeleted INTEGER DEFAULT 0,
                CreatedOn TEXT
            );",
                #region Library

                ["Library_BookMaster"] = @"
            CREATE TABLE IF NOT EXISTS Library_BookMaster (
                BookId INTEGER PRIMARY KEY AUTOINCREMENT,
                BookName TEXT NOT NULL,
                AuthorName TEXT,
                Category TEXT,
                Publisher TEXT,
                ISBN TEXT,
                Price REAL DEFAULT 0,
                TotalQty INTEGER DEFAULT 0,
                AvailableQty INTEGER DEFAULT 0,
                IsActive INTEGER DEFAULT 1,
                IsDeleted INTEGER DEFAULT 0,
                CreatedOn TEXT
            );",

                ["Library_IssueBook"] = @"
            CREATE TABLE IF NOT EXISTS Library_IssueBook (
                IssueId INTEGER PRIMARY KEY AUTOINCREMENT,
                BookId INTEGER,
                BookName TEXT,
                MemberType TEXT,
                MemberName TEXT,
                ClassName TEXT,
                RollNo TEXT,
                IssueDate TEXT,
                DueDate TEXT,
                ReturnDate TEXT,
                Status TEXT,         -- Issued / Returned
                IsDeleted INTEGER DEFAULT 0,
                CreatedOn TEXT
            );",

                #endregion Library

                // ---------------------------------------------------
                // 🏠 Hostel_Master
                // ---------------------------------------------------
                ["Hostel_Master"] = @"
            CREATE TABLE IF NOT EXISTS Hostel_Master (
                HostelId INTEGER PRIMARY KEY AUTOINCREMENT,
                HostelName TEXT NOT NULL,
                HostelType TEXT,      -- Boys / Girls
                WardenName TEXT,
                TotalRooms INTEGER DEFAULT 0,
                TotalBeds INTEGER DEFAULT 0,
                Address TEXT,
                IsActive INTEGER DEFAULT 1,
                IsDeleted INTEGER DEFAULT 0,
                CreatedOn TEXT
            );",

                // ---------------------------------------------------
                // 🏠 Hostel_Fees
                // ---------------------------------------------------
                ["Hostel_Fees"] = @"
            CREATE TABLE IF NOT EXISTS Hostel_Fees (
                FeeId INTEGER PRIMARY KEY AUTOINCREMENT,
                StudentName TEXT NOT NULL,
                ClassName TEXT,
                RollNo TEXT,
                HostelName TEXT,
                RoomNo TEXT,
                Month TEXT,
                Year TEXT,
                FeeAmount REAL DEFAULT 0,
                PaidAmount REAL DEFAULT 0,
                BalanceAmount REAL DEFAULT 0,
                PaymentDate TEXT,
                PaymentMode TEXT,
                Remarks TEXT,
                IsDeleted INTEGER DEFAULT 0,
                CreatedOn TEXT
            );",

                // ---------------------------------------------------
                // 🏠 Hostel_RoomAllocation
                // ---------------------------------------------------
                ["Hostel_RoomAllocation"] = @"
            CREATE TABLE IF NOT EXISTS Hostel_RoomAllocation (
                AllocationId INTEGER PRIMARY KEY AUTOINCREMENT,
                StudentName TEXT NOT NULL,
                ClassName TEXT,
                RollNo TEXT,
                HostelName TEXT,
                RoomNo TEXT,
                BedNo TEXT,
                AllocationDate TEXT,
                Status TEXT,              -- Allocated / Vacated
                IsDeleted INTEGER DEFAULT 0,
                CreatedOn TEXT
            );",
                // 🧑‍💼 1️⃣ SuperAdmin Table (Primary Owner)
                ["SuperAdmin"] = @"
             CREATE TABLE IF NOT EXISTS SuperAdmin (
    SuperAdminId INTEGER PRIMARY KEY AUTOINCREMENT,
    UserName TEXT NOT NULL UNIQUE,
    PasswordHash TEXT NOT NULL,
    UserRole TEXT NOT NULL DEFAULT 'SuperAdmin',
    IsActive INTEGER NOT NULL DEFAULT 1,
    CreatedOn TEXT DEFAULT CURRENT_TIMESTAMP
);
",

                ["SubscriptionInfo"] =
@"
CREATE TABLE IF NOT EXISTS SubscriptionInfo (
    SubscriptionId INTEGER PRIMARY KEY AUTOINCREMENT,
    UserName TEXT NOT NULL,
    UserId INTEGER NOT NULL,
    SchoolName TEXT NOT NULL,
    MachineId TEXT NOT NULL,
    LicenseKey TEXT NOT NULL,
    StartDate TEXT NOT NULL,
    ExpiryDate TEXT NOT NULL,
    LastCheckedDate TEXT NOT NULL,
    IsActive INTEGER DEFAULT 1
);"

            };
        }

        // ============================================================
        // 🧩 INSERT DEFAULT SUPERADMIN
        // ============================================================
        private static void InsertDefaultRecords()
        {
            // Seeds one starting row in SystemSettings and one in SuperAdmin. Both checks run on
            // one connection, in that order.
            try
            {
                using (var con = GetConnection())
                {
                    // The connection is opened here because the commands below run directly, not
                    // through an adapter.
                    con.Open();

                    // 1️⃣ Create default SystemSettings if not exist
                    var cntSettings = Convert.ToInt32(new SQLiteCommand("SELECT COUNT(*) FROM SystemSettings;", con).ExecuteScalar());
                    // The row is seeded only when the table is empty. A count of 0 inserts one
                    // row; any count above 0, including rows added by users, skips the insert.
                    if (cntSettings == 0)
                    {
                        // Columns not listed get NULL or their DEFAULT, so SyncStatus becomes
                        // 'Pending' and Id is assigned automatically.
                        new SQLiteCommand(@"
                INSERT INTO SystemSettings 
                (Name, City, State, Country, Phone, Prefix)
                VALUES 
                ('Sample Academy', 'Sample City', 'Sample State', 'India', '0000000000', 'SA');
            ", con).ExecuteNonQuery();

                        Log("✅ Default SystemSettings added.");
                    }


                    // 2️⃣ Create default SuperAdmin if not exist
                    var cntSuper = Convert.ToInt32(new SQLiteCommand("SELECT COUNT(*) FROM SuperAdmin;", con).ExecuteScalar());
                    // Any existing SuperAdmin row, active or not, prevents this insert.
                    if (cntSuper == 0)
                    {
                        // CreatedOn is filled explicitly with datetime('now'), which SQLite
                        // evaluates in UTC.
                        new SQLiteCommand(@"
                INSERT INTO SuperAdmin
                (UserName, PasswordHash, UserRole, IsActive, CreatedOn)
                VALUES
                ('SuperAdmin', 'CHANGE_ME_PASSWORD', 'SuperAdmin', 1, datetime('now'));
            ", con).ExecuteNonQuery();

                        Log("✅ Default SuperAdmin created in SuperAdmin table.");
                    }


                }
            }
            catch (Exception ex)
            {
                // If the SystemSettings step throws, the SuperAdmin step is skipped, since both
                // share this one try block.
                Log("❌ InsertDefaultRecords failed: " + ex.Message);
            }
        }


        // ============================================================
        // 💾 BACKUP
        // ============================================================
        private static void BackupDatabase()
        {
            // Copies the database file byte for byte into the Backup folder under a time-stamped
            // name.
            try
            {
                // This is a no-op when the file is missing, so no empty backup is made before the
                // database exists.
                if (File.Exists(DbPath))
                {
                    // The folder is created again in case it was removed after InitializeDatabase
                    // ran.
                    Directory.CreateDirectory(BackupFolder);
                    // The name uses local time to the second, in the pattern
                    // backup_yyyyMMdd_HHmmss.db. Two calls within the same second produce the same
                    // name.
                    string backup = Path.Combine(BackupFolder, $"backup_{DateTime.Now:yyyyMMdd_HHmmss}.db");
                    // With overwrite set to true, a second backup in the same second replaces the
                    // first instead of throwing.
                    File.Copy(DbPath, backup, true);
                    Log("📦 Backup created: " + backup);
                }
            }
            catch (Exception ex)
            {
                // A failed copy is only logged, so InitializeDatabase goes on to the schema steps
                // without a backup.
                Log("❌ Backup failed: " + ex.Message);
            }
        }

        // ============================================================
        // 🧾 LOGGING
        // ============================================================
        public static void Log(string msg)
        {
            // Writes one line per message. Every catch block in this class calls it, so it must
            // not throw itself.
            try
            {
                // The folder is created on every call, so logging works even before
                // InitializeDatabase has run.
                Directory.CreateDirectory(LogFolder);
                // Each line starts with a local timestamp in brackets and ends with "\n". The file
                // only grows; nothing in this class trims it.
                File.AppendAllText(Path.Combine(LogFolder, "db_log.txt"), $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] {msg}\n");
            }
            catch { }
        }

        // ============================================================
        // ✅ COMMON DAL HELPERS
        // ============================================================

        public static DataTable GetDataTable(string sql, params (string name, object value)[] parameters)
        {
            // The connection is never opened here: SQLiteDataAdapter.Fill opens a closed
            // connection itself and closes it again afterwards.
            DataTable dt = new();
            try
            {
                using var con = GetConnection();
                using var cmd = new SQLiteCommand(sql, con);
                // Parameters are name and value tuples, for example ("@c", "5") for a placeholder
                // @c in sql. A C# null becomes DBNull.Value so that it binds as SQL NULL.
                foreach (var p in parameters)
                    cmd.Parameters.AddWithValue(p.name, p.value ?? DBNull.Value);

                using var da = new SQLiteDataAdapter(cmd);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                // The SQL text is logged, but parameter values are not. After a failure the caller
                // receives dt unchanged from this point, normally with no rows, and cannot tell
                // the failure apart from an empty result.
                Log("❌ GetDataTable failed: " + ex.Message + "\nSQL: " + sql);
            }
            return dt;
        }

        /// <summary>
        /// Returns the number of rows changed, or 0 when the statement fails. A caller cannot tell
        /// a failure from a statement that matched nothing, except by reading the log.
        /// </summary>
        public static int ExecuteNonQuery(string sql, params (string name, object value)[] parameters)
        {
            try
            {
                using var con = GetConnection();
                con.Open();
                using var cmd = new SQLiteCommand(sql, con);
                foreach (var p in parameters)
                    cmd.Parameters.AddWithValue(p.name, p.value ?? DBNull.Value);

                // The command runs in its own autocommit, so its changes are saved as soon as it
                // returns.
                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Log("❌ ExecuteNonQuery failed: " + ex.Message + "\nSQL: " + sql);
                return 0;
            }
        }

        /// <summary>
        /// Returns the first column of the first row. The result is null when the query fails or
        /// returns no row, and DBNull.Value when that value is SQL NULL. A caller converting the
        /// result should handle both cases, since Convert.ToInt32 turns null into 0 but throws on
        /// DBNull.
        /// </summary>
        public static object ExecuteScalar(string sql, params (string name, object value)[] parameters)
        {
            try
            {
                using var con = GetConnection();
                con.Open();
                using var cmd = new SQLiteCommand(sql, con);
                foreach (var p in parameters)
                    cmd.Parameters.AddWithValue(p.name, p.value ?? DBNull.Value);

                return cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                Log("❌ ExecuteScalar failed: " + ex.Message + "\nSQL: " + sql);
                // The null return is the only sign of failure here. The same null also comes back
                // for a query with no rows.
                return null;
            }
        }
    }
}
