/*
 * Moves students from one class to another and records each move. On load the form makes sure the
 * marks and promotion tables exist, fills the class and session pickers, builds the grid columns
 * and locks itself for guest sessions. Load reads the From class's students with their average and
 * latest-semester percentages into grid rows; Auto Select ticks rows that reach a typed minimum;
 * Promote rewrites each ticked student's class, logs a promotion row, then reloads the grid. The
 * grid column names set up in SetupGrid are the keys every later handler reads cells by, so they
 * must stay in step.
 */
using EldaNix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObneTo.Forms
{
    public partial class frmPromotion : Form
    {
        /// <summary>
        /// Raw query result from the last Load; each Load replaces it with a new table rather than
        /// adding to it.
        /// </summary>
        private DataTable studentTable = new DataTable();

        public frmPromotion()
        {
            InitializeComponent();
        }

        private void frmPromotion_Load(object sender, EventArgs e)
        {
            // Tables are ensured before anything queries them, and the grid columns must exist
            // before Load or Auto Select read cells by name.
            EnsureTables();
            LoadClassDropdowns();
            SetupGrid();
            // Guest mode — disable write operations
            if (AppSession.IsGuest) { FormLock.Lock(this); WatermarkHelper.Apply(this); }
        }

        // ✅ Ensure Tables
        private void EnsureTables()
        {
            AppMasterHelper.Database.EnsureTable("StudentMarks");
            AppMasterHelper.Database.EnsureTable("StudentPromotions");

            using (var conn = AppMasterHelper.Database.GetConnection())
            {
            }
        }

        // ✅ Load Class Lists
        private void LoadClassDropdowns()
        {
            try
            {
                // Both class pickers get the same list and prompt text; the From picker's text
                // drives the Load query.
                EldaNix.Helpers.UIHelper.FillClassCombo(cmbFromClass, "Select / Enter Class");
                EldaNix.Helpers.UIHelper.FillClassCombo(cmbToClass, "Select / Enter Class");
                EldaNix.Helpers.UIHelper.FillSessionCombo(cmbSessionFrom);
                EldaNix.Helpers.UIHelper.FillSessionCombo(cmbSessionTo);
                // Session defaults: From takes the first entry, To takes the second when there are
                // at least two, otherwise also the first, so with a single session both pickers
                // match.
                if (cmbSessionFrom.Items.Count > 0) cmbSessionFrom.SelectedIndex = 0;
                if (cmbSessionTo.Items.Count  > 1) cmbSessionTo.SelectedIndex   = 1;
                else if (cmbSessionTo.Items.Count > 0) cmbSessionTo.SelectedIndex = 0;

                // Default selection
                rdoManual.Checked = true;
            }
            catch (Exception ex)
            {
                // Any failure while filling the pickers is shown to the user and the form stays
                // open with whatever was filled.
                MessageBox.Show("⚠ Error loading class dropdowns:\n" + ex.Message);
            }
        }

        // ✅ Class Search / Filter
        private void FilterComboBox(ComboBox comboBox, string[] items)
        {
            string typedText = comboBox.Text.ToLower();
            // Filtering starts only from two typed characters; shorter text leaves the item list
            // untouched.
            if (typedText.Length < 2) return;

            // Case-insensitive substring match: typing "10" against "Class 1", "Class 10" and
            // "Class 100" keeps "Class 10" and "Class 100".
            string[] filtered = items.Where(c => c.ToLower().Contains(typedText)).ToArray();
            comboBox.Items.Clear();
            comboBox.Items.AddRange(filtered);
            comboBox.DroppedDown = true;
            // Replacing the items can move the caret, so it is put back at the end of the typed
            // text.
            comboBox.SelectionStart = comboBox.Text.Length;
            comboBox.SelectionLength = 0;
        }

        // ✅ Grid Setup
        private void SetupGrid()
        {
            // Columns are built by hand, so the value order in Rows.Add during Load must follow
            // this column order, ending with the Select checkbox.
            dgvPromotion.Columns.Clear();
            dgvPromotion.AutoGenerateColumns = false;
            dgvPromotion.AllowUserToAddRows = false;
            dgvPromotion.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPromotion.RowHeadersVisible = true;
            dgvPromotion.RowHeadersWidth = 50;
            dgvPromotion.RowTemplate.Height = 26;
            dgvPromotion.ColumnHeadersHeight = 34;
            dgvPromotion.MultiSelect = false;

            dgvPromotion.Columns.Add("Sr", "Sr"); dgvPromotion.Columns["Sr"].Width = 40;
            dgvPromotion.Columns.Add("StudentId", "Student ID"); dgvPromotion.Columns["StudentId"].Width = 75;
            dgvPromotion.Columns.Add("StudentName", "Student Name"); dgvPromotion.Columns["StudentName"].Width = 155;
            dgvPromotion.Columns.Add("Class", "Class"); dgvPromotion.Columns["Class"].Width = 60;
            dgvPromotion.Columns.Add("FatherName", "Father"); dgvPromotion.Columns["FatherName"].Width = 120;
            dgvPromotion.Columns.Add("Marks", "Marks"); dgvPromotion.Columns["Marks"].Width = 70;
            dgvPromotion.Columns.Add("OldPercent", "Old %"); dgvPromotion.Columns["OldPercent"].Width = 70;
            dgvPromotion.Columns.Add("NewPercent", "New %"); dgvPromotion.Columns["NewPercent"].Width = 70;
            dgvPromotion.Columns.Add("Division", "Division"); dgvPromotion.Columns["Division"].Width = 60;
            dgvPromotion.Columns.Add("Status", "Status"); dgvPromotion.Columns["Status"].Width = 80;

            var chkCol = new DataGridViewCheckBoxColumn();
            chkCol.HeaderText = "Select";
            chkCol.Name = "Select";
            chkCol.Width = 60;
            dgvPromotion.Columns.Add(chkCol);

            dgvPromotion.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            dgvPromotion.DefaultCellStyle.Font = new Font("Segoe UI", 9);
        }

        // ✅ Load Students
        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(cmbFromClass.Text))
            {
                MessageBox.Show("Please select or enter a class to load students.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (var conn = AppMasterHelper.Database.GetConnection())
            {
                conn.Open();

                // LEFT JOIN keeps students with no marks, and COALESCE turns their average into 0.
                // NewPercent is the percentage from the student's highest Semester row, or NULL
                // when there are none.
                using (var da = new System.Data.SQLite.SQLiteDataAdapter(@"SELECT s.StudentId, s.StudentName, s.Class, s.FatherName,
                   COALESCE(AVG(m.Percentage),0) AS OldPercent,
                   (SELECT m2.Percentage FROM StudentMarks m2 
                    WHERE m2.StudentId = s.StudentId 
                    ORDER BY m2.Semester DESC LIMIT 1) AS NewPercent
                   FROM Students s
                   LEFT JOIN StudentMarks m ON s.StudentId = m.StudentId
                   WHERE s.Class = @cls COLLATE NOCASE
                   GROUP BY s.StudentId, s.StudentName, s.Class, s.FatherName", conn))
                {
                    // The class is trimmed and compared with NOCASE, so " class 5" and "Class 5"
                    // load the same students.
                    string fromCls = cmbFromClass.Text.Trim();
                    da.SelectCommand.Parameters.AddWithValue("@cls", fromCls);

                    studentTable = new DataTable();
                    da.Fill(studentTable);

                    dgvPromotion.Rows.Clear();
                    int sr = 1;

                    foreach (DataRow row in studentTable.Rows)
                    {
                        // Percentages are stored in the grid as "0.00" strings; Auto Select parses
                        // NewPercent back from that text.
                        double oldPct = row["OldPercent"] == DBNull.Value ? 0 : Convert.ToDouble(row["OldPercent"]);
                        double newPct = row["NewPercent"] == DBNull.Value ? 0 : Convert.ToDouble(row["NewPercent"]);
                        string division = GetDivision(newPct);
                        // Status uses the latest percentage only: 32.99 gives "Fail", 33.00 gives
                        // "Eligible". It is display text and does not tick the Select box.
                        string status = newPct < 33 ? "Fail" : "Eligible";

                        int rowIndex = dgvPromotion.Rows.Add(
                            sr++,
                            row["StudentId"],
                            row["StudentName"],
                            row["Class"],
                            row["FatherName"],
                            "-",
                            oldPct.ToString("0.00"),
                            newPct.ToString("0.00"),
                            division,
                            status,
                            false
                        );

                        // Row colour comes from the same latest percentage that decides division
                        // and status.
                        ApplyRowColor(dgvPromotion.Rows[rowIndex], newPct);
                    }

                    // Every row is added unticked, so right after a load the label shows Eligible:
                    // 0 and all rows as not eligible.
                    UpdateTotalCounts();
                    if (studentTable.Rows.Count == 0)
                        MessageBox.Show($"No students found for class '{cmbFromClass.Text}'.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void ApplyRowColor(DataGridViewRow row, double percent)
        {
            row.DefaultCellStyle.BackColor = AppHelper.GetRowColor(percent);
        }

        private string GetDivision(double percent) => AppHelper.GetDivision(percent);

        // ✅ Auto Select Based on Marks
        private void btnAutoSelect_Click(object sender, EventArgs e)
        {
            // The minimum is parsed even while Manual is chosen and the box is disabled; whatever
            // text it holds is used.
            if (!double.TryParse(txtMinPercent.Text, out double minPercent))
            {
                MessageBox.Show("Please enter a valid minimum %.", "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int eligible = 0, notEligible = 0;
            foreach (DataGridViewRow row in dgvPromotion.Rows)
            {
                double newPct = Convert.ToDouble(row.Cells["NewPercent"].Value);
                // Every row's tick is overwritten, manual ticks included: with minimum 40, a row
                // at "39.50" is unticked and one at "40.00" ticked.
                bool pass = newPct >= minPercent;
                row.Cells["Select"].Value = pass;
                if (pass) eligible++; else notEligible++;
            }

            MessageBox.Show($"Auto selected {eligible} students.\nNot eligible: {notEligible}.",
                "Result", MessageBoxButtons.OK, MessageBoxIcon.Information);

            UpdateTotalCounts();
        }

        // ✅ Promote Selected Students
        private void btnPromote_Click(object sender, EventArgs e)
        {
            // The To picker is a drop-down list, so a selected index means its Text is one of the
            // filled items.
            if (cmbToClass.SelectedIndex == -1)
            {
                MessageBox.Show("Please select 'To Class' before promoting.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Only ticked rows are promoted; the Status column plays no part here.
            var selected = dgvPromotion.Rows
                .Cast<DataGridViewRow>()
                .Where(r => Convert.ToBoolean(r.Cells["Select"].Value))
                .ToList();

            if (selected.Count == 0)
            {
                MessageBox.Show("Please select at least one student to promote.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (var conn = AppMasterHelper.Database.GetConnection())
            {
                conn.Open();

                // For each student the class update and the log insert run as separate statements
                // on one open connection, in that order.
                foreach (var row in selected)
                {
                    string sid = row.Cells["StudentId"].Value.ToString();

                    // Update class
                    using (var cmd = new System.Data.SQLite.SQLiteCommand("UPDATE Students SET Class=@toClass, IsSynced=0 WHERE StudentId=@id;", conn))
                    {
                        // IsSynced is reset to 0 along with the new class.
                        cmd.Parameters.AddWithValue("@toClass", cmbToClass.Text);
                        cmd.Parameters.AddWithValue("@id", sid);
                        cmd.ExecuteNonQuery();
                    }

                    // Insert promotion record
                    using (var logCmd = new System.Data.SQLite.SQLiteCommand(@"INSERT INTO StudentPromotions
                (StudentId, FromClass, ToClass, FromSession, ToSession, PromotionType, Criteria, PromotedOn, Status)
                VALUES(@sid, @from, @to, @fs, @ts, @type, @cri, @date, 'Promoted')", conn))
                    {
                        logCmd.Parameters.AddWithValue("@sid", sid);
                        logCmd.Parameters.AddWithValue("@from", cmbFromClass.Text);
                        logCmd.Parameters.AddWithValue("@to", cmbToClass.Text);
                        logCmd.Parameters.AddWithValue("@fs", cmbSessionFrom.Text);
                        logCmd.Parameters.AddWithValue("@ts", cmbSessionTo.Text);
                        // Promotion type follows the radio choice, while Criteria stores the
                        // minimum-percent text as typed, even for a manual promotion.
                        logCmd.Parameters.AddWithValue("@type", rdoPercent.Checked ? "Percent" : "Manual");
                        logCmd.Parameters.AddWithValue("@cri", txtMinPercent.Text);
                        // Local time, written as sortable text.
                        logCmd.Parameters.AddWithValue("@date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        logCmd.ExecuteNonQuery();
                    }
                }

                MessageBox.Show($"✅ {selected.Count} Students Promoted Successfully!", "Promotion Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Reloading with the same From class drops students whose new class differs from
                // it, and rebuilds all rows unticked.
                btnLoad_Click(null, null);
            }
        }

        // ✅ Count Totals
        private void UpdateTotalCounts()
        {
            int total = dgvPromotion.Rows.Count;
            // "Eligible" here means ticked rows, so Eligible plus Not Eligible always equals the
            // grid's row count.
            int eligible = dgvPromotion.Rows.Cast<DataGridViewRow>()
                .Count(r => Convert.ToBoolean(r.Cells["Select"].Value));
            int notEligible = total - eligible;

            lblTotal.Text = $"Eligible: {eligible} | Not Eligible: {notEligible} | Total: {total}";
        }

        private void dgvPromotion_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is a header click and is ignored.
            if (e.RowIndex >= 0)
            {
                string id = dgvPromotion.Rows[e.RowIndex].Cells["StudentId"].Value.ToString();
                var frm = new frmProfile();
                // The student id is passed to the profile form only through its Tag.
                frm.Tag = id;
                // The profile is hosted as a child control filling the main window's container
                // instead of opening as its own window.
                frm.TopLevel = false;
                frm.Dock = DockStyle.Fill;
                Control panelContainer = ((Form)this.TopLevelControl).Controls["panelContainer"]; // before Clear takes this form out of it
                panelContainer.Controls.Clear();
                panelContainer.Controls.Add(frm);
                frm.Show();
            }
        }

        // ===== Radio Buttons =====
        private void rdoManual_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both checking and unchecking and sets the state without looking at Checked.
            txtMinPercent.Enabled = false;
        }

        private void rdoPercent_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the minimum-percent box whenever this button's Checked flag changes, in
            // either direction.
            txtMinPercent.Enabled = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
