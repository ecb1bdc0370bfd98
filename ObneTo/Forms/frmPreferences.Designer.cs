namespace ObneTo.Forms
{
    partial class frmPreferences
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblSchoolName;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label lblContact;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblDateFormat;
        private System.Windows.Forms.Label lblTheme;
        private System.Windows.Forms.Label lblFooterNote;

        private System.Windows.Forms.TextBox txtSchoolName;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.TextBox txtContact;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.TextBox txtCurrency;
        private System.Windows.Forms.ComboBox cmbDateFormat;
        private System.Windows.Forms.ComboBox cmbTheme;
        private System.Windows.Forms.TextBox txtFooterNote;

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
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
            lblSchoolName = new System.Windows.Forms.Label();
            lblAddress = new System.Windows.Forms.Label();
            lblContact = new System.Windows.Forms.Label();
            lblEmail = new System.Windows.Forms.Label();
            lblCurrency = new System.Windows.Forms.Label();
            lblDateFormat = new System.Windows.Forms.Label();
            lblTheme = new System.Windows.Forms.Label();
            lblFooterNote = new System.Windows.Forms.Label();
            txtSchoolName = new System.Windows.Forms.TextBox();
            txtAddress = new System.Windows.Forms.TextBox();
            txtContact = new System.Windows.Forms.TextBox();
            txtEmail = new System.Windows.Forms.TextBox();
            txtCurrency = new System.Windows.Forms.TextBox();
            cmbDateFormat = new System.Windows.Forms.ComboBox();
            cmbTheme = new System.Windows.Forms.ComboBox();
            txtFooterNote = new System.Windows.Forms.TextBox();
            btnSave = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            panel1 = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lblSchoolName
            // 
            lblSchoolName.AutoSize = true;
            lblSchoolName.Location = new System.Drawing.Point(181, 90);
            lblSchoolName.Name = "lblSchoolName";
            lblSchoolName.Size = new System.Drawing.Size(92, 19);
            lblSchoolName.TabIndex = 0;
            lblSchoolName.Text = "School Name:";
            // 
            // lblAddress
            // 
            lblAddress.AutoSize = true;
            lblAddress.Location = new System.Drawing.Point(181, 135);
            lblAddress.Name = "lblAddress";
            lblAddress.Size = new System.Drawing.Size(61, 19);
            lblAddress.TabIndex = 2;
            lblAddress.Text = "Address:";
            // 
            // lblContact
            // 
            lblContact.AutoSize = true;
            lblContact.Location = new System.Drawing.Point(181, 180);
            lblContact.Name = "lblContact";
            lblContact.Size = new System.Drawing.Size(85, 19);
            lblContact.TabIndex = 4;
            lblContact.Text = "Contact No.:";
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Location = new System.Drawing.Point(181, 225);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new System.Drawing.Size(44, 19);
            lblEmail.TabIndex = 6;
            lblEmail.Text = "Email:";
            // 
            // lblCurrency
            // 
            lblCurrency.AutoSize = true;
            lblCurrency.Location = new System.Drawing.Point(181, 270);
            lblCurrency.Name = "lblCurrency";
            lblCurrency.Size = new System.Drawing.Size(115, 19);
            lblCurrency.TabIndex = 8;
            lblCurrency.Text = "Default Currency:";
            // 
            // lblDateFormat
            // 
            lblDateFormat.AutoSize = true;
            lblDateFormat.Location = new System.Drawing.Point(181, 315);
            lblDateFormat.Name = "lblDateFormat";
            lblDateFormat.Size = new System.Drawing.Size(89, 19);
            lblDateFormat.TabIndex = 10;
            lblDateFormat.Text = "Date Format:";
            // 
            // lblTheme
            // 
            lblTheme.AutoSize = true;
            lblTheme.Location = new System.Drawing.Point(181, 360);
            lblTheme.Name = "lblTheme";
            lblTheme.Size = new System.Drawing.Size(53, 19);
            lblTheme.TabIndex = 12;
            lblTheme.Text = "Theme:";
            // 
            // lblFooterNote
            // 
            lblFooterNote.AutoSize = true;
            lblFooterNote.Location = new System.Drawing.Point(181, 405);
            lblFooterNote.Name = "lblFooterNote";
            lblFooterNote.Size = new System.Drawing.Size(86, 19);
            lblFooterNote.TabIndex = 14;
            lblFooterNote.Text = "Footer Note:";
            // 
            // txtSchoolName
            // 
            txtSchoolName.Location = new System.Drawing.Point(320, 86);
            txtSchoolName.Name = "txtSchoolName";
            txtSchoolName.Size = new System.Drawing.Size(300, 25);
            txtSchoolName.TabIndex = 1;
            // 
            // txtAddress
            // 
            txtAddress.Location = new System.Drawing.Point(320, 131);
            txtAddress.Name = "txtAddress";
            txtAddress.Size = new System.Drawing.Size(300, 25);
            txtAddress.TabIndex = 3;
            // 
            // txtContact
            // 
            txtContact.Location = new System.Drawing.Point(320, 176);
            txtContact.Name = "txtContact";
            txtContact.Size = new System.Drawing.Size(300, 25);
            txtContact.TabIndex = 5;
            // 
            // txtEmail
            // 
            txtEmail.Location = new System.Drawing.Point(320, 221);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new System.Drawing.Size(300, 25);
            txtEmail.TabIndex = 7;
            // 
            // txtCurrency
            // 
            txtCurrency.Location = new System.Drawing.Point(320, 266);
            txtCurrency.Name = "txtCurrency";
            txtCurrency.Size = new System.Drawing.Size(300, 25);
            txtCurrency.TabIndex = 9;
            // 
            // cmbDateFormat
            // 
            cmbDateFormat.Items.AddRange(new object[] { "dd-MM-yyyy", "MM-dd-yyyy", "yyyy-MM-dd" });
            cmbDateFormat.Location = new System.Drawing.Point(320, 311);
            cmbDateFormat.Name = "cmbDateFormat";
            cmbDateFormat.Size = new System.Drawing.Size(300, 25);
            cmbDateFormat.TabIndex = 11;
            // 
            // cmbTheme
            // 
            cmbTheme.Items.AddRange(new object[] { "Light", "Dark", "Blue", "Classic" });
            cmbTheme.Location = new System.Drawing.Point(320, 356);
            cmbTheme.Name = "cmbTheme";
            cmbTheme.Size = new System.Drawing.Size(300, 25);
            cmbTheme.TabIndex = 13;
            // 
            // txtFooterNote
            // 
            txtFooterNote.Location = new System.Drawing.Point(320, 401);
            txtFooterNote.Name = "txtFooterNote";
            txtFooterNote.Size = new System.Drawing.Size(300, 25);
            txtFooterNote.TabIndex = 15;
            // 
            // btnSave
            // 
            btnSave.BackColor = System.Drawing.SystemColors.Window;
            btnSave.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnSave.Location = new System.Drawing.Point(320, 450);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(100, 35);
            btnSave.TabIndex = 16;
            btnSave.Text = "💾 Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnClose
            // 
            btnClose.BackColor = System.Drawing.SystemColors.Window;
            btnClose.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnClose.Location = new System.Drawing.Point(520, 450);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(100, 35);
            btnClose.TabIndex = 17;
            btnClose.Text = "❌ Close";
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.Info;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtSchoolName);
            panel1.Controls.Add(lblSchoolName);
            panel1.Controls.Add(btnClose);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(lblAddress);
            panel1.Controls.Add(txtFooterNote);
            panel1.Controls.Add(txtAddress);
            panel1.Controls.Add(lblFooterNote);
            panel1.Controls.Add(lblContact);
            panel1.Controls.Add(cmbTheme);
            panel1.Controls.Add(txtContact);
            panel1.Controls.Add(lblTheme);
            panel1.Controls.Add(lblEmail);
            panel1.Controls.Add(cmbDateFormat);
            panel1.Controls.Add(txtEmail);
            panel1.Controls.Add(lblDateFormat);
            panel1.Controls.Add(lblCurrency);
            panel1.Controls.Add(txtCurrency);
            panel1.Location = new System.Drawing.Point(70, 7);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(825, 550);
            panel1.TabIndex = 18;
            // 
            // label1
            // 
            label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(3, 7);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(819, 39);
            label1.TabIndex = 18;
            label1.Text = "⚙️ Preferences";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmPreferences
            // 
            ClientSize = new System.Drawing.Size(1014, 561);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Segoe UI", 10F);
            Name = "frmPreferences";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Preferences";
            Load += frmPreferences_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
