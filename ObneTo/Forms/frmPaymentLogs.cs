/*
 * Read-only list of every subscription payment, newest first. Each row is joined to its user name
 * and loaded once when the form opens. A load failure only shows a message box.
 */
#nullable disable
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using EldaNix;

namespace ObneTo.Forms
{
    /// <summary>Payment Logs (super admin): every row of Subscriptions, newest first, read-only.</summary>
    public class frmPaymentLogs : Form
    {
        public frmPaymentLogs()
        {
            InitializeComponent();
        }

        private void frmPaymentLogs_Load(object sender, EventArgs e)
        {
            try
            {
                // LEFT JOIN keeps subscriptions whose UserId has no UserManagement row; their
                // UserName cell stays empty.
                dgvPayments.DataSource = AppMasterHelper.Database.GetDataTable(@"
SELECT s.Id, s.UserId, u.UserName, s.PlanName, s.DurationMonths, s.Amount, s.PaymentMode, s.PaymentStatus,
       s.TransactionId, s.StartDate, s.EndDate, s.CreatedOn
FROM Subscriptions s
LEFT JOIN UserManagement u ON u.UserId = s.UserId
ORDER BY s.Id DESC;");
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Error loading payment logs:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region === Designer (Compact, self-contained) ===========================

        private DataGridView dgvPayments;
        private Label lblTitle;

        /// <summary>
        /// Built in code: a centered title above a grid that allows no editing, adding or deleting
        /// of rows.
        /// </summary>
        private void InitializeComponent()
        {
            dgvPayments = new DataGridView();
            lblTitle = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvPayments).BeginInit();
            SuspendLayout();

            // lblTitle
            lblTitle.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            lblTitle.Location = new Point(20, 10);
            lblTitle.Size = new Size(940, 37);
            lblTitle.Text = "Payment Logs";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;

            // dgvPayments
            dgvPayments.AllowUserToAddRows = false;
            dgvPayments.AllowUserToDeleteRows = false;
            dgvPayments.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvPayments.BackgroundColor = Color.White;
            dgvPayments.Location = new Point(20, 55);
            dgvPayments.Name = "dgvPayments";
            dgvPayments.ReadOnly = true;
            dgvPayments.RowHeadersVisible = false;
            dgvPayments.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPayments.Size = new Size(940, 420);

            // Form appearance
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(980, 490);
            Controls.Add(lblTitle);
            Controls.Add(dgvPayments);
            Name = "frmPaymentLogs";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Payment Logs";
            Load += frmPaymentLogs_Load;

            ((System.ComponentModel.ISupportInitialize)dgvPayments).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
