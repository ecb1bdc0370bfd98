/*
 * Keeps the app's academic data in SQLite through AppMasterHelper.Database: classes, subjects,
 * syllabus chapters, a question bank, and exam papers built from that bank. Each area creates its
 * own tables on demand with CREATE TABLE IF NOT EXISTS, and the read and save methods call those
 * Ensure methods first, so they work on a fresh database without a separate setup step. Reads
 * start from a fixed query and add filters only for non-blank arguments, and every value is passed
 * as a parameter. Subjects and syllabus rows hold a ClassId that the list queries join to Classes
 * for display, while questions and papers store class and subject names as plain text.
 * EnsureDefaultClasses fills an empty Classes table from a list chosen by the subscription type
 * read from SystemSettings.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EldaNix
{
    public static class AcademicsHelper
    {
        // =========================================
        // 🔹 SUBJECTS SECTION
        // =========================================
        public static void EnsureSubjectsTable()
        {
            // IF NOT EXISTS makes this a no-op after the first call, so every subject method can
            // call it before its own query. It never alters an existing Subjects table, so a
            // column added to this statement would not reach a database created earlier.
            AppMasterHelper.Database.ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS Subjects (
                    SubjectId INTEGER PRIMARY KEY AUTOINCREMENT,
                    ClassId INTEGER,
                    SubjectName TEXT NOT NULL,
                    SubjectCode TEXT,
                    Notes TEXT,
                    IsActive INTEGER DEFAULT 1,
                    CreatedAt TEXT DEFAULT (datetime('now')),
                    UpdatedAt TEXT
                );");
        }

        /// <summary>
        /// Lists only subjects with IsActive = 1 and shows each ClassId as its ClassName. The LEFT
        /// JOIN keeps subjects whose class row is missing, with a null ClassName. classId narrows
        /// the list to one class, and keyword is matched as a substring of the subject name, the
        /// code or the class name.
        /// </summary>
        public static DataTable GetSubjects(string keyword = "", int? classId = null)
        {
            EnsureSubjectsTable();

            string sql = @"SELECT 
                               s.SubjectId,
                               c.ClassName,
                               s.SubjectName,
                               s.SubjectCode,
                               s.Notes,
                               s.IsActive
                           FROM Subjects s
                           LEFT JOIN Classes c ON s.ClassId = c.ClassId
                           WHERE s.IsActive = 1";

            if (classId.HasValue)
                sql += " AND s.ClassId = @cls";
            if (!string.IsNullOrWhiteSpace(keyword))
                sql += " AND (s.SubjectName LIKE @kw OR s.SubjectCode LIKE @kw OR c.ClassName LIKE @kw)";

            // In SQLite, null values sort first in ascending order, so subjects without a class
            // head the list.
            sql += " ORDER BY c.ClassName, s.SubjectName;";

            // Both parameters are supplied on every call, even when the SQL text does not
            // reference them. For keyword "sci" the pattern is "%sci%", and a null classId is sent
            // as DBNull.
            return AppMasterHelper.Database.GetDataTable(sql, new(string, object)[] {
                ("@kw", "%" + keyword + "%"),
                ("@cls", classId.HasValue ? classId.Value : (object)DBNull.Value)
            });
        }

        /// <summary>
        /// Errors are shown to the user in a message box and reported as false instead of being
        /// thrown.
        /// </summary>
        public static bool SaveSubject(int? id, int classId, string name, string code, string notes, bool active)
        {
            try
            {
                EnsureSubjectsTable();

                string sql;
                // A null id inserts a new row, and any other value updates that SubjectId. An id
                // that matches no row updates nothing and still returns true.
                if (!id.HasValue)
                {
                    sql = @"INSERT INTO Subjects 
                            (ClassId, SubjectName, SubjectCode, Notes, IsActive, CreatedAt)
                            VALUES (@cls, @name, @code, @notes, @active, datetime('now'));";
                }
                else
                {
                    sql = @"UPDATE Subjects 
                            SET ClassId=@cls, SubjectName=@name, SubjectCode=@code,
                                Notes=@notes, IsActive=@active, UpdatedAt=datetime('now')
                            WHERE SubjectId=@id;";
                }

                AppMasterHelper.Database.ExecuteNonQuery(sql,
                    ("@id", id),
                    ("@cls", classId),
                    ("@name", name),
                    ("@code", code),
                    ("@notes", notes),
                    ("@active", active ? 1 : 0)
                );

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Subject save failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Removes the row for good. Saving with active=false instead keeps the row but hides it
        /// from GetSubjects.
        /// </summary>
        public static bool DeleteSubject(int id)
        {
            try
            {
                AppMasterHelper.Database.ExecuteNonQuery(
                    "DELETE FROM Subjects WHERE SubjectId=@id;",
                    ("@id", id)
                );
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Delete failed: " + ex.Message);
                return false;
            }
        }

        // =========================================
        // 🔹 CLASSES SECTION
        // =========================================
        public static void EnsureClassesTable()
        {
            // ClassName is UNIQUE, so inserting a name that already exists, or renaming a class to
            // one, throws. EnsureDefaultClasses catches this for each class and moves on.
            AppMasterHelper.Database.ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS Classes (
                    ClassId INTEGER PRIMARY KEY AUTOINCREMENT,
                    ClassName TEXT UNIQUE
                );");
        }

        /// <summary>
        /// WHERE 1=1 lets the optional keyword clause be appended with AND. A blank keyword returns
        /// every class, ordered by name.
        /// </summary>
        public static DataTable GetClasses(string keyword = "")
        {
            EnsureClassesTable();
            string sql = "SELECT ClassId, ClassName FROM Classes WHERE 1=1";
            if (!string.IsNullOrWhiteSpace(keyword))
                sql += " AND ClassName LIKE @kw";
            // Names sort as text, so the seeded school classes come out as "1", "10", "11 (Arts)"
            // … "12 (Science)", "2", and so on, followed by "LKG", "Nursery", "Play Group" and
            // "UKG". This is not grade order.
            sql += " ORDER BY ClassName;";

            return AppMasterHelper.Database.GetDataTable(sql,
                ("@kw", "%" + keyword + "%"));
        }

        public static bool SaveClass(int? id, string name)
        {
            EnsureClassesTable();
            string sql = !id.HasValue
                ? "INSERT INTO Classes (ClassName) VALUES (@name);"
                : "UPDATE Classes SET ClassName=@name WHERE ClassId=@id;";

            AppMasterHelper.Database.ExecuteNonQuery(sql,
                ("@id", id),
                ("@name", name));

            return true;
        }

        /// <summary>
        /// Deletes only the Classes row. Subjects and syllabus rows keep their ClassId, so the LEFT
        /// JOINs in GetSubjects and GetSyllabus then show a null ClassName for them.
        /// </summary>
        public static bool DeleteClass(int id)
        {
            AppMasterHelper.Database.ExecuteNonQuery(
                "DELETE FROM Classes WHERE ClassId=@id;",
                ("@id", id));

            return true;
        }

        // =========================================
        // 🔹 SYLLABUS SECTION
        // =========================================
        public static void EnsureSyllabusTable()
        {
            // Links each chapter to a class and a subject by id rather than by name.
            AppMasterHelper.Database.ExecuteNonQuery(@"
                CREATE TABLE IF NOT EXISTS Syllabus (
                    SyllabusId INTEGER PRIMARY KEY AUTOINCREMENT,
                    ClassId INTEGER,
                    SubjectId INTEGER,
                    ChapterName TEXT,
                    Description TEXT,
                    IsActive INTEGER DEFAULT 1,
                    CreatedAt TEXT DEFAULT (datetime('now'))
                );");
        }

        /// <summary>
        /// Does not filter on IsActive, so inactive chapters are listed too. Both joins are LEFT,
        /// so a chapter whose class or subject is missing still appears, with null names.
        /// </summary>
        public static DataTable GetSyllabus(string keyword = "")
        {
            EnsureSyllabusTable();
            string sql = @"SELECT 
                               s.SyllabusId,
                               c.ClassName,
                               sb.SubjectName,
                               s.ChapterName,
                               s.Description,
                               s.IsActive
                           FROM Syllabus s
                           LEFT JOIN Classes c ON s.ClassId = c.ClassId
                           LEFT JOIN Subjects sb ON s.SubjectId = sb.SubjectId
                           WHERE 1=1";
            if (!string.IsNullOrWhiteSpace(keyword))
                sql += " AND (s.ChapterName LIKE @kw OR sb.SubjectName LIKE @kw OR c.ClassName LIKE @kw)";
            // Rows are grouped by class, then by subject, then listed in chapter-name order.
            sql += " ORDER BY c.ClassName, sb.SubjectName, s.ChapterName;";

            return AppMasterHelper.Database.GetDataTable(sql,
                ("@kw", "%" + keyword + "%"));
        }

        // =========================================
        // 🔹 REPORT SECTION
        // =========================================
        public static DataTable GetAcademicReport(string type)
        {
            // type is matched exactly, including letter case. Any other value, including null,
            // returns an empty DataTable with no columns rather than null. Each getter runs with
            // its default arguments, so there is no keyword filter, and the subjects report still
            // excludes inactive rows.
            switch (type)
            {
                case "Subjects": return GetSubjects();
                case "Classes": return GetClasses();
                case "Syllabus": return GetSyllabus();
                default: return new DataTable();
            }
        }

        // Return auto class list based on subscription type
        public static List<string> GetAutoClassList()
        {
            // Only a type equal to "college", in any letter case, selects the 18 college entries.
            // "School", which GetSubscriptionType falls back to, and every other value give the 20
            // school entries.
            string type = GetSubscriptionType();

            if (type.Equals("college", StringComparison.OrdinalIgnoreCase))
            {
                return new List<string>
                {
                    "B.A. 1st Year","B.A. 2nd Year","B.A. 3rd Year",
                    "B.Sc. 1st Year","B.Sc. 2nd Year","B.Sc. 3rd Year",
                    "B.Com. 1st Year","B.Com. 2nd Year","B.Com. 3rd Year",
                    "M.A. 1st Year","M.A. 2nd Year","M.Sc. 1st Year",
                    "M.Sc. 2nd Year","M.Com. 1st Year","M.Com. 2nd Year",
                    "Diploma 1st Year","Diploma 2nd Year","Diploma 3rd Year"
                };
            }
            else
            {
                return new List<string>
                {
                    "Play Group","Nursery","LKG","UKG",
                    "1","2","3","4","5","6","7","8","9","10",
                    "11 (Arts)","11 (Science)","11 (Commerce)",
                    "12 (Arts)","12 (Science)","12 (Commerce)"
                };
            }
        }

        // 🔹 Reads SubscriptionType from SystemSettings (auto-adds column if missing)
        public static string GetSubscriptionType()
        {
            try
            {
                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();

                    // ✅ Check if SubscriptionType column exists
                    using (var check = new SQLiteCommand("PRAGMA table_info(SystemSettings);", conn))
                    using (var reader = check.ExecuteReader())
                    {
                        bool columnExists = false;
                        while (reader.Read())
                        {
                            if (reader["name"].ToString().Equals("SubscriptionType", StringComparison.OrdinalIgnoreCase))
                            {
                                columnExists = true;
                                break;
                            }
                        }
                        // The reader is closed before the ALTER runs on the same connection, so
                        // the schema change does not start while that read is still open.
                        reader.Close();

                        // ADD COLUMN with DEFAULT 'School' gives every existing settings row that
                        // value, so the read below returns "School" right after the column is
                        // created.
                        if (!columnExists)
                        {
                            using (var alter = new SQLiteCommand(
                                "ALTER TABLE SystemSettings ADD COLUMN SubscriptionType TEXT DEFAULT 'School';", conn))
                                alter.ExecuteNonQuery();
                        }
                    }

                    // ✅ Read type safely
                    using (var cmd = new SQLiteCommand("SELECT SubscriptionType FROM SystemSettings LIMIT 1;", conn))
                    {
                        // ExecuteScalar gives null when SystemSettings has no rows and DBNull when
                        // the value is null. DBNull's ToString is empty, so both cases end in
                        // "School". Only the first row is read, and no ORDER BY decides which row
                        // that is.
                        string type = cmd.ExecuteScalar()?.ToString();
                        return string.IsNullOrWhiteSpace(type) ? "School" : type.Trim();
                    }
                }
            }
            catch
            {
                return "School";
            }
        }

        /// <summary>
        /// Seeds Classes only when the table is empty, so classes the user has already added are
        /// left alone. Once any row exists, the method returns without showing a message.
        /// </summary>
        public static void EnsureDefaultClasses()
        {
            try
            {
                EnsureClassesTable(); // ✅ Ensure table exists

                // 🔹 Check existing classes count
                DataTable dt = AppMasterHelper.Database.GetDataTable(
                    "SELECT COUNT(*) AS Total FROM Classes;");

                int existingCount = 0;
                // If the count cannot be read or parsed, existingCount stays 0 and seeding goes
                // ahead.
                if (dt != null && dt.Rows.Count > 0)
                    int.TryParse(dt.Rows[0]["Total"].ToString(), out existingCount);

                if (existingCount > 0)
                    return; // ✅ Already exists

                // 🔹 Get type and insert
                List<string> list = GetAutoClassList();

                // Each name is saved on its own. An exception from one insert, such as the UNIQUE
                // constraint on ClassName, is swallowed and the loop continues with the next name.
                foreach (string cls in list)
                {
                    try
                    {
                        SaveClass(null, cls);
                    }
                    catch
                    {
                        // Skip duplicates safely
                    }
                }

                MessageBox.Show("✅ Default classes added successfully based on subscription type.",
                    "Setup Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("⚠ Default class setup failed:\n" + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // =========================================
        // 🔹 QUESTION BANK & EXAM PAPER MANAGEMENT
        // =========================================

        /// <summary>
        /// Ensures question bank & exam paper tables exist.
        /// </summary>
        public static void EnsureQuestionTables()
        {
            // Errors are shown in a message box and not rethrown, so callers go on to their own
            // query either way.
            try
            {
                // QuestionType is free text. The type filter in GetQuestionBank and the ordering
                // in GetPaperQuestions only group correctly if callers spell the types the same
                // way.
                AppMasterHelper.Database.ExecuteNonQuery(@"
            CREATE TABLE IF NOT EXISTS QuestionBank (
                QuestionId INTEGER PRIMARY KEY AUTOINCREMENT,
                ClassName TEXT,
                SubjectName TEXT,
                ChapterName TEXT,
                QuestionType TEXT, -- Objective/VeryShort/Short/Long
                QuestionText TEXT,
                Marks INTEGER,
                CreatedBy TEXT,
                CreatedAt TEXT DEFAULT (datetime('now'))
            );");

                // Like QuestionBank, this table stores class and subject as names, not as ids from
                // Classes or Subjects.
                AppMasterHelper.Database.ExecuteNonQuery(@"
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
            );");

                // Each row links one paper to one question. Section holds the question's type as
                // it was when the question was added to the paper.
                AppMasterHelper.Database.ExecuteNonQuery(@"
            CREATE TABLE IF NOT EXISTS ExamPaperQuestions (
                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                PaperId INTEGER,
                QuestionId INTEGER,
                Section TEXT,
                FOREIGN KEY (PaperId) REFERENCES ExamPaperMaster(PaperId),
                FOREIGN KEY (QuestionId) REFERENCES QuestionBank(QuestionId)
            );");
            }
            catch (Exception ex)
            {
                MessageBox.Show("⚠ EnsureQuestionTables failed:\n" + ex.Message);
            }
        }

        // 🔹 Get Questions from Bank
        public static DataTable GetQuestionBank(string className = "", string subject = "", string chapter = "", string qtype = "")
        {
            // Class, subject and type must match exactly, while chapter matches as a substring.
            // Blank arguments add no filter. Newest-first ordering works because datetime('now')
            // writes 'YYYY-MM-DD HH:MM:SS' text, which sorts as text in time order.
            EnsureQuestionTables();
            string sql = @"SELECT QuestionId, ClassName, SubjectName, ChapterName, QuestionType, QuestionText, Marks, CreatedBy, CreatedAt
                   FROM QuestionBank WHERE 1=1";
            if (!string.IsNullOrWhiteSpace(className)) sql += " AND ClassName=@cls";
            if (!string.IsNullOrWhiteSpace(subject)) sql += " AND SubjectName=@sub";
            if (!string.IsNullOrWhiteSpace(chapter)) sql += " AND ChapterName LIKE @ch";
            if (!string.IsNullOrWhiteSpace(qtype)) sql += " AND QuestionType=@qt";
            sql += " ORDER BY CreatedAt DESC;";

            return AppMasterHelper.Database.GetDataTable(sql,
                ("@cls", className), ("@sub", subject),
                ("@ch", "%" + chapter + "%"), ("@qt", qtype));
        }

        /// <summary>
        /// A null id inserts a new question, and otherwise the row with that QuestionId is updated.
        /// CreatedBy is written only on insert and CreatedAt comes from its column default, so
        /// edits keep the original author and time.
        /// </summary>
        public static bool SaveQuestion(int? id, string className, string subjectName, string chapterName,
                                        string qtype, string qtext, int marks, string createdBy)
        {
            try
            {
                EnsureQuestionTables();
                string sql = !id.HasValue
                    ? @"INSERT INTO QuestionBank (ClassName, SubjectName, ChapterName, QuestionType, QuestionText, Marks, CreatedBy)
                VALUES (@cls, @sub, @ch, @qt, @q, @m, @u);"
                    : @"UPDATE QuestionBank SET ClassName=@cls, SubjectName=@sub, ChapterName=@ch, QuestionType=@qt, QuestionText=@q, Marks=@m WHERE QuestionId=@id;";

                // @id and @u are passed to both statements, although the INSERT uses only @u and
                // the UPDATE only @id.
                AppMasterHelper.Database.ExecuteNonQuery(sql,
                    ("@id", id), ("@cls", className), ("@sub", subjectName),
                    ("@ch", chapterName), ("@qt", qtype), ("@q", qtext),
                    ("@m", marks), ("@u", createdBy));
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ SaveQuestion failed:\n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Removes only the QuestionBank row. Any ExamPaperQuestions links to it remain, and the
        /// inner join in GetPaperQuestions then leaves that question out of the paper.
        /// </summary>
        public static bool DeleteQuestion(int id)
        {
            try
            {
                EnsureQuestionTables();
                AppMasterHelper.Database.ExecuteNonQuery(
                    "DELETE FROM QuestionBank WHERE QuestionId=@id;",
                    ("@id", id));
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ DeleteQuestion failed:\n" + ex.Message);
                return false;
            }
        }

        // 📘 Exam Paper Management
        public static int SaveExamPaper(string className, string subjectName, string examType,
                                        string title, int maxMarks, string instructions,
                                        string createdBy, DataTable selectedQuestions)
        {
            // Returns the new PaperId, or -1 after showing the error. The INSERT and SELECT
            // last_insert_rowid() are sent as one command text, so the scalar read back is the
            // rowid SQLite assigned to that insert.
            try
            {
                EnsureQuestionTables();
                int paperId = AppMasterHelper.Database.ExecuteScalar<int>(@"INSERT INTO ExamPaperMaster 
                       (ClassName, SubjectName, ExamType, PaperTitle, MaxMarks, Instructions, CreatedBy)
                       VALUES (@cls, @sub, @exam, @title, @max, @inst, @user); SELECT last_insert_rowid();",
                    ("@cls", className), ("@sub", subjectName), ("@exam", examType),
                    ("@title", title), ("@max", maxMarks), ("@inst", instructions),
                    ("@user", createdBy));

                // A null selectedQuestions saves a paper with no questions. Otherwise each row
                // needs QuestionId and QuestionType columns, as rows from GetQuestionBank have,
                // and the type is stored as the Section.
                if (selectedQuestions != null)
                {
                    foreach (DataRow row in selectedQuestions.Rows)
                    {
                        AppMasterHelper.Database.ExecuteNonQuery(
                            @"INSERT INTO ExamPaperQuestions (PaperId, QuestionId, Section) VALUES (@p, @q, @s);",
                            ("@p", paperId), ("@q", Convert.ToInt32(row["QuestionId"])), ("@s", row["QuestionType"].ToString()));
                    }
                }

                return paperId;
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ SaveExamPaper failed:\n" + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Subject must match exactly, and a blank subject lists every paper. Papers are listed
        /// newest first by the CreatedAt text.
        /// </summary>
        public static DataTable GetPapers(string subject = "")
        {
            EnsureQuestionTables();
            string sql = "SELECT PaperId, PaperTitle, ClassName, SubjectName, ExamType, MaxMarks, CreatedBy, CreatedAt FROM ExamPaperMaster WHERE 1=1";
            if (!string.IsNullOrWhiteSpace(subject)) sql += " AND SubjectName=@sub";
            sql += " ORDER BY CreatedAt DESC;";
            return AppMasterHelper.Database.GetDataTable(sql, ("@sub", subject));
        }

        /// <summary>
        /// The inner join leaves out links whose question no longer exists. Ordering by
        /// QuestionType text is alphabetical, so the types named in QuestionBank come out Long,
        /// Objective, Short, VeryShort. Within a type the order is not fixed.
        /// </summary>
        public static DataTable GetPaperQuestions(int paperId)
        {
            EnsureQuestionTables();
            return AppMasterHelper.Database.GetDataTable(
                @"SELECT q.QuestionId, q.QuestionText, q.QuestionType, q.Marks, q.ChapterName
                   FROM ExamPaperQuestions eq
                   JOIN QuestionBank q ON eq.QuestionId = q.QuestionId
                   WHERE eq.PaperId=@p ORDER BY q.QuestionType;",
                ("@p", paperId));
        }
    }
}
