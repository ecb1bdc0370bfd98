/*
 * Student admission form. On load it prepares the database, the student table and the photo
 * folders, fills the fixed lists, then clears the form, which also proposes the next free student
 * id. Saving checks the required fields, makes sure the proposed id is still free, stores any
 * photo under that id, and inserts one Students row on its own connection. A successful save
 * clears the form again, and that clear computes the next id.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;

using EldaNix;
using EldaNix.Helpers;

namespace ObneTo.Forms
{
    public partial class frmAdmission : Form
    {
        /// <summary>
        /// Prompt text shown in the class combo. Saving refuses it as if no class had been picked.
        /// </summary>
        private const string ClassPlaceholder = "Select / Enter Class";

        public frmAdmission()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The fixed lists must be filled before ClearForm runs, because ClearForm selects the
        /// first country. Any step that throws leaves the rest of the setup undone and only shows
        /// the message.
        /// </summary>
        private void frmAdmission_Load(object sender, EventArgs e)
        {
            try
            {
                AppMasterHelper.Database.Initialize();
                AppMasterHelper.Student.EnsureTable();
                PhotoHelper.EnsureFolders();
                PhotoHelper.ConfigurePictureBox(picPhoto);
                cmbGender.Items.AddRange(AppHelper.Genders.ToArray());
                cmbState.Items.AddRange(StateHelper.GetAllStates().ToArray());
                cmbCountry.Items.AddRange(AppHelper.Countries.ToArray());
                ClearForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error initializing form:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ✅ Next StudentId: STU0001, STU0002, ... (no '-': Collect Fees splits "Id - Name" on it)
        private static string NextStudentId()
        {
            // SUBSTR from position 4 (SQLite counts from 1) skips the "STU" prefix. For example,
            // STU0007 gives 7. With no STU rows, MAX is NULL and ExecuteScalar returns 0.
            long last = AppMasterHelper.Database.ExecuteScalar<long>(
                "SELECT MAX(CAST(SUBSTR(StudentId,4) AS INTEGER)) FROM Students WHERE StudentId LIKE 'STU%';");
            // D4 pads to at least four digits: 7 becomes STU0008. Past 9999 the number just grows,
            // for example STU10000.
            return $"STU{last + 1:D4}";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string cls = cmbClass.Text.Trim();
            // Name, class and phone are required; the class must be neither empty nor the prompt
            // text. Other fields may stay blank.
            if (string.IsNullOrWhiteSpace(txtStudentName.Text) || cls == "" || cls == ClassPlaceholder ||
                string.IsNullOrWhiteSpace(txtPhone.Text))
            {
                MessageBox.Show("⚠ Please fill required fields (Name, Class, Phone).", "Validation",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The id was computed when the form was last cleared, so another save may have taken
            // it since then.
            if (StudentHelper.StudentExists(txtStudentId.Text))
            {
                MessageBox.Show($"⚠ Student ID {txtStudentId.Text} already exists! A new ID is given: please Save again.", "Duplicate",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Puts a fresh id in place and stops, so the user sees the new id before saving.
                txtStudentId.Text = NextStudentId();
                return;
            }

            try
            {
                // With no picture the path is stored as an empty string. Otherwise the image is
                // saved under the Students folder, named by the student id.
                string photoPath = picPhoto.Image == null ? "" : PhotoHelper.Save(picPhoto.Image, "Students", txtStudentId.Text);
                string sql = @"
                    INSERT INTO Students (StudentId, StudentName, DOB, Gender, AadhaarNo, Class, Section, RollNo,
                        FatherName, MotherName, Phone, Email, Address, PostOffice, Tehsil, District, PinCode, State, Country,
                        SRNNo, ApaarID, AdmissionDate, PhotoPath, LastModifiedUtc, IsDeleted)
                    VALUES (@id, @name, @dob, @gender, @aadhaar, @class, @section, @roll,
                        @father, @mother, @phone, @mail, @addr, @post, @tehsil, @district, @pincode, @state, @country,
                        @srn, @apaar, @admDate, @photo, @modified, 0);";

                // Opens its own connection, and both using blocks dispose it and the command even
                // when the insert throws.
                using (SQLiteConnection conn = AppMasterHelper.Database.GetConnection())
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    conn.Open();
                    cmd.Parameters.AddWithValue("@id", txtStudentId.Text);
                    cmd.Parameters.AddWithValue("@name", txtStudentName.Text.Trim());
                    // Dates are stored as yyyy-MM-dd text, so only the date part of each picker is
                    // kept.
                    cmd.Parameters.AddWithValue("@dob", dtpDOB.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@gender", cmbGender.Text);
                    cmd.Parameters.AddWithValue("@class", cls);
                    cmd.Parameters.AddWithValue("@section", cmbSection.Text.Trim());
                    cmd.Parameters.AddWithValue("@roll", txtRollNo.Text.Trim());
                    cmd.Parameters.AddWithValue("@father", txtFather.Text.Trim());
                    cmd.Parameters.AddWithValue("@mother", txtMother.Text.Trim());
                    cmd.Parameters.AddWithValue("@phone", txtPhone.Text.Trim());
                    cmd.Parameters.AddWithValue("@mail", txtEmail.Text.Trim());
                    cmd.Parameters.AddWithValue("@addr", txtAddress.Text.Trim());
                    cmd.Parameters.AddWithValue("@post", txtPost.Text.Trim());
                    cmd.Parameters.AddWithValue("@tehsil", txtTehsil.Text.Trim());
                    cmd.Parameters.AddWithValue("@district", txtDistrict.Text.Trim());
                    cmd.Parameters.AddWithValue("@pincode", txtPinCode.Text.Trim());
                    cmd.Parameters.AddWithValue("@state", cmbState.Text.Trim());
                    cmd.Parameters.AddWithValue("@country", cmbCountry.Text.Trim());
                    // Ids left empty stay NULL: the unique index idx_unique_student (AadhaarNo, Phone, ApaarID, SRNNo)
                    // then refuses only a student whose ids and phone are all the same, not two siblings sharing a phone.
                    cmd.Parameters.AddWithValue("@aadhaar", IdOrNull(txtAadhaar));
                    cmd.Parameters.AddWithValue("@srn", IdOrNull(txtSRN));
                    cmd.Parameters.AddWithValue("@apaar", IdOrNull(txtApaar));
                    cmd.Parameters.AddWithValue("@admDate", dtpAdmissionDate.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@photo", photoPath);
                    // The last-change time is written in UTC.
                    cmd.Parameters.AddWithValue("@modified", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.ExecuteNonQuery();
                }

                MessageBox.Show($"✅ Student admitted successfully! ID: {txtStudentId.Text}", "Saved",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Clearing also proposes the next id, ready for the next admission.
                ClearForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Save failed:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Blank or whitespace-only input becomes DBNull; anything else is stored trimmed.
        /// </summary>
        private static object IdOrNull(TextBox txt) =>
            string.IsNullOrWhiteSpace(txt.Text) ? DBNull.Value : txt.Text.Trim();

        private void btnClear_Click(object sender, EventArgs e) => ClearForm();

        private void ClearForm()
        {
            // The student id box is not in this list because its text is replaced at the end of
            // ClearForm.
            foreach (var txt in new[] { txtStudentName, txtRollNo, txtFather, txtMother, txtPhone, txtEmail, txtAddress,
                         txtPost, txtTehsil, txtDistrict, txtPinCode, txtAadhaar, txtSRN, txtApaar })
                txt.Clear();
            // Refills the class and section choices each time, so the class combo is back on its
            // prompt.
            UIHelper.FillClassCombo(cmbClass, ClassPlaceholder);
            UIHelper.FillSectionCombo(cmbSection);
            cmbGender.SelectedIndex = -1;
            cmbState.SelectedIndex = -1;
            // Picks the first country when the list has any, otherwise leaves it empty.
            cmbCountry.SelectedIndex = cmbCountry.Items.Count > 0 ? 0 : -1;
            dtpDOB.Value = DateTime.Today;
            dtpAdmissionDate.Value = DateTime.Today;
            picPhoto.Image = null;
            // The photo box's Tag is reset along with the image.
            picPhoto.Tag = null;
            txtStudentId.Text = NextStudentId();
        }

        private void btnClose_Click(object sender, EventArgs e) => this.Close();
    }
}
