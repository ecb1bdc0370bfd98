/*
 * Manages hostel room allocations against a SQLite table, listing them in a grid, saving new or
 * edited entries, and marking them vacated. One field, editAllocationId, holds the form's mode:
 * zero means the next save inserts a new row, and a grid click loads that row into the inputs and
 * sets its id so the next save updates it and vacate can act on it. Save and vacate end by
 * clearing the form and reloading the grid, which returns the form to insert mode. The search box
 * reloads the grid on every keystroke through the same loading query.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using EldaNix;

namespace ZenneLor
{
    public partial class frmRoomAllocation : Form
    {
        /// <summary>
        /// Zero means no row is selected; a positive value is the AllocationId loaded by a grid
        /// click and stays until ClearForm resets it.
        /// </summary>
        int editAllocationId = 0;

        public frmRoomAllocation()
        {
            // The designer controls must exist before SetupGrid touches dgvAllocations.
            InitializeComponent();
            // The database is initialized before the first query in LoadAllocations.
            AppMasterHelper.Database.Initialize();
            SetupGrid();
            LoadAllocations();

            // Handlers are attached after the first load, so setting up the grid does not trigger
            // them.
            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvAllocations.CellClick += dgvAllocations_CellClick;
        }

        SQLiteConnection GetConnection()
        {
            // Each call returns a new, unopened connection that the caller opens and disposes with
            // a using declaration.
            return new SQLiteConnection(
                "Data Source=" + AppMasterHelper.Database.Path + ";Version=3;"
            );
        }

        // ================= LOAD =================
        void LoadAllocations(string search = "")
        {
            using var con = GetConnection();
            con.Open();

            // ClassName and RollNo are fetched even though the grid shows no column for them,
            // because a grid click reads them from the bound row. A NULL IsDeleted counts as not
            // deleted.
            using var da = new SQLiteDataAdapter(@"
SELECT AllocationId, StudentName, ClassName, RollNo,
       HostelName, RoomNo, BedNo,
       AllocationDate, Status
FROM Hostel_RoomAllocation
WHERE IFNULL(IsDeleted,0)=0
AND (
    StudentName LIKE @s OR
    RollNo LIKE @s OR
    HostelName LIKE @s OR
    RoomNo LIKE @s
)
ORDER BY AllocationDate DESC", con);

            // An empty search becomes "%%", which matches every row whose searched column is not
            // NULL. For example, "12" matches room "112" or roll number "A12".
            da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");

            var dt = new System.Data.DataTable();
            da.Fill(dt);

            dgvAllocations.DataSource = dt;
        }

        // ================= SAVE =================
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtStudentName.Text))
            {
                MessageBox.Show("Student Name required");
                return;
            }

            using var con = GetConnection();
            con.Open();

            string q;

            if (editAllocationId == 0)
            {
                q = @"
INSERT INTO Hostel_RoomAllocation
(StudentName,ClassName,RollNo,HostelName,
 RoomNo,BedNo,AllocationDate,Status,
 IsDeleted,CreatedOn)
VALUES
(@n,@c,@r,@h,@rm,@b,@ad,'Allocated',0,@dt)
";
            }
            else
            {
                q = @"
UPDATE Hostel_RoomAllocation SET
StudentName=@n,
ClassName=@c,
RollNo=@r,
HostelName=@h,
RoomNo=@rm,
BedNo=@b,
AllocationDate=@ad
WHERE AllocationId=@id
";
            }

            using var cmd = new SQLiteCommand(q, con);

            // Values are trimmed so stray spaces typed around them are not stored.
            cmd.Parameters.AddWithValue("@n", txtStudentName.Text.Trim());
            cmd.Parameters.AddWithValue("@c", txtClass.Text.Trim());
            cmd.Parameters.AddWithValue("@r", txtRollNo.Text.Trim());
            cmd.Parameters.AddWithValue("@h", txtHostelName.Text.Trim());
            cmd.Parameters.AddWithValue("@rm", txtRoomNo.Text.Trim());
            cmd.Parameters.AddWithValue("@b", txtBedNo.Text.Trim());
            // The date is stored as yyyy-MM-dd text, so ORDER BY on this column sorts it by date.
            cmd.Parameters.AddWithValue("@ad", dtpAllocation.Value.ToString("yyyy-MM-dd"));
            cmd.Parameters.AddWithValue("@dt", DateTime.Now.ToString("yyyy-MM-dd"));

            // Only the update statement uses @id.
            if (editAllocationId > 0)
                cmd.Parameters.AddWithValue("@id", editAllocationId);

            cmd.ExecuteNonQuery();

            // This message is chosen before ClearForm resets the id, so it still reflects whether
            // this save inserted or updated.
            MessageBox.Show(editAllocationId == 0 ? "Room Allocated ✔" : "Allocation Updated ✔");

            ClearForm();
            LoadAllocations();
        }

        // ================= VACATE =================
        private void btnVacate_Click(object sender, EventArgs e)
        {
            // Without a row chosen from the grid there is nothing to vacate.
            if (editAllocationId == 0) return;

            using var con = GetConnection();
            con.Open();

            // Only Status changes. The row keeps its other values and still appears in the grid.
            string q = @"UPDATE Hostel_RoomAllocation SET Status='Vacated' WHERE AllocationId=@id";

            using var cmd = new SQLiteCommand(q, con);
            cmd.Parameters.AddWithValue("@id", editAllocationId);

            cmd.ExecuteNonQuery();

            MessageBox.Show("Room Vacated ✔");

            ClearForm();
            LoadAllocations();
        }

        // ================= SEARCH =================
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            LoadAllocations(txtSearch.Text.Trim());
        }

        // ================= GRID CLICK =================
        private void dgvAllocations_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click gives a row index of -1.
            if (e.RowIndex < 0) return;

            var row = dgvAllocations.Rows[e.RowIndex];
            // Class and roll number have no grid columns, so they are read from the underlying
            // DataRowView.
            var data = (System.Data.DataRowView)row.DataBoundItem;

            // From here until the form is cleared, save updates this row instead of inserting.
            editAllocationId = Convert.ToInt32(row.Cells["AllocationId"].Value);

            txtStudentName.Text = row.Cells["StudentName"].Value.ToString();
            txtClass.Text = data["ClassName"].ToString();
            txtRollNo.Text = data["RollNo"].ToString();
            txtHostelName.Text = row.Cells["HostelName"].Value.ToString();
            txtRoomNo.Text = row.Cells["RoomNo"].Value.ToString();
            txtBedNo.Text = row.Cells["BedNo"].Value.ToString();

            // The stored date text is parsed back into the picker.
            dtpAllocation.Value = DateTime.Parse(
                row.Cells["AllocationDate"].Value.ToString());
        }

        // ================= GRID =================
        void SetupGrid()
        {
            dgvAllocations.Columns.Clear();
            dgvAllocations.ReadOnly = true;
            dgvAllocations.AllowUserToAddRows = false;
            dgvAllocations.AllowUserToDeleteRows = false;
            dgvAllocations.RowHeadersVisible = false;
            dgvAllocations.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // With AutoGenerateColumns off, only the seven columns added below appear, even though
            // the query returns nine.
            dgvAllocations.AutoGenerateColumns = false;

            dgvAllocations.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
            dgvAllocations.ColumnHeadersDefaultCellStyle.Font =
                new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Bold);

            // Each column's Name matches the key that the cell click handler uses in row.Cells.
            dgvAllocations.Columns.Add(Col("AllocationId", "ID", "AllocationId", 50));
            dgvAllocations.Columns.Add(Col("StudentName", "Student", "StudentName", 150));
            dgvAllocations.Columns.Add(Col("HostelName", "Hostel", "HostelName", 120));
            dgvAllocations.Columns.Add(Col("RoomNo", "Room", "RoomNo", 70));
            dgvAllocations.Columns.Add(Col("BedNo", "Bed", "BedNo", 70));
            dgvAllocations.Columns.Add(Col("AllocationDate", "Date", "AllocationDate", 90));
            dgvAllocations.Columns.Add(Col("Status", "Status", "Status", 90));
        }

        /// <summary>
        /// Name is the key for looking up cells, and dp is the DataTable column the grid column
        /// binds to.
        /// </summary>
        DataGridViewTextBoxColumn Col(string name, string header, string dp, int width)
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

        void ClearForm()
        {
            // Resetting the id returns the form to insert mode.
            editAllocationId = 0;
            txtStudentName.Clear();
            txtClass.Clear();
            txtRollNo.Clear();
            txtHostelName.Clear();
            txtRoomNo.Clear();
            txtBedNo.Clear();
            dtpAllocation.Value = DateTime.Today;
        }
    }
}
