/*
 * A read-only stock report over Item_Master that lists the items that are not deleted, with their
 * rate, quantity and value, and live-filters them by item name or category. Each search reloads
 * the grid. The stock and value totals are then recomputed from the same filtered rows, so the
 * totals always match what the grid shows.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace ZenneLor
{
    public partial class frmInventoryReports : Form
    {
        public frmInventoryReports()
        {
            InitializeComponent();
            EldaNix.AppMasterHelper.Database.Initialize();
            SetupGrid();
            // The columns must exist before the first load binds data to them.
            LoadReport();
            txtSearch.TextChanged += txtSearch_TextChanged;
        }

        SQLiteConnection GetConnection()
        {
            return new SQLiteConnection("Data Source=" +
            EldaNix.AppMasterHelper.Database.Path + ";Version=3;");
        }

        void LoadReport(string search = "")
        {
            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // StockValue is computed in SQL for each row. For example, Rate 2.5 and StockQty 4
                // give 10.
                string query = @"
SELECT 
 ItemName,
 Category,
 Rate,
 StockQty,
 (Rate * StockQty) AS StockValue
FROM Item_Master
WHERE IFNULL(IsDeleted,0)=0
AND (ItemName LIKE @s OR Category LIKE @s)
ORDER BY ItemName";

                using (SQLiteDataAdapter da =
                new SQLiteDataAdapter(query, con))
                {
                    // "%" + search + "%" makes the match a substring search, and an empty search
                    // matches every item with a non-NULL name or category.
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");

                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    dgvReport.DataSource = dt;

                    // The totals come from the filtered table, not from the whole of Item_Master.
                    CalculateTotals(dt);
                }
            }
        }

        /// <summary>
        /// Sums quantity and value over the rows shown and writes both with two decimals.
        /// Quantities 4 and 6 with values 10 and 30 display as "Total Stock : 10.00" and "Total
        /// Stock Value : 40.00". With no rows, both totals show 0.00.
        /// </summary>
        void CalculateTotals(DataTable dt)
        {
            decimal totalStock = 0;
            decimal totalValue = 0;

            foreach (DataRow r in dt.Rows)
            {
                // A NULL StockQty or Rate reaches Convert.ToDecimal as DBNull, which throws an
                // InvalidCastException.
                totalStock += Convert.ToDecimal(r["StockQty"]);
                totalValue += Convert.ToDecimal(r["StockValue"]);
            }

            lblTotalStock.Text = "Total Stock : " + totalStock.ToString("0.00");
            lblTotalValue.Text = "Total Stock Value : " + totalValue.ToString("0.00");
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            LoadReport(txtSearch.Text.Trim());
        }

        void SetupGrid()
        {
            dgvReport.Columns.Clear();
            dgvReport.ReadOnly = true;
            dgvReport.AllowUserToAddRows = false;
            dgvReport.AllowUserToDeleteRows = false;
            dgvReport.RowHeadersVisible = false;
            dgvReport.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Only the five columns added below are displayed, and each binds to a query column by
            // its name.
            dgvReport.AutoGenerateColumns = false;

            dgvReport.ColumnHeadersDefaultCellStyle.BackColor = Color.Gainsboro;
            dgvReport.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            dgvReport.ColumnHeadersDefaultCellStyle.Font =
            new Font("Segoe UI", 9, FontStyle.Bold);

            dgvReport.Columns.Add(Col("ItemName", "Item Name", "ItemName", 317));
            dgvReport.Columns.Add(Col("Category", "Category", "Category", 240));
            dgvReport.Columns.Add(Col("Rate", "Rate", "Rate", 100));
            dgvReport.Columns.Add(Col("StockQty", "Stock", "StockQty", 100));
            dgvReport.Columns.Add(Col("StockValue", "Stock Value", "StockValue", 120));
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
