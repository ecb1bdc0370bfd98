/*
 * Copies the application's SQLite database file into a folder under the user's Documents, logs
 * each copy in a BackupHistory table inside that same database, and can copy a chosen file back
 * over the database. On load it initializes the database, makes sure the folder and table exist
 * and fills the grid, then applies session checks: guests get a locked, watermarked form, while
 * SuperAdmin and non-admin sessions are warned and the form closes. Every database step opens its
 * own connection from AppMasterHelper.Database.Path, so EnsureBackupTable has to run before
 * LoadBackupHistory or a backup insert. After a backup the grid is reloaded, and after a restore
 * the system info is reloaded.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using EldaNix;

namespace ObneTo.Forms
{
    public class frmBackup : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblTitle;
        private Button btnBackup;
        private Button btnRestore;
        private Button btnOpenFolder;
        private DataGridView dgvBackupHistory;
        private Panel panel1;
        private Button btnClose;

        /// <summary>
        /// Fixed folder under My Documents, used as the backup target, the restore dialog's
        /// starting folder and the folder the Open button shows.
        /// </summary>
        private readonly string backupDir = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
            "ZenneLor_Backups");

        public frmBackup() => InitializeComponent();

        private void frmBackup_Load(object sender, EventArgs e)
        {
            try
            {
                EldaNix.AppMasterHelper.Database.Initialize();

                if (!Directory.Exists(backupDir))
                    Directory.CreateDirectory(backupDir);

                EnsureBackupTable();
                LoadBackupHistory();
            }
            catch (Exception ex)
            {
                // Only the setup errors are caught here; the session checks below still run after
                // the message.
                MessageBox.Show("Error initializing Backup form:\n" + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

           
            // Guests return before the role checks, so a guest session never reaches the
            // SuperAdmin or admin tests.
            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
                return;
            }

            //  Owner tenant main form open nahi kar sakta
            if (AppSession.UserRole == "SuperAdmin")
            {
                MessageBox.Show("⚠ Backup & Restore only Institute Admin kar sakta hai.\n" +
                    "Owner account Subscription manage karta hai.",
                    "Restricted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
                return;
            }

            // Closes the form if either the session is not logged in or it is not an admin.
            if (!AppSession.IsLoggedIn || !AppSession.IsAdmin)
            {
                MessageBox.Show("❌ Access Denied! Only Admin can access Backup & Restore.",
                    "Access Blocked", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }
        }

        /// <summary>Ensure BackupHistory table exists</summary>
        private void EnsureBackupTable()
        {
            // CREATE TABLE IF NOT EXISTS leaves an existing table and its rows untouched, so
            // running it on every load keeps the history.
            using (var conn = new SQLiteConnection(
                "Data Source=" + EldaNix.AppMasterHelper.Database.Path + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(
                    @"CREATE TABLE IF NOT EXISTS BackupHistory (
                            BackupId INTEGER PRIMARY KEY AUTOINCREMENT,
                            FileName TEXT,
                            FilePath TEXT,
                            BackupDate TEXT,
                            FileSizeKB REAL
                        );", conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Load all backup history</summary>
        private void LoadBackupHistory()
        {
            try
            {
                using (var conn = new SQLiteConnection(
                    "Data Source=" + EldaNix.AppMasterHelper.Database.Path + ";Version=3;"))
                {
                    conn.Open();
                    // BackupDate is stored as "yyyy-MM-dd HH:mm:ss" text, so sorting the text in
                    // descending order puts the newest backup first.
                    using (var adapter = new SQLiteDataAdapter(
                        "SELECT * FROM BackupHistory ORDER BY BackupDate DESC;", conn))
                    {
                        var dt = new System.Data.DataTable();
                        adapter.Fill(dt);
                        // SELECT * binds all five columns, BackupId included, straight into the
                        // grid.
                        dgvBackupHistory.DataSource = dt;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading backup history:\n" + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Create manual backup and record in DB</summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            try
            {
                string dbPath = EldaNix.AppMasterHelper.Database.Path;
                // Stops before creating the folder or writing any history row if there is no
                // database file to copy.
                if (!File.Exists(dbPath))
                {
                    MessageBox.Show("❌ Database file not found!", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!Directory.Exists(backupDir))
                    Directory.CreateDirectory(backupDir);

                // The name is stamped to the second, so two backups in the same second get the
                // same name, and the overwrite flag below replaces the first.
                string fileName = $"Backup_{DateTime.Now:yyyyMMdd_HHmmss}.db";
                string destination = Path.Combine(backupDir, fileName);

                File.Copy(dbPath, destination, true);
                // Dividing by 1024.0 keeps the fraction, e.g. 1,536 bytes gives 1.5 KB.
                double fileSizeKB = new FileInfo(destination).Length / 1024.0;

                // The row is inserted after the copy, so the backup file holds the history of
                // earlier backups but not its own row.
                using (var conn = new SQLiteConnection(
                    "Data Source=" + EldaNix.AppMasterHelper.Database.Path + ";Version=3;"))
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(
                        @"INSERT INTO BackupHistory 
                               (FileName, FilePath, BackupDate, FileSizeKB)
                               VALUES (@name, @path, @date, @size);", conn))
                    {
                        cmd.Parameters.AddWithValue("@name", fileName);
                        cmd.Parameters.AddWithValue("@path", destination);
                        cmd.Parameters.AddWithValue("@date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        cmd.Parameters.AddWithValue("@size", fileSizeKB);
                        cmd.ExecuteNonQuery();
                    }
                }

                LoadBackupHistory();
                MessageBox.Show("✅ Backup completed successfully!", "Success",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Backup failed!\n\n" + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Restore database from .db file</summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "SQLite Database (*.db)|*.db";
                dialog.Title = "Select Backup File to Restore";
                dialog.InitialDirectory = backupDir;

                // Cancelling the file dialog ends the handler with no change.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        string sourceFile = dialog.FileName;
                        string dbPath = EldaNix.AppMasterHelper.Database.Path;

                        // Declining returns from inside the try, and the using block still
                        // disposes the dialog.
                        if (MessageBox.Show("⚠ Restoring will overwrite current database. Continue?",
                            "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                            return;

                        // The selected file replaces the database file in place; an error such as
                        // a locked file falls to the catch and shows the failure message.
                        File.Copy(sourceFile, dbPath, true);
                        MessageBox.Show("✅ Database restored successfully!", "Restored",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);

                        //  Owner settings bhi fresh load karo restore ke baad
                        EldaNix.AppMasterHelper.SystemInfo.Reload();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("❌ Restore failed!\n\n" + ex.Message,
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>Open backup folder in Explorer</summary>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // The folder path is started through the shell, which opens it in the file
                // browser.
                if (Directory.Exists(backupDir))
                    AppHelper.ShellStart(new System.Diagnostics.ProcessStartInfo { FileName = backupDir, UseShellExecute = true });
                else
                    MessageBox.Show("Backup folder not found!", "Info",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error opening folder:\n" + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e) => this.Close();

        /// <summary>
        /// Disposes the designer's component container when one exists, then the form's own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the title, four buttons and history grid inside panel1 and wires each button's
        /// Click and the form's Load to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            lblTitle = new Label();
            btnBackup = new Button();
            btnRestore = new Button();
            btnOpenFolder = new Button();
            dgvBackupHistory = new DataGridView();
            panel1 = new Panel();
            btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)dgvBackupHistory).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            lblTitle.Location = new System.Drawing.Point(3, 6);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(819, 38);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "💾 Database Backup & Restore";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnBackup
            // 
            btnBackup.BackColor = System.Drawing.SystemColors.Window;
            btnBackup.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            btnBackup.Location = new System.Drawing.Point(57, 65);
            btnBackup.Name = "btnBackup";
            btnBackup.Size = new System.Drawing.Size(150, 35);
            btnBackup.TabIndex = 1;
            btnBackup.Text = "📀 Backup Now";
            btnBackup.UseVisualStyleBackColor = false;
            btnBackup.Click += btnBackup_Click;
            // 
            // btnRestore
            // 
            btnRestore.BackColor = System.Drawing.SystemColors.Window;
            btnRestore.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            btnRestore.Location = new System.Drawing.Point(236, 65);
            btnRestore.Name = "btnRestore";
            btnRestore.Size = new System.Drawing.Size(150, 35);
            btnRestore.TabIndex = 2;
            btnRestore.Text = "♻ Restore Backup";
            btnRestore.UseVisualStyleBackColor = false;
            btnRestore.Click += btnRestore_Click;
            // 
            // btnOpenFolder
            // 
            btnOpenFolder.BackColor = System.Drawing.SystemColors.Window;
            btnOpenFolder.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            btnOpenFolder.Location = new System.Drawing.Point(415, 65);
            btnOpenFolder.Name = "btnOpenFolder";
            btnOpenFolder.Size = new System.Drawing.Size(210, 35);
            btnOpenFolder.TabIndex = 3;
            btnOpenFolder.Text = "📂 Open Backup Folder";
            btnOpenFolder.UseVisualStyleBackColor = false;
            btnOpenFolder.Click += btnOpenFolder_Click;
            // 
            // dgvBackupHistory
            // 
            dgvBackupHistory.AllowUserToAddRows = false;
            dgvBackupHistory.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            dgvBackupHistory.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvBackupHistory.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dgvBackupHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dgvBackupHistory.DefaultCellStyle = dataGridViewCellStyle3;
            dgvBackupHistory.Location = new System.Drawing.Point(36, 120);
            dgvBackupHistory.Name = "dgvBackupHistory";
            dgvBackupHistory.ReadOnly = true;
            dgvBackupHistory.RowTemplate.Height = 22;
            dgvBackupHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvBackupHistory.Size = new System.Drawing.Size(754, 400);
            dgvBackupHistory.TabIndex = 4;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.Info;
            panel1.Controls.Add(btnClose);
            panel1.Controls.Add(dgvBackupHistory);
            panel1.Controls.Add(lblTitle);
            panel1.Controls.Add(btnOpenFolder);
            panel1.Controls.Add(btnBackup);
            panel1.Controls.Add(btnRestore);
            panel1.Location = new System.Drawing.Point(92, 9);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(825, 550);
            panel1.TabIndex = 5;
            // 
            // btnClose
            // 
            btnClose.BackColor = System.Drawing.SystemColors.Window;
            btnClose.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            btnClose.Location = new System.Drawing.Point(654, 65);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(109, 35);
            btnClose.TabIndex = 5;
            btnClose.Text = "❌ Close";
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // frmBackup
            // 
            ClientSize = new System.Drawing.Size(1014, 561);
            Controls.Add(panel1);
            Name = "frmBackup";
            Text = "Database Backup & Restore";
            Load += frmBackup_Load;
            ((System.ComponentModel.ISupportInitialize)dgvBackupHistory).EndInit();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
