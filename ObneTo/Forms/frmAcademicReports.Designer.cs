namespace ObneTo.Forms
{
    partial class frmAcademicReports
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
            cmbReportType = new System.Windows.Forms.ComboBox();
            txtSearch = new System.Windows.Forms.TextBox();
            dgvReport = new System.Windows.Forms.DataGridView();
            btnExportExcel = new System.Windows.Forms.Button();
            btnPrint = new System.Windows.Forms.Button();
            btnClear = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            lblTitle = new System.Windows.Forms.Label();
            lblRecordCount = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)dgvReport).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // cmbReportType
            // 
            cmbReportType.Location = new System.Drawing.Point(89, 73);
            cmbReportType.Name = "cmbReportType";
            cmbReportType.Size = new System.Drawing.Size(160, 23);
            cmbReportType.TabIndex = 1;
            cmbReportType.SelectedIndexChanged += cmbReportType_SelectedIndexChanged;
            // 
            // txtSearch
            // 
            txtSearch.Location = new System.Drawing.Point(491, 73);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Search...";
            txtSearch.Size = new System.Drawing.Size(250, 23);
            txtSearch.TabIndex = 2;
            txtSearch.TextChanged += txtSearch_TextChanged;
            // 
            // dgvReport
            // 
            dgvReport.AllowUserToAddRows = false;
            dgvReport.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dgvReport.Location = new System.Drawing.Point(13, 109);
            dgvReport.Name = "dgvReport";
            dgvReport.ReadOnly = true;
            dgvReport.Size = new System.Drawing.Size(740, 360);
            dgvReport.TabIndex = 3;
            // 
            // btnExportExcel
            // 
            btnExportExcel.BackColor = System.Drawing.SystemColors.Window;
            btnExportExcel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnExportExcel.Location = new System.Drawing.Point(13, 482);
            btnExportExcel.Name = "btnExportExcel";
            btnExportExcel.Size = new System.Drawing.Size(120, 35);
            btnExportExcel.TabIndex = 4;
            btnExportExcel.Text = "📤 Export Excel";
            btnExportExcel.UseVisualStyleBackColor = false;
            btnExportExcel.Click += btnExportExcel_Click;
            // 
            // btnPrint
            // 
            btnPrint.BackColor = System.Drawing.SystemColors.Window;
            btnPrint.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnPrint.Location = new System.Drawing.Point(153, 482);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new System.Drawing.Size(100, 35);
            btnPrint.TabIndex = 5;
            btnPrint.Text = "🖨 Print";
            btnPrint.UseVisualStyleBackColor = false;
            btnPrint.Click += btnPrint_Click;
            // 
            // btnClear
            // 
            btnClear.BackColor = System.Drawing.SystemColors.Window;
            btnClear.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnClear.Location = new System.Drawing.Point(273, 482);
            btnClear.Name = "btnClear";
            btnClear.Size = new System.Drawing.Size(100, 35);
            btnClear.TabIndex = 6;
            btnClear.Text = "🧹 Clear";
            btnClear.UseVisualStyleBackColor = false;
            btnClear.Click += btnClear_Click;
            // 
            // btnClose
            // 
            btnClose.BackColor = System.Drawing.SystemColors.Window;
            btnClose.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnClose.Location = new System.Drawing.Point(393, 482);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(100, 35);
            btnClose.TabIndex = 7;
            btnClose.Text = "❌ Close";
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // lblTitle
            // 
            lblTitle.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            lblTitle.Location = new System.Drawing.Point(3, 19);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(760, 35);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "📚 Academic Reports";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRecordCount
            // 
            lblRecordCount.Location = new System.Drawing.Point(523, 487);
            lblRecordCount.Name = "lblRecordCount";
            lblRecordCount.Size = new System.Drawing.Size(230, 25);
            lblRecordCount.TabIndex = 8;
            lblRecordCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 220);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(dgvReport);
            panel1.Controls.Add(lblTitle);
            panel1.Controls.Add(lblRecordCount);
            panel1.Controls.Add(cmbReportType);
            panel1.Controls.Add(btnClose);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(btnClear);
            panel1.Controls.Add(btnPrint);
            panel1.Controls.Add(btnExportExcel);
            panel1.Location = new System.Drawing.Point(76, 12);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(766, 529);
            panel1.TabIndex = 9;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(444, 77);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(42, 15);
            label2.TabIndex = 10;
            label2.Text = "Search";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(13, 77);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(70, 15);
            label1.TabIndex = 9;
            label1.Text = "Report Type";
            // 
            // frmAcademicReports
            // 
            ClientSize = new System.Drawing.Size(1026, 551);
            Controls.Add(panel1);
            Name = "frmAcademicReports";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "📘 Academic Reports | Nordeno SchoolERP";
            Load += frmAcademicReports_Load;
            ((System.ComponentModel.ISupportInitialize)dgvReport).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cmbReportType;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.DataGridView dgvReport;
        private System.Windows.Forms.Button btnExportExcel;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblRecordCount;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
