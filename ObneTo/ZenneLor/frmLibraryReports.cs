/*
 * Shows library issue records from a SQLite table in a read-only grid and reloads them as the user
 * types or picks a status. The constructor builds the controls, calls
 * AppMasterHelper.Database.Initialize, defines the grid columns, loads once with an empty search,
 * and only then attaches the search and filter handlers. Each reload opens its own connection,
 * builds the WHERE clause from the filter text, fills a new DataTable, binds it and updates the
 * total label.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SQLite;
using EldaNix;

namespace ZenneLor
{
    public class frmLibraryReports : Form
    {
        public frmLibraryReports()
        {
            InitializeComponent();

            AppMasterHelper.Database.Initialize();

            SetupGrid();

            // This call fills the grid at startup, because SelectedIndex = 0 is set in
            // InitializeComponent before any handler is attached. At this point cmbFilter.Text is
            // "All".
            LoadReport("");

            txtSearch.TextChanged += txtSearch_TextChanged;

            cmbFilter.SelectedIndexChanged += cmbFilter_SelectedIndexChanged;
        }

        /// <summary>
        /// Returns a new, unopened connection on each call; the caller opens it and disposes it
        /// through using.
        /// </summary>
        private SQLiteConnection GetConnection()
        {
            return new SQLiteConnection(

                "Data Source=" +

                AppMasterHelper.Database.Path +

                ";Version=3;");

        }

        //////////////////////////////////////////////////
        // LOAD
        //////////////////////////////////////////////////

        private void LoadReport(string search = "")
        {
            using (SQLiteConnection con = GetConnection())
            {

                con.Open();

                string filter =
                cmbFilter.Text;

                // Rows with IsDeleted NULL count as 0, so they are shown. This base condition is
                // always present, which keeps the later "AND (...)" valid. "All", or any text not
                // matched below, adds no status condition.
                string where =
                "WHERE IFNULL(IsDeleted,0)=0";

                //////////////////////////////////////////////////
                // FILTER
                //////////////////////////////////////////////////

                if (filter == "Issued")
                    where += " AND Status='Issued'";

                else if (filter == "Returned")
                    where += " AND Status='Returned'";

                else if (filter == "Overdue")
                    where +=
                    " AND Status='Issued' " +

                    "AND DueDate < date('now')";

                //////////////////////////////////////////////////
                // SQL
                //////////////////////////////////////////////////

                using (SQLiteDataAdapter da =

                new SQLiteDataAdapter(

                @"
SELECT IssueId, BookName, MemberName,
       MemberType, ClassName, RollNo,
       IssueDate, DueDate, ReturnDate, Status
FROM Library_IssueBook
" + where + @"
AND (
    BookName LIKE @s OR
    MemberName LIKE @s OR
    RollNo LIKE @s
)
ORDER BY IssueDate DESC",

                con))

                {

                    // The search text is wrapped in % so it matches anywhere in the three columns;
                    // "abc" becomes "%abc%". An empty search gives "%%", which matches any
                    // non-NULL value. Passing it as a parameter keeps it out of the SQL text.
                    da.SelectCommand.Parameters.AddWithValue(

                    "@s",

                    "%" + search + "%");

                    DataTable dt =
                    new DataTable();

                    da.Fill(dt);

                    // With AutoGenerateColumns off, only the ten columns from SetupGrid appear,
                    // matched to the DataTable by DataPropertyName.
                    dgvReport.DataSource = dt;

                    lblTotal.Text =
                    "Total Records : " +
                    dt.Rows.Count;

                }

            }
        }

        //////////////////////////////////////////////////
        // SEARCH
        //////////////////////////////////////////////////

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke runs the full query again with the current filter.
            LoadReport(txtSearch.Text.Trim());
        }

        //////////////////////////////////////////////////
        // FILTER
        //////////////////////////////////////////////////

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadReport(txtSearch.Text.Trim());
        }

        //////////////////////////////////////////////////
        // GRID
        //////////////////////////////////////////////////

        private void SetupGrid()
        {
            dgvReport.Columns.Clear();

            dgvReport.ReadOnly = true;

            dgvReport.AllowUserToAddRows = false;

            dgvReport.AllowUserToDeleteRows = false;

            dgvReport.RowHeadersVisible = false;

            dgvReport.SelectionMode =
            DataGridViewSelectionMode.FullRowSelect;

            // Without this, binding a DataSource would append extra columns. Each DataPropertyName
            // below must match a column alias in the SELECT.
            dgvReport.AutoGenerateColumns = false;

            dgvReport.ColumnHeadersDefaultCellStyle.BackColor =
            Color.Gainsboro;

            dgvReport.ColumnHeadersDefaultCellStyle.Font =
            new Font("Segoe UI", 9, FontStyle.Bold);

            dgvReport.Columns.Add(Col("IssueId", "ID", "IssueId", 50));

            dgvReport.Columns.Add(Col("BookName", "Book", "BookName", 180));

            dgvReport.Columns.Add(Col("MemberName", "Member", "MemberName", 160));

            dgvReport.Columns.Add(Col("MemberType", "Type", "MemberType", 80));

            dgvReport.Columns.Add(Col("ClassName", "Class", "ClassName", 70));

            dgvReport.Columns.Add(Col("RollNo", "Roll", "RollNo", 70));

            dgvReport.Columns.Add(Col("IssueDate", "Issue", "IssueDate", 90));

            dgvReport.Columns.Add(Col("DueDate", "Due", "DueDate", 90));

            dgvReport.Columns.Add(Col("ReturnDate", "Return", "ReturnDate", 90));

            dgvReport.Columns.Add(Col("Status", "Status", "Status", 90));

        }

        /// <summary>
        /// name is the grid's lookup key for the column, dp is the DataTable column it binds to,
        /// and width is in pixels.
        /// </summary>
        private DataGridViewTextBoxColumn Col(

        string name,
        string header,
        string dp,
        int width)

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


        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the designer container is released here; the form keeps no open connections.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.DataGridView dgvReport;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// All controls sit in panel1, which fills the form. The title is docked to the top, and
        /// the other controls use fixed positions. The filter items are the exact strings
        /// LoadReport compares against.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvReport = new System.Windows.Forms.DataGridView();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.lblTotal = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // label1
            this.label1.Text = "📚 Library Reports";
            this.label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold);
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Height = 45;
            // txtSearch
            this.txtSearch.Location = new System.Drawing.Point(15, 55);
            this.txtSearch.Size = new System.Drawing.Size(260, 23);
            this.txtSearch.PlaceholderText = "🔍 Live Search Book / Member...";
            // cmbFilter
            this.cmbFilter.Location = new System.Drawing.Point(285, 55);
            this.cmbFilter.Size = new System.Drawing.Size(150, 23);
            this.cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter.Items.AddRange(new object[] { "All", "Issued", "Returned", "Overdue" });
            this.cmbFilter.SelectedIndex = 0;
            // lblTotal
            this.lblTotal.Location = new System.Drawing.Point(450, 55);
            this.lblTotal.Size = new System.Drawing.Size(200, 23);
            this.lblTotal.Text = "Total Records : 0";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // dgvReport
            this.dgvReport.Location = new System.Drawing.Point(15, 90);
            this.dgvReport.Size = new System.Drawing.Size(950, 420);
            // panel1
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtSearch);
            this.panel1.Controls.Add(this.cmbFilter);
            this.panel1.Controls.Add(this.lblTotal);
            this.panel1.Controls.Add(this.dgvReport);
            this.Controls.Add(this.panel1);
            // Form
            this.Text = "Library - Reports";
            this.ClientSize = new System.Drawing.Size(980, 560);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
