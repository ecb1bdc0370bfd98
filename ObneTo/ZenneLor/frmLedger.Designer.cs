using System.Drawing;
using System.Windows.Forms;

namespace ZenneLor
{
    partial class frmLedger
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvLedger;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Label lblDebit;
        private System.Windows.Forms.Label lblCredit;
        private System.Windows.Forms.Label lblBalance;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            dgvLedger = new DataGridView();
            txtSearch = new TextBox();
            lblDebit = new Label();
            lblCredit = new Label();
            lblBalance = new Label();
            panel1 = new Panel();
            label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvLedger).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // dgvLedger
            // 
            dgvLedger.Location = new Point(15, 90);
            dgvLedger.Name = "dgvLedger";
            dgvLedger.Size = new Size(900, 497);
            dgvLedger.TabIndex = 5;
            // 
            // txtSearch
            // 
            txtSearch.Location = new Point(15, 55);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Live Search Ledger...";
            txtSearch.Size = new Size(260, 23);
            txtSearch.TabIndex = 1;
            // 
            // lblDebit
            // 
            lblDebit.Location = new Point(290, 55);
            lblDebit.Name = "lblDebit";
            lblDebit.Size = new Size(200, 23);
            lblDebit.TabIndex = 2;
            lblDebit.Text = "Total Debit : 0";
            // 
            // lblCredit
            // 
            lblCredit.Location = new Point(500, 55);
            lblCredit.Name = "lblCredit";
            lblCredit.Size = new Size(200, 23);
            lblCredit.TabIndex = 3;
            lblCredit.Text = "Total Credit : 0";
            // 
            // lblBalance
            // 
            lblBalance.Location = new Point(710, 55);
            lblBalance.Name = "lblBalance";
            lblBalance.Size = new Size(200, 23);
            lblBalance.TabIndex = 4;
            lblBalance.Text = "Balance : 0";
            // 
            // panel1
            // 
            panel1.BackColor = Color.MistyRose;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(lblDebit);
            panel1.Controls.Add(lblCredit);
            panel1.Controls.Add(lblBalance);
            panel1.Controls.Add(dgvLedger);
            panel1.Location = new Point(64, 37);
            panel1.Name = "panel1";
            panel1.Size = new Size(928, 605);
            panel1.TabIndex = 0;
            // 
            // label1
            // 
            label1.Dock = DockStyle.Top;
            label1.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(928, 45);
            label1.TabIndex = 0;
            label1.Text = "📒 Accounts - Ledger";
            label1.TextAlign = ContentAlignment.TopCenter;
            // 
            // frmLedger
            // 
            ClientSize = new Size(1061, 669);
            Controls.Add(panel1);
            Name = "frmLedger";
            Text = "Accounts - Ledger";
            ((System.ComponentModel.ISupportInitialize)dgvLedger).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private Panel panel1;
        private Label label1;
    }
}
