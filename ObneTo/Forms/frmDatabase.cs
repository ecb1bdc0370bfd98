/*
 * Gives an administrator a maintenance screen for the application's SQLite database: file path and
 * size, a grid of per-table row counts, and buttons for backup and restore by file copy, VACUUM,
 * integrity check and a 100-row table preview. On load it initializes the database, creates the
 * UserManagement and Security tables if they are absent, fills in the info, and then applies the
 * session role gate. LoadDatabaseInfo is the shared refresh path, called on load, by Refresh, and
 * after restore and optimize so that the size and counts match the file on disk. Each operation
 * opens its own short-lived connection from AppMasterHelper.Database.Path and reports errors in a
 * message box instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using EldaNix;

namespace ObneTo.Forms
{
    public partial class frmDatabase : Form
    {
        public frmDatabase()
        {
            InitializeComponent();
        }

        private void frmDatabase_Load(object sender, EventArgs e)
        {
            // Initialize must run before EnsureCoreTables and LoadDatabaseInfo, which open
            // connections on the path it provides. The first exception in this chain skips the
            // remaining steps, but the role checks below still run.
            try
            {
                AppMasterHelper.Database.Initialize();
                EnsureCoreTables();
                LoadDatabaseInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error initializing Database form:\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Order matters: guests are handled first and keep a locked, watermarked form open, so
            // they never reach the admin check that would close it.
            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
                return;
            }

            // Checked before IsAdmin, so a SuperAdmin session is closed with this message even if
            // it also counts as admin.
            if (AppSession.UserRole == "SuperAdmin")
            {
                MessageBox.Show(
                    "⚠ Institute Database settings are accessible only for Institute Admin.\n" +
                    "Owner panel is for Subscription controls only.",
                    "Access Restricted", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.Close();
                return;
            }

            if (!AppSession.IsLoggedIn || !AppSession.IsAdmin)
            {
                MessageBox.Show(
                    "❌ Access Denied! Only Admin can access Database Settings.",
                    "Access Blocked", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }
        }

        // ---------------------------
        // Helpers
        // ---------------------------
        private string GetDatabaseFilePath()
        {
            // If reading the configured path throws, the display and file checks fall back to a
            // fixed file in the data folder under the application's base directory.
            try
            {
                return AppMasterHelper.Database.Path;
            }
            catch
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "renuschool.db");
            }
        }

        // ---------------------------
        // Database creation logic (ensures UserManagement & Security tables)
        // ---------------------------
        private void EnsureCoreTables()
        {
            // CREATE TABLE IF NOT EXISTS makes this repeatable on every load. An existing table
            // with other columns is left unchanged, and errors propagate to the caller's catch.
            using (var conn = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
            {
                conn.Open();

                // UserManagement
                using (var cmd = new SQLiteCommand(@"
CREATE TABLE IF NOT EXISTS UserManagement (
    UserId TEXT PRIMARY KEY,
    UserName TEXT NOT NULL UNIQUE,
    Password TEXT NOT NULL,
    Email TEXT,
    Role TEXT,
    IsActive INTEGER DEFAULT 1,
    CreatedOn TEXT,
    LastLogin TEXT
);", conn))
                {
                    cmd.ExecuteNonQuery();
                }

                // Security
                using (var cmd = new SQLiteCommand(@"
CREATE TABLE IF NOT EXISTS Security (
    SecurityId TEXT PRIMARY KEY,
    UserId TEXT,
    ParentModule TEXT,
    SubModule TEXT,
    CanAccess INTEGER DEFAULT 0,
    LastModified TEXT
);", conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Rebuilds the summary labels and the table grid from scratch. The size comes from the
        /// file on disk; for example, 1536 bytes / 1024.0 shows as "1.50 KB".
        /// </summary>
        private void LoadDatabaseInfo()
        {
            lblStatus.Text = "Loading database info...";
            string dbPath = GetDatabaseFilePath();

            lblDatabasePath.Text = dbPath;

            if (File.Exists(dbPath))
            {
                var fi = new FileInfo(dbPath);
                lblDatabaseSize.Text = $"{fi.Length / 1024.0:F2} KB";
            }
            else
            {
                lblDatabaseSize.Text = "Not found";
            }

            // Load table list and record counts
            dgvTables.Rows.Clear();

            // Improve DataGridView display and alignment
            dgvTables.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            // The styling is reapplied on every refresh; it changes only appearance and not the
            // rows.
            dgvTables.RowTemplate.Height = 24;
            dgvTables.RowHeadersVisible = false;
            dgvTables.DefaultCellStyle.Padding = new Padding(4, 2, 4, 2);
            dgvTables.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular);
            dgvTables.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            dgvTables.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvTables.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvTables.EnableHeadersVisualStyles = false;
            dgvTables.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            dgvTables.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            dgvTables.ColumnHeadersHeight = 28;
            dgvTables.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            dgvTables.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.LightYellow;
            dgvTables.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;

            try
            {
                // Rows.Clear above runs before this, so a refresh never duplicates rows. If
                // opening or querying fails, the count labels keep their previous text because
                // they are written only after the loop.
                using (var conn = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(@"SELECT DISTINCT name 
                               FROM sqlite_master 
                               WHERE type='table' 
                               AND name NOT LIKE 'sqlite_%'
                               ORDER BY name;", conn))
                    using (var reader = cmd.ExecuteReader())
                    {
                        int tableTotal = 0;
                        long recordTotal = 0;
                        // DISTINCT in SQL compares names case-sensitively. This set drops names
                        // that differ only in letter case, so each table is counted once.
                        var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

                        while (reader.Read())
                        {
                            string tableName = reader.GetString(0);

                            if (string.IsNullOrWhiteSpace(tableName)) continue;
                            if (!seen.Add(tableName)) continue; // skip duplicates

                            // If counting one table fails, that table shows 0 and the loop goes on
                            // to the remaining tables.
                            int count = 0;
                            try
                            {
                                // Use quoted identifier with embedded quotes escaped
                                using (var countCmd = new SQLiteCommand($"SELECT COUNT(*) FROM \"{tableName.Replace("\"", "\"\"")}\";", conn))
                                {
                                    count = Convert.ToInt32(countCmd.ExecuteScalar());
                                }
                            }
                            catch
                            {
                                count = 0;
                            }

                            // Column 0 holds the name, and the double-click preview reads it back
                            // from there.
                            dgvTables.Rows.Add(tableName, count);
                            tableTotal++;
                            recordTotal += count;
                        }

                        lblTableCount.Text = $"{tableTotal} Tables";
                        lblRecordCount.Text = $"{recordTotal} Records";
                        lblStatus.Text = "Database loaded successfully.";
                    }
                }
            }
            catch (Exception ex)
            {
                lblStatus.Text = "❌ Failed to load database info.";
                MessageBox.Show("Error reading database: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes a timestamped copy of the database file into an existing folder; the folder is
        /// not created here.
        /// </summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            string backupFolder = txtBackupFolder.Text.Trim();

            if (string.IsNullOrWhiteSpace(backupFolder) || !Directory.Exists(backupFolder))
            {
                MessageBox.Show("Please select a valid backup folder.", "Validation",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string dbPath = GetDatabaseFilePath();
            if (!File.Exists(dbPath))
            {
                MessageBox.Show("Database file not found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // The name uses year-month-day and hour-minute-second, so two backups in the same
                // second get the same name and the overwrite flag lets the second replace the
                // first.
                string backupFile = Path.Combine(backupFolder, $"Backup_{DateTime.Now:yyyyMMdd_HHmmss}.db");
                File.Copy(dbPath, backupFile, true);

                // Set only after the copy succeeds, from the clock at that moment.
                lblLastBackup.Text = $"Last Backup: {DateTime.Now:yyyy-MM-dd HH:mm:ss}";
                MessageBox.Show("Backup created:\n" + backupFile, "Backup", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Backup failed: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnBrowseBackup_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                // On Cancel the previously typed folder is kept.
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    txtBackupFolder.Text = fbd.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Replaces the live database file with the chosen file after a Yes confirmation; No or
        /// closing the dialog leaves everything untouched.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "SQLite Database (*.db)|*.db|All files (*.*)|*.*";
                if (ofd.ShowDialog() != DialogResult.OK) return;

                string selectedFile = ofd.FileName;
                string dbPath = GetDatabaseFilePath();

                var confirm = MessageBox.Show("Restoring will overwrite current database. Continue?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (confirm != DialogResult.Yes) return;

                try
                {
                    // Any copy failure goes to the catch below, and LoadDatabaseInfo is skipped,
                    // so the screen keeps showing the pre-restore info.
                    File.Copy(selectedFile, dbPath, true);
                    LoadDatabaseInfo();
                    MessageBox.Show("Database restored successfully.", "Restore", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Restore failed: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnOptimize_Click(object sender, EventArgs e)
        {
            try
            {
                using (var conn = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
                {
                    conn.Open();
                    // VACUUM rebuilds the database file and can shrink it. The refresh afterwards
                    // shows the new size.
                    using (var cmd = new SQLiteCommand("VACUUM;", conn))
                    {
                        cmd.ExecuteNonQuery();
                        MessageBox.Show("Database optimized (VACUUM) successfully.", "Optimize", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        LoadDatabaseInfo();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Optimize failed: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnIntegrityCheck_Click(object sender, EventArgs e)
        {
            try
            {
                using (var conn = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand("PRAGMA integrity_check;", conn))
                    {
                        object res = cmd.ExecuteScalar();
                        string result = res?.ToString() ?? "unknown";
                        // Trim and lowercase make the match tolerant of case and spacing. A null
                        // result becomes "unknown" and lands in the Corrupt branch.
                        if (result.Trim().ToLower() == "ok")
                        {
                            lblIntegrityStatus.Text = "OK";
                            lblIntegrityStatus.ForeColor = System.Drawing.Color.Green;
                            MessageBox.Show("Database integrity check: OK", "Integrity", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            lblIntegrityStatus.Text = "Corrupt";
                            lblIntegrityStatus.ForeColor = System.Drawing.Color.Red;
                            MessageBox.Show("Integrity check reported problems:\n" + result, "Integrity", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Integrity check failed: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadDatabaseInfo();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dgvTables_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex means the column header was double-clicked.
            if (e.RowIndex < 0) return;
            string tableName = dgvTables.Rows[e.RowIndex].Cells[0].Value?.ToString();
            if (string.IsNullOrWhiteSpace(tableName)) return;

            try
            {
                using (var conn = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
                {
                    conn.Open();

                    // Use quoted table name with embedded quotes escaped
                    string safe = $"\"{tableName.Replace("\"", "\"\"")}\"";
                    // LIMIT 100 caps the rows read, so large tables open quickly.
                    using (var adapter = new SQLiteDataAdapter($"SELECT * FROM {safe} LIMIT 100;", conn))
                    {
                        DataTable dt = new DataTable();
                        adapter.Fill(dt);

                        Form previewForm = new Form { Text = "Preview: " + tableName, Size = new System.Drawing.Size(800, 500) };
                        // ShowDialog blocks until the preview is closed, and the using block then
                        // disposes the form and the grid it owns.
                        using (previewForm)
                        {
                            DataGridView grid = new DataGridView
                            {
                                Dock = DockStyle.Fill,
                                ReadOnly = true,
                                DataSource = dt,
                                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
                            };
                            previewForm.Controls.Add(grid);
                            previewForm.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Preview failed: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
