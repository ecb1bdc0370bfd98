namespace ObneTo.Forms
{
    partial class frmFeeReports
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.ComboBox cmbClass;
        private System.Windows.Forms.ComboBox cmbFeeHead;
        private System.Windows.Forms.ComboBox cmbPaymentMode;
        private System.Windows.Forms.CheckBox chkDateFilter;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.DataGridView dgvReports;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            panelMain = new System.Windows.Forms.Panel();
            btnClose = new System.Windows.Forms.Button();
            label5 = new System.Windows.Forms.Label();
            txtSearch = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            cmbClass = new System.Windows.Forms.ComboBox();
            lblTotal = new System.Windows.Forms.Label();
            cmbFeeHead = new System.Windows.Forms.ComboBox();
            dgvReports = new System.Windows.Forms.DataGridView();
            cmbPaymentMode = new System.Windows.Forms.ComboBox();
            chkDateFilter = new System.Windows.Forms.CheckBox();
            btnRefresh = new System.Windows.Forms.Button();
            dtpFrom = new System.Windows.Forms.DateTimePicker();
            btnExport = new System.Windows.Forms.Button();
            dtpTo = new System.Windows.Forms.DateTimePicker();
            btnClear = new System.Windows.Forms.Button();
            lblFrom = new System.Windows.Forms.Label();
            lblTo = new System.Windows.Forms.Label();
            panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvReports).BeginInit();
            SuspendLayout();
            // 
            // panelMain
            // 
            panelMain.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            panelMain.Controls.Add(btnClose);
            panelMain.Controls.Add(label5);
            panelMain.Controls.Add(txtSearch);
            panelMain.Controls.Add(label4);
            panelMain.Controls.Add(label3);
            panelMain.Controls.Add(label2);
            panelMain.Controls.Add(label1);
            panelMain.Controls.Add(cmbClass);
            panelMain.Controls.Add(lblTotal);
            panelMain.Controls.Add(cmbFeeHead);
            panelMain.Controls.Add(dgvReports);
            panelMain.Controls.Add(cmbPaymentMode);
            panelMain.Controls.Add(chkDateFilter);
            panelMain.Controls.Add(btnRefresh);
            panelMain.Controls.Add(dtpFrom);
            panelMain.Controls.Add(btnExport);
            panelMain.Controls.Add(dtpTo);
            panelMain.Controls.Add(btnClear);
            panelMain.Controls.Add(lblFrom);
            panelMain.Controls.Add(lblTo);
            panelMain.Location = new System.Drawing.Point(5, 6);
            panelMain.Name = "panelMain";
            panelMain.Size = new System.Drawing.Size(1083, 550);
            panelMain.TabIndex = 0;
            // 
            // btnClose
            // 
            btnClose.BackColor = System.Drawing.SystemColors.Window;
            btnClose.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnClose.Location = new System.Drawing.Point(969, 97);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(95, 32);
            btnClose.TabIndex = 17;
            btnClose.Text = "❌ Close";
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(5, 106);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(45, 15);
            label5.TabIndex = 16;
            label5.Text = "Search:";
            // 
            // txtSearch
            // 
            txtSearch.Location = new System.Drawing.Point(53, 102);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Search by name ,Class ,Student Id,  Fee Head, Payment mode ....";
            txtSearch.Size = new System.Drawing.Size(387, 23);
            txtSearch.TabIndex = 15;
            txtSearch.TextChanged += txtSearch_TextChanged;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(444, 73);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(91, 15);
            label4.TabIndex = 14;
            label4.Text = "Payment Mode:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(217, 73);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(59, 15);
            label3.TabIndex = 13;
            label3.Text = "Fee Head:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(10, 73);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(37, 15);
            label2.TabIndex = 12;
            label2.Text = "Class:";
            // 
            // label1
            // 
            label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(3, 14);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(1078, 30);
            label1.TabIndex = 11;
            label1.Text = "📊 Fee Reports";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbClass
            // 
            cmbClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbClass.Location = new System.Drawing.Point(53, 69);
            cmbClass.Name = "cmbClass";
            cmbClass.Size = new System.Drawing.Size(160, 23);
            cmbClass.TabIndex = 0;
            // 
            // lblTotal
            // 
            lblTotal.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            lblTotal.ForeColor = System.Drawing.Color.DarkBlue;
            lblTotal.Location = new System.Drawing.Point(838, 507);
            lblTotal.Name = "lblTotal";
            lblTotal.Size = new System.Drawing.Size(221, 30);
            lblTotal.TabIndex = 2;
            lblTotal.Text = "Total Amount: ₹0.00";
            lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbFeeHead
            // 
            cmbFeeHead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbFeeHead.Location = new System.Drawing.Point(280, 69);
            cmbFeeHead.Name = "cmbFeeHead";
            cmbFeeHead.Size = new System.Drawing.Size(160, 23);
            cmbFeeHead.TabIndex = 1;
            // 
            // dgvReports
            // 
            dgvReports.AllowUserToAddRows = false;
            dgvReports.AllowUserToDeleteRows = false;
            dgvReports.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dgvReports.BackgroundColor = System.Drawing.Color.White;
            dgvReports.ColumnHeadersHeight = 32;
            dgvReports.Location = new System.Drawing.Point(5, 136);
            dgvReports.Name = "dgvReports";
            dgvReports.ReadOnly = true;
            dgvReports.RowHeadersVisible = false;
            dgvReports.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvReports.Size = new System.Drawing.Size(1072, 368);
            dgvReports.TabIndex = 1;
            // 
            // cmbPaymentMode
            // 
            cmbPaymentMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPaymentMode.Location = new System.Drawing.Point(539, 69);
            cmbPaymentMode.Name = "cmbPaymentMode";
            cmbPaymentMode.Size = new System.Drawing.Size(160, 23);
            cmbPaymentMode.TabIndex = 2;
            // 
            // chkDateFilter
            // 
            chkDateFilter.AutoSize = true;
            chkDateFilter.Location = new System.Drawing.Point(703, 71);
            chkDateFilter.Name = "chkDateFilter";
            chkDateFilter.Size = new System.Drawing.Size(79, 19);
            chkDateFilter.TabIndex = 3;
            chkDateFilter.Text = "Date Filter";
            // 
            // btnRefresh
            // 
            btnRefresh.BackColor = System.Drawing.SystemColors.Window;
            btnRefresh.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnRefresh.Location = new System.Drawing.Point(539, 97);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new System.Drawing.Size(95, 32);
            btnRefresh.TabIndex = 8;
            btnRefresh.Text = "🔄 Refresh";
            btnRefresh.UseVisualStyleBackColor = false;
            btnRefresh.Click += btnRefresh_Click;
            // 
            // dtpFrom
            // 
            dtpFrom.Location = new System.Drawing.Point(826, 69);
            dtpFrom.Name = "dtpFrom";
            dtpFrom.Size = new System.Drawing.Size(105, 23);
            dtpFrom.TabIndex = 4;
            // 
            // btnExport
            // 
            btnExport.BackColor = System.Drawing.SystemColors.Window;
            btnExport.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnExport.Location = new System.Drawing.Point(838, 97);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(95, 32);
            btnExport.TabIndex = 10;
            btnExport.Text = "📤 Export";
            btnExport.UseVisualStyleBackColor = false;
            btnExport.Click += btnExport_Click;
            // 
            // dtpTo
            // 
            dtpTo.Location = new System.Drawing.Point(967, 69);
            dtpTo.Name = "dtpTo";
            dtpTo.Size = new System.Drawing.Size(108, 23);
            dtpTo.TabIndex = 5;
            // 
            // btnClear
            // 
            btnClear.BackColor = System.Drawing.SystemColors.Window;
            btnClear.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnClear.Location = new System.Drawing.Point(685, 97);
            btnClear.Name = "btnClear";
            btnClear.Size = new System.Drawing.Size(95, 32);
            btnClear.TabIndex = 9;
            btnClear.Text = "🧹 Clear";
            btnClear.UseVisualStyleBackColor = false;
            btnClear.Click += btnClear_Click;
            // 
            // lblFrom
            // 
            lblFrom.AutoSize = true;
            lblFrom.Location = new System.Drawing.Point(786, 73);
            lblFrom.Name = "lblFrom";
            lblFrom.Size = new System.Drawing.Size(38, 15);
            lblFrom.TabIndex = 6;
            lblFrom.Text = "From:";
            // 
            // lblTo
            // 
            lblTo.AutoSize = true;
            lblTo.Location = new System.Drawing.Point(937, 73);
            lblTo.Name = "lblTo";
            lblTo.Size = new System.Drawing.Size(23, 15);
            lblTo.TabIndex = 7;
            lblTo.Text = "To:";
            // 
            // frmFeeReports
            // 
            ClientSize = new System.Drawing.Size(1105, 561);
            Controls.Add(panelMain);
            Name = "frmFeeReports";
            Text = "Fee Reports";
            Load += frmFeeReports_Load;
            panelMain.ResumeLayout(false);
            panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvReports).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
