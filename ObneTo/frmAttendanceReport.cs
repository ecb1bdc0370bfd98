/*
 * Shows an attendance report for either students or staff, which the user can filter, export or
 * print. On Show, one of two parameterized queries fetches rows for the date range, plus class and
 * section for students. ApplyFilters then narrows those rows in memory by search text and status,
 * binds the result to the grid and recomputes the status counts. Each bind renames headers and
 * fixes column widths, and cell formatting tints each row by its status. Export and print read
 * back from the grid itself through CopyGrid, so they carry exactly what is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SQLite;
using ClosedXML.Excel;
using EldaNix;
using EldaNix.Helpers;

namespace ObneTo
{
    public partial class frmAttendanceReport : Form
    {
        private System.ComponentModel.IContainer components = null;

        private ComboBox cmbReportType;
        private ComboBox cmbClass;
        private ComboBox cmbSection;
        private ComboBox cmbStatusFilter;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private TextBox txtSearch;

        private Button btnShow;
        private Button btnExport;
        private Button btnPrint;
        private Button btnClose;

        private DataGridView dgvReport;
        private Label lblSummary;

        private Label lblReportType;
        private Label lblClass;
        private Label lblSection;
        private Label lblFrom;
        private Label lblTo;
        private Label lblSearch;
        private Label lblStatus;
        private Panel panel1;
        private Label label1;


        public frmAttendanceReport()
        {
            InitializeComponent();
        }


        // ================= FORM LOAD =================
        private void frmAttendanceReport_Load(object sender, EventArgs e)
        {
            // Report Type
            cmbReportType.Items.AddRange(new string[]
            {
            "Student Attendance",
            "Staff Attendance"
            });
            // Index 0 must stay Student Attendance, because btnShow_Click runs the student query
            // for index 0 and the staff query for any other index.
            cmbReportType.SelectedIndex = 0;

            // Class
            LoadClasses();

            // Section
            cmbSection.Items.AddRange(new string[]
            {
            "A","B","C","D"
            });
            // Sections are a fixed list, not read from the database, and the first one is
            // preselected so the student query always has a section value.
            cmbSection.SelectedIndex = 0;

            // Status
            cmbStatusFilter.Items.AddRange(new string[]
            {
            "All","Present","Absent","Late","Leave"
            });
            cmbStatusFilter.SelectedIndex = 0;

            // Dates
            dtpFrom.Value = DateTime.Today.AddDays(-7);
            // The default range covers the last seven days plus today. For example, opened on the
            // 15th it spans the 8th to the 15th.
            dtpTo.Value = DateTime.Today;

            // Grid Setup
            SetupGrid();

            // Guest sessions still get the filled lists and the configured grid; the lock and
            // watermark are applied on top of the finished form.
            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);      // Block buttons/textboxes
                WatermarkHelper.Apply(this); // Show watermark
            }
        }


        // ================= LOAD CLASSES =================
        private void LoadClasses()
        {
            cmbClass.Items.Clear();
            // This placeholder sits at index 0, and LoadStudentReport treats index 0 as no class
            // chosen.
            cmbClass.Items.Add("--Select--");

            using (var conn = AppMasterHelper.Database.GetConnection())
            {
                conn.Open();

                // Classes come from distinct values in Students, sorted, so a class appears only
                // once at least one student has it.
                var dt = AppMasterHelper.Database.GetDataTable(
                    "SELECT DISTINCT Class FROM Students ORDER BY Class"
                );

                foreach (DataRow r in dt.Rows)
                {
                    cmbClass.Items.Add(r["Class"].ToString());
                }
            }

            cmbClass.SelectedIndex = 0;
        }


        // ================= GRID SETUP =================
        private void SetupGrid()
        {
            // Real columns are generated later, when ApplyFilters assigns a DataTable as the
            // DataSource.
            dgvReport.Columns.Clear();

            dgvReport.ReadOnly = true;
            dgvReport.AllowUserToAddRows = false;
            dgvReport.RowHeadersVisible = false;
            dgvReport.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvReport.MultiSelect = false;
            dgvReport.BackgroundColor = Color.White;
            dgvReport.EnableHeadersVisualStyles = false;
            // Fill mode stretches columns to the grid width, and the MinimumWidth set by cg keeps
            // them from shrinking below the widths in SetColumnWidths.
            dgvReport.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            dgvReport.ColumnHeadersDefaultCellStyle.Font =
                new Font("Segoe UI", 10, FontStyle.Bold);

            dgvReport.ColumnHeadersDefaultCellStyle.BackColor =
                Color.FromArgb(30, 144, 255);

            dgvReport.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgvReport.ColumnHeadersHeight = 38;

            dgvReport.DefaultCellStyle.Font =
                new Font("Segoe UI", 9);

            dgvReport.DefaultCellStyle.SelectionBackColor =
                Color.LightSkyBlue;

            dgvReport.RowTemplate.Height = 22;

            // This fires after every DataSource assignment, which regenerates the columns, so
            // headers and widths are reapplied for whichever report was loaded. SetupGrid runs
            // once from Load, so the handler is attached once.
            dgvReport.DataBindingComplete += (s, e) =>
            {
                ApplyColumnHeaderFix();
                SetColumnWidths();
            };

            dgvReport.CellFormatting += dgvReport_CellFormatting;

            // Context Menu
            var menu = new ContextMenuStrip();
            // The right-click menu exports only the current row, through ExportRow_Click.
            menu.Items.Add("Export Selected Row", null, ExportRow_Click);
            dgvReport.ContextMenuStrip = menu;
        }


        private void SetColumnWidths()
        {
            // The list covers columns from both report shapes, and cg skips names the current grid
            // lacks. For example, Student and Roll No are ignored for the staff report.
            cg("ID", 80);
            cg("Student", 180);
            cg("Roll No", 80);
            cg("Class", 80);
            cg("Section", 70);

            cg("Staff", 240);
            cg("Department", 170);

            cg("Date", 90);
            cg("Status", 90);
            cg("Remarks", 160);
        }

        private void ApplyColumnHeaderFix()
        {
            // The ID label is chosen from the current combo text at bind time, not from the
            // columns of the loaded data.
            bool isStudent = cmbReportType.Text.Contains("Student");

            if (dgvReport.Columns.Contains("ID"))
            {
                // Both queries alias their key as ID, so only this header tells student and staff
                // IDs apart.
                dgvReport.Columns["ID"].HeaderText =
                    isStudent ? "Student ID" : "Staff ID";
            }

            if (dgvReport.Columns.Contains("Student"))
            {
                dgvReport.Columns["Student"].HeaderText = "Student Name";
            }

            if (dgvReport.Columns.Contains("Staff"))
            {
                dgvReport.Columns["Staff"].HeaderText = "Staff Name";
            }

            if (dgvReport.Columns.Contains("AttendanceDate"))
            {
                dgvReport.Columns["AttendanceDate"].HeaderText = "Date";
            }
        }

        // ================= SHOW CLICK =================
        private void btnShow_Click(object sender, EventArgs e)
        {
            if (cmbReportType.SelectedIndex == 0)
                LoadStudentReport();
            else
                LoadStaffReport();
        }


        // ================= STUDENT REPORT =================
        private void LoadStudentReport()
        {
            // Index 0 is the --Select-- placeholder and -1 means nothing is selected; either one
            // stops before any query runs.
            if (cmbClass.SelectedIndex <= 0)
            {
                MessageBox.Show("Select Class");
                return;
            }

            // Dates are sent as yyyy-MM-dd text, and BETWEEN includes both ends. The aliases ID,
            // Student, Roll No and Date are the names that ApplyFilters and cg look up.
            var dt = AppMasterHelper.Database.GetDataTable(
                @"
                SELECT 
                    StudentId AS 'ID',
                    StudentName AS 'Student',
                    RollNo AS 'Roll No',
                    Class,
                    Section,
                    AttendanceDate AS 'Date',
                    Status,
                    Remarks
                FROM StudentAttendance
                WHERE AttendanceDate BETWEEN @f AND @t
                AND Class=@c AND Section=@s
                ORDER BY AttendanceDate DESC, RollNo",

                ("@f", dtpFrom.Value.ToString("yyyy-MM-dd")),
                ("@t", dtpTo.Value.ToString("yyyy-MM-dd")),
                ("@c", cmbClass.Text),
                ("@s", cmbSection.Text));

            ApplyFilters(dt);
        }


        // ================= STAFF REPORT =================
        private void LoadStaffReport()
        {
            // Staff rows are filtered by date only; the class and section selections are not used
            // here. This table has no Student or Roll No column, so search matches Staff names
            // only.
            var dt = AppMasterHelper.Database.GetDataTable(
                @"
                SELECT 
                    StaffId AS 'ID',
                    StaffName AS 'Staff',
                    Department,
                    AttendanceDate AS 'Date',
                    Status,
                    Remarks
                FROM StaffAttendance
                WHERE AttendanceDate BETWEEN @f AND @t
                ORDER BY AttendanceDate DESC",

                ("@f", dtpFrom.Value.ToString("yyyy-MM-dd")),
                ("@t", dtpTo.Value.ToString("yyyy-MM-dd")));

            ApplyFilters(dt);
        }


        // ================= APPLY FILTERS =================
        private void ApplyFilters(DataTable dt)
        {
            // Starting with 1=1 lets each later condition be appended with AND. With no search
            // text and status All, every row passes.
            string filter = "1=1";

            if (!string.IsNullOrWhiteSpace(txtSearch.Text))
            {
                // Wraps [, ], * and % in brackets so the DataView LIKE treats them literally, then
                // doubles single quotes for the string literal. For example, O'Neil* becomes
                // O''Neil[*], which gives Student LIKE '%O''Neil[*]%'.
                string search = Regex.Replace(txtSearch.Text, @"[\[\]\*%]", "[$0]").Replace("'", "''");
                var parts = new List<string>();

                // Only columns present in this report shape are searched, because a RowFilter that
                // names a missing column throws an exception.
                if (dt.Columns.Contains("Student"))
                    parts.Add($"Student LIKE '%{search}%'");
                if (dt.Columns.Contains("Staff"))
                    parts.Add($"Staff LIKE '%{search}%'");
                // Brackets are required because the column name contains a space.
                if (dt.Columns.Contains("Roll No"))
                    parts.Add($"[Roll No] LIKE '%{search}%'");

                // The terms are joined with OR, so a match in any searched column keeps the row.
                if (parts.Count > 0)
                    filter += " AND (" + string.Join(" OR ", parts) + ")";
            }

            // Status must equal the chosen text exactly. For example, choosing Late gives 1=1 AND
            // Status='Late'.
            if (cmbStatusFilter.Text != "All")
            {
                filter +=
                    $" AND Status='{cmbStatusFilter.Text.Replace("'", "''")}'";
            }

            var dv = new DataView(dt)
            {
                RowFilter = filter
            };

            // The filtered view is copied into a new table, and binding that table fires
            // DataBindingComplete.
            dgvReport.DataSource = dv.ToTable();

            // The summary is built from the same filtered rows the grid shows.
            ShowSummary(dv.ToTable());
        }


        // ================= SUMMARY =================
        private void ShowSummary(DataTable dt)
        {
            // Each count is an exact, case-sensitive match on Status, while Total counts every
            // row, so any other status value shows only in Total. With the status filter set to
            // Late, the other three counts are 0.
            lblSummary.Text =
                $"Present: {dt.AsEnumerable().Count(r => r["Status"].ToString() == "Present")} | " +
                $"Absent: {dt.AsEnumerable().Count(r => r["Status"].ToString() == "Absent")} | " +
                $"Late: {dt.AsEnumerable().Count(r => r["Status"].ToString() == "Late")} | " +
                $"Leave: {dt.AsEnumerable().Count(r => r["Status"].ToString() == "Leave")} | " +
                $"Total: {dt.Rows.Count}";
        }


        // ================= COLOR =================
        private void dgvReport_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The event fires for every cell, but only the Status cell decides the colour of its
            // row.
            if (dgvReport.Columns[e.ColumnIndex].Name != "Status")
                return;

            string status = e.Value?.ToString() ?? "";

            var r = dgvReport.Rows[e.RowIndex];

            r.DefaultCellStyle.ForeColor = Color.Black;

            // The whole row is tinted. Any value other than Absent, Late or Leave, including
            // Present and empty, gets Honeydew.
            r.DefaultCellStyle.BackColor =
                status == "Absent" ? Color.MistyRose :
                status == "Late" ? Color.LightYellow :
                status == "Leave" ? Color.LightBlue :
                Color.Honeydew;
        }


        // ================= EXPORT ALL =================
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Exports whatever the grid currently shows, with header texts such as Student ID as
            // the column names.
            var dt = CopyGrid();

            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "Excel|*.xlsx";
            sf.FileName = "AttendanceReport.xlsx";

            if (sf.ShowDialog() == DialogResult.OK)
            {
                ExportHelper.ExportToExcel(dt, sf.FileName);
                MessageBox.Show("Export Complete ✅");
            }
        }


        // ================= EXPORT SELECTED ROW =================
        private void ExportRow_Click(object sender, EventArgs e)
        {
            // Without this check, CopyGrid(true) would index an empty SelectedRows collection.
            if (dgvReport.SelectedRows.Count == 0)
            {
                MessageBox.Show("Select a row");
                return;
            }

            // MultiSelect is off, so CopyGrid reads the first and only selected row.
            var dt = CopyGrid(true);

            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "Excel|*.xlsx";
            sf.FileName = "SingleRecord.xlsx";

            if (sf.ShowDialog() == DialogResult.OK)
            {
                ExportHelper.ExportToExcel(dt, sf.FileName);
                MessageBox.Show("Row Exported ✅");
            }
        }


        // ================= COPY GRID =================
        private DataTable CopyGrid(bool onlySelected = false)
        {
            DataTable dt = new DataTable();

            // Column names come from HeaderText, so exported and printed tables carry the renamed
            // headers rather than the query aliases.
            foreach (DataGridViewColumn c in dgvReport.Columns)
                dt.Columns.Add(c.HeaderText);

            if (onlySelected)
            {
                DataRow r = dt.NewRow();

                for (int i = 0; i < dgvReport.Columns.Count; i++)
                    r[i] = dgvReport.SelectedRows[0].Cells[i].Value;

                dt.Rows.Add(r);
            }
            else
            {
                foreach (DataGridViewRow row in dgvReport.Rows)
                {
                    // AllowUserToAddRows is false, so no new-record row exists; the check keeps
                    // the copy correct if that setting changes.
                    if (row.IsNewRow) continue;

                    DataRow r = dt.NewRow();

                    // Values are copied by column position, so each DataRow matches the grid's
                    // column order.
                    for (int i = 0; i < dgvReport.Columns.Count; i++)
                        r[i] = row.Cells[i].Value;

                    dt.Rows.Add(r);
                }
            }

            return dt;
        }


        // ================= PRINT =================
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Printing uses the same grid copy as export, so it reflects the current filters and
            // headers.
            var dt = CopyGrid();

            PrintHelper.PrintDataTable(
                "Attendance Report",
                dt 
            );
        }


        // ================= CLOSE =================
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Disposes the designer component container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            cmbReportType = new ComboBox();
            cmbClass = new ComboBox();
            cmbSection = new ComboBox();
            cmbStatusFilter = new ComboBox();
            dtpFrom = new DateTimePicker();
            dtpTo = new DateTimePicker();
            txtSearch = new TextBox();
            btnShow = new Button();
            btnExport = new Button();
            btnPrint = new Button();
            btnClose = new Button();
            dgvReport = new DataGridView();
            lblSummary = new Label();
            lblReportType = new Label();
            lblClass = new Label();
            lblSection = new Label();
            lblFrom = new Label();
            lblTo = new Label();
            lblSearch = new Label();
            lblStatus = new Label();
            panel1 = new Panel();
            label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvReport).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // cmbReportType
            // 
            cmbReportType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbReportType.Font = new Font("Segoe UI", 10F);
            cmbReportType.Location = new Point(73, 65);
            cmbReportType.Name = "cmbReportType";
            cmbReportType.Size = new Size(150, 25);
            cmbReportType.TabIndex = 18;
            // 
            // cmbClass
            // 
            cmbClass.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbClass.Font = new Font("Segoe UI", 10F);
            cmbClass.Location = new Point(366, 65);
            cmbClass.Name = "cmbClass";
            cmbClass.Size = new Size(150, 25);
            cmbClass.TabIndex = 17;
            // 
            // cmbSection
            // 
            cmbSection.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSection.Font = new Font("Segoe UI", 10F);
            cmbSection.Location = new Point(688, 65);
            cmbSection.Name = "cmbSection";
            cmbSection.Size = new Size(150, 25);
            cmbSection.TabIndex = 16;
            // 
            // cmbStatusFilter
            // 
            cmbStatusFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbStatusFilter.Font = new Font("Segoe UI", 10F);
            cmbStatusFilter.Location = new Point(688, 107);
            cmbStatusFilter.Name = "cmbStatusFilter";
            cmbStatusFilter.Size = new Size(150, 25);
            cmbStatusFilter.TabIndex = 15;
            // 
            // dtpFrom
            // 
            dtpFrom.Font = new Font("Segoe UI", 10F);
            dtpFrom.Location = new Point(73, 107);
            dtpFrom.Name = "dtpFrom";
            dtpFrom.Size = new Size(150, 25);
            dtpFrom.TabIndex = 14;
            // 
            // dtpTo
            // 
            dtpTo.Font = new Font("Segoe UI", 10F);
            dtpTo.Location = new Point(366, 107);
            dtpTo.Name = "dtpTo";
            dtpTo.Size = new Size(150, 25);
            dtpTo.TabIndex = 13;
            // 
            // txtSearch
            // 
            txtSearch.Font = new Font("Segoe UI", 10F);
            txtSearch.Location = new Point(73, 147);
            txtSearch.Name = "txtSearch";
            txtSearch.Size = new Size(368, 25);
            txtSearch.TabIndex = 12;
            // 
            // btnShow
            // 
            btnShow.BackColor = SystemColors.Window;
            btnShow.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnShow.Location = new Point(462, 144);
            btnShow.Name = "btnShow";
            btnShow.Size = new Size(80, 30);
            btnShow.TabIndex = 11;
            btnShow.Text = "Show";
            btnShow.UseVisualStyleBackColor = false;
            btnShow.Click += btnShow_Click;
            // 
            // btnExport
            // 
            btnExport.BackColor = SystemColors.Window;
            btnExport.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnExport.Location = new Point(567, 144);
            btnExport.Name = "btnExport";
            btnExport.Size = new Size(80, 30);
            btnExport.TabIndex = 10;
            btnExport.Text = "Export";
            btnExport.UseVisualStyleBackColor = false;
            btnExport.Click += btnExport_Click;
            // 
            // btnPrint
            // 
            btnPrint.BackColor = SystemColors.Window;
            btnPrint.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnPrint.Location = new Point(672, 144);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(80, 30);
            btnPrint.TabIndex = 9;
            btnPrint.Text = "Print";
            btnPrint.UseVisualStyleBackColor = false;
            btnPrint.Click += btnPrint_Click;
            // 
            // btnClose
            // 
            btnClose.BackColor = SystemColors.Window;
            btnClose.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnClose.Location = new Point(777, 144);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(80, 30);
            btnClose.TabIndex = 8;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // dgvReport
            // 
            dgvReport.BackgroundColor = Color.White;
            dgvReport.Location = new Point(22, 188);
            dgvReport.Name = "dgvReport";
            dgvReport.Size = new Size(835, 383);
            dgvReport.TabIndex = 0;
            // 
            // lblSummary
            // 
            lblSummary.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            lblSummary.Location = new Point(22, 589);
            lblSummary.Name = "lblSummary";
            lblSummary.Size = new Size(610, 25);
            lblSummary.TabIndex = 7;
            lblSummary.Text = "Summary:";
            // 
            // lblReportType
            // 
            lblReportType.AutoSize = true;
            lblReportType.Location = new Point(22, 70);
            lblReportType.Name = "lblReportType";
            lblReportType.Size = new Size(45, 15);
            lblReportType.TabIndex = 6;
            lblReportType.Text = "Report:";
            // 
            // lblClass
            // 
            lblClass.AutoSize = true;
            lblClass.Location = new Point(323, 70);
            lblClass.Name = "lblClass";
            lblClass.Size = new Size(37, 15);
            lblClass.TabIndex = 5;
            lblClass.Text = "Class:";
            // 
            // lblSection
            // 
            lblSection.AutoSize = true;
            lblSection.Location = new Point(634, 70);
            lblSection.Name = "lblSection";
            lblSection.Size = new Size(49, 15);
            lblSection.TabIndex = 4;
            lblSection.Text = "Section:";
            // 
            // lblFrom
            // 
            lblFrom.AutoSize = true;
            lblFrom.Location = new Point(29, 112);
            lblFrom.Name = "lblFrom";
            lblFrom.Size = new Size(38, 15);
            lblFrom.TabIndex = 3;
            lblFrom.Text = "From:";
            // 
            // lblTo
            // 
            lblTo.AutoSize = true;
            lblTo.Location = new Point(337, 112);
            lblTo.Name = "lblTo";
            lblTo.Size = new Size(23, 15);
            lblTo.TabIndex = 2;
            lblTo.Text = "To:";
            // 
            // lblSearch
            // 
            lblSearch.AutoSize = true;
            lblSearch.Location = new Point(22, 152);
            lblSearch.Name = "lblSearch";
            lblSearch.Size = new Size(45, 15);
            lblSearch.TabIndex = 1;
            lblSearch.Text = "Search:";
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Location = new Point(641, 112);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(42, 15);
            lblStatus.TabIndex = 0;
            lblStatus.Text = "Status:";
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(255, 220, 255);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(dtpTo);
            panel1.Controls.Add(lblStatus);
            panel1.Controls.Add(cmbReportType);
            panel1.Controls.Add(lblSearch);
            panel1.Controls.Add(cmbClass);
            panel1.Controls.Add(lblTo);
            panel1.Controls.Add(cmbSection);
            panel1.Controls.Add(lblFrom);
            panel1.Controls.Add(cmbStatusFilter);
            panel1.Controls.Add(lblSection);
            panel1.Controls.Add(dtpFrom);
            panel1.Controls.Add(lblClass);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(lblReportType);
            panel1.Controls.Add(btnShow);
            panel1.Controls.Add(lblSummary);
            panel1.Controls.Add(btnExport);
            panel1.Controls.Add(dgvReport);
            panel1.Controls.Add(btnPrint);
            panel1.Controls.Add(btnClose);
            panel1.Location = new Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(881, 626);
            panel1.TabIndex = 19;
            // 
            // label1
            // 
            label1.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(4, 4);
            label1.Name = "label1";
            label1.Size = new Size(873, 41);
            label1.TabIndex = 19;
            label1.Text = "Attendance Reprt";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // frmAttendanceReport
            // 
            ClientSize = new Size(984, 650);
            Controls.Add(panel1);
            Font = new Font("Segoe UI", 9F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "frmAttendanceReport";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Attendance Report - Nordeno School ERP";
            Load += frmAttendanceReport_Load;
            ((System.ComponentModel.ISupportInitialize)dgvReport).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Gives column c a width of w pixels and the same minimum width, and does nothing when no
        /// column has that name.
        /// </summary>
        private void cg(string c, int w)
        {
            if (dgvReport.Columns.Contains(c))
            {
                dgvReport.Columns[c].Width = w;
                dgvReport.Columns[c].MinimumWidth = w;
            }
        }
         #endregion
    }


}
