/*
 * Looks up student records in the Students table by StudentId. Each method opens its own
 * connection from DatabaseHelper, runs one parameterized query, and then disposes the connection.
 * Errors are logged and turned into an empty string, false, blank fields or an empty table, so a
 * caller gets the same result for "not found" and for a failed query. Get matches the id while
 * ignoring case and surrounding spaces, but the other lookups need an exact match. Table creation
 * is handed to AppMasterHelper.
 */
using System;
using System.Data;
using System.Data.SQLite;
using EldaNix.Utilities;

namespace EldaNix.Helpers
{
    /// <summary>
    /// Helper class for student-related database operations.
    /// </summary>
    public static class StudentHelper
    {
        // ====================== GET STUDENT NAME BY ID ======================
        public static string Get(string studentId)
        {
            // A null or blank id returns an empty string at once, without opening a connection.
            if (string.IsNullOrWhiteSpace(studentId)) return string.Empty;

            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    // Both sides are trimmed and lowercased, and NOCASE is applied as well, so an
                    // input of " stu01 " finds a row stored as "STU01".
                    string query = "SELECT StudentName FROM Students WHERE TRIM(LOWER(StudentId)) = TRIM(LOWER(@id)) COLLATE NOCASE;";

                    using (var cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@id", studentId);
                        // ExecuteScalar gives null when no row matches, which turns into an empty
                        // string. When several rows match, only the first row's name is returned.
                        return cmd.ExecuteScalar()?.ToString() ?? string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure returns the same empty string as a missing student, so callers cannot
                // tell the two apart.
                Logger.Log("❌ Get Error: " + ex.Message);
                return string.Empty;
            }
        }

        // ====================== ENSURE TABLE ======================
        public static void EnsureTable() =>
            AppMasterHelper.Database.EnsureTable("Students");

        // ====================== GET STUDENT PHONE ======================
        public static string GetStudentPhone(string studentId)
        {
            if (string.IsNullOrWhiteSpace(studentId)) return string.Empty;

            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    // This is an exact comparison, unlike in Get, so an id with different case or
                    // extra spaces finds no phone.
                    string query = "SELECT Phone FROM Students WHERE StudentId = @id;";

                    using (var cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@id", studentId);
                        return cmd.ExecuteScalar()?.ToString() ?? string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("❌ GetStudentPhone Error: " + ex.Message);
                return string.Empty;
            }
        }

        // ====================== GET STUDENT BASIC INFO ======================
        public static (string Name, string Contact, string Class, string Section)
            GetStudentBasicInfo(string studentId)
        {
            // All four fields start blank, so the tuple is all empty strings when no row matches
            // or the query fails. A null id binds as NULL and matches nothing.
            string name = "", contact = "", cls = "", sec = "";

            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    string query = @"SELECT StudentName, Phone, Class, Section FROM Students WHERE StudentId = @id;";

                    using (var cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@id", studentId);
                        using (var r = cmd.ExecuteReader())
                        {
                            // Only the first matching row is read.
                            if (r.Read())
                            {
                                // A NULL column comes back as DBNull, whose ToString is an empty
                                // string, so every field ends up non-null.
                                name    = r["StudentName"]?.ToString() ?? "";
                                contact = r["Phone"]?.ToString()       ?? "";
                                cls     = r["Class"]?.ToString()       ?? "";
                                sec     = r["Section"]?.ToString()     ?? "";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Nothing is rethrown: the caller gets blanks, or any fields already read before
                // the error.
                Logger.Log("❌ GetStudentBasicInfo Error: " + ex.Message);
            }

            return (name, contact, cls, sec);
        }

        // ====================== CHECK STUDENT EXISTS ======================
        public static bool StudentExists(string studentId)
        {
            if (string.IsNullOrWhiteSpace(studentId)) return false;

            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(
                        "SELECT COUNT(1) FROM Students WHERE StudentId = @id;", conn))
                    {
                        cmd.Parameters.AddWithValue("@id", studentId);
                        // COUNT always yields exactly one integer row, which the SQLite provider
                        // returns as Int64, so the cast to long holds.
                        long count = (long)cmd.ExecuteScalar();
                        return count > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("❌ StudentExists Error: " + ex.Message);
                // A database error reads as "student does not exist".
                return false;
            }
        }

        // ====================== GET STUDENTS LIST ======================
        public static DataTable GetStudents(string search = "")
        {
            // On error this table is returned with no columns and no rows.
            DataTable dt = new DataTable();
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    string q = @"SELECT StudentId, StudentName, Class, Section, Phone, Email
                               FROM Students
                               WHERE StudentName LIKE @s OR StudentId LIKE @s
                               ORDER BY StudentName;";

                    using (var da = new SQLiteDataAdapter(q, conn))
                    {
                        // The search text is wrapped in wildcards, so the default empty search
                        // ("%%") lists every student, and "ra" matches any name or id containing
                        // "ra".
                        da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");
                        da.Fill(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                // The caller still gets the table, empty or partly filled, rather than an
                // exception.
                Logger.Log("❌ GetStudents Error: " + ex.Message);
            }
            return dt;
        }
    }
}
