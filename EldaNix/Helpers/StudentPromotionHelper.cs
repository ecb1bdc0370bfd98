/*
 * Supports class promotion. It creates the StudentMarks and StudentPromotions tables, lists the
 * students of one class with their mark percentages, and moves a student to a new class while
 * recording a history row. EnsureTables needs to have run before GetStudentsByClass and
 * PromoteStudent, because those read StudentMarks and write StudentPromotions. Unlike
 * StudentHelper, these methods let database errors reach the caller; PromoteStudent logs the error
 * before rethrowing it.
 */
using System;
using System.Data;
using System.Data.SQLite;
using EldaNix.Utilities;

namespace EldaNix.Helpers
{
    public static class StudentPromotionHelper
    {
        public static void EnsureTables()
        {
            using (var conn = DatabaseHelper.GetConnection())
            {
                conn.Open();

                // IF NOT EXISTS makes repeated calls harmless, but a table that already exists is
                // left as it is even if its columns differ.
                string cmd1 = @"CREATE TABLE IF NOT EXISTS StudentMarks(
                                    MarkId INTEGER PRIMARY KEY AUTOINCREMENT,
                                    StudentId TEXT,
                                    Semester INTEGER,
                                    Percentage REAL
                                 );";

                string cmd2 = @"CREATE TABLE IF NOT EXISTS StudentPromotions(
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
                                 );";

                // The two statements run one after the other without a transaction, so if the
                // second fails the first table still exists.
                using (var c1 = new SQLiteCommand(cmd1, conn)) c1.ExecuteNonQuery();
                using (var c2 = new SQLiteCommand(cmd2, conn)) c2.ExecuteNonQuery();
            }
        }

        public static DataTable GetStudentsByClass(string fromClass)
        {
            using (var conn = DatabaseHelper.GetConnection())
            {
                conn.Open();
                // The LEFT JOIN keeps students who have no marks, and GROUP BY folds their joined
                // mark rows back into one row each. OldPercent is the average of all marks, and
                // COALESCE turns "no marks" into 0. NewPercent is the percentage from the highest
                // semester and stays NULL when there are no marks. Example: semester 1 at 60 and
                // semester 2 at 80 give OldPercent 70 and NewPercent 80.
                string query = $@"
                SELECT s.StudentId, s.StudentName, s.Class, s.FatherName,
                    COALESCE(AVG(m.Percentage),0) AS OldPercent,
                    (SELECT m2.Percentage FROM StudentMarks m2 
                     WHERE m2.StudentId = s.StudentId 
                     ORDER BY m2.Semester DESC LIMIT 1) AS NewPercent
                FROM Students s
                LEFT JOIN StudentMarks m ON s.StudentId = m.StudentId
                WHERE s.Class = @cls COLLATE NOCASE
                GROUP BY s.StudentId, s.StudentName, s.Class, s.FatherName;";

                using (var cmd = new SQLiteDataAdapter(query, conn))
                {
                    // The class is matched through a parameter, and NOCASE lets "ukg" match "UKG".
                    cmd.SelectCommand.Parameters.AddWithValue("@cls", fromClass);
                    var dt = new DataTable();
                    cmd.Fill(dt);
                    return dt;
                }
            }
        }

        public static void PromoteStudent(string studentId, string fromClass, string toClass,
                                          string fromSession, string toSession,
                                          string promoType, string criteria)
        {
            using (var conn = DatabaseHelper.GetConnection())
            {
                conn.Open();
                // The class update and the history insert share this transaction, so either both
                // are saved or neither is.
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The student's previous class is overwritten here and is kept afterwards
                        // only in the FromClass column of the history row written next.
                        using (var upd = new SQLiteCommand(
                            "UPDATE Students SET Class=@toClass, IsSynced=0 WHERE StudentId=@id;", conn, trans))
                        {
                            upd.Parameters.AddWithValue("@toClass", toClass);
                            upd.Parameters.AddWithValue("@id", studentId);
                            upd.ExecuteNonQuery();
                        }

                        using (var ins = new SQLiteCommand(
                            @"INSERT INTO StudentPromotions
                    (StudentId, FromClass, ToClass, FromSession, ToSession, PromotionType, Criteria, PromotedOn, Status)
                    VALUES(@sid, @from, @to, @fs, @ts, @type, @cri, @date, 'Promoted');", conn, trans))
                        {
                            ins.Parameters.AddWithValue("@sid", studentId);
                            ins.Parameters.AddWithValue("@from", fromClass);
                            ins.Parameters.AddWithValue("@to", toClass);
                            ins.Parameters.AddWithValue("@fs", fromSession);
                            ins.Parameters.AddWithValue("@ts", toSession);
                            ins.Parameters.AddWithValue("@type", promoType);
                            // The criteria string goes into a REAL column, so SQLite stores
                            // numeric text such as "60" as the number 60.0.
                            ins.Parameters.AddWithValue("@cri", criteria);
                            // Local time is stored as sortable text, for example in the form
                            // yyyy-MM-dd HH:mm:ss.
                            ins.Parameters.AddWithValue("@date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            ins.ExecuteNonQuery();
                        }

                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // The transaction is rolled back, the error is logged, and then it is
                        // rethrown, so the caller still sees the failure.
                        trans.Rollback();
                        Logger.Log("❌ PromoteStudent Error: " + ex.Message);
                        throw;
                    }
                }
            }
        }
    }
}
