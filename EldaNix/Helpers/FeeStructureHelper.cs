/*
 * Stores fee amounts per class and session in a SQLite FeeStructure table, one row per fee head.
 * Every method opens its own connection from AppMasterHelper.Database, logs any error to
 * AppMasterHelper.LoggerService and then rethrows it, so callers must handle failures. EnsureTable
 * has to run before the other methods can find the table.
 */
using System;
using System.Data;
using System.Data.SQLite;
using EldaNix.Models;

namespace EldaNix.Helpers
{
    public static class FeeStructureHelper
    {
        public static void EnsureTable()
        {
            try
            {
                // There are no unique or NOT NULL constraints, so the same class, session and head
                // can be stored more than once. FeeHead is free text and the schema does not link
                // it to FeeHeadMaster.
                string sql = @"CREATE TABLE IF NOT EXISTS FeeStructure (
                                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                                Class TEXT,
                                Session TEXT,
                                FeeHead TEXT,
                                Amount REAL,
                                CreatedOn TEXT
                            );";

                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(sql, conn))
                        cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ FeeStructureHelper.EnsureTable: " + ex.Message);
                throw;
            }
        }

        public static DataTable GetAll()
        {
            try
            {
                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();
                    // CreatedOn is left out. Rows sort as text by Class, Session, then FeeHead, so
                    // class "10" comes before "9".
                    using (var da = new SQLiteDataAdapter("SELECT Id, Class, Session, FeeHead, Amount FROM FeeStructure ORDER BY Class, Session, FeeHead;", conn))
                    {
                        DataTable dt = new DataTable();
                        da.Fill(dt);
                        return dt;
                    }
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ FeeStructureHelper.GetAll: " + ex.Message);
                throw;
            }
        }

        public static bool Add(FeeStructureModel model)
        {
            try
            {
                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(@"INSERT INTO FeeStructure (Class, Session, FeeHead, Amount, CreatedOn)
                               VALUES (@class, @session, @head, @amt, @created);", conn))
                    {
                        cmd.Parameters.AddWithValue("@class", model.Class);
                        cmd.Parameters.AddWithValue("@session", model.Session);
                        cmd.Parameters.AddWithValue("@head", model.FeeHead);
                        // Amount goes into a REAL column, so it is stored as a floating-point
                        // value.
                        cmd.Parameters.AddWithValue("@amt", model.Amount);
                        // CreatedOn is set only here, as UTC in round-trip "o" format; Update
                        // leaves it unchanged.
                        cmd.Parameters.AddWithValue("@created", DateTime.UtcNow.ToString("o"));
                        // Returns true when the row was inserted; the new Id is not returned.
                        return cmd.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ FeeStructureHelper.Add: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Rewrites Class, Session, FeeHead and Amount on the row with model.Id, and returns false
        /// when no row has that Id.
        /// </summary>
        public static bool Update(FeeStructureModel model)
        {
            try
            {
                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(@"UPDATE FeeStructure 
                               SET Class=@class, Session=@session, FeeHead=@head, Amount=@amt 
                               WHERE Id=@id;", conn))
                    {
                        cmd.Parameters.AddWithValue("@class", model.Class);
                        cmd.Parameters.AddWithValue("@session", model.Session);
                        cmd.Parameters.AddWithValue("@head", model.FeeHead);
                        cmd.Parameters.AddWithValue("@amt", model.Amount);
                        cmd.Parameters.AddWithValue("@id", model.Id);
                        return cmd.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ FeeStructureHelper.Update: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Returns false when no row has the given Id; a database error is rethrown, not reported
        /// as false.
        /// </summary>
        public static bool Delete(int id)
        {
            try
            {
                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand("DELETE FROM FeeStructure WHERE Id=@id;", conn))
                    {
                        cmd.Parameters.AddWithValue("@id", id);
                        return cmd.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppMasterHelper.LoggerService.Log("❌ FeeStructureHelper.Delete: " + ex.Message);
                throw;
            }
        }
    }
}
