using System.Drawing;
using System.Windows.Forms;

namespace ZenneLor
{
    partial class frmAccountsReport
    {
        private System.ComponentModel.IContainer components = null;

        private DataGridView dgvReport;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private Button btnShow;
        private Label lblIncome;
        private Label lblExpense;
        private Label lblNet;
        private Panel panel1;
        private Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dgvReport = new DataGridView();
            dtpFrom = new DateTimePicker();
            dtpTo = new DateTimePicker();
            btnShow = new Button();
            lblIncome = new Label();
            lblExpense = new Label();
            lblNet = new Label();
            panel1 = new Panel();
            label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvReport).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // dtpFrom
            // 
            dtpFrom.Format = DateTimePickerFormat.Short;
            dtpFrom.Location = new Point(15, 60);
            dtpFrom.Name = "dtpFrom";
            dtpFrom.Size = new Size(120, 23);
            dtpFrom.TabIndex = 1;
            // 
            // dtpTo
            // 
            dtpTo.Format = DateTimePickerFormat.Short;
            dtpTo.Location = new Point(145, 60);
            dtpTo.Name = "dtpTo";
            dtpTo.Size = new Size(120, 23);
            dtpTo.TabIndex = 2;
            // 
            // btnShow
            // 
            btnShow.BackColor = SystemColors.Window;
            btnShow.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnShow.Location = new Point(275, 57);
            btnShow.Name = "btnShow";
            btnShow.Size = new Size(100, 28);
            btnShow.TabIndex = 3;
            btnShow.Text = "🔍 Show";
            btnShow.UseVisualStyleBackColor = false;
            btnShow.Click += btnShow_Click;
            // 
            // lblIncome
            // 
            lblIncome.Location = new Point(15, 95);
            lblIncome.Name = "lblIncome";
            lblIncome.Size = new Size(280, 23);
            lblIncome.Text = "Total Income : 0";
            // 
            // lblExpense
            // 
            lblExpense.Location = new Point(305, 95);
            lblExpense.Name = "lblExpense";
            lblExpense.Size = new Size(280, 23);
            lblExpense.Text = "Total Expense : 0";
            // 
            // lblNet
            // 
            lblNet.Location = new Point(595, 95);
            lblNet.Name = "lblNet";
            lblNet.Size = new Size(290, 23);
            lblNet.Text = "Net : 0";
            // 
            // dgvReport
            // 
            dgvReport.AllowUserToAddRows = false;
            dgvReport.ReadOnly = true;
            dgvReport.RowHeadersVisible = false;
            dgvReport.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvReport.Location = new Point(15, 125);
            dgvReport.Name = "dgvReport";
            dgvReport.Size = new Size(870, 440);
            dgvReport.TabIndex = 4;
            // 
            // panel1
            // 
            panel1.BackColor = Color.Gainsboro;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(dtpFrom);
            panel1.Controls.Add(dtpTo);
            panel1.Controls.Add(btnShow);
            panel1.Controls.Add(lblIncome);
            panel1.Controls.Add(lblExpense);
            panel1.Controls.Add(lblNet);
            panel1.Controls.Add(dgvReport);
            panel1.Location = new Point(43, 20);
            panel1.Name = "panel1";
            panel1.Size = new Size(908, 579);
            panel1.TabIndex = 0;
            // 
            // label1
            // 
            label1.Dock = DockStyle.Top;
            label1.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            label1.Name = "label1";
            label1.Size = new Size(908, 45);
            label1.Text = "📊 Accounts Report";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // frmAccountsReport
            // 
            ClientSize = new Size(988, 611);
            Controls.Add(panel1);
            Name = "frmAccountsReport";
            Text = "Accounts Report";
            ((System.ComponentModel.ISupportInitialize)dgvReport).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
