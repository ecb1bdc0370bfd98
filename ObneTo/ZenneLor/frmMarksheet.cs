/*
 * Lets a user add, edit, soft-delete and search marksheet rows in a SQLite Marksheet table from
 * one form. The constructor prepares the database, builds fixed grid columns and loads the rows,
 * and typing in the search box reloads the grid with a filter. Clicking a grid row copies its
 * values into the inputs and stores its id in editId, which turns Save from an insert into an
 * update and lets Delete act. After each save or delete, ClearForm resets editId to 0 and the grid
 * is reloaded.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using static EldaNix.AppMasterHelper;

namespace ZenneLor
{
    public partial class frmMarksheet : Form
    {
        /// <summary>
        /// Id of the row picked in the grid; 0 means none is picked, so Save inserts a new row and
        /// Delete does nothing.
        /// </summary>
        int editId = 0;

        public frmMarksheet()
        {
            InitializeComponent();

            Database.Initialize();
            // SetupGrid has to run before the first load: with AutoGenerateColumns off, binding
            // shows only the columns declared there.
            SetupGrid();
            LoadMarksheets();

            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvMarks.CellClick += dgvMarks_CellClick;
        }

        SQLiteConnection GetConnection()
        {
            // A new connection is built on each call, and every caller opens it and disposes it
            // through its own using block.
            return new SQLiteConnection(
                "Data Source=" + Database.Path + ";Version=3;");
        }

        // ================= LOAD =================

        void LoadMarksheets(string search = "")
        {
            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // IFNULL lets rows whose IsDeleted is NULL still show. Dates are stored as
                // yyyy-MM-dd text, so sorting the text descending puts the newest issue date
                // first.
                string query = @"
SELECT MarksheetId, StudentName, FatherName,
       ClassName, Section, RollNo,
       ExamName, Subject,
       MarksObtained, MaxMarks,
       ResultStatus, IssueDate
FROM Marksheet
WHERE IFNULL(IsDeleted,0)=0
AND (
    StudentName LIKE @s OR
    RollNo LIKE @s OR
    ExamName LIKE @s OR
    ClassName LIKE @s
)
ORDER BY IssueDate DESC";

                using (SQLiteDataAdapter da =
                       new SQLiteDataAdapter(query, con))
                {
                    // The text is wrapped in % so it can match anywhere in the value; "ali"
                    // becomes "%ali%". An empty search becomes "%%", which matches any non-NULL
                    // value, so a row with all four searched columns NULL is not listed.
                    da.SelectCommand.Parameters.AddWithValue(
                        "@s", "%" + search + "%");

                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    // Each load binds a new DataTable in place of the old one, while the columns
                    // from SetupGrid stay.
                    dgvMarks.DataSource = dt;
                }
            }
        }

        // ================= SAVE =================

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the student name and the two mark fields are checked, so the other text fields
            // may be saved empty.
            if (string.IsNullOrWhiteSpace(txtStudentName.Text))
            {
                MessageBox.Show("Student Name required");
                return;
            }

            decimal mo, mm;
            // Parsing uses the current culture, so "45.5" parses where '.' is the decimal
            // separator.
            if (!decimal.TryParse(txtMarksObtained.Text, out mo) ||
                !decimal.TryParse(txtMaxMarks.Text, out mm))
            {
                MessageBox.Show("Marks Obtained and Max Marks must be numeric");
                return;
            }

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                string query = editId == 0 ?
@"
INSERT INTO Marksheet
(StudentName,FatherName,ClassName,Section,RollNo,
 ExamName,Subject,MarksObtained,MaxMarks,
 ResultStatus,IssueDate,IsDeleted,CreatedOn)
VALUES
(@n,@f,@c,@s,@r,@e,@sub,@mo,@mm,@rs,@i,0,@dt)
" :
@"
UPDATE Marksheet SET
StudentName=@n,
FatherName=@f,
ClassName=@c,
Section=@s,
RollNo=@r,
ExamName=@e,
Subject=@sub,
MarksObtained=@mo,
MaxMarks=@mm,
ResultStatus=@rs,
IssueDate=@i
WHERE MarksheetId=@id
";

                using (SQLiteCommand cmd =
                       new SQLiteCommand(query, con))
                {
                    cmd.Parameters.AddWithValue("@n", txtStudentName.Text.Trim());
                    cmd.Parameters.AddWithValue("@f", txtFatherName.Text.Trim());
                    cmd.Parameters.AddWithValue("@c", txtClass.Text.Trim());
                    cmd.Parameters.AddWithValue("@s", txtSection.Text.Trim());
                    cmd.Parameters.AddWithValue("@r", txtRollNo.Text.Trim());
                    cmd.Parameters.AddWithValue("@e", txtExamName.Text.Trim());
                    cmd.Parameters.AddWithValue("@sub", txtSubject.Text.Trim());
                    cmd.Parameters.AddWithValue("@mo", mo);
                    cmd.Parameters.AddWithValue("@mm", mm);
                    cmd.Parameters.AddWithValue("@rs", txtResultStatus.Text.Trim());
                    // Both dates are stored as yyyy-MM-dd text. CreatedOn is set only by the
                    // insert, so an update leaves it unchanged.
                    cmd.Parameters.AddWithValue("@i", dtpIssue.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@dt", DateTime.Now.ToString("yyyy-MM-dd"));

                    // Only the update statement uses @id, so the parameter is added only when a
                    // row is being edited.
                    if (editId > 0)
                        cmd.Parameters.AddWithValue("@id", editId);

                    cmd.ExecuteNonQuery();

                    // The message is picked before ClearForm resets editId, so it names the
                    // operation that just ran.
                    MessageBox.Show(editId == 0 ? "Marksheet Saved ✔" : "Marksheet Updated ✔");

                    ClearForm();
                    LoadMarksheets();
                }
            }
        }

        // ================= DELETE =================

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // With no row picked from the grid, Delete returns without a message.
            if (editId == 0)
                return;

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // Soft delete: the row stays in the table, and the IsDeleted filter in
                // LoadMarksheets hides it.
                string query =
                    "UPDATE Marksheet SET IsDeleted=1 WHERE MarksheetId=@id";

                using (SQLiteCommand cmd = new SQLiteCommand(query, con))
                {
                    cmd.Parameters.AddWithValue("@id", editId);
                    cmd.ExecuteNonQuery();

                    MessageBox.Show("Marksheet Deleted ✔");

                    ClearForm();
                    LoadMarksheets();
                }
            }
        }

        // ================= SEARCH =================

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Every change to the text, each keystroke included, runs a new query.
            LoadMarksheets(txtSearch.Text.Trim());
        }

        // ================= GRID CLICK =================

        private void dgvMarks_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the column header row gives a RowIndex of -1.
            if (e.RowIndex < 0) return;

            DataGridViewRow r = dgvMarks.Rows[e.RowIndex];
            DataRowView row = (DataRowView)r.DataBoundItem;

            editId = Convert.ToInt32(r.Cells["MarksheetId"].Value);

            txtStudentName.Text = r.Cells["StudentName"].Value.ToString();
            // FatherName and Section have no grid columns, so they are read from the bound
            // DataRowView; the other fields come from cells looked up by the column names set in
            // SetupGrid.
            txtFatherName.Text = row["FatherName"].ToString();
            txtClass.Text = r.Cells["ClassName"].Value.ToString();
            txtSection.Text = row["Section"].ToString();
            txtRollNo.Text = r.Cells["RollNo"].Value.ToString();
            txtExamName.Text = r.Cells["ExamName"].Value.ToString();
            txtSubject.Text = r.Cells["Subject"].Value.ToString();
            txtMarksObtained.Text = r.Cells["MarksObtained"].Value.ToString();
            txtMaxMarks.Text = r.Cells["MaxMarks"].Value.ToString();
            txtResultStatus.Text = r.Cells["ResultStatus"].Value.ToString();
            // The stored yyyy-MM-dd text is parsed back into the picker.
            dtpIssue.Value = DateTime.Parse(r.Cells["IssueDate"].Value.ToString());
        }

        // ================= GRID =================

        private void SetupGrid()
        {
            dgvMarks.Columns.Clear();

            dgvMarks.ReadOnly = true;
            dgvMarks.AllowUserToAddRows = false;
            dgvMarks.AllowUserToDeleteRows = false;
            dgvMarks.RowHeadersVisible = false;
            dgvMarks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Any cell looked up by name in dgvMarks_CellClick must match a column Name added
            // below.
            dgvMarks.AutoGenerateColumns = false;

            dgvMarks.ColumnHeadersDefaultCellStyle.BackColor = Color.Gainsboro;
            dgvMarks.ColumnHeadersDefaultCellStyle.Font =
                new Font("Segoe UI", 9, FontStyle.Bold);

            dgvMarks.Columns.Add(Col("MarksheetId", "ID", "MarksheetId", 50));
            dgvMarks.Columns.Add(Col("StudentName", "Student", "StudentName", 150));
            dgvMarks.Columns.Add(Col("ClassName", "Class", "ClassName", 70));
            dgvMarks.Columns.Add(Col("RollNo", "Roll", "RollNo", 70));
            dgvMarks.Columns.Add(Col("ExamName", "Exam", "ExamName", 120));
            dgvMarks.Columns.Add(Col("Subject", "Subject", "Subject", 120));
            dgvMarks.Columns.Add(Col("MarksObtained", "Marks", "MarksObtained", 70));
            dgvMarks.Columns.Add(Col("MaxMarks", "Max", "MaxMarks", 70));
            dgvMarks.Columns.Add(Col("ResultStatus", "Result", "ResultStatus", 90));
            dgvMarks.Columns.Add(Col("IssueDate", "Issue Date", "IssueDate", 90));
        }

        /// <summary>
        /// name is the key for looking up cells; dp must match a column name in the query's result
        /// so that binding fills the column.
        /// </summary>
        DataGridViewTextBoxColumn Col(
            string name,
            string header,
            string dp,
            int width)
        {
            return new DataGridViewTextBoxColumn
            {
                Name = name,
                HeaderText = header,
                DataPropertyName = dp,
                Width = width,
                ReadOnly = true
            };
        }

        // ================= CLEAR =================

        void ClearForm()
        {
            editId = 0;

            txtStudentName.Clear();
            txtFatherName.Clear();
            txtClass.Clear();
            txtSection.Clear();
            txtRollNo.Clear();
            txtExamName.Clear();
            txtSubject.Clear();
            txtMarksObtained.Clear();
            txtMaxMarks.Clear();
            txtResultStatus.Clear();

            // Today's date becomes the default issue date for the next entry.
            dtpIssue.Value = DateTime.Today;
        }
    }
}
