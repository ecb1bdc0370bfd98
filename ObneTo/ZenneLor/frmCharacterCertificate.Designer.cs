namespace ZenneLor
{
    partial class frmCharacterCertificate
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView dgvChar;
        private System.Windows.Forms.TextBox txtStudentName;
        private System.Windows.Forms.TextBox txtFatherName;
        private System.Windows.Forms.TextBox txtClass;
        private System.Windows.Forms.TextBox txtSection;
        private System.Windows.Forms.TextBox txtAdmissionNo;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpIssue;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dgvChar = new System.Windows.Forms.DataGridView();
            this.txtStudentName = new System.Windows.Forms.TextBox();
            this.txtFatherName = new System.Windows.Forms.TextBox();
            this.txtClass = new System.Windows.Forms.TextBox();
            this.txtSection = new System.Windows.Forms.TextBox();
            this.txtAdmissionNo = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.dtpIssue = new System.Windows.Forms.DateTimePicker();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();

            ((System.ComponentModel.ISupportInitialize)(this.dgvChar)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            // dgv
            this.dgvChar.Location = new System.Drawing.Point(15, 137);
            this.dgvChar.Name = "dgvChar";
            this.dgvChar.Size = new System.Drawing.Size(937, 407);
            this.dgvChar.TabIndex = 11;

            // textboxes
            this.txtStudentName.Location = new System.Drawing.Point(15, 61);
            this.txtStudentName.Name = "txtStudentName";
            this.txtStudentName.PlaceholderText = "Student Name";
            this.txtStudentName.Size = new System.Drawing.Size(180, 23);
            this.txtStudentName.TabIndex = 2;

            this.txtFatherName.Location = new System.Drawing.Point(214, 61);
            this.txtFatherName.Name = "txtFatherName";
            this.txtFatherName.PlaceholderText = "Father Name";
            this.txtFatherName.Size = new System.Drawing.Size(180, 23);
            this.txtFatherName.TabIndex = 3;

            this.txtClass.Location = new System.Drawing.Point(412, 61);
            this.txtClass.Name = "txtClass";
            this.txtClass.PlaceholderText = "Class";
            this.txtClass.Size = new System.Drawing.Size(80, 23);
            this.txtClass.TabIndex = 4;

            this.txtSection.Location = new System.Drawing.Point(502, 61);
            this.txtSection.Name = "txtSection";
            this.txtSection.PlaceholderText = "Section";
            this.txtSection.Size = new System.Drawing.Size(70, 23);
            this.txtSection.TabIndex = 5;

            this.txtAdmissionNo.Location = new System.Drawing.Point(582, 61);
            this.txtAdmissionNo.Name = "txtAdmissionNo";
            this.txtAdmissionNo.PlaceholderText = "Admission No";
            this.txtAdmissionNo.Size = new System.Drawing.Size(100, 23);
            this.txtAdmissionNo.TabIndex = 6;

            this.txtRemarks.Location = new System.Drawing.Point(692, 61);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.PlaceholderText = "Character Remarks";
            this.txtRemarks.Size = new System.Drawing.Size(260, 23);
            this.txtRemarks.TabIndex = 7;

            // date
            this.dtpIssue.Location = new System.Drawing.Point(15, 97);
            this.dtpIssue.Name = "dtpIssue";
            this.dtpIssue.Size = new System.Drawing.Size(140, 23);
            this.dtpIssue.TabIndex = 8;

            // search
            this.txtSearch.Location = new System.Drawing.Point(692, 97);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.PlaceholderText = "🔍 Live Search Student / Adm No...";
            this.txtSearch.Size = new System.Drawing.Size(260, 23);
            this.txtSearch.TabIndex = 1;

            // buttons
            this.btnSave.BackColor = System.Drawing.SystemColors.Window;
            this.btnSave.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnSave.Location = new System.Drawing.Point(255, 94);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(110, 28);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "💾 Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);

            this.btnDelete.BackColor = System.Drawing.SystemColors.Window;
            this.btnDelete.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnDelete.Location = new System.Drawing.Point(472, 94);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(110, 28);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "🗑 Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);

            // panel1
            this.panel1.BackColor = System.Drawing.Color.Thistle;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtSearch);
            this.panel1.Controls.Add(this.txtStudentName);
            this.panel1.Controls.Add(this.txtFatherName);
            this.panel1.Controls.Add(this.txtClass);
            this.panel1.Controls.Add(this.txtSection);
            this.panel1.Controls.Add(this.txtAdmissionNo);
            this.panel1.Controls.Add(this.txtRemarks);
            this.panel1.Controls.Add(this.dtpIssue);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.dgvChar);
            this.panel1.Location = new System.Drawing.Point(70, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(967, 559);
            this.panel1.TabIndex = 0;

            // label1
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(967, 45);
            this.label1.TabIndex = 0;
            this.label1.Text = "📜 Download - Character Certificate";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // form
            this.ClientSize = new System.Drawing.Size(1049, 622);
            this.Controls.Add(this.panel1);
            this.Name = "frmCharacterCertificate";
            this.Text = "Download - Character Certificate";

            ((System.ComponentModel.ISupportInitialize)(this.dgvChar)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
