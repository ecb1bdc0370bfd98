/*
 * Builds a per-class student summary (total, boys, girls) from the `Students` table in a SQLite
 * database, shows it in a grid, filters it as the user types, and can export it to CSV or print
 * it. On load the form initializes the database, creates a `StudentReports` table if it is
 * missing, styles the grid and runs the summary query. `reportTable` holds the last query result;
 * the grid is bound to it and the print routine reads it too, so printing follows the current
 * search filter. `printRowIndex` carries the print position from one page to the next and is reset
 * before each print job.
 */
using EldaNix;
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ObneTo.Forms
{
    public partial class frmReports : Form
    {
        /// <summary>
        /// Replaced by a new table on every load, so the grid and any later print both see the most
        /// recent filtered result.
        /// </summary>
        private DataTable reportTable = new DataTable();
        /// <summary>
        /// Index of the next row to draw; it persists between `PrintPage` calls so each page
        /// continues where the last one stopped.
        /// </summary>
        private int printRowIndex = 0;

        public frmReports()
        {
            InitializeComponent();
        }

        private void frmReports_Load(object sender, EventArgs e)
        {
            // Any failure in setup or loading is shown as a message instead of closing the form,
            // and the guest check below still runs afterwards.
            try
            {
                AppMasterHelper.Database.Initialize();
                EnsureReportTable();
                SetupGrid();
                LoadReports();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading Reports form:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Guest sessions pass the form to `FormLock.Lock` and `WatermarkHelper.Apply` after
            // loading, whether or not the load succeeded.
            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
            }
        }

        // ---------------- DATABASE CHECK ----------------
        private void EnsureReportTable()
        {
            string sql = @"CREATE TABLE IF NOT EXISTS StudentReports (
                                    ReportId INTEGER PRIMARY KEY AUTOINCREMENT,
                                    ReportName TEXT,
                                    GeneratedOn TEXT,
                                    TotalStudents INTEGER,
                                    Description TEXT
                                );";

            // Each method opens its own connection from the shared database path, and the `using`
            // block disposes it when done.
            using (SQLiteConnection conn = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                    cmd.ExecuteNonQuery();
            }
        }

        // ---------------- GRID SETUP ----------------
        private void SetupGrid()
        {
            // Columns are generated from the query's column aliases, which `FormatGrid` and
            // `PrintPage` then look up by those exact names.
            dgvReports.AutoGenerateColumns = true;
            dgvReports.ReadOnly = true;
            dgvReports.AllowUserToAddRows = false;
            dgvReports.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvReports.MultiSelect = false;
            dgvReports.RowHeadersVisible = true;
            dgvReports.RowHeadersWidth = 30;
            dgvReports.RowTemplate.Height = 22;
            dgvReports.GridColor = Color.LightGray;
            dgvReports.AlternatingRowsDefaultCellStyle.BackColor = Color.AliceBlue;
            dgvReports.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 10, FontStyle.Bold);
            dgvReports.DefaultCellStyle.Font = new Font("Segoe UI", 9);
            dgvReports.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        // ---------------- LOAD REPORT ----------------
        private void LoadReports(string search = "")
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
                {
                    conn.Open();
                    // The search filter applies to individual students before grouping, so the
                    // counts cover only matching students: searching "Ali" lists only classes with
                    // a matching student, each counted just once per match. A gender other than
                    // 'Male' or 'Female' adds to Total Students but to neither Boys nor Girls.
                    string query = @"
                    SELECT 
                        Class AS 'Class',
                        COUNT(StudentId) AS 'Total Students',
                        SUM(CASE WHEN Gender='Male' THEN 1 ELSE 0 END) AS 'Boys',
                        SUM(CASE WHEN Gender='Female' THEN 1 ELSE 0 END) AS 'Girls'
                    FROM Students
                    WHERE StudentName LIKE @s OR Class LIKE @s OR Gender LIKE @s
                    GROUP BY Class
                    ORDER BY Class;";

                    using (SQLiteDataAdapter da = new SQLiteDataAdapter(query, conn))
                    {
                        // Wrapping the text in % makes one parameter a substring match on all
                        // three columns; an empty search becomes "%%", which matches every
                        // non-null value.
                        da.SelectCommand.Parameters.AddWithValue("@s", $"%{search}%");
                        reportTable = new DataTable();
                        da.Fill(reportTable);

                        dgvReports.DataSource = reportTable;
                        FormatGrid();

                        // The query returns one row per group, so the row count is the number of
                        // classes.
                        lblTotal.Text = $"Total Classes: {reportTable.Rows.Count}";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to load reports:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FormatGrid()
        {
            // Without columns the lookups by name below would return null and throw.
            if (dgvReports.Columns.Count == 0) return;

            dgvReports.Columns["Class"].Width = 160;
            dgvReports.Columns["Total Students"].Width = 210;
            dgvReports.Columns["Boys"].Width = 170;
            dgvReports.Columns["Girls"].Width = 170;

            // Numbers the row headers from 1 so the printed order is visible on screen.
            foreach (DataGridViewRow row in dgvReports.Rows)
                row.HeaderCell.Value = (row.Index + 1).ToString();
        }

        // ---------------- SEARCH ----------------
        private void txtSearch_TextChanged(object sender, EventArgs e) =>
            LoadReports(txtSearch.Text.Trim());

        /// <summary>
        /// If the box held text, `Clear` raises `TextChanged`, which already reloads with an empty
        /// search; the explicit call also covers the case where the box was already empty.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            txtSearch.Clear();
            LoadReports();
        }

        // ---------------- EXPORT CSV ----------------
        private void btnExport_Click(object sender, EventArgs e)
        {
            // New-row placeholders are turned off in `SetupGrid`, so this counts only real data
            // rows.
            if (dgvReports.Rows.Count == 0)
            {
                MessageBox.Show("No data to export!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (SaveFileDialog sfd = new SaveFileDialog
            {
                Filter = "CSV File (*.csv)|*.csv",
                FileName = "Student_Reports.csv"
            })
            {
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        StringBuilder sb = new StringBuilder();
                        // The header line uses the grid's header texts, with a comma between them
                        // and none after the last.
                        for (int i = 0; i < dgvReports.Columns.Count; i++)
                            sb.Append(dgvReports.Columns[i].HeaderText + (i < dgvReports.Columns.Count - 1 ? "," : ""));
                        sb.AppendLine();

                        foreach (DataGridViewRow row in dgvReports.Rows)
                        {
                            for (int i = 0; i < dgvReports.Columns.Count; i++)
                                sb.Append(row.Cells[i].Value?.ToString()?.Replace(",", " ") + (i < dgvReports.Columns.Count - 1 ? "," : ""));
                            sb.AppendLine();
                        }

                        File.WriteAllText(sfd.FileName, sb.ToString(), Encoding.UTF8);
                        MessageBox.Show("✅ Report exported successfully!", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Export failed:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        // ---------------- PRINT ----------------
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The check reads `reportTable` rather than the grid, because `PrintPage` prints from
            // that table.
            if (reportTable == null || reportTable.Rows.Count == 0)
            {
                MessageBox.Show("No data to print!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            PrintDocument pd = new PrintDocument();
            pd.PrintPage += new PrintPageEventHandler(PrintPage);

            using (PrintDialog pDialog = new PrintDialog { Document = pd })
            {
                if (pDialog.ShowDialog() == DialogResult.OK)
                {
                    pd.PrinterSettings = pDialog.PrinterSettings;
                    // The index is reset before every job; otherwise a second print would start
                    // after the last row and print no rows.
                    printRowIndex = 0;
                    pd.Print();
                }
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            // Every page repeats the title at y=50 and the column headings at y=80, and rows start
            // at y=120, spaced 24 units apart.
            float y = 100;
            e.Graphics.DrawString("Nordeno School ERP - Student Reports", new Font("Segoe UI", 14, FontStyle.Bold), Brushes.Black, 100, 50);
            e.Graphics.DrawString("Class", new Font("Segoe UI", 10, FontStyle.Bold), Brushes.Black, 80, 80);
            e.Graphics.DrawString("Total", new Font("Segoe UI", 10, FontStyle.Bold), Brushes.Black, 250, 80);
            e.Graphics.DrawString("Boys", new Font("Segoe UI", 10, FontStyle.Bold), Brushes.Black, 380, 80);
            e.Graphics.DrawString("Girls", new Font("Segoe UI", 10, FontStyle.Bold), Brushes.Black, 480, 80);

            y += 20;
            while (printRowIndex < reportTable.Rows.Count)
            {
                DataRow row = reportTable.Rows[printRowIndex++];
                e.Graphics.DrawString(row["Class"].ToString(), new Font("Segoe UI", 9), Brushes.Black, 80, y);
                e.Graphics.DrawString(row["Total Students"].ToString(), new Font("Segoe UI", 9), Brushes.Black, 250, y);
                e.Graphics.DrawString(row["Boys"].ToString(), new Font("Segoe UI", 9), Brushes.Black, 380, y);
                e.Graphics.DrawString(row["Girls"].ToString(), new Font("Segoe UI", 9), Brushes.Black, 480, y);
                y += 24;

                // A page ends once y passes 50 units above the bottom margin. For example, with
                // the margin bottom at 1000, y after k rows is 120+24k, which first exceeds 950 at
                // k=35, so 35 rows fit on that page. `HasMorePages` is set only when rows remain.
                // The next call resumes at `printRowIndex`. When the loop simply runs out of rows,
                // `HasMorePages` stays false and the job ends.
                if (y > e.MarginBounds.Bottom - 50)
                {
                    e.HasMorePages = printRowIndex < reportTable.Rows.Count;
                    return;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing the form disposes it along with the `components` container set up in the
            // designer.
            this.Close();
        }
    }
}
