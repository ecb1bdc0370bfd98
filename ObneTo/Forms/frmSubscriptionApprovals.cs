/*
 * Lists subscriptions whose user has no payment approval yet and lets a SuperAdmin approve them.
 * The Load handler gates the Approve button by role and fills the grid, while Approve and Refresh
 * both end by calling LoadPending again. Approving marks the user, not the single subscription
 * row, so the list reloads from the database after each change.
 */
#nullable disable
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using EldaNix;

namespace ObneTo.Forms
{
    public class frmSubscriptionApprovals : Form
    {
        public frmSubscriptionApprovals()
        {
            InitializeComponent();
        }

        private void frmSubscriptionApprovals_Load(object sender, EventArgs e)
        {
            try
            {
                // Approving is the SuperAdmin's alone; others only see the list
                btnApprove.Enabled = AppSession.IsSuperAdmin;
                // Any exception here, including a failing query in LoadPending, is shown as a
                // message instead of escaping the Load handler.
                LoadPending();
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error loading approvals:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void LoadPending()
        {
            // IFNULL counts a NULL PaymentApproved as not approved, so users who were never
            // flagged still appear; newest subscription Id comes first.
            string q = @"
SELECT s.Id, s.UserId, u.UserName, u.Mobile, u.Email, s.PlanName, s.DurationMonths, s.Amount,
       s.PaymentMode, s.PaymentStatus, s.TransactionId, s.CreatedOn
FROM Subscriptions s
INNER JOIN UserManagement u ON u.UserId = s.UserId
WHERE IFNULL(u.PaymentApproved, 0) = 0
ORDER BY s.Id DESC;";

            DataTable dt = AppMasterHelper.Database.GetDataTable(q);
            dgvPending.DataSource = dt;
            lblCount.Text = $"Waiting: {dt.Rows.Count}";
        }

        private void btnApprove_Click(object sender, EventArgs e)
        {
            // Checked again here even though the button is disabled for other roles at load.
            if (!AppSession.IsSuperAdmin)
            {
                MessageBox.Show("⚠ Only SuperAdmin can approve payments.", "Restricted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Reads the UserId column of the current row; with no row selected or an empty cell
            // the value is null and the user is told to select one.
            string userId = dgvPending.CurrentRow?.Cells["UserId"].Value?.ToString();
            if (string.IsNullOrWhiteSpace(userId))
            {
                MessageBox.Show("⚠ Select a subscription to approve.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Sets the flag per user, so if a user has two pending subscription rows, approving
            // either removes both from the reloaded list.
            AppMasterHelper.Database.ExecuteNonQuery("UPDATE UserManagement SET PaymentApproved = 1 WHERE UserId = @u;", ("@u", userId));

            LoadPending();
            MessageBox.Show("✅ Payment approved!", "Approved", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadPending();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region === Designer (Compact, self-contained) ===========================

        private System.ComponentModel.IContainer components;
        private DataGridView dgvPending;
        private Label lblTitle, lblCount;
        private Button btnApprove, btnRefresh, btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dgvPending = new DataGridView();
            lblTitle = new Label();
            lblCount = new Label();
            btnApprove = new Button();
            btnRefresh = new Button();
            btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)dgvPending).BeginInit();
            SuspendLayout();

            // lblTitle
            lblTitle.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            lblTitle.Location = new Point(20, 10);
            lblTitle.Size = new Size(940, 37);
            lblTitle.Text = "Subscription Approvals";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;

            // dgvPending
            dgvPending.AllowUserToAddRows = false;
            dgvPending.AllowUserToDeleteRows = false;
            dgvPending.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvPending.BackgroundColor = Color.White;
            dgvPending.Location = new Point(20, 55);
            dgvPending.MultiSelect = false;
            dgvPending.Name = "dgvPending";
            dgvPending.ReadOnly = true;
            dgvPending.RowHeadersVisible = false;
            dgvPending.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPending.Size = new Size(940, 380);

            // lblCount
            lblCount.AutoSize = true;
            lblCount.Location = new Point(20, 450);
            lblCount.Text = "Waiting: 0";

            // buttons
            btnApprove.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnApprove.Location = new Point(400, 445);
            btnApprove.Size = new Size(180, 30);
            btnApprove.Text = "✅ Approve Payment";
            btnApprove.Click += btnApprove_Click;

            btnRefresh.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnRefresh.Location = new Point(590, 445);
            btnRefresh.Size = new Size(180, 30);
            btnRefresh.Text = "Refresh";
            btnRefresh.Click += btnRefresh_Click;

            btnClose.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnClose.Location = new Point(780, 445);
            btnClose.Size = new Size(180, 30);
            btnClose.Text = "Close";
            btnClose.Click += btnClose_Click;

            // Form appearance
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(980, 490);
            Controls.Add(lblTitle);
            Controls.Add(dgvPending);
            Controls.Add(lblCount);
            Controls.Add(btnApprove);
            Controls.Add(btnRefresh);
            Controls.Add(btnClose);
            Name = "frmSubscriptionApprovals";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Subscription Approvals";
            Load += frmSubscriptionApprovals_Load;

            ((System.ComponentModel.ISupportInitialize)dgvPending).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
