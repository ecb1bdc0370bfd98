/*
 * Exercises the staff and payroll screens (staff entry, staff reports, salary setup, salary
 * processing and payroll reports) by opening each through the dashboard as the admin and calling
 * the forms' private handlers by name. Staff, salary setups and salary records are either entered
 * through the forms or inserted directly with SQL. Each test then checks grids, text boxes,
 * labels, stored rows and shown messages. Save-as and print dialogs are answered through
 * WhenOpens, reaching the dialog's private controls by reflection, and printing draws onto a
 * bitmap rather than a printer.
 */
using System.Data;
using System.Drawing.Printing;
using System.Reflection;
using ClosedXML.Excel;
using EldaNix;
using ObneTo.Forms;
using Xunit;

namespace ObneTo.Tests
{
    public class StaffPayrollTests : ProgramTest
    {
        public StaffPayrollTests()
        {
            // The object Start returns is disposed at once; the tests rely on the tables and data
            // left in place by starting.
            Program.Start().Dispose();
            LoginAs("1", "admin");
        }

        private static DataTable Rows(string sql) => AppMasterHelper.Database.GetDataTable(sql);

        /// <summary>
        /// Inserts a live staff row straight into the table, with a StaffId of S- plus the name. It
        /// returns the highest ID, which is the new row while inserts happen one at a time.
        /// </summary>
        private static int AddStaff(string name, string gender, string designation, string phone = "9800000000")
        {
            AppMasterHelper.Database.ExecuteNonQuery(@"INSERT INTO Staff (StaffId, FullName, Gender, Designation, Phone, JoiningDate, IsDeleted)
                VALUES ('S-' || @n, @n, @g, @d, @p, '2020-06-15', 0)", ("@n", name), ("@g", gender), ("@d", designation), ("@p", phone));
            return AppMasterHelper.Database.ExecuteScalar<int>("SELECT MAX(ID) FROM Staff");
        }

        /// <summary>
        /// Fixed setup used by the payroll tests: basic 30000, HRA 10%, DA 5%, PF 12%, ESI 1%,
        /// other allowance 1000, other deduction 500.
        /// </summary>
        private static void AddSetup(int employeeId) =>
            AppMasterHelper.Database.ExecuteNonQuery(@"INSERT INTO StaffSalarySetup (EmployeeId, Basic, HRA_Pct, DA_Pct, PF_Pct, ESI_Pct,
                OtherAllowance, OtherDeduction, PaidLeaveDays, EffectiveFrom, NextIncrementPct, NextIncrementDate, DOJ, DOE)
                VALUES (@e, 30000, 10, 5, 12, 1, 1000, 500, 2, '2024-04-01', 5, '2025-04-01', '2020-06-15', '')", ("@e", employeeId));

        /// <summary>Runs <paramref name="open"/>; answers the common dialog (Save As, Print) it opens, as a user would.</summary>
        private static void WhenDialogOpens(Action open, Action<CommonDialog> answer) =>
            WhenOpens(f => f.GetType().Name == "DialogForm", open,
                form => answer((CommonDialog)form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)));

        /// <summary>
        /// Walks from the runtime type up through its base classes until one declares a private
        /// instance field with this name. The dialog's controls live on base classes such as
        /// FileDialog. A name no class declares ends with a null type and an exception.
        /// </summary>
        private static T Private<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); ; t = t.BaseType)
                if (t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) is FieldInfo f) return (T)f.GetValue(owner);
        }

        /// <summary>
        /// Fills the four fields staff entry requires; the e-mail box is left as it was.
        /// </summary>
        private static void Enter(Form entry, string name, string gender, string designation, string phone)
        {
            Field<TextBox>(entry, "txtFullName").Text = name;
            Field<ComboBox>(entry, "cmbGender").Text = gender;
            Field<ComboBox>(entry, "cmbDesignation").Text = designation;
            Field<TextBox>(entry, "txtPhone").Text = phone;
        }

        [Fact]
        public void StaffEntry_SavesUpdatesAndSoftDeletes_StaffThatReportsAndSalarySetupShow()
        {
            var entry = OpenModule("Staff Entry", out frmDashboard dash);
            Assert.IsType<frmStaffEntry>(entry);
            Enter(entry, "Asha Rao", "Female", "PGT", "9876500001");
            Invoke(entry, "btnSave_Click");
            Enter(entry, "Ravi Kumar", "Male", "Clerk", "9876500002");
            Field<TextBox>(entry, "txtEmail").Text = "ravi@school.in";
            // The second save keeps the e-mail typed just before it.
            Invoke(entry, "btnSave_Click");

            var staff = Rows("SELECT ID, StaffId, FullName, Email, JoiningDate FROM Staff ORDER BY ID");
            // Ids generated by the form run in sequence from STF0001.
            Assert.Equal(new[] { "STF0001", "STF0002" }, staff.AsEnumerable().Select(r => r["StaffId"].ToString()));
            // With no joining date entered, the form stores today's date in yyyy-MM-dd form.
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), staff.Rows[1]["JoiningDate"]);
            Assert.Equal("ravi@school.in", staff.Rows[1]["Email"]);
            Assert.Contains("✅ Staff saved successfully! (STF0002)", Messages);

            var grid = Field<DataGridView>(entry, "dgvStaff");
            Field<TextBox>(entry, "txtSearch").Text = "Ravi";
            // Typing in the search box filters the grid at once, leaving only the second staff
            // member.
            Assert.Equal(1, grid.Rows.Count);
            // Clicking the row loads it back into the form, gender included.
            Invoke(entry, "dgvStaff_CellClick", new DataGridViewCellEventArgs(0, 0));
            Assert.Equal("Male", Field<ComboBox>(entry, "cmbGender").Text);
            Field<TextBox>(entry, "txtPhone").Text = "9000000000";
            Invoke(entry, "btnUpdate_Click");
            Assert.Equal("9000000000", AppMasterHelper.Database.ExecuteScalar<string>("SELECT Phone FROM Staff WHERE StaffId = 'STF0002'"));
            // The update changed the phone in place; no third row was added.
            Assert.Equal(2, AppMasterHelper.Database.ExecuteScalar<int>("SELECT COUNT(*) FROM Staff"));

            var reports = OpenModule("Staff Reports", out frmDashboard dash2);
            Assert.Equal(2, Field<DataGridView>(reports, "dgvStaff").Rows.Count);
            var setup = OpenModule("Salary Setup", out frmDashboard dash3);
            // Both new staff members appear in the reports grid and the salary-setup employee
            // list.
            Assert.Equal(2, Field<ComboBox>(setup, "cmbEmployee").Items.Count);

            Invoke(entry, "dgvStaff_CellClick", new DataGridViewCellEventArgs(0, 0));
            Invoke(entry, "btnDelete_Click");
            // Delete only marks the row with IsDeleted = 1; the row itself stays.
            Assert.Equal(1, AppMasterHelper.Database.ExecuteScalar<int>("SELECT IsDeleted FROM Staff WHERE StaffId = 'STF0002'"));
            // The entry grid, still filtered by the same search, hides the deleted row and becomes
            // empty.
            Assert.Equal(0, grid.Rows.Count);
            var reportsAfter = OpenModule("Staff Reports", out frmDashboard dash4);
            // A newly opened report lists only the remaining staff member.
            Assert.Equal(1, Field<DataGridView>(reportsAfter, "dgvStaff").Rows.Count);
            foreach (var d in new[] { dash, dash2, dash3, dash4 }) d.Dispose();
        }

        [Fact]
        public void StaffEntry_RequiresNameGenderDesignationAndPhone_AValidEmail_AndARowToUpdate()
        {
            // The form is built directly, without the dashboard, since only its validation is
            // under test.
            using var entry = new frmStaffEntry();
            // Missing designation, then missing phone, each give a fill-required-fields warning.
            Enter(entry, "Asha Rao", "Female", "", "9876500001");
            Invoke(entry, "btnSave_Click");
            Enter(entry, "Asha Rao", "Female", "PGT", "");
            Invoke(entry, "btnSave_Click");
            Enter(entry, "Asha Rao", "Female", "PGT", "9876500001");
            // An address with nothing after the @ is refused as invalid.
            Field<TextBox>(entry, "txtEmail").Text = "asha@";
            Invoke(entry, "btnSave_Click");
            // Update and delete with no row clicked both ask for a staff member.
            Invoke(entry, "btnUpdate_Click");
            Invoke(entry, "btnDelete_Click");

            Assert.Equal(2, Messages.Count(m => m.StartsWith("⚠ Please fill required fields")));
            Assert.Contains("⚠ Please enter a valid e-mail.", Messages);
            Assert.Equal(2, Messages.Count(m => m.StartsWith("⚠ Please select a staff member")));
            // No attempt stored a row.
            Assert.Equal(0, AppMasterHelper.Database.ExecuteScalar<int>("SELECT COUNT(*) FROM Staff"));
        }

        [Fact]
        public void StaffReports_FiltersByGenderDesignationAndSearch_ExportsToExcel_AndPrints()
        {
            AddStaff("Asha Rao", "Female", "PGT", "9876500001");
            AddStaff("Meena Das", "Female", "Clerk");
            AddStaff("Ravi Kumar", "Male", "PGT");
            var reports = OpenModule("Staff Reports", out frmDashboard dash);
            var grid = Field<DataGridView>(reports, "dgvStaff");
            Assert.Equal(3, grid.Rows.Count);

            // Setting the filter text narrows the grid without any button, to the two female
            // staff.
            Field<ComboBox>(reports, "cmbGender").Text = "Female";
            Assert.Equal(2, grid.Rows.Count);
            Field<ComboBox>(reports, "cmbDesignation").Text = "PGT";
            Assert.Equal("Asha Rao", grid.Rows.Cast<DataGridViewRow>().Single().Cells["FullName"].Value);
            // Gender back to All; the phone search matches only the first staff member, since the
            // others keep the default number.
            Field<ComboBox>(reports, "cmbGender").Text = "All";
            Field<TextBox>(reports, "txtSearch").Text = "98765";
            Assert.Equal("Asha Rao", grid.Rows.Cast<DataGridViewRow>().Single().Cells["FullName"].Value);

            string file = Path.GetFullPath("Staff_Report.xlsx");
            WhenDialogOpens(() => Invoke(reports, "btnExportExcel_Click"), dialog =>
            {
                // The path is typed into the dialog's name box and Save is pressed, as a user
                // would.
                Private<ComboBox>(dialog, "fileNameComboBox").Text = file;
                Private<Button>(dialog, "openSaveButton").PerformClick();
            });
            Assert.Contains("✅ Staff report exported successfully.", Messages);
            // Column 2 below the header holds just the one filtered name, so the export follows
            // the grid's current filter.
            using (var book = new XLWorkbook(file))
                Assert.Equal(new[] { "Asha Rao" }, book.Worksheet(1).Column(2).CellsUsed().Skip(1).Select(c => c.GetString()));

            int pages = 0;
            WhenDialogOpens(() => Invoke(reports, "btnPrint_Click"), dialog =>
            {
                // No printer here: the document the report hands to the print dialog draws its page onto a bitmap.
                var document = ((PrintDialog)dialog).Document;
                // Counts each page the document raises.
                document.PrintPage += (s, e) => pages++;
                using var page = new Bitmap(850, 1100);
                using var graphics = Graphics.FromImage(page);
                // OnPrintPage is called directly with a graphics object over an 850x1100 bitmap
                // and margins of 50 and 70, standing in for one printed page.
                typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(document,
                    new object[] { new PrintPageEventArgs(graphics, new Rectangle(50, 70, 750, 960), new Rectangle(0, 0, 850, 1100), null) });
                // Cancelling the dialog closes it; the page already counted is the one drawn
                // above.
                Private<Button>(dialog, "cancel_button").PerformClick();
            });
            Assert.Equal(1, pages);
            dash.Dispose();
        }

        [Fact]
        public void SalarySetup_SavesTheEmployeesSetup_ThenLoadsAndUpdatesIt_InPlace()
        {
            AddStaff("Asha Rao", "Female", "PGT");
            var setup = OpenModule("Salary Setup", out frmDashboard dash);
            var employee = Field<ComboBox>(setup, "cmbEmployee");
            // Picking the employee fills the staff id and joining date from the staff row. Save
            // stays enabled while no setup exists yet.
            employee.SelectedIndex = 0;
            Assert.Equal("S-Asha Rao", Field<TextBox>(setup, "txtStaffID").Text);
            Assert.Equal(new DateTime(2020, 6, 15), Field<DateTimePicker>(setup, "dtpDOJ").Value.Date);
            Assert.True(Field<Button>(setup, "btnSave").Enabled);
            Field<TextBox>(setup, "txtBasic").Text = "30000";
            Field<TextBox>(setup, "txtHRA").Text = "10";
            Invoke(setup, "btnSave_Click");
            Assert.Contains("✅ Salary setup saved", Messages);

            // Picking the same employee again loads the saved setup and disables Save, so changes
            // must go through Update.
            employee.SelectedIndex = 0;
            Assert.Equal("30000", Field<TextBox>(setup, "txtBasic").Text);
            Assert.False(Field<Button>(setup, "btnSave").Enabled);
            Field<TextBox>(setup, "txtBasic").Text = "32000";
            Invoke(setup, "btnUpdate_Click");
            var rows = Rows("SELECT Basic, HRA_Pct, DOJ FROM StaffSalarySetup");
            // Update rewrote the single row in place: basic is now 32000 and the joining date is
            // kept.
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal(32000.0, rows.Rows[0]["Basic"]);
            Assert.Equal("2020-06-15", rows.Rows[0]["DOJ"]);

            var grid = Field<DataGridView>(setup, "dgv");
            Field<TextBox>(setup, "txtSearch").Text = "nobody";
            Assert.Equal(0, grid.Rows.Count);
            // The setup grid search also matches designation, so PGT finds the saved row.
            Field<TextBox>(setup, "txtSearch").Text = "PGT";
            Invoke(setup, "dgv_CellClick", new DataGridViewCellEventArgs(0, 0));
            Assert.Equal("32000", Field<TextBox>(setup, "txtBasic").Text);
            Invoke(setup, "btnClear_Click");
            // Clear resets the basic box to 0.
            Assert.Equal("0", Field<TextBox>(setup, "txtBasic").Text);
            dash.Dispose();
        }

        [Fact]
        public void SalaryProcessing_CalculatesFromTheSetupAndAbsentDays_SavesThenUpdatesTheRecord()
        {
            AddSetup(AddStaff("Asha Rao", "Female", "PGT"));
            AddSetup(AddStaff("Ravi Kumar", "Male", "Clerk"));
            var form = OpenModule("Salary Processing", out frmDashboard dash);
            Invoke(form, "btnProcess_Click");
            // Processing with no employee picked is refused.
            Assert.Contains("Please select Employee", Messages);

            Field<ComboBox>(form, "cmbEmployee").SelectedIndex = 0;
            string Value(string box) => Field<TextBox>(form, box).Text;
            // Worked from the setup: HRA 10% of 30000 = 3000, DA 5% = 1500, PF 12% = 3600, ESI 1%
            // = 300. Earnings 30000+3000+1500+1000 = 35500; deductions 3600+300+500 = 4400; net
            // 31100.
            Assert.Equal(new[] { "3000.00", "1500.00", "3600.00", "300.00", "35500.00", "4400.00", "31100.00" },
                new[] { "txtHRA", "txtDA", "txtPF", "txtESI", "txtTotalEarnings", "txtTotalDeductions", "txtNetSalary" }.Select(Value));
            Invoke(form, "btnProcess_Click");
            // The figures are shown, but processing still needs a month.
            Assert.Contains("Please select Month", Messages);

            Field<ComboBox>(form, "cmbMonth").Text = "March";
            Field<TextBox>(form, "txtYear").Text = "2026";
            Field<TextBox>(form, "txtAbsentDays").Text = "2";
            // Two absent days add a 2000.00 deduction, raising deductions from 4400 to 6400 and
            // cutting net pay from 31100 to 29100.
            Invoke(form, "btnProcess_Click");
            Assert.Equal(new[] { "2000.00", "6400.00", "29100.00" },
                new[] { "txtAbsentDeduction", "txtTotalDeductions", "txtNetSalary" }.Select(Value));
            Invoke(form, "btnSave_Click");
            Assert.Contains("Salary Saved Successfully ✔", Messages);
            // The saved record holds the net pay shown on screen.
            Assert.Equal(29100.0, AppMasterHelper.Database.ExecuteScalar<double>("SELECT NetSalary FROM SalaryRecords WHERE Month = 'March' AND Year = '2026'"));

            Field<ComboBox>(form, "cmbEmployee").SelectedIndex = 1;   // the second employee picked, then the form cleared
            Invoke(form, "btnClear_Click_1");
            // Clicking the saved March row reloads that record over the cleared form.
            Invoke(form, "dgvSalary_CellClick", new DataGridViewCellEventArgs(0, 0));
            Field<TextBox>(form, "txtAbsentDays").Text = "0";
            Invoke(form, "btnProcess_Click");
            // With zero absent days the component figures match the first calculation.
            Assert.Equal(new[] { "3000.00", "1500.00", "3600.00", "300.00" }, new[] { "txtHRA", "txtDA", "txtPF", "txtESI" }.Select(Value));
            Invoke(form, "btnSave_Click");
            // Saving a loaded record updates it instead of adding another.
            Assert.Contains("Salary Updated Successfully ✔", Messages);
            var rows = Rows("SELECT NetSalary, AbsentDays FROM SalaryRecords");
            Assert.Equal(1, rows.Rows.Count);
            // Still one row, now at the full 31100 net pay with no absence deduction.
            Assert.Equal(31100.0, rows.Rows[0]["NetSalary"]);
            dash.Dispose();
        }

        [Fact]
        public void PayrollReports_ShowsTheMonthsRecordsWithNames_AndTotalsEarningsDeductionsAndNetPay()
        {
            int asha = AddStaff("Asha Rao", "Female", "PGT"), ravi = AddStaff("Ravi Kumar", "Male", "Clerk");
            // Two March records and one April record; net pay is earnings minus deductions,
            // computed in the insert.
            foreach (var (id, month, earn, ded) in new[] { (asha, "March", 35500, 6400), (ravi, "March", 20000, 2500), (ravi, "April", 20000, 0) })
                AppMasterHelper.Database.ExecuteNonQuery(@"INSERT INTO SalaryRecords (EmployeeId, Month, Year, TotalEarnings, TotalDeductions, NetSalary)
                    VALUES (@e, @m, '2026', @te, @td, @te - @td)", ("@e", id), ("@m", month), ("@te", earn), ("@td", ded));

            var report = OpenModule("Payroll Reports", out frmDashboard dash);
            Assert.IsType<ZenneLor.frmPayrollReports>(report);
            // Filters apply as the year and month change, without a button.
            Field<TextBox>(report, "txtYear").Text = "2026";
            Field<ComboBox>(report, "cmbMonth").Text = "March";
            var grid = Field<DataGridView>(report, "dgvReport");
            // Each record is shown with its employee's name from the staff table.
            Assert.Equal(new[] { "Asha Rao", "Ravi Kumar" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Employee"].Value.ToString()));
            // March totals: earnings 35500+20000 = 55500, deductions 6400+2500 = 8900, net
            // 55500-8900 = 46600. The April record is left out.
            Assert.Equal("Total Earnings : 55500.00", Field<Label>(report, "lblTotalEarnings").Text);
            Assert.Equal("Total Deductions : 8900.00", Field<Label>(report, "lblTotalDeductions").Text);
            Assert.Equal("Net Pay : 46600.00", Field<Label>(report, "lblNetPay").Text);

            Field<ComboBox>(report, "cmbMonth").Text = "May";
            // A month with no records empties the grid and sets the totals to zero.
            Assert.Equal(0, grid.Rows.Count);
            Assert.Equal("Net Pay : 0.00", Field<Label>(report, "lblNetPay").Text);
            dash.Dispose();
        }
    }
}
