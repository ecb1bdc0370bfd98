/*
 * Records library book loans in a SQLite database and shows them in a searchable grid. The
 * constructor fills the book dropdown, defines the grid columns and loads all loans, and typing in
 * the search box reloads the grid with a LIKE filter. Clicking a row copies it into the inputs and
 * stores its IssueId in editIssueId, which the Return button needs before it updates anything.
 * Issue inserts a new row from the inputs. After either action, ClearForm resets editIssueId and
 * the inputs, and the grid is reloaded.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace ZenneLor
{
    public partial class frmIssueBook : Form
    {
        /// <summary>
        /// IssueId of the last clicked grid row; 0 means none is selected, and btnReturn_Click then
        /// does nothing.
        /// </summary>
        int editIssueId = 0;

        public frmIssueBook()
        {
            // Must run first, because LoadBooks, SetupGrid and LoadIssues write to the controls it
            // creates.
            InitializeComponent();

            // ✅ DB Centralized
            EldaNix.AppMasterHelper.Database.Initialize();

            LoadBooks();
            // SetupGrid turns off AutoGenerateColumns before LoadIssues binds data, so only the
            // columns defined there are shown.
            SetupGrid();
            LoadIssues();

            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvIssueBook.CellClick += dgvIssueBook_CellClick;

            // Return stays disabled until a grid click selects a row whose Status is Issued.
            btnReturn.Enabled = false;
        }

        // ================= CONNECTION =================
        private SQLiteConnection GetConnection()
        {
            // Each call builds a new connection; callers open it and dispose of it in using
            // blocks.
            return new SQLiteConnection(
                "Data Source=" + EldaNix.AppMasterHelper.Database.Path + ";Version=3;");
        }

        // ================= LOAD BOOKS =================
        private void LoadBooks()
        {
            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // Soft-deleted books are excluded, and a NULL IsDeleted counts as not deleted.
                SQLiteDataAdapter da = new SQLiteDataAdapter(
                    "SELECT BookId, BookName FROM Library_BookMaster WHERE IFNULL(IsDeleted,0)=0", con);

                DataTable dt = new DataTable();
                da.Fill(dt);

                cmbBook.DataSource = dt;
                cmbBook.DisplayMember = "BookName";
                cmbBook.ValueMember = "BookId";
                // Leaves no book chosen, so btnSave_Click's SelectedIndex check makes the user
                // pick one.
                cmbBook.SelectedIndex = -1;
            }
        }

        // ================= LOAD GRID =================
        private void LoadIssues(string search = "")
        {
            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                string sql = @"
SELECT IssueId, BookName, MemberType, MemberName,
       ClassName, RollNo,
       IssueDate, DueDate, ReturnDate, Status
FROM Library_IssueBook
WHERE IFNULL(IsDeleted,0)=0
AND (
    BookName LIKE @s OR
    MemberName LIKE @s OR
    RollNo LIKE @s
)
ORDER BY IssueDate DESC";

                using (SQLiteDataAdapter da = new SQLiteDataAdapter(sql, con))
                {
                    // The single @s pattern is matched against three columns. For example, "ab"
                    // becomes "%ab%", and the default empty search becomes "%%", which lists every
                    // non-deleted issue whose name or roll number is not NULL.
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");

                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    dgvIssueBook.DataSource = dt;
                }
            }
        }

        // ================= SAVE ISSUE =================
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (cmbBook.SelectedIndex < 0)
            {
                MessageBox.Show("Select Book");
                return;
            }

            if (string.IsNullOrWhiteSpace(txtMemberName.Text))
            {
                MessageBox.Show("Member Name required");
                return;
            }

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                using (SQLiteCommand cmd = new SQLiteCommand(@"
INSERT INTO Library_IssueBook
(BookId,BookName,MemberType,MemberName,
 ClassName,RollNo,IssueDate,DueDate,
 Status,IsDeleted,CreatedOn)
VALUES
(@bid,@bn,@mt,@mn,@c,@r,@id,@dd,'Issued',0,@dt)", con))
                {
                    // SelectedValue is the BookId, because ValueMember is BookId. The book name is
                    // stored in this row too, which LoadIssues displays and searches without
                    // reading the book table.
                    cmd.Parameters.AddWithValue("@bid", cmbBook.SelectedValue);
                    cmd.Parameters.AddWithValue("@bn", cmbBook.Text);
                    // cmbMemberType uses the default editable style, so this may be empty or a
                    // typed value rather than Student or Staff.
                    cmd.Parameters.AddWithValue("@mt", cmbMemberType.Text);
                    cmd.Parameters.AddWithValue("@mn", txtMemberName.Text.Trim());
                    cmd.Parameters.AddWithValue("@c", txtClass.Text.Trim());
                    cmd.Parameters.AddWithValue("@r", txtRollNo.Text.Trim());
                    // Dates are stored as yyyy-MM-dd text, which sorts in date order for ORDER BY
                    // IssueDate DESC and is parsed back by the grid click handler.
                    cmd.Parameters.AddWithValue("@id", dtpIssue.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@dd", dtpDue.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@dt", DateTime.Now.ToString("yyyy-MM-dd"));

                    cmd.ExecuteNonQuery();
                }
            }

            MessageBox.Show("Book Issued ✔");
            ClearForm();
            LoadIssues();
        }

        // ================= RETURN BOOK =================
        private void btnReturn_Click(object sender, EventArgs e)
        {
            if (editIssueId == 0) return;

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // Matching only Status 'Issued' means a second return of the same row leaves its
                // ReturnDate unchanged.
                using (SQLiteCommand cmd = new SQLiteCommand(@"
UPDATE Library_IssueBook SET
ReturnDate=@rd,
Status='Returned'
WHERE IssueId=@id AND Status='Issued'", con))
                {
                    cmd.Parameters.AddWithValue("@rd", DateTime.Now.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@id", editIssueId);

                    cmd.ExecuteNonQuery();
                }
            }

            MessageBox.Show("Book Returned ✔");
            ClearForm();
            LoadIssues();
        }

        // ================= SEARCH =================
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Reloads from the database on every keystroke.
            LoadIssues(txtSearch.Text.Trim());
        }

        // ================= GRID CLICK =================
        private void dgvIssueBook_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking the column header gives RowIndex -1, which has no data row.
            if (e.RowIndex < 0) return;

            DataGridViewRow r = dgvIssueBook.Rows[e.RowIndex];
            // ClassName and RollNo have no grid columns, so they are read from the bound
            // DataRowView instead of from the cells.
            DataRowView drv = (DataRowView)r.DataBoundItem;

            editIssueId = Convert.ToInt32(r.Cells["IssueId"].Value);
            // Setting Text selects the book by its displayed name, not by its BookId.
            cmbBook.Text = r.Cells["BookName"].Value.ToString();
            cmbMemberType.Text = r.Cells["MemberType"].Value.ToString();
            txtMemberName.Text = r.Cells["MemberName"].Value.ToString();
            txtClass.Text = drv["ClassName"].ToString();
            txtRollNo.Text = drv["RollNo"].ToString();

            dtpIssue.Value = DateTime.Parse(r.Cells["IssueDate"].Value.ToString());
            dtpDue.Value = DateTime.Parse(r.Cells["DueDate"].Value.ToString());

            string status = r.Cells["Status"].Value.ToString();

            // Only a loan still marked Issued can be returned.
            btnReturn.Enabled = (status == "Issued");
        }

        // ================= GRID SETUP =================
        void SetupGrid()
        {
            dgvIssueBook.Columns.Clear();

            dgvIssueBook.ReadOnly = true;
            dgvIssueBook.AllowUserToAddRows = false;
            dgvIssueBook.AllowUserToDeleteRows = false;
            dgvIssueBook.RowHeadersVisible = false;
            dgvIssueBook.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvIssueBook.AutoGenerateColumns = false;

            dgvIssueBook.ColumnHeadersDefaultCellStyle.BackColor = Color.Gainsboro;
            dgvIssueBook.ColumnHeadersDefaultCellStyle.Font =
                new Font("Segoe UI", 9F, FontStyle.Bold);

            // These column names are the keys the click handler uses in r.Cells[...].
            dgvIssueBook.Columns.Add(Col("IssueId", "ID", "IssueId", 50));
            dgvIssueBook.Columns.Add(Col("BookName", "Book", "BookName", 180));
            dgvIssueBook.Columns.Add(Col("MemberName", "Member", "MemberName", 160));
            dgvIssueBook.Columns.Add(Col("MemberType", "Type", "MemberType", 80));
            dgvIssueBook.Columns.Add(Col("IssueDate", "Issue", "IssueDate", 90));
            dgvIssueBook.Columns.Add(Col("DueDate", "Due", "DueDate", 90));
            dgvIssueBook.Columns.Add(Col("ReturnDate", "Return", "ReturnDate", 90));
            dgvIssueBook.Columns.Add(Col("Status", "Status", "Status", 90));
        }

        /// <summary>
        /// Builds a read-only text column bound through dp to the DataTable column of that name.
        /// </summary>
        DataGridViewTextBoxColumn Col(string name, string header, string dp, int width)
        {
            DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();

            c.Name = name;
            c.HeaderText = header;
            c.DataPropertyName = dp;
            c.Width = width;
            c.ReadOnly = true;

            return c;
        }

        // ================= CLEAR =================
        private void ClearForm()
        {
            // Clearing the id disables returning until another row is clicked.
            editIssueId = 0;

            cmbBook.SelectedIndex = -1;
            cmbMemberType.SelectedIndex = -1;

            txtMemberName.Clear();
            txtClass.Clear();
            txtRollNo.Clear();

            dtpIssue.Value = DateTime.Today;
            // The default due date is one week out: today plus 7 days.
            dtpDue.Value = DateTime.Today.AddDays(7);

            btnReturn.Enabled = false;
        }
    }
}
