using System.Drawing;
using System.Windows.Forms;

namespace ZenneLor
{
    partial class frmMarksheet
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView dgvMarks;

        private System.Windows.Forms.TextBox txtStudentName;
        private System.Windows.Forms.TextBox txtFatherName;
        private System.Windows.Forms.TextBox txtClass;
        private System.Windows.Forms.TextBox txtSection;
        private System.Windows.Forms.TextBox txtRollNo;
        private System.Windows.Forms.TextBox txtExamName;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.TextBox txtMarksObtained;
        private System.Windows.Forms.TextBox txtMaxMarks;
        private System.Windows.Forms.TextBox txtResultStatus;
        private System.Windows.Forms.TextBox txtSearch;

        private System.Windows.Forms.DateTimePicker dtpIssue;

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;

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
            dgvMarks = new DataGridView();

            txtStudentName = new TextBox();
            txtFatherName = new TextBox();
            txtClass = new TextBox();
            txtSection = new TextBox();
            txtRollNo = new TextBox();
            txtExamName = new TextBox();
            txtSubject = new TextBox();
            txtMarksObtained = new TextBox();
            txtMaxMarks = new TextBox();
            txtResultStatus = new TextBox();
            txtSearch = new TextBox();

            dtpIssue = new DateTimePicker();

            btnSave = new Button();
            btnDelete = new Button();

            panel1 = new Panel();
            label1 = new Label();

            ((System.ComponentModel.ISupportInitialize)dgvMarks).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();

            // ================= FORM =================
            this.Text = "Download - Marksheet";
            ClientSize = new Size(980, 560);

            // ================= TITLE =================
            label1.Text = "📄 Download - Marksheet";
            label1.Font = new Font("Segoe UI",15.75f,FontStyle.Bold);
            label1.TextAlign = ContentAlignment.MiddleCenter;
            label1.Dock = DockStyle.Top;
            label1.Height = 45;

            // ================= SEARCH =================
            txtSearch.Location = new Point(15,55);
            txtSearch.Size = new Size(260,23);
            txtSearch.PlaceholderText = "🔍 Live Search Student / Exam...";

            // ================= INPUTS =================
            txtStudentName.Location = new Point(15,85);
            txtStudentName.Size = new Size(150,23);
            txtStudentName.PlaceholderText = "Student Name";

            txtFatherName.Location = new Point(175,85);
            txtFatherName.Size = new Size(150,23);
            txtFatherName.PlaceholderText = "Father Name";

            txtClass.Location = new Point(335,85);
            txtClass.Size = new Size(70,23);
            txtClass.PlaceholderText = "Class";

            txtSection.Location = new Point(415,85);
            txtSection.Size = new Size(60,23);
            txtSection.PlaceholderText = "Section";

            txtRollNo.Location = new Point(485,85);
            txtRollNo.Size = new Size(80,23);
            txtRollNo.PlaceholderText = "Roll No";

            txtExamName.Location = new Point(575,85);
            txtExamName.Size = new Size(120,23);
            txtExamName.PlaceholderText = "Exam Name";

            txtSubject.Location = new Point(705,85);
            txtSubject.Size = new Size(120,23);
            txtSubject.PlaceholderText = "Subject";

            txtMarksObtained.Location = new Point(15,115);
            txtMarksObtained.Size = new Size(80,23);
            txtMarksObtained.PlaceholderText = "Marks";

            txtMaxMarks.Location = new Point(105,115);
            txtMaxMarks.Size = new Size(80,23);
            txtMaxMarks.PlaceholderText = "Max";

            txtResultStatus.Location = new Point(195,115);
            txtResultStatus.Size = new Size(120,23);
            txtResultStatus.PlaceholderText = "Result";

            dtpIssue.Location = new Point(325,115);
            dtpIssue.Size = new Size(140,23);

            btnSave.Location = new Point(480,113);
            btnSave.Size = new Size(90,28);
            btnSave.Text = "💾 Save";
            btnSave.Click += btnSave_Click;

            btnDelete.Location = new Point(580,113);
            btnDelete.Size = new Size(90,28);
            btnDelete.Text = "🗑 Delete";
            btnDelete.Click += btnDelete_Click;

            // ================= GRID =================
            dgvMarks.Location = new Point(15,150);
            dgvMarks.Size = new Size(950,380);

            // ================= PANEL =================
            panel1.Dock = DockStyle.Fill;
            panel1.BackColor = Color.Gainsboro;

            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(txtStudentName);
            panel1.Controls.Add(txtFatherName);
            panel1.Controls.Add(txtClass);
            panel1.Controls.Add(txtSection);
            panel1.Controls.Add(txtRollNo);
            panel1.Controls.Add(txtExamName);
            panel1.Controls.Add(txtSubject);
            panel1.Controls.Add(txtMarksObtained);
            panel1.Controls.Add(txtMaxMarks);
            panel1.Controls.Add(txtResultStatus);
            panel1.Controls.Add(dtpIssue);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(dgvMarks);

            Controls.Add(panel1);

            ((System.ComponentModel.ISupportInitialize)dgvMarks).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
