namespace ObneTo.Forms
{
    partial class frmAdmission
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
            lblTitle = new Label { Text = "🎓 Student Admission", Font = new Font("Segoe UI", 14F, FontStyle.Bold), AutoSize = true, Location = new Point(20, 10) };
            txtStudentId = new TextBox { ReadOnly = true };
            txtStudentName = new TextBox();
            dtpDOB = new DateTimePicker { Format = DateTimePickerFormat.Short };
            cmbGender = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cmbClass = new ComboBox();
            cmbSection = new ComboBox();
            txtRollNo = new TextBox();
            dtpAdmissionDate = new DateTimePicker { Format = DateTimePickerFormat.Short };
            txtFather = new TextBox();
            txtMother = new TextBox();
            txtPhone = new TextBox();
            txtEmail = new TextBox();
            txtAddress = new TextBox();
            txtPost = new TextBox();
            txtTehsil = new TextBox();
            txtDistrict = new TextBox();
            txtPinCode = new TextBox();
            cmbState = new ComboBox();
            cmbCountry = new ComboBox();
            txtAadhaar = new TextBox();
            txtSRN = new TextBox();
            txtApaar = new TextBox();
            picPhoto = new PictureBox { Location = new Point(705, 45), Size = new Size(110, 130) };
            btnSave = new Button { Text = "💾 Save", Location = new Point(20, 400), Size = new Size(110, 35) };
            btnClear = new Button { Text = "🗑 Clear", Location = new Point(140, 400), Size = new Size(110, 35) };
            btnClose = new Button { Text = "❌ Close", Location = new Point(260, 400), Size = new Size(110, 35) };
            btnSave.Click += btnSave_Click;
            btnClear.Click += btnClear_Click;
            btnClose.Click += btnClose_Click;

            // Label + field pairs, four a row
            Control[] fields = { txtStudentId, txtStudentName, dtpDOB, cmbGender, cmbClass, cmbSection, txtRollNo, dtpAdmissionDate,
                txtFather, txtMother, txtPhone, txtEmail, txtAddress, txtPost, txtTehsil, txtDistrict,
                txtPinCode, cmbState, cmbCountry, txtAadhaar, txtSRN, txtApaar };
            string[] labels = { "Student ID:", "Student Name *:", "Date of Birth:", "Gender:", "Class *:", "Section:", "Roll No:", "Admission Date:",
                "Father:", "Mother:", "Phone *:", "Email:", "Address:", "Post Office:", "Tehsil:", "District:",
                "Pin Code:", "State:", "Country:", "Aadhaar No:", "SRN No:", "Apaar ID:" };
            for (int i = 0; i < fields.Length; i++)
            {
                int x = 20 + i % 4 * 170, y = 50 + i / 4 * 55;
                Controls.Add(new Label { Text = labels[i], AutoSize = true, Location = new Point(x, y) });
                fields[i].Location = new Point(x, y + 18);
                fields[i].Size = new Size(155, 23);
                Controls.Add(fields[i]);
            }
            Controls.Add(new Label { Text = "Photo (click):", AutoSize = true, Location = new Point(705, 27) });
            Controls.AddRange(new Control[] { lblTitle, picPhoto, btnSave, btnClear, btnClose });

            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(940, 460);
            Font = new Font("Segoe UI", 9F);
            Name = "frmAdmission";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Student Admission";
            Load += frmAdmission_Load;
        }

        private Label lblTitle;
        private TextBox txtStudentId, txtStudentName, txtRollNo, txtFather, txtMother, txtPhone, txtEmail;
        private TextBox txtAddress, txtPost, txtTehsil, txtDistrict, txtPinCode, txtAadhaar, txtSRN, txtApaar;
        private DateTimePicker dtpDOB, dtpAdmissionDate;
        private ComboBox cmbGender, cmbClass, cmbSection, cmbState, cmbCountry;
        private PictureBox picPhoto;
        private Button btnSave, btnClear, btnClose;
    }
}
