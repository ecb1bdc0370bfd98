namespace ObneTo.Forms
{
    partial class frmSubjects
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
            lblTitle = new System.Windows.Forms.Label();
            txtSubjectName = new System.Windows.Forms.TextBox();
            txtSubjectCode = new System.Windows.Forms.TextBox();
            txtNotes = new System.Windows.Forms.TextBox();
            chkIsActive = new System.Windows.Forms.CheckBox();
            dgvSubjects = new System.Windows.Forms.DataGridView();
            txtSearch = new System.Windows.Forms.TextBox();
            btnAdd = new System.Windows.Forms.Button();
            btnDelete = new System.Windows.Forms.Button();
            btnExport = new System.Windows.Forms.Button();
            btnExit = new System.Windows.Forms.Button();
            panel1 = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)dgvSubjects).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            lblTitle.Location = new System.Drawing.Point(16, 8);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(733, 23);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "📘 Subject Master";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtSubjectName
            // 
            txtSubjectName.Location = new System.Drawing.Point(105, 53);
            txtSubjectName.Name = "txtSubjectName";
            txtSubjectName.PlaceholderText = "Enter Subject Name";
            txtSubjectName.Size = new System.Drawing.Size(149, 23);
            txtSubjectName.TabIndex = 1;
            // 
            // txtSubjectCode
            // 
            txtSubjectCode.Location = new System.Drawing.Point(300, 53);
            txtSubjectCode.Name = "txtSubjectCode";
            txtSubjectCode.PlaceholderText = "Code";
            txtSubjectCode.Size = new System.Drawing.Size(103, 23);
            txtSubjectCode.TabIndex = 2;
            // 
            // txtNotes
            // 
            txtNotes.Location = new System.Drawing.Point(450, 53);
            txtNotes.Name = "txtNotes";
            txtNotes.PlaceholderText = "Notes";
            txtNotes.Size = new System.Drawing.Size(179, 23);
            txtNotes.TabIndex = 3;
            // 
            // chkIsActive
            // 
            chkIsActive.Checked = true;
            chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            chkIsActive.Location = new System.Drawing.Point(635, 52);
            chkIsActive.Name = "chkIsActive";
            chkIsActive.Size = new System.Drawing.Size(80, 24);
            chkIsActive.TabIndex = 4;
            chkIsActive.Text = "Active";
            // 
            // dgvSubjects
            // 
            dgvSubjects.Location = new System.Drawing.Point(21, 126);
            dgvSubjects.Name = "dgvSubjects";
            dgvSubjects.ReadOnly = true;
            dgvSubjects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvSubjects.Size = new System.Drawing.Size(694, 404);
            dgvSubjects.TabIndex = 6;
            dgvSubjects.CellClick += dgvSubjects_CellClick;
            // 
            // txtSearch
            // 
            txtSearch.Location = new System.Drawing.Point(21, 92);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Search...";
            txtSearch.Size = new System.Drawing.Size(250, 23);
            txtSearch.TabIndex = 5;
            txtSearch.TextChanged += txtSearch_TextChanged;
            // 
            // btnAdd
            // 
            btnAdd.BackColor = System.Drawing.SystemColors.Window;
            btnAdd.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnAdd.Location = new System.Drawing.Point(321, 88);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(80, 30);
            btnAdd.TabIndex = 7;
            btnAdd.Text = "➕ Save";
            btnAdd.UseVisualStyleBackColor = false;
            btnAdd.Click += btnAdd_Click;
            // 
            // btnDelete
            // 
            btnDelete.BackColor = System.Drawing.SystemColors.Window;
            btnDelete.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnDelete.Location = new System.Drawing.Point(421, 88);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(80, 30);
            btnDelete.TabIndex = 8;
            btnDelete.Text = "🗑 Delete";
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += btnDelete_Click;
            // 
            // btnExport
            // 
            btnExport.BackColor = System.Drawing.SystemColors.Window;
            btnExport.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnExport.Location = new System.Drawing.Point(521, 88);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(80, 30);
            btnExport.TabIndex = 9;
            btnExport.Text = "📤 Export";
            btnExport.UseVisualStyleBackColor = false;
            btnExport.Click += btnExport_Click;
            // 
            // btnExit
            // 
            btnExit.BackColor = System.Drawing.SystemColors.Window;
            btnExit.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnExit.Location = new System.Drawing.Point(635, 88);
            btnExit.Name = "btnExit";
            btnExit.Size = new System.Drawing.Size(80, 30);
            btnExit.TabIndex = 10;
            btnExit.Text = "🚪 Exit";
            btnExit.UseVisualStyleBackColor = false;
            btnExit.Click += btnExit_Click;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 220);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(dgvSubjects);
            panel1.Controls.Add(lblTitle);
            panel1.Controls.Add(btnExit);
            panel1.Controls.Add(txtSubjectName);
            panel1.Controls.Add(btnExport);
            panel1.Controls.Add(txtSubjectCode);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(txtNotes);
            panel1.Controls.Add(btnAdd);
            panel1.Controls.Add(chkIsActive);
            panel1.Controls.Add(txtSearch);
            panel1.Location = new System.Drawing.Point(54, 12);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(737, 546);
            panel1.TabIndex = 11;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(21, 57);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(81, 15);
            label1.TabIndex = 11;
            label1.Text = "Subject Name";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(260, 57);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(35, 15);
            label2.TabIndex = 12;
            label2.Text = "Code";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(413, 57);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(33, 15);
            label3.TabIndex = 13;
            label3.Text = "Note";
            // 
            // frmSubjects
            // 
            ClientSize = new System.Drawing.Size(1014, 561);
            Controls.Add(panel1);
            Name = "frmSubjects";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "📘 Subject Master | Nordeno SchoolERP";
            Load += frmSubjects_Load;
            ((System.ComponentModel.ISupportInitialize)dgvSubjects).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtSubjectName;
        private System.Windows.Forms.TextBox txtSubjectCode;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.CheckBox chkIsActive;
        private System.Windows.Forms.DataGridView dgvSubjects;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
