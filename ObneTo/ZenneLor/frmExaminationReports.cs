/*
 * Builds an examination marks report in a Windows Forms screen. On load it fills the filter combos
 * and sets up a fixed twelve-column grid, unless the session is a guest, in which case it locks
 * and watermarks the form and does nothing else. View Report fetches all marks, keeps the rows
 * that match each non-blank filter and looks up each student's name. It then computes percentage,
 * grade and pass/fail per row and refreshes the summary label from the grid. Export and Print read
 * only what View Report left in the grid and the label.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EldaNix;
using EldaNix.Helpers;

namespace ZenneLor
{
    public class frmExaminationReports : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel mainPanel, headerPanel, panelFilters;
        private Label lblTitle, lblClass, lblSection, lblExamType, lblSubject, lblSession, lblSummary;
        private ComboBox cmbClass, cmbSection, cmbExamType, cmbSubject, cmbSession;
        private Button btnViewReport, btnExport, btnPrint, btnClose, btnClear;
        /// <summary>
        /// The grid is the only store of generated report rows; summary and export read their
        /// values back from its cells.
        /// </summary>
        private DataGridView dgvReport;

        public frmExaminationReports()
        {
            // This wires the Load handler, so filters and grid columns are prepared only when the
            // form is first shown, not at construction.
            InitializeComponent();
        }

        #region === Load ===
        private void frmExaminationReports_Load(object sender, EventArgs e)
        {
            // A guest returns here before any combo is filled or SetupGrid runs, so the grid has
            // no columns in that case.
            if (AppSession.IsGuest)
            {
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
                return;
            }

            try
            {
                UIHelper.FillClassCombo(cmbClass, "Select / Enter Class");
                UIHelper.FillSubjectCombo(cmbSubject, "Select / Enter Subject");
                UIHelper.FillSectionCombo(cmbSection);
                UIHelper.FillSessionCombo(cmbSession);
                UIHelper.FillExamTypeCombo(cmbExamType);

                // The check is needed because setting SelectedIndex to 0 on an empty list throws
                // ArgumentOutOfRangeException.
                if (cmbSession.Items.Count > 0)
                    cmbSession.SelectedIndex = 0;

                SetupGrid();
                lblSummary.Text = "📋 Ready to generate examination report...";
            }
            catch (Exception ex)
            {
                // If any fill call throws, the remaining fills and SetupGrid are skipped.
                MessageBox.Show("❌ Failed to load filters.\n" + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region === Setup Grid ===
        private void SetupGrid()
        {
            // The column names added below are the keys UpdateSummary reads, and their order is
            // the positional order btnViewReport_Click must follow in Rows.Add.
            dgvReport.Columns.Clear();
            dgvReport.ReadOnly = true;
            dgvReport.AllowUserToAddRows = false;
            dgvReport.AllowUserToDeleteRows = false;
            dgvReport.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvReport.MultiSelect = false;
            dgvReport.RowHeadersVisible = false;
            dgvReport.BorderStyle = BorderStyle.FixedSingle;
            dgvReport.BackgroundColor = Color.White;
            dgvReport.GridColor = Color.Gainsboro;
            dgvReport.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgvReport.EnableHeadersVisualStyles = false;

            dgvReport.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(220, 230, 240);
            dgvReport.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            dgvReport.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            dgvReport.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvReport.ColumnHeadersHeight = 32;

            dgvReport.DefaultCellStyle.Font = new Font("Segoe UI", 9F);
            dgvReport.DefaultCellStyle.BackColor = Color.White;
            dgvReport.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(240, 248, 255);
            dgvReport.DefaultCellStyle.SelectionBackColor = Color.FromArgb(200, 230, 255);
            dgvReport.DefaultCellStyle.SelectionForeColor = Color.Black;
            dgvReport.RowTemplate.Height = 22;

            dgvReport.Columns.Add("RollNo", "Roll No");
            dgvReport.Columns.Add("StudentName", "Student Name");
            dgvReport.Columns.Add("ClassName", "Class");
            dgvReport.Columns.Add("Section", "Section");
            dgvReport.Columns.Add("ExamType", "Exam Type");
            dgvReport.Columns.Add("Subject", "Subject");
            dgvReport.Columns.Add("MaxMarks", "Max Marks");
            dgvReport.Columns.Add("MinMarks", "Min Marks");
            dgvReport.Columns.Add("MarksObtained", "Obtained");
            dgvReport.Columns.Add("Percentage", "%");
            dgvReport.Columns.Add("Grade", "Grade");
            dgvReport.Columns.Add("Result", "Result");

            dgvReport.Columns["RollNo"].Width = 70;
            dgvReport.Columns["StudentName"].Width = 155;
            dgvReport.Columns["ClassName"].Width = 70;
            dgvReport.Columns["Section"].Width = 70;
            dgvReport.Columns["ExamType"].Width = 120;
            dgvReport.Columns["Subject"].Width = 120;
            dgvReport.Columns["MaxMarks"].Width = 80;
            dgvReport.Columns["MinMarks"].Width = 80;
            dgvReport.Columns["MarksObtained"].Width = 80;
            dgvReport.Columns["Percentage"].Width = 70;
            dgvReport.Columns["Grade"].Width = 70;
            dgvReport.Columns["Result"].Width = 80;

            // Only the four numeric columns are centred; text columns keep the default alignment.
            foreach (string col in new[] { "MaxMarks", "MinMarks", "MarksObtained", "Percentage" })
                dgvReport.Columns[col].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }
        #endregion

        #region === Generate Report ===
        private void btnViewReport_Click(object sender, EventArgs e)
        {
            try
            {
                // Old rows are cleared before the fetch, so a failed or empty query never leaves
                // the previous results in the grid.
                dgvReport.Rows.Clear();
                var marks = AppMasterHelper.Marks.GetList("");

                // A filter applies only when its combo text is non-blank, and the match is exact,
                // case-sensitive equality. The combos are DropDownList, so Text is empty when
                // nothing is selected. For example, Class "5" with the other filters blank keeps
                // every row whose ClassName is exactly "5", in any section.
                var filtered = marks.AsEnumerable()
                    .Where(r => (string.IsNullOrWhiteSpace(cmbClass.Text) || r["ClassName"].ToString() == cmbClass.Text)
                             && (string.IsNullOrWhiteSpace(cmbSection.Text) || r["Section"].ToString() == cmbSection.Text)
                             && (string.IsNullOrWhiteSpace(cmbExamType.Text) || r["ExamType"].ToString() == cmbExamType.Text)
                             && (string.IsNullOrWhiteSpace(cmbSubject.Text) || r["Subject"].ToString() == cmbSubject.Text))
                    .ToList();

                if (!filtered.Any())
                {
                    MessageBox.Show("⚠️ No records found for the selected filters.", "No Data",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The student table is fetched once and then searched linearly for each mark row.
                var students = AppMasterHelper.Student.GetList("");
                foreach (var r in filtered)
                {
                    // A null StudentId becomes an empty string, and surrounding spaces are trimmed
                    // before matching.
                    string sid = r["StudentId"]?.ToString()?.Trim() ?? "";
                    string name = "(Unknown)";

                    if (students != null && students.Rows.Count > 0)
                    {
                        // Both ids are trimmed and compared case-insensitively; if ids repeat, the
                        // first matching student row wins.
                        var studentRow = students.AsEnumerable()
                            .FirstOrDefault(st => st["StudentId"].ToString().Trim()
                                .Equals(sid, StringComparison.OrdinalIgnoreCase));
                        if (studentRow != null)
                            name = studentRow["StudentName"].ToString();
                    }

                    // When the table lookup yields nothing or a blank name, GetName is tried, and
                    // "Student Not Found" is the last resort.
                    if (string.IsNullOrWhiteSpace(name) || name == "(Unknown)")
                        name = AppMasterHelper.Student.GetName(sid);
                    if (string.IsNullOrWhiteSpace(name))
                        name = "Student Not Found";

                    // A value that fails to parse leaves 0. A max of 0 gives 0 percent instead of
                    // dividing by zero. For example, 45 of 60 gives 75.
                    double.TryParse(r["MarksObtained"]?.ToString(), out double obtained);
                    double.TryParse(r["MaxMarks"]?.ToString(), out double max);
                    double percent = (max > 0) ? (obtained * 100.0 / max) : 0;

                    string grade = AppHelper.GetGrade(percent);
                    // The pass mark is fixed at 33 percent of MaxMarks and ignores MinMarks, which
                    // is only displayed. For example, 19 of 60 is 31.67 percent and gives Fail.
                    string result = (percent >= 33) ? "Pass" : "Fail";

                    // Values follow SetupGrid's column order. The percentage is stored as a
                    // two-decimal string that UpdateSummary parses back with the same culture.
                    dgvReport.Rows.Add(
                        r["RollNo"], name, r["ClassName"], r["Section"],
                        r["ExamType"], r["Subject"], max, r["MinMarks"],
                        obtained, $"{percent:0.00}", grade, result
                    );
                }

                UpdateSummary();
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Failed to generate report:\n" + ex.Message);
            }
        }
        #endregion

        #region === Summary ===
        private void UpdateSummary()
        {
            try
            {
                if (dgvReport.Rows.Count == 0)
                {
                    lblSummary.Text = "📋 No data available.";
                    return;
                }

                // Total counts distinct roll numbers, while the averages below are over rows. For
                // example, 2 students with 3 subject rows each give a total of 2, averaged over 6
                // rows.
                int total = dgvReport.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["RollNo"].Value?.ToString()).Distinct().Count();
                var avgList = dgvReport.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToDouble(r.Cells["Percentage"].Value)).ToList();
                double avgPerc = avgList.Average();
                double topPerc = avgList.Max();
                double lowPerc = avgList.Min();
                // The pass share is Pass rows times 100 over all rows. For example, 4 of 6 rows
                // gives 66.67.
                double passPerc = (dgvReport.Rows.Cast<DataGridViewRow>().Count(r => r.Cells["Result"].Value.ToString() == "Pass") * 100.0) / dgvReport.Rows.Count;

                lblSummary.Text =
                    $"👩‍🎓 Total Students: {total}    " +
                    $"📊 Avg: {avgPerc:0.00}%    " +
                    $"🏆 Highest: {topPerc:0.00}%    " +
                    $"📉 Lowest: {lowPerc:0.00}%    " +
                    $"✅ Pass %: {passPerc:0.00}%";
            }
            catch
            {
                // Any conversion or null-value failure in the steps above replaces the whole
                // summary with this message.
                lblSummary.Text = "⚠️ Summary calculation error.";
            }
        }
        #endregion

        #region === Export & Print ===
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvReport.Rows.Count == 0)
                {
                    MessageBox.Show("⚠️ No data to export.");
                    return;
                }

                // The table's columns are named by header text, so the file shows labels such as
                // "Roll No" and "%". Every value is exported as a string, and null cells stay
                // null.
                DataTable dt = new DataTable();
                foreach (DataGridViewColumn col in dgvReport.Columns)
                    dt.Columns.Add(col.HeaderText);

                foreach (DataGridViewRow row in dgvReport.Rows)
                    dt.Rows.Add(row.Cells.Cast<DataGridViewCell>().Select(c => c.Value?.ToString()).ToArray());

                // Cancelling the dialog writes nothing, and the using block disposes the dialog
                // either way.
                using (var sfd = new SaveFileDialog { Filter = "Excel Files|*.xlsx", FileName = "Examination_Report.xlsx" })
                {
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        AppMasterHelper.Export.ToExcel(dt, sfd.FileName);
                        MessageBox.Show("✅ Report exported successfully!");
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
                // Only the title, the current summary text and a day-month-year 12-hour timestamp
                // are printed; grid rows are not included.
                string content =
                    $"📘 Examination Report\n\n{lblSummary.Text}\n\n" +
                    $"Generated on: {DateTime.Now:dd-MM-yyyy hh:mm tt}";
                AppMasterHelper.Print.PrintText("Examination Report", content);
            }
            catch (Exception ex)
            {
                MessageBox.Show("❌ Print failed:\n" + ex.Message);
            }
        }
        #endregion

        #region === Clear & Close ===
        private void btnClose_Click(object sender, EventArgs e) => this.Close();

        /// <summary>
        /// Setting SelectedIndex to -1 blanks each combo's Text, so the next View Report applies no
        /// filters. The grid and summary are left as they are.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            cmbSubject.SelectedIndex = -1;
            cmbClass.SelectedIndex = -1;
            cmbSection.SelectedIndex = -1;
            cmbExamType.SelectedIndex = -1;
            cmbSession.SelectedIndex = -1;
        }



        #endregion


        #region === UI Layout ===
        /// <summary>
        /// The components container is disposed only on an explicit dispose and only when it was
        /// created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout is suspended while the controls are built and resumed at the end. headerPanel
        /// is added to mainPanel after panelFilters, so with both docked to the top it sits above
        /// the filters. The grid and summary label use fixed positions below them.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new Panel();
            this.lblSummary = new Label();
            this.dgvReport = new DataGridView();
            this.panelFilters = new Panel();
            this.btnClear = new Button();
            this.cmbClass = new ComboBox();
            this.lblClass = new Label();
            this.cmbSection = new ComboBox();
            this.lblSection = new Label();
            this.cmbExamType = new ComboBox();
            this.lblExamType = new Label();
            this.cmbSubject = new ComboBox();
            this.lblSubject = new Label();
            this.cmbSession = new ComboBox();
            this.lblSession = new Label();
            this.btnViewReport = new Button();
            this.btnExport = new Button();
            this.headerPanel = new Panel();
            this.lblTitle = new Label();
            this.btnClose = new Button();
            this.btnPrint = new Button();

            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvReport).BeginInit();
            this.panelFilters.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.SuspendLayout();

            // mainPanel
            this.mainPanel.BackColor = Color.White;
            this.mainPanel.Controls.Add(this.lblSummary);
            this.mainPanel.Controls.Add(this.dgvReport);
            this.mainPanel.Controls.Add(this.panelFilters);
            this.mainPanel.Controls.Add(this.headerPanel);
            this.mainPanel.Location = new Point(6, 14);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new Size(1079, 609);
            this.mainPanel.TabIndex = 0;

            // 6️⃣ lblSummary
            this.lblSummary.Font = new Font("Segoe UI", 9.5F, FontStyle.Bold);
            this.lblSummary.ForeColor = Color.FromArgb(50, 50, 50);
            this.lblSummary.Location = new Point(3, 561);   // below dgvReport
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new Size(944,40);
            this.lblSummary.TabIndex = 3;
            this.lblSummary.Text = "📋 Ready to generate examination report...";
            this.lblSummary.TextAlign =ContentAlignment.MiddleLeft;

            // 1️⃣ dgvReport
            this.dgvReport.BackgroundColor = Color.White;
            this.dgvReport.Location = new Point(5, 108);
            this.dgvReport.Name = "dgvReport";
            this.dgvReport.ReadOnly = true;
            this.dgvReport.Size = new Size(1068,450);
            this.dgvReport.TabIndex = 0;

            // panelFilters
            this.panelFilters.BackColor = Color.FromArgb(245, 247, 250);
            this.panelFilters.Controls.Add(this.btnClear);
            this.panelFilters.Controls.Add(this.cmbClass);
            this.panelFilters.Controls.Add(this.lblClass);
            this.panelFilters.Controls.Add(this.cmbSection);
            this.panelFilters.Controls.Add(this.lblSection);
            this.panelFilters.Controls.Add(this.cmbExamType);
            this.panelFilters.Controls.Add(this.lblExamType);
            this.panelFilters.Controls.Add(this.cmbSubject);
            this.panelFilters.Controls.Add(this.lblSubject);
            this.panelFilters.Controls.Add(this.cmbSession);
            this.panelFilters.Controls.Add(this.lblSession);
            this.panelFilters.Controls.Add(this.btnViewReport);
            this.panelFilters.Controls.Add(this.btnExport);
            this.panelFilters.Dock = DockStyle.Top;
            this.panelFilters.Location = new Point(0, 50);
            this.panelFilters.Name = "panelFilters";
            this.panelFilters.Padding = new Padding(15);
            this.panelFilters.Size = new Size(1079, 52);
            this.panelFilters.TabIndex = 1;
            // Clear Button
            this.btnClear.BackColor = Color.FromArgb(255, 192, 128);
            this.btnClear.FlatStyle = FlatStyle.Flat;
            this.btnClear.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.btnClear.ForeColor = Color.Black;
            this.btnClear.Location = new Point(981, 9);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(80, 32);
            this.btnClear.TabIndex = 14;
            this.btnClear.Text = "🧹 Clear";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);

            // cmbClass
            this.cmbClass.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbClass.Location = new Point(49, 14);
            this.cmbClass.Name = "cmbClass";
            this.cmbClass.Size = new Size(120, 23);
            this.cmbClass.TabIndex = 0;
            // lblClass
            this.lblClass.AutoSize = true;
            this.lblClass.Location = new Point(6, 18);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new Size(37, 15);
            this.lblClass.TabIndex = 1;
            this.lblClass.Text = "Class:";

            // cmbSection
            this.cmbSection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSection.Location = new Point(226, 14);
            this.cmbSection.Name = "cmbSection";
            this.cmbSection.Size = new Size(40, 23);
            this.cmbSection.TabIndex = 2;
            // lblSection
            this.lblSection.AutoSize = true;
            this.lblSection.Location = new Point(173, 18);
            this.lblSection.Name = "lblSection";
            this.lblSection.Size = new Size(49, 15);
            this.lblSection.TabIndex = 3;
            this.lblSection.Text = "Section:";

            // cmbExamType
            this.cmbExamType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbExamType.Location = new Point(514, 14);
            this.cmbExamType.Name = "cmbExamType";
            this.cmbExamType.Size = new Size(100, 23);
            this.cmbExamType.TabIndex = 4;
            // lblExamType
            this.lblExamType.AutoSize = true;
            this.lblExamType.Location = new Point(442, 17);
            this.lblExamType.Name = "lblExamType";
            this.lblExamType.Size = new Size(66, 15);
            this.lblExamType.TabIndex = 5;
            this.lblExamType.Text = "Exam Type:";

            // cmbSubject
            this.cmbSubject.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSubject.Location = new Point(323, 14);
            this.cmbSubject.Name = "cmbSubject";
            this.cmbSubject.Size = new Size(115, 23);
            this.cmbSubject.TabIndex = 6;
            // lblSubject
            this.lblSubject.AutoSize = true;
            this.lblSubject.Location = new Point(270, 18);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new Size(49, 15);
            this.lblSubject.TabIndex = 7;
            this.lblSubject.Text = "Subject:";

            // cmbSession
            this.cmbSession.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSession.Location = new Point(673, 15);
            this.cmbSession.Name = "cmbSession";
            this.cmbSession.Size = new Size(100, 23);
            this.cmbSession.TabIndex = 8;
            // lblSession
            this.lblSession.AutoSize = true;
            this.lblSession.Location = new Point(618, 18);
            this.lblSession.Name = "lblSession";
            this.lblSession.Size = new Size(49, 15);
            this.lblSession.TabIndex = 9;
            this.lblSession.Text = "Session:";

            // btnViewReport
            this.btnViewReport.BackColor = Color.FromArgb(86, 160, 237);
            this.btnViewReport.FlatStyle = FlatStyle.Flat;
            this.btnViewReport.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.btnViewReport.ForeColor = Color.White;
            this.btnViewReport.Location = new Point(780, 9);
            this.btnViewReport.Name = "btnViewReport";
            this.btnViewReport.Size = new Size(105, 32);
            this.btnViewReport.TabIndex = 10;
            this.btnViewReport.Text = "📊 View Report";
            this.btnViewReport.UseVisualStyleBackColor = false;
            this.btnViewReport.Click += new EventHandler(this.btnViewReport_Click);

            // btnExport
            this.btnExport.BackColor = Color.FromArgb(60, 160, 100);
            this.btnExport.FlatStyle = FlatStyle.Flat;
            this.btnExport.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.btnExport.ForeColor = Color.White;
            this.btnExport.Location = new Point(893, 9);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(80, 32);
            this.btnExport.TabIndex = 11;
            this.btnExport.Text = "📤 Export";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);

            // headerPanel
            this.headerPanel.BackColor = Color.FromArgb(0, 90, 170);
            this.headerPanel.Controls.Add(this.lblTitle);
            this.headerPanel.Controls.Add(this.btnClose);
            this.headerPanel.Controls.Add(this.btnPrint);
            this.headerPanel.Dock = DockStyle.Top;
            this.headerPanel.Location = new Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new Size(1079, 50);
            this.headerPanel.TabIndex = 2;

            // lblTitle
            this.lblTitle.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(141, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new Padding(15, 0, 0, 0);
            this.lblTitle.Size = new Size(773, 50);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "📘 Examination Reports";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;

            // btnClose
            this.btnClose.BackColor = Color.FromArgb(220, 60, 60);
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.btnClose.ForeColor = Color.White;
            this.btnClose.Location = new Point(981, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(80, 32);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "❌ Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            // btnPrint
            this.btnPrint.BackColor = Color.FromArgb(255, 190, 0);
            this.btnPrint.FlatStyle = FlatStyle.Flat;
            this.btnPrint.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.btnPrint.ForeColor = Color.Black;
            this.btnPrint.Location = new Point(15, 11);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(80, 32);
            this.btnPrint.TabIndex = 12;
            this.btnPrint.Text = "🖨️ Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);

            // Form settings
            this.BackColor = Color.Gainsboro;
            this.ClientSize = new Size(1200, 741);
            this.Controls.Add(this.mainPanel);
            this.Name = "frmExaminationReports";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "📘 Examination Reports";
            this.Load += new EventHandler(this.frmExaminationReports_Load);

            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dgvReport).EndInit();
            this.panelFilters.ResumeLayout(false);
            this.panelFilters.PerformLayout();
            this.headerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
