/*
 * Stores per-student exam results (total, percentage, grade, pass or fail, remarks) in the
 * Exam_Result SQLite table, creating the table when it is missing. Save fills in a blank grade or
 * status from the percentage with CalculateGrade and GetResultStatus. GenerateFromMarks builds
 * results in bulk from the Exam_Marks table and applies the same grade bands in SQL. The C# and
 * SQL copies of those bands must be kept in step. Errors are logged and reported as false or as an
 * empty table.
 */
using System;
using System.Data;
using System.Data.SQLite;
using EldaNix.Models;

namespace EldaNix
{
    public static class ResultHelper
    {
        public static void EnsureTable()
        {
            try
            {
                using var conn = AppMasterHelper.Database.GetConnection();
                conn.Open();
                // IF NOT EXISTS makes this safe to run before every save or list. An existing
                // table keeps its columns even if they differ from this definition.
                using var cmd = new SQLiteCommand(@"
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
                );", conn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ ResultHelper.EnsureTable failed: " + ex.Message);
            }
        }

        public static bool Save(int id, string studentId, string className, string section,
                                string session, double totalMarks, double percentage,
                                string grade, string resultStatus, string remarks)
        {
            try
            {
                EnsureTable();
                using var conn = AppMasterHelper.Database.GetConnection();
                conn.Open();

                // A blank grade or status is worked out from the percentage: 72.5 with a blank
                // grade and status saves "B+" and "Pass". Non-blank values are stored as given,
                // even if they disagree with the percentage.
                string calcGrade = string.IsNullOrWhiteSpace(grade) ? CalculateGrade(percentage) : grade;
                string calcStatus = string.IsNullOrWhiteSpace(resultStatus) ? GetResultStatus(percentage) : resultStatus;

                // An id above zero updates that row; otherwise a new row is inserted.
                string sql = (id > 0)
                    ? @"UPDATE Exam_Result SET 
                            StudentId=@sid, ClassName=@cls, Section=@sec, Session=@ses,
                            TotalMarks=@total, Percentage=@perc, Grade=@grade,
                            ResultStatus=@res, Remarks=@rem WHERE Id=@id"
                    : @"INSERT INTO Exam_Result 
                            (StudentId, ClassName, Section, Session, TotalMarks,
                             Percentage, Grade, ResultStatus, Remarks)
                        VALUES 
                            (@sid, @cls, @sec, @ses, @total, @perc, @grade, @res, @rem)";

                using var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.AddWithValue("@sid", studentId);
                cmd.Parameters.AddWithValue("@cls", className);
                cmd.Parameters.AddWithValue("@sec", section);
                cmd.Parameters.AddWithValue("@ses", session);
                cmd.Parameters.AddWithValue("@total", totalMarks);
                cmd.Parameters.AddWithValue("@perc", percentage);
                cmd.Parameters.AddWithValue("@grade", calcGrade);
                cmd.Parameters.AddWithValue("@res", calcStatus);
                cmd.Parameters.AddWithValue("@rem", remarks);
                if (id > 0) cmd.Parameters.AddWithValue("@id", id);

                cmd.ExecuteNonQuery();
                // Returns true even if an update matched no row.
                return true;
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ ResultHelper.Save failed: " + ex.Message);
                return false;
            }
        }

        public static DataTable GetList(string filter = "")
        {
            EnsureTable();
            DataTable dt = new DataTable();
            try
            {
                using var conn = AppMasterHelper.Database.GetConnection();
                conn.Open();
                string sql = @"SELECT Id, StudentId, ClassName, Section, Session,
                                      TotalMarks, Percentage, Grade, ResultStatus, Remarks
                               FROM Exam_Result WHERE 1=1";

                // The filter matches StudentId, ClassName or Session containing the text anywhere.
                if (!string.IsNullOrWhiteSpace(filter))
                    sql += " AND (StudentId LIKE @f OR ClassName LIKE @f OR Session LIKE @f)";

                using var cmd = new SQLiteCommand(sql, conn);
                if (!string.IsNullOrWhiteSpace(filter))
                    cmd.Parameters.AddWithValue("@f", "%" + filter + "%");

                using var adapter = new SQLiteDataAdapter(cmd);
                adapter.Fill(dt);
            }
            catch (Exception ex)
            {
                // On failure an empty or partly filled table is returned and the error is only
                // logged.
                AppMasterHelper.LoggerService.Log("❌ ResultHelper.GetList failed: " + ex.Message);
            }
            return dt;
        }

        public static bool Delete(int id)
        {
            try
            {
                using var conn = AppMasterHelper.Database.GetConnection();
                conn.Open();
                using var cmd = new SQLiteCommand("DELETE FROM Exam_Result WHERE Id=@id", conn);
                cmd.Parameters.AddWithValue("@id", id);
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ ResultHelper.Delete failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The bands are checked from the top down, and each lower bound is inclusive. For example,
        /// 90 gives "A+", 89.9 gives "A", 33 gives "D" and 32.9 gives "F". The same bands appear in
        /// the SQL CASE in GenerateFromMarks.
        /// </summary>
        public static string CalculateGrade(double percentage)
        {
            if (percentage >= 90) return "A+";
            if (percentage >= 80) return "A";
            if (percentage >= 70) return "B+";
            if (percentage >= 60) return "B";
            if (percentage >= 50) return "C+";
            if (percentage >= 40) return "C";
            if (percentage >= 33) return "D";
            return "F";
        }

        public static string GetResultStatus(double percentage)
        {
            // The pass mark of 33 matches the lowest passing grade band, "D".
            return percentage >= 33 ? "Pass" : "Fail";
        }

        // 🧠 Generate results from Exam_Marks table (aggregate by Student+Class+Section)
        public static bool GenerateFromMarks(string session)
        {
            try
            {
                using var conn = AppMasterHelper.Database.GetConnection();
                conn.Open();

                // Step 1: Insert aggregated results per student
                string insertSql = @"
                    INSERT INTO Exam_Result (StudentId, ClassName, Section, Session, 
                                             TotalMarks, Percentage, Grade, ResultStatus, Remarks)
                    SELECT 
                        StudentId,
                        ClassName,
                        Section,
                        @ses AS Session,
                        SUM(MarksObtained) AS TotalMarks,
                        (SUM(MarksObtained) / SUM(MaxMarks)) * 100 AS Percentage,
                        '' AS Grade,
                        '' AS ResultStatus,
                        'Auto-generated' AS Remarks
                    FROM Exam_Marks
                    WHERE NOT EXISTS (
                        SELECT 1 FROM Exam_Result r
                        WHERE r.StudentId = Exam_Marks.StudentId
                          AND r.ClassName = Exam_Marks.ClassName
                          AND r.Section = Exam_Marks.Section
                          AND r.Session = @ses)
                    GROUP BY StudentId, ClassName, Section;";

                using (var cmd = new SQLiteCommand(insertSql, conn))
                {
                    cmd.Parameters.AddWithValue("@ses", session);
                    cmd.ExecuteNonQuery();
                }

                // Step 2: Update Grade + Status
                string updateSql = @"UPDATE Exam_Result 
                      SET Grade = CASE
                          WHEN Percentage >= 90 THEN 'A+'
                          WHEN Percentage >= 80 THEN 'A'
                          WHEN Percentage >= 70 THEN 'B+'
                          WHEN Percentage >= 60 THEN 'B'
                          WHEN Percentage >= 50 THEN 'C+'
                          WHEN Percentage >= 40 THEN 'C'
                          WHEN Percentage >= 33 THEN 'D'
                          ELSE 'F'
                      END,
                      ResultStatus = CASE
                          WHEN Percentage >= 33 THEN 'Pass'
                          ELSE 'Fail'
                      END
                      WHERE Session = @ses AND Grade = '';";

                using (var cmd = new SQLiteCommand(updateSql, conn))
                {
                    cmd.Parameters.AddWithValue("@ses", session);
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ ResultHelper.GenerateFromMarks failed: " + ex.Message);
                return false;
            }
        }
    }
}
