using System.Drawing;
using System.Windows.Forms;

namespace ZenneLor
{
    partial class frmInventoryReports
    {
        private System.ComponentModel.IContainer components = null;

        private DataGridView dgvReport;
        private TextBox txtSearch;
        private Label lblTotalStock;
        private Label lblTotalValue;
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
            txtSearch = new TextBox();
            lblTotalStock = new Label();
            lblTotalValue = new Label();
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
            dgvReport.Size = new Size(880, 474);
            dgvReport.TabIndex = 4;
            // 
            // txtSearch
            // 
            txtSearch.Location = new Point(15, 60);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Live Search Item / Category...";
            txtSearch.Size = new Size(295, 23);
            txtSearch.TabIndex = 1;
            // 
            // lblTotalStock
            // 
            lblTotalStock.Location = new Point(338, 60);
            lblTotalStock.Name = "lblTotalStock";
            lblTotalStock.Size = new Size(239, 23);
            lblTotalStock.TabIndex = 2;
            lblTotalStock.Text = "Total Stock : 0";
            // 
            // lblTotalValue
            // 
            lblTotalValue.Location = new Point(595, 60);
            lblTotalValue.Name = "lblTotalValue";
            lblTotalValue.Size = new Size(300, 23);
            lblTotalValue.TabIndex = 3;
            lblTotalValue.Text = "Total Stock Value : 0";
            // 
            // panel1
            // 
            panel1.BackColor = Color.Gainsboro;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(lblTotalStock);
            panel1.Controls.Add(lblTotalValue);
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
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(908, 45);
            label1.TabIndex = 0;
            label1.Text = "📊 Inventory Reports";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // frmInventoryReports
            // 
            ClientSize = new Size(988, 611);
            Controls.Add(panel1);
            Name = "frmInventoryReports";
            Text = "Inventory Reports";
            ((System.ComponentModel.ISupportInitialize)dgvReport).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
