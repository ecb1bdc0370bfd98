namespace ZenneLor
{
    partial class frmRoomAllocation
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView dgvAllocations;
        private System.Windows.Forms.TextBox txtStudentName;
        private System.Windows.Forms.TextBox txtClass;
        private System.Windows.Forms.TextBox txtRollNo;
        private System.Windows.Forms.TextBox txtHostelName;
        private System.Windows.Forms.TextBox txtRoomNo;
        private System.Windows.Forms.TextBox txtBedNo;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.DateTimePicker dtpAllocation;

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnVacate;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dgvAllocations = new System.Windows.Forms.DataGridView();
            txtStudentName = new System.Windows.Forms.TextBox();
            txtClass = new System.Windows.Forms.TextBox();
            txtRollNo = new System.Windows.Forms.TextBox();
            txtHostelName = new System.Windows.Forms.TextBox();
            txtRoomNo = new System.Windows.Forms.TextBox();
            txtBedNo = new System.Windows.Forms.TextBox();
            txtSearch = new System.Windows.Forms.TextBox();
            dtpAllocation = new System.Windows.Forms.DateTimePicker();
            btnSave = new System.Windows.Forms.Button();
            btnVacate = new System.Windows.Forms.Button();
            panel1 = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();

            ((System.ComponentModel.ISupportInitialize)dgvAllocations).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();

            // header
            label1.Text = "🏨 Hostel - Room Allocation";
            label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold);
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label1.Dock = System.Windows.Forms.DockStyle.Top;
            label1.Height = 45;

            // search
            txtSearch.Location = new System.Drawing.Point(15, 55);
            txtSearch.Size = new System.Drawing.Size(260, 23);
            txtSearch.PlaceholderText = "🔍 Live Search Student / Room...";

            // inputs
            txtStudentName.Location = new System.Drawing.Point(15, 85);
            txtStudentName.Size = new System.Drawing.Size(150, 23);
            txtStudentName.PlaceholderText = "Student Name";

            txtClass.Location = new System.Drawing.Point(175, 85);
            txtClass.Size = new System.Drawing.Size(80, 23);
            txtClass.PlaceholderText = "Class";

            txtRollNo.Location = new System.Drawing.Point(265, 85);
            txtRollNo.Size = new System.Drawing.Size(80, 23);
            txtRollNo.PlaceholderText = "Roll No";

            txtHostelName.Location = new System.Drawing.Point(355, 85);
            txtHostelName.Size = new System.Drawing.Size(140, 23);
            txtHostelName.PlaceholderText = "Hostel Name";

            txtRoomNo.Location = new System.Drawing.Point(505, 85);
            txtRoomNo.Size = new System.Drawing.Size(70, 23);
            txtRoomNo.PlaceholderText = "Room";

            txtBedNo.Location = new System.Drawing.Point(585, 85);
            txtBedNo.Size = new System.Drawing.Size(70, 23);
            txtBedNo.PlaceholderText = "Bed";

            dtpAllocation.Location = new System.Drawing.Point(665, 85);
            dtpAllocation.Size = new System.Drawing.Size(130, 23);

            // buttons
            btnSave.Location = new System.Drawing.Point(15, 115);
            btnSave.Size = new System.Drawing.Size(110, 28);
            btnSave.Text = "💾 Allocate";
            btnSave.Click += btnSave_Click;

            btnVacate.Location = new System.Drawing.Point(135, 115);
            btnVacate.Size = new System.Drawing.Size(90, 28);
            btnVacate.Text = "🚪 Vacate";
            btnVacate.Click += btnVacate_Click;

            // grid
            dgvAllocations.Location = new System.Drawing.Point(15, 150);
            dgvAllocations.Size = new System.Drawing.Size(900, 380);

            // panel
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.BackColor = System.Drawing.Color.Gainsboro;

            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(txtStudentName);
            panel1.Controls.Add(txtClass);
            panel1.Controls.Add(txtRollNo);
            panel1.Controls.Add(txtHostelName);
            panel1.Controls.Add(txtRoomNo);
            panel1.Controls.Add(txtBedNo);
            panel1.Controls.Add(dtpAllocation);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(btnVacate);
            panel1.Controls.Add(dgvAllocations);

            Controls.Add(panel1);

            Text = "Hostel - Room Allocation";
            ClientSize = new System.Drawing.Size(950, 560);

            ((System.ComponentModel.ISupportInitialize)dgvAllocations).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
