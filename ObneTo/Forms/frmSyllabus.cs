/*
 * Maintains syllabus chapters, each tying a class and a subject to a chapter name, description and
 * active flag, listed in a searchable grid. selectedId is the mode switch the handlers share: null
 * means Save inserts a new row, and a value means Save updates that row. Clicking a grid row sets
 * it, and ClearForm resets it. Every successful save or delete clears the form and reloads the
 * grid, and guest sessions get the screen locked and watermarked once loading is done.
 */
using System;
using System.Data;
using System.Windows.Forms;
using EldaNix;

namespace ObneTo.Forms
{
    public partial class frmSyllabus : Form
    {
        /// <summary>
        /// Key of the chapter picked in the grid; it stays null until a row is clicked and goes
        /// back to null after any clear, save or delete.
        /// </summary>
        private int? selectedId = null;

        public frmSyllabus()
        {
            InitializeComponent();
        }

        private void frmSyllabus_Load(object sender, EventArgs e)
        {
            // The table and the default classes are ensured before the combo boxes query them.
            AcademicsHelper.EnsureSyllabusTable();
            AcademicsHelper.EnsureDefaultClasses();

            // Binding a data source selects the first item, so ClearForm below resets both combos
            // to no selection, and Save's check then requires a deliberate choice.
            cmbClass.DataSource = AcademicsHelper.GetClasses();
            cmbClass.DisplayMember = "ClassName";
            cmbClass.ValueMember = "ClassId";

            cmbSubject.DataSource = AcademicsHelper.GetSubjects();
            cmbSubject.DisplayMember = "SubjectName";
            cmbSubject.ValueMember = "SubjectId";

            ClearForm();
            LoadSyllabus();

            // The lock and watermark are applied only after the grid has been filled.
            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
            }
        }

        private void LoadSyllabus(string keyword = "")
        {
            dgvSyllabus.DataSource = AcademicsHelper.GetSyllabus(keyword);
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke reruns the query with the trimmed text; an empty box passes "", the
            // same as the default.
            LoadSyllabus(txtSearch.Text.Trim());
        }

        // ✅ Save (insert / update)
        private void btnSave_Click(object sender, EventArgs e)
        {
            // SelectedValue is null while a combo sits at index -1, which is how ClearForm leaves
            // it and how a grid row with an unmatched name leaves it.
            if (cmbClass.SelectedValue == null || cmbSubject.SelectedValue == null || string.IsNullOrWhiteSpace(txtChapter.Text))
            {
                MessageBox.Show("⚠ Please select class, subject and enter chapter name!", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The INSERT stamps CreatedAt with SQL datetime('now'), and the UPDATE leaves
            // CreatedAt untouched; @id is passed in both cases, but only the UPDATE text refers to
            // it.
            string sql = selectedId == null
                ? @"INSERT INTO Syllabus (ClassId, SubjectId, ChapterName, Description, IsActive, CreatedAt)
                    VALUES (@cls, @sub, @ch, @desc, @active, datetime('now'));"
                : @"UPDATE Syllabus SET ClassId=@cls, SubjectId=@sub, ChapterName=@ch,
                    Description=@desc, IsActive=@active WHERE SyllabusId=@id;";

            int rows = AppMasterHelper.Database.ExecuteNonQuery(sql,
                ("@id", selectedId),
                ("@cls", cmbClass.SelectedValue),
                ("@sub", cmbSubject.SelectedValue),
                ("@ch", txtChapter.Text.Trim()),
                ("@desc", txtDescription.Text.Trim()),
                ("@active", chkIsActive.Checked ? 1 : 0));

            // A count of 0, for example an UPDATE whose SyllabusId no longer exists, lands in the
            // failure branch and keeps the form filled for another try.
            if (rows > 0)
            {
                MessageBox.Show("✅ Syllabus saved successfully!", "Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ClearForm();
                LoadSyllabus();
            }
            else
            {
                MessageBox.Show("❌ Save failed. Please try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ✅ Row click → edit
        private void dgvSyllabus_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the column header row.
            if (e.RowIndex < 0) return;

            var row = dgvSyllabus.Rows[e.RowIndex];
            selectedId = Convert.ToInt32(row.Cells["SyllabusId"].Value);
            // Class and subject are matched by exact display text, so the grid's ClassName and
            // SubjectName must equal the combo entries; with no match FindStringExact returns -1
            // and the combo shows nothing.
            cmbClass.SelectedIndex = cmbClass.FindStringExact(row.Cells["ClassName"].Value?.ToString() ?? "");
            cmbSubject.SelectedIndex = cmbSubject.FindStringExact(row.Cells["SubjectName"].Value?.ToString() ?? "");
            txtChapter.Text = row.Cells["ChapterName"].Value?.ToString() ?? "";
            txtDescription.Text = row.Cells["Description"].Value?.ToString() ?? "";
            // The box is ticked only when the stored flag converts to 1.
            chkIsActive.Checked = Convert.ToInt32(row.Cells["IsActive"].Value) == 1;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (selectedId == null)
            {
                MessageBox.Show("⚠ Please select a record to delete.", "Delete", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("🗑 Are you sure to delete this chapter?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The affected-row count is not checked; the success message shows whenever the
                // statement returns.
                AppMasterHelper.Database.ExecuteNonQuery("DELETE FROM Syllabus WHERE SyllabusId=@id;", ("@id", selectedId));
                MessageBox.Show("✅ Record deleted!", "Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ClearForm();
                LoadSyllabus();
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        private void ClearForm()
        {
            // Returns the form to insert mode; Active starts ticked, matching its designer
            // default.
            selectedId = null;
            cmbClass.SelectedIndex = -1;
            cmbSubject.SelectedIndex = -1;
            txtChapter.Clear();
            txtDescription.Clear();
            chkIsActive.Checked = true;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
