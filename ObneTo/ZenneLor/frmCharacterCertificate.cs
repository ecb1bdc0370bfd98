/*
 * Edits character certificate records in a SQLite table: a grid lists the non-deleted rows, a
 * search box filters them live, and the text boxes above serve both for new entries and for
 * changing the row last clicked in the grid. The shared field editCertId sets the mode, where 0
 * means Save inserts and any other value means Save updates and Delete soft-deletes that
 * certificate. Clicking a row sets it, and ClearForm resets it to 0 after each save or delete,
 * followed by a reload of the grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using EldaNix;

namespace ZenneLor
{
    public partial class frmCharacterCertificate : Form
    {
        /// <summary>
        /// 0 means no row is selected. Otherwise it holds the CertificateId taken from the clicked
        /// grid row.
        /// </summary>
        private int editCertId = 0;

        public frmCharacterCertificate()
        {
            InitializeComponent();
            // Runs before the first LoadCertificates, which queries the file at
            // AppMasterHelper.Database.Path.
            AppMasterHelper.Database.Initialize();
            SetupGrid();
            LoadCertificates("");

            // These handlers are attached only after the first load, so that load is not repeated
            // by a TextChanged event.
            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvChar.CellClick += dgvChar_CellClick;
        }

        /// <summary>
        /// Each call builds a new connection, and every caller opens it and disposes it in a using
        /// block.
        /// </summary>
        private SQLiteConnection GetConnection()
            => new SQLiteConnection("Data Source=" + AppMasterHelper.Database.Path + ";Version=3;");

        // ✅ LOAD + SEARCH
        private void LoadCertificates(string search = "")
        {
            using (var con = GetConnection())
            {
                con.Open();

                // IFNULL counts rows with a NULL IsDeleted as live. The search "12" becomes
                // "%12%", matching class "12A" or admission number "A-120". An empty search
                // becomes "%%", which lists every live row where at least one of the three columns
                // is not NULL. Save stores IssueDate as yyyy-MM-dd text, so sorting that text
                // newest first also sorts by date.
                string sql = @"
SELECT CertificateId, StudentName, FatherName,
       ClassName, Section, AdmissionNo,
       CharacterRemarks, IssueDate
FROM Character_Certificate
WHERE IFNULL(IsDeleted,0)=0
AND (StudentName LIKE @s OR AdmissionNo LIKE @s OR ClassName LIKE @s)
ORDER BY IssueDate DESC";

                using (var da = new SQLiteDataAdapter(sql, con))
                {
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    dgvChar.DataSource = dt;
                }
            }
        }

        // ✅ SAVE / UPDATE
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtStudentName.Text))
            {
                MessageBox.Show("Student Name required");
                return;
            }

            using (var con = GetConnection())
            {
                // Mode: with editCertId 0 the INSERT sets IsDeleted to 0 and CreatedOn to today.
                // Any other value runs an UPDATE that leaves those two columns unchanged.
                con.Open();

                string sql = editCertId == 0
                ? @"
INSERT INTO Character_Certificate
(StudentName,FatherName,ClassName,Section,AdmissionNo,
 CharacterRemarks,IssueDate,IsDeleted,CreatedOn)
VALUES
(@n,@f,@c,@s,@a,@r,@i,0,@dt)
"
                : @"
UPDATE Character_Certificate SET
StudentName=@n,
FatherName=@f,
ClassName=@c,
Section=@s,
AdmissionNo=@a,
CharacterRemarks=@r,
IssueDate=@i
WHERE CertificateId=@id
";

                using (var cmd = new SQLiteCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@n", txtStudentName.Text.Trim());
                    cmd.Parameters.AddWithValue("@f", txtFatherName.Text.Trim());
                    cmd.Parameters.AddWithValue("@c", txtClass.Text.Trim());
                    cmd.Parameters.AddWithValue("@s", txtSection.Text.Trim());
                    cmd.Parameters.AddWithValue("@a", txtAdmissionNo.Text.Trim());
                    cmd.Parameters.AddWithValue("@r", txtRemarks.Text.Trim());
                    cmd.Parameters.AddWithValue("@i", dtpIssue.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@dt", DateTime.Now.ToString("yyyy-MM-dd"));

                    // @id is added only for the UPDATE, the only statement that uses it.
                    if (editCertId > 0)
                        cmd.Parameters.AddWithValue("@id", editCertId);

                    cmd.ExecuteNonQuery();
                }

                // This message must be chosen before ClearForm sets editCertId back to 0, or an
                // update would be reported as a save.
                MessageBox.Show(editCertId == 0
                    ? "Character Certificate Saved ✔"
                    : "Character Certificate Updated ✔");

                ClearForm();
                // Reloads with an empty filter, so the grid shows all rows even if text is still
                // in the search box.
                LoadCertificates("");
            }
        }

        // ✅ SOFT DELETE
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Without a clicked row there is nothing to delete, so nothing happens.
            if (editCertId == 0) return;

            using (var con = GetConnection())
            {
                con.Open();

                // The row stays in the table, and the IsDeleted filter in LoadCertificates hides
                // it from then on.
                string sql = "UPDATE Character_Certificate SET IsDeleted=1 WHERE CertificateId=@id";

                using (var cmd = new SQLiteCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@id", editCertId);
                    cmd.ExecuteNonQuery();
                }

                MessageBox.Show("Character Certificate Deleted ✔");
                ClearForm();
                LoadCertificates("");
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
            => LoadCertificates(txtSearch.Text.Trim());

        private void dgvChar_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 means the column header was clicked.
            if (e.RowIndex < 0) return;

            var r = dgvChar.Rows[e.RowIndex];

            // Cells are looked up by the column Name values that SetupGrid sets.
            editCertId = Convert.ToInt32(r.Cells["CertificateId"].Value);

            txtStudentName.Text = r.Cells["StudentName"].Value.ToString();
            txtFatherName.Text = r.Cells["FatherName"].Value.ToString();
            txtClass.Text = r.Cells["ClassName"].Value.ToString();
            txtSection.Text = r.Cells["Section"].Value.ToString();
            txtAdmissionNo.Text = r.Cells["AdmissionNo"].Value.ToString();
            txtRemarks.Text = r.Cells["CharacterRemarks"].Value.ToString();
            // Parses back the yyyy-MM-dd text that Save wrote.
            dtpIssue.Value = DateTime.Parse(r.Cells["IssueDate"].Value.ToString());
        }

        private void SetupGrid()
        {
            dgvChar.Columns.Clear();

            dgvChar.ReadOnly = true;
            dgvChar.AllowUserToAddRows = false;
            dgvChar.AllowUserToDeleteRows = false;
            dgvChar.RowHeadersVisible = false;
            dgvChar.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Turning off auto-generation limits the grid to the eight columns below, each bound
            // through its DataPropertyName to a column of the query's result.
            dgvChar.AutoGenerateColumns = false;

            dgvChar.ColumnHeadersDefaultCellStyle.BackColor = Color.Gainsboro;
            dgvChar.ColumnHeadersDefaultCellStyle.Font =
                new Font("Segoe UI", 9, FontStyle.Bold);

            dgvChar.Columns.Add(Col("CertificateId", "ID", "CertificateId", 50));
            dgvChar.Columns.Add(Col("StudentName", "Student Name", "StudentName", 160));
            dgvChar.Columns.Add(Col("FatherName", "Father Name", "FatherName", 160));
            dgvChar.Columns.Add(Col("ClassName", "Class", "ClassName", 60));
            dgvChar.Columns.Add(Col("Section", "Section", "Section", 50));
            dgvChar.Columns.Add(Col("AdmissionNo", "Adm No", "AdmissionNo", 90));
            dgvChar.Columns.Add(Col("CharacterRemarks", "Character", "CharacterRemarks", 267));
            dgvChar.Columns.Add(Col("IssueDate", "Issue Date", "IssueDate", 100));
        }

        private DataGridViewTextBoxColumn Col(string name, string header, string dp, int width)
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

        /// <summary>
        /// Puts the form back in insert mode with empty fields and today's date.
        /// </summary>
        private void ClearForm()
        {
            editCertId = 0;
            txtStudentName.Clear();
            txtFatherName.Clear();
            txtClass.Clear();
            txtSection.Clear();
            txtAdmissionNo.Clear();
            txtRemarks.Clear();
            dtpIssue.Value = DateTime.Today;
        }
    }
}
