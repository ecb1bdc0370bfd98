/*
 * Shows rows of the SQLite Ledger table in a read-only grid, filtered live by matching the search
 * text against Head or Description. Every load also totals the Debit and Credit columns of the
 * rows returned and writes the totals and their difference into three labels. Because the totals
 * are computed from the same filtered DataTable the grid shows, they always describe only the
 * visible entries.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using EldaNix;

namespace ZenneLor
{
    public partial class frmLedger : Form
    {
        public frmLedger()
        {
            // The controls must exist before SetupGrid configures the grid, and the database is
            // initialized before LoadLedger queries it.
            InitializeComponent();
            AppMasterHelper.Database.Initialize();
            SetupGrid();
            LoadLedger();

            txtSearch.TextChanged += txtSearch_TextChanged;
        }

        private SQLiteConnection GetConnection()
        {
            return new SQLiteConnection("Data Source=" + AppMasterHelper.Database.Path + ";Version=3;");
        }

        #region LOAD GRID

        /// <summary>
        /// Unlike the item query, this one has no deleted filter; every Ledger row whose Head or
        /// Description contains the search text is returned, ordered by EntryDate.
        /// </summary>
        private void LoadLedger(string search = "")
        {
            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                string sql = @"
SELECT 
 EntryDate,
 EntryType,
 Head,
 Description,
 Debit,
 Credit,
 ReferenceNo
FROM Ledger
WHERE (Head LIKE @s OR Description LIKE @s)
ORDER BY EntryDate";

                using (SQLiteDataAdapter da = new SQLiteDataAdapter(sql, con))
                {
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");

                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    dgvLedger.DataSource = dt;

                    // Totals are computed from the DataTable just loaded, so they change together
                    // with the search filter.
                    CalculateBalance(dt);
                }
            }
        }

        #endregion

        #region BALANCE

        /// <summary>
        /// Balance is credit minus debit. For example, a total debit of 150 and a total credit of
        /// 200 show "Balance : 50.00", and more debit than credit gives a negative balance.
        /// </summary>
        private void CalculateBalance(DataTable dt)
        {
            decimal debit = 0;
            decimal credit = 0;

            foreach (DataRow r in dt.Rows)
            {
                debit += Convert.ToDecimal(r["Debit"]);
                credit += Convert.ToDecimal(r["Credit"]);
            }

            lblDebit.Text = "Total Debit : " + debit.ToString("0.00");
            lblCredit.Text = "Total Credit : " + credit.ToString("0.00");
            lblBalance.Text = "Balance : " + (credit - debit).ToString("0.00");
        }

        #endregion

        #region SEARCH

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke reruns the query and recomputes the totals.
            LoadLedger(txtSearch.Text.Trim());
        }

        #endregion

        #region SETUP GRID

        /// <summary>
        /// Declares exactly seven read-only columns and turns off auto-generation, so only the
        /// queried fields appear.
        /// </summary>
        private void SetupGrid()
        {
            dgvLedger.Columns.Clear();
            dgvLedger.ReadOnly = true;
            dgvLedger.AllowUserToAddRows = false;
            dgvLedger.AllowUserToDeleteRows = false;
            dgvLedger.RowHeadersVisible = false;
            dgvLedger.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvLedger.AutoGenerateColumns = false;

            dgvLedger.ColumnHeadersDefaultCellStyle.BackColor = Color.Gainsboro;
            dgvLedger.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9F, FontStyle.Bold);

            dgvLedger.Columns.Add(Col("EntryDate", "Date", "EntryDate", 80));
            dgvLedger.Columns.Add(Col("EntryType", "Type", "EntryType", 90));
            dgvLedger.Columns.Add(Col("Head", "Head", "Head", 190));
            dgvLedger.Columns.Add(Col("Description", "Description", "Description", 217));
            dgvLedger.Columns.Add(Col("Debit", "Debit", "Debit", 100));
            dgvLedger.Columns.Add(Col("Credit", "Credit", "Credit", 100));
            dgvLedger.Columns.Add(Col("ReferenceNo", "Ref No", "ReferenceNo", 120));
        }

        /// <summary>
        /// dp must match a column name in the ledger query for the cell to be filled.
        /// </summary>
        private DataGridViewTextBoxColumn Col(string name, string header, string dp, int width)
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

        #endregion
    }
}
