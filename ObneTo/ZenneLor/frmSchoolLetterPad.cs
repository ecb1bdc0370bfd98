using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using EldaNix;

namespace ZenneLor
{
    public partial class frmSchoolLetterPad : Form
    {
        private int editLetterId = 0;

        public frmSchoolLetterPad()
        {
            InitializeComponent();
            AppMasterHelper.Database.Initialize();
            SetupGrid();
            LoadLetters("");

            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvLetter.CellClick += dgvLetter_CellClick;
        }

        private SQLiteConnection GetConnection()
            => new SQLiteConnection("Data Source=" + AppMasterHelper.Database.Path + ";Version=3;");

        // ✅ LOAD + SEARCH
        private void LoadLetters(string search = "")
        {
            using (var con = GetConnection())
            {
                con.Open();

                string sql = @"
SELECT LetterId, LetterTitle, ToWhom, Subject,
       LetterBody, IssueDate
FROM School_LetterPad
WHERE IFNULL(IsDeleted,0)=0
AND (LetterTitle LIKE @s OR ToWhom LIKE @s OR Subject LIKE @s)
ORDER BY IssueDate DESC";

                using (var da = new SQLiteDataAdapter(sql, con))
                {
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    dgvLetter.DataSource = dt;
                }
            }
        }

        // ✅ SAVE / UPDATE
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtTitle.Text))
            {
                MessageBox.Show("Letter Title required");
                return;
            }

            using (var con = GetConnection())
            {
                con.Open();

                string sql = editLetterId == 0
                ? @"
INSERT INTO School_LetterPad
(LetterTitle,ToWhom,Subject,LetterBody,IssueDate,IsDeleted,CreatedOn)
VALUES
(@t,@w,@s,@b,@i,0,@dt)
"
                : @"
UPDATE School_LetterPad SET
LetterTitle=@t,
ToWhom=@w,
Subject=@s,
LetterBody=@b,
IssueDate=@i
WHERE LetterId=@id
";

                using (var cmd = new SQLiteCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@t", txtTitle.Text.Trim());
                    cmd.Parameters.AddWithValue("@w", txtToWhom.Text.Trim());
                    cmd.Parameters.AddWithValue("@s", txtSubject.Text.Trim());
                    cmd.Parameters.AddWithValue("@b", txtBody.Text.Trim());
                    cmd.Parameters.AddWithValue("@i", dtpIssue.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@dt", DateTime.Now.ToString("yyyy-MM-dd"));

                    if (editLetterId > 0)
                        cmd.Parameters.AddWithValue("@id", editLetterId);

                    cmd.ExecuteNonQuery();
                }

                MessageBox.Show(editLetterId == 0
                    ? "Letter Saved ✔"
                    : "Letter Updated ✔");

                ClearForm();
                LoadLetters("");
            }
        }

        // ✅ SOFT DELETE
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (editLetterId == 0) return;

            using (var con = GetConnection())
            {
                con.Open();

                string sql = "UPDATE School_LetterPad SET IsDeleted=1 WHERE LetterId=@id";

                using (var cmd = new SQLiteCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@id", editLetterId);
                    cmd.ExecuteNonQuery();
                }

                MessageBox.Show("Letter Deleted ✔");
                ClearForm();
                LoadLetters("");
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
            => LoadLetters(txtSearch.Text.Trim());

        private void dgvLetter_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            var r = dgvLetter.Rows[e.RowIndex];

            editLetterId = Convert.ToInt32(r.Cells["LetterId"].Value);

            txtTitle.Text = r.Cells["LetterTitle"].Value.ToString();
            txtToWhom.Text = r.Cells["ToWhom"].Value.ToString();
            txtSubject.Text = r.Cells["Subject"].Value.ToString();
            txtBody.Text = r.Cells["LetterBody"].Value.ToString();
            dtpIssue.Value = DateTime.Parse(r.Cells["IssueDate"].Value.ToString());
        }

        private void SetupGrid()
        {
            dgvLetter.Columns.Clear();

            dgvLetter.ReadOnly = true;
            dgvLetter.AllowUserToAddRows = false;
            dgvLetter.AllowUserToDeleteRows = false;
            dgvLetter.RowHeadersVisible = false;
            dgvLetter.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvLetter.AutoGenerateColumns = false;

            dgvLetter.ColumnHeadersDefaultCellStyle.BackColor = Color.Gainsboro;
            dgvLetter.ColumnHeadersDefaultCellStyle.Font =
                new Font("Segoe UI", 9, FontStyle.Bold);

            dgvLetter.Columns.Add(Col("LetterId", "ID", "LetterId", 50));
            dgvLetter.Columns.Add(Col("LetterTitle", "Title", "LetterTitle", 160));
            dgvLetter.Columns.Add(Col("ToWhom", "To", "ToWhom", 150));
            dgvLetter.Columns.Add(Col("Subject", "Subject", "Subject", 180));
            dgvLetter.Columns.Add(Col("IssueDate", "Issue Date", "IssueDate", 90));
            dgvLetter.Columns.Add(Col("LetterBody", "Letter", "LetterBody", 290));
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
            editLetterId = 0;
            txtTitle.Clear();
            txtToWhom.Clear();
            txtSubject.Clear();
            txtBody.Clear();
            dtpIssue.Value = DateTime.Today;
        }
    }
}
