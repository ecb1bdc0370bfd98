namespace ObneTo.Forms
{
    partial class frmSyllabus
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
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            cmbClass = new System.Windows.Forms.ComboBox();
            cmbSubject = new System.Windows.Forms.ComboBox();
            txtChapter = new System.Windows.Forms.TextBox();
            txtDescription = new System.Windows.Forms.TextBox();
            chkIsActive = new System.Windows.Forms.CheckBox();
            txtSearch = new System.Windows.Forms.TextBox();
            btnSave = new System.Windows.Forms.Button();
            btnDelete = new System.Windows.Forms.Button();
            btnClear = new System.Windows.Forms.Button();
            btnExit = new System.Windows.Forms.Button();
            dgvSyllabus = new System.Windows.Forms.DataGridView();
            panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)dgvSyllabus).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            lblTitle.Location = new System.Drawing.Point(16, 8);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(733, 28);
            lblTitle.Text = "📚 Syllabus Master";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labels
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(21, 57);
            label1.Text = "Class";
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(230, 57);
            label2.Text = "Subject";
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(460, 57);
            label3.Text = "Chapter";
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(21, 92);
            label4.Text = "Description";
            // 
            // cmbClass
            // 
            cmbClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbClass.Location = new System.Drawing.Point(70, 53);
            cmbClass.Name = "cmbClass";
            cmbClass.Size = new System.Drawing.Size(150, 23);
            cmbClass.TabIndex = 1;
            // 
            // cmbSubject
            // 
            cmbSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSubject.Location = new System.Drawing.Point(290, 53);
            cmbSubject.Name = "cmbSubject";
            cmbSubject.Size = new System.Drawing.Size(160, 23);
            cmbSubject.TabIndex = 2;
            // 
            // txtChapter
            // 
            txtChapter.Location = new System.Drawing.Point(520, 53);
            txtChapter.Name = "txtChapter";
            txtChapter.PlaceholderText = "Chapter Name";
            txtChapter.Size = new System.Drawing.Size(195, 23);
            txtChapter.TabIndex = 3;
            // 
            // txtDescription
            // 
            txtDescription.Location = new System.Drawing.Point(100, 88);
            txtDescription.Name = "txtDescription";
            txtDescription.PlaceholderText = "Description";
            txtDescription.Size = new System.Drawing.Size(520, 23);
            txtDescription.TabIndex = 4;
            // 
            // chkIsActive
            // 
            chkIsActive.Checked = true;
            chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            chkIsActive.Location = new System.Drawing.Point(635, 87);
            chkIsActive.Name = "chkIsActive";
            chkIsActive.Size = new System.Drawing.Size(80, 24);
            chkIsActive.TabIndex = 5;
            chkIsActive.Text = "Active";
            // 
            // txtSearch
            // 
            txtSearch.Location = new System.Drawing.Point(21, 127);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Search...";
            txtSearch.Size = new System.Drawing.Size(250, 23);
            txtSearch.TabIndex = 6;
            txtSearch.TextChanged += txtSearch_TextChanged;
            // 
            // btnSave
            // 
            btnSave.BackColor = System.Drawing.SystemColors.Window;
            btnSave.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnSave.Location = new System.Drawing.Point(321, 123);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(80, 30);
            btnSave.TabIndex = 7;
            btnSave.Text = "💾 Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnDelete
            // 
            btnDelete.BackColor = System.Drawing.SystemColors.Window;
            btnDelete.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnDelete.Location = new System.Drawing.Point(421, 123);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(80, 30);
            btnDelete.TabIndex = 8;
            btnDelete.Text = "🗑 Delete";
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += btnDelete_Click;
            // 
            // btnClear
            // 
            btnClear.BackColor = System.Drawing.SystemColors.Window;
            btnClear.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnClear.Location = new System.Drawing.Point(521, 123);
            btnClear.Name = "btnClear";
            btnClear.Size = new System.Drawing.Size(80, 30);
            btnClear.TabIndex = 9;
            btnClear.Text = "🧹 Clear";
            btnClear.UseVisualStyleBackColor = false;
            btnClear.Click += btnClear_Click;
            // 
            // btnExit
            // 
            btnExit.BackColor = System.Drawing.SystemColors.Window;
            btnExit.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnExit.Location = new System.Drawing.Point(635, 123);
            btnExit.Name = "btnExit";
            btnExit.Size = new System.Drawing.Size(80, 30);
            btnExit.TabIndex = 10;
            btnExit.Text = "🚪 Exit";
            btnExit.UseVisualStyleBackColor = false;
            btnExit.Click += btnExit_Click;
            // 
            // dgvSyllabus
            // 
            dgvSyllabus.AllowUserToAddRows = false;
            dgvSyllabus.AllowUserToDeleteRows = false;
            dgvSyllabus.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dgvSyllabus.BackgroundColor = System.Drawing.Color.White;
            dgvSyllabus.Location = new System.Drawing.Point(21, 161);
            dgvSyllabus.MultiSelect = false;
            dgvSyllabus.Name = "dgvSyllabus";
            dgvSyllabus.ReadOnly = true;
            dgvSyllabus.RowHeadersVisible = false;
            dgvSyllabus.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvSyllabus.Size = new System.Drawing.Size(694, 369);
            dgvSyllabus.TabIndex = 11;
            dgvSyllabus.CellClick += dgvSyllabus_CellClick;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 220);
            panel1.Controls.Add(lblTitle);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(cmbClass);
            panel1.Controls.Add(cmbSubject);
            panel1.Controls.Add(txtChapter);
            panel1.Controls.Add(txtDescription);
            panel1.Controls.Add(chkIsActive);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(btnClear);
            panel1.Controls.Add(btnExit);
            panel1.Controls.Add(dgvSyllabus);
            panel1.Location = new System.Drawing.Point(54, 12);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(737, 546);
            // 
            // frmSyllabus
            // 
            ClientSize = new System.Drawing.Size(1014, 561);
            Controls.Add(panel1);
            Name = "frmSyllabus";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "📚 Syllabus Master | Nordeno SchoolERP";
            Load += frmSyllabus_Load;
            ((System.ComponentModel.ISupportInitialize)dgvSyllabus).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbClass;
        private System.Windows.Forms.ComboBox cmbSubject;
        private System.Windows.Forms.TextBox txtChapter;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.CheckBox chkIsActive;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.DataGridView dgvSyllabus;
        private System.Windows.Forms.Panel panel1;
    }
}
