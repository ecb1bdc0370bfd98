using System.Windows.Forms;
using System.Drawing;

namespace ZenneLor
{
    partial class frmIssueBook
    {
        private System.ComponentModel.IContainer components = null;

        private ComboBox cmbBook, cmbMemberType;
        private TextBox txtMemberName, txtClass, txtRollNo, txtSearch;
        private DateTimePicker dtpIssue, dtpDue;
        private DataGridView dgvIssueBook;
        private Button btnSave, btnReturn;
        private Panel panel1;
        private Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            cmbBook = new ComboBox();
            cmbMemberType = new ComboBox();
            txtMemberName = new TextBox();
            txtClass = new TextBox();
            txtRollNo = new TextBox();
            txtSearch = new TextBox();
            dtpIssue = new DateTimePicker();
            dtpDue = new DateTimePicker();
            dgvIssueBook = new DataGridView();
            btnSave = new Button();
            btnReturn = new Button();
            panel1 = new Panel();
            label1 = new Label();

            ((System.ComponentModel.ISupportInitialize)dgvIssueBook).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();

            // ================= HEADER =================
            label1.Text = "📚 Library - Issue / Return Book";
            label1.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold);
            label1.TextAlign = ContentAlignment.MiddleCenter;
            label1.Dock = DockStyle.Top;
            label1.Height = 45;

            // ================= SEARCH =================
            txtSearch.Location = new Point(15, 55);
            txtSearch.Size = new Size(260, 23);
            txtSearch.PlaceholderText = "🔍 Live Search Book / Member...";

            // ================= INPUTS =================

            cmbBook.Location = new Point(15, 85);
            cmbBook.Size = new Size(200, 23);
            cmbBook.DropDownStyle = ComboBoxStyle.DropDownList;

            cmbMemberType.Location = new Point(225, 85);
            cmbMemberType.Size = new Size(120, 23);
            cmbMemberType.Items.AddRange(new object[] { "Student", "Staff" });

            txtMemberName.Location = new Point(355, 85);
            txtMemberName.Size = new Size(150, 23);
            txtMemberName.PlaceholderText = "Member Name";

            txtClass.Location = new Point(515, 85);
            txtClass.Size = new Size(70, 23);
            txtClass.PlaceholderText = "Class";

            txtRollNo.Location = new Point(595, 85);
            txtRollNo.Size = new Size(80, 23);
            txtRollNo.PlaceholderText = "Roll No";

            dtpIssue.Location = new Point(685, 85);
            dtpIssue.Size = new Size(120, 23);

            dtpDue.Location = new Point(815, 85);
            dtpDue.Size = new Size(120, 23);

            // ================= BUTTONS =================

            btnSave.Location = new Point(15, 115);
            btnSave.Size = new Size(90, 28);
            btnSave.Text = "📤 Issue";
            btnSave.Click += btnSave_Click;

            btnReturn.Location = new Point(115, 115);
            btnReturn.Size = new Size(110, 28);
            btnReturn.Text = "📥 Return";
            btnReturn.Click += btnReturn_Click;

            // ================= GRID =================

            dgvIssueBook.Location = new Point(15, 150);
            dgvIssueBook.Size = new Size(940, 380);

            // ================= PANEL =================

            panel1.Dock = DockStyle.Fill;
            panel1.BackColor = Color.Gainsboro;

            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(cmbBook);
            panel1.Controls.Add(cmbMemberType);
            panel1.Controls.Add(txtMemberName);
            panel1.Controls.Add(txtClass);
            panel1.Controls.Add(txtRollNo);
            panel1.Controls.Add(dtpIssue);
            panel1.Controls.Add(dtpDue);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(btnReturn);
            panel1.Controls.Add(dgvIssueBook);

            // ================= FORM =================

            ClientSize = new Size(980, 560);
            Controls.Add(panel1);
            Text = "Library - Issue Book";

            ((System.ComponentModel.ISupportInitialize)dgvIssueBook).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
