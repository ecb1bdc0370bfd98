/*
 * Shows salary records for one month and year in a read-only grid, with their earnings, deductions
 * and net pay summed into the labels below it. The constructor prepares the database and the grid,
 * fills in the current month and year, loads once, and only then subscribes to filter changes.
 * Each later change runs LoadReport again. LoadReport opens a fresh SQLite connection, refills the
 * grid and passes the same DataTable to CalculateTotals, so the grid and the totals come from one
 * query.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EldaNix;

namespace ZenneLor
{
    public partial class frmPayrollReports : Form
    {
        public frmPayrollReports()
        {
            InitializeComponent();
            AppMasterHelper.Database.Initialize();
            SetupGrid();
            cmbMonth.Items.AddRange(AppHelper.GetAcademicMonths().ToArray());
            // The invariant culture gives the English month name, such as "March", whatever
            // language the machine uses.
            cmbMonth.Text = DateTime.Today.ToString("MMMM", CultureInfo.InvariantCulture);
            txtYear.Text = DateTime.Today.Year.ToString();
            // Handlers are attached after this first load, so setting the default month and year
            // above does not cause extra reloads.
            LoadReport();
            cmbMonth.SelectedIndexChanged += Filter_Changed;
            txtYear.TextChanged += Filter_Changed;
        }

        SQLiteConnection GetConnection()
        {
            return new SQLiteConnection("Data Source=" +
            AppMasterHelper.Database.Path + ";Version=3;");
        }

        void LoadReport()
        {
            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // The month is compared with NOCASE, so "march" in the table matches "March" from
                // the combo box.
                string query = @"
SELECT
 s.StaffId,
 s.FullName AS Employee,
 sr.Month,
 sr.Year,
 sr.BasicSalary,
 sr.TotalEarnings,
 sr.TotalDeductions,
 sr.NetSalary
FROM SalaryRecords sr
JOIN Staff s ON s.ID = sr.EmployeeId
WHERE sr.Month = @m COLLATE NOCASE AND sr.Year = @y
ORDER BY s.FullName";

                using (SQLiteDataAdapter da = new SQLiteDataAdapter(query, con))
                {
                    da.SelectCommand.Parameters.AddWithValue("@m", cmbMonth.Text.Trim());
                    da.SelectCommand.Parameters.AddWithValue("@y", txtYear.Text.Trim());

                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    // AutoGenerateColumns is off, so only the columns built in SetupGrid appear.
                    // Each is bound by DataPropertyName to an alias in the query, such as Employee
                    // for s.FullName.
                    dgvReport.DataSource = dt;

                    CalculateTotals(dt);
                }
            }
        }

        /// <summary>
        /// Adds the three money columns row by row, and an empty table leaves every label at 0.00.
        /// A NULL in one of these columns makes Convert.ToDecimal throw. For earnings of 1500.5 and
        /// 2000 the label reads "Total Earnings : 3500.50".
        /// </summary>
        void CalculateTotals(DataTable dt)
        {
            decimal earnings = 0, deductions = 0, net = 0;

            foreach (DataRow r in dt.Rows)
            {
                earnings += Convert.ToDecimal(r["TotalEarnings"]);
                deductions += Convert.ToDecimal(r["TotalDeductions"]);
                net += Convert.ToDecimal(r["NetSalary"]);
            }

            lblTotalEarnings.Text = "Total Earnings : " + earnings.ToString("0.00");
            lblTotalDeductions.Text = "Total Deductions : " + deductions.ToString("0.00");
            lblNetPay.Text = "Net Pay : " + net.ToString("0.00");
        }

        /// <summary>
        /// Runs on every keystroke in the year box, so a partial year such as "202" matches no rows
        /// and shows zero totals until the year is typed in full.
        /// </summary>
        private void Filter_Changed(object sender, EventArgs e)
        {
            LoadReport();
        }

        void SetupGrid()
        {
            dgvReport.Columns.Clear();
            dgvReport.ReadOnly = true;
            dgvReport.AllowUserToAddRows = false;
            dgvReport.AllowUserToDeleteRows = false;
            dgvReport.RowHeadersVisible = false;
            dgvReport.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvReport.AutoGenerateColumns = false;

            dgvReport.ColumnHeadersDefaultCellStyle.BackColor = Color.Gainsboro;
            dgvReport.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            dgvReport.ColumnHeadersDefaultCellStyle.Font =
            new Font("Segoe UI", 9, FontStyle.Bold);

            dgvReport.Columns.Add(Col("StaffId", "Staff ID", "StaffId", 90));
            dgvReport.Columns.Add(Col("Employee", "Employee", "Employee", 220));
            dgvReport.Columns.Add(Col("Month", "Month", "Month", 90));
            dgvReport.Columns.Add(Col("Year", "Year", "Year", 60));
            dgvReport.Columns.Add(Col("BasicSalary", "Basic", "BasicSalary", 90));
            dgvReport.Columns.Add(Col("TotalEarnings", "Earnings", "TotalEarnings", 105));
            dgvReport.Columns.Add(Col("TotalDeductions", "Deductions", "TotalDeductions", 105));
            dgvReport.Columns.Add(Col("NetSalary", "Net Pay", "NetSalary", 105));
        }

        DataGridViewTextBoxColumn Col(string name, string header, string dp, int width)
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
    }
}
