namespace ObneTo.Forms
{
    partial class frmStudentList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblTitle = new Label { Text = "📋 Student List", Font = new Font("Segoe UI", 14F, FontStyle.Bold), AutoSize = true, Location = new Point(20, 10) };
            txtSearch = new TextBox { Location = new Point(20, 50), Size = new Size(400, 23), PlaceholderText = "🔍 Search by Name or ID" };
            lblTotal = new Label { AutoSize = true, Location = new Point(440, 53) };
            dgvStudents = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            txtSearch.TextChanged += txtSearch_TextChanged;
            pnlTop = new Panel { Dock = DockStyle.Top, Height = 85 };
            pnlTop.Controls.AddRange(new Control[] { lblTitle, txtSearch, lblTotal });
            Controls.AddRange(new Control[] { dgvStudents, pnlTop });

            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(940, 520);
            Font = new Font("Segoe UI", 9F);
            Name = "frmStudentList";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Student List";
            Load += frmStudentList_Load;
        }

        private Label lblTitle, lblTotal;
        private TextBox txtSearch;
        private DataGridView dgvStudents;
        private Panel pnlTop;
    }
}
