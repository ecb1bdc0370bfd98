/*
 * Saves, deletes and lists student mark rows in the MarksEntry SQLite table. Each method opens its
 * own connection. Save and delete report failure as false, but GetMarksList lets exceptions reach
 * the caller. No method here creates the table, so MarksEntry must already exist.
 */
using System;
using System.Data;
using System.Data.SQLite;
using EldaNix.Models;

namespace EldaNix
{
    public static class MarksHelper
    {
        // ✅ Save or Update
        public static bool SaveMarks(MarksEntryModel model)
        {
            try
            {
                using var conn = AppMasterHelper.Database.GetConnection();
                conn.Open();
                // An Id of 0 inserts a new row; any other Id updates the row with that Id.
                string query = model.Id == 0
                    ? @"INSERT INTO MarksEntry 
                (ClassName, Section, ExamType, Subject, StudentName, MarksObtained, EntryDate)
                VALUES (@cls, @sec, @exam, @sub, @name, @marks, @date)"
                    : @"UPDATE MarksEntry 
                SET ClassName=@cls, Section=@sec, ExamType=@exam, Subject=@sub,
                    StudentName=@name, MarksObtained=@marks, EntryDate=@date
                WHERE Id=@id";

                using var cmd = new SQLiteCommand(query, conn);
                cmd.Parameters.AddWithValue("@cls", model.ClassName);
                cmd.Parameters.AddWithValue("@sec", model.Section);
                cmd.Parameters.AddWithValue("@exam", model.ExamType);
                cmd.Parameters.AddWithValue("@sub", model.Subject);
                cmd.Parameters.AddWithValue("@name", model.StudentName);
                cmd.Parameters.AddWithValue("@marks", model.MarksObtained);
                // The entry date is stored as text in "yyyy-MM-dd HH:mm:ss" form, for example
                // "2024-03-05 14:30:00", which sorts in time order as a string.
                cmd.Parameters.AddWithValue("@date", model.EntryDate.ToString("yyyy-MM-dd HH:mm:ss"));
                if (model.Id != 0) cmd.Parameters.AddWithValue("@id", model.Id);
                cmd.ExecuteNonQuery();
                // Returns true even when the update matched no row.
                return true;
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ SaveMarks failed: " + ex.Message);
                return false;
            }
        }

        // 🗑 Delete Record
        public static bool DeleteMarks(int id)
        {
            try
            {
                using var conn = AppMasterHelper.Database.GetConnection();
                conn.Open();
                using var cmd = new SQLiteCommand("DELETE FROM MarksEntry WHERE Id=@id", conn);
                cmd.Parameters.AddWithValue("@id", id);
                cmd.ExecuteNonQuery();
                return true;
            }
            catch { return false; }
        }

        // 🔍 Load All or Filtered
        public static DataTable GetMarksList(string filter = "")
        {
            using var conn = AppMasterHelper.Database.GetConnection();
            conn.Open();
            string query = "SELECT * FROM MarksEntry";
            // With a filter, rows match when the class, student name or subject contains the text
            // anywhere.
            if (!string.IsNullOrWhiteSpace(filter))
                query += " WHERE ClassName LIKE @f OR StudentName LIKE @f OR Subject LIKE @f";
            using var adapter = new SQLiteDataAdapter(query, conn);
            if (!string.IsNullOrWhiteSpace(filter))
                adapter.SelectCommand.Parameters.AddWithValue("@f", "%" + filter + "%");
            var dt = new DataTable();
            // There is no try/catch here, so a database error reaches the caller.
            adapter.Fill(dt);
            return dt;
        }
    }
}
