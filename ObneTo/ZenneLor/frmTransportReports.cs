/*
 * Shows a read-only grid of vehicle and route details from the SQLite database, filtered live by a
 * search box, with labels for summed distance and monthly fee. The constructor builds the
 * controls, defines fixed grid columns, then runs the first query. Each change in the search box
 * reruns LoadReport with the trimmed text, which refills the grid and passes the same table to
 * CalculateTotals. Every query opens its own short-lived connection from GetConnection.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using EldaNix;

namespace ZenneLor
{
    public class frmTransportReports : Form
    {
        private System.ComponentModel.IContainer components;
        private DataGridView dgvReport;
        private TextBox txtSearch;
        private Label lblTotalDistance;
        private Label lblTotalFee;
        private Panel panel1;
        private Label label1;

        public frmTransportReports()
        {
            InitializeComponent();
            // Runs after the controls exist and before LoadReport, so the helper's setup comes
            // ahead of the first query.
            AppMasterHelper.Database.Initialize();
            SetupGrid();
            LoadReport();
            txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);
        }

        private SQLiteConnection GetConnection()
        {
            // Returns a new, unopened connection on each call; callers open it and dispose it with
            // using.
            return new SQLiteConnection("Data Source=" + AppMasterHelper.Database.Path + ";Version=3;");
        }

        void LoadReport(string search = "")
        {
            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // Vehicles with IsDeleted null or 0 are kept. The join condition tests only the
                // route's own IsDeleted flag, so each non-deleted route row is paired with each
                // kept vehicle row. The same @s pattern is matched against vehicle number, driver
                // name and route name.
                string q = @"
SELECT 
 v.VehicleNo,
 v.VehicleType,
 v.DriverName,
 v.DriverMobile,
 r.RouteName,
 r.Distance,
 r.MonthlyFee
FROM Vehicle_Master v
LEFT JOIN Route_Master r ON IFNULL(r.IsDeleted,0)=0
WHERE IFNULL(v.IsDeleted,0)=0
AND (
    v.VehicleNo LIKE @s OR
    v.DriverName LIKE @s OR
    r.RouteName LIKE @s
)
ORDER BY v.VehicleNo";

                using (SQLiteDataAdapter da = new SQLiteDataAdapter(q, con))
                {
                    // The search is wrapped in %, so "ab" becomes "%ab%" and matches anywhere in
                    // the value; an empty search gives "%%", which matches any non-null value. A %
                    // or _ typed by the user acts as a wildcard.
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");

                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    // Only the columns from SetupGrid show, bound by DataPropertyName to the
                    // query's column names.
                    dgvReport.DataSource = dt;

                    CalculateTotals(dt);
                }
            }
        }

        /// <summary>
        /// Sums Distance and MonthlyFee over every row, skipping DBNull cells, and shows both with
        /// two decimals. Example: distances 12.5, null and 7.25 give "Total Distance : 19.75"; an
        /// empty table shows 0.00 for both.
        /// </summary>
        void CalculateTotals(DataTable dt)
        {
            decimal totalDistance = 0;
            decimal totalFee = 0;

            foreach (DataRow r in dt.Rows)
            {
                if (r["Distance"] != DBNull.Value)
                    totalDistance += Convert.ToDecimal(r["Distance"]);

                if (r["MonthlyFee"] != DBNull.Value)
                    totalFee += Convert.ToDecimal(r["MonthlyFee"]);
            }

            lblTotalDistance.Text = "Total Distance : " + totalDistance.ToString("0.00");
            lblTotalFee.Text = "Total Monthly Fee : " + totalFee.ToString("0.00");
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Reruns the whole query on each change, so the totals always match the rows shown.
            LoadReport(txtSearch.Text.Trim());
        }

        private void SetupGrid()
        {
            dgvReport.Columns.Clear();
            dgvReport.ReadOnly = true;
            dgvReport.AllowUserToAddRows = false;
            dgvReport.AllowUserToDeleteRows = false;
            dgvReport.RowHeadersVisible = false;
            dgvReport.SelectionMode =
                DataGridViewSelectionMode.FullRowSelect;
            dgvReport.AutoGenerateColumns = false;

            dgvReport.ColumnHeadersDefaultCellStyle.BackColor =
                System.Drawing.Color.Gainsboro;
            dgvReport.ColumnHeadersDefaultCellStyle.ForeColor =
                System.Drawing.Color.Black;
            dgvReport.ColumnHeadersDefaultCellStyle.Font =
                new System.Drawing.Font("Segoe UI", 9.0f,
                System.Drawing.FontStyle.Bold);

            dgvReport.Columns.Add(Col("VehicleNo", "Vehicle No", "VehicleNo", 120));
            dgvReport.Columns.Add(Col("VehicleType", "Type", "VehicleType", 120));
            dgvReport.Columns.Add(Col("DriverName", "Driver Name", "DriverName", 180));
            dgvReport.Columns.Add(Col("DriverMobile", "Driver Mobile", "DriverMobile", 120));
            dgvReport.Columns.Add(Col("RouteName", "Route", "RouteName", 167));
            dgvReport.Columns.Add(Col("Distance", "Distance (KM)", "Distance", 120));
            dgvReport.Columns.Add(Col("MonthlyFee", "Monthly Fee", "MonthlyFee", 130));
        }

        /// <summary>
        /// Builds a read-only text column; name is its key in Columns, and dp is the DataTable
        /// column it binds to.
        /// </summary>
        DataGridViewTextBoxColumn Col(
            string name,
            string header,
            string dp,
            int width)
        {
            DataGridViewTextBoxColumn c =
                new DataGridViewTextBoxColumn();

            c.Name = name;
            c.HeaderText = header;
            c.DataPropertyName = dp;
            c.Width = width;
            c.ReadOnly = true;

            return c;
        }

        private void frmTransportReports_Load(
            object sender,
            EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dgvReport = new DataGridView();
            txtSearch = new TextBox();
            lblTotalDistance = new Label();
            lblTotalFee = new Label();
            panel1 = new Panel();
            label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvReport).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();

            dgvReport.Location = new System.Drawing.Point(15, 90);
            dgvReport.Name = "dgvReport";
            dgvReport.Size = new System.Drawing.Size(960, 487);
            dgvReport.TabIndex = 4;

            txtSearch.Location = new System.Drawing.Point(15, 55);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍 Live Search Vehicle / Route / Driver...";
            txtSearch.Size = new System.Drawing.Size(260, 23);
            txtSearch.TabIndex = 1;

            lblTotalDistance.Location = new System.Drawing.Point(290, 55);
            lblTotalDistance.Name = "lblTotalDistance";
            lblTotalDistance.Size = new System.Drawing.Size(220, 23);
            lblTotalDistance.TabIndex = 2;
            lblTotalDistance.Text = "Total Distance : 0";

            lblTotalFee.Location = new System.Drawing.Point(520, 55);
            lblTotalFee.Name = "lblTotalFee";
            lblTotalFee.Size = new System.Drawing.Size(260, 23);
            lblTotalFee.TabIndex = 3;
            lblTotalFee.Text = "Total Monthly Fee : 0";

            panel1.BackColor = System.Drawing.Color.PaleGoldenrod;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(lblTotalDistance);
            panel1.Controls.Add(lblTotalFee);
            panel1.Controls.Add(dgvReport);
            panel1.Location = new System.Drawing.Point(43, 21);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(988, 593);
            panel1.TabIndex = 0;

            label1.Dock = DockStyle.Top;
            label1.Font = new System.Drawing.Font("Segoe UI", 15.75f,
                System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(988, 45);
            label1.TabIndex = 0;
            label1.Text = "🚌 Transport Reports";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            ClientSize = new System.Drawing.Size(1070, 638);
            Controls.Add(panel1);
            Name = "frmTransportReports";
            Text = "Transport Reports";
            Load += new EventHandler(frmTransportReports_Load);
            ((System.ComponentModel.ISupportInitialize)dgvReport).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
