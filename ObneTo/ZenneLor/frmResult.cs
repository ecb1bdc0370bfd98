/*
 * Lists exam results and lets the user regenerate a session's results or edit the grade, status
 * and remarks of one clicked row. selectedId and selectedRow hold that row, and 0 and null mean
 * nothing is selected. ClearForm resets both after each generate, save or delete, before the grid
 * is reloaded. On save, the identity and mark fields are sent back exactly as they were in the
 * clicked row, and only the three editable controls supply new values.
 */
using System;
using System.Data;
using System.Windows.Forms;
using EldaNix;

namespace ZenneLor
{
    public partial class frmResult : Form
    {
        /// <summary>
        /// Save and Delete refuse to run while this is zero.
        /// </summary>
        private int selectedId = 0;
        private DataRow selectedRow;

        public frmResult()
        {
            InitializeComponent();
        }

        private void frmResult_Load(object sender, EventArgs e)
        {
            ResultHelper.EnsureTable();

            cmbSession.Items.AddRange(AppMasterHelper.Session.GetList().ToArray());
            if (cmbSession.Items.Count > 0) cmbSession.SelectedIndex = 0;
            cmbGrade.Items.AddRange(new object[] { "A+", "A", "B+", "B", "C+", "C", "D", "F" });
            cmbStatus.Items.AddRange(new object[] { "Pass", "Fail" });

            LoadResults();

            // The lock and watermark for guests are applied after the grid is filled.
            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
            }
        }

        private void LoadResults(string filter = "")
        {
            DataTable dt = ResultHelper.GetList(filter);
            dgvResult.DataSource = dt;
            // Columns are generated from the returned table, so this step relies on a column named
            // Percentage. With it, 78.456 is shown as 78.46.
            dgvResult.Columns["Percentage"].DefaultCellStyle.Format = "0.00";
            lblTotal.Text = $"Total Records: {dt.Rows.Count}";
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            LoadResults(txtSearch.Text.Trim());
        }

        // ✅ Generate results of the session from Exam_Marks
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(cmbSession.Text))
            {
                MessageBox.Show("⚠ Please select session!");
                return;
            }

            if (ResultHelper.GenerateFromMarks(cmbSession.Text))
                MessageBox.Show("✅ Result generated successfully!");
            else
                MessageBox.Show("❌ Result generation failed.");

            // The grid gets a new table here, so the old selectedRow would belong to rows no
            // longer shown. Clearing first keeps Save from using it.
            ClearForm();
            LoadResults();
        }

        // ✅ Row click → edit remarks / grade / status
        private void dgvResult_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index below zero means the column header was clicked.
            if (e.RowIndex < 0) return;

            // The cast works because the grid is bound to a DataTable, whose rows are bound as
            // DataRowView items.
            selectedRow = ((DataRowView)dgvResult.Rows[e.RowIndex].DataBoundItem).Row;
            selectedId = Convert.ToInt32(selectedRow["Id"]);
            lblStudent.Text = $"Student: {selectedRow["StudentId"]}   Class: {selectedRow["ClassName"]}-{selectedRow["Section"]}   " +
                              $"Total: {selectedRow["TotalMarks"]}   %: {selectedRow["Percentage"]:0.00}";
            cmbGrade.Text = selectedRow["Grade"].ToString();
            cmbStatus.Text = selectedRow["ResultStatus"].ToString();
            txtRemarks.Text = selectedRow["Remarks"].ToString();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (selectedId == 0)
            {
                MessageBox.Show("⚠ Please select a result to edit.");
                return;
            }

            bool ok = ResultHelper.Save(selectedId,
                selectedRow["StudentId"].ToString(),
                selectedRow["ClassName"].ToString(),
                selectedRow["Section"].ToString(),
                selectedRow["Session"].ToString(),
                Convert.ToDouble(selectedRow["TotalMarks"]),
                Convert.ToDouble(selectedRow["Percentage"]),
                cmbGrade.Text.Trim(),
                cmbStatus.Text.Trim(),
                txtRemarks.Text.Trim());

            MessageBox.Show(ok ? "✅ Result saved successfully!" : "❌ Save failed. Please try again.");
            ClearForm();
            LoadResults();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (selectedId == 0)
            {
                MessageBox.Show("⚠ Please select a result to delete.");
                return;
            }

            // Answering No leaves the selection untouched. On Yes the form is cleared and reloaded
            // even if Delete returns false, and only a successful delete shows a message.
            if (MessageBox.Show("🗑 Delete this result?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (ResultHelper.Delete(selectedId))
                    MessageBox.Show("✅ Record deleted!");
                ClearForm();
                LoadResults();
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        private void ClearForm()
        {
            selectedId = 0;
            selectedRow = null;
            lblStudent.Text = "Select a result from the list to edit.";
            cmbGrade.Text = "";
            cmbStatus.Text = "";
            txtRemarks.Clear();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
