/*
 * Edits existing student records stored in a SQLite Students table: a searchable grid lists
 * students, clicking a row fills the edit fields, and Update writes the fields back along with a
 * JPEG of the shown photo. On load the form prepares the database, table and photo folders, builds
 * the grid columns and fixed pick lists, then fills the grid and, if Tag holds a student ID, loads
 * that student. The grid's column names from SetupDataGridView are shared by LoadStudents, which
 * adds cell values by position, and by dgvStudents_CellClick, which reads the StudentId cell by
 * name. The read-only ID box serves as the selection: LoadStudentById is the method here that
 * fills it, Update refuses to run while it is empty, and ClearForm empties it.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using EldaNix;

namespace ObneTo.Forms
{
    public partial class frmProfile : Form
    {
        private string _selectedStudentId = string.Empty;
        private string _photoPath = string.Empty;

        /// <summary>
        /// Runs the designer setup first so that picPhoto exists before the photo helper configures
        /// it; the database is initialized here and again in the Load handler.
        /// </summary>
        public frmProfile()
        {
            InitializeComponent();
            AppMasterHelper.Database.Initialize();
            EldaNix.Helpers.PhotoHelper.ConfigurePictureBox(this.picPhoto);
        }

        /// <summary>
        /// Setup steps run in order inside one try, so a failure in an early step skips every later
        /// one, including the grid fill and the photo preview styling, and only shows a message
        /// box.
        /// </summary>
        private void frmProfile_Load(object sender, EventArgs e)
        {
            try
            {
                AppMasterHelper.Database.Initialize();
                AppMasterHelper.Student.EnsureTable();
                EldaNix.Helpers.PhotoHelper.EnsureFolders();
                EldaNix.Helpers.PhotoHelper.ConfigurePictureBox(this.picPhoto);
                // Columns must exist before LoadStudents adds rows, and the pick lists must be
                // filled before a student's class, state and country are shown.
                SetupDataGridView();
                LoadStateCountry();
                LoadClasses();
                LoadStudents("");
                // A caller can set Tag to a student ID before showing the form to open it with
                // that student already loaded; Tag.ToString() is passed as the ID.
                if (Tag != null) LoadStudentById(Tag.ToString());

                // Photo preview settings
                picPhoto.SizeMode = PictureBoxSizeMode.Zoom;
                // These properties are set after ConfigurePictureBox, so for SizeMode, BorderStyle
                // and BackColor these values are the ones that remain.
                picPhoto.BorderStyle = BorderStyle.FixedSingle;
                picPhoto.BackColor = Color.WhiteSmoke;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error initializing form:\n" + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Sits outside the try, so guest sessions are locked and watermarked even when
            // initialization failed.
            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
            }
        }

        private void picPhoto_Click(object sender, EventArgs e)
        {
            EldaNix.Helpers.PhotoHelper.ConfigurePictureBox(this.picPhoto);
        }

        /// <summary>
        /// Fills the state list with a fixed set of names and the country list with a single entry,
        /// which is selected. ClearForm later sets cmbCountry.SelectedIndex to 0, which needs that
        /// entry to be present.
        /// </summary>
        private void LoadStateCountry()
        {
            cmbState.Items.Clear();
            cmbState.Items.AddRange(new string[]
            {
                "Andhra Pradesh","Arunachal Pradesh","Assam","Bihar","Chhattisgarh","Delhi",
                "Goa","Gujarat","Haryana","Himachal Pradesh","Jharkhand","Karnataka","Kerala",
                "Madhya Pradesh","Maharashtra","Manipur","Meghalaya","Mizoram","Nagaland",
                "Odisha","Punjab","Rajasthan","Sikkim","Tamil Nadu","Telangana","Tripura",
                "Uttar Pradesh","Uttarakhand","West Bengal"
            });

            cmbCountry.Items.Clear();
            cmbCountry.Items.Add("India");
            cmbCountry.SelectedIndex = 0; // default
        }

        /// <summary>
        /// The same array feeds both the drop-down items and the autocomplete source, so both
        /// always offer the same classes.
        /// </summary>
        private void LoadClasses()
        {
            // Define class list
            var classList = new[]
            {
        "Play Group", "Nursery", "LKG", "UKG",
        "1", "2", "3", "4", "5", "6", "7", "8", "9", "10",
        "11 (Arts)", "11 (Science)", "11 (Commerce)",
        "12 (Arts)", "12 (Science)", "12 (Commerce)",
        "Diploma 1st Year", "Diploma 2nd Year", "Diploma 3rd Year",
        "B.A. 1st Year", "B.A. 2nd Year", "B.A. 3rd Year",
        "B.Sc. 1st Year", "B.Sc. 2nd Year", "B.Sc. 3rd Year",
        "B.Com. 1st Year", "B.Com. 2nd Year", "B.Com. 3rd Year"
    };

            // Clear and add items
            cmbClass.Items.Clear();
            cmbClass.Items.AddRange(classList);

            // Enable typing + autocomplete
            cmbClass.DropDownStyle = ComboBoxStyle.DropDown;
            // DropDown style lets the user type freely, so cmbClass.Text can hold a class that is
            // not in the list, and a stored class shown by LoadStudentById does not have to match
            // an item.
            cmbClass.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbClass.AutoCompleteSource = AutoCompleteSource.CustomSource;

            // Add custom autocomplete source
            var customCollection = new AutoCompleteStringCollection();
            customCollection.AddRange(classList);
            cmbClass.AutoCompleteCustomSource = customCollection;
        }

        /// <summary>
        /// Rebuilds the grid from scratch on each call; the rows are cleared before the query, so
        /// if GetList throws the grid is left empty and only the error message appears.
        /// </summary>
        private void LoadStudents(string search = "")
        {
            try
            {
                dgvStudents.Rows.Clear();
                DataTable dt = AppMasterHelper.Student.GetList(search);

                foreach (DataRow row in dt.Rows)
                {
                    // Values are added by position and must follow the column order set in
                    // SetupDataGridView: ID, name, class, section, phone, email.
                    dgvStudents.Rows.Add(
                        row["StudentId"],
                        row["StudentName"],
                        row["Class"],
                        row["Section"],
                        row["Phone"],
                        row["Email"]
                    );
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading students: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills every edit field from the first Students row whose StudentId matches; if no row
        /// matches, the fields keep their previous contents and no message is shown.
        /// </summary>
        public void LoadStudentById(string studentId)
        {
            try
            {
                // Opens its own connection for this single read, and the using block closes it
                // before the method returns.
                using (SQLiteConnection conn = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM Students WHERE StudentId=@id LIMIT 1;", conn))
                    {
                        cmd.Parameters.AddWithValue("@id", studentId);
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                    {
                        txtStudentId.Text = reader["StudentId"].ToString();
                        txtStudentName.Text = reader["StudentName"].ToString();
                                cmbClass.Text = reader["Class"].ToString();
                        txtSection.Text = reader["Section"].ToString();
                        txtFather.Text = reader["FatherName"].ToString();
                        txtMother.Text = reader["MotherName"].ToString();
                        txtPhone.Text = reader["Phone"].ToString();
                        txtEmail.Text = reader["Email"].ToString();
                        txtAddress.Text = reader["Address"].ToString();
                                // Other existing fields
                                txtPost.Text = reader["PostOffice"].ToString();
                                txtDistrict.Text = reader["District"].ToString();
                                txtPinCode.Text = reader["PinCode"].ToString();
                                cmbState.Text = reader["State"].ToString();
                                cmbCountry.Text = reader["Country"].ToString();

                                // ✅ Added Photo Load Logic
                                string photoPath = reader["PhotoPath"]?.ToString();
                                // A DBNull column becomes an empty string through ToString, so
                                // missing paths and paths to deleted files both end in the else
                                // branch.
                                if (!string.IsNullOrEmpty(photoPath) && File.Exists(photoPath))
                                {
                                    // The file is opened, copied into a new Bitmap, and the
                                    // original is disposed; a Bitmap built from a file keeps that
                                    // file locked, so the copy lets btnUpdate_Click overwrite the
                                    // same JPEG later.
                                    using (var originalImg = new Bitmap(photoPath))
                                    {
                                        picPhoto.Image = new Bitmap(originalImg);
                                    }
                                }
                                else
                                {
                                    picPhoto.Image = null; // Clear if no photo exists
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading student data:\n" + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // An empty ID box means no student has been loaded, because the user cannot type into
            // it.
            if (string.IsNullOrEmpty(txtStudentId.Text))
            {
                MessageBox.Show("⚠ Please select a student first!", "Validation",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only name, class and phone are required; whitespace-only values count as empty, and
            // all other fields may be blank.
            if (string.IsNullOrWhiteSpace(txtStudentName.Text) ||
                string.IsNullOrWhiteSpace(cmbClass.Text) ||
                string.IsNullOrWhiteSpace(txtPhone.Text))
            {
                MessageBox.Show("⚠ Please fill required fields (Name, Class, Phone).", "Validation",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                using (SQLiteConnection conn = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
                {
                    conn.Open();
                    // Stays empty when no image is shown, and that empty string is what gets
                    // written to PhotoPath in the update below.
                    string savedPath = "";

                    if (picPhoto.Image != null)
                    {
                        // ✅ Get shared folder path
                        string folderPath = Path.Combine(
                            Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments),
                            "ZenneLor_Hybrid", "Photos", "Students"
                        );
                        Directory.CreateDirectory(folderPath);
                        // The file is named after the student ID, so each update replaces the
                        // previous photo; for example, ID S101 is written to
                        // Photos\Students\S101.jpg under the common documents folder.
                        savedPath = Path.Combine(folderPath, txtStudentId.Text + ".jpg");

                        // ✅ Save image to disk
                        using (MemoryStream ms2 = new MemoryStream())
                        {
                            // Encodes the image to JPEG in memory first, then writes the bytes in
                            // one call, which creates the file or replaces it.
                            picPhoto.Image.Save(ms2, ImageFormat.Jpeg);
                            File.WriteAllBytes(savedPath, ms2.ToArray());
                        }
                        picPhoto.Tag = savedPath; // store in memory
                    }

                    // Overwrites every editable column at once and sets IsSynced to 0 on each
                    // successful update; text values are trimmed, but the ID is matched exactly as
                    // shown.
                    string sql = @"
            UPDATE Students SET 
            StudentName=@name, Class=@class, Section=@section,
            FatherName=@father, MotherName=@mother, 
            Phone=@phone, Email=@mail, Address=@addr,
            PostOffice=@post, District=@district, PinCode=@pincode, 
            State=@state, Country=@country, 
            PhotoPath=@photo, IsSynced=0
            WHERE StudentId=@id";

                    using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                    {
                        cmd.Parameters.AddWithValue("@id", txtStudentId.Text);
                        cmd.Parameters.AddWithValue("@name", txtStudentName.Text.Trim());
                        cmd.Parameters.AddWithValue("@class", cmbClass.Text.Trim());
                        cmd.Parameters.AddWithValue("@section", txtSection.Text.Trim());
                        cmd.Parameters.AddWithValue("@father", txtFather.Text.Trim());
                        cmd.Parameters.AddWithValue("@mother", txtMother.Text.Trim());
                        cmd.Parameters.AddWithValue("@phone", txtPhone.Text.Trim());
                        cmd.Parameters.AddWithValue("@mail", txtEmail.Text.Trim());
                        cmd.Parameters.AddWithValue("@addr", txtAddress.Text.Trim());
                        cmd.Parameters.AddWithValue("@post", txtPost.Text.Trim());
                        cmd.Parameters.AddWithValue("@district", txtDistrict.Text.Trim());
                        cmd.Parameters.AddWithValue("@pincode", txtPinCode.Text.Trim());
                        cmd.Parameters.AddWithValue("@state", cmbState.Text.Trim());
                        cmd.Parameters.AddWithValue("@country", cmbCountry.Text.Trim());
                        cmd.Parameters.AddWithValue("@photo", savedPath);

                        int rows = cmd.ExecuteNonQuery();
                        // A row count of zero means no Students row had that ID, for example if it
                        // was removed after being loaded.
                        if (rows > 0)
                        {
                            MessageBox.Show("✅ Profile updated successfully!", "Updated",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // The grid is refreshed with the current search text before the form
                            // is cleared, so the list keeps its filter.
                            LoadStudents(txtSearch.Text.Trim());
                            ClearForm();
                        }
                        else
                        {
                            MessageBox.Show("⚠ No record updated. Check Student ID.", "Info",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Update failed:\n" + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs on every keystroke, so each character typed triggers a new GetList query and a full
        /// grid rebuild.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            LoadStudents(txtSearch.Text.Trim());
        }

        private void dgvStudents_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the column header row, which holds no student.
            if (e.RowIndex < 0) return;
            // Reads the cell by the column name given in SetupDataGridView, then loads the full
            // record from the database rather than from the grid's six columns.
            string studentId = dgvStudents.Rows[e.RowIndex].Cells["StudentId"].Value.ToString();
            LoadStudentById(studentId);
        }

        /// <summary>
        /// Columns are added by name and header text; these names are what LoadStudents and the
        /// cell-click lookup depend on. The widths add up to 797 pixels, which fits inside the
        /// 801-pixel grid, whose row headers are hidden.
        /// </summary>
        private void SetupDataGridView()
        {
            dgvStudents.Columns.Clear();
            dgvStudents.AutoGenerateColumns = false;

            dgvStudents.Columns.Add("StudentId", "Student ID");
            dgvStudents.Columns["StudentId"].Width = 120;

            dgvStudents.Columns.Add("StudentName", "Student Name");
            dgvStudents.Columns["StudentName"].Width = 217;

            dgvStudents.Columns.Add("Class", "Class");
            dgvStudents.Columns["Class"].Width = 80;

            dgvStudents.Columns.Add("Section", "Section");
            dgvStudents.Columns["Section"].Width = 70;

            dgvStudents.Columns.Add("Phone", "Phone");
            dgvStudents.Columns["Phone"].Width = 110;

            dgvStudents.Columns.Add("Email", "Email");
            dgvStudents.Columns["Email"].Width = 200;

            // Styling
            dgvStudents.RowTemplate.Height = 22;
            dgvStudents.ColumnHeadersHeight = 32;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        /// <summary>
        /// Resets the edit fields and the photo but keeps the grid and search text. Emptying the ID
        /// box is what makes Update reject the next click until another student is loaded.
        /// </summary>
        private void ClearForm()
        {
            txtStudentId.Clear();
            txtStudentName.Clear();
            cmbClass.SelectedIndex = -1;
            txtSection.Clear();
            txtFather.Clear();
            txtMother.Clear();
            txtPhone.Clear();
            txtEmail.Clear();
            txtAddress.Clear();
            txtPost.Clear();
            txtDistrict.Clear();
            txtPinCode.Clear();
            cmbState.SelectedIndex = -1;
            // Index 0 is the single country added by LoadStateCountry, so the country field goes
            // back to its default rather than becoming blank.
            cmbCountry.SelectedIndex = 0;
            picPhoto.Image = null;
            _selectedStudentId = string.Empty;
            picPhoto.Tag = null;
        }

        private void btnClose_Click(object sender, EventArgs e) => this.Close();

    }
}
