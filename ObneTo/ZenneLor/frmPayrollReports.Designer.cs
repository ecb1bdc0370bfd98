using System.Drawing;
using System.Windows.Forms;

namespace ZenneLor
{
    partial class frmPayrollReports
    {
        private System.ComponentModel.IContainer components = null;

        private DataGridView dgvReport;
        private ComboBox cmbMonth;
        private TextBox txtYear;
        private Label lblMonth;
        private Label lblYear;
        private Label lblTotalEarnings;
        private Label lblTotalDeductions;
        private Label lblNetPay;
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
            cmbMonth = new ComboBox();
            txtYear = new TextBox();
            lblMonth = new Label();
            lblYear = new Label();
            lblTotalEarnings = new Label();
            lblTotalDeductions = new Label();
            lblNetPay = new Label();
            panel1 = new Panel();
            label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvReport).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // dgvReport
            // 
            dgvReport.Location = new Point(15, 90);
            dgvReport.Name = "dgvReport";
            dgvReport.Size = new Size(880, 440);
            dgvReport.TabIndex = 2;
            // 
            // lblMonth
            // 
            lblMonth.Location = new Point(15, 60);
            lblMonth.Name = "lblMonth";
            lblMonth.Size = new Size(50, 23);
            lblMonth.Text = "Month";
            // 
            // cmbMonth
            // 
            cmbMonth.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMonth.Location = new Point(70, 57);
            cmbMonth.Name = "cmbMonth";
            cmbMonth.Size = new Size(140, 23);
            cmbMonth.TabIndex = 0;
            // 
            // lblYear
            // 
            lblYear.Location = new Point(235, 60);
            lblYear.Name = "lblYear";
            lblYear.Size = new Size(40, 23);
            lblYear.Text = "Year";
            // 
            // txtYear
            // 
            txtYear.Location = new Point(280, 57);
            txtYear.Name = "txtYear";
            txtYear.Size = new Size(80, 23);
            txtYear.TabIndex = 1;
            // 
            // lblTotalEarnings
            // 
            lblTotalEarnings.Location = new Point(15, 540);
            lblTotalEarnings.Name = "lblTotalEarnings";
            lblTotalEarnings.Size = new Size(280, 23);
            lblTotalEarnings.Text = "Total Earnings : 0.00";
            // 
            // lblTotalDeductions
            // 
            lblTotalDeductions.Location = new Point(310, 540);
            lblTotalDeductions.Name = "lblTotalDeductions";
            lblTotalDeductions.Size = new Size(280, 23);
            lblTotalDeductions.Text = "Total Deductions : 0.00";
            // 
            // lblNetPay
            // 
            lblNetPay.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            lblNetPay.Location = new Point(605, 540);
            lblNetPay.Name = "lblNetPay";
            lblNetPay.Size = new Size(290, 23);
            lblNetPay.Text = "Net Pay : 0.00";
            // 
            // panel1
            // 
            panel1.BackColor = Color.Honeydew;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(lblMonth);
            panel1.Controls.Add(cmbMonth);
            panel1.Controls.Add(lblYear);
            panel1.Controls.Add(txtYear);
            panel1.Controls.Add(dgvReport);
            panel1.Controls.Add(lblTotalEarnings);
            panel1.Controls.Add(lblTotalDeductions);
            panel1.Controls.Add(lblNetPay);
            panel1.Location = new Point(43, 20);
            panel1.Name = "panel1";
            panel1.Size = new Size(908, 579);
            panel1.TabIndex = 0;
            // 
            // label1
            // 
            label1.Dock = DockStyle.Top;
            label1.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(908, 45);
            label1.TabIndex = 0;
            label1.Text = "💰 Payroll Reports";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // frmPayrollReports
            // 
            ClientSize = new Size(988, 611);
            Controls.Add(panel1);
            Name = "frmPayrollReports";
            Text = "Payroll Reports";
            ((System.ComponentModel.ISupportInitialize)dgvReport).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
