/*
 * A WinForms screen, open only to a SuperAdmin session, for listing, adding, editing and deleting
 * rows of the SQLite SubscriptionPlans table, and for dropping and rebuilding that table. On load
 * it checks the role, creates the table if needed, fills the grid and resets the editor. Clicking
 * a grid row copies its values into the inputs and stores its Id in _selectedId, which switches
 * the form from Add mode to Update/Delete mode. After each successful add, update, delete or
 * rebuild, the handler reloads the grid and calls ClearForm, which sets _selectedId back to 0.
 */
#nullable disable
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Drawing;
using EldaNix;

namespace ObneTo.Forms
{
    public class frmSubscriptionSecurity : Form
    {
        /// <summary>
        /// Id of the plan being edited; 0 means Add mode. CellClick sets it, ClearForm resets it,
        /// and Update and Delete refuse to run while it is 0 or less.
        /// </summary>
        private int _selectedId = 0;
        public frmSubscriptionSecurity()
        {
            InitializeComponent();
        }

        private void frmSubscriptionSecurity_Load(object sender, EventArgs e)
        {
            try
            {
                // Exact, case-sensitive match on "SuperAdmin"; on failure the form closes and the
                // return skips all database work.
                if (!AppSession.IsLoggedIn || AppSession.UserRole != "SuperAdmin")
                {
                    MessageBox.Show("Access Denied! Only SuperAdmin can manage subscription plan security.",
                        "Restricted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Close();
                    return;
                }

                // Make sure DB & table exist
                AppMasterHelper.Database.Initialize();
                // The table must exist before LoadPlans, because the SELECT fails on a missing
                // table; any exception here is shown in a message box and the form stays open.
                EnsurePlansTable();
                LoadPlans();
                ClearForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading Subscription Security form:\n" + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// CREATE TABLE IF NOT EXISTS makes repeat calls harmless, but an existing table with other
        /// columns is left as it is. The CreatedOn default, datetime('now'), is UTC text and
        /// applies only when an insert omits that column.
        /// </summary>
        private void EnsurePlansTable()
        {
            using var conn = AppMasterHelper.Database.GetConnection();
            conn.Open();

            string sql = @"
CREATE TABLE IF NOT EXISTS SubscriptionPlans (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    PlanName TEXT NOT NULL,
    MonthlyPrice REAL DEFAULT 0,
    InstallFee REAL DEFAULT 0,
    LifetimePrice REAL DEFAULT 0,
    BonusFor6Months INTEGER DEFAULT 0,
    BonusFor12Months INTEGER DEFAULT 0,
    IsActive INTEGER DEFAULT 1,
    CreatedOn TEXT DEFAULT (datetime('now'))
);";
            using var cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Each call binds a new DataTable sorted by PlanName. CellClick reads cells by the column
        /// names this SELECT returns, so renaming a column here breaks that lookup.
        /// </summary>
        private void LoadPlans()
        {
            using var conn = AppMasterHelper.Database.GetConnection();
            conn.Open();

            string q = "SELECT Id, PlanName, MonthlyPrice, InstallFee, LifetimePrice, BonusFor6Months, BonusFor12Months, IsActive, CreatedOn FROM SubscriptionPlans ORDER BY PlanName;";
            using var da = new SQLiteDataAdapter(q, conn);
            var dt = new DataTable();
            da.Fill(dt);

            dgvPlans.DataSource = dt;
            lblCount.Text = $"Total: {dt.Rows.Count}";
        }

        private void dgvPlans_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the column header gives RowIndex -1, which has no data row.
            if (e.RowIndex < 0) return;

            var r = dgvPlans.Rows[e.RowIndex];
            // Unlike the fields below, Id is converted without a fallback, since Update and Delete
            // depend on it.
            _selectedId = Convert.ToInt32(r.Cells["Id"].Value);

            txtPlanName.Text = r.Cells["PlanName"].Value?.ToString() ?? "";
            // SafeDec and SafeInt turn values that cannot be converted, such as DBNull, into 0, so
            // NULL prices show as 0.00.
            numMonthly.Value = SafeDec(r.Cells["MonthlyPrice"].Value);
            numInstallFee.Value = SafeDec(r.Cells["InstallFee"].Value);
            numLifetime.Value = SafeDec(r.Cells["LifetimePrice"].Value);
            numBonus6.Value = SafeInt(r.Cells["BonusFor6Months"].Value);
            numBonus12.Value = SafeInt(r.Cells["BonusFor12Months"].Value);
            // A row counts as active only when the stored value is exactly 1; 0 or any other
            // number unchecks the box.
            chkActive.Checked = Convert.ToInt32(r.Cells["IsActive"].Value) == 1;

            // Only Update and Delete stay enabled, so a selected plan is not inserted again as a
            // new row.
            btnAdd.Enabled = false;
            btnUpdate.Enabled = true;
            btnDelete.Enabled = true;
        }

        /// <summary>
        /// Any conversion exception yields 0, for example DBNull.Value → 0 or the text "abc" → 0.
        /// </summary>
        private static decimal SafeDec(object v)
        {
            try { return Convert.ToDecimal(v); } catch { return 0; }
        }

        private static int SafeInt(object v)
        {
            try { return Convert.ToInt32(v); } catch { return 0; }
        }

        /// <summary>
        /// Only the name is checked; duplicate names are accepted. Numeric ranges are enforced by
        /// the NumericUpDown limits: 0 to 1,000,000 for prices, 0 to 36 and 0 to 60 for the
        /// bonuses.
        /// </summary>
        private bool ValidateInputs()
        {
            if (string.IsNullOrWhiteSpace(txtPlanName.Text))
            {
                MessageBox.Show("Please enter Plan Name.", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPlanName.Focus();
                return false;
            }
            // Prices can be 0, fine
            return true;
        }

        /// <summary>
        /// Returns the editor to Add mode with defaults that match a new plan: all numbers 0 and
        /// Active checked.
        /// </summary>
        private void ClearForm()
        {
            _selectedId = 0;
            txtPlanName.Clear();
            numMonthly.Value = 0;
            numInstallFee.Value = 0;
            numLifetime.Value = 0;
            numBonus6.Value = 0;
            numBonus12.Value = 0;
            chkActive.Checked = true;

            btnAdd.Enabled = true;
            btnUpdate.Enabled = false;
            btnDelete.Enabled = false;
            txtPlanName.Focus();
        }

        /// <summary>
        /// The name is trimmed before storing. Bonus values are cast from decimal to int for the
        /// INTEGER columns, and Active is stored as 1 or 0. CreatedOn is sent as local time text in
        /// yyyy-MM-dd HH:mm:ss form, so the UTC column default is not used.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!ValidateInputs()) return;

            using var conn = AppMasterHelper.Database.GetConnection();
            conn.Open();

            string q = @"
INSERT INTO SubscriptionPlans
(PlanName, MonthlyPrice, InstallFee, LifetimePrice, BonusFor6Months, BonusFor12Months, IsActive, CreatedOn)
VALUES
(@n, @m, @i, @l, @b6, @b12, @act, @dt);";
            using var cmd = new SQLiteCommand(q, conn);
            cmd.Parameters.AddWithValue("@n", txtPlanName.Text.Trim());
            cmd.Parameters.AddWithValue("@m", numMonthly.Value);
            cmd.Parameters.AddWithValue("@i", numInstallFee.Value);
            cmd.Parameters.AddWithValue("@l", numLifetime.Value);
            cmd.Parameters.AddWithValue("@b6", (int)numBonus6.Value);
            cmd.Parameters.AddWithValue("@b12", (int)numBonus12.Value);
            cmd.Parameters.AddWithValue("@act", chkActive.Checked ? 1 : 0);
            cmd.Parameters.AddWithValue("@dt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            cmd.ExecuteNonQuery();
            // The grid is reloaded first so the new row appears, then ClearForm resets _selectedId
            // and the buttons.
            LoadPlans();
            ClearForm();
            MessageBox.Show("✅ Plan added.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (_selectedId <= 0)
            {
                MessageBox.Show("Select a plan to update.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!ValidateInputs()) return;

            using var conn = AppMasterHelper.Database.GetConnection();
            conn.Open();

            string q = @"
UPDATE SubscriptionPlans SET
    PlanName=@n,
    MonthlyPrice=@m,
    InstallFee=@i,
    LifetimePrice=@l,
    BonusFor6Months=@b6,
    BonusFor12Months=@b12,
    IsActive=@act
WHERE Id=@id;";
            using var cmd = new SQLiteCommand(q, conn);
            cmd.Parameters.AddWithValue("@n", txtPlanName.Text.Trim());
            cmd.Parameters.AddWithValue("@m", numMonthly.Value);
            cmd.Parameters.AddWithValue("@i", numInstallFee.Value);
            cmd.Parameters.AddWithValue("@l", numLifetime.Value);
            cmd.Parameters.AddWithValue("@b6", (int)numBonus6.Value);
            cmd.Parameters.AddWithValue("@b12", (int)numBonus12.Value);
            cmd.Parameters.AddWithValue("@act", chkActive.Checked ? 1 : 0);
            cmd.Parameters.AddWithValue("@id", _selectedId);

            cmd.ExecuteNonQuery();
            LoadPlans();
            ClearForm();
            MessageBox.Show("✅ Plan updated.", "Updated", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Answers other than Yes in the confirmation leave the table untouched.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (_selectedId <= 0)
            {
                MessageBox.Show("Select a plan to delete.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var ans = MessageBox.Show("Delete selected plan?", "Confirm",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (ans != DialogResult.Yes) return;

            using var conn = AppMasterHelper.Database.GetConnection();
            conn.Open();

            string q = @"DELETE FROM SubscriptionPlans WHERE Id=@id;";
            using var cmd = new SQLiteCommand(q, conn);
            cmd.Parameters.AddWithValue("@id", _selectedId);
            cmd.ExecuteNonQuery();

            LoadPlans();
            ClearForm();
            MessageBox.Show("🗑 Plan deleted.", "Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Removes every plan. Dropping an AUTOINCREMENT table also removes its sqlite_sequence
        /// entry, so new Ids start again at 1. EnsurePlansTable then creates the empty table on its
        /// own connection.
        /// </summary>
        private void btnRecreate_Click(object sender, EventArgs e)
        {
            var ans = MessageBox.Show(
                "This will DROP and RE-CREATE SubscriptionPlans table.\nAll plan data will be deleted.\n\nContinue?",
                "Danger", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (ans != DialogResult.Yes) return;

            using var conn = AppMasterHelper.Database.GetConnection();
            conn.Open();

            string drop = @"DROP TABLE IF EXISTS SubscriptionPlans;";
            using (var d = new SQLiteCommand(drop, conn)) d.ExecuteNonQuery();

            // create again
            EnsurePlansTable();
            LoadPlans();
            ClearForm();
            MessageBox.Show("✅ Table recreated successfully.", "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region === Designer (Compact, self-contained) ===========================

        private System.ComponentModel.IContainer components;
        private DataGridView dgvPlans;
        private TextBox txtPlanName;
        private NumericUpDown numMonthly, numInstallFee, numLifetime;
        private NumericUpDown numBonus6, numBonus12;
        private CheckBox chkActive;
        private Label lblPlan, lblMonthly, lblInstall, lblLifetime, lblBonus6, lblBonus12, lblActive, lblCount;
        private Button btnAdd, btnUpdate, btnDelete, btnClear, btnClose, btnRecreate;
        private Panel panel1;
        private Label label1;

        /// <summary>
        /// components is never assigned in InitializeComponent, so the null check keeps disposal to
        /// the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control in code, sets price limits to two decimals with a 1,000,000
        /// maximum, and wires the click handlers and the form's Load event. BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout wrap the property setup so controls are not laid out part
        /// way. Update and Delete start disabled, matching the Add-mode state that ClearForm sets.
        /// </summary>
        private void InitializeComponent()
        {
            dgvPlans = new DataGridView();
            txtPlanName = new TextBox();
            numMonthly = new NumericUpDown();
            numInstallFee = new NumericUpDown();
            numLifetime = new NumericUpDown();
            numBonus6 = new NumericUpDown();
            numBonus12 = new NumericUpDown();
            chkActive = new CheckBox();

            lblPlan = new Label();
            lblMonthly = new Label();
            lblInstall = new Label();
            lblLifetime = new Label();
            lblBonus6 = new Label();
            lblBonus12 = new Label();
            lblActive = new Label();
            lblCount = new Label();

            btnAdd = new Button();
            btnUpdate = new Button();
            btnDelete = new Button();
            btnClear = new Button();
            btnClose = new Button();
            btnRecreate = new Button();
            panel1 = new Panel();
            label1 = new Label();

            ((System.ComponentModel.ISupportInitialize)dgvPlans).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numMonthly).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numInstallFee).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numLifetime).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numBonus6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numBonus12).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();

            // dgvPlans
            dgvPlans.AllowUserToAddRows = false;
            dgvPlans.AllowUserToDeleteRows = false;
            dgvPlans.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvPlans.BackgroundColor = Color.White;
            dgvPlans.Location = new Point(20, 45);
            dgvPlans.MultiSelect = false;
            dgvPlans.Name = "dgvPlans";
            dgvPlans.ReadOnly = true;
            dgvPlans.RowHeadersVisible = false;
            dgvPlans.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPlans.Size = new Size(940, 280);
            dgvPlans.TabIndex = 0;
            dgvPlans.CellClick += dgvPlans_CellClick;

            // txtPlanName
            txtPlanName.Location = new Point(142, 356);
            txtPlanName.Name = "txtPlanName";
            txtPlanName.Size = new Size(320, 23);
            txtPlanName.TabIndex = 1;

            // prices
            numMonthly.DecimalPlaces = 2;
            numMonthly.Location = new Point(142, 395);
            numMonthly.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            numMonthly.Name = "numMonthly";
            numMonthly.Size = new Size(120, 23);
            numMonthly.TabIndex = 2;

            numInstallFee.DecimalPlaces = 2;
            numInstallFee.Location = new Point(142, 432);
            numInstallFee.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            numInstallFee.Name = "numInstallFee";
            numInstallFee.Size = new Size(120, 23);
            numInstallFee.TabIndex = 3;

            numLifetime.DecimalPlaces = 2;
            numLifetime.Location = new Point(142, 473);
            numLifetime.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            numLifetime.Name = "numLifetime";
            numLifetime.Size = new Size(120, 23);
            numLifetime.TabIndex = 4;

            // bonus months
            numBonus6.Location = new Point(382, 395);
            numBonus6.Maximum = new decimal(new int[] { 36, 0, 0, 0 });
            numBonus6.Name = "numBonus6";
            numBonus6.Size = new Size(80, 23);
            numBonus6.TabIndex = 5;

            numBonus12.Location = new Point(382, 432);
            numBonus12.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            numBonus12.Name = "numBonus12";
            numBonus12.Size = new Size(80, 23);
            numBonus12.TabIndex = 6;

            // chkActive
            chkActive.Checked = true;
            chkActive.CheckState = CheckState.Checked;
            chkActive.Location = new Point(382, 472);
            chkActive.Name = "chkActive";
            chkActive.Size = new Size(80, 24);
            chkActive.TabIndex = 7;
            chkActive.Text = "Yes";

            // labels
            lblPlan.AutoSize = true;
            lblPlan.Location = new Point(30, 360);
            lblPlan.Name = "lblPlan";
            lblPlan.Size = new Size(68, 15);
            lblPlan.TabIndex = 2;
            lblPlan.Text = "Plan Name:";

            lblMonthly.AutoSize = true;
            lblMonthly.Location = new Point(30, 399);
            lblMonthly.Name = "lblMonthly";
            lblMonthly.Size = new Size(84, 15);
            lblMonthly.TabIndex = 3;
            lblMonthly.Text = "Monthly Price:";

            lblInstall.AutoSize = true;
            lblInstall.Location = new Point(30, 436);
            lblInstall.Name = "lblInstall";
            lblInstall.Size = new Size(89, 15);
            lblInstall.TabIndex = 4;
            lblInstall.Text = "Installation Fee:";

            lblLifetime.AutoSize = true;
            lblLifetime.Location = new Point(30, 477);
            lblLifetime.Name = "lblLifetime";
            lblLifetime.Size = new Size(82, 15);
            lblLifetime.TabIndex = 5;
            lblLifetime.Text = "Lifetime Price:";

            lblBonus6.AutoSize = true;
            lblBonus6.Location = new Point(282, 399);
            lblBonus6.Name = "lblBonus6";
            lblBonus6.Size = new Size(71, 15);
            lblBonus6.TabIndex = 6;
            lblBonus6.Text = "Bonus (6M):";

            lblBonus12.AutoSize = true;
            lblBonus12.Location = new Point(282, 436);
            lblBonus12.Name = "lblBonus12";
            lblBonus12.Size = new Size(77, 15);
            lblBonus12.TabIndex = 7;
            lblBonus12.Text = "Bonus (12M):";

            lblActive.AutoSize = true;
            lblActive.Location = new Point(282, 477);
            lblActive.Name = "lblActive";
            lblActive.Size = new Size(45, 15);
            lblActive.TabIndex = 8;
            lblActive.Text = "Active?";

            lblCount.AutoSize = true;
            lblCount.Location = new Point(30, 332);
            lblCount.Name = "lblCount";
            lblCount.Size = new Size(45, 15);
            lblCount.TabIndex = 1;
            lblCount.Text = "Total: 0";

            // buttons
            btnAdd.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnAdd.Location = new Point(533, 351);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(180, 30);
            btnAdd.TabIndex = 8;
            btnAdd.Text = "Add";
            btnAdd.Click += btnAdd_Click;

            btnUpdate.Enabled = false;
            btnUpdate.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnUpdate.Location = new Point(533, 409);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new Size(180, 30);
            btnUpdate.TabIndex = 9;
            btnUpdate.Text = "Update";
            btnUpdate.Click += btnUpdate_Click;

            btnDelete.Enabled = false;
            btnDelete.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnDelete.Location = new Point(533, 468);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(180, 30);
            btnDelete.TabIndex = 10;
            btnDelete.Text = "Delete";
            btnDelete.Click += btnDelete_Click;

            btnClear.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnClear.Location = new Point(766, 409);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(180, 30);
            btnClear.TabIndex = 11;
            btnClear.Text = "Clear";
            btnClear.Click += btnClear_Click;

            btnClose.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnClose.Location = new Point(766, 468);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(180, 30);
            btnClose.TabIndex = 13;
            btnClose.Text = "Close";
            btnClose.Click += btnClose_Click;

            btnRecreate.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnRecreate.Location = new Point(766, 351);
            btnRecreate.Name = "btnRecreate";
            btnRecreate.Size = new Size(180, 30);
            btnRecreate.TabIndex = 12;
            btnRecreate.Text = "Drop + Create (Owner)";
            btnRecreate.Click += btnRecreate_Click;

            // panel1
            panel1.Controls.Add(label1);
            panel1.Controls.Add(dgvPlans);
            panel1.Controls.Add(btnClose);
            panel1.Controls.Add(lblCount);
            panel1.Controls.Add(btnRecreate);
            panel1.Controls.Add(lblPlan);
            panel1.Controls.Add(btnClear);
            panel1.Controls.Add(lblMonthly);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(lblInstall);
            panel1.Controls.Add(btnUpdate);
            panel1.Controls.Add(lblLifetime);
            panel1.Controls.Add(btnAdd);
            panel1.Controls.Add(lblBonus6);
            panel1.Controls.Add(chkActive);
            panel1.Controls.Add(lblBonus12);
            panel1.Controls.Add(numBonus12);
            panel1.Controls.Add(lblActive);
            panel1.Controls.Add(numBonus6);
            panel1.Controls.Add(txtPlanName);
            panel1.Controls.Add(numLifetime);
            panel1.Controls.Add(numMonthly);
            panel1.Controls.Add(numInstallFee);
            panel1.Location = new Point(60, 10);
            panel1.Name = "panel1";
            panel1.Size = new Size(983, 516);
            panel1.TabIndex = 14;

            // label1
            label1.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(20, 4);
            label1.Name = "label1";
            label1.Size = new Size(940, 37);
            label1.TabIndex = 14;
            label1.Text = "Subscription Security (Owner Only)";
            label1.TextAlign = ContentAlignment.MiddleCenter;

            // Form appearance
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1080, 560);
            Controls.Add(panel1);
            Name = "frmSubscriptionSecurity";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Subscription Security (Owner Only)";
            Load += frmSubscriptionSecurity_Load;

            ((System.ComponentModel.ISupportInitialize)dgvPlans).EndInit();
            ((System.ComponentModel.ISupportInitialize)numMonthly).EndInit();
            ((System.ComponentModel.ISupportInitialize)numInstallFee).EndInit();
            ((System.ComponentModel.ISupportInitialize)numLifetime).EndInit();
            ((System.ComponentModel.ISupportInitialize)numBonus6).EndInit();
            ((System.ComponentModel.ISupportInitialize)numBonus12).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
