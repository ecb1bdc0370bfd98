using System;
using System.Data.SQLite;
using System.Windows.Forms;

namespace EldaNix.Helpers
{
    /// <summary>
    /// Static helpers that look up an active UserManagement row by one key matched against name,
    /// email or mobile; each database call opens its own connection from
    /// DatabaseHelper.GetConnection and disposes it on exit.
    /// </summary>
    public static class UserAuthHelper
    {
        // ====================== LOGIN WITH PASSWORD ======================
        public static bool LoginWithPassword(string userKey, string password)
        {
            // Any exception from opening, querying, verifying or rehashing is shown in a message
            // box and reported as a failed login, so callers only ever see true or false.
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    // If the same key matches more than one active row, LIMIT 1 means only the
                    // first row SQLite returns is checked; rows whose IsActive is not 1 never
                    // match.
                    string q = @"SELECT UserId, UserName, Password, Role, Mobile, Email
                               FROM UserManagement 
                               WHERE (UserName = @user OR Email = @user OR Mobile = @user) 
                               AND IsActive = 1 
                               LIMIT 1";

                    using (var cmd = new SQLiteCommand(q, conn))
                    {
                        cmd.Parameters.AddWithValue("@user", userKey);
                        using (var reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // A NULL column reads as DBNull, whose text is empty, so
                                // storedPassword is never null when passed on.
                                string storedPassword = reader["Password"]?.ToString() ?? "";
                                if (HashHelper.VerifyPassword(password, storedPassword, password))
                                {
                                    // A password kept in plain text before hashing is hashed at its first login
                                    string userId = reader["UserId"].ToString();
                                    // userId is copied out first because the reader's values can
                                    // no longer be read once it is closed.
                                    reader.Close();
                                    if (!HashHelper.IsPasswordHash(storedPassword))
                                        DatabaseHelper.ExecuteNonQuery("UPDATE UserManagement SET Password = @p WHERE UserId = @id",
                                            ("@p", HashHelper.HashPassword(password)), ("@id", userId));
                                    return true;
                                }
                            }
                            // Reached both when no active row matches the key and when
                            // verification fails, so callers cannot tell the two apart.
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Login error: " + ex.Message);
                return false;
            }
        }

        // ====================== GET USER ======================
        public static User GetUser(string userKey)
        {
            // This method never returns null: on no match or on an error it falls through to the
            // default user built at the end.
            try
            {
                using (var conn = DatabaseHelper.GetConnection())
                {
                    conn.Open();
                    string q = @"SELECT UserId, UserName, Role, Email, Mobile 
                               FROM UserManagement 
                               WHERE (UserName = @user OR Email = @user OR Mobile = @user) 
                               AND IsActive = 1 
                               LIMIT 1";

                    using (var cmd = new SQLiteCommand(q, conn))
                    {
                        cmd.Parameters.AddWithValue("@user", userKey);
                        using (var reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // NULL columns come back as empty strings because DBNull's text is
                                // empty.
                                return new User
                                {
                                    UserId   = reader["UserId"].ToString(),
                                    UserName = reader["UserName"].ToString(),
                                    Role     = reader["Role"].ToString(),
                                    Email    = reader["Email"].ToString(),
                                    Mobile   = reader["Mobile"].ToString()
                                };
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error getting user: " + ex.Message);
            }

            // The fallback has an empty UserId, UserName set to the key, Role "User", and null
            // Email and Mobile, so an empty UserId is how callers can spot it.
            return new User { UserId = "", UserName = userKey, Role = "User" };
        }

        // ====================== LOGIN WITH OTP ======================
        public static bool LoginWithOTP(string enteredOtp, string generatedOtp)
        {
            // Ordinal, case-sensitive comparison, so surrounding whitespace counts; for example
            // "1234 " does not match "1234".
            return enteredOtp == generatedOtp;
        }
    }

    // User Model (kept next to UserAuthHelper)
    public class User
    {
        public string UserId   { get; set; }
        public string UserName { get; set; }
        public string Mobile   { get; set; }
        public string Email    { get; set; }
        public string Role     { get; set; }
    }
}
