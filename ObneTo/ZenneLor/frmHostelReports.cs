using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using EldaNix;

namespace ZenneLor
{
    /// <summary>
    /// Read-only overview. The hostel combo filters both the summary grid and the resident list.
    /// </summary>
    public class frmHostelReports : Form
    {
        private System.ComponentModel.IContainer components = null;

        DataGridView dgvSummary, dgvResidents;
        ComboBox cmbHostel;
        Panel panel1;
        Label label1, lblResidents;

        public frmHostelReports()
        {
            InitializeComponent();
            AppMasterHelper.Database.Initialize();
            SetupGrid(dgvSummary);
            SetupGrid(dgvResidents);
            LoadHostels();

            cmbHostel.SelectedIndexChanged += cmbHostel_SelectedIndexChanged;
            LoadReport();
        }

        SQLiteConnection GetConnection()
        {
            return new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;");
        }

        DataTable Query(string sql)
        {
            using (var con = GetConnection())
            {
                con.Open();
                using (var da = new SQLiteDataAdapter(sql, con))
                {
                    da.SelectCommand.Parameters.AddWithValue("@h", cmbHostel.Text);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
            }
        }

        void LoadHostels()
        {
            // This runs before the SelectedIndexChanged handler is attached. Setting index 0 below
            // therefore does not load the report, and the constructor does that itself.
            cmbHostel.Items.Clear();
            cmbHostel.Items.Add("All");
            foreach (DataRow r in Query("SELECT HostelName FROM Hostel_Master WHERE IFNULL(IsDeleted,0)=0 ORDER BY HostelName").Rows)
                cmbHostel.Items.Add(r["HostelName"].ToString());
            cmbHostel.SelectedIndex = 0;
        }

        // Per hostel: its beds, the residents allocated now, and the fees with paid and balance.
        void LoadReport()
        {
            // Allocations and fees are matched to hostels by HostelName text. VacantBeds is
            // TotalBeds minus allocated, for example 40 - 35 = 5, and it is negative if more are
            // allocated than beds. With the LEFT JOIN, hostels with no fee rows show empty
            // amounts.
            dgvSummary.DataSource = Query(@"
SELECT h.HostelName, h.HostelType, h.WardenName, h.TotalRooms, h.TotalBeds,
       (SELECT COUNT(*) FROM Hostel_RoomAllocation a
        WHERE a.HostelName=h.HostelName AND a.Status='Allocated' AND IFNULL(a.IsDeleted,0)=0) AS Allocated,
       h.TotalBeds - (SELECT COUNT(*) FROM Hostel_RoomAllocation a
        WHERE a.HostelName=h.HostelName AND a.Status='Allocated' AND IFNULL(a.IsDeleted,0)=0) AS VacantBeds,
       f.FeeAmount, f.PaidAmount, f.BalanceAmount
FROM Hostel_Master h
LEFT JOIN (
    SELECT HostelName,
           SUM(FeeAmount) AS FeeAmount,
           SUM(PaidAmount) AS PaidAmount,
           SUM(BalanceAmount) AS BalanceAmount
    FROM Hostel_Fees
    WHERE IFNULL(IsDeleted,0)=0
    GROUP BY HostelName
) f ON f.HostelName=h.HostelName
WHERE IFNULL(h.IsDeleted,0)=0
AND (@h='All' OR h.HostelName=@h)
ORDER BY h.HostelName");

            DataTable residents = Query(@"
SELECT StudentName, ClassName, RollNo, HostelName, RoomNo, BedNo, AllocationDate
FROM Hostel_RoomAllocation
WHERE IFNULL(IsDeleted,0)=0 AND Status='Allocated'
AND (@h='All' OR HostelName=@h)
ORDER BY HostelName, RoomNo, BedNo");

            dgvResidents.DataSource = residents;
            // The count follows the current hostel filter.
            lblResidents.Text = "Allocated Residents : " + residents.Rows.Count;
        }

        void cmbHostel_SelectedIndexChanged(object sender, EventArgs e) => LoadReport();

        void SetupGrid(DataGridView dgv)
        {
            dgv.Columns.Clear();
            dgv.ReadOnly = true;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.AutoGenerateColumns = false;

            dgv.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
            dgv.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Bold);

            // A reference check on the grid. Any grid other than dgvSummary gets the resident
            // columns.
            if (dgv == dgvSummary)
            {
                dgv.Columns.Add(Col("HostelName", "Hostel", 150));
                dgv.Columns.Add(Col("HostelType", "Type", 70));
                dgv.Columns.Add(Col("WardenName", "Warden", 130));
                dgv.Columns.Add(Col("TotalRooms", "Rooms", 60));
                dgv.Columns.Add(Col("TotalBeds", "Beds", 60));
                dgv.Columns.Add(Col("Allocated", "Allocated", 80));
                dgv.Columns.Add(Col("VacantBeds", "Vacant", 70));
                dgv.Columns.Add(Col("FeeAmount", "Fee", 100));
                dgv.Columns.Add(Col("PaidAmount", "Paid", 100));
                dgv.Columns.Add(Col("BalanceAmount", "Balance", 100));
            }
            else
            {
                dgv.Columns.Add(Col("StudentName", "Student", 180));
                dgv.Columns.Add(Col("ClassName", "Class", 80));
                dgv.Columns.Add(Col("RollNo", "Roll", 70));
                dgv.Columns.Add(Col("HostelName", "Hostel", 150));
                dgv.Columns.Add(Col("RoomNo", "Room", 80));
                dgv.Columns.Add(Col("BedNo", "Bed", 80));
                dgv.Columns.Add(Col("AllocationDate", "Date", 100));
            }
        }

        /// <summary>
        /// DataPropertyName equals the column name, so each name must match a SQL column or alias
        /// exactly.
        /// </summary>
        DataGridViewTextBoxColumn Col(string name, string header, int width)
            => new DataGridViewTextBoxColumn
            {
                Name = name,
                HeaderText = header,
                DataPropertyName = name,
                Width = width,
                ReadOnly = true
            };

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dgvSummary = new DataGridView();
            dgvResidents = new DataGridView();
            cmbHostel = new ComboBox();
            panel1 = new Panel();
            label1 = new Label();
            lblResidents = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvSummary).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvResidents).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Text = "🏨 Hostel Reports";
            label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold);
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label1.Dock = DockStyle.Top;
            label1.Height = 45;
            // 
            // cmbHostel
            // 
            cmbHostel.Location = new System.Drawing.Point(15, 55);
            cmbHostel.Size = new System.Drawing.Size(200, 23);
            cmbHostel.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // dgvSummary
            // 
            dgvSummary.Location = new System.Drawing.Point(15, 90);
            dgvSummary.Size = new System.Drawing.Size(940, 180);
            // 
            // lblResidents
            // 
            lblResidents.Location = new System.Drawing.Point(15, 280);
            lblResidents.Size = new System.Drawing.Size(300, 23);
            lblResidents.Text = "Allocated Residents : 0";
            lblResidents.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvResidents
            // 
            dgvResidents.Location = new System.Drawing.Point(15, 310);
            dgvResidents.Size = new System.Drawing.Size(940, 220);
            // 
            // panel1
            // 
            panel1.Dock = DockStyle.Fill;
            panel1.BackColor = System.Drawing.Color.Gainsboro;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(cmbHostel);
            panel1.Controls.Add(dgvSummary);
            panel1.Controls.Add(lblResidents);
            panel1.Controls.Add(dgvResidents);
            // 
            // frmHostelReports
            // 
            Controls.Add(panel1);
            Text = "Hostel - Reports";
            ClientSize = new System.Drawing.Size(980, 560);
            ((System.ComponentModel.ISupportInitialize)dgvSummary).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvResidents).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
