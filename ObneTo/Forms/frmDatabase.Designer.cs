namespace ObneTo.Forms
{
    partial class frmDatabase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblDatabasePath = new System.Windows.Forms.Label();
            lblDatabaseSize = new System.Windows.Forms.Label();
            lblTableCount = new System.Windows.Forms.Label();
            lblRecordCount = new System.Windows.Forms.Label();
            lblLastBackup = new System.Windows.Forms.Label();
            lblIntegrityStatus = new System.Windows.Forms.Label();
            lblStatus = new System.Windows.Forms.Label();
            txtBackupFolder = new System.Windows.Forms.TextBox();
            btnBrowseBackup = new System.Windows.Forms.Button();
            btnBackup = new System.Windows.Forms.Button();
            btnRestore = new System.Windows.Forms.Button();
            btnOptimize = new System.Windows.Forms.Button();
            btnIntegrityCheck = new System.Windows.Forms.Button();
            btnRefresh = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            dgvTables = new System.Windows.Forms.DataGridView();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            labelTablesTitle = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)dgvTables).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lblDatabasePath
            // 
            lblDatabasePath.AutoSize = true;
            lblDatabasePath.Location = new System.Drawing.Point(66, 57);
            lblDatabasePath.Name = "lblDatabasePath";
            lblDatabasePath.Size = new System.Drawing.Size(93, 15);
            lblDatabasePath.TabIndex = 0;
            lblDatabasePath.Text = "Database Path: -";
            // 
            // lblDatabaseSize
            // 
            lblDatabaseSize.AutoSize = true;
            lblDatabaseSize.Location = new System.Drawing.Point(66, 83);
            lblDatabaseSize.Name = "lblDatabaseSize";
            lblDatabaseSize.Size = new System.Drawing.Size(38, 15);
            lblDatabaseSize.TabIndex = 1;
            lblDatabaseSize.Text = "Size: -";
            // 
            // lblTableCount
            // 
            lblTableCount.AutoSize = true;
            lblTableCount.Location = new System.Drawing.Point(66, 110);
            lblTableCount.Name = "lblTableCount";
            lblTableCount.Size = new System.Drawing.Size(51, 15);
            lblTableCount.TabIndex = 2;
            lblTableCount.Text = "Tables: -";
            // 
            // lblRecordCount
            // 
            lblRecordCount.AutoSize = true;
            lblRecordCount.Location = new System.Drawing.Point(66, 135);
            lblRecordCount.Name = "lblRecordCount";
            lblRecordCount.Size = new System.Drawing.Size(60, 15);
            lblRecordCount.TabIndex = 3;
            lblRecordCount.Text = "Records: -";
            // 
            // lblLastBackup
            // 
            lblLastBackup.AutoSize = true;
            lblLastBackup.Location = new System.Drawing.Point(66, 160);
            lblLastBackup.Name = "lblLastBackup";
            lblLastBackup.Size = new System.Drawing.Size(81, 15);
            lblLastBackup.TabIndex = 4;
            lblLastBackup.Text = "Last Backup: -";
            // 
            // lblIntegrityStatus
            // 
            lblIntegrityStatus.AutoSize = true;
            lblIntegrityStatus.Location = new System.Drawing.Point(66, 185);
            lblIntegrityStatus.Name = "lblIntegrityStatus";
            lblIntegrityStatus.Size = new System.Drawing.Size(124, 15);
            lblIntegrityStatus.TabIndex = 5;
            lblIntegrityStatus.Text = "Integrity: Not checked";
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.ForeColor = System.Drawing.Color.Gray;
            lblStatus.Location = new System.Drawing.Point(66, 523);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(77, 15);
            lblStatus.TabIndex = 16;
            lblStatus.Text = "Status: Ready";
            // 
            // txtBackupFolder
            // 
            txtBackupFolder.Location = new System.Drawing.Point(66, 220);
            txtBackupFolder.Name = "txtBackupFolder";
            txtBackupFolder.Size = new System.Drawing.Size(607, 23);
            txtBackupFolder.TabIndex = 6;
            // 
            // btnBrowseBackup
            // 
            btnBrowseBackup.Location = new System.Drawing.Point(679, 218);
            btnBrowseBackup.Name = "btnBrowseBackup";
            btnBrowseBackup.Size = new System.Drawing.Size(80, 26);
            btnBrowseBackup.TabIndex = 7;
            btnBrowseBackup.Text = "Browse";
            btnBrowseBackup.UseVisualStyleBackColor = true;
            btnBrowseBackup.Click += new System.EventHandler(btnBrowseBackup_Click);
            // 
            // btnBackup
            // 
            btnBackup.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            btnBackup.Location = new System.Drawing.Point(66, 259);
            btnBackup.Name = "btnBackup";
            btnBackup.Size = new System.Drawing.Size(110, 32);
            btnBackup.TabIndex = 8;
            btnBackup.Text = "📤 Backup Now";
            btnBackup.UseVisualStyleBackColor = true;
            btnBackup.Click += new System.EventHandler(btnBackup_Click);
            // 
            // btnRestore
            // 
            btnRestore.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            btnRestore.Location = new System.Drawing.Point(187, 259);
            btnRestore.Name = "btnRestore";
            btnRestore.Size = new System.Drawing.Size(110, 32);
            btnRestore.TabIndex = 9;
            btnRestore.Text = "📥 Restore";
            btnRestore.UseVisualStyleBackColor = true;
            btnRestore.Click += new System.EventHandler(btnRestore_Click);
            // 
            // btnOptimize
            // 
            btnOptimize.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            btnOptimize.Location = new System.Drawing.Point(308, 259);
            btnOptimize.Name = "btnOptimize";
            btnOptimize.Size = new System.Drawing.Size(110, 32);
            btnOptimize.TabIndex = 10;
            btnOptimize.Text = "🧹 Optimize";
            btnOptimize.UseVisualStyleBackColor = true;
            btnOptimize.Click += new System.EventHandler(btnOptimize_Click);
            // 
            // btnIntegrityCheck
            // 
            btnIntegrityCheck.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            btnIntegrityCheck.Location = new System.Drawing.Point(429, 259);
            btnIntegrityCheck.Name = "btnIntegrityCheck";
            btnIntegrityCheck.Size = new System.Drawing.Size(110, 32);
            btnIntegrityCheck.TabIndex = 11;
            btnIntegrityCheck.Text = "🧩 Integrity Check";
            btnIntegrityCheck.UseVisualStyleBackColor = true;
            btnIntegrityCheck.Click += new System.EventHandler(btnIntegrityCheck_Click);
            // 
            // btnRefresh
            // 
            btnRefresh.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            btnRefresh.Location = new System.Drawing.Point(550, 259);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new System.Drawing.Size(110, 32);
            btnRefresh.TabIndex = 12;
            btnRefresh.Text = "Refresh";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += new System.EventHandler(btnRefresh_Click);
            // 
            // btnClose
            // 
            btnClose.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnClose.Location = new System.Drawing.Point(671, 259);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(84, 32);
            btnClose.TabIndex = 15;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new System.EventHandler(btnClose_Click);
            // 
            // dgvTables
            // 
            dgvTables.AllowUserToAddRows = false;
            dgvTables.AllowUserToDeleteRows = false;
            dgvTables.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dgvTables.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2 });
            dgvTables.Location = new System.Drawing.Point(66, 326);
            dgvTables.Name = "dgvTables";
            dgvTables.ReadOnly = true;
            dgvTables.RowHeadersVisible = false;
            dgvTables.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvTables.Size = new System.Drawing.Size(693, 194);
            dgvTables.TabIndex = 14;
            dgvTables.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvTables_CellDoubleClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // labelTablesTitle
            // 
            labelTablesTitle.AutoSize = true;
            labelTablesTitle.Location = new System.Drawing.Point(66, 301);
            labelTablesTitle.Name = "labelTablesTitle";
            labelTablesTitle.Size = new System.Drawing.Size(175, 15);
            labelTablesTitle.TabIndex = 13;
            labelTablesTitle.Text = "Tables (double-click to preview)";
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.Info;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(dgvTables);
            panel1.Controls.Add(lblDatabasePath);
            panel1.Controls.Add(lblStatus);
            panel1.Controls.Add(lblDatabaseSize);
            panel1.Controls.Add(btnClose);
            panel1.Controls.Add(lblTableCount);
            panel1.Controls.Add(labelTablesTitle);
            panel1.Controls.Add(lblRecordCount);
            panel1.Controls.Add(btnRefresh);
            panel1.Controls.Add(lblLastBackup);
            panel1.Controls.Add(btnIntegrityCheck);
            panel1.Controls.Add(lblIntegrityStatus);
            panel1.Controls.Add(btnOptimize);
            panel1.Controls.Add(txtBackupFolder);
            panel1.Controls.Add(btnRestore);
            panel1.Controls.Add(btnBrowseBackup);
            panel1.Controls.Add(btnBackup);
            panel1.Location = new System.Drawing.Point(95, 12);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(825, 550);
            panel1.TabIndex = 17;
            // 
            // label1
            // 
            label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(3, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(819, 33);
            label1.TabIndex = 17;
            label1.Text = "🏫 Database";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmDatabase
            // 
            ClientSize = new System.Drawing.Size(1030, 600);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "frmDatabase";
            Text = "Database";
            Load += new System.EventHandler(frmDatabase_Load);
            ((System.ComponentModel.ISupportInitialize)dgvTables).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblDatabasePath;
        private System.Windows.Forms.Label lblDatabaseSize;
        private System.Windows.Forms.Label lblTableCount;
        private System.Windows.Forms.Label lblRecordCount;
        private System.Windows.Forms.Label lblLastBackup;
        private System.Windows.Forms.Label lblIntegrityStatus;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TextBox txtBackupFolder;
        private System.Windows.Forms.Button btnBrowseBackup;
        private System.Windows.Forms.Button btnBackup;
        private System.Windows.Forms.Button btnRestore;
        private System.Windows.Forms.Button btnOptimize;
        private System.Windows.Forms.Button btnIntegrityCheck;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView dgvTables;
        private System.Windows.Forms.Label labelTablesTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
    }
}
