using System.Drawing;
using System.Windows.Forms;

namespace ZenneLor
{
    partial class frmItemEntry
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvItems;
        private System.Windows.Forms.TextBox txtItemName;
        private System.Windows.Forms.TextBox txtCategory;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.TextBox txtAdjustQty;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdjustStock;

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
            dgvItems = new DataGridView();
            txtItemName = new TextBox();
            txtCategory = new TextBox();
            txtRate = new TextBox();
            txtQty = new TextBox();
            txtAdjustQty = new TextBox();
            txtSearch = new TextBox();
            btnSave = new Button();
            btnDelete = new Button();
            btnAdjustStock = new Button();
            panel1 = new Panel();
            label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvItems).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // dgvItems
            // 
            dgvItems.Location = new Point(15, 144);
            dgvItems.Name = "dgvItems";
            dgvItems.Size = new Size(780, 449);
            dgvItems.TabIndex = 10;
            // 
            // txtItemName
            // 
            txtItemName.Location = new Point(15, 57);
            txtItemName.Name = "txtItemName";
            txtItemName.PlaceholderText = "Item Name";
            txtItemName.Size = new Size(180, 23);
            txtItemName.TabIndex = 2;
            // 
            // txtCategory
            // 
            txtCategory.Location = new Point(211, 57);
            txtCategory.Name = "txtCategory";
            txtCategory.PlaceholderText = "Category";
            txtCategory.Size = new Size(120, 23);
            txtCategory.TabIndex = 3;
            // 
            // txtRate
            // 
            txtRate.Location = new Point(347, 57);
            txtRate.Name = "txtRate";
            txtRate.PlaceholderText = "Rate";
            txtRate.Size = new Size(80, 23);
            txtRate.TabIndex = 4;
            // 
            // txtQty
            // 
            txtQty.Location = new Point(443, 57);
            txtQty.Name = "txtQty";
            txtQty.PlaceholderText = "Opening Stock";
            txtQty.Size = new Size(80, 23);
            txtQty.TabIndex = 5;
            // 
            // txtAdjustQty
            // 
            txtAdjustQty.Location = new Point(539, 101);
            txtAdjustQty.Name = "txtAdjustQty";
            txtAdjustQty.PlaceholderText = "Adjust ±Qty";
            txtAdjustQty.Size = new Size(100, 23);
            txtAdjustQty.TabIndex = 8;
            // 
            // txtSearch
            // 
            txtSearch.Location = new Point(15, 101);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Live Search Item...";
            txtSearch.Size = new Size(407, 23);
            txtSearch.TabIndex = 1;
            // 
            // btnSave
            // 
            btnSave.BackColor = SystemColors.Window;
            btnSave.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnSave.Location = new Point(539, 53);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(100, 30);
            btnSave.TabIndex = 6;
            btnSave.Text = "💾 Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnDelete
            // 
            btnDelete.BackColor = SystemColors.Window;
            btnDelete.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnDelete.Location = new Point(675, 53);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(100, 30);
            btnDelete.TabIndex = 7;
            btnDelete.Text = "🗑 Delete";
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += btnDelete_Click;
            // 
            // btnAdjustStock
            // 
            btnAdjustStock.BackColor = SystemColors.Window;
            btnAdjustStock.Font = new Font("Segoe UI Black", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnAdjustStock.Location = new Point(675, 97);
            btnAdjustStock.Name = "btnAdjustStock";
            btnAdjustStock.Size = new Size(100, 30);
            btnAdjustStock.TabIndex = 9;
            btnAdjustStock.Text = "↕ Stock";
            btnAdjustStock.UseVisualStyleBackColor = false;
            btnAdjustStock.Click += btnAdjustStock_Click;
            // 
            // panel1
            // 
            panel1.BackColor = Color.Gainsboro;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(txtItemName);
            panel1.Controls.Add(txtCategory);
            panel1.Controls.Add(txtRate);
            panel1.Controls.Add(txtQty);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(txtAdjustQty);
            panel1.Controls.Add(btnAdjustStock);
            panel1.Controls.Add(dgvItems);
            panel1.Location = new Point(86, 22);
            panel1.Name = "panel1";
            panel1.Size = new Size(813, 611);
            panel1.TabIndex = 0;
            // 
            // label1
            // 
            label1.Dock = DockStyle.Top;
            label1.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(813, 45);
            label1.TabIndex = 0;
            label1.Text = "📦 Inventory - Item Entry & Stock Management";
            label1.TextAlign = ContentAlignment.TopCenter;
            // 
            // frmItemEntry
            // 
            ClientSize = new Size(920, 645);
            Controls.Add(panel1);
            Name = "frmItemEntry";
            Text = "Inventory - Item Master";
            ((System.ComponentModel.ISupportInitialize)dgvItems).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private Panel panel1;
        private Label label1;
    }
}
