using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace ZenneLor
{
    public partial class frmExpense : Form
    {
        int editExpenseId = 0;

        public frmExpense()
        {
            InitializeComponent();
            EldaNix.AppMasterHelper.Database.Initialize();
            SetupGrid();
            LoadExpense();
            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvExpense.CellClick += dgvExpense_CellClick;
        }

        SQLiteConnection GetConnection()
        {
            return new SQLiteConnection("Data Source=" +
            EldaNix.AppMasterHelper.Database.Path + ";Version=3;");
        }

        void LoadExpense(string search = "")
        {
            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                string query = @"
SELECT ExpenseId, ExpenseDate, ExpenseHead, Description,
       Amount, PaymentMode, ReferenceNo
FROM Expense_Master
WHERE IFNULL(IsDeleted,0)=0
AND (ExpenseHead LIKE @s OR Description LIKE @s)
ORDER BY ExpenseDate DESC";

                using (SQLiteDataAdapter da =
                new SQLiteDataAdapter(query, con))
                {
                    da.SelectCommand.Parameters.AddWithValue("@s", "%" + search + "%");

                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    dgvExpense.DataSource = dt;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtExpenseHead.Text))
            {
                MessageBox.Show("Expense Head required");
                return;
            }

            if (!decimal.TryParse(txtAmount.Text, out decimal amt) || amt <= 0)
            {
                MessageBox.Show("Invalid amount");
                return;
            }

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                string query = editExpenseId == 0
                ? @"
INSERT INTO Expense_Master
(ExpenseDate,ExpenseHead,Description,Amount,PaymentMode,ReferenceNo,IsDeleted,CreatedOn)
VALUES
(@d,@h,@desc,@a,@pm,@ref,0,@dt);
INSERT INTO Ledger (EntryDate,EntryType,Head,Description,Debit,Credit,ReferenceNo,CreatedOn)
VALUES (@d,'Expense',@h,@desc,@a,0,@ref,@dt);
"
                : @"
UPDATE Ledger SET
EntryDate=@d,
Head=@h,
Description=@desc,
Debit=@a,
ReferenceNo=@ref
WHERE rowid=(SELECT l.rowid FROM Ledger l JOIN Expense_Master e ON e.ExpenseId=@id
WHERE l.EntryType='Expense' AND l.EntryDate=e.ExpenseDate AND l.Head=e.ExpenseHead
AND IFNULL(l.Description,'')=IFNULL(e.Description,'') AND l.Debit=e.Amount
AND IFNULL(l.ReferenceNo,'')=IFNULL(e.ReferenceNo,'') LIMIT 1);
UPDATE Expense_Master SET
ExpenseDate=@d,
ExpenseHead=@h,
Description=@desc,
Amount=@a,
PaymentMode=@pm,
ReferenceNo=@ref
WHERE ExpenseId=@id
";

                using (SQLiteCommand cmd = new SQLiteCommand(query, con))
                {
                    cmd.Parameters.AddWithValue("@d", dtpDate.Value.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@h", txtExpenseHead.Text.Trim());
                    cmd.Parameters.AddWithValue("@desc", txtDescription.Text.Trim());
                    cmd.Parameters.AddWithValue("@a", amt);
                    cmd.Parameters.AddWithValue("@pm", cmbPaymentMode.Text.Trim());
                    cmd.Parameters.AddWithValue("@ref", txtReference.Text.Trim());
                    cmd.Parameters.AddWithValue("@dt", DateTime.Now.ToString("yyyy-MM-dd"));

                    if (editExpenseId > 0)
                        cmd.Parameters.AddWithValue("@id", editExpenseId);

                    cmd.ExecuteNonQuery();

                    MessageBox.Show(editExpenseId == 0 ?
                    "Expense Saved Successfully ✔" :
                    "Expense Updated Successfully ✔");

                    ClearForm();
                    LoadExpense();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (editExpenseId == 0)
                return;

            using (SQLiteConnection con = GetConnection())
            {
                con.Open();

                using (SQLiteCommand cmd = new SQLiteCommand(
                "DELETE FROM Ledger WHERE rowid=(SELECT l.rowid FROM Ledger l JOIN Expense_Master e ON e.ExpenseId=@id " +
                "WHERE IFNULL(e.IsDeleted,0)=0 AND l.EntryType='Expense' AND l.EntryDate=e.ExpenseDate AND l.Head=e.ExpenseHead " +
                "AND IFNULL(l.Description,'')=IFNULL(e.Description,'') AND l.Debit=e.Amount " +
                "AND IFNULL(l.ReferenceNo,'')=IFNULL(e.ReferenceNo,'') LIMIT 1); " +
                "UPDATE Expense_Master SET IsDeleted=1 WHERE ExpenseId=@id", con))
                {
                    cmd.Parameters.AddWithValue("@id", editExpenseId);
                    cmd.ExecuteNonQuery();

                    MessageBox.Show("Expense Deleted ✔");
                    ClearForm();
                    LoadExpense();
                }
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            LoadExpense(txtSearch.Text.Trim());
        }

        private void dgvExpense_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            DataGridViewRow r = dgvExpense.Rows[e.RowIndex];

            editExpenseId = Convert.ToInt32(r.Cells["ExpenseId"].Value);

            dtpDate.Value =
            DateTime.Parse(r.Cells["ExpenseDate"].Value.ToString());

            txtExpenseHead.Text = r.Cells["ExpenseHead"].Value.ToString();
            txtDescription.Text = r.Cells["Description"].Value.ToString();
            txtAmount.Text = r.Cells["Amount"].Value.ToString();
            cmbPaymentMode.Text = r.Cells["PaymentMode"].Value.ToString();
            txtReference.Text = r.Cells["ReferenceNo"].Value.ToString();
        }

        void SetupGrid()
        {
            dgvExpense.Columns.Clear();
            dgvExpense.ReadOnly = true;
            dgvExpense.AllowUserToAddRows = false;
            dgvExpense.AllowUserToDeleteRows = false;
            dgvExpense.RowHeadersVisible = false;
            dgvExpense.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvExpense.AutoGenerateColumns = false;

            dgvExpense.ColumnHeadersDefaultCellStyle.BackColor = Color.Gainsboro;
            dgvExpense.ColumnHeadersDefaultCellStyle.Font =
            new Font("Segoe UI", 9, FontStyle.Bold);

            dgvExpense.Columns.Add(Col("ExpenseId", "ID", "ExpenseId", 50));
            dgvExpense.Columns.Add(Col("ExpenseDate", "Date", "ExpenseDate", 90));
            dgvExpense.Columns.Add(Col("ExpenseHead", "Expense Head", "ExpenseHead", 180));
            dgvExpense.Columns.Add(Col("Description", "Description", "Description", 220));
            dgvExpense.Columns.Add(Col("Amount", "Amount", "Amount", 90));
            dgvExpense.Columns.Add(Col("PaymentMode", "Mode", "PaymentMode", 90));
            dgvExpense.Columns.Add(Col("ReferenceNo", "Ref No", "ReferenceNo", 100));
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

        void ClearForm()
        {
            editExpenseId = 0;

            txtExpenseHead.Clear();
            txtDescription.Clear();
            txtAmount.Clear();
            txtReference.Clear();
            cmbPaymentMode.SelectedIndex = -1;
            dtpDate.Value = DateTime.Today;
        }
    }
}
