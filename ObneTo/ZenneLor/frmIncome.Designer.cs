using System.Drawing;
using System.Windows.Forms;

namespace ZenneLor
{
    partial class frmIncome
    {
        private System.ComponentModel.IContainer components = null;

        private DataGridView dgvIncome;
        private DateTimePicker dtpDate;
        private TextBox txtIncomeHead;
        private TextBox txtDescription;
        private TextBox txtAmount;
        private TextBox txtReference;
        private ComboBox cmbPaymentMode;
        private TextBox txtSearch;
        private Button btnSave;
        private Button btnDelete;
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
            dgvIncome = new DataGridView();
            dtpDate = new DateTimePicker();
            txtIncomeHead = new TextBox();
            txtDescription = new TextBox();
            txtAmount = new TextBox();
            txtReference = new TextBox();
            cmbPaymentMode = new ComboBox();
            txtSearch = new TextBox();
            btnSave = new Button();
            btnDelete = new Button();
            panel1 = new Panel();
            label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvIncome).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // dgvIncome
            // 
            dgvIncome.Location = new Point(15, 150);
            dgvIncome.Name = "dgvIncome";
            dgvIncome.Size = new Size(870, 423);
            dgvIncome.TabIndex = 10;
            // 
            // dtpDate
            // 
            dtpDate.Location = new Point(15, 85);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new Size(120, 23);
            dtpDate.TabIndex = 2;
            // 
            // txtIncomeHead
            // 
            txtIncomeHead.Location = new Point(145, 85);
            txtIncomeHead.Name = "txtIncomeHead";
            txtIncomeHead.PlaceholderText = "Income Head";
            txtIncomeHead.Size = new Size(160, 23);
            txtIncomeHead.TabIndex = 3;
            // 
            // txtDescription
            // 
            txtDescription.Location = new Point(665, 85);
            txtDescription.Name = "txtDescription";
            txtDescription.PlaceholderText = "Description";
            txtDescription.Size = new Size(220, 23);
            txtDescription.TabIndex = 7;
            // 
            // txtAmount
            // 
            txtAmount.Location = new Point(315, 85);
            txtAmount.Name = "txtAmount";
            txtAmount.PlaceholderText = "Amount";
            txtAmount.Size = new Size(80, 23);
            txtAmount.TabIndex = 4;
            // 
            // txtReference
            // 
            txtReference.Location = new Point(535, 85);
            txtReference.Name = "txtReference";
            txtReference.PlaceholderText = "Reference No";
            txtReference.Size = new Size(120, 23);
            txtReference.TabIndex = 6;
            // 
            // cmbPaymentMode
            // 
            cmbPaymentMode.Items.AddRange(new object[] { "Cash", "Bank", "UPI", "Cheque", "Online" });
            cmbPaymentMode.Location = new Point(405, 85);
            cmbPaymentMode.Name = "cmbPaymentMode";
            cmbPaymentMode.Size = new Size(120, 23);
            cmbPaymentMode.TabIndex = 5;
            // 
            // txtSearch
            // 
            txtSearch.Location = new Point(15, 119);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Live Search Income...";
            txtSearch.Size = new Size(380, 23);
            txtSearch.TabIndex = 1;
            // 
            // btnSave
            // 
            btnSave.BackColor = SystemColors.Window;
            btnSave.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnSave.Location = new Point(535, 116);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(120, 28);
            btnSave.TabIndex = 8;
            btnSave.Text = "💾 Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnDelete
            // 
            btnDelete.BackColor = SystemColors.Window;
            btnDelete.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnDelete.Location = new Point(765, 114);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(120, 28);
            btnDelete.TabIndex = 9;
            btnDelete.Text = "🗑 Delete";
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += btnDelete_Click;
            // 
            // panel1
            // 
            panel1.BackColor = Color.MistyRose;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(dtpDate);
            panel1.Controls.Add(txtIncomeHead);
            panel1.Controls.Add(txtAmount);
            panel1.Controls.Add(cmbPaymentMode);
            panel1.Controls.Add(txtReference);
            panel1.Controls.Add(txtDescription);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(dgvIncome);
            panel1.Location = new Point(99, 19);
            panel1.Name = "panel1";
            panel1.Size = new Size(908, 596);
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
            label1.Text = "💰 Accounts - Income Entry";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // frmIncome
            // 
            ClientSize = new Size(1047, 644);
            Controls.Add(panel1);
            Name = "frmIncome";
            Text = "Accounts - Income";
            ((System.ComponentModel.ISupportInitialize)dgvIncome).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
