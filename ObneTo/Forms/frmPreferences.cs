/*
 * Shows and edits a one-row Preferences table in the app's SQLite database. On load the form
 * initializes the database, creates the table if it is missing and fills the fields from the first
 * row; only then do the access checks run. Guests are passed to FormLock and WatermarkHelper,
 * while a "SuperAdmin" role, a logged-out user or a non-admin gets a message and the form closes.
 * Saving inserts a row when the table is empty and otherwise overwrites the existing row, then
 * calls SystemInfo.Reload.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using EldaNix;

namespace ObneTo.Forms
{
    public partial class frmPreferences : Form
    {
        public frmPreferences()
        {
            InitializeComponent();
        }

        private void frmPreferences_Load(object sender, EventArgs e)
        {
            try
            {
                // All three steps share one try, so a failure in any of them shows one error box
                // and skips the rest, but the access checks below still run.
                AppMasterHelper.Database.Initialize();
                EnsurePreferencesTable();
                LoadPreferences();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading preferences:\n" + ex.Message, "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The guest branch returns early, so a guest never reaches the SuperAdmin or admin
            // checks.
            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
                return;
            }

            // This is an exact, case-sensitive string match on the role name.
            if (AppSession.UserRole == "SuperAdmin")
            {
                MessageBox.Show("⚠ Preferences can be changed only by Institute Admin.\nOwner account controls Subscription only.",
                    "Restricted", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.Close();
                return;
            }

            if (!AppSession.IsLoggedIn || !AppSession.IsAdmin)
            {
                MessageBox.Show("❌ Access Denied! Only Admin can access Preferences.",
                    "Access Blocked", MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.Close();
                return;
            }
        }

        private void EnsurePreferencesTable()
        {
            // Each method opens its own connection, and the using block closes it when the method
            // ends.
            using (var conn = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))

            {
                conn.Open();
                // Because of IF NOT EXISTS this does nothing once the table exists, so running it
                // on every load leaves stored data alone.
                string sql = @"CREATE TABLE IF NOT EXISTS Preferences (
                            PrefId INTEGER PRIMARY KEY AUTOINCREMENT,
                            SchoolName TEXT,
                            Address TEXT,
                            ContactNumber TEXT,
                            Email TEXT,
                            DefaultCurrency TEXT,
                            DateFormat TEXT,
                            Theme TEXT,
                            FooterNote TEXT,
                            LastUpdated TEXT
                           );";
                using (var cmd = new SQLiteCommand(sql, conn))
                    cmd.ExecuteNonQuery();
            }
        }

        private void LoadPreferences()
        {
            using (var conn = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
            {
                conn.Open();
                // There is no ORDER BY, so if more than one row exists, which row is read is not
                // defined. With no rows, the fields stay empty.
                string sql = "SELECT * FROM Preferences LIMIT 1;";
                using (var cmd = new SQLiteCommand(sql, conn))
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // A NULL column comes back as DBNull, whose ToString gives an empty
                        // string, so the box is cleared rather than left null.
                        txtSchoolName.Text = reader["SchoolName"]?.ToString();
                        txtAddress.Text = reader["Address"]?.ToString();
                        txtContact.Text = reader["ContactNumber"]?.ToString();
                        txtEmail.Text = reader["Email"]?.ToString();
                        txtCurrency.Text = reader["DefaultCurrency"]?.ToString();
                        // The combo boxes keep the default DropDown style, so setting Text accepts
                        // stored values that are not in the item list.
                        cmbDateFormat.Text = reader["DateFormat"]?.ToString();
                        cmbTheme.Text = reader["Theme"]?.ToString();
                        txtFooterNote.Text = reader["FooterNote"]?.ToString();
                    }
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                using (var conn = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))

                {
                    conn.Open();
                    string checkSql = "SELECT COUNT(*) FROM Preferences;";
                    long count;
                    using (var checkCmd = new SQLiteCommand(checkSql, conn))
                        count = (long)checkCmd.ExecuteScalar();

                    string sql;
                    if (count == 0)
                        sql = @"INSERT INTO Preferences
                (SchoolName, Address, ContactNumber, Email, DefaultCurrency, DateFormat, Theme, FooterNote, LastUpdated)
                VALUES
                (@sname, @addr, @contact, @mail, @curr, @format, @theme, @footer, @last)";
                    else
                        sql = @"UPDATE Preferences SET
                SchoolName=@sname, Address=@addr, ContactNumber=@contact, Email=@mail,
                DefaultCurrency=@curr, DateFormat=@format, Theme=@theme,
                FooterNote=@footer, LastUpdated=@last;";

                    using (var cmd = new SQLiteCommand(sql, conn))
                    {
                        cmd.Parameters.AddWithValue("@sname", txtSchoolName.Text.Trim());
                        cmd.Parameters.AddWithValue("@addr", txtAddress.Text.Trim());
                        cmd.Parameters.AddWithValue("@contact", txtContact.Text.Trim());
                        cmd.Parameters.AddWithValue("@mail", txtEmail.Text.Trim());
                        cmd.Parameters.AddWithValue("@curr", txtCurrency.Text.Trim());
                        // The combo box text is saved as typed. The text boxes are trimmed, so "
                        // Acme  " is stored as "Acme".
                        cmd.Parameters.AddWithValue("@format", cmbDateFormat.Text);
                        cmd.Parameters.AddWithValue("@theme", cmbTheme.Text);
                        cmd.Parameters.AddWithValue("@footer", txtFooterNote.Text.Trim());
                        // The timestamp uses local time in 24-hour form, for example "14:05:09"
                        // for the time part.
                        cmd.Parameters.AddWithValue("@last", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        cmd.ExecuteNonQuery();

                        MessageBox.Show("✅ Preferences saved successfully!", "Saved",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // Reload runs only after the message box is dismissed. If it throws, the
                        // catch shows a save error even though the row was already written.
                        AppMasterHelper.SystemInfo.Reload();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving preferences:\n" + ex.Message, "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
