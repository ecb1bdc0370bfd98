/*
 * Reads and writes exam setup rows (class, section, exam type, subject, max and min marks) in the
 * Exam_Setup SQLite table. It also supplies the drop-down lists an exam form needs. Each database
 * method first calls EnsureTable, opens its own connection, and logs failures instead of throwing.
 * Failures come back as an empty table, false or null. The list methods draw on SubjectHelper,
 * AcademicsHelper and AppHelper, and fall back to fixed lists when those fail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using EldaNix.Models;
using System.Windows.Forms;

namespace EldaNix
{
    public static class ExamHelper
    {
        private const string TableName = "Exam_Setup";

        // ============================================================
        // ✅ 1. Create Exam_Setup Table If Missing
        // ============================================================
        public static void EnsureTable()
        {
            try
            {
                // Creating the table is delegated to the shared database service. A failure here
                // is only logged, so the query that follows reports its own error.
                AppMasterHelper.Database.EnsureTable(TableName);
                AppMasterHelper.LoggerService.Log("✅ Table ensured: Exam_Setup");
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ ExamHelper.EnsureTable failed: " + ex.Message);
            }
        }

        // ============================================================
        // ✅ 2. Get Exam List (Filter by Class/Subject/ExamType)
        // ============================================================
        public static System.Data.DataTable GetExamSetupList(string filter = "")
        {
            EnsureTable();
            var dt = new System.Data.DataTable();

            // WHERE 1=1 lets the optional filter clause be appended with a plain AND.
            string query = "SELECT * FROM Exam_Setup WHERE 1=1";
            if (!string.IsNullOrWhiteSpace(filter))
                query += " AND (ClassName LIKE @filter OR Subject LIKE @filter OR ExamType LIKE @filter)";

            try
            {
                using var conn = AppMasterHelper.Database.GetConnection();
                conn.Open();
                using var cmd = new SQLiteCommand(query, conn);
                if (!string.IsNullOrWhiteSpace(filter))
                    cmd.Parameters.AddWithValue("@filter", "%" + filter + "%");

                using var adapter = new SQLiteDataAdapter(cmd);
                adapter.Fill(dt);
            }
            catch (Exception ex)
            {
                // On error the table is returned as filled so far, which is usually empty.
                AppMasterHelper.LoggerService.Log("❌ GetExamSetupList failed: " + ex.Message);
            }

            return dt;
        }

        // ============================================================
        // ✅ 3. Save (Insert or Update) Exam Setup
        // ============================================================
        public static bool SaveExamSetup(ExamSetupModel model)
        {
            EnsureTable();

            try
            {
                using var conn = AppMasterHelper.Database.GetConnection();
                conn.Open();

                string query;
                // An Id above zero means update that row; zero or less means insert a new one.
                if (model.Id > 0)
                {
                    // 🔄 Update existing
                    query = @"
                        UPDATE Exam_Setup SET
                            InstituteCode = @InstituteCode,
                            Session = @Session,
                            ClassName = @ClassName,
                            Section = @Section,
                            ExamType = @ExamType,
                            Subject = @Subject,
                            MaxMarks = @MaxMarks,
                            MinMarks = @MinMarks
                        WHERE Id = @Id;";
                }
                else
                {
                    // ➕ Insert new
                    query = @"
                        INSERT INTO Exam_Setup 
                            (InstituteCode, Session, ClassName, Section, ExamType, Subject, MaxMarks, MinMarks)
                        VALUES 
                            (@InstituteCode, @Session, @ClassName, @Section, @ExamType, @Subject, @MaxMarks, @MinMarks);";
                }

                using var cmd = new SQLiteCommand(query, conn);
                cmd.Parameters.AddWithValue("@InstituteCode", model.InstituteCode);
                cmd.Parameters.AddWithValue("@Session", model.Session);
                cmd.Parameters.AddWithValue("@ClassName", model.ClassName);
                cmd.Parameters.AddWithValue("@Section", model.Section);
                cmd.Parameters.AddWithValue("@ExamType", model.ExamType);
                cmd.Parameters.AddWithValue("@Subject", model.Subject);
                cmd.Parameters.AddWithValue("@MaxMarks", model.MaxMarks);
                cmd.Parameters.AddWithValue("@MinMarks", model.MinMarks);
                // @Id is added only for an update, because the insert statement has no such
                // placeholder.
                if (model.Id > 0)
                    cmd.Parameters.AddWithValue("@Id", model.Id);

                int result = cmd.ExecuteNonQuery();
                AppMasterHelper.LoggerService.Log($"✅ Exam setup {(model.Id > 0 ? "updated" : "inserted")}: {model.ClassName}-{model.ExamType}-{model.Subject}");
                // Returns false when no row changed, for example an update whose Id no longer
                // exists.
                return result > 0;
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ SaveExamSetup failed: " + ex.Message);
                return false;
            }
        }

        // ============================================================
        // ✅ 4. Delete Exam Setup
        // ============================================================
        public static bool DeleteExamSetup(int id)
        {
            EnsureTable();

            try
            {
                using var conn = AppMasterHelper.Database.GetConnection();
                conn.Open();
                using var cmd = new SQLiteCommand("DELETE FROM Exam_Setup WHERE Id=@Id", conn);
                cmd.Parameters.AddWithValue("@Id", id);

                int result = cmd.ExecuteNonQuery();
                AppMasterHelper.LoggerService.Log($"🗑️ Deleted ExamSetup ID={id}");
                // False when no row had that Id.
                return result > 0;
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ DeleteExamSetup failed: " + ex.Message);
                return false;
            }
        }

        // ============================================================
        // ✅ 5. Get Single Exam Setup by ID
        // ============================================================
        public static ExamSetupModel GetExamById(int id)
        {
            EnsureTable();
            try
            {
                using var conn = AppMasterHelper.Database.GetConnection();
                conn.Open();
                using var cmd = new SQLiteCommand("SELECT * FROM Exam_Setup WHERE Id=@Id", conn);
                cmd.Parameters.AddWithValue("@Id", id);
                using var reader = cmd.ExecuteReader();

                // Only the first matching row is read. Text columns that hold NULL become empty
                // strings.
                if (reader.Read())
                {
                    return new ExamSetupModel
                    {
                        Id = Convert.ToInt32(reader["Id"]),
                        InstituteCode = reader["InstituteCode"]?.ToString(),
                        Session = reader["Session"]?.ToString(),
                        ClassName = reader["ClassName"]?.ToString(),
                        Section = reader["Section"]?.ToString(),
                        ExamType = reader["ExamType"]?.ToString(),
                        Subject = reader["Subject"]?.ToString(),
                        MaxMarks = Convert.ToDecimal(reader["MaxMarks"]),
                        MinMarks = Convert.ToDecimal(reader["MinMarks"])
                    };
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ GetExamById failed: " + ex.Message);
            }

            // Null means either that no row had the Id or that reading failed.
            return null;
        }
        /// <summary>
        /// Returns a fixed, newly built list of exam types.
        /// </summary>
        public static List<string> GetExamTypeList()
        {
            return new List<string>
            {
                "Unit Test",
                "Mid Term",
                "Pre-Board",
                "Final Exam",
                "Practical"
            };
        }
        public static List<string> GetSubjectList()
        {
            try
            {
                // Subjects always come from the "TGT" designation list in SubjectHelper.
                var rows = SubjectHelper.GetAllSubjects("TGT");
                return rows;
            }
            catch
            {
                // fallback
                return new List<string>
        {
        "English", "Hindi", "Maths", "Science", "Computer"
        };
            }
        }
        public static List<string> GetClassList()
        {
            try
            {
                var dt = AcademicsHelper.GetClasses("");
                // An empty class table gives default classes from Nursery to 10.
                if (dt.Rows.Count == 0)
                {
                    // fallback defaults
                    return new List<string>
            {
                "Nursery", "LKG", "UKG", "1", "2", "3", "4", "5",
                "6", "7", "8", "9", "10"
            };
                }

                var list = new List<string>();
                foreach (DataRow row in dt.Rows)
                {
                    // Takes the ClassName column from each class row, in the order the table
                    // returns them.
                    list.Add(row["ClassName"].ToString());
                }

                return list;
            }
            catch (Exception ex)
            {
                // Unlike the other methods here, this failure is shown to the user in a message
                // box, and only classes 1 to 5 are offered.
                MessageBox.Show("⚠ Error loading class list: " + ex.Message);
                return new List<string> { "1", "2", "3", "4", "5" }; // fallback
            }
        }

        public static List<string> GetSectionList()
        {
            try
            {
                // Try your central section list first
                return AppHelper.GetSectionList();
            }
            catch
            {
                // Safe fallback if DB table or method isn’t ready
                return new List<string> { "A", "B", "C" };
            }
        }
    }
}
