namespace ZenneLor
{
    partial class frmResult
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
            lblTitle = new Label();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            lblStudent = new Label();
            lblTotal = new Label();
            cmbSession = new ComboBox();
            cmbGrade = new ComboBox();
            cmbStatus = new ComboBox();
            txtRemarks = new TextBox();
            txtSearch = new TextBox();
            btnGenerate = new Button();
            btnSave = new Button();
            btnDelete = new Button();
            btnClear = new Button();
            btnExit = new Button();
            dgvResult = new DataGridView();
            panel1 = new Panel();
            ((System.ComponentModel.ISupportInitialize)dgvResult).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            lblTitle.Location = new Point(3, 5);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(900, 40);
            lblTitle.Text = "🏆 Exam Result";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labels
            // 
            label1.AutoSize = true;
            label1.Location = new Point(20, 60);
            label1.Text = "Session";
            label2.AutoSize = true;
            label2.Location = new Point(20, 127);
            label2.Text = "Grade";
            label3.AutoSize = true;
            label3.Location = new Point(180, 127);
            label3.Text = "Status";
            label4.AutoSize = true;
            label4.Location = new Point(340, 127);
            label4.Text = "Remarks";
            lblStudent.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            lblStudent.Location = new Point(20, 92);
            lblStudent.Name = "lblStudent";
            lblStudent.Size = new Size(860, 23);
            // 
            // cmbSession
            // 
            cmbSession.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSession.Location = new Point(80, 56);
            cmbSession.Name = "cmbSession";
            cmbSession.Size = new Size(140, 23);
            cmbSession.TabIndex = 1;
            // 
            // btnGenerate
            // 
            btnGenerate.BackColor = SystemColors.Window;
            btnGenerate.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnGenerate.Location = new Point(235, 51);
            btnGenerate.Name = "btnGenerate";
            btnGenerate.Size = new Size(170, 34);
            btnGenerate.TabIndex = 2;
            btnGenerate.Text = "⚙ Generate Result";
            btnGenerate.UseVisualStyleBackColor = false;
            btnGenerate.Click += btnGenerate_Click;
            // 
            // txtSearch
            // 
            txtSearch.Location = new Point(630, 56);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Search student / class / session...";
            txtSearch.Size = new Size(250, 23);
            txtSearch.TabIndex = 3;
            txtSearch.TextChanged += txtSearch_TextChanged;
            // 
            // cmbGrade / cmbStatus / txtRemarks
            // 
            cmbGrade.Location = new Point(65, 123);
            cmbGrade.Name = "cmbGrade";
            cmbGrade.Size = new Size(100, 23);
            cmbGrade.TabIndex = 4;
            cmbStatus.Location = new Point(225, 123);
            cmbStatus.Name = "cmbStatus";
            cmbStatus.Size = new Size(100, 23);
            cmbStatus.TabIndex = 5;
            txtRemarks.Location = new Point(400, 123);
            txtRemarks.Name = "txtRemarks";
            txtRemarks.Size = new Size(480, 23);
            txtRemarks.TabIndex = 6;
            // 
            // buttons
            // 
            btnSave.BackColor = SystemColors.Window;
            btnSave.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnSave.Location = new Point(420, 157);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(90, 34);
            btnSave.TabIndex = 7;
            btnSave.Text = "💾 Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            btnDelete.BackColor = SystemColors.Window;
            btnDelete.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnDelete.Location = new Point(525, 157);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(90, 34);
            btnDelete.TabIndex = 8;
            btnDelete.Text = "🗑️ Delete";
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += btnDelete_Click;
            btnClear.BackColor = SystemColors.Window;
            btnClear.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnClear.Location = new Point(630, 157);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(90, 34);
            btnClear.TabIndex = 9;
            btnClear.Text = "🧹 Clear";
            btnClear.UseVisualStyleBackColor = false;
            btnClear.Click += btnClear_Click;
            btnExit.BackColor = SystemColors.Window;
            btnExit.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnExit.Location = new Point(735, 157);
            btnExit.Name = "btnExit";
            btnExit.Size = new Size(90, 34);
            btnExit.TabIndex = 10;
            btnExit.Text = "🚪 Exit";
            btnExit.UseVisualStyleBackColor = false;
            btnExit.Click += btnExit_Click;
            // 
            // dgvResult
            // 
            dgvResult.AllowUserToAddRows = false;
            dgvResult.AllowUserToDeleteRows = false;
            dgvResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvResult.BackgroundColor = Color.White;
            dgvResult.Location = new Point(8, 200);
            dgvResult.MultiSelect = false;
            dgvResult.Name = "dgvResult";
            dgvResult.ReadOnly = true;
            dgvResult.RowHeadersVisible = false;
            dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvResult.Size = new Size(895, 285);
            dgvResult.TabIndex = 11;
            dgvResult.CellClick += dgvResult_CellClick;
            // 
            // lblTotal
            // 
            lblTotal.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            lblTotal.Location = new Point(8, 492);
            lblTotal.Name = "lblTotal";
            lblTotal.Size = new Size(300, 23);
            lblTotal.Text = "Total Records: 0";
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(230, 230, 230);
            panel1.Controls.AddRange(new Control[] { lblTitle, label1, label2, label3, label4, lblStudent, cmbSession,
                btnGenerate, txtSearch, cmbGrade, cmbStatus, txtRemarks, btnSave, btnDelete, btnClear, btnExit, dgvResult, lblTotal });
            panel1.Location = new Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(910, 520);
            // 
            // frmResult
            // 
            BackColor = Color.WhiteSmoke;
            ClientSize = new Size(940, 545);
            Controls.Add(panel1);
            Name = "frmResult";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "🏆 Exam Result";
            Load += frmResult_Load;
            ((System.ComponentModel.ISupportInitialize)dgvResult).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        private Label lblTitle, label1, label2, label3, label4, lblStudent, lblTotal;
        private ComboBox cmbSession, cmbGrade, cmbStatus;
        private TextBox txtRemarks, txtSearch;
        private Button btnGenerate, btnSave, btnDelete, btnClear, btnExit;
        private DataGridView dgvResult;
        private Panel panel1;
    }
}
