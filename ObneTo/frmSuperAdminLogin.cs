/*
 * A WinForms dialog that checks SuperAdmin credentials against the SQLite SuperAdmin table and, on
 * success, fills AppSession and opens the dashboard. The click handler validates input and calls
 * TrySuperAdminLogin, which looks up an active row and passes the stored hash, the typed password
 * and its plain SHA-256 hex digest to HashHelper. A stored hash that HashHelper does not recognise
 * is replaced with a newly hashed one once the login succeeds.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Data.SQLite;
using EldaNix;
using EldaNix.Helpers;

namespace ObneTo
{
    public partial class frmSuperAdminLogin : Form
    {
        /// <summary>
        /// The form that opened this dialog; it is closed only after a successful login.
        /// </summary>
        private Form _loginForm;

        public frmSuperAdminLogin(Form loginForm)
        {
            InitializeComponent();
            _loginForm = loginForm;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Both fields are trimmed, so input that is only spaces counts as empty and never
            // reaches the database.
            string user = txtUser.Text.Trim();
            string pass = txtPassword.Text.Trim();

            if (user == "" || pass == "")
            {
                MessageBox.Show("Enter SuperAdmin Username & Password");
                return;
            }

            if (TrySuperAdminLogin(user, pass))
            {
                MessageBox.Show("✅ SuperAdmin Login Success");

                new frmSuperAdminDashboard().Show();
                // The close is queued on the login form's message loop rather than run inside this
                // handler, after the dashboard is already shown.
                _loginForm.BeginInvoke((Action)_loginForm.Close);
                this.Close();
            }
            else
            {
                MessageBox.Show("❌ Invalid SuperAdmin Credentials");
            }
        }

        // ===================== DATABASE LOGIN =====================
        private bool TrySuperAdminLogin(string userKey, string password)
        {
            // Any exception from opening, querying or updating is shown and reported as a failed
            // login.
            try
            {
                using (SQLiteConnection con = DatabaseHelper.GetConnection())
                {
                    con.Open();

                    // Inactive or unknown users yield no row, so Read fails and the method returns
                    // false.
                    string sql = @"SELECT UserName, PasswordHash
                               FROM SuperAdmin
                               WHERE UserName=@u
                               AND IsActive=1
                               LIMIT 1";

                    using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
                    {
                        cmd.Parameters.AddWithValue("@u", userKey);

                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            if (!reader.Read())
                                return false;

                            string dbHash = reader["PasswordHash"].ToString();
                            string inputHash = ComputeSHA256(password);   // the unsalted form kept before salted hashing

                            if (!HashHelper.VerifyPassword(password, dbHash, inputHash))
                                return false;

                            // Session setup
                            AppSession.Reset();
                            AppSession.IsLoggedIn = true;
                            AppSession.UserId = "SUPERADMIN";
                            // UserName must be read here, before the reader is closed below.
                            AppSession.UserName = reader["UserName"].ToString();
                            AppSession.UserRole = "SuperAdmin";
                            AppSession.IsActivated = true;
                            AppSession.PaymentApproved = 1;

                            // An unsalted hash kept from before is salted at its first login
                            reader.Close();
                            // The rewrite happens only after verification and session setup have
                            // succeeded.
                            if (!HashHelper.IsPasswordHash(dbHash))
                                DatabaseHelper.ExecuteNonQuery("UPDATE SuperAdmin SET PasswordHash=@h WHERE UserName=@u",
                                    ("@h", HashHelper.HashPassword(password)), ("@u", userKey));

                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
                return false;
            }
        }

        // ===================== SHA256 =====================
        internal static string ComputeSHA256(string input)
        {
            // The input's UTF-8 bytes are hashed and each of the 32 bytes becomes two lowercase
            // hex digits (10 gives "0a"), so the result is always 64 characters.
            using (SHA256 sha = SHA256.Create())
            {
                byte[] bytes = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));
                var sb = new System.Text.StringBuilder();

                foreach (var b in bytes)
                    sb.Append(b.ToString("x2"));

                return sb.ToString();
            }
        }
    }
}
