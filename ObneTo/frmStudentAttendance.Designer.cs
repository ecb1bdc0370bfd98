namespace ObneTo
{
    partial class frmStudentAttendance
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cmbClass;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Button btnLoadStudents;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnViewAll;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblClass;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgvAttendance;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbSection;
        private System.Windows.Forms.Label lblSummary;

        private void InitializeComponent()
        {
            cmbClass = new System.Windows.Forms.ComboBox();
            dtpDate = new System.Windows.Forms.DateTimePicker();
            btnLoadStudents = new System.Windows.Forms.Button();
            btnSave = new System.Windows.Forms.Button();
            btnViewAll = new System.Windows.Forms.Button();
            btnDelete = new System.Windows.Forms.Button();
            btnExit = new System.Windows.Forms.Button();
            lblClass = new System.Windows.Forms.Label();
            lblDate = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            lblSummary = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            cmbSection = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            dgvAttendance = new System.Windows.Forms.DataGridView();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvAttendance).BeginInit();
            SuspendLayout();
            // 
            // cmbClass
            // 
            cmbClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbClass.Location = new System.Drawing.Point(54, 67);
            cmbClass.Name = "cmbClass";
            cmbClass.Size = new System.Drawing.Size(145, 23);
            cmbClass.TabIndex = 1;
            // 
            // dtpDate
            // 
            dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpDate.Location = new System.Drawing.Point(358, 67);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new System.Drawing.Size(95, 23);
            dtpDate.TabIndex = 3;
            // 
            // btnLoadStudents
            // 
            btnLoadStudents.BackColor = System.Drawing.SystemColors.Window;
            btnLoadStudents.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnLoadStudents.Location = new System.Drawing.Point(498, 62);
            btnLoadStudents.Name = "btnLoadStudents";
            btnLoadStudents.Size = new System.Drawing.Size(105, 30);
            btnLoadStudents.TabIndex = 4;
            btnLoadStudents.Text = "Load Students";
            btnLoadStudents.UseVisualStyleBackColor = false;
            btnLoadStudents.Click += new System.EventHandler(btnLoadStudents_Click);
            // 
            // btnSave
            // 
            btnSave.BackColor = System.Drawing.SystemColors.Window;
            btnSave.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnSave.Location = new System.Drawing.Point(609, 63);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(84, 30);
            btnSave.TabIndex = 6;
            btnSave.Text = "Save All";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += new System.EventHandler(btnSave_Click);
            // 
            // btnViewAll
            // 
            btnViewAll.BackColor = System.Drawing.SystemColors.Window;
            btnViewAll.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnViewAll.Location = new System.Drawing.Point(699, 63);
            btnViewAll.Name = "btnViewAll";
            btnViewAll.Size = new System.Drawing.Size(95, 30);
            btnViewAll.TabIndex = 7;
            btnViewAll.Text = "View All";
            btnViewAll.UseVisualStyleBackColor = false;
            btnViewAll.Click += new System.EventHandler(btnViewAll_Click);
            // 
            // btnDelete
            // 
            btnDelete.BackColor = System.Drawing.SystemColors.Window;
            btnDelete.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnDelete.Location = new System.Drawing.Point(814, 63);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(95, 30);
            btnDelete.TabIndex = 8;
            btnDelete.Text = "Delete";
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += new System.EventHandler(btnDelete_Click);
            // 
            // btnExit
            // 
            btnExit.BackColor = System.Drawing.SystemColors.Window;
            btnExit.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnExit.Location = new System.Drawing.Point(929, 63);
            btnExit.Name = "btnExit";
            btnExit.Size = new System.Drawing.Size(95, 30);
            btnExit.TabIndex = 9;
            btnExit.Text = "Exit";
            btnExit.UseVisualStyleBackColor = false;
            btnExit.Click += new System.EventHandler(btnExit_Click);
            // 
            // lblClass
            // 
            lblClass.AutoSize = true;
            lblClass.Location = new System.Drawing.Point(11, 71);
            lblClass.Name = "lblClass";
            lblClass.Size = new System.Drawing.Size(37, 15);
            lblClass.TabIndex = 0;
            lblClass.Text = "Class:";
            // 
            // lblDate
            // 
            lblDate.AutoSize = true;
            lblDate.Location = new System.Drawing.Point(321, 71);
            lblDate.Name = "lblDate";
            lblDate.Size = new System.Drawing.Size(34, 15);
            lblDate.TabIndex = 2;
            lblDate.Text = "Date:";
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(255, 220, 255);
            panel1.Controls.Add(lblSummary);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(cmbSection);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(dgvAttendance);
            panel1.Controls.Add(lblClass);
            panel1.Controls.Add(btnExit);
            panel1.Controls.Add(cmbClass);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(lblDate);
            panel1.Controls.Add(btnViewAll);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(dtpDate);
            panel1.Controls.Add(btnLoadStudents);
            panel1.Location = new System.Drawing.Point(12, 7);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1041, 565);
            panel1.TabIndex = 10;
            // 
            // lblSummary
            // 
            lblSummary.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblSummary.Location = new System.Drawing.Point(11, 525);
            lblSummary.Name = "lblSummary";
            lblSummary.Size = new System.Drawing.Size(1013, 37);
            lblSummary.TabIndex = 13;
            lblSummary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(201, 71);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(49, 15);
            label2.TabIndex = 11;
            label2.Text = "Section:";
            // 
            // cmbSection
            // 
            cmbSection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSection.Location = new System.Drawing.Point(254, 67);
            cmbSection.Name = "cmbSection";
            cmbSection.Size = new System.Drawing.Size(61, 23);
            cmbSection.TabIndex = 12;
            // 
            // label1
            // 
            label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(3, 4);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(1035, 38);
            label1.TabIndex = 10;
            label1.Text = "🧑\u200D🎓 Student Attendance";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvAttendance
            // 
            dgvAttendance.AllowUserToAddRows = false;
            dgvAttendance.AllowUserToDeleteRows = false;
            dgvAttendance.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvAttendance.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dgvAttendance.Location = new System.Drawing.Point(11, 104);
            dgvAttendance.Name = "dgvAttendance";
            dgvAttendance.Size = new System.Drawing.Size(1015, 418);
            dgvAttendance.TabIndex = 5;
            // 
            // frmStudentAttendance
            // 
            ClientSize = new System.Drawing.Size(1160, 584);
            Controls.Add(panel1);
            Name = "frmStudentAttendance";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Student Attendance";
            Load += new System.EventHandler(frmStudentAttendance_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvAttendance).EndInit();
            ResumeLayout(false);
        }
    }
}
