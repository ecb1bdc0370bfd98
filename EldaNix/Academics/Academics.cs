/*
 * Stores and queries school subjects in a Subjects table linked to Classes by ClassId, passing
 * every value to the Database helper as name-value parameter tuples instead of splicing it into
 * SQL text. EnsureTable is static and needs no instance, while the instance methods read and write
 * rows, with LoadAll and Search resolving the class name through a left join.
 */
using System;
using System.Data;
using static EldaNix.AppMasterHelper;

namespace EldaNix.Academics
{
    internal class AcademicReports
    {
    }

    public class Subjects
    {
        /// <summary>
        /// Only Database.EnsureTable receives this name; the SQL strings below spell the table out
        /// themselves, so renaming it here leaves them unchanged.
        /// </summary>
        private const string TableName = "Subjects";

        /// <summary>
        /// Ensures the Subjects table exists in the database.
        /// </summary>
        public static void EnsureTable()
        {
            // Failures are logged and swallowed, so callers continue even when the table could not
            // be ensured.
            try
            {
                Database.EnsureTable(TableName);
            }
            catch (Exception ex)
            {
                LoggerService.Log("❌ Subjects.EnsureTable failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Loads all subjects with class name mapping.
        /// </summary>
        public DataTable LoadAll()
        {
            // The left join keeps subjects whose ClassId matches no class; for those rows
            // ClassName comes back null.
            string query = @"SELECT s.SubjectId, s.SubjectName, s.SubjectCode, c.ClassName, s.Notes, s.IsActive
                            FROM Subjects s
                            LEFT JOIN Classes c ON s.ClassId = c.ClassId
                            ORDER BY c.ClassName, s.SubjectName;";
            return Database.GetDataTable(query);
        }

        /// <summary>
        /// Saves (insert or update) a subject record.
        /// </summary>
        public void Save(int? subjectId, int classId, string subjectName, string subjectCode, string notes, bool isActive)
        {
            // One local-time timestamp fills both columns on insert, so new rows have CreatedAt
            // equal to UpdatedAt; an update writes only UpdatedAt and leaves CreatedAt as it was.
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            if (subjectId == null)
            {
                string insert = @"INSERT INTO Subjects 
                    (ClassId, SubjectName, SubjectCode, Notes, IsActive, CreatedAt, UpdatedAt)
                    VALUES (@ClassId, @SubjectName, @SubjectCode, @Notes, @IsActive, @CreatedAt, @UpdatedAt);";
                Database.ExecuteNonQuery(insert,
                    ("@ClassId", classId),
                    ("@SubjectName", subjectName),
                    ("@SubjectCode", subjectCode),
                    ("@Notes", notes),
                    ("@IsActive", isActive ? 1 : 0),
                    ("@CreatedAt", now),
                    ("@UpdatedAt", now));
            }
            else
            {
                string update = @"UPDATE Subjects SET
                    ClassId=@ClassId, SubjectName=@SubjectName, SubjectCode=@SubjectCode, Notes=@Notes,
                    IsActive=@IsActive, UpdatedAt=@UpdatedAt WHERE SubjectId=@SubjectId;";
                // The affected row count is not checked, so an id matching no row passes without
                // effect.
                Database.ExecuteNonQuery(update,
                    ("@ClassId", classId),
                    ("@SubjectName", subjectName),
                    ("@SubjectCode", subjectCode),
                    ("@Notes", notes),
                    ("@IsActive", isActive ? 1 : 0),
                    ("@UpdatedAt", now),
                    ("@SubjectId", subjectId));
            }
        }

        /// <summary>
        /// Searches subjects by name, code, or class.
        /// </summary>
        public DataTable Search(string filter)
        {
            string sql = @"SELECT s.SubjectId, s.SubjectName, s.SubjectCode, c.ClassName, s.Notes, s.IsActive
                            FROM Subjects s
                            LEFT JOIN Classes c ON s.ClassId = c.ClassId
                            WHERE s.SubjectName LIKE @f OR s.SubjectCode LIKE @f OR c.ClassName LIKE @f;";
            // The filter is wrapped in % for a contains match, so "mat" becomes "%mat%"; a null or
            // empty filter becomes "%%", matching every row where any of the three columns is
            // non-null.
            return Database.GetDataTable(sql, ("@f", "%" + filter + "%"));
        }

        /// <summary>
        /// Deletes a subject permanently.
        /// </summary>
        public void Delete(int subjectId)
        {
            Database.ExecuteNonQuery("DELETE FROM Subjects WHERE SubjectId=@id;", ("@id", subjectId));
        }
    }

    internal class Syllabus
    {
    }
}
