/*
 * Staff entry form laid out in code. The constructor prepares the database, fills the fixed lists,
 * clears the form to propose the next staff id, loads the grid, and wires the search and row-click
 * events. Clicking a row copies it into the fields and remembers its integer ID in editStaffId.
 * Save inserts a new row, while Update and Delete act on that remembered ID. Every successful
 * change clears the form and reloads the grid with the current search.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using EldaNix;
using EldaNix.Helpers;
using ObneTo.Repositories;

namespace ObneTo.Forms
{
    public class frmStaffEntry : Form
    {
        /// <summary>
        /// Integer ID of the row last clicked in the grid; 0 means nothing is selected. Update and
        /// Delete refuse to run while it is 0, and ClearForm sets it back to 0.
        /// </summary>
        int editStaffId = 0;

        private TextBox txtStaffId, txtFullName, txtFatherName, txtSubjects, txtPhone, txtEmail, txtAddress,
            txtCity, txtState, txtPinCode, txtNationalId, txtPAN, txtSearch;
        private ComboBox cmbGender, cmbQualification, cmbDesignation, cmbCountry;
        private DateTimePicker dtpDOB, dtpJoining;
        private NumericUpDown numExpYears, numExpMonths;
        private PictureBox picPhoto;
        private Button btnSave, btnUpdate, btnDelete, btnClear;
        private DataGridView dgvStaff;
        private Panel panel1;

        /// <summary>
        /// InitializeComponent must run first, because the steps after it use the controls it
        /// creates.
        /// </summary>
        public frmStaffEntry()
        {
            InitializeComponent();
            AppMasterHelper.Database.Initialize();
            cmbGender.Items.AddRange(new object[] { "Male", "Female", "Transgender" });
            cmbQualification.Items.AddRange(AppHelper.Qualifications.ToArray());
            cmbDesignation.Items.AddRange(AppMasterHelper.Staff.GetDesignations().ToArray());
            cmbCountry.Items.AddRange(AppHelper.Countries.ToArray());
            PhotoHelper.ConfigurePictureBox(picPhoto);
            ClearForm();
            LoadStaff();
            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvStaff.CellClick += dgvStaff_CellClick;
        }

        /// <summary>
        /// Numbers from the integer ID column, not from the digits inside StaffId. For example, a
        /// largest ID of 41 gives STF0042, and an empty table gives STF0001.
        /// </summary>
        string NextStaffId() =>
            "STF" + (AppMasterHelper.Database.ExecuteScalar<int>("SELECT IFNULL(MAX(ID),0) FROM Staff") + 1).ToString("0000");

        /// <summary>
        /// Replaces the grid's data with the staff rows that are not deleted and that match the
        /// search, ordered by name.
        /// </summary>
        void LoadStaff(string search = "")
        {
            using (SQLiteConnection con = AppMasterHelper.Database.GetConnection())
            {
                con.Open();

                string q = @"
SELECT ID, StaffId, FullName, FatherName, Gender, DOB, Qualification, Designation, Subjects,
       ExperienceYears, ExperienceMonths, Phone, Email, Address, City, State, PinCode, Country,
       NationalId, PANCard, JoiningDate, PhotoPath
FROM Staff
WHERE IFNULL(IsDeleted,0)=0
AND (FullName LIKE @s OR StaffId LIKE @s OR Phone LIKE @s OR Designation LIKE @s)
ORDER BY FullName";

                using (SQLiteDataAdapter da = new SQLiteDataAdapter(q, con))
                {
                    // The search is wrapped in % on both sides. An empty search gives "%%", which
                    // lists every row with a non-NULL value in any of the four searched columns.
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    dgvStaff.DataSource = dt;
                }
            }
        }

        /// <summary>
        /// Shows the first problem in a message box and returns false.
        /// </summary>
        bool ValidateForm()
        {
            if (string.IsNullOrWhiteSpace(txtFullName.Text) || cmbGender.SelectedIndex < 0 ||
                cmbDesignation.SelectedIndex < 0 || string.IsNullOrWhiteSpace(txtPhone.Text))
            {
                MessageBox.Show("⚠ Please fill required fields (Name, Gender, Designation, Phone).", "Validation",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // E-mail is optional; it is checked only when something was typed.
            if (txtEmail.Text.Trim() != "" && !AppMasterHelper.Validation.IsEmail(txtEmail.Text.Trim()))
            {
                MessageBox.Show("⚠ Please enter a valid e-mail.", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        void SaveStaff(bool isNew)
        {
            try
            {
                // An update reuses the id shown in the box, so an existing photo file name stays
                // tied to the same staff id.
                string staffId = isNew ? NextStaffId() : txtStaffId.Text;
                string photo = "";
                // With no image the photo path saved is an empty string.
                if (picPhoto.Image != null)
                {
                    PhotoHelper.EnsureFolders();
                    photo = PhotoHelper.Save(picPhoto.Image, "Staff", staffId);
                }

                string q = isNew ? @"
INSERT INTO Staff
(StaffId, FullName, FatherName, Gender, DOB, Qualification, Designation, Subjects, ExperienceYears,
 ExperienceMonths, Phone, Email, Address, City, State, PinCode, Country, NationalId, PANCard,
 JoiningDate, PhotoPath, LastModifiedUtc, IsDeleted, IsSynced)
VALUES
(@sid,@name,@father,@gender,@dob,@qual,@des,@sub,@ey,@em,@phone,@mail,@addr,@city,@state,@pin,
 @country,@nid,@pan,@doj,@photo,@lm,0,0)"
: @"
UPDATE Staff SET
FullName=@name, FatherName=@father, Gender=@gender, DOB=@dob, Qualification=@qual,
Designation=@des, Subjects=@sub, ExperienceYears=@ey, ExperienceMonths=@em, Phone=@phone,
Email=@mail, Address=@addr, City=@city, State=@state, PinCode=@pin, Country=@country,
NationalId=@nid, PANCard=@pan, JoiningDate=@doj, PhotoPath=@photo, LastModifiedUtc=@lm, IsSynced=0
WHERE ID=@id";

                int rows = AppMasterHelper.Database.ExecuteNonQuery(q,
                    ("@sid", staffId), ("@name", txtFullName.Text.Trim()), ("@father", txtFatherName.Text.Trim()),
                    ("@gender", cmbGender.Text), ("@dob", dtpDOB.Value.ToString("yyyy-MM-dd")),
                    ("@qual", cmbQualification.Text.Trim()), ("@des", cmbDesignation.Text),
                    ("@sub", txtSubjects.Text.Trim()), ("@ey", numExpYears.Value), ("@em", (int)numExpMonths.Value),
                    ("@phone", txtPhone.Text.Trim()), ("@mail", txtEmail.Text.Trim()), ("@addr", txtAddress.Text.Trim()),
                    ("@city", txtCity.Text.Trim()), ("@state", txtState.Text.Trim()), ("@pin", txtPinCode.Text.Trim()),
                    ("@country", cmbCountry.Text.Trim()), ("@nid", txtNationalId.Text.Trim()), ("@pan", txtPAN.Text.Trim()),
                    ("@doj", dtpJoining.Value.ToString("yyyy-MM-dd")), ("@photo", photo),
                    ("@lm", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss")), ("@id", editStaffId));

                // When no row was changed, the form keeps its input so the user can retry.
                if (rows == 0)
                {
                    MessageBox.Show("❌ Staff not saved (see the log).");
                    return;
                }
                MessageBox.Show(isNew ? "✅ Staff saved successfully! (" + staffId + ")" : "✅ Staff updated successfully!");
                ClearForm();
                // Keeps the current search filter when the grid is refreshed.
                LoadStaff(txtSearch.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error saving staff:\n" + ex.Message);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (ValidateForm()) SaveStaff(true);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Update needs a row picked from the grid first.
            if (editStaffId == 0)
            {
                MessageBox.Show("⚠ Please select a staff member from the list first.");
                return;
            }
            if (ValidateForm()) SaveStaff(false);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (editStaffId == 0)
            {
                MessageBox.Show("⚠ Please select a staff member from the list first.");
                return;
            }
            // Anything other than Yes cancels with no change.
            if (MessageBox.Show("Delete " + txtFullName.Text + "?", "Confirm", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes) return;

            // Passes the selected row's integer ID, as text, to
            // TeacherRepository.SoftDeleteTeacher.
            if (new TeacherRepository().SoftDeleteTeacher(editStaffId.ToString()))
                MessageBox.Show("✅ Staff deleted successfully!");
            else
                MessageBox.Show("❌ Delete failed.");
            // Clears and reloads whether the delete worked or not.
            ClearForm();
            LoadStaff(txtSearch.Text.Trim());
        }

        private void btnClear_Click(object sender, EventArgs e) => ClearForm();

        /// <summary>
        /// Reloads the grid on every change of the search text.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e) => LoadStaff(txtSearch.Text.Trim());

        private void dgvStaff_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header clicks (row -1) and rows not bound to a DataRowView.
            if (e.RowIndex < 0 || !(dgvStaff.Rows[e.RowIndex].DataBoundItem is DataRowView r)) return;

            // From here on, Update and Delete act on this row.
            editStaffId = Convert.ToInt32(r["ID"]);
            txtStaffId.Text = r["StaffId"].ToString();
            txtFullName.Text = r["FullName"].ToString();
            txtFatherName.Text = r["FatherName"].ToString();
            cmbGender.Text = r["Gender"].ToString();
            cmbQualification.Text = r["Qualification"].ToString();
            cmbDesignation.Text = r["Designation"].ToString();
            txtSubjects.Text = r["Subjects"].ToString();
            // A NULL number shows as 0.
            numExpYears.Value = r["ExperienceYears"] == DBNull.Value ? 0 : Convert.ToDecimal(r["ExperienceYears"]);
            numExpMonths.Value = r["ExperienceMonths"] == DBNull.Value ? 0 : Convert.ToDecimal(r["ExperienceMonths"]);
            txtPhone.Text = r["Phone"].ToString();
            txtEmail.Text = r["Email"].ToString();
            txtAddress.Text = r["Address"].ToString();
            txtCity.Text = r["City"].ToString();
            txtState.Text = r["State"].ToString();
            txtPinCode.Text = r["PinCode"].ToString();
            cmbCountry.Text = r["Country"].ToString();
            txtNationalId.Text = r["NationalId"].ToString();
            txtPAN.Text = r["PANCard"].ToString();
            // When a date cannot be parsed, the picker keeps whatever value it already had.
            if (DateTime.TryParse(r["DOB"].ToString(), out DateTime dob)) dtpDOB.Value = dob;
            if (DateTime.TryParse(r["JoiningDate"].ToString(), out DateTime doj)) dtpJoining.Value = doj;
            // PhotoHelper.Load builds the image from the stored path.
            picPhoto.Image = PhotoHelper.Load(r["PhotoPath"].ToString());
        }

        void ClearForm()
        {
            // Resetting the selection sends Update and Delete back to asking for a row.
            editStaffId = 0;
            foreach (TextBox t in new[] { txtFullName, txtFatherName, txtSubjects, txtPhone, txtEmail, txtAddress,
                txtCity, txtState, txtPinCode, txtNationalId, txtPAN })
                t.Clear();
            cmbGender.SelectedIndex = cmbDesignation.SelectedIndex = cmbQualification.SelectedIndex = -1;
            // Qualification also accepts typed text, so its text is emptied as well as its
            // selection.
            cmbQualification.Text = "";
            cmbCountry.SelectedIndex = cmbCountry.Items.Count > 0 ? 0 : -1;
            numExpYears.Value = numExpMonths.Value = 0;
            // Defaults the birth date to today minus 25 years.
            dtpDOB.Value = DateTime.Today.AddYears(-25);
            dtpJoining.Value = DateTime.Today;
            picPhoto.Image = null;
            // Proposes a fresh id each time the form is cleared.
            txtStaffId.Text = NextStaffId();
        }

        // --------------------------------------------------------------
        // LAYOUT
        // --------------------------------------------------------------
        void Place(string label, Control c, int x, int y, int width = 190)
        {
            panel1.Controls.Add(new Label { Text = label, Location = new Point(x, y + 4), AutoSize = true });
            c.Location = new Point(x + 105, y);
            c.Size = new Size(width, 25);
            panel1.Controls.Add(c);
        }

        static ComboBox Combo(ComboBoxStyle style) => new ComboBox { DropDownStyle = style };

        /// <summary>
        /// Every button sits on the row at y = 290 with the same size and font; only x, colour and
        /// handler differ.
        /// </summary>
        static Button Btn(string text, Color color, int x, EventHandler click)
        {
            var b = new Button { Text = text, BackColor = color, Location = new Point(x, 290), Size = new Size(110, 30),
                Font = new Font("Segoe UI", 9.75f, FontStyle.Bold) };
            b.Click += click;
            return b;
        }

        /// <summary>
        /// Lays out three field columns at x = 15, 330 and 645, with the photo on the right. The
        /// months box is placed by hand beside the years box so it gets no label of its own. The
        /// search box shares the button row, and the grid is anchored on all sides so it resizes
        /// with the window.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel { Dock = DockStyle.Fill, BackColor = Color.Lavender };
            SuspendLayout();
            panel1.Controls.Add(new Label { Text = "👨‍🏫 Staff Entry", Dock = DockStyle.Top, Height = 45,
                Font = new Font("Segoe UI", 15.75f, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter });

            Place("Staff ID", txtStaffId = new TextBox { ReadOnly = true }, 15, 55);
            Place("Full Name *", txtFullName = new TextBox(), 15, 85);
            Place("Father's Name", txtFatherName = new TextBox(), 15, 115);
            Place("Gender *", cmbGender = Combo(ComboBoxStyle.DropDownList), 15, 145);
            Place("Date of Birth", dtpDOB = new DateTimePicker { Format = DateTimePickerFormat.Short }, 15, 175);
            Place("Qualification", cmbQualification = Combo(ComboBoxStyle.DropDown), 15, 205);
            Place("Designation *", cmbDesignation = Combo(ComboBoxStyle.DropDownList), 15, 235);

            Place("Subjects", txtSubjects = new TextBox(), 330, 55);
            Place("Exp. (Y / M)", numExpYears = new NumericUpDown { Maximum = 60 }, 330, 85, 90);
            numExpMonths = new NumericUpDown { Maximum = 11, Location = new Point(530, 85), Size = new Size(90, 25) };
            panel1.Controls.Add(numExpMonths);
            Place("Phone *", txtPhone = new TextBox(), 330, 115);
            Place("E-mail", txtEmail = new TextBox(), 330, 145);
            Place("Address", txtAddress = new TextBox(), 330, 175);
            Place("City", txtCity = new TextBox(), 330, 205);
            Place("State", txtState = new TextBox(), 330, 235);

            Place("Pin Code", txtPinCode = new TextBox(), 645, 55);
            Place("Country", cmbCountry = Combo(ComboBoxStyle.DropDown), 645, 85);
            Place("National ID", txtNationalId = new TextBox(), 645, 115);
            Place("PAN", txtPAN = new TextBox(), 645, 145);
            Place("Joining Date", dtpJoining = new DateTimePicker { Format = DateTimePickerFormat.Short }, 645, 175);

            picPhoto = new PictureBox { Location = new Point(960, 55), Size = new Size(110, 130) };
            panel1.Controls.Add(picPhoto);
            panel1.Controls.Add(new Label { Text = "Photo (click)", Location = new Point(975, 190), AutoSize = true });

            panel1.Controls.Add(btnSave = Btn("💾 Save", Color.LightGreen, 15, btnSave_Click));
            panel1.Controls.Add(btnUpdate = Btn("✏ Update", Color.LightSkyBlue, 135, btnUpdate_Click));
            panel1.Controls.Add(btnDelete = Btn("🗑 Delete", Color.MistyRose, 255, btnDelete_Click));
            panel1.Controls.Add(btnClear = Btn("Clear", SystemColors.Window, 375, btnClear_Click));
            Place("🔍 Search", txtSearch = new TextBox(), 645, 293, 300);
            txtSearch.PlaceholderText = "Name / Staff ID / Phone / Designation...";

            dgvStaff = new DataGridView
            {
                Location = new Point(15, 330), Size = new Size(1060, 300),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, BackgroundColor = Color.White
            };
            panel1.Controls.Add(dgvStaff);

            ClientSize = new Size(1100, 650);
            Controls.Add(panel1);
            Font = new Font("Segoe UI", 9.75f);
            Name = "frmStaffEntry";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Staff Entry";
            ResumeLayout(false);
        }
    }
}
