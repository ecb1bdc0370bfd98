namespace ObneTo.Forms
{
    partial class frmReports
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
            dgvReports = new System.Windows.Forms.DataGridView();
            txtSearch = new System.Windows.Forms.TextBox();
            btnRefresh = new System.Windows.Forms.Button();
            btnExport = new System.Windows.Forms.Button();
            btnPrint = new System.Windows.Forms.Button();
            lblTitle = new System.Windows.Forms.Label();
            lblTotal = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dgvReports).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // dgvReports
            // 
            dgvReports.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvReports.Location = new System.Drawing.Point(39, 100);
            dgvReports.Name = "dgvReports";
            dgvReports.Size = new System.Drawing.Size(744, 426);
            dgvReports.TabIndex = 4;
            // 
            // txtSearch
            // 
            txtSearch.Font = new System.Drawing.Font("Segoe UI", 10F);
            txtSearch.Location = new System.Drawing.Point(43, 63);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Search by Name, Class, Gender...";
            txtSearch.Size = new System.Drawing.Size(205, 25);
            txtSearch.TabIndex = 1;
            txtSearch.TextChanged += txtSearch_TextChanged;
            // 
            // btnRefresh
            // 
            btnRefresh.BackColor = System.Drawing.SystemColors.Window;
            btnRefresh.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            btnRefresh.Location = new System.Drawing.Point(254, 59);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new System.Drawing.Size(96, 30);
            btnRefresh.TabIndex = 2;
            btnRefresh.Text = "🔄 Refresh";
            btnRefresh.UseVisualStyleBackColor = false;
            btnRefresh.Click += btnRefresh_Click;
            // 
            // btnExport
            // 
            btnExport.BackColor = System.Drawing.SystemColors.Window;
            btnExport.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            btnExport.Location = new System.Drawing.Point(357, 59);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(116, 30);
            btnExport.TabIndex = 3;
            btnExport.Text = "📤 Export CSV";
            btnExport.UseVisualStyleBackColor = false;
            btnExport.Click += btnExport_Click;
            // 
            // btnPrint
            // 
            btnPrint.BackColor = System.Drawing.SystemColors.Window;
            btnPrint.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            btnPrint.Location = new System.Drawing.Point(480, 59);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new System.Drawing.Size(92, 30);
            btnPrint.TabIndex = 4;
            btnPrint.Text = "🖨\uFE0F Print";
            btnPrint.UseVisualStyleBackColor = false;
            btnPrint.Click += btnPrint_Click;
            // 
            // lblTitle
            // 
            lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitle.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTitle.Location = new System.Drawing.Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(825, 38);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "📊 Student Reports";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotal
            // 
            lblTotal.AutoSize = true;
            lblTotal.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            lblTotal.Location = new System.Drawing.Point(673, 63);
            lblTotal.Name = "lblTotal";
            lblTotal.Size = new System.Drawing.Size(109, 19);
            lblTotal.TabIndex = 5;
            lblTotal.Text = "Total Classes: 0";
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            panel1.Controls.Add(btnClose);
            panel1.Controls.Add(lblTitle);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(btnRefresh);
            panel1.Controls.Add(btnExport);
            panel1.Controls.Add(btnPrint);
            panel1.Controls.Add(dgvReports);
            panel1.Controls.Add(lblTotal);
            panel1.Location = new System.Drawing.Point(86, 5);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(825, 550);
            panel1.TabIndex = 0;
            // 
            // btnClose
            // 
            btnClose.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnClose.Location = new System.Drawing.Point(579, 59);
            btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(88, 29);
            btnClose.TabIndex = 29;
            btnClose.Text = "❌ Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // frmReports
            // 
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(1014, 561);
            Controls.Add(panel1);
            Name = "frmReports";
            Text = "Student Reports";
            Load += frmReports_Load;
            ((System.ComponentModel.ISupportInitialize)dgvReports).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvReports;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnClose;
    }
}
