/*
 * Reads and writes teacher rows of the local Staff table, mapped to StaffModel. Each public method
 * opens its own connection and runs one parameterized statement. Any exception is logged and
 * turned into false, an empty list or null rather than thrown. Removal has two stages.
 * SoftDeleteTeacher and RestoreTeacher flip the IsDeleted flag, which GetAllTeachers and
 * SearchTeachers use to hide rows by default, while DeleteTeacher removes the row outright. Reads
 * go through MapTeacher, which turns NULL columns into empty strings, zero or false.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using EldaNix.Helpers;
using EldaNix.Models;
using EldaNix.Utilities;

namespace ObneTo.Repositories
{
    /// <summary>
    /// Holds no state, so instances are interchangeable and each call stands alone.
    /// </summary>
    public class TeacherRepository
    {
        // 🔹 Add new teacher
        public bool AddStaff(StaffModel teacher)
        {
            try
            {
                // The Id comes from the caller and is not generated here. Whether a duplicate Id
                // is rejected depends on the table definition; a rejection surfaces as false.
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();

                    // New rows always start with IsDeleted 0, whatever the model's IsDeleted value
                    // is.
                    string query = @"
                    INSERT INTO Staff
                    (Id, FullName, Gender, DOB, Qualification, Designation, Subjects, ExperienceYears,
                     Phone, Email, Address, JoiningDate, IsDeleted)
                    VALUES
                    (@Id, @FullName, @Gender, @DOB, @Qualification, @Designation, @Subjects, @ExperienceYears,
                     @Phone, @Email, @Address, @JoiningDate, 0);";

                    using (var cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@Id", teacher.Id);
                        cmd.Parameters.AddWithValue("@FullName", teacher.FullName);
                        cmd.Parameters.AddWithValue("@Gender", teacher.Gender);
                        cmd.Parameters.AddWithValue("@DOB", teacher.DOB);
                        cmd.Parameters.AddWithValue("@Qualification", teacher.Qualification);
                        cmd.Parameters.AddWithValue("@Designation", teacher.Designation);
                        cmd.Parameters.AddWithValue("@Subjects", teacher.Subjects);
                        cmd.Parameters.AddWithValue("@ExperienceYears", teacher.ExperienceYears);
                        cmd.Parameters.AddWithValue("@Phone", teacher.Phone);
                        cmd.Parameters.AddWithValue("@Email", teacher.Email);
                        cmd.Parameters.AddWithValue("@Address", teacher.Address);
                        cmd.Parameters.AddWithValue("@JoiningDate", teacher.JoiningDate);
                        cmd.ExecuteNonQuery();

                        Logger.Log($"✅ Teacher '{teacher.FullName}' added successfully.");
                        // True means the insert ran without an exception; the affected row count
                        // is not checked.
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log($"❌ AddTeacher Error: {ex.Message}");
                return false;
            }
        }

        // 🔹 Update teacher
        public bool UpdateTeacher(StaffModel teacher)
        {
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    // IsDeleted is not in the SET list, so an update leaves a soft-deleted teacher
                    // deleted.
                    string query = @"
                    UPDATE Staff SET
                        FullName=@FullName,
                        Gender=@Gender,
                        DOB=@DOB,
                        Qualification=@Qualification,
                        Designation=@Designation,
                        Subjects=@Subjects,
                        ExperienceYears=@ExperienceYears,
                        Phone=@Phone,
                        Email=@Email,
                        Address=@Address,
                        JoiningDate=@JoiningDate
                    WHERE Id=@Id;";

                    using (var cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@Id", teacher.Id);
                        cmd.Parameters.AddWithValue("@FullName", teacher.FullName);
                        cmd.Parameters.AddWithValue("@Gender", teacher.Gender);
                        cmd.Parameters.AddWithValue("@DOB", teacher.DOB);
                        cmd.Parameters.AddWithValue("@Qualification", teacher.Qualification);
                        cmd.Parameters.AddWithValue("@Designation", teacher.Designation);
                        cmd.Parameters.AddWithValue("@Subjects", teacher.Subjects);
                        cmd.Parameters.AddWithValue("@ExperienceYears", teacher.ExperienceYears);
                        cmd.Parameters.AddWithValue("@Phone", teacher.Phone);
                        cmd.Parameters.AddWithValue("@Email", teacher.Email);
                        cmd.Parameters.AddWithValue("@Address", teacher.Address);
                        cmd.Parameters.AddWithValue("@JoiningDate", teacher.JoiningDate);

                        cmd.ExecuteNonQuery();
                        Logger.Log($"✏ Updated teacher: {teacher.FullName}");
                        // An Id that matches no row still returns true, because the update simply
                        // affects zero rows.
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log($"❌ UpdateTeacher Error: {ex.Message}");
                return false;
            }
        }

        // 🔹 Soft delete teacher
        public bool SoftDeleteTeacher(string Id)
        {
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    // Sets the flag instead of removing the row, so GetTeacherById and
                    // GetAllTeachers(true) still return it.
                    string query = "UPDATE Staff SET IsDeleted = 1 WHERE Id=@Id;";
                    using (var cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@Id", Id);
                        cmd.ExecuteNonQuery();
                        Logger.Log($"🗑 Soft deleted teacher: {Id}");
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log($"❌ SoftDeleteTeacher Error: {ex.Message}");
                return false;
            }
        }

        // 🔹 Restore deleted teacher
        public bool RestoreTeacher(string Id)
        {
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    // Clears the flag set by SoftDeleteTeacher. On a row that was never deleted it
                    // changes nothing and still returns true.
                    string query = "UPDATE Staff SET IsDeleted = 0 WHERE Id=@Id;";
                    using (var cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@Id", Id);
                        cmd.ExecuteNonQuery();
                        Logger.Log($"♻ Restored teacher: {Id}");
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log($"❌ RestoreTeacher Error: {ex.Message}");
                return false;
            }
        }

        // 🔹 Delete teacher permanently
        public bool DeleteTeacher(string Id)
        {
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    // Removes the row whether or not it was soft-deleted first, and RestoreTeacher
                    // cannot bring it back.
                    string query = "DELETE FROM Staff WHERE Id=@Id;";
                    using (var cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@Id", Id);
                        cmd.ExecuteNonQuery();
                        Logger.Log($"🗑 Permanently deleted teacher: {Id}");
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log($"❌ DeleteTeacher Error: {ex.Message}");
                return false;
            }
        }

        // 🔹 Retrieve all teachers (with soft delete filter)
        public List<StaffModel> GetAllTeachers(bool includeDeleted = false)
        {
            var list = new List<StaffModel>();
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    // With the default false, only rows with IsDeleted 0 are returned; a row whose
                    // IsDeleted is NULL fails the comparison and is left out as well.
                    string query = includeDeleted
                        ? "SELECT * FROM Staff;"
                        : "SELECT * FROM Staff WHERE IsDeleted = 0;";

                    using (var cmd = new SQLiteCommand(query, conn))
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            list.Add(MapTeacher(dr));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log($"❌ GetAllTeachers Error: {ex.Message}");
            }
            // After an error the list holds the rows mapped before it, possibly none.
            return list;
        }

        // 🔹 Retrieve teacher by ID
        public StaffModel? GetTeacherById(string Id)
        {
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    // There is no IsDeleted filter here, so a soft-deleted teacher is still found
                    // by Id.
                    string query = "SELECT * FROM Staff WHERE Id=@Id;";
                    using (var cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@Id", Id);
                        using (var dr = cmd.ExecuteReader())
                        {
                            // Only the first matching row is mapped.
                            if (dr.Read())
                            {
                                return MapTeacher(dr);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log($"❌ GetTeacherById Error: {ex.Message}");
            }
            // Null covers both a missing Id and a failed query, and callers cannot tell the two
            // apart.
            return null;
        }

        // 🔹 Search teachers
        public List<StaffModel> SearchTeachers(string keyword)
        {
            var list = new List<StaffModel>();
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    // One keyword is matched against three columns. Soft-deleted rows are always
                    // left out here, with no option to include them as GetAllTeachers has.
                    string query = @"
                    SELECT * FROM Staff
                    WHERE (FullName LIKE @kw OR Subjects LIKE @kw OR Designation LIKE @kw)
                    AND IsDeleted = 0;";

                    using (var cmd = new SQLiteCommand(query, conn))
                    {
                        // The keyword is wrapped for a substring match, so "math" becomes
                        // "%math%". An empty or null keyword gives "%%", which matches every row
                        // with a non-null value in one of the three columns. Any % or _ inside the
                        // keyword acts as a LIKE wildcard.
                        cmd.Parameters.AddWithValue("@kw", "%" + keyword + "%");
                        using (var dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                list.Add(MapTeacher(dr));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log($"❌ SearchTeachers Error: {ex.Message}");
            }
            return list;
        }

        // 🔹 Utility to map DB record to StaffModel
        private static StaffModel MapTeacher(SQLiteDataReader dr)
        {
            // Columns are read by name, so a missing column throws, and the calling method logs
            // it. DBNull.ToString() yields an empty string, so text fields never end up null.
            // ExperienceYears falls back to 0 on NULL, and IsDeleted is true only when the stored
            // value is exactly 1; for example, 2 maps to false.
            return new StaffModel
            {
                Id = dr["Id"]?.ToString() ?? "",
                FullName = dr["FullName"]?.ToString() ?? "",
                Gender = dr["Gender"]?.ToString() ?? "",
                DOB = dr["DOB"]?.ToString() ?? "",
                Qualification = dr["Qualification"]?.ToString() ?? "",
                Designation = dr["Designation"]?.ToString() ?? "",
                Subjects = dr["Subjects"]?.ToString() ?? "",
                ExperienceYears = dr["ExperienceYears"] != DBNull.Value ? Convert.ToInt32(dr["ExperienceYears"]) : 0,
                Phone = dr["Phone"]?.ToString() ?? "",
                Email = dr["Email"]?.ToString() ?? "",
                Address = dr["Address"]?.ToString() ?? "",
                JoiningDate = dr["JoiningDate"]?.ToString() ?? "",
                IsDeleted = dr["IsDeleted"] != DBNull.Value && Convert.ToInt32(dr["IsDeleted"]) == 1
            };
        }
    }
}
