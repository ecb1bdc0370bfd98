/*
 * Shows a filterable report of staff who are not marked deleted, with export and print. On load
 * the form prepares the database, fills the filter lists, reads the Staff rows into fullData, and
 * then styles the grid. Any change to the search text, gender or designation calls ApplyFilters,
 * which sets a row filter on fullData.DefaultView and binds the grid to a copy of the matching
 * rows. Export and print both read that same default view, so they output the rows that match the
 * current filter.
 */
using static EldaNix.AppMasterHelper;
using EldaNix.Helpers;
using System.Data;
using System.Data.SQLite;


namespace ObneTo.Forms
{
    public class frmStaffReports : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblTitle;
        private TextBox txtSearch;
        private ComboBox cmbGender;
        private ComboBox cmbDesignation;
        private Label lblSearch;
        private Label lblGender;
        private Label lblDesignation;
        private DataGridView dgvStaff;
        private Button btnExportExcel;
        private Button btnPrint;
        private Label lblTotal;
        private Panel pnlTop;
        private Panel panel1;
        /// <summary>
        /// Holds every row loaded from the Staff table. Its DefaultView keeps the last RowFilter,
        /// which export and print read.
        /// </summary>
        DataTable fullData = new DataTable();

        public frmStaffReports()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs in a fixed order: database setup, filters, data, then grid style. The style must
        /// come after the data, because the column settings only apply once the bound columns
        /// exist.
        /// </summary>
        private void frmStaffReports_Load(object sender, EventArgs e)
        {
            try
            {
                EldaNix.AppMasterHelper.Database.Initialize();
                EldaNix.AppMasterHelper.Database.EnsureAllTables();

                LoadFilters();
                LoadData();
                SetupGridStyle();
            }
            catch (Exception ex)
            {
                LoggerService.Log("❌ frmStaffReports_Load: " + ex.Message);
                MessageBox.Show("Error loading staff reports:\n" + ex.Message);
            }
            // Sits outside the try block, so guest sessions still get the lock and watermark when
            // loading fails.
            if (EldaNix.AppSession.IsGuest)
            {
                EldaNix.FormLock.Lock(this);
                EldaNix.WatermarkHelper.Apply(this);
            }
        }

        /// <summary>
        /// Designation choices come from Staff.GetDesignations, and the gender choices are fixed.
        /// Both lists start with "All", which ApplyFilters treats as "no filter".
        /// </summary>
        private void LoadFilters()
        {
            try
            {
                cmbDesignation.Items.Clear();
                cmbDesignation.Items.Add("All");
                foreach (string des in Staff.GetDesignations())
                    cmbDesignation.Items.Add(des);
                // Setting SelectedIndex raises SelectedIndexChanged and so calls ApplyFilters. At
                // this point fullData has no rows yet, so that call returns at once.
                cmbDesignation.SelectedIndex = 0;

                cmbGender.Items.Clear();
                cmbGender.Items.AddRange(new[] { "All", "Male", "Female", "Transgender" });
                cmbGender.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                LoggerService.Log("❌ LoadFilters: " + ex.Message);
            }
        }

        private void LoadData()
        {
            try
            {
                using (SQLiteConnection con = Database.GetConnection())
                {
                    con.Open();
                    using (SQLiteDataAdapter da = new SQLiteDataAdapter(
                        @"SELECT StaffId, FullName, FatherName, Gender, Designation,
                                      Qualification, Subjects, Phone, Email, City, JoiningDate
                               FROM Staff
                               WHERE IsDeleted = 0
                               ORDER BY FullName ASC;", con))
                    {
                        // Clear removes the rows but keeps the columns, so a repeat load refills
                        // the same table instead of adding to it.
                        fullData.Clear();
                        da.Fill(fullData);
                        dgvStaff.DataSource = fullData;
                        lblTotal.Text = $"Total Staff: {fullData.Rows.Count}";
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerService.Log("❌ LoadData: " + ex.Message);
            }
        }

        // ================= FILTER LOGIC =================
        private void txtSearch_TextChanged(object sender, EventArgs e) => ApplyFilters();
        private void cmbGender_SelectedIndexChanged(object sender, EventArgs e) => ApplyFilters();
        private void cmbDesignation_SelectedIndexChanged(object sender, EventArgs e) => ApplyFilters();

        private void ApplyFilters()
        {
            try
            {
                // Skips filtering while nothing is loaded, including the calls raised while
                // LoadFilters sets up the combo boxes.
                if (fullData.Rows.Count == 0) return;
                // The expression starts as an always-true term, so each optional clause can be
                // appended with " AND " whatever came before it.
                string filter = "1=1";

                if (cmbGender.Text != "All")
                    filter += $" AND Gender = '{cmbGender.Text.Replace("'", "''")}'";

                if (cmbDesignation.Text != "All")
                    filter += $" AND Designation = '{cmbDesignation.Text.Replace("'", "''")}'";

                if (!string.IsNullOrWhiteSpace(txtSearch.Text))
                {
                    // Single quotes are doubled for the DataColumn expression literal. For
                    // example, a search for O'Neil becomes FullName LIKE '%O''Neil%', and the same
                    // is done for the other two columns.
                    string s = txtSearch.Text.Trim().Replace("'", "''");
                    filter += $" AND (FullName LIKE '%{s}%' OR FatherName LIKE '%{s}%' OR Phone LIKE '%{s}%')";
                }

                DataView dv = fullData.DefaultView;
                dv.RowFilter = filter;
                // The grid is bound to a new table copied from the view, so later edits to the
                // grid do not touch fullData.
                dgvStaff.DataSource = dv.ToTable();
                // dv.Count is the number of rows that match, for example "Showing 3 / 40" when 3
                // of 40 loaded rows match.
                lblTotal.Text = $"Showing {dv.Count} / {fullData.Rows.Count}";
            }
            catch (Exception ex)
            {
                LoggerService.Log("❌ ApplyFilters: " + ex.Message);
            }
        }

        private void SetupGridStyle()
        {
            try
            {
                dgvStaff.EnableHeadersVisualStyles = false;
                dgvStaff.ColumnHeadersDefaultCellStyle.BackColor = Color.Navy;
                dgvStaff.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                dgvStaff.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9, FontStyle.Regular);
                // These settings replace the designer's auto-sized header height and 28-pixel
                // rows, which were set in InitializeComponent.
                dgvStaff.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                dgvStaff.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                dgvStaff.ColumnHeadersHeight = 28;
                dgvStaff.RowTemplate.Height = 22;
                dgvStaff.BackgroundColor = Color.White;
                dgvStaff.GridColor = Color.LightGray;
                dgvStaff.BorderStyle = BorderStyle.FixedSingle;
                dgvStaff.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgvStaff.ReadOnly = true;
                dgvStaff.AlternatingRowsDefaultCellStyle.BackColor = Color.AliceBlue;

                // Column names must match the aliases in the LoadData query. A missing column
                // throws, and the catch below logs it.
                if (dgvStaff.Columns.Count > 0)
                {
                    dgvStaff.Columns["StaffId"].HeaderText = "Staff ID";
                    dgvStaff.Columns["StaffId"].Width = 70;
                    dgvStaff.Columns["FullName"].HeaderText = "Full Name";
                    dgvStaff.Columns["FullName"].Width = 130;
                    dgvStaff.Columns["FatherName"].HeaderText = "Father Name";
                    dgvStaff.Columns["FatherName"].Width = 120;
                    dgvStaff.Columns["Gender"].Width = 55;
                    dgvStaff.Columns["Designation"].Width = 75;
                    dgvStaff.Columns["Qualification"].HeaderText = "Qualification";
                    dgvStaff.Columns["Qualification"].Width = 80;
                    dgvStaff.Columns["Subjects"].Width = 140;
                    dgvStaff.Columns["Phone"].Width = 80;
                    dgvStaff.Columns["Email"].Width = 130;
                    dgvStaff.Columns["City"].Width = 100;
                    dgvStaff.Columns["JoiningDate"].HeaderText = "Joined On";
                    dgvStaff.Columns["JoiningDate"].Width = 75;
                }
            }
            catch (Exception ex)
            {
                LoggerService.Log("❌ SetupGridStyle: " + ex.Message);
            }
        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog sfd = new SaveFileDialog() { Filter = "Excel Files|*.xlsx", FileName = "Staff_Report.xlsx" })
                {
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        // Exports fullData's default view, so only the rows that pass the current
                        // filter are written.
                        Export.ToExcel(fullData.DefaultView.ToTable(), sfd.FileName);
                        MessageBox.Show("✅ Staff report exported successfully.", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerService.Log("❌ Export Excel failed: " + ex.Message);
                MessageBox.Show("Error: " + ex.Message);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // This check counts every loaded row, not the filtered ones, so a filter that
                // matches nothing still goes on to print.
                if (fullData.Rows.Count == 0)
                {
                    MessageBox.Show("No data to print.");
                    return;
                }
                EldaNix.Helpers.PrintHelper.PrintDataTable("Staff Report", fullData.DefaultView.ToTable());
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error printing report: " + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here. The controls are disposed through
            // the base Form.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control and wires up the event handlers. BeginInit and
        /// SuspendLayout at the start are paired with EndInit and ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            lblTitle = new Label();
            txtSearch = new TextBox();
            cmbGender = new ComboBox();
            cmbDesignation = new ComboBox();
            lblSearch = new Label();
            lblGender = new Label();
            lblDesignation = new Label();
            dgvStaff = new DataGridView();
            btnExportExcel = new Button();
            btnPrint = new Button();
            lblTotal = new Label();
            pnlTop = new Panel();
            panel1 = new Panel();
            ((System.ComponentModel.ISupportInitialize)dgvStaff).BeginInit();
            pnlTop.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.Font = new Font("Segoe UI Semibold", 16F, FontStyle.Bold);
            lblTitle.ForeColor = Color.Navy;
            lblTitle.Location = new Point(4, 3);
            lblTitle.Margin = new Padding(4, 0, 4, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Padding = new Padding(0, 8, 0, 8);
            lblTitle.Size = new Size(1067, 48);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "👨‍🏫 Staff Reports";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtSearch
            // 
            txtSearch.Font = new Font("Segoe UI", 9F);
            txtSearch.Location = new Point(70, 10);
            txtSearch.Margin = new Padding(4, 3, 4, 3);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "Name / Father / Phone...";
            txtSearch.Size = new Size(193, 23);
            txtSearch.TabIndex = 0;
            txtSearch.TextChanged += txtSearch_TextChanged;
            // 
            // cmbGender
            // 
            cmbGender.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbGender.Font = new Font("Segoe UI", 9F);
            cmbGender.FormattingEnabled = true;
            cmbGender.Location = new Point(334, 10);
            cmbGender.Margin = new Padding(4, 3, 4, 3);
            cmbGender.Name = "cmbGender";
            cmbGender.Size = new Size(106, 23);
            cmbGender.TabIndex = 1;
            cmbGender.SelectedIndexChanged += cmbGender_SelectedIndexChanged;
            // 
            // cmbDesignation
            // 
            cmbDesignation.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDesignation.Font = new Font("Segoe UI", 9F);
            cmbDesignation.FormattingEnabled = true;
            cmbDesignation.Location = new Point(537, 10);
            cmbDesignation.Margin = new Padding(4, 3, 4, 3);
            cmbDesignation.Name = "cmbDesignation";
            cmbDesignation.Size = new Size(140, 23);
            cmbDesignation.TabIndex = 2;
            cmbDesignation.SelectedIndexChanged += cmbDesignation_SelectedIndexChanged;
            // 
            // lblSearch
            // 
            lblSearch.AutoSize = true;
            lblSearch.Font = new Font("Segoe UI", 9F);
            lblSearch.Location = new Point(16, 14);
            lblSearch.Margin = new Padding(4, 0, 4, 0);
            lblSearch.Name = "lblSearch";
            lblSearch.Size = new Size(45, 15);
            lblSearch.TabIndex = 2;
            lblSearch.Text = "Search:";
            // 
            // lblGender
            // 
            lblGender.AutoSize = true;
            lblGender.Font = new Font("Segoe UI", 9F);
            lblGender.Location = new Point(276, 14);
            lblGender.Margin = new Padding(4, 0, 4, 0);
            lblGender.Name = "lblGender";
            lblGender.Size = new Size(48, 15);
            lblGender.TabIndex = 3;
            lblGender.Text = "Gender:";
            // 
            // lblDesignation
            // 
            lblDesignation.AutoSize = true;
            lblDesignation.Font = new Font("Segoe UI", 9F);
            lblDesignation.Location = new Point(453, 14);
            lblDesignation.Margin = new Padding(4, 0, 4, 0);
            lblDesignation.Name = "lblDesignation";
            lblDesignation.Size = new Size(73, 15);
            lblDesignation.TabIndex = 4;
            lblDesignation.Text = "Designation:";
            // 
            // dgvStaff
            // 
            dgvStaff.AllowUserToAddRows = false;
            dgvStaff.AllowUserToDeleteRows = false;
            dgvStaff.BackgroundColor = Color.White;
            dgvStaff.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvStaff.Location = new Point(7, 106);
            dgvStaff.Margin = new Padding(4, 3, 4, 3);
            dgvStaff.MultiSelect = false;
            dgvStaff.Name = "dgvStaff";
            dgvStaff.ReadOnly = true;
            dgvStaff.RowHeadersVisible = false;
            dgvStaff.RowTemplate.Height = 28;
            dgvStaff.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvStaff.Size = new Size(1059, 390);
            dgvStaff.TabIndex = 5;
            // 
            // btnExportExcel
            // 
            btnExportExcel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnExportExcel.BackColor = Color.LightGreen;
            btnExportExcel.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnExportExcel.Location = new Point(765, 6);
            btnExportExcel.Margin = new Padding(4, 3, 4, 3);
            btnExportExcel.Name = "btnExportExcel";
            btnExportExcel.Size = new Size(94, 30);
            btnExportExcel.TabIndex = 3;
            btnExportExcel.Text = "Export Excel";
            btnExportExcel.UseVisualStyleBackColor = false;
            btnExportExcel.Click += btnExportExcel_Click;
            // 
            // btnPrint
            // 
            btnPrint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnPrint.BackColor = Color.LightSkyBlue;
            btnPrint.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnPrint.Location = new Point(934, 6);
            btnPrint.Margin = new Padding(4, 3, 4, 3);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(94, 30);
            btnPrint.TabIndex = 4;
            btnPrint.Text = "Print";
            btnPrint.UseVisualStyleBackColor = false;
            btnPrint.Click += btnPrint_Click;
            // 
            // lblTotal
            // 
            lblTotal.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            lblTotal.ForeColor = Color.DarkSlateGray;
            lblTotal.Location = new Point(23, 499);
            lblTotal.Margin = new Padding(4, 0, 4, 0);
            lblTotal.Name = "lblTotal";
            lblTotal.Padding = new Padding(9, 4, 0, 4);
            lblTotal.Size = new Size(404, 21);
            lblTotal.TabIndex = 6;
            lblTotal.Text = "Total Staff: 0";
            // 
            // pnlTop
            // 
            pnlTop.BackColor = Color.AliceBlue;
            pnlTop.Controls.Add(lblSearch);
            pnlTop.Controls.Add(txtSearch);
            pnlTop.Controls.Add(lblGender);
            pnlTop.Controls.Add(cmbGender);
            pnlTop.Controls.Add(lblDesignation);
            pnlTop.Controls.Add(cmbDesignation);
            pnlTop.Controls.Add(btnExportExcel);
            pnlTop.Controls.Add(btnPrint);
            pnlTop.Location = new Point(13, 54);
            pnlTop.Margin = new Padding(4, 3, 4, 3);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new Size(1043, 45);
            pnlTop.TabIndex = 1;
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(255, 230, 255);
            panel1.Controls.Add(dgvStaff);
            panel1.Controls.Add(lblTitle);
            panel1.Controls.Add(lblTotal);
            panel1.Controls.Add(pnlTop);
            panel1.Location = new Point(5, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(1075, 532);
            panel1.TabIndex = 7;
            // 
            // frmStaffReports
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(1212, 554);
            Controls.Add(panel1);
            Font = new Font("Segoe UI", 9F);
            Margin = new Padding(4, 3, 4, 3);
            Name = "frmStaffReports";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Staff Reports";
            Load += frmStaffReports_Load;
            ((System.ComponentModel.ISupportInitialize)dgvStaff).EndInit();
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
