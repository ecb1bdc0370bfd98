namespace ObneTo.Forms
{
    partial class frmExamPaper
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox cmbClass;
        private System.Windows.Forms.ComboBox cmbSubject;
        private System.Windows.Forms.ComboBox cmbExamType;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.TextBox txtInstructions;
        private System.Windows.Forms.NumericUpDown numMaxMarks;
        private System.Windows.Forms.DataGridView dgvAvailable;
        private System.Windows.Forms.DataGridView dgvSelected;
        private System.Windows.Forms.Button btnAddSelected;
        private System.Windows.Forms.Button btnRemoveSelected;
        private System.Windows.Forms.Button btnSavePaper;
        private System.Windows.Forms.Button btnGeneratePDF;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;

        private void InitializeComponent()
        {
            cmbClass = new System.Windows.Forms.ComboBox();
            cmbSubject = new System.Windows.Forms.ComboBox();
            cmbExamType = new System.Windows.Forms.ComboBox();
            txtTitle = new System.Windows.Forms.TextBox();
            txtInstructions = new System.Windows.Forms.TextBox();
            numMaxMarks = new System.Windows.Forms.NumericUpDown();
            dgvAvailable = new System.Windows.Forms.DataGridView();
            dgvSelected = new System.Windows.Forms.DataGridView();
            btnAddSelected = new System.Windows.Forms.Button();
            btnRemoveSelected = new System.Windows.Forms.Button();
            btnSavePaper = new System.Windows.Forms.Button();
            btnGeneratePDF = new System.Windows.Forms.Button();
            panel1 = new System.Windows.Forms.Panel();
            label7 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)numMaxMarks).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvAvailable).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvSelected).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // cmbClass
            // 
            cmbClass.Location = new System.Drawing.Point(80, 65);
            cmbClass.Name = "cmbClass";
            cmbClass.Size = new System.Drawing.Size(118, 23);
            cmbClass.TabIndex = 0;
            cmbClass.SelectedIndexChanged += cmbClass_SelectedIndexChanged;
            // 
            // cmbSubject
            // 
            cmbSubject.Location = new System.Drawing.Point(257, 65);
            cmbSubject.Name = "cmbSubject";
            cmbSubject.Size = new System.Drawing.Size(121, 23);
            cmbSubject.TabIndex = 1;
            cmbSubject.SelectedIndexChanged += cmbSubject_SelectedIndexChanged;
            // 
            // cmbExamType
            // 
            cmbExamType.Location = new System.Drawing.Point(452, 65);
            cmbExamType.Name = "cmbExamType";
            cmbExamType.Size = new System.Drawing.Size(111, 23);
            cmbExamType.TabIndex = 2;
            // 
            // txtTitle
            // 
            txtTitle.Location = new System.Drawing.Point(653, 65);
            txtTitle.Name = "txtTitle";
            txtTitle.PlaceholderText = "Enter Paper Title";
            txtTitle.Size = new System.Drawing.Size(394, 23);
            txtTitle.TabIndex = 3;
            // 
            // txtInstructions
            // 
            txtInstructions.Location = new System.Drawing.Point(80, 106);
            txtInstructions.Name = "txtInstructions";
            txtInstructions.PlaceholderText = "All questions are compulsory.";
            txtInstructions.Size = new System.Drawing.Size(298, 23);
            txtInstructions.TabIndex = 5;
            // 
            // numMaxMarks
            // 
            numMaxMarks.Location = new System.Drawing.Point(452, 106);
            numMaxMarks.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            numMaxMarks.Name = "numMaxMarks";
            numMaxMarks.Size = new System.Drawing.Size(111, 23);
            numMaxMarks.TabIndex = 4;
            numMaxMarks.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // dgvAvailable
            // 
            dgvAvailable.Location = new System.Drawing.Point(10, 171);
            dgvAvailable.Name = "dgvAvailable";
            dgvAvailable.ReadOnly = true;
            dgvAvailable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvAvailable.Size = new System.Drawing.Size(1054, 200);
            dgvAvailable.TabIndex = 10;
            // 
            // dgvSelected
            // 
            dgvSelected.Location = new System.Drawing.Point(10, 408);
            dgvSelected.Name = "dgvSelected";
            dgvSelected.ReadOnly = true;
            dgvSelected.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvSelected.Size = new System.Drawing.Size(1054, 240);
            dgvSelected.TabIndex = 11;
            // 
            // btnAddSelected
            // 
            btnAddSelected.BackColor = System.Drawing.SystemColors.Window;
            btnAddSelected.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnAddSelected.Location = new System.Drawing.Point(452, 135);
            btnAddSelected.Name = "btnAddSelected";
            btnAddSelected.Size = new System.Drawing.Size(138, 30);
            btnAddSelected.TabIndex = 6;
            btnAddSelected.Text = "➡ Add Selected";
            btnAddSelected.UseVisualStyleBackColor = false;
            btnAddSelected.Click += btnAddSelected_Click;
            // 
            // btnRemoveSelected
            // 
            btnRemoveSelected.BackColor = System.Drawing.SystemColors.Window;
            btnRemoveSelected.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnRemoveSelected.Location = new System.Drawing.Point(606, 135);
            btnRemoveSelected.Name = "btnRemoveSelected";
            btnRemoveSelected.Size = new System.Drawing.Size(144, 30);
            btnRemoveSelected.TabIndex = 7;
            btnRemoveSelected.Text = "⬅ Remove Selected";
            btnRemoveSelected.UseVisualStyleBackColor = false;
            btnRemoveSelected.Click += btnRemoveSelected_Click;
            // 
            // btnSavePaper
            // 
            btnSavePaper.BackColor = System.Drawing.SystemColors.Window;
            btnSavePaper.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnSavePaper.Location = new System.Drawing.Point(773, 135);
            btnSavePaper.Name = "btnSavePaper";
            btnSavePaper.Size = new System.Drawing.Size(100, 30);
            btnSavePaper.TabIndex = 8;
            btnSavePaper.Text = "💾 Save Paper";
            btnSavePaper.UseVisualStyleBackColor = false;
            btnSavePaper.Click += btnSavePaper_Click;
            // 
            // btnGeneratePDF
            // 
            btnGeneratePDF.BackColor = System.Drawing.SystemColors.Window;
            btnGeneratePDF.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnGeneratePDF.Location = new System.Drawing.Point(917, 135);
            btnGeneratePDF.Name = "btnGeneratePDF";
            btnGeneratePDF.Size = new System.Drawing.Size(130, 30);
            btnGeneratePDF.TabIndex = 9;
            btnGeneratePDF.Text = "📄 Generate PDF";
            btnGeneratePDF.UseVisualStyleBackColor = false;
            btnGeneratePDF.Click += btnGeneratePDF_Click;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            panel1.Controls.Add(label7);
            panel1.Controls.Add(label6);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(cmbClass);
            panel1.Controls.Add(dgvSelected);
            panel1.Controls.Add(cmbSubject);
            panel1.Controls.Add(dgvAvailable);
            panel1.Controls.Add(cmbExamType);
            panel1.Controls.Add(btnGeneratePDF);
            panel1.Controls.Add(txtTitle);
            panel1.Controls.Add(btnSavePaper);
            panel1.Controls.Add(numMaxMarks);
            panel1.Controls.Add(btnRemoveSelected);
            panel1.Controls.Add(txtInstructions);
            panel1.Controls.Add(btnAddSelected);
            panel1.Location = new System.Drawing.Point(12, 8);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1076, 680);
            panel1.TabIndex = 12;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(384, 110);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(64, 15);
            label7.TabIndex = 18;
            label7.Text = "Max Marks";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(7, 110);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(69, 15);
            label6.TabIndex = 17;
            label6.Text = "Instructions";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(584, 68);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(63, 15);
            label5.TabIndex = 16;
            label5.Text = "Paper Title";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(385, 69);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(63, 15);
            label4.TabIndex = 15;
            label4.Text = "Exam Type";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(207, 69);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(46, 15);
            label3.TabIndex = 14;
            label3.Text = "Subject";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(42, 69);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(34, 15);
            label2.TabIndex = 13;
            label2.Text = "Class";
            // 
            // label1
            // 
            label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(3, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(1070, 35);
            label1.TabIndex = 12;
            label1.Text = "📄 Exam Paper Generator";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmExamPaper
            // 
            ClientSize = new System.Drawing.Size(1100, 700);
            Controls.Add(panel1);
            Name = "frmExamPaper";
            Text = "Exam Paper Generator";
            Load += frmExamPaper_Load;
            ((System.ComponentModel.ISupportInitialize)numMaxMarks).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvAvailable).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvSelected).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        private System.Data.DataTable selectedQuestions = new System.Data.DataTable();
    }
}
