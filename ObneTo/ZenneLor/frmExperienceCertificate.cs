using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using EldaNix;

namespace ZenneLor
{
    public partial class frmExperienceCertificate : Form
    {
        private int editCertId = 0;

        public frmExperienceCertificate()
        {
            InitializeComponent();
            AppMasterHelper.Database.Initialize();
            LoadStaff();
            cmbDesignation.Items.AddRange(AppMasterHelper.Staff.GetDesignations().ToArray());
            SetupGrid();
            LoadCertificates("");

            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvExp.CellClick += dgvExp_CellClick;
        }

        private SQLiteConnection GetConnection()
            => new SQLiteConnection("Data Source=" + AppMasterHelper.Database.Path + ";Version=3;");

        // ✅ STAFF LIST
        private void LoadStaff()
        {
            DataTable dt = AppMasterHelper.Database.GetDataTable(
                "SELECT ID, FullName FROM Staff WHERE IFNULL(IsDeleted,0)=0 ORDER BY FullName");
            cmbStaff.DataSource = dt;
            cmbStaff.DisplayMember = "FullName";
            cmbStaff.ValueMember = "ID";
            cmbStaff.SelectedIndex = -1;
        }

        // ✅ LOAD + SEARCH
        private void LoadCertificates(string search = "")
        {
            using (var con = GetConnection())
            {
                con.Open();

                string sql = @"
SELECT CertificateId, StaffName, Designation,
       FromDate, ToDate, IssueDate, Remarks
FROM Experience_Certificate
WHERE IFNULL(IsDeleted,0)=0
AND (StaffName LIKE @s OR Designation LIKE @s)
ORDER BY IssueDate DESC";

                using (var da = new SQLiteDataAdapter(sql, con))
                {
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    dgvExp.DataSource = dt;
                }
            }
        }

        // ✅ SAVE / UPDATE
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(cmbStaff.Text))
            {
                MessageBox.Show("Staff Name required");
                return;
            }

            int staff = cmbStaff.FindStringExact(cmbStaff.Text.Trim());

            using (var con = GetConnection())
            {
                con.Open();

                string sql = editCertId == 0
                ? @"
INSERT INTO Experience_Certificate
(StaffId,StaffName,Designation,FromDate,ToDate,
 IssueDate,Remarks,IsDeleted,CreatedOn)
VALUES
(@sid,@n,@d,@fd,@td,@i,@r,0,@dt)
"
                : @"
UPDATE Experience_Certificate SET
StaffId=@sid,
StaffName=@n,
Designation=@d,
FromDate=@fd,
ToDate=@td,
IssueDate=@i,
Remarks=@r
WHERE CertificateId=@id
";

                using (var cmd = new SQLiteCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@sid", staff < 0 ? DBNull.Value : ((DataRowView)cmbStaff.Items[staff])["ID"]);
                    cmd.Parameters.AddWithValue("@n", cmbStaff.Text.Trim());
                    cmd.Parameters.AddWithValue("@d", cmbDesignation.Text.Trim());
                    cmd.Parameters.AddWithValue("@fd", dtpFrom.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@td", dtpTo.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@i", dtpIssue.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@r", txtRemarks.Text.Trim());
                    cmd.Parameters.AddWithValue("@dt", DateTime.Now.ToString("yyyy-MM-dd"));

                    if (editCertId > 0)
                        cmd.Parameters.AddWithValue("@id", editCertId);

                    cmd.ExecuteNonQuery();
                }

                MessageBox.Show(editCertId == 0
                    ? "Experience Certificate Saved ✔"
                    : "Experience Certificate Updated ✔");

                ClearForm();
                LoadCertificates("");
            }
        }

        // ✅ SOFT DELETE
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (editCertId == 0) return;

            using (var con = GetConnection())
            {
                con.Open();

                string sql = "UPDATE Experience_Certificate SET IsDeleted=1 WHERE CertificateId=@id";

                using (var cmd = new SQLiteCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@id", editCertId);
                    cmd.ExecuteNonQuery();
                }

                MessageBox.Show("Experience Certificate Deleted ✔");
                ClearForm();
                LoadCertificates("");
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
            => LoadCertificates(txtSearch.Text.Trim());

        private void dgvExp_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            var r = dgvExp.Rows[e.RowIndex];

            editCertId = Convert.ToInt32(r.Cells["CertificateId"].Value);

            cmbStaff.SelectedIndex = -1;
            cmbStaff.Text = r.Cells["StaffName"].Value.ToString();
            cmbDesignation.Text = r.Cells["Designation"].Value.ToString();
            dtpFrom.Value = DateTime.Parse(r.Cells["FromDate"].Value.ToString());
            dtpTo.Value = DateTime.Parse(r.Cells["ToDate"].Value.ToString());
            dtpIssue.Value = DateTime.Parse(r.Cells["IssueDate"].Value.ToString());
            txtRemarks.Text = r.Cells["Remarks"].Value.ToString();
        }

        private void SetupGrid()
        {
            dgvExp.Columns.Clear();

            dgvExp.ReadOnly = true;
            dgvExp.AllowUserToAddRows = false;
            dgvExp.AllowUserToDeleteRows = false;
            dgvExp.RowHeadersVisible = false;
            dgvExp.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvExp.AutoGenerateColumns = false;

            dgvExp.ColumnHeadersDefaultCellStyle.BackColor = Color.Gainsboro;
            dgvExp.ColumnHeadersDefaultCellStyle.Font =
                new Font("Segoe UI", 9, FontStyle.Bold);

            dgvExp.Columns.Add(Col("CertificateId", "ID", "CertificateId", 50));
            dgvExp.Columns.Add(Col("StaffName", "Staff Name", "StaffName", 170));
            dgvExp.Columns.Add(Col("Designation", "Designation", "Designation", 120));
            dgvExp.Columns.Add(Col("FromDate", "From", "FromDate", 90));
            dgvExp.Columns.Add(Col("ToDate", "To", "ToDate", 90));
            dgvExp.Columns.Add(Col("IssueDate", "Issue Date", "IssueDate", 90));
            dgvExp.Columns.Add(Col("Remarks", "Remarks", "Remarks", 310));
        }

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

        private void ClearForm()
        {
            editCertId = 0;
            cmbStaff.SelectedIndex = -1;
            cmbStaff.Text = "";
            cmbDesignation.Text = "";
            txtRemarks.Clear();
            dtpFrom.Value = DateTime.Today;
            dtpTo.Value = DateTime.Today;
            dtpIssue.Value = DateTime.Today;
        }
    }
}
