using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using EldaNix;

namespace ZenneLor
{
    public partial class frmIdCard : Form
    {
        private int editCardId = 0;

        public frmIdCard()
        {
            InitializeComponent();
            AppMasterHelper.Database.Initialize();
            cmbBloodGroup.Items.AddRange(AppHelper.BloodGroups.ToArray());
            SetupGrid();
            LoadCards("");

            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvCard.CellClick += dgvCard_CellClick;
        }

        private SQLiteConnection GetConnection()
            => new SQLiteConnection("Data Source=" + AppMasterHelper.Database.Path + ";Version=3;");

        // ✅ LOAD + SEARCH
        private void LoadCards(string search = "")
        {
            using (var con = GetConnection())
            {
                con.Open();

                string sql = @"
SELECT IdCardId, StudentName, FatherName,
       ClassName, Section, RollNo, AdmissionNo,
       BloodGroup, Mobile, Address, IssueDate
FROM ID_Card
WHERE IFNULL(IsDeleted,0)=0
AND (StudentName LIKE @s OR AdmissionNo LIKE @s OR ClassName LIKE @s)
ORDER BY IssueDate DESC";

                using (var da = new SQLiteDataAdapter(sql, con))
                {
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    dgvCard.DataSource = dt;
                }
            }
        }

        // ✅ SAVE / UPDATE
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtStudentName.Text))
            {
                MessageBox.Show("Student Name required");
                return;
            }

            using (var con = GetConnection())
            {
                con.Open();

                string sql = editCardId == 0
                ? @"
INSERT INTO ID_Card
(StudentName,FatherName,ClassName,Section,RollNo,AdmissionNo,
 BloodGroup,Mobile,Address,IssueDate,IsDeleted,CreatedOn)
VALUES
(@n,@f,@c,@s,@r,@a,@b,@m,@ad,@i,0,@dt)
"
                : @"
UPDATE ID_Card SET
StudentName=@n,
FatherName=@f,
ClassName=@c,
Section=@s,
RollNo=@r,
AdmissionNo=@a,
BloodGroup=@b,
Mobile=@m,
Address=@ad,
IssueDate=@i
WHERE IdCardId=@id
";

                using (var cmd = new SQLiteCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@n", txtStudentName.Text.Trim());
                    cmd.Parameters.AddWithValue("@f", txtFatherName.Text.Trim());
                    cmd.Parameters.AddWithValue("@c", txtClass.Text.Trim());
                    cmd.Parameters.AddWithValue("@s", txtSection.Text.Trim());
                    cmd.Parameters.AddWithValue("@r", txtRollNo.Text.Trim());
                    cmd.Parameters.AddWithValue("@a", txtAdmissionNo.Text.Trim());
                    cmd.Parameters.AddWithValue("@b", cmbBloodGroup.Text);
                    cmd.Parameters.AddWithValue("@m", txtMobile.Text.Trim());
                    cmd.Parameters.AddWithValue("@ad", txtAddress.Text.Trim());
                    cmd.Parameters.AddWithValue("@i", dtpIssue.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@dt", DateTime.Now.ToString("yyyy-MM-dd"));

                    if (editCardId > 0)
                        cmd.Parameters.AddWithValue("@id", editCardId);

                    cmd.ExecuteNonQuery();
                }

                MessageBox.Show(editCardId == 0
                    ? "Id Card Saved ✔"
                    : "Id Card Updated ✔");

                ClearForm();
                LoadCards("");
            }
        }

        // ✅ SOFT DELETE
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (editCardId == 0) return;

            using (var con = GetConnection())
            {
                con.Open();

                string sql = "UPDATE ID_Card SET IsDeleted=1 WHERE IdCardId=@id";

                using (var cmd = new SQLiteCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@id", editCardId);
                    cmd.ExecuteNonQuery();
                }

                MessageBox.Show("Id Card Deleted ✔");
                ClearForm();
                LoadCards("");
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
            => LoadCards(txtSearch.Text.Trim());

        private void dgvCard_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            var r = dgvCard.Rows[e.RowIndex];

            editCardId = Convert.ToInt32(r.Cells["IdCardId"].Value);

            txtStudentName.Text = r.Cells["StudentName"].Value.ToString();
            txtFatherName.Text = r.Cells["FatherName"].Value.ToString();
            txtClass.Text = r.Cells["ClassName"].Value.ToString();
            txtSection.Text = r.Cells["Section"].Value.ToString();
            txtRollNo.Text = r.Cells["RollNo"].Value.ToString();
            txtAdmissionNo.Text = r.Cells["AdmissionNo"].Value.ToString();
            cmbBloodGroup.SelectedItem = r.Cells["BloodGroup"].Value.ToString();
            txtMobile.Text = r.Cells["Mobile"].Value.ToString();
            txtAddress.Text = r.Cells["Address"].Value.ToString();
            dtpIssue.Value = DateTime.Parse(r.Cells["IssueDate"].Value.ToString());
        }

        private void SetupGrid()
        {
            dgvCard.Columns.Clear();

            dgvCard.ReadOnly = true;
            dgvCard.AllowUserToAddRows = false;
            dgvCard.AllowUserToDeleteRows = false;
            dgvCard.RowHeadersVisible = false;
            dgvCard.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvCard.AutoGenerateColumns = false;

            dgvCard.ColumnHeadersDefaultCellStyle.BackColor = Color.Gainsboro;
            dgvCard.ColumnHeadersDefaultCellStyle.Font =
                new Font("Segoe UI", 9, FontStyle.Bold);

            dgvCard.Columns.Add(Col("IdCardId", "ID", "IdCardId", 40));
            dgvCard.Columns.Add(Col("StudentName", "Student Name", "StudentName", 130));
            dgvCard.Columns.Add(Col("FatherName", "Father Name", "FatherName", 120));
            dgvCard.Columns.Add(Col("ClassName", "Class", "ClassName", 55));
            dgvCard.Columns.Add(Col("Section", "Section", "Section", 55));
            dgvCard.Columns.Add(Col("RollNo", "Roll", "RollNo", 45));
            dgvCard.Columns.Add(Col("AdmissionNo", "Adm No", "AdmissionNo", 70));
            dgvCard.Columns.Add(Col("BloodGroup", "Blood", "BloodGroup", 50));
            dgvCard.Columns.Add(Col("Mobile", "Mobile", "Mobile", 95));
            dgvCard.Columns.Add(Col("Address", "Address", "Address", 170));
            dgvCard.Columns.Add(Col("IssueDate", "Issue Date", "IssueDate", 85));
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
            editCardId = 0;
            txtStudentName.Clear();
            txtFatherName.Clear();
            txtClass.Clear();
            txtSection.Clear();
            txtRollNo.Clear();
            txtAdmissionNo.Clear();
            cmbBloodGroup.SelectedIndex = -1;
            txtMobile.Clear();
            txtAddress.Clear();
            dtpIssue.Value = DateTime.Today;
        }
    }
}
