namespace ObneTo.Forms
{
    partial class frmProfile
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
            dgvStudents = new System.Windows.Forms.DataGridView();
            txtSearch = new System.Windows.Forms.TextBox();
            txtStudentId = new System.Windows.Forms.TextBox();
            txtStudentName = new System.Windows.Forms.TextBox();
            txtSection = new System.Windows.Forms.TextBox();
            txtFather = new System.Windows.Forms.TextBox();
            txtMother = new System.Windows.Forms.TextBox();
            txtPhone = new System.Windows.Forms.TextBox();
            txtEmail = new System.Windows.Forms.TextBox();
            txtAddress = new System.Windows.Forms.TextBox();
            btnUpdate = new System.Windows.Forms.Button();
            btnClear = new System.Windows.Forms.Button();
            lblTitle = new System.Windows.Forms.Label();
            lblSearch = new System.Windows.Forms.Label();
            lblStudentId = new System.Windows.Forms.Label();
            lblStudentName = new System.Windows.Forms.Label();
            lblClass = new System.Windows.Forms.Label();
            lblSection = new System.Windows.Forms.Label();
            lblFather = new System.Windows.Forms.Label();
            lblMother = new System.Windows.Forms.Label();
            lblPhone = new System.Windows.Forms.Label();
            lblEmail = new System.Windows.Forms.Label();
            lblAddress = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            picPhoto = new System.Windows.Forms.PictureBox();
            cmbClass = new System.Windows.Forms.ComboBox();
            button1 = new System.Windows.Forms.Button();
            label5 = new System.Windows.Forms.Label();
            txtDistrict = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            cmbCountry = new System.Windows.Forms.ComboBox();
            cmbState = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            txtPinCode = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            txtPost = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)dgvStudents).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picPhoto).BeginInit();
            SuspendLayout();
            // 
            // dgvStudents
            // 
            dgvStudents.AllowUserToAddRows = false;
            dgvStudents.AllowUserToDeleteRows = false;
            dgvStudents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvStudents.Location = new System.Drawing.Point(12, 277);
            dgvStudents.Name = "dgvStudents";
            dgvStudents.ReadOnly = true;
            dgvStudents.RowHeadersVisible = false;
            dgvStudents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvStudents.Size = new System.Drawing.Size(801, 266);
            dgvStudents.TabIndex = 0;
            dgvStudents.CellClick += dgvStudents_CellClick;
            // 
            // txtSearch
            // 
            txtSearch.Location = new System.Drawing.Point(73, 236);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Search by Name or ID";
            txtSearch.Size = new System.Drawing.Size(725, 23);
            txtSearch.TabIndex = 1;
            txtSearch.TextChanged += txtSearch_TextChanged;
            // 
            // txtStudentId
            // 
            txtStudentId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtStudentId.Enabled = false;
            txtStudentId.Location = new System.Drawing.Point(73, 77);
            txtStudentId.Name = "txtStudentId";
            txtStudentId.ReadOnly = true;
            txtStudentId.Size = new System.Drawing.Size(97, 23);
            txtStudentId.TabIndex = 2;
            // 
            // txtStudentName
            // 
            txtStudentName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtStudentName.Location = new System.Drawing.Point(271, 77);
            txtStudentName.Name = "txtStudentName";
            txtStudentName.Size = new System.Drawing.Size(142, 23);
            txtStudentName.TabIndex = 3;
            // 
            // txtSection
            // 
            txtSection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtSection.Location = new System.Drawing.Point(271, 192);
            txtSection.Name = "txtSection";
            txtSection.Size = new System.Drawing.Size(90, 23);
            txtSection.TabIndex = 5;
            // 
            // txtFather
            // 
            txtFather.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtFather.Location = new System.Drawing.Point(473, 77);
            txtFather.Name = "txtFather";
            txtFather.Size = new System.Drawing.Size(140, 23);
            txtFather.TabIndex = 6;
            // 
            // txtMother
            // 
            txtMother.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtMother.Location = new System.Drawing.Point(677, 77);
            txtMother.Name = "txtMother";
            txtMother.Size = new System.Drawing.Size(135, 23);
            txtMother.TabIndex = 7;
            // 
            // txtPhone
            // 
            txtPhone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtPhone.Location = new System.Drawing.Point(73, 115);
            txtPhone.Name = "txtPhone";
            txtPhone.Size = new System.Drawing.Size(122, 23);
            txtPhone.TabIndex = 8;
            // 
            // txtEmail
            // 
            txtEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtEmail.Location = new System.Drawing.Point(271, 115);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new System.Drawing.Size(142, 23);
            txtEmail.TabIndex = 9;
            // 
            // txtAddress
            // 
            txtAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtAddress.Location = new System.Drawing.Point(473, 115);
            txtAddress.Name = "txtAddress";
            txtAddress.Size = new System.Drawing.Size(140, 23);
            txtAddress.TabIndex = 10;
            // 
            // btnUpdate
            // 
            btnUpdate.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnUpdate.Location = new System.Drawing.Point(421, 186);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new System.Drawing.Size(95, 35);
            btnUpdate.TabIndex = 11;
            btnUpdate.Text = "✏ Update";
            btnUpdate.UseVisualStyleBackColor = true;
            btnUpdate.Click += btnUpdate_Click;
            // 
            // btnClear
            // 
            btnClear.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnClear.Location = new System.Drawing.Point(580, 186);
            btnClear.Name = "btnClear";
            btnClear.Size = new System.Drawing.Size(95, 35);
            btnClear.TabIndex = 12;
            btnClear.Text = "🗑 Clear";
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += btnClear_Click;
            // 
            // lblTitle
            // 
            lblTitle.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTitle.Location = new System.Drawing.Point(108, 14);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(600, 30);
            lblTitle.TabIndex = 13;
            lblTitle.Text = "👤 Student Profile";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSearch
            // 
            lblSearch.AutoSize = true;
            lblSearch.Location = new System.Drawing.Point(21, 240);
            lblSearch.Name = "lblSearch";
            lblSearch.Size = new System.Drawing.Size(45, 15);
            lblSearch.TabIndex = 14;
            lblSearch.Text = "Search:";
            // 
            // lblStudentId
            // 
            lblStudentId.AutoSize = true;
            lblStudentId.Location = new System.Drawing.Point(5, 79);
            lblStudentId.Name = "lblStudentId";
            lblStudentId.Size = new System.Drawing.Size(65, 15);
            lblStudentId.TabIndex = 15;
            lblStudentId.Text = "Student ID:";
            // 
            // lblStudentName
            // 
            lblStudentName.AutoSize = true;
            lblStudentName.Location = new System.Drawing.Point(185, 81);
            lblStudentName.Name = "lblStudentName";
            lblStudentName.Size = new System.Drawing.Size(83, 15);
            lblStudentName.TabIndex = 16;
            lblStudentName.Text = "StudentName:";
            // 
            // lblClass
            // 
            lblClass.AutoSize = true;
            lblClass.Location = new System.Drawing.Point(30, 196);
            lblClass.Name = "lblClass";
            lblClass.Size = new System.Drawing.Size(37, 15);
            lblClass.TabIndex = 17;
            lblClass.Text = "Class:";
            // 
            // lblSection
            // 
            lblSection.AutoSize = true;
            lblSection.Location = new System.Drawing.Point(219, 196);
            lblSection.Name = "lblSection";
            lblSection.Size = new System.Drawing.Size(49, 15);
            lblSection.TabIndex = 18;
            lblSection.Text = "Section:";
            // 
            // lblFather
            // 
            lblFather.AutoSize = true;
            lblFather.Location = new System.Drawing.Point(421, 81);
            lblFather.Name = "lblFather";
            lblFather.Size = new System.Drawing.Size(43, 15);
            lblFather.TabIndex = 19;
            lblFather.Text = "Father:";
            // 
            // lblMother
            // 
            lblMother.AutoSize = true;
            lblMother.Location = new System.Drawing.Point(623, 81);
            lblMother.Name = "lblMother";
            lblMother.Size = new System.Drawing.Size(49, 15);
            lblMother.TabIndex = 20;
            lblMother.Text = "Mother:";
            // 
            // lblPhone
            // 
            lblPhone.AutoSize = true;
            lblPhone.Location = new System.Drawing.Point(27, 119);
            lblPhone.Name = "lblPhone";
            lblPhone.Size = new System.Drawing.Size(44, 15);
            lblPhone.TabIndex = 21;
            lblPhone.Text = "Phone:";
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Location = new System.Drawing.Point(229, 119);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new System.Drawing.Size(39, 15);
            lblEmail.TabIndex = 22;
            lblEmail.Text = "Email:";
            // 
            // lblAddress
            // 
            lblAddress.AutoSize = true;
            lblAddress.Location = new System.Drawing.Point(418, 119);
            lblAddress.Name = "lblAddress";
            lblAddress.Size = new System.Drawing.Size(52, 15);
            lblAddress.TabIndex = 23;
            lblAddress.Text = "Address:";
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            panel1.Controls.Add(picPhoto);
            panel1.Controls.Add(cmbClass);
            panel1.Controls.Add(button1);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(txtDistrict);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(cmbCountry);
            panel1.Controls.Add(cmbState);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(txtPinCode);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtPost);
            panel1.Controls.Add(txtFather);
            panel1.Controls.Add(lblAddress);
            panel1.Controls.Add(dgvStudents);
            panel1.Controls.Add(lblEmail);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(lblPhone);
            panel1.Controls.Add(txtStudentId);
            panel1.Controls.Add(lblMother);
            panel1.Controls.Add(txtStudentName);
            panel1.Controls.Add(lblFather);
            panel1.Controls.Add(lblSection);
            panel1.Controls.Add(txtSection);
            panel1.Controls.Add(lblClass);
            panel1.Controls.Add(txtMother);
            panel1.Controls.Add(lblStudentName);
            panel1.Controls.Add(txtPhone);
            panel1.Controls.Add(lblStudentId);
            panel1.Controls.Add(txtEmail);
            panel1.Controls.Add(lblSearch);
            panel1.Controls.Add(txtAddress);
            panel1.Controls.Add(lblTitle);
            panel1.Controls.Add(btnUpdate);
            panel1.Controls.Add(btnClear);
            panel1.Location = new System.Drawing.Point(51, 7);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(825, 550);
            panel1.TabIndex = 24;
            // 
            // picPhoto
            // 
            picPhoto.Location = new System.Drawing.Point(714, 5);
            picPhoto.Name = "picPhoto";
            picPhoto.Size = new System.Drawing.Size(54, 66);
            picPhoto.TabIndex = 36;
            picPhoto.TabStop = false;
            picPhoto.Click += picPhoto_Click;
            // 
            // cmbClass
            // 
            cmbClass.FormattingEnabled = true;
            cmbClass.Location = new System.Drawing.Point(73, 188);
            cmbClass.Name = "cmbClass";
            cmbClass.Size = new System.Drawing.Size(122, 23);
            cmbClass.TabIndex = 35;
            // 
            // button1
            // 
            button1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            button1.Location = new System.Drawing.Point(703, 186);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(95, 35);
            button1.TabIndex = 34;
            button1.Text = "❌ Close";
            button1.UseVisualStyleBackColor = true;
            button1.Click += btnClose_Click;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(23, 156);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(47, 15);
            label5.TabIndex = 33;
            label5.Text = "District:";
            // 
            // txtDistrict
            // 
            txtDistrict.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtDistrict.Location = new System.Drawing.Point(73, 152);
            txtDistrict.Name = "txtDistrict";
            txtDistrict.Size = new System.Drawing.Size(122, 23);
            txtDistrict.TabIndex = 32;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(622, 158);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(53, 15);
            label4.TabIndex = 31;
            label4.Text = "Country:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(431, 157);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(36, 15);
            label3.TabIndex = 30;
            label3.Text = "State:";
            // 
            // cmbCountry
            // 
            cmbCountry.FormattingEnabled = true;
            cmbCountry.Location = new System.Drawing.Point(677, 154);
            cmbCountry.Name = "cmbCountry";
            cmbCountry.Size = new System.Drawing.Size(135, 23);
            cmbCountry.TabIndex = 29;
            // 
            // cmbState
            // 
            cmbState.FormattingEnabled = true;
            cmbState.Location = new System.Drawing.Point(471, 153);
            cmbState.Name = "cmbState";
            cmbState.Size = new System.Drawing.Size(142, 23);
            cmbState.TabIndex = 28;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(208, 156);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(61, 15);
            label2.TabIndex = 27;
            label2.Text = "Pin Code :";
            // 
            // txtPinCode
            // 
            txtPinCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtPinCode.Location = new System.Drawing.Point(271, 152);
            txtPinCode.Name = "txtPinCode";
            txtPinCode.Size = new System.Drawing.Size(142, 23);
            txtPinCode.TabIndex = 26;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(639, 119);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(33, 15);
            label1.TabIndex = 25;
            label1.Text = "Post:";
            // 
            // txtPost
            // 
            txtPost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtPost.Location = new System.Drawing.Point(677, 115);
            txtPost.Name = "txtPost";
            txtPost.Size = new System.Drawing.Size(135, 23);
            txtPost.TabIndex = 24;
            // 
            // frmProfile
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1014, 561);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Name = "frmProfile";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Student Profile Management";
            Load += frmProfile_Load;
            ((System.ComponentModel.ISupportInitialize)dgvStudents).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picPhoto).EndInit();
            ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvStudents;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.TextBox txtStudentId;
        private System.Windows.Forms.TextBox txtStudentName;
        private System.Windows.Forms.TextBox txtSection;
        private System.Windows.Forms.TextBox txtFather;
        private System.Windows.Forms.TextBox txtMother;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.Label lblStudentId;
        private System.Windows.Forms.Label lblStudentName;
        private System.Windows.Forms.Label lblClass;
        private System.Windows.Forms.Label lblSection;
        private System.Windows.Forms.Label lblFather;
        private System.Windows.Forms.Label lblMother;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbCountry;
        private System.Windows.Forms.ComboBox cmbState;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPinCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPost;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDistrict;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox cmbClass;
        private System.Windows.Forms.PictureBox picPhoto;
    }
}
