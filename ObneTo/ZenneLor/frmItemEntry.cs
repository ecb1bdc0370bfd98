/*
 * Manages items in a SQLite Item_Master table. The grid lists items not marked deleted, filtered
 * live by the search box. Clicking a row copies it into the edit boxes and sets editItemId, which
 * turns Save from an insert into an update and makes Delete and stock adjustment work on that
 * item. Each action opens its own connection, runs one parameterized statement and reloads the
 * grid. ClearForm puts the form back into insert mode.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using EldaNix;

namespace ZenneLor
{
    public partial class frmItemEntry : Form
    {
        /// <summary>
        /// ItemId of the row picked in the grid. 0 means nothing is selected: Save inserts, Adjust
        /// asks for a selection, and Delete returns without doing anything. It is set by a cell
        /// click and reset by ClearForm.
        /// </summary>
        private int editItemId = 0;
        /// <summary>
        /// Stock of the selected row as read from the grid. It is reset to 0 together with the
        /// selection.
        /// </summary>
        private decimal currentStock = 0;

        public frmItemEntry()
        {
            // The controls must exist before SetupGrid configures dgvItems, and the database is
            // initialized before the first LoadItems query runs.
            InitializeComponent();
            AppMasterHelper.Database.Initialize();
            SetupGrid();
            LoadItems();

            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvItems.CellClick += dgvItems_CellClick;
        }

        /// <summary>
        /// Each call returns a new connection, which the caller opens and disposes through a using
        /// block.
        /// </summary>
        private SQLiteConnection GetConnection()
        {
            return new SQLiteConnection("Data Source=" + AppMasterHelper.Database.Path + ";Version=3;");
        }

        #region LOAD GRID

        /// <summary>
        /// The search text is wrapped as "%text%", so "sug" matches any name or category containing
        /// it, for example "Brown Sugar". An empty search gives "%%", which matches any non-null
        /// value. IFNULL lets rows with a null IsDeleted count as not deleted.
        /// </summary>
        private void LoadItems(string search = "")
        {
            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                string sql = @"
SELECT ItemId, ItemName, Category, Rate, StockQty
FROM Item_Master
WHERE IFNULL(IsDeleted,0)=0
AND (ItemName LIKE @s OR Category LIKE @s)
ORDER BY ItemName";

                using (SQLiteDataAdapter da = new SQLiteDataAdapter(sql, con))
                {
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");

                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    // AutoGenerateColumns is off, so only the columns from SetupGrid are shown,
                    // each bound through its DataPropertyName.
                    dgvItems.DataSource = dt;
                }
            }
        }

        #endregion

        #region SAVE OR UPDATE ITEM

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtItemName.Text))
            {
                MessageBox.Show("Item Name required");
                return;
            }

            decimal rate;
            decimal qty;

            // Both fields must parse even when updating. The update statement never writes
            // StockQty, so once an item exists its stock changes only through stock adjustment.
            if (!decimal.TryParse(txtRate.Text.Trim(), out rate) || !decimal.TryParse(txtQty.Text.Trim(), out qty))
            {
                MessageBox.Show("Invalid rate or quantity");
                return;
            }

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // editItemId picks the statement: 0 inserts a new, undeleted row with the opening
                // stock; any other value updates name, category and rate of that ItemId.
                string sql = editItemId == 0
? @"
INSERT INTO Item_Master (ItemName,Category,Rate,StockQty,IsDeleted)
VALUES (@n,@c,@r,@q,0)
"
: @"
UPDATE Item_Master SET
ItemName=@n,
Category=@c,
Rate=@r
WHERE ItemId=@id
";

                using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@n", txtItemName.Text.Trim());
                    cmd.Parameters.AddWithValue("@c", txtCategory.Text.Trim());
                    cmd.Parameters.AddWithValue("@r", rate);
                    cmd.Parameters.AddWithValue("@q", qty);

                    // @id is bound only for the update, because the insert text has no @id
                    // placeholder.
                    if (editItemId > 0)
                        cmd.Parameters.AddWithValue("@id", editItemId);

                    cmd.ExecuteNonQuery();

                    // The message is chosen before ClearForm resets editItemId; the other order
                    // would always report "Saved".
                    MessageBox.Show(editItemId == 0
                        ? "Item Saved Successfully ✔"
                        : "Item Updated Successfully ✔");

                    ClearForm();
                    LoadItems();
                }
            }
        }

        #endregion

        #region ADJUST STOCK

        /// <summary>
        /// The signed quantity is added inside SQL to the stored value, not to currentStock. For
        /// example, a stock of 10 with an entry of -3 becomes 7.
        /// </summary>
        private void btnAdjustStock_Click(object sender, EventArgs e)
        {
            if (editItemId == 0)
            {
                MessageBox.Show("Please select item first");
                return;
            }

            decimal adjustQty;

            if (!decimal.TryParse(txtAdjustQty.Text.Trim(), out adjustQty))
            {
                MessageBox.Show("Invalid adjust quantity");
                return;
            }

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                string sql = @"
UPDATE Item_Master
SET StockQty = StockQty + @q
WHERE ItemId = @id";

                using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@q", adjustQty);
                    cmd.Parameters.AddWithValue("@id", editItemId);
                    cmd.ExecuteNonQuery();

                    MessageBox.Show("Stock adjusted successfully ✔");

                    // The selection is kept, so further adjustments can be made to the same item
                    // without clicking it again.
                    txtAdjustQty.Clear();
                    LoadItems();
                }
            }
        }

        #endregion

        #region DELETE

        /// <summary>
        /// Soft delete: IsDeleted is set to 1 and the row stays in the table, but the LoadItems
        /// filter hides it.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (editItemId == 0)
                return;

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                using (SQLiteCommand cmd = new SQLiteCommand(
                    "UPDATE Item_Master SET IsDeleted=1 WHERE ItemId=@id", con))
                {
                    cmd.Parameters.AddWithValue("@id", editItemId);
                    cmd.ExecuteNonQuery();

                    MessageBox.Show("Item Deleted ✔");
                    ClearForm();
                    LoadItems();
                }
            }
        }

        #endregion

        #region SEARCH

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Every text change runs a full database query and rebinds the grid.
            LoadItems(txtSearch.Text.Trim());
        }

        #endregion

        #region GRID CLICK

        private void dgvItems_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the header row arrives with RowIndex -1 and is ignored.
            if (e.RowIndex < 0)
                return;

            DataGridViewRow row = dgvItems.Rows[e.RowIndex];

            // Cells are looked up by the column Name given in SetupGrid, so those names must stay
            // in step with the lookups here.
            editItemId = Convert.ToInt32(row.Cells["ItemId"].Value);

            txtItemName.Text = row.Cells["ItemName"].Value.ToString();
            txtCategory.Text = row.Cells["Category"].Value.ToString();
            txtRate.Text = row.Cells["Rate"].Value.ToString();
            currentStock = Convert.ToDecimal(row.Cells["StockQty"].Value);
            txtQty.Text = currentStock.ToString();
        }

        #endregion

        #region SETUP GRID

        /// <summary>
        /// Makes the grid read-only, one row selected at a time, with exactly five declared
        /// columns.
        /// </summary>
        private void SetupGrid()
        {
            dgvItems.Columns.Clear();
            dgvItems.ReadOnly = true;
            dgvItems.AllowUserToAddRows = false;
            dgvItems.AllowUserToDeleteRows = false;
            dgvItems.RowHeadersVisible = false;
            dgvItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvItems.AutoGenerateColumns = false;

            dgvItems.ColumnHeadersDefaultCellStyle.BackColor = Color.Gainsboro;
            dgvItems.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            dgvItems.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 9F, FontStyle.Bold);

            dgvItems.Columns.Add(Col("ItemId", "ID", "ItemId", 60));
            dgvItems.Columns.Add(Col("ItemName", "Item Name", "ItemName", 277));
            dgvItems.Columns.Add(Col("Category", "Category", "Category", 240));
            dgvItems.Columns.Add(Col("Rate", "Rate", "Rate", 100));
            dgvItems.Columns.Add(Col("StockQty", "Stock", "StockQty", 100));
        }

        /// <summary>
        /// name is the key used for cell lookups, and dp binds the column to the DataTable column
        /// of the same name in the query.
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

        #region CLEAR

        /// <summary>
        /// Clears the selection and inputs so that the next Save inserts a new item. The search box
        /// is left untouched.
        /// </summary>
        private void ClearForm()
        {
            editItemId = 0;
            currentStock = 0;

            txtItemName.Clear();
            txtCategory.Clear();
            txtRate.Clear();
            txtQty.Clear();
            txtAdjustQty.Clear();
        }

        #endregion
    }
}
