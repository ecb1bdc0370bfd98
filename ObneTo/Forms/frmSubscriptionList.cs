/*
 * Lets a SuperAdmin view, add, edit, block/unblock and delete licence rows in the SubscriptionInfo
 * table. Clicking a grid row copies its values into the input fields and stores its id and active
 * state in two fields; Update, Block and Delete act on that stored id, Add ignores it. Every write
 * reloads the grid and calls ClearForm, which drops the stored id and returns the form to add
 * mode. Any other user is told access is denied and the form closes during Load.
 */
#nullable disable
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using EldaNix;

namespace ObneTo.Forms
{
    public class frmSubscriptionList : Form
    {
        /// <summary>
        /// SubscriptionId of the row last clicked; 0 means nothing is selected, and Update, Block
        /// and Delete refuse to run while it is 0 or less.
        /// </summary>
        private int _selectedId = 0;
        /// <summary>
        /// Active state of the row as loaded from the grid; Block/Unblock toggles from this value,
        /// not from the checkbox.
        /// </summary>
        private bool _selectedActive = false;

        public frmSubscriptionList()
        {
            InitializeComponent();
        }

        private void frmSubscriptionList_Load(object sender, EventArgs e)
        {
            if (!AppSession.IsLoggedIn || !AppSession.IsSuperAdmin)
            {
                MessageBox.Show("Access Denied! Only SuperAdmin can manage licences.",
                    "Restricted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
                return;
            }

            LoadLicences();
            ClearForm();
        }

        private void LoadLicences()
        {
            // UserId is cast to text so its grid cell holds a string; rows are ordered with the
            // highest SubscriptionId first.
            DataTable dt = AppMasterHelper.Database.GetDataTable(
                @"SELECT SubscriptionId, UserName, CAST(UserId AS TEXT) AS UserId, SchoolName, MachineId, LicenseKey,
                         StartDate, ExpiryDate, LastCheckedDate, IsActive
                  FROM SubscriptionInfo ORDER BY SubscriptionId DESC;");
            dgvLicences.DataSource = dt;
            lblCount.Text = $"Total: {dt.Rows.Count}";
        }

        private void dgvLicences_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index comes from a header click, which has no data row.
            if (e.RowIndex < 0) return;

            var r = dgvLicences.Rows[e.RowIndex];
            _selectedId = Convert.ToInt32(r.Cells["SubscriptionId"].Value);
            txtUserName.Text = r.Cells["UserName"].Value?.ToString() ?? "";
            txtUserId.Text = r.Cells["UserId"].Value?.ToString() ?? "";
            txtSchoolName.Text = r.Cells["SchoolName"].Value?.ToString() ?? "";
            txtMachineId.Text = r.Cells["MachineId"].Value?.ToString() ?? "";
            txtLicenseKey.Text = r.Cells["LicenseKey"].Value?.ToString() ?? "";
            // If a date cell is empty or can't be parsed, the picker keeps whatever value it
            // already showed.
            if (DateTime.TryParse(r.Cells["StartDate"].Value?.ToString(), out var s)) dtStart.Value = s;
            if (DateTime.TryParse(r.Cells["ExpiryDate"].Value?.ToString(), out var x)) dtExpiry.Value = x;
            // An IsActive value of 1 means active; any other number shows as inactive.
            chkActive.Checked = _selectedActive = Convert.ToInt32(r.Cells["IsActive"].Value) == 1;

            // Switches to edit mode: adding is off until ClearForm runs, editing buttons are on.
            btnAdd.Enabled = false;
            btnUpdate.Enabled = btnBlock.Enabled = btnDelete.Enabled = true;
        }

        /// <summary>
        /// Checks the five text boxes in order, focusing the first blank one and stopping there;
        /// whitespace-only text counts as blank.
        /// </summary>
        private bool ValidateInputs()
        {
            foreach (TextBox t in new[] { txtUserName, txtUserId, txtSchoolName, txtMachineId, txtLicenseKey })
            {
                if (string.IsNullOrWhiteSpace(t.Text))
                {
                    MessageBox.Show("⚠ Please fill User Name, User Id, School, Machine Id and Licence Key.",
                        "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    t.Focus();
                    return false;
                }
            }
            // Compares dates only, so an expiry on the same day as the start passes.
            if (dtExpiry.Value.Date < dtStart.Value.Date)
            {
                MessageBox.Show("⚠ Expiry date cannot be before start date.", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        private (string, object)[] Values() => new (string, object)[]
        {
            ("@n", txtUserName.Text.Trim()), ("@u", txtUserId.Text.Trim()), ("@s", txtSchoolName.Text.Trim()),
            ("@m", txtMachineId.Text.Trim()), ("@k", txtLicenseKey.Text.Trim()),
            ("@sd", dtStart.Value.ToString("yyyy-MM-dd")), ("@ed", dtExpiry.Value.ToString("yyyy-MM-dd")),
            ("@lc", DateTime.Today.ToString("yyyy-MM-dd")), ("@a", chkActive.Checked ? 1 : 0), ("@id", _selectedId)
        };

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!ValidateInputs()) return;

            // LastCheckedDate is written only here; the update below leaves the stored value as it
            // is.
            AppMasterHelper.Database.ExecuteNonQuery(@"
INSERT INTO SubscriptionInfo
(UserName, UserId, SchoolName, MachineId, LicenseKey, StartDate, ExpiryDate, LastCheckedDate, IsActive)
VALUES (@n, @u, @s, @m, @k, @sd, @ed, @lc, @a);", Values());

            LoadLicences();
            ClearForm();
            MessageBox.Show("✅ Licence added.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Checked before validation so an unselected form gets the selection message first.
            if (_selectedId <= 0)
            {
                MessageBox.Show("⚠ Select a licence to update.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!ValidateInputs()) return;

            AppMasterHelper.Database.ExecuteNonQuery(@"
UPDATE SubscriptionInfo SET
    UserName=@n, UserId=@u, SchoolName=@s, MachineId=@m, LicenseKey=@k,
    StartDate=@sd, ExpiryDate=@ed, IsActive=@a
WHERE SubscriptionId=@id;", Values());

            LoadLicences();
            ClearForm();
            MessageBox.Show("✅ Licence updated.", "Updated", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnBlock_Click(object sender, EventArgs e)
        {
            if (_selectedId <= 0)
            {
                MessageBox.Show("⚠ Select a licence to block or unblock.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Worked through: a row loaded with IsActive 1 gives block true, writes 0 and reports
            // blocked; a row with IsActive 0 writes 1 and reports unblocked.
            bool block = _selectedActive;
            AppMasterHelper.Database.ExecuteNonQuery("UPDATE SubscriptionInfo SET IsActive=@a WHERE SubscriptionId=@id;",
                ("@a", block ? 0 : 1), ("@id", _selectedId));

            LoadLicences();
            ClearForm();
            MessageBox.Show(block ? "🚫 Licence blocked." : "✅ Licence unblocked.", "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (_selectedId <= 0)
            {
                MessageBox.Show("⚠ Select a licence to delete.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Any answer other than Yes, including closing the dialog, leaves the row in place.
            if (MessageBox.Show("Delete selected licence?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            AppMasterHelper.Database.ExecuteNonQuery("DELETE FROM SubscriptionInfo WHERE SubscriptionId=@id;", ("@id", _selectedId));

            LoadLicences();
            ClearForm();
            MessageBox.Show("🗑 Licence deleted.", "Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Resetting the id to 0 is what stops Update, Block and Delete from acting on the last
        /// clicked row. Dates default to today and one year from today, active is checked, and only
        /// Add is enabled.
        /// </summary>
        private void ClearForm()
        {
            _selectedId = 0;
            foreach (TextBox t in new[] { txtUserName, txtUserId, txtSchoolName, txtMachineId, txtLicenseKey })
                t.Clear();
            dtStart.Value = DateTime.Today;
            dtExpiry.Value = DateTime.Today.AddYears(1);
            chkActive.Checked = true;

            btnAdd.Enabled = true;
            btnUpdate.Enabled = btnBlock.Enabled = btnDelete.Enabled = false;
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
        private DataGridView dgvLicences;
        private TextBox txtUserName, txtUserId, txtSchoolName, txtMachineId, txtLicenseKey;
        private DateTimePicker dtStart, dtExpiry;
        private CheckBox chkActive;
        private Label lblTitle, lblCount;
        private Button btnAdd, btnUpdate, btnBlock, btnDelete, btnClear, btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shifts the label down 4 pixels from y so it lines up with the input placed at the same
        /// y; the label is added to the form at once.
        /// </summary>
        private Label AddLabel(string text, int x, int y)
        {
            var l = new Label { AutoSize = true, Location = new Point(x, y + 4), Text = text };
            Controls.Add(l);
            return l;
        }

        /// <summary>
        /// Creates a fixed-size bold button, wires its click handler and adds it to the form right
        /// away, so callers don't add it again.
        /// </summary>
        private Button AddButton(string text, int x, int y, EventHandler click)
        {
            var b = new Button { Font = new Font("Segoe UI", 9.75F, FontStyle.Bold), Location = new Point(x, y), Size = new Size(140, 30), Text = text };
            b.Click += click;
            Controls.Add(b);
            return b;
        }

        /// <summary>
        /// Labels and buttons are added to Controls through the two helpers as they are created;
        /// the grid, inputs, title and count are added together further down.
        /// </summary>
        private void InitializeComponent()
        {
            dgvLicences = new DataGridView();
            txtUserName = new TextBox();
            txtUserId = new TextBox();
            txtSchoolName = new TextBox();
            txtMachineId = new TextBox();
            txtLicenseKey = new TextBox();
            dtStart = new DateTimePicker();
            dtExpiry = new DateTimePicker();
            chkActive = new CheckBox();
            lblTitle = new Label();
            lblCount = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvLicences).BeginInit();
            SuspendLayout();

            // lblTitle
            lblTitle.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            lblTitle.Location = new Point(20, 5);
            lblTitle.Size = new Size(940, 37);
            lblTitle.Text = "Subscription List (Licences)";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;

            // dgvLicences
            dgvLicences.AllowUserToAddRows = false;
            dgvLicences.AllowUserToDeleteRows = false;
            dgvLicences.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvLicences.BackgroundColor = Color.White;
            dgvLicences.Location = new Point(20, 45);
            dgvLicences.MultiSelect = false;
            dgvLicences.Name = "dgvLicences";
            dgvLicences.ReadOnly = true;
            dgvLicences.RowHeadersVisible = false;
            dgvLicences.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvLicences.Size = new Size(940, 260);
            dgvLicences.CellClick += dgvLicences_CellClick;

            // lblCount
            lblCount.AutoSize = true;
            lblCount.Location = new Point(20, 312);
            lblCount.Text = "Total: 0";

            // inputs
            AddLabel("User Name:", 20, 340);
            txtUserName.Location = new Point(130, 340);
            txtUserName.Size = new Size(250, 23);
            AddLabel("User Id:", 20, 375);
            txtUserId.Location = new Point(130, 375);
            txtUserId.Size = new Size(250, 23);
            AddLabel("School Name:", 20, 410);
            txtSchoolName.Location = new Point(130, 410);
            txtSchoolName.Size = new Size(250, 23);
            AddLabel("Machine Id:", 20, 445);
            txtMachineId.Location = new Point(130, 445);
            txtMachineId.Size = new Size(250, 23);
            AddLabel("Licence Key:", 400, 340);
            txtLicenseKey.Location = new Point(500, 340);
            txtLicenseKey.Size = new Size(250, 23);
            AddLabel("Start Date:", 400, 375);
            dtStart.Format = DateTimePickerFormat.Short;
            dtStart.Location = new Point(500, 375);
            dtStart.Size = new Size(150, 23);
            AddLabel("Expiry Date:", 400, 410);
            dtExpiry.Format = DateTimePickerFormat.Short;
            dtExpiry.Location = new Point(500, 410);
            dtExpiry.Size = new Size(150, 23);
            AddLabel("Active?", 400, 445);
            chkActive.Location = new Point(500, 445);
            chkActive.Size = new Size(80, 24);
            chkActive.Text = "Yes";
            chkActive.Checked = true;

            // buttons
            btnAdd = AddButton("Add", 800, 335, btnAdd_Click);
            btnUpdate = AddButton("Update", 800, 370, btnUpdate_Click);
            btnBlock = AddButton("Block / Unblock", 800, 405, btnBlock_Click);
            btnDelete = AddButton("Delete", 800, 440, btnDelete_Click);
            btnClear = AddButton("Clear", 650, 480, btnClear_Click);
            btnClose = AddButton("Close", 800, 480, btnClose_Click);

            // Form appearance
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(980, 525);
            Controls.AddRange(new Control[] { lblTitle, dgvLicences, lblCount, txtUserName, txtUserId, txtSchoolName,
                txtMachineId, txtLicenseKey, dtStart, dtExpiry, chkActive });
            Name = "frmSubscriptionList";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Subscription List";
            Load += frmSubscriptionList_Load;

            ((System.ComponentModel.ISupportInitialize)dgvLicences).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
