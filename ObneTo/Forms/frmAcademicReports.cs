/*
 * Shows one of three academic reports in a read-only grid, letting the user search it, export it
 * to Excel or print it. Every reload asks AcademicsHelper for a fresh table by report-type name,
 * then either binds it directly or wraps it in a filtered DataView. Export and print both read
 * whatever the grid is currently bound to, so they follow the active filter. Guest sessions get
 * the form locked and watermarked after the first report is loaded.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ClosedXML.Excel;
using EldaNix;

namespace ObneTo.Forms
{
    public partial class frmAcademicReports : Form
    {
        public frmAcademicReports()
        {
            InitializeComponent();
        }

        private void frmAcademicReports_Load(object sender, EventArgs e)
        {
            cmbReportType.Items.AddRange(new string[] { "Classes", "Subjects", "Syllabus" });
            cmbReportType.SelectedIndex = 0;
            LoadReport();

            // This runs after the first load, so a guest still sees data before the form is
            // locked.
            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
            }
        }

        private void cmbReportType_SelectedIndexChanged(object sender, EventArgs e) => LoadReport();
        /// <summary>
        /// Changing the report type reloads without the search text; a filter is applied only when
        /// the text changes.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e) => LoadReport(txtSearch.Text.Trim());

        private void LoadReport(string keyword = "")
        {
            try
            {
                DataTable dt = AcademicsHelper.GetAcademicReport(cmbReportType.SelectedItem.ToString());

                if (!string.IsNullOrWhiteSpace(keyword))
                {
                    // Brackets, asterisks and percent signs are wrapped in brackets so the
                    // DataView LIKE matches them literally, and single quotes are doubled to close
                    // no string early; "50%" becomes "50[%]".
                    string safeKeyword = Regex.Replace(keyword, @"[\[\]\*%]", "[$0]").Replace("'", "''");
                    DataView dv = new DataView(dt);
                    // Only columns that exist in the fetched table are searched, so a Subjects
                    // table might give just "SubjectName LIKE '%x%'"; if none match, the filter
                    // string is empty and no rows are hidden.
                    dv.RowFilter = string.Join(" OR ", new[] { "ClassName", "SubjectName", "ChapterName" }
                        .Where(dt.Columns.Contains).Select(c => $"{c} LIKE '%{safeKeyword}%'"));
                    dgvReport.DataSource = dv;
                }
                else
                {
                    dgvReport.DataSource = dt;
                }

                dgvReport.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                // With AllowUserToAddRows off, this counts only visible data rows, so it reflects
                // the filter.
                lblRecordCount.Text = $"Total Records: {dgvReport.Rows.Count}";
            }
            catch (Exception ex)
            {
                MessageBox.Show("⚠ Error loading report:\n" + ex.Message);
            }
        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvReport.Rows.Count == 0)
                {
                    MessageBox.Show("⚠ No data to export!");
                    return;
                }

                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "Excel Workbook|*.xlsx";
                sfd.FileName = $"{cmbReportType.Text}_Report_{DateTime.Now:yyyyMMdd}.xlsx";

                using (sfd)
                {
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        using (XLWorkbook wb = new XLWorkbook())
                        {
                            // ToTable copies just the rows passing the filter, so the workbook
                            // matches what the grid shows.
                            DataTable dt = dgvReport.DataSource is DataView view ? view.ToTable() : (DataTable)dgvReport.DataSource;
                            wb.Worksheets.Add(dt, cmbReportType.Text);
                            wb.SaveAs(sfd.FileName);
                            MessageBox.Show("✅ Report exported successfully!");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Export failed:\n" + ex.Message);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvReport.Rows.Count == 0)
                {
                    MessageBox.Show("⚠ Nothing to print!");
                    return;
                }

                var previewDialog = new PrintPreviewDialog();
                var printDoc = new System.Drawing.Printing.PrintDocument();

                printDoc.PrintPage += (s, ev) =>
                {
                    // The page gets a snapshot of the grid control's on-screen area drawn at the
                    // page origin, so rows scrolled out of view are not printed.
                    System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(dgvReport.Width, dgvReport.Height);
                    dgvReport.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, dgvReport.Width, dgvReport.Height));
                    if (ev.Graphics != null)
                        ev.Graphics.DrawImage(bmp, 0, 0);
                };

                previewDialog.Document = printDoc;
                previewDialog.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("⚠ Print error:\n" + ex.Message);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            txtSearch.Clear();
            // Clear already reset the search text, so the reload that follows shows the first
            // report unfiltered.
            cmbReportType.SelectedIndex = 0;
            LoadReport();
        }

        private void btnClose_Click(object sender, EventArgs e) => this.Close();
    }
}
