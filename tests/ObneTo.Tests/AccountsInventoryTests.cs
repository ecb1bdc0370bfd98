/*
 * Drives the dashboard's Income, Expense, Ledger, Accounts Report, Item Entry and Inventory
 * Reports screens. It sets their controls and invokes their private click handlers by name, then
 * checks grids, labels, recorded messages and the rows stored in the database. Helpers handle the
 * routine steps: Enter fills an entry screen and saves it, ClickRow selects a grid row by cell
 * value the way a click would, and Column and Text read a grid column or a label back. Every
 * module is opened through Open, which keeps each dashboard so Dispose can release it before the
 * base class cleans up.
 */
using System.Data;
using Xunit;
using ZenneLor;
using Db = EldaNix.AppMasterHelper.Database;

namespace ObneTo.Tests
{
    /// <summary>The dashboard's Accounts and Inventory menus, through the forms' own handlers.</summary>
    public class AccountsInventoryTests : ProgramTest
    {
        /// <summary>
        /// Filled by Open from OpenModule's out parameter and used only by Dispose.
        /// </summary>
        private readonly List<frmDashboard> dashboards = new();

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts the program and logs in
        /// under the owner role before it opens any module.
        /// </summary>
        public AccountsInventoryTests()
        {
            Program.Start().Dispose();
            LoginAs("U1", "owner");
        }

        /// <summary>
        /// Returns the module's form and records its dashboard for disposal at the end of the test.
        /// </summary>
        private Form Open(string module)
        {
            Form form = OpenModule(module, out frmDashboard dash);
            dashboards.Add(dash);
            return form;
        }

        /// <summary>Fills the income/expense screen ("Income" or "Expense") and clicks Save.</summary>
        private static void Enter(Form form, string kind, string head, string amount, DateTime? date = null)
        {
            Field<DateTimePicker>(form, "dtpDate").Value = date ?? DateTime.Today;
            // The head box's name is built from kind, so "Income" targets txtIncomeHead; the other
            // control names are shared, which lets one helper serve both screens.
            Field<TextBox>(form, "txt" + kind + "Head").Text = head;
            Field<TextBox>(form, "txtAmount").Text = amount;
            Field<ComboBox>(form, "cmbPaymentMode").Text = "Cash";
            // The reference is derived from the head, so a test can read "R-Rent" back to confirm
            // which row a click loaded.
            Field<TextBox>(form, "txtReference").Text = "R-" + head;
            // The helper clears nothing first, so a row selected earlier through ClickRow is still
            // selected when this save runs.
            Invoke(form, "btnSave_Click");
        }

        private static void ClickRow(Form form, string grid, string column, string value)
        {
            var dgv = Field<DataGridView>(form, grid);
            // Single throws unless exactly one row holds the value, so a duplicate or missing
            // value fails the test here instead of selecting the wrong row.
            int row = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[column].Value.ToString() == value).Index;
            // Raises the grid's CellClick handler, named from the grid plus "_CellClick", on
            // column 0 of the found row; tests then expect that row's values in the edit boxes.
            Invoke(form, grid + "_CellClick", new DataGridViewCellEventArgs(0, row));
        }

        /// <summary>
        /// Returns the column's values as text in grid order; a null cell would throw at ToString.
        /// </summary>
        private static List<string> Column(Form form, string grid, string column) =>
            Field<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToList();

        private static string Text(Form form, string label) => Field<Label>(form, label).Text;

        /// <summary>
        /// Runs once for Income and once for Expense; the form type, grid, head column and table
        /// name are all built from kind.
        /// </summary>
        [Theory]
        [InlineData("Income")]
        [InlineData("Expense")]
        public void Entry_SavesSearchesEditsAndSoftDeletes(string kind)
        {
            Form form = Open(kind);
            Assert.Equal("ZenneLor.frm" + kind, form.GetType().FullName);
            string grid = "dgv" + kind, head = kind + "Head";
            Enter(form, kind, "Rent", "1200");
            Enter(form, kind, "Books", "300");
            // Typing a search filters the grid at once, with no button: only "Books" contains
            // "Boo".
            Field<TextBox>(form, "txtSearch").Text = "Boo";
            Assert.Equal(new[] { "Books" }, Column(form, grid, head));
            // Clearing the search brings both rows back so ClickRow can find "Rent".
            Field<TextBox>(form, "txtSearch").Text = "";

            ClickRow(form, grid, head, "Rent");
            Assert.Equal("R-Rent", Field<TextBox>(form, "txtReference").Text);
            Field<TextBox>(form, "txtAmount").Text = "1250";
            // Rent is selected, so Save updates it rather than inserting a third row, as the
            // Updated message below shows.
            Invoke(form, "btnSave_Click");
            ClickRow(form, grid, head, "Books");
            Invoke(form, "btnDelete_Click");

            // Books disappears from the grid but stays in the table with IsDeleted 1, so the
            // delete only marks the row.
            Assert.Equal(new[] { "Rent" }, Column(form, grid, head));
            Assert.Equal(new[] { kind + " Saved Successfully ✔", kind + " Saved Successfully ✔", kind + " Updated Successfully ✔", kind + " Deleted ✔" }, Messages);
            DataTable rows = Db.GetDataTable($"SELECT {head}, Amount, IsDeleted FROM {kind}_Master ORDER BY {kind}Id");
            // Rows are ordered by id, so they appear in entry order: "Rent|1250|0" carries the
            // updated amount and "Books|300|1" is the deleted entry.
            Assert.Equal(new[] { "Rent|1250|0", "Books|300|1" }, rows.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
            // The ledger keeps a single row, with Rent at 1250: deleting Books removed its ledger
            // row, and the update changed the existing row rather than adding one. Only one of
            // Debit and Credit is set, so their sum is the amount.
            Assert.Equal("Rent|1250", string.Join("|", Db.GetDataTable("SELECT Head, Debit + Credit FROM Ledger").Rows.Cast<DataRow>().Single().ItemArray));
        }

        [Fact]
        public void Ledger_ShowsTwoIncomesAndAnExpense_WithTheirTotalsAndBalance()
        {
            Form income = Open("Income");
            Enter(income, "Income", "Tuition Fee", "5000");
            Enter(income, "Income", "Donation", "1500");
            ClickRow(income, "dgvIncome", "IncomeHead", "Donation");
            Invoke(income, "btnSave_Click");  // an update posts no second ledger row
            Enter(Open("Expense"), "Expense", "Electricity", "2000");

            Form ledger = Open("Ledger");
            Assert.IsType<frmLedger>(ledger);
            // Incomes land in Credit and expenses in Debit, listed in entry order; the Donation
            // update added no row.
            Assert.Equal(new[] { "Income|Tuition Fee|0|5000", "Income|Donation|0|1500", "Expense|Electricity|2000|0" },
                Field<DataGridView>(ledger, "dgvLedger").Rows.Cast<DataGridViewRow>()
                    .Select(r => string.Join("|", r.Cells["EntryType"].Value, r.Cells["Head"].Value, r.Cells["Debit"].Value, r.Cells["Credit"].Value)));
            // Debit total is 2000, credit total is 5000 + 1500 = 6500, and balance is credit minus
            // debit, 4500, each printed with two decimals.
            Assert.Equal("Total Debit : 2000.00", Text(ledger, "lblDebit"));
            Assert.Equal("Total Credit : 6500.00", Text(ledger, "lblCredit"));
            Assert.Equal("Balance : 4500.00", Text(ledger, "lblBalance"));

            // The search also narrows the totals: only Electricity remains, so the balance becomes
            // 0 - 2000 = -2000.
            Field<TextBox>(ledger, "txtSearch").Text = "Electric";
            Assert.Equal("Balance : -2000.00", Text(ledger, "lblBalance"));
        }

        [Fact]
        public void AccountsReport_TotalsTheEntriesOfTheRange_LeavingOutSoftDeletedOnes()
        {
            DateTime day = DateTime.Today;
            Form income = Open("Income");
            Enter(income, "Income", "Tuition Fee", "5000", day);
            // Dated three months back, so it falls outside the first range and inside the second.
            Enter(income, "Income", "Old Fee", "900", day.AddMonths(-3));
            Enter(income, "Income", "Cancelled", "700", day);
            // Entered and then soft-deleted, so no range counts it.
            ClickRow(income, "dgvIncome", "IncomeHead", "Cancelled");
            Invoke(income, "btnDelete_Click");
            Form expense = Open("Expense");
            Enter(expense, "Expense", "Electricity", "2000", day);
            // Dated five days ahead, so only the wider range includes it.
            Enter(expense, "Expense", "Later", "400", day.AddDays(5));

            Form report = Open("Accounts Report");
            Assert.IsType<frmAccountsReport>(report);
            // The range runs from yesterday to today: only the 5000 income and the 2000 expense
            // dated today fall in it, giving a net of 3000.
            Field<DateTimePicker>(report, "dtpFrom").Value = day.AddDays(-1);
            Field<DateTimePicker>(report, "dtpTo").Value = day;
            Invoke(report, "btnShow_Click");
            Assert.Equal(new[] { "Tuition Fee", "Electricity" }, Column(report, "dgvReport", "Head"));
            Assert.Equal("Total Income : 5000.00", Text(report, "lblIncome"));
            Assert.Equal("Total Expense : 2000.00", Text(report, "lblExpense"));
            Assert.Equal("Net : 3000.00", Text(report, "lblNet"));

            // The wider range adds the 900 income and the 400 expense: (5000 + 900) - (2000 + 400)
            // = 3500. The deleted 700 stays out.
            Field<DateTimePicker>(report, "dtpFrom").Value = day.AddMonths(-4);
            Field<DateTimePicker>(report, "dtpTo").Value = day.AddDays(10);
            Invoke(report, "btnShow_Click");
            Assert.Equal("Net : 3500.00", Text(report, "lblNet"));
        }

        [Theory]
        [InlineData("Income")]
        [InlineData("Expense")]
        public void Entry_NeedsAHeadAndAPositiveAmount(string kind)
        {
            Form form = Open(kind);
            // A whitespace-only head is refused, and the head is checked before the amount.
            Enter(form, kind, " ", "100");
            Enter(form, kind, "Rent", "");
            Enter(form, kind, "Rent", "0");
            Enter(form, kind, "Rent", "-5");
            Enter(form, kind, "Rent", "abc");
            // Empty, zero, negative and non-numeric amounts all produce the same message.
            Assert.Equal(new[] { kind + " Head required", "Invalid amount", "Invalid amount", "Invalid amount", "Invalid amount" }, Messages);
            // Adding both counts checks that no refused attempt wrote a master row or a ledger
            // row.
            Assert.Equal(0L, Db.ExecuteScalar<long>($"SELECT COUNT(*) FROM {kind}_Master") + Db.ExecuteScalar<long>("SELECT COUNT(*) FROM Ledger"));
        }

        [Fact]
        public void Items_SavedAndStockAdjusted_AreValuedInTheInventoryReport()
        {
            Form items = Open("Item Entry");
            Assert.IsType<frmItemEntry>(items);
            // Local helpers on the same form: Item fills in a new item and saves it, and Adjust
            // applies a signed quantity to the selected item.
            void Item(string name, string rate, string qty)
            {
                Field<TextBox>(items, "txtItemName").Text = name;
                Field<TextBox>(items, "txtCategory").Text = "Stationery";
                Field<TextBox>(items, "txtRate").Text = rate;
                Field<TextBox>(items, "txtQty").Text = qty;
                Invoke(items, "btnSave_Click");
            }
            void Adjust(string qty)
            {
                Field<TextBox>(items, "txtAdjustQty").Text = qty;
                Invoke(items, "btnAdjustStock_Click");
            }
            Item("Chalk", "10", "100");
            Item("Duster", "50", "4");
            Item("Marker", "30", "10");
            ClickRow(items, "dgvItems", "ItemName", "Chalk");
            // Chalk's stock goes from 100 to 100 + 20 - 5 = 115.
            Adjust("+20");
            Adjust("-5");
            Field<TextBox>(items, "txtRate").Text = "12";
            // Chalk is still selected, so this save changes its rate to 12 rather than adding an
            // item.
            Invoke(items, "btnSave_Click");
            ClickRow(items, "dgvItems", "ItemName", "Marker");
            // Marker is deleted, so it appears in neither the report rows nor the totals.
            Invoke(items, "btnDelete_Click");
            Field<TextBox>(items, "txtSearch").Text = "Dus";
            Assert.Equal(new[] { "Duster" }, Column(items, "dgvItems", "ItemName"));

            Form report = Open("Inventory Reports");
            Assert.IsType<frmInventoryReports>(report);
            // Stock value is quantity times rate: Chalk is 115 × 12 = 1380 and Duster is 4 × 50 =
            // 200.
            Assert.Equal(new[] { "Chalk|115|1380", "Duster|4|200" }, Field<DataGridView>(report, "dgvReport").Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells["ItemName"].Value, r.Cells["StockQty"].Value, r.Cells["StockValue"].Value)));
            // Totals are 115 + 4 = 119 items and 1380 + 200 = 1580 in value.
            Assert.Equal("Total Stock : 119.00", Text(report, "lblTotalStock"));
            Assert.Equal("Total Stock Value : 1580.00", Text(report, "lblTotalValue"));
            Field<TextBox>(report, "txtSearch").Text = "Chalk";
            // The search narrows the totals to Chalk alone.
            Assert.Equal("Total Stock Value : 1380.00", Text(report, "lblTotalValue"));
        }

        [Fact]
        public void ItemEntry_RefusesMissingNameBadNumbersAndAdjustingWithoutAnItem()
        {
            Form items = Open("Item Entry");
            // On an empty form the name check comes first.
            Invoke(items, "btnSave_Click");
            Field<TextBox>(items, "txtItemName").Text = "Chalk";
            Field<TextBox>(items, "txtRate").Text = "ten";
            Field<TextBox>(items, "txtQty").Text = "5";
            Invoke(items, "btnSave_Click");
            Field<TextBox>(items, "txtAdjustQty").Text = "3";
            // No row has been selected yet, so the adjustment is refused even though its quantity
            // is valid.
            Invoke(items, "btnAdjustStock_Click");
            Field<TextBox>(items, "txtRate").Text = "10";
            Invoke(items, "btnSave_Click");
            ClickRow(items, "dgvItems", "ItemName", "Chalk");
            Field<TextBox>(items, "txtAdjustQty").Text = "x";
            // Chalk is now selected, but "x" does not parse as a quantity.
            Invoke(items, "btnAdjustStock_Click");
            Assert.Equal(new[] { "Item Name required", "Invalid rate or quantity", "Please select item first", "Item Saved Successfully ✔", "Invalid adjust quantity" }, Messages);
            // The stock is still the saved 5, so neither refused adjustment changed it.
            Assert.Equal(5.0, Db.ExecuteScalar<double>("SELECT StockQty FROM Item_Master"));
        }

        public override void Dispose()
        {
            // Disposes every dashboard the test opened before the base class's own cleanup.
            dashboards.ForEach(d => d.Dispose());
            base.Dispose();
        }
    }
}
