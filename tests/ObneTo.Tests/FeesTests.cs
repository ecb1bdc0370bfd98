/*
 * Drives the fee screens end to end through their private handlers and controls. The constructor
 * starts the program, logs in as admin, and seeds school settings, two students and three
 * fee-structure rows for the first session. It then starts a timer that answers the framework's
 * print and file dialogs. Each test opens a module, sets controls through Field, fires handlers
 * through Invoke, and checks the database, Messages, grids and written files. Receipt PDFs are
 * read back with pdftotext, and Excel exports with an XLWorkbook.
 */
using System.Data;
using System.Diagnostics;
using EldaNix;
using ObneTo.Forms;
using Xunit;

namespace ObneTo.Tests
{
    /// <summary>The "Fees" menu: Fee Structure, Collect Fees (receipts) and Fee Reports.</summary>
    public class FeesTests : ProgramTest
    {
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread only while a message loop pumps. A modal
        /// dialog runs such a loop, so the tick reaches a print or file dialog while the handler
        /// that opened it is still blocked.
        /// </summary>
        private readonly System.Windows.Forms.Timer dialogs = new() { Interval = 100 };
        private readonly List<string> dialogTitles = new();
        private string saveAs; // typed into the next "Save As" dialog (else it is cancelled)

        public FeesTests()
        {
            // The form Program.Start returns is disposed at once, and the test logs in as admin
            // itself with LoginAs.
            Program.Start().Dispose();
            LoginAs("1", "admin", "Admin");
            // The school name and payment address set here are the ones the receipt PDF test later
            // finds in the PDF's text.
            AppMasterHelper.Database.ExecuteNonQuery("UPDATE SystemSettings SET Name='Nordeno Public School', UPI='school@upi';");
            // Seeds two students, S1 in class 5 and S2 in class 6. Class 5 is the class with two
            // fee heads below.
            AppMasterHelper.Database.ExecuteNonQuery(@"INSERT INTO Students (StudentId, Class, Section, StudentName, Email, Phone, IsDeleted) VALUES
                ('S1', '5', 'A', 'Asha Rao', 'asha@example.org', '9000000001', 0), ('S2', '6', 'B', 'Vikram Sen', 'vikram@example.org', '9000000002', 0);");
            // The fee rows use the first value of Session.GetList(), which the CSV export test
            // expects in its session column. Seeded amounts: class 5 Tuition 1500 and Library 200,
            // class 6 Tuition 1800.
            AppMasterHelper.Database.ExecuteNonQuery(@"INSERT INTO FeeStructure (Class, Session, FeeHead, Amount) VALUES
                ('5', @s, 'Tuition Fee', 1500), ('5', @s, 'Library Fee', 200), ('6', @s, 'Tuition Fee', 1800);",
                ("@s", AppMasterHelper.Session.GetList()[0]));
            // The timer starts only after seeding. From then on, any dialog shown while a handler
            // runs is answered within about 100 ms.
            dialogs.Tick += (s, e) => AnswerDialogs();
            dialogs.Start();
        }

        /// <summary>The framework's print and file dialogs: a "Save As" gets <see cref="saveAs"/>, the rest are cancelled.</summary>
        private void AnswerDialogs()
        {
            // The list is copied with ToList because clicking a button closes the dialog, which
            // changes Application.OpenForms during the loop.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm").ToList())
            {
                // Every title is recorded, including cancelled dialogs, which is how the tests
                // assert that a "Print" dialog was shown.
                dialogTitles.Add(dialog.Text);
                string button = "Cancel";
                if (dialog.Text == "Save As" && saveAs != null)
                {
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)); // Mono's dialog opens there
                    // The filename box is the one control whose exact type is ComboBox and whose
                    // style is DropDown, which excludes subclasses and drop-down-list combos.
                    // Single throws if none or several match.
                    dialog.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = saveAs;
                    button = "Save";
                }
                // Every dialog other than a Save As with a path set is cancelled, so a print
                // dialog never prints.
                dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            }
        }

        /// <summary>
        /// The timer is stopped first so that no tick touches forms being disposed. Any dashboard
        /// still open is disposed before the base cleanup.
        /// </summary>
        public override void Dispose()
        {
            dialogs.Stop();
            dialogs.Dispose();
            Application.OpenForms.OfType<frmDashboard>().ToList().ForEach(d => d.Dispose());
            base.Dispose();
        }

        /// <summary>
        /// Runs raw SQL on the application's database, so tests can read the rows the screens
        /// wrote.
        /// </summary>
        private static DataTable Rows(string sql) => AppMasterHelper.Database.GetDataTable(sql);

        /// <summary>
        /// The cast throws if "Collect Fees" opens any form other than frmFeeCollect.
        /// </summary>
        private static frmFeeCollect OpenCollectFees() => (frmFeeCollect)OpenModule("Collect Fees", out _);

        /// <summary>Picks a student, adds each fee head (1 month, Monthly) to the pending list and saves the receipt.</summary>
        private void Collect(frmFeeCollect form, string student, string mode, params string[] heads)
        {
            var students = Field<ComboBox>(form, "cmbStudent");
            // Student items read "Id - Name". Matching the id plus " - " keeps S1 from matching an
            // id such as S10, and Single throws if the id is missing or repeated.
            students.SelectedItem = students.Items.Cast<string>().Single(s => s.StartsWith(student + " - "));
            foreach (string head in heads)
            {
                // Each head is selected with payment type Monthly before btnAddFee_Click adds it
                // to the pending list. A discount typed earlier by a test is left as it is.
                Field<ComboBox>(form, "cmbFeeHead").SelectedItem = head;
                Field<ComboBox>(form, "cmbPaymentType").SelectedItem = "Monthly";
                Invoke(form, "btnAddFee_Click");
            }
            // The payment mode is set once, after all heads are added. btnSave_Click then writes
            // one receipt covering the whole pending list.
            Field<ComboBox>(form, "cmbPaymentMode").SelectedItem = mode;
            Invoke(form, "btnSave_Click");
        }

        private static void SelectSummaryRow(frmFeeCollect form, string receiptNo)
        {
            // The selection is cleared first so that only the matching row is selected when a
            // print, edit or delete handler reads it. First throws if no row matches.
            var grid = Field<DataGridView>(form, "dgvSummary");
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ReceiptNo"].Value?.ToString() == receiptNo).Selected = true;
        }

        private static string PdfText(string path)
        {
            // Needs a pdftotext executable on PATH. "-layout" keeps each printed line together,
            // and "-" sends the text to standard output instead of a file.
            using var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", $"-layout \"{path}\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            // Standard output is read to the end before WaitForExit, because waiting first could
            // block once the redirected pipe buffer fills.
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            return text;
        }

        [Fact]
        public void FeeStructure_AddsAHead_ThatCollectFeesReadsTheAmountOf()
        {
            var structure = (frmFeeStructure)OpenModule("Fee Structure", out _);
            Field<ComboBox>(structure, "cmbClass").SelectedItem = "5";
            Field<ComboBox>(structure, "cmbHeadName").Text = "Bus Fee";
            Field<TextBox>(structure, "txtAmount").Text = "650";
            // Class 5 with the new head Bus Fee is not a duplicate, so the add succeeds.
            Invoke(structure, "btnAdd_Click");

            Assert.Contains("✅ Fee head added.", Messages);
            // Besides the structure row, exactly one FeeHeadMaster row is expected for the new
            // head name.
            Assert.Equal(1L, AppMasterHelper.Database.ExecuteScalar<long>("SELECT COUNT(*) FROM FeeHeadMaster WHERE HeadName = 'Bus Fee';"));
            // The three seeded rows plus Bus Fee give 4 grid rows.
            Assert.Equal(4, Field<DataGridView>(structure, "dgvFeeHeads").Rows.Count);

            var collect = OpenCollectFees();
            Field<ComboBox>(collect, "cmbStudent").SelectedItem = "S1 - Asha Rao";
            Field<ComboBox>(collect, "cmbFeeHead").SelectedItem = "Bus Fee";
            // Choosing S1 fills the class box with 5. The class 5 + Bus Fee amount is then shown
            // with two decimals.
            Assert.Equal("5", Field<ComboBox>(collect, "cmbClass").Text);
            Assert.Equal("650.00", Field<Label>(collect, "lblFeeAmt").Text);
        }

        [Fact]
        public void FeeStructure_RefusesADuplicate_UpdatesDeletesSearchesAndExports()
        {
            var structure = (frmFeeStructure)OpenModule("Fee Structure", out _);
            var grid = Field<DataGridView>(structure, "dgvFeeHeads");
            Field<ComboBox>(structure, "cmbClass").SelectedItem = "5";
            Field<ComboBox>(structure, "cmbHeadName").Text = "Tuition Fee";
            Field<TextBox>(structure, "txtAmount").Text = "999";
            // Class 5, the current session and Tuition Fee already exist at 1500, so this add is
            // refused and the grid keeps its 3 rows.
            Invoke(structure, "btnAdd_Click");
            Assert.Contains("⚠ Same Class + Session + Fee Head already exists!", Messages);
            Assert.Equal(3, grid.Rows.Count);

            // The row is found by its FeeHead cell, not by a fixed index. CellClick loads that row
            // into the edit fields, which btnUpdate_Click then saves.
            int row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["FeeHead"].Value.ToString() == "Library Fee").Index;
            Invoke(structure, "dgvFeeHeads_CellClick", new DataGridViewCellEventArgs(0, row));
            Field<TextBox>(structure, "txtAmount").Text = "250";
            Invoke(structure, "btnUpdate_Click");
            Assert.Equal(250.0, AppMasterHelper.Database.ExecuteScalar<double>("SELECT Amount FROM FeeStructure WHERE FeeHead = 'Library Fee';"));

            // Search text filters the grid without a button, and only the class 6 Tuition row
            // holds 1800. Clearing the text restores all rows for the export.
            Field<TextBox>(structure, "txtSearch").Text = "1800";
            Assert.Equal("6", grid.Rows.Cast<DataGridViewRow>().Single().Cells["Class"].Value);
            Field<TextBox>(structure, "txtSearch").Text = "";

            // With saveAs set, the dialog timer types this path into the Save As dialog and
            // presses Save.
            saveAs = Path.GetFullPath("structure.csv");
            Invoke(structure, "btnExport_Click");
            // A header line plus 3 structure rows gives 4 lines. Amounts are written with two
            // decimals, so the updated Library Fee reads 250.00.
            Assert.Equal(4, File.ReadAllLines(saveAs).Length);
            Assert.Contains("5," + AppMasterHelper.Session.GetList()[0] + ",Library Fee,250.00", File.ReadAllLines(saveAs));

            // Selecting the Library Fee row again gives btnDelete_Click its target, so 3 rows drop
            // to 2.
            row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["FeeHead"].Value.ToString() == "Library Fee").Index;
            Invoke(structure, "dgvFeeHeads_CellClick", new DataGridViewCellEventArgs(0, row));
            Invoke(structure, "btnDelete_Click");
            Assert.Equal(2, grid.Rows.Count);

            // The timer cancels the print dialog, but its title is still recorded.
            Invoke(structure, "btnPrint_Click");
            Assert.Contains("Print", dialogTitles);
        }

        [Fact]
        public void CollectFees_SavesAReceipt_AndWritesItsPdf()
        {
            var collect = OpenCollectFees();
            // The discount box must already be editable, because the discount is typed here before
            // any student is chosen.
            Assert.False(Field<TextBox>(collect, "txtDiscount").ReadOnly);
            Field<TextBox>(collect, "txtDiscount").Text = "100";
            // With a discount of 100, Tuition 1500 is saved as 1400 and Library as 200. Both rows
            // share one receipt, whose total is 1600.
            Collect(collect, "S1", "Cash", "Tuition Fee", "Library Fee");

            var rows = Rows("SELECT * FROM FeeCollection ORDER BY Id;");
            // RCPT0001 is the first number issued while FeeCollection is empty.
            Assert.Equal(new[] { "RCPT0001", "RCPT0001" }, rows.AsEnumerable().Select(r => r["ReceiptNo"].ToString()));
            Assert.Equal(new[] { 1400.0, 200.0 }, rows.AsEnumerable().Select(r => Convert.ToDouble(r["AmountPaid"])));
            Assert.All(rows.AsEnumerable(), r => Assert.Equal("Asha Rao|5|Cash", $"{r["StudentName"]}|{r["Class"]}|{r["PaymentMode"]}"));
            // StartsWith is used because the message continues after the receipt number.
            Assert.Contains(Messages, m => m.StartsWith("✅ Fee saved successfully!\nReceipt No: RCPT0001"));
            Assert.Contains("Print", dialogTitles);

            // Saving wrote the PDF into Receipts under the application base directory, named after
            // the receipt.
            string pdf = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Receipts", "RCPT0001.pdf");
            string text = PdfText(pdf);
            // ₹1600.00 is 1400 + 200, and the amount in words spells the same figure.
            foreach (string part in new[] { "Nordeno Public School", "FEE RECEIPT", "RCPT0001", "Asha Rao", "Tuition Fee", "Library Fee",
                "₹1600.00", "Scan to Pay via UPI", "UPI ID: school@upi", "Amount in Words: One Thousand Six Hundred Rupees Only" })
                Assert.Contains(part, text);

            var summary = Field<DataGridView>(collect, "dgvSummary");
            // The summary grid has one row per receipt, and its TotalFee adds up the receipt's
            // heads: 1400 + 200 = 1600.
            Assert.Equal("1600", summary.Rows[0].Cells["TotalFee"].Value.ToString());
            // Double-clicking the summary row shows the detail grid with that receipt's two head
            // rows.
            Invoke(collect, "dgvSummary_CellDoubleClick", new DataGridViewCellEventArgs(0, 0));
            Assert.True(Field<DataGridView>(collect, "dgvDetails").Visible);
            Assert.Equal(2, Field<DataGridView>(collect, "dgvDetails").Rows.Count);
        }

        [Fact]
        public void ReceiptNumbers_PastRcpt1000_StayUnique()
        {
            // Two rows for S2 raise the highest number to RCPT1000. The next two receipts must
            // therefore be RCPT1001 and RCPT1002, with no repeat or wrap at four digits.
            AppMasterHelper.Database.ExecuteNonQuery(@"INSERT INTO FeeCollection (ReceiptNo, StudentId, AmountPaid) VALUES ('RCPT0999', 'S2', 1), ('RCPT1000', 'S2', 1);");
            var collect = OpenCollectFees();
            Collect(collect, "S1", "Cash", "Tuition Fee");
            Collect(collect, "S1", "UPI", "Library Fee");

            Assert.Equal(new[] { "RCPT1001", "RCPT1002" },
                Rows("SELECT ReceiptNo FROM FeeCollection WHERE StudentId = 'S1' ORDER BY Id;").AsEnumerable().Select(r => r["ReceiptNo"].ToString()));
        }

        [Fact]
        public void CollectFees_ReprintsEditsUpdatesSearchesAndDeletesByReceipt()
        {
            var collect = OpenCollectFees();
            // These make RCPT0001 for S1 (Tuition 1500) and RCPT0002 for S2 (Tuition 1800, class
            // 6).
            Collect(collect, "S1", "Cash", "Tuition Fee");
            Collect(collect, "S2", "UPI", "Tuition Fee");
            // The PDF is deleted so the reprint below has to write it again, which the text check
            // then proves.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Receipts", "RCPT0001.pdf"));

            AppMasterHelper.Database.ExecuteNonQuery("UPDATE SystemSettings SET Email='office@school.example', MailAppPassword='app-pass', MailProvider=@h;", ("@h", "localhost"));
            using (var mail = StandIns.MailServer.Start())
            {
                // Online mode is on only around the print call. It is reset in finally so a
                // failure cannot leave it on for later tests.
                AppHelper.IsOnlineMode = true;
                SelectSummaryRow(collect, "RCPT0001");
                try { Invoke(collect, "btnPrint_Click"); } finally { AppHelper.IsOnlineMode = false; }
                Assert.Contains("Asha Rao", PdfText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Receipts", "RCPT0001.pdf")));
                // Exactly one mail is sent, to the student's address with the receipt PDF
                // attached, and one Notification_Log row records it.
                var sent = Assert.Single(mail.Messages);
                Assert.Equal("asha@example.org|Fee Receipt - Nordeno Public School|RCPT0001.pdf", $"{sent.To}|{sent.Subject}|{string.Join(",", sent.Attachments)}");
                Assert.Contains("✅ Fee receipt emailed successfully to parent of Asha Rao.", Messages);
                Assert.Equal("S1|asha@example.org|Fee Receipt Email", string.Join("|", Rows("SELECT StudentId, Email, NotificationType FROM Notification_Log;").Rows[0].ItemArray));
            }

            SelectSummaryRow(collect, "RCPT0002");
            // Edit loads RCPT0002 into the detail grid, and double-clicking its first row loads
            // that head for editing.
            Invoke(collect, "btnEdit_Click");
            var details = Field<DataGridView>(collect, "dgvDetails");
            Invoke(collect, "dgvDetails_CellDoubleClick", new DataGridViewCellEventArgs(0, 0));
            Field<TextBox>(collect, "txtRemarks").Text = "late fee waived";
            // A discount of 300 off Tuition 1800 is saved as 1500, together with the new remarks.
            Field<TextBox>(collect, "txtDiscount").Text = "300";
            Invoke(collect, "btnUpdate_Click");
            Assert.Equal("1500|late fee waived", string.Join("|", Rows("SELECT AmountPaid, Remarks FROM FeeCollection WHERE ReceiptNo = 'RCPT0002';").Rows[0].ItemArray));

            // Search text filters the summary to the receipts whose student name matches.
            Field<TextBox>(collect, "txtSearch").Text = "Vikram";
            Assert.Equal("RCPT0002", Field<DataGridView>(collect, "dgvSummary").Rows[0].Cells["ReceiptNo"].Value);
            Field<TextBox>(collect, "txtSearch").Text = "";

            // After the clear, deleting RCPT0001 removes its rows and leaves only RCPT0002 in the
            // table.
            Invoke(collect, "btnClear_Click");
            SelectSummaryRow(collect, "RCPT0001");
            Invoke(collect, "btnDelete_Click");
            Assert.Contains("🗑 Record deleted successfully!", Messages);
            Assert.Equal("RCPT0002", AppMasterHelper.Database.ExecuteScalar<string>("SELECT group_concat(ReceiptNo) FROM FeeCollection;"));
        }

        [Fact]
        public void FeeReports_ListsTheRowsWithTheirTotal_FiltersAndExportsExcel()
        {
            var collect = OpenCollectFees();
            // The payment mode list must offer Bank Transfer, which the second receipt uses.
            Assert.Contains("Bank Transfer", Field<ComboBox>(collect, "cmbPaymentMode").Items.Cast<string>());
            Collect(collect, "S1", "Cash", "Tuition Fee", "Library Fee");
            Collect(collect, "S2", "Bank Transfer", "Tuition Fee");
            // Moves RCPT0001's two rows into the month the date filter below covers.
            AppMasterHelper.Database.ExecuteNonQuery("UPDATE FeeCollection SET PaymentDate = '2025-01-15' WHERE ReceiptNo = 'RCPT0001';");

            var reports = (frmFeeReports)OpenModule("Fee Reports", out _);
            var grid = Field<DataGridView>(reports, "dgvReports");
            // Three rows: 1500 + 200 for S1 and 1800 for S2. The label shows 3500 with a thousands
            // separator.
            Assert.Equal(3, grid.Rows.Count);
            Assert.Equal("Total Amount: ₹3,500.00", Field<Label>(reports, "lblTotal").Text);

            // Filters apply on btnRefresh_Click, and btnClear_Click resets them before the next
            // filter is tried.
            Field<ComboBox>(reports, "cmbPaymentMode").SelectedItem = "Bank Transfer";
            Invoke(reports, "btnRefresh_Click");
            Assert.Equal("RCPT0002", grid.Rows.Cast<DataGridViewRow>().Single().Cells["ReceiptNo"].Value);
            Invoke(reports, "btnClear_Click");

            // Class 5 with Library Fee leaves only the 200 row.
            Field<ComboBox>(reports, "cmbClass").Text = "5";
            Field<ComboBox>(reports, "cmbFeeHead").SelectedItem = "Library Fee";
            Invoke(reports, "btnRefresh_Click");
            Assert.Equal("Total Amount: ₹200.00", Field<Label>(reports, "lblTotal").Text);
            Invoke(reports, "btnClear_Click");

            // Only the two moved rows of RCPT0001 fall inside the range, so 2 rows remain.
            Field<CheckBox>(reports, "chkDateFilter").Checked = true;
            Field<DateTimePicker>(reports, "dtpFrom").Value = new DateTime(2025, 1, 1);
            Field<DateTimePicker>(reports, "dtpTo").Value = new DateTime(2025, 1, 31);
            Invoke(reports, "btnRefresh_Click");
            Assert.Equal(2, grid.Rows.Count);
            Invoke(reports, "btnClear_Click");

            // The search filters at once, leaving S2's 1800 row.
            Field<TextBox>(reports, "txtSearch").Text = "Vikram";
            Assert.Equal("Total Amount: ₹1,800.00", Field<Label>(reports, "lblTotal").Text);

            // The export writes what the grid shows after the search: a header row plus one data
            // row, with the student name in column 3 of the "Fee Reports" sheet.
            saveAs = Path.GetFullPath("fees.xlsx");
            Invoke(reports, "btnExport_Click");
            using var workbook = new ClosedXML.Excel.XLWorkbook(saveAs);
            Assert.Equal("Vikram Sen", workbook.Worksheet("Fee Reports").Cell(2, 3).GetString());
            Assert.Equal(2, workbook.Worksheet("Fee Reports").RangeUsed().RowCount());
        }
    }
}
