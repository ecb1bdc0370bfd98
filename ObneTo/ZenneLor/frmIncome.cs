/*
 * A Windows Forms screen for entering, editing, soft-deleting and live-searching income records in
 * a SQLite database, with a matching 'Income' credit row kept in the Ledger table. Clicking a grid
 * row loads that record into the input controls and sets editIncomeId, which switches Save from
 * inserting to updating and lets Delete act. Save and Delete write the Income_Master and Ledger
 * rows in one command batch, then call ClearForm and LoadIncome so the form returns to new-entry
 * mode and the grid shows the stored data. Every database call opens its own short-lived
 * connection.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace ZenneLor
{
    public partial class frmIncome : Form
    {
        /// <summary>
        /// Id of the record loaded from the grid; 0 means new-entry mode. It is set only by a grid
        /// click and reset to 0 by ClearForm.
        /// </summary>
        int editIncomeId = 0;

        public frmIncome()
        {
            InitializeComponent();
            // The database must be set up before SetupGrid and LoadIncome run their first query.
            EldaNix.AppMasterHelper.Database.Initialize();
            SetupGrid();
            LoadIncome();
            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvIncome.CellClick += dgvIncome_CellClick;
        }

        /// <summary>
        /// Each call builds a new, unopened connection; the caller opens it and disposes it through
        /// a using block.
        /// </summary>
        SQLiteConnection GetConnection()
        {
            return new SQLiteConnection("Data Source=" +
            EldaNix.AppMasterHelper.Database.Path + ";Version=3;");
        }

        /// <summary>
        /// Refills the grid with income rows whose IsDeleted is 0 or NULL, newest IncomeDate first.
        /// The search text is matched against IncomeHead or Description only.
        /// </summary>
        void LoadIncome(string search = "")
        {
            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                string query = @"
SELECT IncomeId, IncomeDate, IncomeHead, Description,
       Amount, PaymentMode, ReferenceNo
FROM Income_Master
WHERE IFNULL(IsDeleted,0)=0
AND (IncomeHead LIKE @s OR Description LIKE @s)
ORDER BY IncomeDate DESC";

                using (SQLiteDataAdapter da =
                new SQLiteDataAdapter(query, con))
                {
                    // Wraps the text in wildcards, so "rent" becomes "%rent%" and matches anywhere
                    // in either column. An empty search gives "%%", which matches every row where
                    // at least one of the two columns is non-NULL. A '%' or '_' typed by the user
                    // also acts as a wildcard.
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");

                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    // The DataTable's column names must match the DataPropertyName values set in
                    // SetupGrid, or those grid cells stay empty.
                    dgvIncome.DataSource = dt;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtIncomeHead.Text))
            {
                MessageBox.Show("Income Head required");
                return;
            }

            // Rejects text that does not parse and any value of zero or less. For example, "0" and
            // "-5" are refused, while "12.50" passes and is stored as 12.50.
            if (!decimal.TryParse(txtAmount.Text, out decimal amt) || amt <= 0)
            {
                MessageBox.Show("Invalid amount");
                return;
            }

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // A new entry inserts the income row and a Ledger credit row with the same values.
                // An edit must update Ledger first: it finds the ledger row by matching every
                // column of the income row as currently stored. IS also treats two NULLs as equal.
                // Once Income_Master changes, that match no longer succeeds. If nothing matches,
                // the subquery yields NULL and no ledger row changes. LIMIT 1 updates only one row
                // when duplicates exist.
                string query = editIncomeId == 0
                ? @"
INSERT INTO Income_Master
(IncomeDate,IncomeHead,Description,Amount,PaymentMode,ReferenceNo,IsDeleted,CreatedOn)
VALUES
(@d,@h,@desc,@a,@pm,@ref,0,@dt);
INSERT INTO Ledger (EntryDate,EntryType,Head,Description,Debit,Credit,ReferenceNo,CreatedOn)
VALUES (@d,'Income',@h,@desc,0,@a,@ref,@dt);
"
                : @"
UPDATE Ledger SET
EntryDate=@d,
Head=@h,
Description=@desc,
Credit=@a,
ReferenceNo=@ref
WHERE rowid=(SELECT l.rowid FROM Ledger l, Income_Master i
WHERE i.IncomeId=@id AND l.EntryType='Income'
AND l.EntryDate IS i.IncomeDate AND l.Head IS i.IncomeHead
AND l.Description IS i.Description AND l.Credit IS i.Amount
AND l.ReferenceNo IS i.ReferenceNo AND l.CreatedOn IS i.CreatedOn
LIMIT 1);
UPDATE Income_Master SET
IncomeDate=@d,
IncomeHead=@h,
Description=@desc,
Amount=@a,
PaymentMode=@pm,
ReferenceNo=@ref
WHERE IncomeId=@id
";

                using (SQLiteCommand cmd = new SQLiteCommand(query, con))
                {
                    // The date is stored as yyyy-MM-dd text. The ledger match and the grid's
                    // DateTime.Parse both depend on this format.
                    cmd.Parameters.AddWithValue("@d", dtpDate.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@h", txtIncomeHead.Text.Trim());
                    cmd.Parameters.AddWithValue("@desc", txtDescription.Text.Trim());
                    cmd.Parameters.AddWithValue("@a", amt);
                    cmd.Parameters.AddWithValue("@pm", cmbPaymentMode.Text.Trim());
                    cmd.Parameters.AddWithValue("@ref", txtReference.Text.Trim());
                    // CreatedOn holds only the date, not the time of day. The ledger match
                    // compares it as well, so identical entries saved on the same day cannot be
                    // told apart.
                    cmd.Parameters.AddWithValue("@dt", DateTime.Now.ToString("yyyy-MM-dd"));

                    // @id is bound only in edit mode; the insert batch does not use it.
                    if (editIncomeId > 0)
                        cmd.Parameters.AddWithValue("@id", editIncomeId);

                    cmd.ExecuteNonQuery();

                    MessageBox.Show(editIncomeId == 0 ?
                    "Income Saved Successfully ✔" :
                    "Income Updated Successfully ✔");

                    // ClearForm resets editIncomeId to 0, so the next Save inserts a new row.
                    ClearForm();
                    LoadIncome();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Nothing is loaded from the grid, so there is nothing to delete.
            if (editIncomeId == 0)
                return;

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                // Deletes the matching Ledger row while the income row is still active, then
                // soft-deletes the income row by setting IsDeleted=1. Reversing the order would
                // make the IsDeleted filter exclude the row, so no ledger row would be found.
                using (SQLiteCommand cmd = new SQLiteCommand(
                "DELETE FROM Ledger WHERE rowid=(SELECT l.rowid FROM Ledger l, Income_Master i " +
                "WHERE i.IncomeId=@id AND IFNULL(i.IsDeleted,0)=0 AND l.EntryType='Income' " +
                "AND l.EntryDate IS i.IncomeDate AND l.Head IS i.IncomeHead " +
                "AND l.Description IS i.Description AND l.Credit IS i.Amount " +
                "AND l.ReferenceNo IS i.ReferenceNo AND l.CreatedOn IS i.CreatedOn LIMIT 1); " +
                "UPDATE Income_Master SET IsDeleted=1 WHERE IncomeId=@id", con))
                {
                    cmd.Parameters.AddWithValue("@id", editIncomeId);
                    cmd.ExecuteNonQuery();

                    MessageBox.Show("Income Deleted ✔");
                    ClearForm();
                    LoadIncome();
                }
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            LoadIncome(txtSearch.Text.Trim());
        }

        private void dgvIncome_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the column header row.
            if (e.RowIndex < 0) return;

            DataGridViewRow r = dgvIncome.Rows[e.RowIndex];

            // Cells are looked up by the column Name set in SetupGrid. Renaming a column there
            // would break these lookups.
            editIncomeId = Convert.ToInt32(r.Cells["IncomeId"].Value);

            // Expects the yyyy-MM-dd text written by Save.
            dtpDate.Value =
            DateTime.Parse(r.Cells["IncomeDate"].Value.ToString());

            // A NULL column arrives as DBNull, whose ToString gives an empty string.
            txtIncomeHead.Text = r.Cells["IncomeHead"].Value.ToString();
            txtDescription.Text = r.Cells["Description"].Value.ToString();
            txtAmount.Text = r.Cells["Amount"].Value.ToString();
            cmbPaymentMode.Text = r.Cells["PaymentMode"].Value.ToString();
            txtReference.Text = r.Cells["ReferenceNo"].Value.ToString();
        }

        void SetupGrid()
        {
            dgvIncome.Columns.Clear();
            dgvIncome.ReadOnly = true;
            dgvIncome.AllowUserToAddRows = false;
            dgvIncome.AllowUserToDeleteRows = false;
            dgvIncome.RowHeadersVisible = false;
            dgvIncome.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // With auto-generation off, only the seven columns below are shown. Each one binds to
            // a query column through its DataPropertyName.
            dgvIncome.AutoGenerateColumns = false;

            dgvIncome.ColumnHeadersDefaultCellStyle.BackColor = Color.Gainsboro;
            dgvIncome.ColumnHeadersDefaultCellStyle.Font =
            new Font("Segoe UI", 9, FontStyle.Bold);

            dgvIncome.Columns.Add(Col("IncomeId", "ID", "IncomeId", 50));
            dgvIncome.Columns.Add(Col("IncomeDate", "Date", "IncomeDate", 90));
            dgvIncome.Columns.Add(Col("IncomeHead", "Income Head", "IncomeHead", 180));
            dgvIncome.Columns.Add(Col("Description", "Description", "Description", 220));
            dgvIncome.Columns.Add(Col("Amount", "Amount", "Amount", 90));
            dgvIncome.Columns.Add(Col("PaymentMode", "Mode", "PaymentMode", 90));
            dgvIncome.Columns.Add(Col("ReferenceNo", "Ref No", "ReferenceNo", 100));
        }

        DataGridViewTextBoxColumn Col(string name, string header, string dp, int width)
        {
            DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
            c.Name = name;
            c.HeaderText = header;
            c.DataPropertyName = dp;
            c.Width = width;
            c.ReadOnly = true;
            return c;
        }

        /// <summary>
        /// Returns the form to new-entry mode and clears the inputs. The date is reset to today.
        /// </summary>
        void ClearForm()
        {
            editIncomeId = 0;

            txtIncomeHead.Clear();
            txtDescription.Clear();
            txtAmount.Clear();
            txtReference.Clear();
            // An index of -1 clears the selection, so the payment mode becomes blank.
            cmbPaymentMode.SelectedIndex = -1;
            dtpDate.Value = DateTime.Today;
        }
    }
}
