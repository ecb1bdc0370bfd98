namespace ZenneLor
{
    partial class frmExamSetup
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
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            cmbSession = new ComboBox();
            cmbClass = new ComboBox();
            cmbSection = new ComboBox();
            cmbExamType = new ComboBox();
            cmbSubject = new ComboBox();
            numMaxMarks = new NumericUpDown();
            numMinMarks = new NumericUpDown();
            txtSearch = new TextBox();
            btnSave = new Button();
            btnDelete = new Button();
            btnClear = new Button();
            btnExit = new Button();
            dgvExams = new DataGridView();
            lblTotal = new Label();
            panel1 = new Panel();
            ((System.ComponentModel.ISupportInitialize)numMaxMarks).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numMinMarks).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvExams).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            lblTitle.Location = new Point(3, 5);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(900, 40);
            lblTitle.Text = "📝 Exam Setup";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labels
            // 
            label1.AutoSize = true;
            label1.Location = new Point(20, 60);
            label1.Text = "Session";
            label2.AutoSize = true;
            label2.Location = new Point(235, 60);
            label2.Text = "Class";
            label3.AutoSize = true;
            label3.Location = new Point(440, 60);
            label3.Text = "Section";
            label4.AutoSize = true;
            label4.Location = new Point(590, 60);
            label4.Text = "Exam Type";
            label5.AutoSize = true;
            label5.Location = new Point(20, 97);
            label5.Text = "Subject";
            label6.AutoSize = true;
            label6.Location = new Point(235, 97);
            label6.Text = "Max Marks";
            label7.AutoSize = true;
            label7.Location = new Point(400, 97);
            label7.Text = "Min Marks";
            // 
            // combos
            // 
            cmbSession.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSession.Location = new Point(80, 56);
            cmbSession.Name = "cmbSession";
            cmbSession.Size = new Size(140, 23);
            cmbSession.TabIndex = 1;
            cmbClass.Location = new Point(280, 56);
            cmbClass.Name = "cmbClass";
            cmbClass.Size = new Size(140, 23);
            cmbClass.TabIndex = 2;
            cmbSection.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSection.Location = new Point(495, 56);
            cmbSection.Name = "cmbSection";
            cmbSection.Size = new Size(80, 23);
            cmbSection.TabIndex = 3;
            cmbExamType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbExamType.Location = new Point(665, 56);
            cmbExamType.Name = "cmbExamType";
            cmbExamType.Size = new Size(150, 23);
            cmbExamType.TabIndex = 4;
            cmbSubject.Location = new Point(80, 93);
            cmbSubject.Name = "cmbSubject";
            cmbSubject.Size = new Size(140, 23);
            cmbSubject.TabIndex = 5;
            // 
            // numMaxMarks / numMinMarks
            // 
            numMaxMarks.DecimalPlaces = 2;
            numMaxMarks.Location = new Point(310, 93);
            numMaxMarks.Maximum = 1000;
            numMaxMarks.Name = "numMaxMarks";
            numMaxMarks.Size = new Size(80, 23);
            numMaxMarks.TabIndex = 6;
            numMinMarks.DecimalPlaces = 2;
            numMinMarks.Location = new Point(470, 93);
            numMinMarks.Maximum = 1000;
            numMinMarks.Name = "numMinMarks";
            numMinMarks.Size = new Size(80, 23);
            numMinMarks.TabIndex = 7;
            // 
            // txtSearch
            // 
            txtSearch.Location = new Point(20, 133);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Search class / subject / exam...";
            txtSearch.Size = new Size(250, 23);
            txtSearch.TabIndex = 8;
            txtSearch.TextChanged += txtSearch_TextChanged;
            // 
            // buttons
            // 
            btnSave.BackColor = SystemColors.Window;
            btnSave.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnSave.Location = new Point(420, 127);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(90, 34);
            btnSave.TabIndex = 9;
            btnSave.Text = "💾 Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            btnDelete.BackColor = SystemColors.Window;
            btnDelete.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnDelete.Location = new Point(525, 127);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(90, 34);
            btnDelete.TabIndex = 10;
            btnDelete.Text = "🗑️ Delete";
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += btnDelete_Click;
            btnClear.BackColor = SystemColors.Window;
            btnClear.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnClear.Location = new Point(630, 127);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(90, 34);
            btnClear.TabIndex = 11;
            btnClear.Text = "🧹 Clear";
            btnClear.UseVisualStyleBackColor = false;
            btnClear.Click += btnClear_Click;
            btnExit.BackColor = SystemColors.Window;
            btnExit.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnExit.Location = new Point(735, 127);
            btnExit.Name = "btnExit";
            btnExit.Size = new Size(90, 34);
            btnExit.TabIndex = 12;
            btnExit.Text = "🚪 Exit";
            btnExit.UseVisualStyleBackColor = false;
            btnExit.Click += btnExit_Click;
            // 
            // dgvExams
            // 
            dgvExams.AllowUserToAddRows = false;
            dgvExams.AllowUserToDeleteRows = false;
            dgvExams.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvExams.BackgroundColor = Color.White;
            dgvExams.Location = new Point(8, 175);
            dgvExams.MultiSelect = false;
            dgvExams.Name = "dgvExams";
            dgvExams.ReadOnly = true;
            dgvExams.RowHeadersVisible = false;
            dgvExams.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvExams.Size = new Size(895, 310);
            dgvExams.TabIndex = 13;
            dgvExams.CellClick += dgvExams_CellClick;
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
            panel1.Controls.AddRange(new Control[] { lblTitle, label1, label2, label3, label4, label5, label6, label7,
                cmbSession, cmbClass, cmbSection, cmbExamType, cmbSubject, numMaxMarks, numMinMarks, txtSearch,
                btnSave, btnDelete, btnClear, btnExit, dgvExams, lblTotal });
            panel1.Location = new Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(910, 520);
            // 
            // frmExamSetup
            // 
            BackColor = Color.WhiteSmoke;
            ClientSize = new Size(940, 545);
            Controls.Add(panel1);
            Name = "frmExamSetup";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "📝 Exam Setup";
            Load += frmExamSetup_Load;
            ((System.ComponentModel.ISupportInitialize)numMaxMarks).EndInit();
            ((System.ComponentModel.ISupportInitialize)numMinMarks).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvExams).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        private Label lblTitle, label1, label2, label3, label4, label5, label6, label7, lblTotal;
        private ComboBox cmbSession, cmbClass, cmbSection, cmbExamType, cmbSubject;
        private NumericUpDown numMaxMarks, numMinMarks;
        private TextBox txtSearch;
        private Button btnSave, btnDelete, btnClear, btnExit;
        private DataGridView dgvExams;
        private Panel panel1;
    }
}
