/*
 * Runs a class-wise daily attendance sheet backed by SQLite: it fills class and section choices,
 * loads the chosen students into an editable grid and writes one StudentAttendance record per
 * student and date. Load Students rebuilds the grid's columns and wires the grid events that
 * recolor rows, fill remarks and save a single row. Save All writes every row in one transaction
 * and then emails parents of absent students. View All rebinds the same grid read-only to the
 * whole table, and Delete removes a class's records for the picked date. Class, section and date
 * are read when saving, so they must still match the loaded students.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EldaNix;

namespace ObneTo
{
    public partial class frmStudentAttendance : Form
    {
        /// <summary>
        /// Every query here opens its own connection from this string, with the file path taken
        /// from the shared database helper; the log inserts use that helper's own connection
        /// instead.
        /// </summary>
        private string connectionString = $"Data Source={EldaNix.AppMasterHelper.Database.Path};Version=3;";

        public frmStudentAttendance()
        {
            // Creates the controls and hooks the five button clicks and the Load event; the grid's
            // own events are attached later, in SetupAttendanceGridColumns.
            InitializeComponent();
        }

        // ✅ 1. FORM LOAD EVENT
        private void frmStudentAttendance_Load(object sender, EventArgs e)
        {
            try
            {
                // Called first so its setup precedes the class lookups; an exception here skips
                // everything after it in this block and shows the error box.
                EldaNix.AppMasterHelper.Database.Initialize();
                // Configure the grid to prevent errors in edit mode
                dgvAttendance.AutoGenerateColumns = false;

                // Load dropdowns only
                LoadClasses();
                // Sections are filled before LoadStudents because that query filters on the
                // section text.
                LoadSections();

                // Load students
                LoadStudents();

                // Add Save button column
                AddSaveButtonColumn();

                // Set up grid for viewing
                SetupGridForViewMode();

                // Set default date
                dtpDate.Value = DateTime.Today;

                // Set form title
                this.Text = "Student Attendance Management - Maplewood Academy";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading form: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Sits outside the try, so guest sessions get the lock and watermark even when loading
            // failed.
            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
            }
        }
        /// <summary>
        /// Fills the grid with the chosen class and section's students, each defaulted to Present
        /// with a matching remark and a green row, reusing existing columns and building them only
        /// when the grid has none. During form load the class selection is the placeholder at index
        /// 0, or nothing at all, so the call from the load handler returns before touching the
        /// grid.
        /// </summary>
        private void LoadStudents()
        {
            try
            {
                // Index 0 is the "-- Select Class --" placeholder and -1 means nothing is
                // selected; both stop here, before any rows are cleared.
                if (string.IsNullOrWhiteSpace(cmbClass.Text) || cmbClass.SelectedIndex <= 0)
                    return;

                string selectedClass = cmbClass.Text;

                dgvAttendance.Rows.Clear();

                // Only an empty column set triggers a rebuild, so an existing layout is reused as
                // is and each row's five values must line up with its first five columns.
                if (dgvAttendance.Columns.Count == 0)
                {
                    SetupAttendanceGridColumns();
                }
                string selectedSection = cmbSection.Text;
                using (SQLiteConnection con = new SQLiteConnection(connectionString))
                {
                    con.Open();
                    // RollNo is cast to INTEGER for sorting, so numeric roll numbers order as 1,
                    // 2, 10 rather than the text order 1, 10, 2.
                    string query = @"SELECT StudentId, RollNo, StudentName 
                             FROM Students 
                             WHERE Class=@Class AND Section=@Section
                             ORDER BY CAST(RollNo AS INTEGER)";
                    using (SQLiteCommand cmd = new SQLiteCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@Class", selectedClass);
                        cmd.Parameters.AddWithValue("@Section", selectedSection);
                        using (SQLiteDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Values fill columns in order: StudentId, RollNo, StudentName,
                                // Status and Remarks; the button column gets no value and shows
                                // its column text. Rows.Add returns the new row's index, which is
                                // used to color it.
                                int rowIndex = dgvAttendance.Rows.Add(
                                    dr["StudentId"].ToString(),
                                    dr["RollNo"].ToString(),
                                    dr["StudentName"].ToString(),
                                    "Present",
                                    "Present"
                                );

                                // Apply default color
                                ApplyStatusColor(dgvAttendance.Rows[rowIndex], "Present");

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error loading students:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds an "Action" button column named btnSaveRow once, guarded by name so repeated calls
        /// add nothing. dgvAttendance_CellContentClick is the handler that matches this name, while
        /// the layout from SetupAttendanceGridColumns uses a column named btnSave handled by
        /// DgvAttendance_CellClick; Load Students clears all columns, this one included.
        /// </summary>
        private void AddSaveButtonColumn()
        {
            if (!dgvAttendance.Columns.Contains("btnSaveRow"))
            {
                DataGridViewButtonColumn saveButtonColumn = new DataGridViewButtonColumn();
                saveButtonColumn.HeaderText = "Action";
                saveButtonColumn.Name = "btnSaveRow";
                saveButtonColumn.Text = "💾 Save";
                saveButtonColumn.UseColumnTextForButtonValue = true;
                saveButtonColumn.Width = 80;
                saveButtonColumn.FlatStyle = FlatStyle.Popup;
                saveButtonColumn.DefaultCellStyle.BackColor = Color.LightGreen;
                dgvAttendance.Columns.Add(saveButtonColumn);
            }
        }
        private void dgvAttendance_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Acts only for data rows (the header row has index -1) and only when the clicked cell
            // belongs to the btnSaveRow column, then saves that one row.
            if (e.RowIndex >= 0 && dgvAttendance.Columns[e.ColumnIndex].Name == "btnSaveRow")
            {
                SaveSingleStudentRow(e.RowIndex);
            }
        }

        /// <summary>
        /// Saves one grid row as an insert-or-update keyed on date and StudentId; for Absent, Late
        /// or Leave it then emails a parent and writes a Notification_Log row, and finally flashes
        /// the row's Save button. Class, section and date come from the controls at the moment of
        /// the click, not from when the students were loaded. No transaction spans the steps, so a
        /// failure in the mail or log step leaves the attendance write in place and ends in the
        /// error box.
        /// </summary>
        private void SaveSingleStudentRow(int rowIndex)
        {
            try
            {
                DataGridViewRow row = dgvAttendance.Rows[rowIndex];

                string studentId = Convert.ToString(row.Cells["StudentId"].Value);
                string rollNo = Convert.ToString(row.Cells["RollNo"].Value);
                string studentName = Convert.ToString(row.Cells["StudentName"].Value);
                string status = Convert.ToString(row.Cells["Status"].Value);
                string remarks = Convert.ToString(row.Cells["Remarks"].Value);

                // Rows without a student id are skipped silently; Convert.ToString turns a null
                // cell into an empty string, which this check catches.
                if (string.IsNullOrWhiteSpace(studentId))
                    return;

                // 🔹 System Settings & Session
                var sys = EldaNix.AppMasterHelper.SystemInfo.GetSettings();
                // Institute code falls back to "N/A" when the settings carry no registration
                // value.
                string instituteCode = sys.Registration ?? "N/A";
                // Only the first entry of the session list is used; an empty list gives "Unknown".
                string session = EldaNix.AppMasterHelper.Session.GetList().FirstOrDefault() ?? "Unknown";
                // Dates are stored as yyyy-MM-dd text, and the existence check, insert, update and
                // delete all compare against this same format, so a record is found again only
                // while every path keeps it.
                string date = dtpDate.Value.ToString("yyyy-MM-dd");

                using (SQLiteConnection con = new SQLiteConnection(connectionString))
                {
                    con.Open();

                    // 🔍 Check existing attendance
                    string checkQuery = "SELECT COUNT(*) FROM StudentAttendance WHERE AttendanceDate=@Date AND StudentId=@StudentId";
                    using SQLiteCommand checkCmd = new SQLiteCommand(checkQuery, con);
                    checkCmd.Parameters.AddWithValue("@Date", date);
                    checkCmd.Parameters.AddWithValue("@StudentId", studentId);

                    // COUNT(*) picks the branch: 0 means no record for this student on this date,
                    // so a new row is inserted; any other count runs the update, which touches
                    // every matching row.
                    int exists = Convert.ToInt32(checkCmd.ExecuteScalar());

                    // The update changes only Status and Remarks; class, section, name, roll
                    // number, institute code, session and CreatedOn keep the values from the first
                    // save of that day.
                    string query = (exists == 0)
                        ? @"INSERT INTO StudentAttendance
                    (InstituteCode, Session, AttendanceDate, Class, Section, StudentId, RollNo, StudentName, Status, Remarks, CreatedOn)
                    VALUES (@InstituteCode, @Session, @Date, @Class, @Section, @StudentId, @RollNo, @StudentName, @Status, @Remarks, @CreatedOn)"
                        : @"UPDATE StudentAttendance 
                    SET Status=@Status, Remarks=@Remarks 
                    WHERE AttendanceDate=@Date AND StudentId=@StudentId";

                    using SQLiteCommand cmd = new SQLiteCommand(query, con);

                    cmd.Parameters.AddWithValue("@InstituteCode", instituteCode);
                    cmd.Parameters.AddWithValue("@Session", session);
                    cmd.Parameters.AddWithValue("@Date", date);
                    cmd.Parameters.AddWithValue("@Class", cmbClass.Text);
                    cmd.Parameters.AddWithValue("@Section", cmbSection.Text);
                    cmd.Parameters.AddWithValue("@StudentId", studentId);
                    cmd.Parameters.AddWithValue("@RollNo", rollNo ?? "");
                    cmd.Parameters.AddWithValue("@StudentName", studentName ?? "");
                    cmd.Parameters.AddWithValue("@Status", status ?? "Present");
                    cmd.Parameters.AddWithValue("@Remarks", remarks ?? "");
                    cmd.Parameters.AddWithValue("@CreatedOn", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                    cmd.ExecuteNonQuery();
                }

                // 📧 EMAIL + 🗂️ NOTIFICATION LOG
                if (status == "Absent" || status == "Late" || status == "Leave")
                {
                    // ✅ USE STUDENT MODEL HELPERS
                    string email = EldaNix.AppMasterHelper.Student.GetStudentEmail(studentId);
                    string mobile = EldaNix.AppMasterHelper.Student.GetPhone(studentId);
                    
                    // Turns the alert status into the wording used in the message and log type;
                    // for example "Leave" becomes "on LEAVE", giving "is marked on LEAVE today"
                    // and the log type "Attendance on LEAVE".
                    string statusText = status switch
                    {
                        "Absent" => "ABSENT",
                        "Late" => "LATE",
                        "Leave" => "on LEAVE",
                        _ => status.ToUpper()
                    };

                    // The text has an English part and a Hindi part, each embedding the student's
                    // name, statusText and the picker's date formatted as dd-MMM-yyyy.
                    string msg =
                     $"Dear Parent,\n\nYour ward {studentName} is marked {statusText} today ({dtpDate.Value:dd-MMM-yyyy}).\n\n" +
                     $"प्रिय अभिभावक,\n\nआपके बच्चे {studentName} को आज ({dtpDate.Value:dd-MMM-yyyy}) {statusText} चिह्नित किया गया है।";

                    // Send email only if valid
                    if (!string.IsNullOrWhiteSpace(email) && EldaNix.AppMasterHelper.Validation.IsEmail(email))
                    {
                        // Mail goes only to an address that is non-empty and passes the validation
                        // helper; the subject carries the institute name from the settings read
                        // earlier.
                        EldaNix.AppMasterHelper.Email.Send(
                            email,
                            "Attendance Alert - " + sys.Name,
                            msg
                        );
                    }
                    // 📶 Insert Notification_Log (always)
                    using (SQLiteConnection conLog = EldaNix.AppMasterHelper.Database.GetConnection())
                    {
                        // The log row is written whether or not a mail went out, with the mobile
                        // and email values exactly as looked up, so an entry records the alert
                        // rather than a delivery.
                        conLog.Open();
                        using (SQLiteCommand log = new SQLiteCommand(
                            @"INSERT INTO Notification_Log(StudentId,StudentName,Mobile,Email,Message,SentDate,NotificationType)
        VALUES (@sid,@sname,@mob,@email,@msg,@dt,@type)", conLog))
                        {
                            log.Parameters.AddWithValue("@sid", studentId);
                            log.Parameters.AddWithValue("@sname", studentName);
                            log.Parameters.AddWithValue("@mob", mobile);
                            log.Parameters.AddWithValue("@email", email);
                            log.Parameters.AddWithValue("@msg", msg);
                            log.Parameters.AddWithValue("@dt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            log.Parameters.AddWithValue("@type", $"Attendance {statusText}");
                            log.ExecuteNonQuery();
                        }
                    }
                }

                // ✅ Feedback
                row.Cells["btnSave"].Style.BackColor = Color.Green;
                row.Cells["btnSave"].Style.ForeColor = Color.White;
                row.Cells["btnSave"].Value = "✅ Saved";

                // A one-shot WinForms timer restores the button's look after 1500 ms; it ticks on
                // the UI thread, so it may touch the cell directly, and it stops and disposes
                // itself on its first tick.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 1500;
                timer.Tick += (s, a) =>
                {
                    row.Cells["btnSave"].Style.BackColor = Color.LightGreen;
                    row.Cells["btnSave"].Style.ForeColor = Color.Black;
                    row.Cells["btnSave"].Value = "💾 Save";
                    timer.Stop();
                    timer.Dispose();
                };
                timer.Start();

                // The summary names the student and the status just saved, e.g. "Saved: <name>
                // (Absent)", replacing any Save All totals shown before.
                lblSummary.Text = $"Saved: {studentName} ({status})";
                lblSummary.ForeColor = Color.DarkGreen;
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error: " + ex.Message);
            }
        }

        private void LoadClasses()
        {
            try
            {
                cmbClass.Items.Clear();
                cmbClass.Items.Add("-- Select Class --");

                // 1️⃣ Ensure default classes exist
                AcademicsHelper.EnsureDefaultClasses();

                // 2️⃣ Load from Academics DB
                DataTable dt = AcademicsHelper.GetClasses("");

                foreach (DataRow row in dt.Rows)
                {
                    cmbClass.Items.Add(row["ClassName"].ToString());
                }

                // Selecting index 0 before any fallback names are appended keeps the placeholder
                // chosen either way, which is what makes LoadStudents, Load Students and Delete
                // treat the form as having no class yet.
                cmbClass.SelectedIndex = 0;

                // 3️⃣ Auto-generate classes only when empty
                if (cmbClass.Items.Count == 1)
                {
                    // Reached only when the count is 1, meaning the table gave no class names and
                    // only the placeholder is present.
                    foreach (string cls in AcademicsHelper.GetAutoClassList())
                    {
                        cmbClass.Items.Add(cls);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Error loading classes: " + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }
        private void LoadSections()
        {
            cmbSection.Items.Clear();
            // Sections are a fixed list A to D with A preselected, so the section filter always
            // has a value and there is no placeholder to guard against.
            cmbSection.Items.AddRange(new string[] { "A", "B", "C", "D" });
            cmbSection.SelectedIndex = 0;
        }
        private void SetupGridForViewMode()
        {
            dgvAttendance.ReadOnly = false;
            dgvAttendance.AllowUserToAddRows = false;
            dgvAttendance.AllowUserToDeleteRows = false;
            dgvAttendance.AutoGenerateColumns = true;
            dgvAttendance.BackgroundColor = Color.White;
            dgvAttendance.ReadOnly = true;
            dgvAttendance.AllowUserToAddRows = false;
            dgvAttendance.AllowUserToDeleteRows = false;
            dgvAttendance.AutoGenerateColumns = true;
            dgvAttendance.BackgroundColor = Color.White;
        }
        private void FormatGridView()
        {
            if (dgvAttendance.Columns.Count > 0)
            {
                if (dgvAttendance.Columns.Contains("Id"))
                    dgvAttendance.Columns["Id"].Visible = false;
                if (dgvAttendance.Columns.Contains("StudentId"))
                    dgvAttendance.Columns["StudentId"].Width = 100;
                if (dgvAttendance.Columns.Contains("RollNo"))
                    dgvAttendance.Columns["RollNo"].Width = 80;
                if (dgvAttendance.Columns.Contains("StudentName"))
                    dgvAttendance.Columns["StudentName"].Width = 200;
                if (dgvAttendance.Columns.Contains("Class"))
                    dgvAttendance.Columns["Class"].Width = 100;
                if (dgvAttendance.Columns.Contains("Section"))
                    dgvAttendance.Columns["Section"].Width = 80;
                if (dgvAttendance.Columns.Contains("AttendanceDate"))
                {
                    dgvAttendance.Columns["AttendanceDate"].HeaderText = "Date";
                    dgvAttendance.Columns["AttendanceDate"].Width = 120;
                }
                if (dgvAttendance.Columns.Contains("Status"))
                    dgvAttendance.Columns["Status"].Width = 100;
                if (dgvAttendance.Columns.Contains("Remarks"))
                    dgvAttendance.Columns["Remarks"].Width = 150;
                if (dgvAttendance.Columns.Contains("CreatedOn"))
                {
                    dgvAttendance.Columns["CreatedOn"].HeaderText = "Created On";
                    dgvAttendance.Columns["CreatedOn"].Width = 150;
                }
                // Apply colors to all rows
                foreach (DataGridViewRow row in dgvAttendance.Rows)
                {
                    // Rows whose Status value is null keep the grid's default colors; other values
                    // go through ApplyStatusColor, so an empty or unrecognised status gets white
                    // with black text.
                    if (row.Cells["Status"]?.Value != null)
                    {
                        string status = row.Cells["Status"].Value.ToString();
                        ApplyStatusColor(row, status);
                    }
                }
            }
        }

        // ✅ 3. STATUS COLOR CHANGE
        private void DgvAttendance_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Events from the column header row or the row header carry -1 indices and are
            // ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            // Only Status edits proceed; this also stops the Remarks assignment below from
            // repeating the logic, since that assignment raises this same event for the Remarks
            // column.
            if (dgvAttendance.Columns[e.ColumnIndex].Name != "Status")
                return;

            DataGridViewRow row = dgvAttendance.Rows[e.RowIndex];
            string status = row.Cells["Status"].Value?.ToString() ?? "";

            ApplyStatusColor(row, status);

            // Overwrites Remarks on every status change, discarding any typed remark: Absent and
            // Late stamp the current clock time in hh:mm tt form, e.g. "Late - 09:15 AM", Leave
            // writes "On Leave", and anything else, Present included, writes "Present".
            switch (status)
            {
                case "Absent":
                    row.Cells["Remarks"].Value = $"Absent - {DateTime.Now:hh:mm tt}";
                    break;
                case "Late":
                    row.Cells["Remarks"].Value = $"Late - {DateTime.Now:hh:mm tt}";
                    break;
                case "Leave":
                    row.Cells["Remarks"].Value = "On Leave";
                    break;
                default:
                    row.Cells["Remarks"].Value = "Present";
                    break;
            }
        }

        // ✅ 4. DIRTY STATE CHANGED
        private void dgvAttendance_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A combo box cell raises CellValueChanged only after its edit is committed;
            // committing as soon as the cell turns dirty lets a Status pick recolor the row and
            // fill Remarks at once instead of when the user leaves the cell.
            if (dgvAttendance.IsCurrentCellDirty)
            {
                dgvAttendance.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        // ✅ Apply row color based on status
        private void ApplyStatusColor(DataGridViewRow row, string status)
        {
            // Maps the four known statuses to a pale background with a stronger text color: Absent
            // red, Late orange-red, Present dark green, Leave blue. Anything else, an empty string
            // included, resets to white with black text so a cleared status does not keep an old
            // color. The style is set on the whole row, so every cell in it changes.
            if (status == "Absent")
            {
                row.DefaultCellStyle.BackColor = Color.FromArgb(255, 240, 240);
                row.DefaultCellStyle.ForeColor = Color.Red;
            }
            else if (status == "Late")
            {
                row.DefaultCellStyle.BackColor = Color.FromArgb(255, 248, 225);
                row.DefaultCellStyle.ForeColor = Color.OrangeRed;
            }
            else if (status == "Present")
            {
                row.DefaultCellStyle.BackColor = Color.FromArgb(240, 255, 240);
                row.DefaultCellStyle.ForeColor = Color.DarkGreen;
            }
            else if (status == "Leave")
            {
                row.DefaultCellStyle.BackColor = Color.FromArgb(240, 245, 255);
                row.DefaultCellStyle.ForeColor = Color.Blue;
            }
            else
            {
                row.DefaultCellStyle.BackColor = Color.White;
                row.DefaultCellStyle.ForeColor = Color.Black;
            }
        }

        #region Button Events
        /// <summary>
        /// Rebuilds the grid from scratch for the selected class and section: unbinds any View All
        /// data, drops all columns, recreates the editable layout and adds each student as Present,
        /// then reports how many were loaded.
        /// </summary>
        private void btnLoadStudents_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbClass.SelectedIndex <= 0)
                {
                    MessageBox.Show("Please select a class first.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // DataSource is cleared first because a DataGridView bound to a data source
                // rejects Rows.Clear and Rows.Add, and after View All the grid is bound.
                dgvAttendance.DataSource = null;
                dgvAttendance.Rows.Clear();
                dgvAttendance.Columns.Clear();

                // Setup grid columns
                SetupAttendanceGridColumns();

               
                // Load students from Students table
                using (SQLiteConnection con = new SQLiteConnection(connectionString))
                {
                    con.Open();
                    string query = @"SELECT StudentId, RollNo, StudentName 
                     FROM Students WHERE Class = @Class 
                     AND Section = @Section
                     ORDER BY CAST(RollNo AS INTEGER)";

                    using (SQLiteCommand cmd = new SQLiteCommand(query, con))
                    {
                        cmd.Parameters.AddWithValue("@Class", cmbClass.Text);
                        cmd.Parameters.AddWithValue("@Section", cmbSection.Text);

                        using (SQLiteDataReader dr = cmd.ExecuteReader())
                        {
                            int count = 0;
                            while (dr.Read())
                            {
                                int rowIndex = dgvAttendance.Rows.Add(
                                    dr["StudentId"].ToString(),
                                    dr["RollNo"].ToString(),
                                    dr["StudentName"].ToString(),
                                    "Present",
                                    "Present"
                                );

                                // Apply default color
                                ApplyStatusColor(dgvAttendance.Rows[rowIndex], "Present");
                                count++;
                            }

                            // The count is reported even when it is 0, so a class with no students
                            // in the chosen section shows "0 students loaded successfully!".
                            MessageBox.Show($"{count} students loaded successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading students: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the editable layout: three read-only identity columns, a Status combo, an
        /// editable Remarks column and a "btnSave" button column. These column names are the keys
        /// every save path and handler reads, so renaming one means updating those lookups too. It
        /// also turns grid-level ReadOnly off, which View All and SetupGridForViewMode turn on.
        /// </summary>
        private void SetupAttendanceGridColumns()
        {
            dgvAttendance.Columns.Clear();
            dgvAttendance.ReadOnly = false;
            dgvAttendance.AllowUserToAddRows = false;
            dgvAttendance.AllowUserToDeleteRows = false;
            dgvAttendance.AutoGenerateColumns = false;
            dgvAttendance.BackgroundColor = Color.White;
            // StudentId column
            dgvAttendance.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "StudentId",
                HeaderText = "Student ID",
                Width = 100,
                ReadOnly = true
            });

            // Roll No column
            dgvAttendance.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "RollNo",
                HeaderText = "Roll No",
                Width = 80,
                ReadOnly = true
            });

            // Student Name column
            dgvAttendance.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "StudentName",
                HeaderText = "Student Name",
                Width = 200,
                ReadOnly = true
            });

            // Status ComboBox column
            DataGridViewComboBoxColumn statusColumn = new DataGridViewComboBoxColumn
            {
                Name = "Status",
                HeaderText = "Status",
                Width = 100,
                FlatStyle = FlatStyle.Flat
            };
            // A Status cell can only hold one of these four values, the same names
            // ApplyStatusColor and the save counters match on.
            statusColumn.Items.AddRange("Present", "Absent", "Late", "Leave");
            dgvAttendance.Columns.Add(statusColumn);

            // Remarks TextBox column
            dgvAttendance.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Remarks",
                HeaderText = "Remarks",
                Width = 150,
                ReadOnly = false
            });

            // Save Button column
            DataGridViewButtonColumn saveButton = new DataGridViewButtonColumn
            {
                Name = "btnSave",
                HeaderText = "Action",
                Text = "💾 Save",
                UseColumnTextForButtonValue = true,
                Width = 80,
                FlatStyle = FlatStyle.Popup,
                DefaultCellStyle = new DataGridViewCellStyle
                {
                    BackColor = Color.LightGreen,
                    ForeColor = Color.Black,
                    Alignment = DataGridViewContentAlignment.MiddleCenter
                }
            };
            dgvAttendance.Columns.Add(saveButton);

            // Attach event handler
            dgvAttendance.CellValueChanged -= DgvAttendance_CellValueChanged;
            // Each handler is removed before being added, so calling this method again does not
            // subscribe it twice; removing a handler that is not attached does nothing. Without
            // this, a second Load Students would save each clicked row twice.
            dgvAttendance.CurrentCellDirtyStateChanged -= dgvAttendance_CurrentCellDirtyStateChanged;
            dgvAttendance.CellClick -= DgvAttendance_CellClick;
            dgvAttendance.CellValueChanged += DgvAttendance_CellValueChanged;
            dgvAttendance.CurrentCellDirtyStateChanged += dgvAttendance_CurrentCellDirtyStateChanged;
            dgvAttendance.CellClick += DgvAttendance_CellClick;

        }
        /// <summary>
        /// CellClick fires for a click anywhere in the cell, not only on the button face; for data
        /// rows in the btnSave column it saves that one row.
        /// </summary>
        private void DgvAttendance_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            if (dgvAttendance.Columns[e.ColumnIndex].Name == "btnSave")
            {
                SaveSingleStudentRow(e.RowIndex);
            }
        }

        /// <summary>
        /// Saves every grid row inside one transaction, updating a record that exists for that
        /// student and date or inserting one otherwise, and counts rows by status. Parent mails are
        /// queued for Absent rows with a valid address and sent only after the commit, each
        /// followed by a Notification_Log insert. A summary line and a success box finish the run.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // AllowUserToAddRows is off, so a zero count means nothing is loaded or the grid
                // was cleared.
                if (dgvAttendance.Rows.Count == 0)
                {
                    MessageBox.Show("⚠️ No student data to save!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (string.IsNullOrWhiteSpace(cmbClass.Text))
                {
                    MessageBox.Show("⚠️ Please select a class.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // EndEdit and CommitEdit push a value still in an open editor into its cell, so
                // the loop below reads what the user last chose; DoEvents then processes pending
                // window messages before the loop starts.
                dgvAttendance.EndEdit();
                dgvAttendance.CommitEdit(DataGridViewDataErrorContexts.Commit);
                System.Windows.Forms.Application.DoEvents();


                int saved = 0;
                int presentCount = 0, absentCount = 0, lateCount = 0, leaveCount = 0;
                // Queuing the mails here keeps sending out of the open transaction; they go out
                // only after Commit.
                List<(string studentId, string studentName, string email, string mobile, string message)> absentNotifications = new List<(string, string, string, string, string)>();
                // 🔹 System Settings & Session info
                var sys = EldaNix.AppMasterHelper.SystemInfo.GetSettings();
                string instituteCode = sys.Registration ?? "N/A";
                string session = EldaNix.AppMasterHelper.Session.GetList().FirstOrDefault() ?? "Unknown";


                using (SQLiteConnection con = new SQLiteConnection(connectionString))
                {
                    con.Open();
                    // All inserts and updates share this transaction, so an exception on any row
                    // ends in disposal of the uncommitted transaction, which rolls back every row
                    // of this run, and nothing is mailed.
                    using (SQLiteTransaction transaction = con.BeginTransaction())
                    {
                        foreach (DataGridViewRow row in dgvAttendance.Rows)
                        {
                            if (row.IsNewRow) continue;

                            string studentId = Convert.ToString(row.Cells["StudentId"].Value);
                            string studentName = Convert.ToString(row.Cells["StudentName"].Value);
                            string rollNo = Convert.ToString(row.Cells["RollNo"].Value);
                            string status = Convert.ToString(row.Cells["Status"].Value);
                            string remarks = Convert.ToString(row.Cells["Remarks"].Value);

                            // Rows with an empty StudentId are neither written nor counted.
                            if (!string.IsNullOrWhiteSpace(studentId))
                            {
                                // Check if attendance already exists
                                string checkQuery = "SELECT COUNT(*) FROM StudentAttendance WHERE AttendanceDate=@Date AND StudentId=@StudentId";
                                using (SQLiteCommand checkCmd = new SQLiteCommand(checkQuery, con, transaction))
                                {
                                    checkCmd.Parameters.AddWithValue("@Date", dtpDate.Value.ToString("yyyy-MM-dd"));
                                    checkCmd.Parameters.AddWithValue("@StudentId", studentId);

                                    // Same existence check as the single-row save, run on the
                                    // transaction so it sees rows this loop already wrote.
                                    int exists = Convert.ToInt32(checkCmd.ExecuteScalar());

                                    string query;
                                    if (exists == 0)
                                    {
                                        query = @"INSERT INTO StudentAttendance
                            (InstituteCode, Session, AttendanceDate, Class, Section, StudentId, RollNo, StudentName, Status, Remarks, CreatedOn)
                            VALUES (@InstituteCode, @Session, @Date, @Class, @Section, @StudentId, @RollNo, @StudentName, @Status, @Remarks, @CreatedOn)";

                                        using (SQLiteCommand insertCmd = new SQLiteCommand(query, con, transaction))
                                        {
                                            insertCmd.Parameters.AddWithValue("@InstituteCode", instituteCode);
                                            insertCmd.Parameters.AddWithValue("@Session", session);
                                            insertCmd.Parameters.AddWithValue("@Date", dtpDate.Value.ToString("yyyy-MM-dd"));
                                            insertCmd.Parameters.AddWithValue("@Class", cmbClass.Text);
                                            insertCmd.Parameters.AddWithValue("@Section", cmbSection.Text);
                                            insertCmd.Parameters.AddWithValue("@StudentId", studentId);
                                            insertCmd.Parameters.AddWithValue("@RollNo", rollNo ?? "");
                                            insertCmd.Parameters.AddWithValue("@StudentName", studentName ?? "");
                                            insertCmd.Parameters.AddWithValue("@Status", status ?? "Present");
                                            insertCmd.Parameters.AddWithValue("@Remarks", remarks ?? "");
                                            insertCmd.Parameters.AddWithValue("@CreatedOn", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                            insertCmd.ExecuteNonQuery();
                                        }
                                    }

                                    else
                                    {
                                        // As in the single-row save, the update rewrites only
                                        // Status and Remarks.
                                        query = @"UPDATE StudentAttendance 
                              SET Status=@Status, Remarks=@Remarks 
                              WHERE AttendanceDate=@Date AND StudentId=@StudentId";
                                        using (SQLiteCommand updateCmd = new SQLiteCommand(query, con, transaction))
                                        {
                                            updateCmd.Parameters.AddWithValue("@Status", status ?? "Present");
                                            updateCmd.Parameters.AddWithValue("@Remarks", remarks ?? "");
                                            updateCmd.Parameters.AddWithValue("@Date", dtpDate.Value.ToString("yyyy-MM-dd"));
                                            updateCmd.Parameters.AddWithValue("@StudentId", studentId);
                                            updateCmd.ExecuteNonQuery();
                                        }
                                    }

                                    // Statuses outside the four names still count towards saved
                                    // but add to no bucket; e.g. 30 rows with 27 Present, 2 Absent
                                    // and 1 Late give "Saved: 30 | Present: 27 | Absent: 2 | Late:
                                    // 1 | Leave: 0".
                                    switch (status)
                                    {
                                        case "Present": presentCount++; break;
                                        case "Absent": absentCount++; break;
                                        case "Late": lateCount++; break;
                                        case "Leave": leaveCount++; break;
                                    }

                                    saved++;

                                    // Only Absent is mailed here; Late and Leave alerts come only
                                    // from the per-row save. The student lookups run while the
                                    // transaction is still open.
                                    if (status == "Absent")
                                    {
                                        string email = EldaNix.AppMasterHelper.Student.GetStudentEmail(studentId);
                                        string mobile = EldaNix.AppMasterHelper.Student.GetPhone(studentId);

                                        
                                        // A student without a valid email gets no queued mail and,
                                        // since logging happens per queued mail, no
                                        // Notification_Log entry either.
                                        if (!string.IsNullOrWhiteSpace(email) &&
        EldaNix.AppMasterHelper.Validation.IsEmail(email))
                                        {
                                            string message =
                                                $"Dear Parent,\n\nYour ward {studentName} was marked ABSENT today ({dtpDate.Value:dd-MMM-yyyy}).\nPlease ensure regular attendance.";

                                            absentNotifications.Add(
                                                (studentId, studentName, email, mobile, message)
                                            );
                                        }
                                    }



                                }
                            }
                        }

                        // Commit happens before any mail, so once mailing starts the attendance is
                        // stored whatever happens next.
                        transaction.Commit();
                    }
                }
                // Send Email
                foreach (var (studentId, studentName, email, mobile, message) in absentNotifications)
                {
                     // Send sits outside the inner try: an exception here jumps to the outer
                     // handler, skipping the remaining queued mails, their log rows and the
                     // summary, while the committed attendance stays saved. Only a failed log
                     // insert is caught per student.
                     EldaNix.AppMasterHelper.Email.Send(email, "Absent Notification - " + sys.Name,message);

                    // Log Entry
                    try
                    {
                        using (SQLiteConnection conLog = EldaNix.AppMasterHelper.Database.GetConnection())
                        {
                            conLog.Open();

                            string logInsert = @"INSERT INTO Notification_Log
                        (StudentId, StudentName, Mobile, Email, Message, SentDate, NotificationType)
                        VALUES (@sid, @sname, @mobile, @email, @msg, @date, @type)";

                            using (SQLiteCommand logCmd = new SQLiteCommand(logInsert, conLog))
                            {
                                logCmd.Parameters.AddWithValue("@sid", studentId);
                                logCmd.Parameters.AddWithValue("@sname", studentName);
                                logCmd.Parameters.AddWithValue("@mobile", mobile);
                                logCmd.Parameters.AddWithValue("@email", email);
                                logCmd.Parameters.AddWithValue("@msg", message);
                                logCmd.Parameters.AddWithValue("@date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                logCmd.Parameters.AddWithValue("@type", "Attendance Email");
                                logCmd.ExecuteNonQuery();
                            }
                        }
                    }
                    catch (Exception logEx)
                    {
                        // A failed log insert is only written to the logger, and the loop
                        // continues with the next queued mail.
                        EldaNix.AppMasterHelper.LoggerService.Log("⚠️ Notification_Log insert failed: " + logEx.Message);
                    }
                }

                // Update summary
                lblSummary.Text = $"Saved: {saved} | " +
                                 $"Present: {presentCount} | " +
                                 $"Absent: {absentCount} | " +
                                 $"Late: {lateCount} | " +
                                 $"Leave: {leaveCount}";
                lblSummary.ForeColor = Color.DarkBlue;
                // This box appears after every completed run, including runs where no row was
                // Absent and nothing was mailed.
                MessageBox.Show(
                    "✅ Attendance saved successfully!\nAbsent emails sent to parents only.",
                    "Success",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error while saving attendance:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes every StudentAttendance record for the selected class on the picked date after a
        /// Yes/No confirmation, then shows the deleted count. The filter has no section, so all
        /// sections of that class lose that day's records.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbClass.SelectedIndex <= 0)
                {
                    MessageBox.Show("Please select a class to delete attendance.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (MessageBox.Show($"Delete all attendance for {cmbClass.Text} on {dtpDate.Value:dd-MMM-yyyy}?",
                    "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    using (SQLiteConnection con = new SQLiteConnection(connectionString))
                    {
                        con.Open();
                        string query = "DELETE FROM StudentAttendance WHERE Class=@Class AND AttendanceDate=@Date";
                        using (SQLiteCommand cmd = new SQLiteCommand(query, con))
                        {
                            cmd.Parameters.AddWithValue("@Class", cmbClass.Text);
                            cmd.Parameters.AddWithValue("@Date", dtpDate.Value.ToString("yyyy-MM-dd"));
                            int rows = cmd.ExecuteNonQuery();
                            MessageBox.Show($"{rows} records deleted.", "Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Clears the grid rows only after the delete has run, so the database
                            // change is already done by this point.
                            dgvAttendance.Rows.Clear();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error deleting attendance: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnViewAll_Click(object sender, EventArgs e)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(connectionString))
                {
                    con.Open();
                    // AttendanceDate holds yyyy-MM-dd text, so the descending text sort is also
                    // newest date first; RollNo has no CAST here, unlike the student lists, so its
                    // order follows the stored values.
                    string query = @"SELECT 
                Id,
                StudentId, 
                RollNo, 
                StudentName, 
                Class, 
                Section,
                AttendanceDate, 
                Status, 
                Remarks,
                CreatedOn
            FROM StudentAttendance 
            ORDER BY AttendanceDate DESC, Class, RollNo";
                    using (SQLiteDataAdapter da = new SQLiteDataAdapter(query, con))
                    {
                        DataTable dt = new DataTable();
                        da.Fill(dt);

                        if (dt.Rows.Count > 0)
                        {
                            // First clear the grid
                            dgvAttendance.DataSource = null;
                            dgvAttendance.Rows.Clear();
                            dgvAttendance.Columns.Clear();

                            // Set the data source
                            dgvAttendance.AutoGenerateColumns = true;
                            // Binding replaces the editable layout, so the btnSave column and the
                            // Status combo are gone until Load Students rebuilds them.
                            dgvAttendance.DataSource = dt;
                            dgvAttendance.ReadOnly = true;
                            dgvAttendance.AllowUserToAddRows = false;
                            dgvAttendance.AllowUserToDeleteRows = false;
                            // Format the columns
                            FormatGridView();

                            MessageBox.Show($"Loaded {dt.Rows.Count} attendance records.", "Success",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("No attendance records found.", "Info",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading attendance records: " + ex.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closes the form with no check for unsaved grid edits, which are discarded.
            this.Close();
        }
        #endregion
    }
}
