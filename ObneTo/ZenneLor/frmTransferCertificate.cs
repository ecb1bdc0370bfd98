/*
 * Windows Forms screen for keeping transfer certificate records in a SQLite table: users enter,
 * edit, soft-delete and live-search them in a grid. The constructor builds the controls, runs the
 * shared database initialization, fixes the grid columns, then loads every non-deleted row.
 * Clicking a grid row copies its values into the inputs and stores its id in editCertId, which
 * turns Save from an insert into an update and lets Delete act; ClearForm sets the id back to 0.
 * Each database action opens and disposes its own connection, and after a save or delete the form
 * is cleared and the unfiltered list is reloaded.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using System.IO;

namespace ZenneLor
{
    public class frmTransferCertificate : Form
    {
        /// <summary>
        /// 0 means no row is selected, so Save inserts and Delete does nothing; a positive value is
        /// the CertificateId of the row last clicked, used by the UPDATE and by the soft delete.
        /// </summary>
        private int editCertId = 0;

        private System.ComponentModel.IContainer components = null;
        private DataGridView dgvTC;
        private TextBox txtStudentName;
        private TextBox txtFatherName;
        private TextBox txtClass;
        private TextBox txtSection;
        private TextBox txtAdmissionNo;
        private TextBox txtReason;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private DateTimePicker dtpIssue;
        private TextBox txtSearch;
        private Button btnSave;
        private Button btnDelete;
        private Panel panel1;
        private Label label1;
        private Label label4;
        private Label label3;
        private Label label2;

        public frmTransferCertificate()
        {
            InitializeComponent();

            // Runs before LoadCertificates, which queries Transfer_Certificate straight after.
            EldaNix.AppMasterHelper.Database.Initialize();

            // Must come before the first load: SetupGrid turns off AutoGenerateColumns and adds
            // the named columns that dgvTC_CellClick reads by name.
            SetupGrid();
            LoadCertificates();

            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvTC.CellClick += dgvTC_CellClick;
        }
        // ====================== DB ======================
       
        private SQLiteConnection GetConnection()
        {
            // A new connection on every call; each caller wraps it in using, so it is closed after
            // each action.
            return new SQLiteConnection(
                $"Data Source={EldaNix.AppMasterHelper.Database.Path};Version=3;");
        }

        // ====================== LOAD + SEARCH ======================
        private void LoadCertificates(string search = "")
        {
            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                using (SQLiteDataAdapter da = new SQLiteDataAdapter(@"
SELECT CertificateId, StudentName, FatherName,
       ClassName, Section, AdmissionNo,
       FromDate, ToDate, Reason, IssueDate
FROM Transfer_Certificate
WHERE IFNULL(IsDeleted,0)=0
AND (StudentName LIKE @s OR AdmissionNo LIKE @s OR ClassName LIKE @s)
ORDER BY IssueDate DESC", con))
                {
                    // The search is wrapped in %, so an empty string gives "%%" and matches any
                    // non-null value; "10" gives "%10%" and matches class "10" or admission no
                    // "A1023". A row is listed only if at least one of the three columns is
                    // non-null and matches. IssueDate is yyyy-MM-dd text, so DESC sorts newest
                    // first.
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");

                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    // Rebinding does not reset editCertId, so searching while a row is selected
                    // keeps Save in update mode.
                    dgvTC.DataSource = dt;
                }
            }
        }

        // ====================== SAVE ======================
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the student name is required; other fields are saved as empty strings.
            if (string.IsNullOrWhiteSpace(txtStudentName.Text))
            {
                MessageBox.Show("Student Name required");
                return;
            }

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // Insert sets IsDeleted to 0 and CreatedOn to today; update leaves both columns as
                // they were.
                using (SQLiteCommand cmd = new SQLiteCommand(
                    editCertId == 0 ?
                    @"
INSERT INTO Transfer_Certificate
(StudentName,FatherName,ClassName,Section,AdmissionNo,
 FromDate,ToDate,Reason,IssueDate,IsDeleted,CreatedOn)
VALUES
(@n,@f,@c,@s,@a,@fd,@td,@r,@i,0,@dt)
" :
                    @"
UPDATE Transfer_Certificate SET
StudentName=@n,
FatherName=@f,
ClassName=@c,
Section=@s,
AdmissionNo=@a,
FromDate=@fd,
ToDate=@td,
Reason=@r,
IssueDate=@i
WHERE CertificateId=@id
", con))
                {
                    cmd.Parameters.AddWithValue("@n", txtStudentName.Text.Trim());
                    cmd.Parameters.AddWithValue("@f", txtFatherName.Text.Trim());
                    cmd.Parameters.AddWithValue("@c", txtClass.Text.Trim());
                    cmd.Parameters.AddWithValue("@s", txtSection.Text.Trim());
                    cmd.Parameters.AddWithValue("@a", txtAdmissionNo.Text.Trim());
                    // Dates are stored as yyyy-MM-dd text, which sorts in date order and is parsed
                    // back by DateTime.Parse in dgvTC_CellClick.
                    cmd.Parameters.AddWithValue("@fd", dtpFrom.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@td", dtpTo.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@r", txtReason.Text.Trim());
                    cmd.Parameters.AddWithValue("@i", dtpIssue.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@dt", DateTime.Now.ToString("yyyy-MM-dd"));

                    // Only the UPDATE text refers to @id.
                    if (editCertId > 0)
                        cmd.Parameters.AddWithValue("@id", editCertId);

                    cmd.ExecuteNonQuery();

                    MessageBox.Show(editCertId == 0 ? "Transfer Certificate Saved ✔" : "Transfer Certificate Updated ✔");

                    // Clearing first resets editCertId, so the next Save inserts; the reload
                    // ignores any text still in txtSearch.
                    ClearForm();
                    LoadCertificates();
                }
            }
        }

        // ====================== DELETE ======================
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Soft delete: IsDeleted=1 removes the row from LoadCertificates' filter but keeps it
            // in the table.
            if (editCertId == 0) return;

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                using (SQLiteCommand cmd = new SQLiteCommand(
                    "UPDATE Transfer_Certificate SET IsDeleted=1 WHERE CertificateId=@id", con))
                {
                    cmd.Parameters.AddWithValue("@id", editCertId);
                    cmd.ExecuteNonQuery();

                    MessageBox.Show("Transfer Certificate Deleted ✔");
                    ClearForm();
                    LoadCertificates();
                }
            }
        }
      
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Re-queries the database on every keystroke, with the text trimmed.
            LoadCertificates(txtSearch.Text.Trim());
        }

        private void dgvTC_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column header row.
            if (e.RowIndex < 0) return;

            DataGridViewRow row = dgvTC.Rows[e.RowIndex];

            editCertId = Convert.ToInt32(row.Cells["CertificateId"].Value);

            txtStudentName.Text = row.Cells["StudentName"].Value.ToString();
            txtFatherName.Text = row.Cells["FatherName"].Value.ToString();
            txtClass.Text = row.Cells["ClassName"].Value.ToString();
            txtSection.Text = row.Cells["Section"].Value.ToString();
            txtAdmissionNo.Text = row.Cells["AdmissionNo"].Value.ToString();

            dtpFrom.Value = DateTime.Parse(row.Cells["FromDate"].Value.ToString());
            dtpTo.Value = DateTime.Parse(row.Cells["ToDate"].Value.ToString());

            txtReason.Text = row.Cells["Reason"].Value.ToString();
            dtpIssue.Value = DateTime.Parse(row.Cells["IssueDate"].Value.ToString());
        }

      
        private void SetupGrid()
        {
            dgvTC.Columns.Clear();
            dgvTC.ReadOnly = true;
            dgvTC.AllowUserToAddRows = false;
            dgvTC.AllowUserToDeleteRows = false;
            dgvTC.RowHeadersVisible = false;
            dgvTC.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Each column binds to the SELECT column named by its DataPropertyName, so only these
            // ten columns show.
            dgvTC.AutoGenerateColumns = false;

            dgvTC.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
            dgvTC.ColumnHeadersDefaultCellStyle.Font =
                new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Bold);

            dgvTC.Columns.Add(Col("CertificateId", "ID", "CertificateId", 50));
            dgvTC.Columns.Add(Col("StudentName", "Student Name", "StudentName", 160));
            dgvTC.Columns.Add(Col("FatherName", "Father Name", "FatherName", 160));
            dgvTC.Columns.Add(Col("ClassName", "Class", "ClassName", 80));
            dgvTC.Columns.Add(Col("Section", "Section", "Section", 70));
            dgvTC.Columns.Add(Col("AdmissionNo", "Adm No", "AdmissionNo", 90));
            dgvTC.Columns.Add(Col("FromDate", "From", "FromDate", 90));
            dgvTC.Columns.Add(Col("ToDate", "To", "ToDate", 90));
            dgvTC.Columns.Add(Col("IssueDate", "Issue", "IssueDate", 90));
            dgvTC.Columns.Add(Col("Reason", "Reason", "Reason", 180));
        }

        /// <summary>
        /// name is the key dgvTC_CellClick looks up, dp the DataTable column it binds to, width in
        /// pixels.
        /// </summary>
        private DataGridViewTextBoxColumn Col(string name, string header, string dp, int width)
        {
            return new DataGridViewTextBoxColumn
            {
                Name = name,
                HeaderText = header,
                DataPropertyName = dp,
                Width = width,
                ReadOnly = true
            };
        }

        // ====================== CLEAR ======================
        private void ClearForm()
        {
            // Back to insert mode; the search box is left as it is.
            editCertId = 0;

            txtStudentName.Clear();
            txtFatherName.Clear();
            txtClass.Clear();
            txtSection.Clear();
            txtAdmissionNo.Clear();
            txtReason.Clear();

            dtpFrom.Value = DateTime.Today;
            dtpTo.Value = DateTime.Today;
            dtpIssue.Value = DateTime.Today;
        }

        /// <summary>
        /// components holds any container-owned components; the base call disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control inside panel1 and wires the Save and Delete clicks;
        /// search and cell-click handlers are wired in the constructor instead. txtSearch has the
        /// lowest focusable TabIndex, so it takes focus first.
        /// </summary>
        private void InitializeComponent()
        {
            dgvTC = new DataGridView();
            txtStudentName = new TextBox();
            txtFatherName = new TextBox();
            txtClass = new TextBox();
            txtSection = new TextBox();
            txtAdmissionNo = new TextBox();
            txtReason = new TextBox();
            dtpFrom = new DateTimePicker();
            dtpTo = new DateTimePicker();
            dtpIssue = new DateTimePicker();
            txtSearch = new TextBox();
            btnSave = new Button();
            btnDelete = new Button();
            panel1 = new Panel();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvTC).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // dgvTC
            // 
            dgvTC.Location = new System.Drawing.Point(15, 136);
            dgvTC.Name = "dgvTC";
            dgvTC.Size = new System.Drawing.Size(991, 399);
            dgvTC.TabIndex = 13;
            // 
            // txtStudentName
            // 
            txtStudentName.Location = new System.Drawing.Point(17, 65);
            txtStudentName.Name = "txtStudentName";
            txtStudentName.PlaceholderText = "Student Name";
            txtStudentName.Size = new System.Drawing.Size(180, 23);
            txtStudentName.TabIndex = 2;
            // 
            // txtFatherName
            // 
            txtFatherName.Location = new System.Drawing.Point(211, 66);
            txtFatherName.Name = "txtFatherName";
            txtFatherName.PlaceholderText = "Father Name";
            txtFatherName.Size = new System.Drawing.Size(180, 23);
            txtFatherName.TabIndex = 3;
            // 
            // txtClass
            // 
            txtClass.Location = new System.Drawing.Point(409, 65);
            txtClass.Name = "txtClass";
            txtClass.PlaceholderText = "Class";
            txtClass.Size = new System.Drawing.Size(80, 23);
            txtClass.TabIndex = 4;
            // 
            // txtSection
            // 
            txtSection.Location = new System.Drawing.Point(508, 65);
            txtSection.Name = "txtSection";
            txtSection.PlaceholderText = "Section";
            txtSection.Size = new System.Drawing.Size(70, 23);
            txtSection.TabIndex = 5;
            // 
            // txtAdmissionNo
            // 
            txtAdmissionNo.Location = new System.Drawing.Point(596, 65);
            txtAdmissionNo.Name = "txtAdmissionNo";
            txtAdmissionNo.PlaceholderText = "Admission No";
            txtAdmissionNo.Size = new System.Drawing.Size(100, 23);
            txtAdmissionNo.TabIndex = 6;
            // 
            // txtReason
            // 
            txtReason.Location = new System.Drawing.Point(17, 100);
            txtReason.Name = "txtReason";
            txtReason.PlaceholderText = "Reason for Leaving";
            txtReason.Size = new System.Drawing.Size(330, 23);
            txtReason.TabIndex = 9;
            // 
            // dtpFrom
            // 
            dtpFrom.Location = new System.Drawing.Point(743, 65);
            dtpFrom.Name = "dtpFrom";
            dtpFrom.Size = new System.Drawing.Size(110, 23);
            dtpFrom.TabIndex = 7;
            // 
            // dtpTo
            // 
            dtpTo.Location = new System.Drawing.Point(896, 65);
            dtpTo.Name = "dtpTo";
            dtpTo.Size = new System.Drawing.Size(110, 23);
            dtpTo.TabIndex = 8;
            // 
            // dtpIssue
            // 
            dtpIssue.Location = new System.Drawing.Point(421, 100);
            dtpIssue.Name = "dtpIssue";
            dtpIssue.Size = new System.Drawing.Size(120, 23);
            dtpIssue.TabIndex = 10;
            // 
            // txtSearch
            // 
            txtSearch.Location = new System.Drawing.Point(743, 100);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Live Search Student / Adm No...";
            txtSearch.Size = new System.Drawing.Size(263, 23);
            txtSearch.TabIndex = 1;
            // 
            // btnSave
            // 
            btnSave.BackColor = System.Drawing.SystemColors.Window;
            btnSave.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnSave.Location = new System.Drawing.Point(547, 97);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(90, 28);
            btnSave.TabIndex = 11;
            btnSave.Text = "💾 Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnDelete
            // 
            btnDelete.BackColor = System.Drawing.SystemColors.Window;
            btnDelete.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnDelete.Location = new System.Drawing.Point(647, 97);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(90, 28);
            btnDelete.TabIndex = 12;
            btnDelete.Text = "🗑 Delete";
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += btnDelete_Click;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.Thistle;
            panel1.Controls.Add(label4);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(txtStudentName);
            panel1.Controls.Add(txtFatherName);
            panel1.Controls.Add(txtClass);
            panel1.Controls.Add(txtSection);
            panel1.Controls.Add(txtAdmissionNo);
            panel1.Controls.Add(dtpFrom);
            panel1.Controls.Add(dtpTo);
            panel1.Controls.Add(txtReason);
            panel1.Controls.Add(dtpIssue);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(dgvTC);
            panel1.Location = new System.Drawing.Point(31, 22);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1021, 554);
            panel1.TabIndex = 0;
            // 
            // label1
            // 
            label1.Dock = DockStyle.Top;
            label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(1021, 45);
            label1.TabIndex = 0;
            label1.Text = "📜 Download - Transfer Certificate";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(702, 69);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(35, 15);
            label2.TabIndex = 14;
            label2.Text = "From";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(857, 70);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(20, 15);
            label3.TabIndex = 15;
            label3.Text = "To";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(357, 104);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(60, 15);
            label4.TabIndex = 16;
            label4.Text = "Issue Date";
            // 
            // frmTransferCertificate
            // 
            ClientSize = new System.Drawing.Size(1067, 588);
            Controls.Add(panel1);
            Name = "frmTransferCertificate";
            Text = "Download - Transfer Certificate";
            ((System.ComponentModel.ISupportInitialize)dgvTC).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
