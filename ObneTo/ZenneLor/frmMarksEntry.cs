/*
 * A Windows Forms screen that enters, lists, edits and deletes per-subject exam marks held in the
 * Exam_Marks SQLite table. On Load it fills the pick lists and the grid. When the form was opened
 * with a student's details, it narrows the grid to that student's rows and copies the first row
 * into the editors. Clicking a grid row copies its values into the editors and records its Id in
 * selectedId, which Edit then overwrites. Save instead looks a row up by student, class, section,
 * exam type and subject, then updates it or inserts a new one. The student picker and dtStudents
 * share row order, so the picked index yields the StudentId that Save and Edit write, while
 * theory, practical and IA marks are summed both live into the total box and again at write time.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using EldaNix; // AppMasterHelper with all helper classes
using System.Linq;

namespace ZenneLor
{
    public class frmMarksEntry : Form
    {
        /// <summary>
        /// Zero means no row is chosen. dgvMarks_CellClick sets it from the hidden Id column and
        /// only ClearForm resets it, so it survives Save and Delete; btnEdit_Click targets it,
        /// while btnDelete_Click reads the grid's selected row instead.
        /// </summary>
        private int selectedId = 0; // Used for edit/delete

        private System.ComponentModel.IContainer components = null;
        private ComboBox cmbClass;
        private ComboBox cmbSection;
        private ComboBox cmbExamType;
        private ComboBox cmbSubject;
        private ComboBox cmbStudent;
        private TextBox txtRollNo;
        private TextBox txtRemarks;
        private TextBox txtSearch;
        private GroupBox grpMarks;
        private Label lblTheory;
        private Label lblPractical;
        private Label lblIA;
        private Label lblTotalMarks;
        private TextBox txtTheoryMarks;
        private TextBox txtPracticalMarks;
        private TextBox txtIAMarks;
        private TextBox txtTotalMarks;
        private Button btnSave;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnClear;
        private Button btnExit;
        private Label lblTotal;
        private DataGridView dgvMarks;
        private TextBox txtMaxMarks;
        private TextBox txtMinMarks;
        private Label lblMaxMarks;
        private Label lblMinMarks;
        private Panel panel1;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;

        // Store selected student credentials passed from other forms
        private string _studentId = "";
        private string _studentName = "";
        private string _className = "";
        private string _section = "";
        private string _rollNo = "";
        private string _admissionNo = "";

        // cmbStudent's items, row for row: the picked index names the student, as names can repeat
        private DataTable dtStudents = new DataTable();

        /// <summary>
        /// The student picker's change handler and the three mark boxes are wired here rather than
        /// in InitializeComponent, so each keystroke in a mark box recomputes the read-only total.
        /// </summary>
        public frmMarksEntry()
        {
            InitializeComponent();
            cmbStudent.SelectedIndexChanged += new EventHandler(cmbStudent_SelectedIndexChanged);
            txtTheoryMarks.TextChanged += (s, e) => CalculateTotalMarks();
            txtPracticalMarks.TextChanged += (s, e) => CalculateTotalMarks();
            txtIAMarks.TextChanged += (s, e) => CalculateTotalMarks();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist first. It only stores the
        /// values, and frmMarksEntry_Load reads them later to preselect the student and to filter
        /// the grid.
        /// </summary>
        public frmMarksEntry(string studentId, string studentName, string className, string section, string rollNo)
            : this()
        {
            _studentId = studentId;
            _studentName = studentName;
            _className = className;
            _section = section;
            _rollNo = rollNo;
        }

        // ================= FORM LOAD =================
        private void frmMarksEntry_Load(object sender, EventArgs e)
        {
            try
            {
                // Load classes
                DataTable dtClasses = AcademicsHelper.GetClasses();
                // Class and subject lists are data-bound, so their Text is the display name and
                // that name, not the Id, is what gets saved; sections and exam types are plain
                // string items.
                cmbClass.DataSource = dtClasses;
                cmbClass.DisplayMember = "ClassName";
                cmbClass.ValueMember = "ClassId";

                cmbSection.Items.AddRange(AppHelper.GetSectionList().ToArray());
                cmbExamType.Items.AddRange(ExamHelper.GetExamTypeList().ToArray());

                // Load Subjects from Academics_Subjects
                DataTable dtSubjects = AcademicsHelper.GetSubjects();
                cmbSubject.DataSource = dtSubjects;
                cmbSubject.DisplayMember = "SubjectName";
                cmbSubject.ValueMember = "SubjectId"; // Optional if you want IDs


                // Load students for name search
                dtStudents = AppMasterHelper.Student.GetList();
                // Items are built from the same dtStudents in the same order, which is what lets
                // SelectedStudentId index into it. Replacing dtStudents without rebuilding these
                // items would pair names with the wrong StudentId.
                cmbStudent.Items.AddRange(dtStudents.AsEnumerable().Select(r => r["StudentName"].ToString()).ToArray());

                // ================= INITIAL SETUP =================
                SetupGrid();
                // Shows every marks row first; when a student was passed in, LoadStudentMarks
                // below replaces this with that student's rows only.
                LoadMarksList();

                // ================= AUTO-FILL FROM STUDENT SEARCHBOX =================
                if (!string.IsNullOrWhiteSpace(_studentId))
                {
                    // In DropDownList style, setting Text takes effect only when it matches an
                    // item, which selects that item; a class or section name that is absent leaves
                    // the box as it was.
                    cmbClass.Text = _className;
                    cmbSection.Text = _section;
                    txtRollNo.Text = _rollNo;

                    // Always prefer passed StudentName; fallback to DB if empty
                    string studentName = !string.IsNullOrWhiteSpace(_studentName) && _studentName != "(Unknown)"
                                         ? _studentName
                                         : AppMasterHelper.Student.GetName(_studentId);

                    // Show found or fallback message without an alert
                    cmbStudent.Text = !string.IsNullOrWhiteSpace(studentName)
                                      ? studentName
                                      : "Student Not Found";

                    // Filters on the values passed to the constructor, not on what the combo boxes
                    // ended up showing after the assignments above.
                    LoadStudentMarks();
                }

                // ================= SEARCHBOX PLACEHOLDER =================
                txtSearch.GotFocus += (s, e2) =>
                {
                    // A gray fore colour is the marker for placeholder state. Text is cleared
                    // before the colour turns black, so the TextChanged it fires still sees gray
                    // and reloads the unfiltered list.
                    if (txtSearch.ForeColor == System.Drawing.Color.Gray)
                    {
                        txtSearch.Text = "";
                        txtSearch.ForeColor = System.Drawing.Color.Black;
                    }
                };
                txtSearch.LostFocus += (s, e2) =>
                {
                    if (string.IsNullOrWhiteSpace(txtSearch.Text))
                    {
                        // The colour turns gray before the placeholder text is written, so
                        // txtSearch_TextChanged treats that text as an empty filter instead of
                        // searching for it.
                        txtSearch.ForeColor = System.Drawing.Color.Gray;
                        txtSearch.Text = "🔍 Search...";
                    }
                };
            }
            catch (Exception ex)
            {
                // Only the first failing step is reported; the steps after it in the try block are
                // skipped, but the guest lock below still runs.
                MessageBox.Show("Error loading data: " + ex.Message);
            }

            // Lock form if guest
            if (AppSession.IsGuest)
            {
                // Placed outside the try so a guest session gets the lock and watermark even when
                // loading data failed.
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
            }
        }

        // ---------------- Load Selected Student Marks -----------------
        private void LoadStudentMarks()
        {
            // Replaces the grid with every Exam_Marks row for _studentId, _className and _section,
            // shows one resolved name on all of them, then selects the first row. A passed name of
            // "(Unknown)" is treated like a blank one, so the name is looked up again by id.
            try
            {
                dgvMarks.Rows.Clear();

                using (SQLiteConnection conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();
                    string query = @"SELECT * FROM Exam_Marks 
                       WHERE StudentId=@sid AND ClassName=@cls AND Section=@sec;";

                    using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@sid", _studentId);
                        cmd.Parameters.AddWithValue("@cls", _className);
                        cmd.Parameters.AddWithValue("@sec", _section);

                        using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            da.Fill(dt);

                            // Ensure we have a valid student name
                            string studentName = !string.IsNullOrWhiteSpace(_studentName) && _studentName != "(Unknown)"
                                                 ? _studentName
                                                 : AppMasterHelper.Student.GetName(_studentId);

                            if (string.IsNullOrWhiteSpace(studentName))
                                studentName = "Student Not Found";

                            foreach (DataRow r in dt.Rows)
                            {
                                // The 14 values must stay in the same order as the columns built
                                // in SetupGrid, because Rows.Add fills cells by position.
                                dgvMarks.Rows.Add(
                                    r["Id"], r["RollNo"], studentName, r["ClassName"], r["Section"],
                                    r["ExamType"], r["Subject"], r["MaxMarks"], r["MinMarks"],
                                    r["TheoryMarks"], r["PracticalMarks"], r["IAMarks"],
                                    r["TotalMarks"], r["Remarks"]
                                );
                            }

                            lblTotal.Text = $"Total Records: {dgvMarks.Rows.Count}";

                            // Simulates a click on row 0, column 0 so the editors and selectedId
                            // hold the first record, and Edit works without a manual click.
                            if (dgvMarks.Rows.Count > 0)
                                dgvMarks_CellClick(this, new DataGridViewCellEventArgs(0, 0));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Failed to load student marks:\n" + ex.Message);
            }
        }

        // ================= STUDENT SELECTED =================
        private void cmbStudent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs when the picked student changes, including when dgvMarks_CellClick or a
            // matching Text assignment picks one. It fills roll no, class and section from the
            // student master.
            try
            {
                // ClearForm sets the index to -1, and Text values that match no item leave it
                // there; both end here with nothing changed.
                if (cmbStudent.SelectedIndex == -1)
                    return;

                string studentName = cmbStudent.Text;
                if (string.IsNullOrWhiteSpace(studentName))
                    return;

                // Query student details using AppMasterHelper
                DataTable dt = AppMasterHelper.Student.GetList(studentName);
                // The match uses the StudentId behind the picked index, because the list returned
                // for a name can hold several students sharing it.
                DataRow row = dt.AsEnumerable().FirstOrDefault(r => r["StudentId"].ToString() == SelectedStudentId());

                if (row != null)
                {
                    // The roll number comes from a separate scalar query on the Students table,
                    // keyed by the matched id.
                    txtRollNo.Text = AppMasterHelper.Database.ExecuteScalar<string>("SELECT RollNo FROM Students WHERE StudentId=@id", ("@id", row["StudentId"]));      // RollNo
                    // These assignments select matching items in the class and section lists; a
                    // value with no matching item leaves that list unchanged.
                    cmbClass.Text = row["Class"].ToString();      // Class
                    cmbSection.Text = row["Section"].ToString();    // Section
                }
                else
                {
                    MessageBox.Show("⚠️ Student record not found!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error fetching student details:\n" + ex.Message);
            }
        }

        /// <summary>
        /// Returns "" when nothing is picked, and Save and Edit both stop with a warning on "". The
        /// index stays valid only while cmbStudent's items mirror dtStudents' rows.
        /// </summary>
        private string SelectedStudentId() =>
            cmbStudent.SelectedIndex >= 0 ? dtStudents.Rows[cmbStudent.SelectedIndex]["StudentId"].ToString() : "";

        // ================= SETUP GRID =================
        private void SetupGrid()
        {
            // Rebuilds the columns from scratch and overrides the designer's grid styling, such as
            // header height 32 to 35 and row height 26 to 24.
            dgvMarks.Columns.Clear();
            dgvMarks.ReadOnly = true;
            dgvMarks.AllowUserToAddRows = false;
            dgvMarks.AllowUserToDeleteRows = false;
            dgvMarks.MultiSelect = false;
            dgvMarks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvMarks.RowHeadersVisible = false;
            dgvMarks.BorderStyle = BorderStyle.FixedSingle;
            dgvMarks.BackgroundColor = Color.White;
            dgvMarks.GridColor = Color.Gainsboro;
            dgvMarks.EnableHeadersVisualStyles = false;
            dgvMarks.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            // ===== HEADER STYLE =====
            dgvMarks.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            dgvMarks.ColumnHeadersHeight = 35;
            dgvMarks.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dgvMarks.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvMarks.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            dgvMarks.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(200, 200, 200);
            dgvMarks.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

            // ===== ROW STYLE =====
            dgvMarks.RowTemplate.Height = 24;
            dgvMarks.DefaultCellStyle.Font = new Font("Segoe UI", 9, FontStyle.Regular);
            dgvMarks.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvMarks.DefaultCellStyle.BackColor = Color.White;
            dgvMarks.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(240, 248, 255);
            dgvMarks.DefaultCellStyle.SelectionBackColor = Color.LightSteelBlue;
            dgvMarks.DefaultCellStyle.SelectionForeColor = Color.Black;

            // ===== COLUMNS (14) =====
            dgvMarks.Columns.Add("Id", "ID");
            // Hidden but required: dgvMarks_CellClick parses it into selectedId and
            // btnDelete_Click converts it to the id it deletes.
            dgvMarks.Columns["Id"].Visible = false;

            dgvMarks.Columns.Add("RollNo", "Roll No");
            dgvMarks.Columns.Add("StudentName", "Student Name");
            dgvMarks.Columns.Add("ClassName", "Class");
            dgvMarks.Columns.Add("Section", "Sec");
            dgvMarks.Columns.Add("ExamType", "Exam Type");

            dgvMarks.Columns.Add("Subject", "Subject");
            dgvMarks.Columns.Add("MaxMarks", "Max Marks");
            dgvMarks.Columns.Add("MinMarks", "Min Marks");

            // These three will be merged visually under “Marks”
            dgvMarks.Columns.Add("TheoryMarks", "\nTheory");
            // Like Theory above, the leading newline pushes the header caption to a second line,
            // leaving the top of the 35-pixel header free for the 15-pixel band drawn in
            // dgvMarks_Paint.
            dgvMarks.Columns.Add("PracticalMarks", "\nPractical");
            dgvMarks.Columns.Add("IAMarks", "\nIA");

            dgvMarks.Columns.Add("TotalMarks", "Total");
            dgvMarks.Columns.Add("Remarks", "Remarks");

            // ===== COLUMN SIZES =====
            dgvMarks.Columns["RollNo"].Width = 80;
            dgvMarks.Columns["StudentName"].Width = 130;
            dgvMarks.Columns["ClassName"].Width = 80;
            dgvMarks.Columns["Section"].Width = 60;
            dgvMarks.Columns["ExamType"].Width = 100;

            dgvMarks.Columns["Subject"].Width = 100;
            dgvMarks.Columns["MaxMarks"].Width = 70;
            dgvMarks.Columns["MinMarks"].Width = 60;
            dgvMarks.Columns["TheoryMarks"].Width = 60;
            dgvMarks.Columns["PracticalMarks"].Width = 60;
            dgvMarks.Columns["IAMarks"].Width = 60;
            dgvMarks.Columns["TotalMarks"].Width = 70;
            dgvMarks.Columns["Remarks"].Width = 120;

            foreach (var col in new[] { "MaxMarks", "MinMarks", "TheoryMarks", "PracticalMarks", "IAMarks", "TotalMarks" })
                dgvMarks.Columns[col].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // ===== RENDER “Marks” BAND OVER THE HEADERS =====
            dgvMarks.Paint += dgvMarks_Paint;
        }




        /// <summary>
        /// Paints a gray "Marks" band across the tops of the Theory, Practical and IA headers on
        /// every grid repaint. It relies on those three columns staying adjacent, with Theory
        /// leftmost and IA rightmost.
        /// </summary>
        private void dgvMarks_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // With cutOverflow true, a column scrolled fully out of view yields an empty
                // rectangle, which skips the band.
                Rectangle theoryRect = dgvMarks.GetColumnDisplayRectangle(dgvMarks.Columns["TheoryMarks"].Index, true);
                Rectangle iaRect = dgvMarks.GetColumnDisplayRectangle(dgvMarks.Columns["IAMarks"].Index, true);

                if (theoryRect.IsEmpty || iaRect.IsEmpty)
                    return;

                int headerHeight = 15; // light top band

                // span across Theory → IA
                int startX = theoryRect.X;
                // The span runs from Theory's left edge to IA's right edge; for example, Theory at
                // X 600 and IA at X 720 with width 60 gives 780 - 600 = 180 pixels.
                int width = (iaRect.X + iaRect.Width) - theoryRect.X;

                // Uses the column rectangle's top, which is the header's top, so the band covers
                // only the upper 15 pixels left empty by the newline in the captions.
                Rectangle mergedRect = new Rectangle(startX, theoryRect.Y, width, headerHeight);

                using (SolidBrush brush = new SolidBrush(Color.FromArgb(200, 200, 200)))
                using (Pen pen = new Pen(Color.WhiteSmoke))
                using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    // Draw the band
                    e.Graphics.FillRectangle(brush, mergedRect);
                    e.Graphics.DrawRectangle(pen, mergedRect);

                    // Draw “Marks” text
                    e.Graphics.DrawString("Marks", new Font("Segoe UI", 9, FontStyle.Bold),
                        Brushes.Black, mergedRect, sf);
                }
            }
            catch (Exception ex)
            {
                // Paint errors go to the console, so a failed repaint does not raise a dialog on
                // every redraw.
                Console.WriteLine("Header paint error: " + ex.Message);
            }
        }


        // ================= CLICK TO EDIT =================
        private void dgvMarks_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A header click arrives with row index -1 and is ignored.
                if (e.RowIndex < 0) return;
                var row = dgvMarks.Rows[e.RowIndex];

                // An Id that does not parse leaves selectedId at 0, which btnEdit_Click treats as
                // no selection.
                selectedId = int.TryParse(CellVal("Id"), out int id) ? id : 0;

                txtRollNo.Text = CellVal("RollNo");
                // The record's own student, as names can repeat
                string sid = AppMasterHelper.Database.ExecuteScalar<string>("SELECT StudentId FROM Exam_Marks WHERE Id=@id", ("@id", selectedId));
                // Selecting by the record's StudentId, rather than its shown name, keeps
                // duplicates apart. When the index changes, cmbStudent_SelectedIndexChanged runs
                // here and rewrites roll no, class and section, so class and section below come
                // from the record while the roll no shown is the one that handler fetched.
                cmbStudent.SelectedIndex = dtStudents.Rows.IndexOf(dtStudents.AsEnumerable().FirstOrDefault(r => r["StudentId"].ToString() == sid));
                cmbClass.Text = CellVal("ClassName");
                cmbSection.Text = CellVal("Section");
                cmbExamType.Text = CellVal("ExamType");
                cmbSubject.Text = CellVal("Subject");

                txtMaxMarks.Text = CellVal("MaxMarks");
                txtMinMarks.Text = CellVal("MinMarks");
                // Each of these three assignments fires CalculateTotalMarks, and the stored total
                // written just after then replaces the recomputed one.
                txtTheoryMarks.Text = CellVal("TheoryMarks");
                txtPracticalMarks.Text = CellVal("PracticalMarks");
                txtIAMarks.Text = CellVal("IAMarks");
                txtTotalMarks.Text = CellVal("TotalMarks");
                txtRemarks.Text = CellVal("Remarks");

                // A local function declared after its uses. It captures row and returns "" for a
                // null value, so the editors never receive null.
                string CellVal(string col) => row.Cells[col]?.Value?.ToString() ?? "";
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error selecting record:\n" + ex.Message, "Error");
            }
        }





        // ---------------- Load Marks List -----------------
        private void LoadMarksList(string filter = "")
        {
            // Reloads the grid from Marks.GetList with the given filter and resolves a name for
            // each row. The lookup tries the student list, then a single-id lookup, then falls
            // back to "(Unknown)".
            try
            {
                dgvMarks.Rows.Clear();

                DataTable dt = AppMasterHelper.Marks.GetList(filter);
                // Fetched once per reload, outside the loop, so the per-row matching works in
                // memory.
                DataTable dtStudent = AppMasterHelper.Student.GetList();

                foreach (DataRow r in dt.Rows)
                {
                    string studentId = Col(r, "StudentId");
                    string studentName = "";

                    // 🔍 Match with student details from Students table
                    DataRow match = dtStudent.AsEnumerable()
                        .FirstOrDefault(row => row["StudentId"]?.ToString().Trim()
                            .Equals(studentId.Trim(), StringComparison.OrdinalIgnoreCase) == true);

                    // StudentIds are compared trimmed and case-insensitively, so " s01" matches
                    // "S01".
                    if (match != null)
                    {
                        studentName = match["StudentName"]?.ToString();
                    }
                    else
                    {
                        // Only rows with no match in the list cost an extra lookup each.
                        studentName = AppMasterHelper.Student.GetName(studentId);
                    }

                    // 🧩 Fallback if student not found
                    if (string.IsNullOrWhiteSpace(studentName))
                        studentName = "(Unknown)";

                    // Same 14-column order as SetupGrid. The total cell falls back to
                    // MarksObtained when TotalMarks is blank or the column is absent, since Col
                    // returns "" for a missing column.
                    dgvMarks.Rows.Add(
                        Col(r, "Id"),
                        Col(r, "RollNo"),
                        studentName, // ✅ Name added
                        Col(r, "ClassName"),
                        Col(r, "Section"),
                        Col(r, "ExamType"),
                        Col(r, "Subject"),
                        Col(r, "MaxMarks"),
                        Col(r, "MinMarks"),
                        Col(r, "TheoryMarks"),
                        Col(r, "PracticalMarks"),
                        Col(r, "IAMarks"),
                        !string.IsNullOrWhiteSpace(Col(r, "TotalMarks")) ? Col(r, "TotalMarks") : Col(r, "MarksObtained"),
                        Col(r, "Remarks")
                    );
                }

                // Counts the displayed rows, so after a filtered load it reports only the matches.
                lblTotal.Text = $"Total Records: {dgvMarks.Rows.Count}";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading data:\n" + ex.Message);
            }
        }

        // ================= SAVE =================
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Upserts one subject's marks. The row is keyed by the picked student plus the class,
            // section, exam type and subject text, and this handler ignores selectedId.
            try
            {
                // Blank or unparsable limits become 100 and 33, and blank marks become 0, so an
                // empty form still saves.
                double maxMarks = double.TryParse(txtMaxMarks.Text, out double mx) ? mx : 100;
                double minMarks = double.TryParse(txtMinMarks.Text, out double mn) ? mn : 33;

                double theory = double.TryParse(txtTheoryMarks.Text, out double t) ? t : 0;
                double practical = double.TryParse(txtPracticalMarks.Text, out double p) ? p : 0;
                double ia = double.TryParse(txtIAMarks.Text, out double ia2) ? ia2 : 0;

                // For example, theory "45.5", practical "20" and IA blank give 65.5, which goes to
                // both TotalMarks and MarksObtained.
                double total = theory + practical + ia;

                // Get StudentId from the selected student
                string studentId = SelectedStudentId();
                if (studentId == "")
                {
                    MessageBox.Show("⚠️ Student record not found!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The connection is disposed at the end of this block, after the reload and clear
                // below.
                using (SQLiteConnection conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();


                    // ✅ Check if record already exists
                    string checkQuery = @"SELECT Id FROM Exam_Marks
                            WHERE StudentId=@sid AND ClassName=@cls AND Section=@sec 
                            AND ExamType=@exam AND Subject=@sub;";

                    // These five values identify a row. A second Save with the same combination
                    // rewrites that row instead of adding a duplicate.
                    using (SQLiteCommand checkCmd = new SQLiteCommand(checkQuery, conn))
                    {
                        checkCmd.Parameters.AddWithValue("@sid", studentId);
                        checkCmd.Parameters.AddWithValue("@cls", cmbClass.Text);
                        checkCmd.Parameters.AddWithValue("@sec", cmbSection.Text);
                        checkCmd.Parameters.AddWithValue("@exam", cmbExamType.Text);
                        checkCmd.Parameters.AddWithValue("@sub", cmbSubject.Text);

                        // ExecuteScalar gives null when no row matches, which selects the insert
                        // branch.
                        object existing = checkCmd.ExecuteScalar();
                        if (existing != null)
                        {
                            // The update changes marks, limits, grade and remarks only; roll no
                            // and the key columns keep their stored values.
                            string updateQuery = @"UPDATE Exam_Marks SET
                    TheoryMarks=@theory,
                    PracticalMarks=@prac,
                    IAMarks=@ia,
                    TotalMarks=@total,
                    MarksObtained=@total,
                    MaxMarks=@max,
                    MinMarks=@min,
                    Grade=@grade,
                    Remarks=@rem
                    WHERE Id=@id;";

                            using (SQLiteCommand updCmd = new SQLiteCommand(updateQuery, conn))
                            {
                                updCmd.Parameters.AddWithValue("@theory", theory);
                                updCmd.Parameters.AddWithValue("@prac", practical);
                                updCmd.Parameters.AddWithValue("@ia", ia);
                                updCmd.Parameters.AddWithValue("@total", total);
                                updCmd.Parameters.AddWithValue("@max", maxMarks);
                                updCmd.Parameters.AddWithValue("@min", minMarks);
                                // The grade is derived from the raw total, not from total against
                                // max marks.
                                updCmd.Parameters.AddWithValue("@grade", AppHelper.GetGrade(total));
                                updCmd.Parameters.AddWithValue("@rem", txtRemarks.Text);
                                updCmd.Parameters.AddWithValue("@id", Convert.ToInt32(existing));
                                updCmd.ExecuteNonQuery();

                                MessageBox.Show("📝 Existing record updated successfully!");
                            }
                        }
                        else
                        {
                            string insertQuery = @"INSERT INTO Exam_Marks 
                    (StudentId, RollNo, ClassName, Section, ExamType, Subject, TheoryMarks, PracticalMarks, IAMarks, 
                     TotalMarks, MarksObtained, MaxMarks, MinMarks, Grade, Remarks)
                    VALUES (@sid, @roll, @cls, @sec, @exam, @sub, @theory, @prac, @ia, 
                            @total, @total, @max, @min, @grade, @rem);";

                            using (SQLiteCommand insCmd = new SQLiteCommand(insertQuery, conn))
                            {
                                insCmd.Parameters.AddWithValue("@sid", studentId);
                                insCmd.Parameters.AddWithValue("@roll", txtRollNo.Text);
                                insCmd.Parameters.AddWithValue("@cls", cmbClass.Text);
                                insCmd.Parameters.AddWithValue("@sec", cmbSection.Text);
                                insCmd.Parameters.AddWithValue("@exam", cmbExamType.Text);
                                insCmd.Parameters.AddWithValue("@sub", cmbSubject.Text);
                                insCmd.Parameters.AddWithValue("@theory", theory);
                                insCmd.Parameters.AddWithValue("@prac", practical);
                                insCmd.Parameters.AddWithValue("@ia", ia);
                                insCmd.Parameters.AddWithValue("@total", total);
                                insCmd.Parameters.AddWithValue("@max", maxMarks);
                                insCmd.Parameters.AddWithValue("@min", minMarks);
                                insCmd.Parameters.AddWithValue("@grade", AppHelper.GetGrade(total));
                                insCmd.Parameters.AddWithValue("@rem", txtRemarks.Text);
                                insCmd.ExecuteNonQuery();

                                MessageBox.Show("✅ Marks Saved Successfully!");
                            }
                        }
                    }

                    // Reloads without the search filter even if one is typed, then clears only the
                    // mark fields.
                    LoadMarksList();
                    ClearField();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error while saving marks:\n" + ex.Message);
            }
        }

        /// <summary>
        /// Keeps student, class, section and exam type, and leaves selectedId as it was, so the
        /// next subject for the same student can be typed straight away.
        /// </summary>
        private void ClearField()
        {
            cmbSubject.SelectedIndex = -1;
            txtTheoryMarks.Clear();
            txtPracticalMarks.Clear();
            txtIAMarks.Clear();
            txtTotalMarks.Clear();
            txtRemarks.Clear();
            txtMaxMarks.Clear();
            txtMinMarks.Clear();
        }

        // ================= EDIT =================
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // selectedId is 0 until a row has been clicked, and again after ClearForm.
            if (selectedId == 0)
            {
                MessageBox.Show("Please select a record to edit.");
                return;
            }

            try
            {
                // Writes every editor value, key fields included, to the row with selectedId, so a
                // record can be moved to another student, exam or subject in one step.
                using (SQLiteConnection conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();

                    // ✅ Step 1: Get StudentId again from the currently selected student
                    string studentId = SelectedStudentId();
                    // Returning here disposes the already opened connection through the using
                    // block.
                    if (studentId == "")
                    {
                        MessageBox.Show("⚠️ Student record not found!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // ✅ Step 2: Recalculate totals (in case of manual edits)
                    double theory = double.TryParse(txtTheoryMarks.Text, out double t) ? t : 0;
                    double practical = double.TryParse(txtPracticalMarks.Text, out double p) ? p : 0;
                    double ia = double.TryParse(txtIAMarks.Text, out double ia2) ? ia2 : 0;
                    double total = theory + practical + ia;

                    // Same fallback limits as Save: 100 and 33.
                    double maxMarks = double.TryParse(txtMaxMarks.Text, out double mx) ? mx : 100;
                    double minMarks = double.TryParse(txtMinMarks.Text, out double mn) ? mn : 33;

                    // ✅ Step 3: Update record
                    string query = @"UPDATE Exam_Marks SET
                StudentId=@sid,
                RollNo=@roll,
                ClassName=@cls,
                Section=@sec,
                ExamType=@exam,
                Subject=@sub,
                TheoryMarks=@theory,
                PracticalMarks=@prac,
                IAMarks=@ia,
                TotalMarks=@total,
                MarksObtained=@total,
                MaxMarks=@max,
                MinMarks=@min,
                Grade=@grade,
                Remarks=@rem
                WHERE Id=@id;";

                    using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                    {
                        cmd.Parameters.AddWithValue("@sid", studentId);
                        cmd.Parameters.AddWithValue("@roll", txtRollNo.Text);
                        cmd.Parameters.AddWithValue("@cls", cmbClass.Text);
                        cmd.Parameters.AddWithValue("@sec", cmbSection.Text);
                        cmd.Parameters.AddWithValue("@exam", cmbExamType.Text);
                        cmd.Parameters.AddWithValue("@sub", cmbSubject.Text);
                        cmd.Parameters.AddWithValue("@theory", theory);
                        cmd.Parameters.AddWithValue("@prac", practical);
                        cmd.Parameters.AddWithValue("@ia", ia);
                        cmd.Parameters.AddWithValue("@total", total);
                        cmd.Parameters.AddWithValue("@max", maxMarks);
                        cmd.Parameters.AddWithValue("@min", minMarks);
                        cmd.Parameters.AddWithValue("@grade", AppHelper.GetGrade(total));
                        cmd.Parameters.AddWithValue("@rem", txtRemarks.Text);
                        // Only this parameter picks the row; the student, class and other key
                        // values are written, not matched.
                        cmd.Parameters.AddWithValue("@id", selectedId);

                        cmd.ExecuteNonQuery();
                        MessageBox.Show("✅ Marks updated successfully!");

                        // ClearForm resets selectedId to 0, so a second Edit needs a fresh row
                        // click.
                        LoadMarksList();
                        ClearForm();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Update failed:\n" + ex.Message, "Error");
            }
        }





        // ================= DELETE =================
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Delete works from the grid's highlighted row, not from selectedId.
            if (dgvMarks.SelectedRows.Count == 0)
            {
                MessageBox.Show("Please select a record to delete.");
                return;
            }

            // Reads the hidden Id cell of the first selected row; MultiSelect is off, so there is
            // at most one.
            int id = Convert.ToInt32(dgvMarks.SelectedRows[0].Cells["Id"].Value);
            if (MessageBox.Show("Are you sure you want to delete?", "Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The grid reloads only when the helper reports success; otherwise it stays as it
                // was, with no message.
                if (AppMasterHelper.Marks.Delete(id))
                {
                    MessageBox.Show("🗑️ Record deleted.");
                    LoadMarksList();
                }
            }
        }

        // ================= SEARCH =================
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // A gray fore colour means the placeholder is showing, so an empty filter is passed
            // instead of the placeholder text.
            LoadMarksList(txtSearch.ForeColor == Color.Gray ? "" : txtSearch.Text);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearForm();
        }
        
        /// <summary>
        /// Resets every input and selectedId, unlike ClearField, which keeps the header selections.
        /// </summary>
        private void ClearForm()
        {
            selectedId = 0;
            cmbClass.SelectedIndex = -1;
            cmbSection.SelectedIndex = -1;
            cmbExamType.SelectedIndex = -1;
            cmbSubject.SelectedIndex = -1;
            // A -1 index makes cmbStudent_SelectedIndexChanged return at once, so roll no is
            // cleared only by the line below.
            cmbStudent.SelectedIndex = -1; // 🔹 Reset Student ComboBox
            txtRollNo.Clear();
            txtTheoryMarks.Clear();
            txtPracticalMarks.Clear();
            txtIAMarks.Clear();
            txtTotalMarks.Clear();
            txtRemarks.Clear();
            txtMaxMarks.Clear();
            txtMinMarks.Clear();
        }

        // ================= EXIT ==============
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Live preview of the sum shown in the read-only total box. For example "30", "" and
        /// "12.5" show "42.5"; Save and Edit recompute the sum themselves rather than reading this
        /// box.
        /// </summary>
        private void CalculateTotalMarks()
        {
            double theory = double.TryParse(txtTheoryMarks.Text, out double t) ? t : 0;
            double practical = double.TryParse(txtPracticalMarks.Text, out double p) ? p : 0;
            double ia = double.TryParse(txtIAMarks.Text, out double ia2) ? ia2 : 0;

            txtTotalMarks.Text = (theory + practical + ia).ToString();
        }

        /// <summary>
        /// Creates and lays out the controls inside panel1 and grpMarks, and wires Load, the button
        /// clicks, grid CellClick and search TextChanged. SetupGrid later replaces much of the grid
        /// styling set here.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.cmbClass = new ComboBox();
            this.cmbSection = new ComboBox();
            this.cmbExamType = new ComboBox();
            this.cmbSubject = new ComboBox();
            this.cmbStudent = new ComboBox();
            this.txtRollNo = new TextBox();
            this.txtRemarks = new TextBox();
            this.txtSearch = new TextBox();
            this.btnSave = new Button();
            this.btnEdit = new Button();
            this.btnDelete = new Button();
            this.btnClear = new Button();
            this.btnExit = new Button();
            this.lblTotal = new Label();
            this.dgvMarks = new DataGridView();
            this.panel1 = new Panel();
            this.lblMaxMarks = new Label();
            this.txtMaxMarks = new TextBox();
            this.lblMinMarks = new Label();
            this.txtMinMarks = new TextBox();
            this.label10 = new Label();
            this.label9 = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.grpMarks = new GroupBox();
            this.lblTheory = new Label();
            this.txtTheoryMarks = new TextBox();
            this.lblPractical = new Label();
            this.txtPracticalMarks = new TextBox();
            this.lblIA = new Label();
            this.txtIAMarks = new TextBox();
            this.lblTotalMarks = new Label();
            this.txtTotalMarks = new TextBox();
            ((System.ComponentModel.ISupportInitialize)this.dgvMarks).BeginInit();
            this.panel1.SuspendLayout();
            this.grpMarks.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbClass
            // 
            this.cmbClass.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbClass.Location = new Point(408, 60);
            this.cmbClass.Name = "cmbClass";
            this.cmbClass.Size = new Size(113, 23);
            this.cmbClass.TabIndex = 10;
            // 
            // cmbSection
            // 
            this.cmbSection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSection.Location = new Point(575, 61);
            this.cmbSection.Name = "cmbSection";
            this.cmbSection.Size = new Size(55, 23);
            this.cmbSection.TabIndex = 11;
            // 
            // cmbExamType
            // 
            this.cmbExamType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbExamType.Location = new Point(697, 61);
            this.cmbExamType.Name = "cmbExamType";
            this.cmbExamType.Size = new Size(102, 23);
            this.cmbExamType.TabIndex = 12;
            // 
            // cmbSubject
            // 
            this.cmbSubject.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSubject.Location = new Point(855, 62);
            this.cmbSubject.Name = "cmbSubject";
            this.cmbSubject.Size = new Size(136, 23);
            this.cmbSubject.TabIndex = 13;
            // 
            // cmbStudent
            // 
            this.cmbStudent.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStudent.Location = new Point(78, 60);
            this.cmbStudent.Name = "cmbStudent";
            this.cmbStudent.Size = new Size(150, 23);
            this.cmbStudent.TabIndex = 14;
            // 
            // txtRollNo
            // 
            this.txtRollNo.BorderStyle = BorderStyle.FixedSingle;
            this.txtRollNo.Font = new Font("Segoe UI", 9F);
            this.txtRollNo.Location = new Point(282, 60);
            this.txtRollNo.Name = "txtRollNo";
            this.txtRollNo.Size = new Size(83, 23);
            this.txtRollNo.TabIndex = 15;
            // 
            // txtRemarks
            // 
            this.txtRemarks.BorderStyle = BorderStyle.FixedSingle;
            this.txtRemarks.Font = new Font("Segoe UI", 9F);
            this.txtRemarks.Location = new Point(855, 107);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new Size(211, 23);
            this.txtRemarks.TabIndex = 16;
            // 
            // txtSearch
            // 
            this.txtSearch.BorderStyle = BorderStyle.FixedSingle;
            this.txtSearch.Font = new Font("Segoe UI", 9F);
            this.txtSearch.ForeColor = Color.Gray;
            this.txtSearch.Location = new Point(81, 161);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(212, 23);
            this.txtSearch.TabIndex = 17;
            this.txtSearch.Text = "🔍 Search...";
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = SystemColors.Window;
            this.btnSave.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            this.btnSave.Location = new Point(321, 154);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(90, 34);
            this.btnSave.TabIndex = 18;
            this.btnSave.Text = "💾 Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = SystemColors.Window;
            this.btnEdit.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            this.btnEdit.Location = new Point(465, 155);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(90, 34);
            this.btnEdit.TabIndex = 19;
            this.btnEdit.Text = "✏️ Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = SystemColors.Window;
            this.btnDelete.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            this.btnDelete.Location = new Point(622, 155);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(90, 34);
            this.btnDelete.TabIndex = 20;
            this.btnDelete.Text = "🗑️ Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = SystemColors.Window;
            this.btnClear.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            this.btnClear.Location = new Point(779, 155);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(90, 34);
            this.btnClear.TabIndex = 21;
            this.btnClear.Text = "🧹 Clear";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = SystemColors.Window;
            this.btnExit.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            this.btnExit.Location = new Point(936, 155);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(90, 34);
            this.btnExit.TabIndex = 22;
            this.btnExit.Text = "🚪 Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // lblTotal
            // 
            this.lblTotal.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.lblTotal.Location = new Point(8, 573);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new Size(300, 23);
            this.lblTotal.TabIndex = 23;
            this.lblTotal.Text = "Total Records: 0";
            this.lblTotal.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dgvMarks
            // 
            this.dgvMarks.AllowUserToAddRows = false;
            this.dgvMarks.AllowUserToDeleteRows = false;
            this.dgvMarks.BackgroundColor = Color.WhiteSmoke;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.AliceBlue;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvMarks.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMarks.ColumnHeadersHeight = 32;
            this.dgvMarks.GridColor = Color.LightGray;
            this.dgvMarks.Location = new Point(8, 201);
            this.dgvMarks.MultiSelect = false;
            this.dgvMarks.Name = "dgvMarks";
            this.dgvMarks.ReadOnly = true;
            this.dgvMarks.RowHeadersVisible = false;
            this.dgvMarks.RowTemplate.Height = 26;
            this.dgvMarks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvMarks.Size = new Size(1058, 362);
            this.dgvMarks.TabIndex = 24;
            this.dgvMarks.CellClick += new DataGridViewCellEventHandler(this.dgvMarks_CellClick);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(230, 230, 230);
            this.panel1.Controls.Add(this.lblMaxMarks);
            this.panel1.Controls.Add(this.txtMaxMarks);
            this.panel1.Controls.Add(this.lblMinMarks);
            this.panel1.Controls.Add(this.txtMinMarks);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cmbClass);
            this.panel1.Controls.Add(this.cmbSection);
            this.panel1.Controls.Add(this.cmbExamType);
            this.panel1.Controls.Add(this.cmbSubject);
            this.panel1.Controls.Add(this.cmbStudent);
            this.panel1.Controls.Add(this.txtRollNo);
            this.panel1.Controls.Add(this.txtRemarks);
            this.panel1.Controls.Add(this.txtSearch);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.btnExit);
            this.panel1.Controls.Add(this.lblTotal);
            this.panel1.Controls.Add(this.dgvMarks);
            this.panel1.Controls.Add(this.grpMarks);
            this.panel1.Location = new Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1074, 600);
            this.panel1.TabIndex = 0;
            // 
            // lblMaxMarks
            // 
            this.lblMaxMarks.AutoSize = true;
            this.lblMaxMarks.Location = new Point(10, 111);
            this.lblMaxMarks.Name = "lblMaxMarks";
            this.lblMaxMarks.Size = new Size(64, 15);
            this.lblMaxMarks.TabIndex = 0;
            this.lblMaxMarks.Text = "Max Marks";
            // 
            // txtMaxMarks
            // 
            this.txtMaxMarks.BorderStyle = BorderStyle.FixedSingle;
            this.txtMaxMarks.Location = new Point(78, 107);
            this.txtMaxMarks.Name = "txtMaxMarks";
            this.txtMaxMarks.Size = new Size(80, 23);
            this.txtMaxMarks.TabIndex = 1;
            // 
            // lblMinMarks
            // 
            this.lblMinMarks.AutoSize = true;
            this.lblMinMarks.Location = new Point(161, 111);
            this.lblMinMarks.Name = "lblMinMarks";
            this.lblMinMarks.Size = new Size(63, 15);
            this.lblMinMarks.TabIndex = 2;
            this.lblMinMarks.Text = "Min Marks";
            // 
            // txtMinMarks
            // 
            this.txtMinMarks.BorderStyle = BorderStyle.FixedSingle;
            this.txtMinMarks.Location = new Point(228, 107);
            this.txtMinMarks.Name = "txtMinMarks";
            this.txtMinMarks.Size = new Size(80, 23);
            this.txtMinMarks.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            this.label10.Location = new Point(3, 5);
            this.label10.Name = "label10";
            this.label10.Size = new Size(1068, 40);
            this.label10.TabIndex = 0;
            this.label10.Text = "📘 Marks Entry";
            this.label10.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(35, 165);
            this.label9.Name = "label9";
            this.label9.Size = new Size(42, 15);
            this.label9.TabIndex = 1;
            this.label9.Text = "Search";
            // 
            // label8
            // 
            this.label8.Location = new Point(0, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(100, 23);
            this.label8.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(232, 64);
            this.label7.Name = "label7";
            this.label7.Size = new Size(46, 15);
            this.label7.TabIndex = 3;
            this.label7.Text = "Roll No";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(26, 64);
            this.label6.Name = "label6";
            this.label6.Size = new Size(48, 15);
            this.label6.TabIndex = 4;
            this.label6.Text = "Student";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(800, 111);
            this.label5.Name = "label5";
            this.label5.Size = new Size(52, 15);
            this.label5.TabIndex = 5;
            this.label5.Text = "Remarks";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(805, 66);
            this.label4.Name = "label4";
            this.label4.Size = new Size(46, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "Subject";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(630, 65);
            this.label3.Name = "label3";
            this.label3.Size = new Size(63, 15);
            this.label3.TabIndex = 7;
            this.label3.Text = "Exam Type";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(524, 65);
            this.label2.Name = "label2";
            this.label2.Size = new Size(46, 15);
            this.label2.TabIndex = 8;
            this.label2.Text = "Section";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(369, 64);
            this.label1.Name = "label1";
            this.label1.Size = new Size(34, 15);
            this.label1.TabIndex = 9;
            this.label1.Text = "Class";
            // 
            // grpMarks
            // 
            this.grpMarks.Controls.Add(this.lblTheory);
            this.grpMarks.Controls.Add(this.txtTheoryMarks);
            this.grpMarks.Controls.Add(this.lblPractical);
            this.grpMarks.Controls.Add(this.txtPracticalMarks);
            this.grpMarks.Controls.Add(this.lblIA);
            this.grpMarks.Controls.Add(this.txtIAMarks);
            this.grpMarks.Controls.Add(this.lblTotalMarks);
            this.grpMarks.Controls.Add(this.txtTotalMarks);
            this.grpMarks.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.grpMarks.ForeColor = Color.FromArgb(30, 30, 30);
            this.grpMarks.Location = new Point(312, 95);
            this.grpMarks.Name = "grpMarks";
            this.grpMarks.Size = new Size(487, 46);
            this.grpMarks.TabIndex = 25;
            this.grpMarks.TabStop = false;
            this.grpMarks.Text = "Marks";
            // 
            // lblTheory
            // 
            this.lblTheory.AutoSize = true;
            this.lblTheory.Location = new Point(5, 20);
            this.lblTheory.Name = "lblTheory";
            this.lblTheory.Size = new Size(49, 15);
            this.lblTheory.TabIndex = 0;
            this.lblTheory.Text = "Theory:";
            // 
            // txtTheoryMarks
            // 
            this.txtTheoryMarks.BorderStyle = BorderStyle.FixedSingle;
            this.txtTheoryMarks.Location = new Point(57, 16);
            this.txtTheoryMarks.Name = "txtTheoryMarks";
            this.txtTheoryMarks.Size = new Size(70, 23);
            this.txtTheoryMarks.TabIndex = 1;
            // 
            // lblPractical
            // 
            this.lblPractical.AutoSize = true;
            this.lblPractical.Location = new Point(131, 20);
            this.lblPractical.Name = "lblPractical";
            this.lblPractical.Size = new Size(57, 15);
            this.lblPractical.TabIndex = 2;
            this.lblPractical.Text = "Practical:";
            // 
            // txtPracticalMarks
            // 
            this.txtPracticalMarks.BorderStyle = BorderStyle.FixedSingle;
            this.txtPracticalMarks.Location = new Point(191, 16);
            this.txtPracticalMarks.Name = "txtPracticalMarks";
            this.txtPracticalMarks.Size = new Size(70, 23);
            this.txtPracticalMarks.TabIndex = 3;
            // 
            // lblIA
            // 
            this.lblIA.AutoSize = true;
            this.lblIA.Location = new Point(270, 20);
            this.lblIA.Name = "lblIA";
            this.lblIA.Size = new Size(22, 15);
            this.lblIA.TabIndex = 4;
            this.lblIA.Text = "IA:";
            // 
            // txtIAMarks
            // 
            this.txtIAMarks.BorderStyle = BorderStyle.FixedSingle;
            this.txtIAMarks.Location = new Point(295, 16);
            this.txtIAMarks.Name = "txtIAMarks";
            this.txtIAMarks.Size = new Size(70, 23);
            this.txtIAMarks.TabIndex = 5;
            // 
            // lblTotalMarks
            // 
            this.lblTotalMarks.AutoSize = true;
            this.lblTotalMarks.Location = new Point(369, 20);
            this.lblTotalMarks.Name = "lblTotalMarks";
            this.lblTotalMarks.Size = new Size(37, 15);
            this.lblTotalMarks.TabIndex = 6;
            this.lblTotalMarks.Text = "Total:";
            // 
            // txtTotalMarks
            // 
            this.txtTotalMarks.BackColor = Color.Lavender;
            this.txtTotalMarks.BorderStyle = BorderStyle.FixedSingle;
            this.txtTotalMarks.Location = new Point(409, 16);
            this.txtTotalMarks.Name = "txtTotalMarks";
            this.txtTotalMarks.ReadOnly = true;
            this.txtTotalMarks.Size = new Size(70, 23);
            this.txtTotalMarks.TabIndex = 7;
            // 
            // frmMarksEntry
            // 
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(1123, 640);
            this.Controls.Add(this.panel1);
            this.Name = "frmMarksEntry";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "📘 Marks Entry";
            this.Load += new EventHandler(this.frmMarksEntry_Load);
            ((System.ComponentModel.ISupportInitialize)this.dgvMarks).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpMarks.ResumeLayout(false);
            this.grpMarks.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reads a column as text, giving "" when the table lacks the column, so LoadMarksList
        /// copes with tables that do not carry every field.
        /// </summary>
        internal static string Col(DataRow r, string c)
        {
            if (!r.Table.Columns.Contains(c)) return "";
            // A database null becomes "" through DBNull's ToString, which the blank-total fallback
            // in LoadMarksList relies on.
            return r[c]?.ToString() ?? "";
        }
    }
}
