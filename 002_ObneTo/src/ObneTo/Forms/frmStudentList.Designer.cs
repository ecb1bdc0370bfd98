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
                Location = new Point(20, 85), Size = new Size(900, 420),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            txtSearch.TextChanged += txtSearch_TextChanged;
            Controls.AddRange(new Control[] { lblTitle, txtSearch, lblTotal, dgvStudents });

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
    }
}
