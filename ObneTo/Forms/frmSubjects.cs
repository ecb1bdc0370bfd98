/*
 * Manages subject records in a grid-and-form screen. The grid is filled from
 * AcademicsHelper.GetSubjects and refreshed on every search keystroke. Clicking a row copies its
 * values into the input fields and stores its id in selectedId, so the next save passes that id to
 * AcademicsHelper.SaveSubject. After a successful save or delete, the form is cleared, which
 * resets selectedId to null, and the grid is reloaded unfiltered. Export writes whatever table the
 * grid is currently bound to.
 */
using System;
using System.Data;
using System.Windows.Forms;
using EldaNix;

namespace ObneTo.Forms
{
    public partial class frmSubjects : Form
    {
        /// <summary>
        /// Holds the id of the row last clicked. It is null when no row is picked, and
        /// btnDelete_Click refuses to run in that case. SaveRecord passes it unchanged to
        /// SaveSubject.
        /// </summary>
        private int? selectedId = null;

        public frmSubjects()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because that call creates dgvSubjects.
            SetupGrid();
        }

        private void frmSubjects_Load(object sender, EventArgs e)
        {
            // Replaces the title text set in the designer.
            this.Text = "📘 Subject Master | Nordeno School ERP";
            LoadSubjects();
        }

        // ✅ Table styling
        private void SetupGrid()
        {
            // With auto-generation off, only the five columns added below are shown. Each one is
            // matched to the bound table by its DataPropertyName, so table fields without a
            // matching column stay hidden.
            dgvSubjects.AutoGenerateColumns = false;
            dgvSubjects.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvSubjects.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSubjects.MultiSelect = false;
            dgvSubjects.AllowUserToResizeColumns = true;
            dgvSubjects.AllowUserToResizeRows = false;
            dgvSubjects.AllowUserToAddRows = false;
            dgvSubjects.AllowUserToDeleteRows = false;
            dgvSubjects.ReadOnly = true;
            dgvSubjects.RowHeadersVisible = false;
            dgvSubjects.ScrollBars = ScrollBars.Both;
            dgvSubjects.Font = new System.Drawing.Font("Segoe UI", 10F);
            dgvSubjects.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            dgvSubjects.RowTemplate.Height = 22;

            dgvSubjects.Columns.Clear();
            // The Name values here are the keys that dgvSubjects_CellClick uses to read cells, so
            // renaming a column breaks the row click.
            dgvSubjects.Columns.Add(new DataGridViewTextBoxColumn { Name = "SubjectId", HeaderText = "ID", DataPropertyName = "SubjectId", Width = 60 });
            dgvSubjects.Columns.Add(new DataGridViewTextBoxColumn { Name = "SubjectName", HeaderText = "Subject Name", DataPropertyName = "SubjectName", Width = 200 });
            dgvSubjects.Columns.Add(new DataGridViewTextBoxColumn { Name = "SubjectCode", HeaderText = "Code", DataPropertyName = "SubjectCode", Width = 100 });
            dgvSubjects.Columns.Add(new DataGridViewTextBoxColumn { Name = "Notes", HeaderText = "Notes", DataPropertyName = "Notes", Width = 250 });
            dgvSubjects.Columns.Add(new DataGridViewCheckBoxColumn { Name = "IsActive", HeaderText = "Active", DataPropertyName = "IsActive", Width = 80 });
        }

        private void LoadSubjects(string keyword = "")
        {
            // Rebinds the grid on every call. An empty keyword is passed as is, and whatever
            // filtering it implies is left to GetSubjects.
            dgvSubjects.DataSource = AcademicsHelper.GetSubjects(keyword);
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, so each typed character causes a fresh GetSubjects call.
            // Trimming means "  math " searches for "math".
            LoadSubjects(txtSearch.Text.Trim());
        }

        // ✅ Add / Update record
        private void btnAdd_Click(object sender, EventArgs e)
        {
            SaveRecord();
        }

        private void SaveRecord()
        {
            try
            {
                // Only the name is required; the code and notes fields may be empty.
                if (string.IsNullOrWhiteSpace(txtSubjectName.Text))
                {
                    MessageBox.Show("⚠ Please enter subject name!", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // All text fields are trimmed before being sent.
                bool ok = AcademicsHelper.SaveSubject(
                    selectedId, 0,
                    txtSubjectName.Text.Trim(),
                    txtSubjectCode.Text.Trim(),
                    txtNotes.Text.Trim(),
                    chkIsActive.Checked
                );

                if (ok)
                {
                    MessageBox.Show("✅ Subject saved successfully!", "Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Clearing here resets selectedId, so a second click on Save without picking a
                    // row is sent with a null id.
                    ClearForm();
                    // Reloads with no keyword, so any text left in the search box no longer
                    // matches the rows shown.
                    LoadSubjects();
                }
                else
                {
                    MessageBox.Show("❌ Save failed. Please try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Unexpected error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ✅ Row click event
        private void dgvSubjects_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 means a header click, which is ignored.
            if (e.RowIndex >= 0)
            {
                var row = dgvSubjects.Rows[e.RowIndex];
                selectedId = Convert.ToInt32(row.Cells["SubjectId"].Value);
                txtSubjectName.Text = row.Cells["SubjectName"].Value.ToString();
                txtSubjectCode.Text = row.Cells["SubjectCode"].Value.ToString();
                txtNotes.Text = row.Cells["Notes"].Value.ToString();
                chkIsActive.Checked = Convert.ToBoolean(row.Cells["IsActive"].Value);
            }
        }

        // ✅ Delete
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (selectedId == null)
            {
                MessageBox.Show("⚠ Please select a record to delete.", "Delete", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("🗑 Are you sure to delete this subject?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The form is cleared and reloaded only when DeleteSubject returns true.
                if (AcademicsHelper.DeleteSubject(selectedId.Value))
                {
                    MessageBox.Show("✅ Record deleted!", "Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ClearForm();
                    LoadSubjects();
                }
            }
        }

        // ✅ Clear
        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        private void ClearForm()
        {
            selectedId = null;
            txtSubjectName.Clear();
            txtSubjectCode.Clear();
            txtNotes.Clear();
            // Restores the checked default that the designer sets.
            chkIsActive.Checked = true;
        }

        // ✅ Export
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the table currently bound to the grid, so a search-filtered view exports
                // only the matching rows.
                var dt = (DataTable)dgvSubjects.DataSource;
                if (dt == null || dt.Rows.Count == 0)
                {
                    MessageBox.Show("⚠ No records to export.");
                    return;
                }

                // 🟢 Excel Export
                AppMasterHelper.Export.ToExcel(dt, "Subjects_Report");
                MessageBox.Show("📘 Exported to Excel successfully!");
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Export failed: " + ex.Message);
            }
        }

        // ✅ Exit
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
