namespace ObneTo.Forms
{
    partial class frmQuestionBank
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            cmbClass = new System.Windows.Forms.ComboBox();
            cmbSubject = new System.Windows.Forms.ComboBox();
            cmbQType = new System.Windows.Forms.ComboBox();
            txtChapter = new System.Windows.Forms.TextBox();
            txtQuestion = new System.Windows.Forms.TextBox();
            numMarks = new System.Windows.Forms.NumericUpDown();
            dgvQuestions = new System.Windows.Forms.DataGridView();
            btnAdd = new System.Windows.Forms.Button();
            btnDelete = new System.Windows.Forms.Button();
            btnFilter = new System.Windows.Forms.Button();
            txtFilterChapter = new System.Windows.Forms.TextBox();
            panel1 = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)numMarks).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvQuestions).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // cmbClass
            // 
            cmbClass.Location = new System.Drawing.Point(65, 69);
            cmbClass.Name = "cmbClass";
            cmbClass.Size = new System.Drawing.Size(150, 23);
            cmbClass.TabIndex = 0;
            // 
            // cmbSubject
            // 
            cmbSubject.Location = new System.Drawing.Point(275, 70);
            cmbSubject.Name = "cmbSubject";
            cmbSubject.Size = new System.Drawing.Size(150, 23);
            cmbSubject.TabIndex = 1;
            // 
            // cmbQType
            // 
            cmbQType.Location = new System.Drawing.Point(491, 69);
            cmbQType.Name = "cmbQType";
            cmbQType.Size = new System.Drawing.Size(150, 23);
            cmbQType.TabIndex = 2;
            // 
            // txtChapter
            // 
            txtChapter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtChapter.Location = new System.Drawing.Point(65, 108);
            txtChapter.Name = "txtChapter";
            txtChapter.PlaceholderText = "Chapter Name";
            txtChapter.Size = new System.Drawing.Size(150, 23);
            txtChapter.TabIndex = 3;
            // 
            // txtQuestion
            // 
            txtQuestion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtQuestion.Location = new System.Drawing.Point(275, 110);
            txtQuestion.Multiline = true;
            txtQuestion.Name = "txtQuestion";
            txtQuestion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtQuestion.Size = new System.Drawing.Size(366, 75);
            txtQuestion.TabIndex = 4;
            // 
            // numMarks
            // 
            numMarks.Location = new System.Drawing.Point(726, 108);
            numMarks.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            numMarks.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numMarks.Name = "numMarks";
            numMarks.Size = new System.Drawing.Size(150, 23);
            numMarks.TabIndex = 5;
            numMarks.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // dgvQuestions
            // 
            dgvQuestions.Location = new System.Drawing.Point(14, 200);
            dgvQuestions.Name = "dgvQuestions";
            dgvQuestions.ReadOnly = true;
            dgvQuestions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvQuestions.Size = new System.Drawing.Size(970, 352);
            dgvQuestions.TabIndex = 10;
            dgvQuestions.CellClick += dgvQuestions_CellClick;
            // 
            // btnAdd
            // 
            btnAdd.BackColor = System.Drawing.SystemColors.Window;
            btnAdd.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnAdd.Location = new System.Drawing.Point(660, 155);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(144, 30);
            btnAdd.TabIndex = 6;
            btnAdd.Text = "💾 Save /✏ Update";
            btnAdd.UseVisualStyleBackColor = false;
            btnAdd.Click += btnAdd_Click;
            // 
            // btnDelete
            // 
            btnDelete.BackColor = System.Drawing.SystemColors.Window;
            btnDelete.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnDelete.Location = new System.Drawing.Point(831, 155);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(130, 30);
            btnDelete.TabIndex = 7;
            btnDelete.Text = "🗑 Delete";
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += btnDelete_Click;
            // 
            // btnFilter
            // 
            btnFilter.BackColor = System.Drawing.SystemColors.Window;
            btnFilter.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnFilter.Location = new System.Drawing.Point(886, 67);
            btnFilter.Name = "btnFilter";
            btnFilter.Size = new System.Drawing.Size(75, 30);
            btnFilter.TabIndex = 8;
            btnFilter.Text = "Filter";
            btnFilter.UseVisualStyleBackColor = false;
            btnFilter.Click += btnFilter_Click;
            // 
            // txtFilterChapter
            // 
            txtFilterChapter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtFilterChapter.Location = new System.Drawing.Point(726, 69);
            txtFilterChapter.Name = "txtFilterChapter";
            txtFilterChapter.Size = new System.Drawing.Size(150, 23);
            txtFilterChapter.TabIndex = 9;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Controls.Add(label8);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(label7);
            panel1.Controls.Add(label6);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(cmbSubject);
            panel1.Controls.Add(cmbClass);
            panel1.Controls.Add(dgvQuestions);
            panel1.Controls.Add(txtFilterChapter);
            panel1.Controls.Add(cmbQType);
            panel1.Controls.Add(btnFilter);
            panel1.Controls.Add(txtChapter);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(txtQuestion);
            panel1.Controls.Add(btnAdd);
            panel1.Controls.Add(numMarks);
            panel1.Location = new System.Drawing.Point(37, 12);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1001, 569);
            panel1.TabIndex = 11;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(681, 112);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(39, 15);
            label1.TabIndex = 23;
            label1.Text = "Marks";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(218, 112);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(55, 15);
            label7.TabIndex = 22;
            label7.Text = "Question";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(14, 112);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(49, 15);
            label6.TabIndex = 21;
            label6.Text = "Chapter";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(645, 73);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(78, 15);
            label5.TabIndex = 20;
            label5.Text = "Filter Chapter";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(428, 73);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(60, 15);
            label4.TabIndex = 19;
            label4.Text = "Que. Type";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(226, 74);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(46, 15);
            label3.TabIndex = 18;
            label3.Text = "Subject";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(25, 73);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(34, 15);
            label2.TabIndex = 17;
            label2.Text = "Class";
            // 
            // label8
            // 
            label8.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label8.Location = new System.Drawing.Point(3, 7);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(993, 34);
            label8.TabIndex = 24;
            label8.Text = "🧠 Question Bank";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmQuestionBank
            // 
            ClientSize = new System.Drawing.Size(1144, 600);
            Controls.Add(panel1);
            Name = "frmQuestionBank";
            Text = "Question Bank";
            Load += frmQuestionBank_Load;
            ((System.ComponentModel.ISupportInitialize)numMarks).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvQuestions).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cmbClass;
        private System.Windows.Forms.ComboBox cmbSubject;
        private System.Windows.Forms.ComboBox cmbQType;
        private System.Windows.Forms.TextBox txtChapter;
        private System.Windows.Forms.TextBox txtQuestion;
        private System.Windows.Forms.NumericUpDown numMarks;
        private System.Windows.Forms.DataGridView dgvQuestions;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.TextBox txtFilterChapter;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label8;
    }
}
