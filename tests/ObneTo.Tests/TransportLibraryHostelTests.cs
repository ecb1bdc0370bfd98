/*
 * Drives the transport, library and hostel modules end to end: each module is opened through the
 * dashboard, text is typed into the form's private controls, and the form's private click handlers
 * are called. Each test then checks three things: the message boxes that the base class answers
 * and records, rows read straight from the database, and the grids and totals the report forms
 * show. The tests rely on every table starting empty, which the fresh folder per instance
 * provides. Messages grows across a test, so later checks skip the messages already asserted.
 */
using System.Data;
using EldaNix;
using Xunit;
using ZenneLor;

namespace ObneTo.Tests
{
    public class TransportLibraryHostelTests : ProgramTest
    {
        /// <summary>
        /// Every dashboard opened by Open is kept here for Dispose. An earlier module form, such as
        /// the issue form in the library test, therefore stays usable after a later Open.
        /// </summary>
        private readonly List<Form> dashboards = new();

        public TransportLibraryHostelTests()
        {
            // The base constructor has already moved into a fresh folder, so whatever
            // Program.Start writes under the current folder belongs to this test alone. The object
            // it returns is disposed at once; only its side effects are kept.
            Program.Start().Dispose();
            // Uses LoginAs's default Admin role, set before any dashboard is built.
            LoginAs("1", "admin");
        }

        public override void Dispose()
        {
            // Dashboards are released first, before base.Dispose stops the message answerer and
            // moves back to the starting folder.
            dashboards.ForEach(d => d.Dispose());
            base.Dispose();
        }

        private Form Open(string module)
        {
            // Can be null if the dashboard put no form into panelContainer; the IsType checks in
            // the tests catch that for the entry forms.
            Form form = OpenModule(module, out frmDashboard dash);
            dashboards.Add(dash);
            return form;
        }

        /// <summary>Types into the form's inputs: pairs of control name and text.</summary>
        private static void Set(Form form, params string[] nameText)
        {
            // Walks the arguments two at a time: Set(f, "txtA", "1", "txtB", "2") sets txtA to "1"
            // and txtB to "2". An odd count throws at the last name, because nameText[i + 1] runs
            // past the end. Setting Text raises the control's own change events. The tests rely on
            // that for search boxes filtering their grids and for the fee form's balance.
            for (int i = 0; i < nameText.Length; i += 2) Field<Control>(form, nameText[i]).Text = nameText[i + 1];
        }

        /// <summary>
        /// Reads each grid row back as the DataRow it is bound to, so the grid must be bound to a
        /// DataTable or DataView. Order follows the grid as shown, after any search.
        /// </summary>
        private static List<DataRow> Grid(Form form, string grid) =>
            Field<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row).ToList();

        /// <summary>
        /// Fakes a click on column 1 of the given row. Row 0 is the first row left after a search,
        /// which is why the tests narrow a grid with txtSearch before clicking.
        /// </summary>
        private static void Click(Form form, string grid, int row = 0) =>
            Invoke(form, grid + "_CellClick", new DataGridViewCellEventArgs(1, row));

        /// <summary>
        /// Fails unless the query returns exactly one row, so it also shows that an edit did not
        /// add a duplicate.
        /// </summary>
        private static DataRow Row(string sql) => Assert.Single(AppMasterHelper.Database.GetDataTable(sql).Rows.Cast<DataRow>());

        [Fact]
        public void VehicleAndRoute_AreSavedFoundAndEdited_AndTheTransportReportShowsThem()
        {
            Form vehicles = Open("Vehicle Entry");
            Assert.IsType<frmVehicleEntry>(vehicles);
            Set(vehicles, "txtVehicleNo", "KA01 1234", "txtVehicleType", "Bus", "txtCapacity", "40", "txtDriverName", "Raju", "txtDriverMobile", "9000000001");
            Invoke(vehicles, "btnSave_Click");
            Set(vehicles, "txtSearch", "Raju");
            Click(vehicles, "dgvVehicle");
            Set(vehicles, "txtCapacity", "45");
            Invoke(vehicles, "btnSave_Click");
            // The second save updates instead of inserting because the grid click loaded the row
            // into the form.
            Assert.Equal(new[] { "Vehicle Saved Successfully ✔", "Vehicle Updated Successfully ✔" }, Messages);
            // Capacity comes back as a long, so 45L is needed; a boxed 45 would not equal it.
            Assert.Equal(45L, Row("SELECT * FROM Vehicle_Master")["Capacity"]);

            Form routes = Open("Route Setup");
            Assert.IsType<frmRouteSetup>(routes);
            Set(routes, "txtRouteName", "North Loop", "txtStartPoint", "School", "txtEndPoint", "Market", "txtDistance", "12.5", "txtMonthlyFee", "800");
            Invoke(routes, "btnSave_Click");
            Set(routes, "txtSearch", "Market");
            Click(routes, "dgvRoute");
            // Clicking the found row must load the saved values back, with Distance shown as
            // "12.5" and the route still active.
            Assert.Equal(("North Loop", "12.5", true), (Field<TextBox>(routes, "txtRouteName").Text, Field<TextBox>(routes, "txtDistance").Text, Field<CheckBox>(routes, "chkActive").Checked));
            Set(routes, "txtMonthlyFee", "900");
            Field<CheckBox>(routes, "chkActive").Checked = false;
            Invoke(routes, "btnSave_Click");
            Assert.Contains("✅ Route Updated Successfully!", Messages);
            DataRow route = Row("SELECT * FROM Route_Master");
            // Unticking chkActive stores IsActive as 0. Distance and MonthlyFee come back as
            // doubles, so 12.5 and 900.0.
            Assert.Equal(("North Loop", "School", "Market", 12.5, 900.0, 0L), (route["RouteName"], route["StartPoint"], route["EndPoint"], route["Distance"], route["MonthlyFee"], route["IsActive"]));

            Form report = Open("Transport Reports");
            // One row carries both the vehicle's fields and the route's fields.
            DataRow shown = Assert.Single(Grid(report, "dgvReport"));
            Assert.Equal(("KA01 1234", "Raju", "North Loop"), (shown["VehicleNo"], shown["DriverName"], shown["RouteName"]));
            // Totals are shown with two decimals: 12.5 becomes "12.50" and 900 becomes "900.00".
            Assert.Equal("Total Distance : 12.50", Field<Label>(report, "lblTotalDistance").Text);
            Assert.Equal("Total Monthly Fee : 900.00", Field<Label>(report, "lblTotalFee").Text);
            // A search with no match must leave the grid empty.
            Set(report, "txtSearch", "Nowhere");
            Assert.Empty(Grid(report, "dgvReport"));
        }

        [Fact]
        public void ABook_IsEntered_IssuedOverdueAndReturned_AsTheLibraryReportShows()
        {
            Form books = Open("Book Entry");
            Assert.IsType<frmBookEntry>(books);
            Set(books, "txtBookName", "Wings of Fire", "txtAuthor", "A P J Abdul Kalam", "txtCategory", "Biography", "txtPublisher", "Universities Press",
                "txtISBN", "8173711461", "txtPrice", "250", "txtTotalQty", "3", "txtAvailableQty", "3");
            Invoke(books, "btnSave_Click");
            Set(books, "txtSearch", "Kalam");
            Click(books, "dgvBooks");
            Assert.Equal(("Wings of Fire", "Biography", "8173711461"), (Field<TextBox>(books, "txtBookName").Text, Field<TextBox>(books, "txtCategory").Text, Field<TextBox>(books, "txtISBN").Text));
            Set(books, "txtAvailableQty", "2");
            Invoke(books, "btnSave_Click");
            Assert.Equal(new[] { "✅ Book Saved Successfully!", "✅ Book Updated Successfully!" }, Messages);
            DataRow book = Row("SELECT * FROM Library_BookMaster");
            Assert.Equal(("A P J Abdul Kalam", "Universities Press", 250.0, 3L, 2L), (book["AuthorName"], book["Publisher"], book["Price"], book["TotalQty"], book["AvailableQty"]));

            Form issue = Open("Issue Book");
            var cmbBook = Field<ComboBox>(issue, "cmbBook");
            // With no book picked, the first warning is about the book; once a book is picked, the
            // missing member name warns next.
            Invoke(issue, "btnSave_Click");
            cmbBook.SelectedIndex = 0;
            Invoke(issue, "btnSave_Click");
            // Skip(2) passes over the two book-entry messages.
            Assert.Equal(new[] { "Select Book", "Member Name required" }, Messages.Skip(2));
            Assert.Equal("Wings of Fire", cmbBook.Text);
            // Ravi is issued ten days ago and due three days ago, so he is overdue. Meena is
            // issued today and due in seven days, so she is not.
            foreach (var (type, member, issued, due) in new[] { ("Student", "Ravi Kumar", -10, -3), ("Staff", "Meena Sharma", 0, 7) })
            {
                // The book is picked again each round, so each issue names it whatever the
                // previous save left in the combo.
                cmbBook.SelectedIndex = 0;
                Field<ComboBox>(issue, "cmbMemberType").Text = type;
                Set(issue, "txtMemberName", member, "txtClass", type == "Student" ? "5" : "", "txtRollNo", type == "Student" ? "1" : "");
                Field<DateTimePicker>(issue, "dtpIssue").Value = DateTime.Today.AddDays(issued);
                Field<DateTimePicker>(issue, "dtpDue").Value = DateTime.Today.AddDays(due);
                Invoke(issue, "btnSave_Click");
            }
            Assert.Equal(2, Messages.Count(m => m == "Book Issued ✔"));

            Form report = Open("Library Reports");
            var filter = Field<ComboBox>(report, "cmbFilter");
            // Both issues show under the default filter. Each later change of SelectedItem reloads
            // the grid, and the checks below depend on that.
            Assert.Equal(2, Grid(report, "dgvReport").Count);
            filter.SelectedItem = "Overdue";
            DataRow overdue = Assert.Single(Grid(report, "dgvReport"));
            // DueDate comes back as yyyy-MM-dd text, so today minus three days is formatted the
            // same way before comparing.
            Assert.Equal(("Ravi Kumar", "Student", "5", DateTime.Today.AddDays(-3).ToString("yyyy-MM-dd")), (overdue["MemberName"], overdue["MemberType"], overdue["ClassName"], overdue["DueDate"]));
            Assert.Equal("Total Records : 1", Field<Label>(report, "lblTotal").Text);

            // The issue form is still usable after the report opened, because its dashboard is
            // kept in dashboards.
            Set(issue, "txtSearch", "Ravi");
            Click(issue, "dgvIssueBook");
            // btnReturn is enabled once an issued row is picked.
            Assert.True(Field<Button>(issue, "btnReturn").Enabled);
            Invoke(issue, "btnReturn_Click");
            Assert.Contains("Book Returned ✔", Messages);

            // The report is not reopened: changing the filter re-reads the return just made, with
            // today as ReturnDate, and Ravi drops out of the Overdue list.
            filter.SelectedItem = "Returned";
            DataRow returned = Assert.Single(Grid(report, "dgvReport"));
            Assert.Equal(("Ravi Kumar", DateTime.Today.ToString("yyyy-MM-dd")), (returned["MemberName"], returned["ReturnDate"]));
            filter.SelectedItem = "Overdue";
            Assert.Empty(Grid(report, "dgvReport"));
            filter.SelectedItem = "Issued";
            Assert.Equal("Meena Sharma", Assert.Single(Grid(report, "dgvReport"))["MemberName"]);
            filter.SelectedItem = "All";
            // With All selected, the search alone narrows the rows to Meena, and lblTotal counts
            // only the rows left after the search.
            Set(report, "txtSearch", "Meena");
            Assert.Equal("Total Records : 1", Field<Label>(report, "lblTotal").Text);
        }

        [Fact]
        public void AHostel_RoomsAllocatedAndFeesRecorded_ShowInTheHostelReport()
        {
            Form hostels = Open("Hostel Entry");
            Assert.IsType<frmHostelEntry>(hostels);
            Set(hostels, "txtHostelName", "Tagore House", "cmbHostelType", "Boys", "txtWardenName", "Mr Rao", "txtTotalRooms", "5", "txtTotalBeds", "10", "txtAddress", "Campus North");
            Invoke(hostels, "btnSave_Click");
            // A second hostel gives the report's hostel filter something to separate.
            Set(hostels, "txtHostelName", "Sarojini House", "cmbHostelType", "Girls", "txtWardenName", "Mrs Iyer", "txtTotalRooms", "4", "txtTotalBeds", "8");
            Invoke(hostels, "btnSave_Click");
            Set(hostels, "txtSearch", "Rao");
            Click(hostels, "dgvHostels");
            Assert.Equal(("Tagore House", "Boys", "Campus North"), (Field<TextBox>(hostels, "txtHostelName").Text, Field<ComboBox>(hostels, "cmbHostelType").Text, Field<TextBox>(hostels, "txtAddress").Text));
            Set(hostels, "txtTotalBeds", "12");
            Invoke(hostels, "btnSave_Click");
            // The third save updates Tagore House after the grid click, raising TotalBeds from 10
            // to 12.
            Assert.Equal(new[] { "✅ Hostel Saved Successfully!", "✅ Hostel Saved Successfully!", "✅ Hostel Updated Successfully!" }, Messages);
            Assert.Equal(12L, Row("SELECT TotalBeds FROM Hostel_Master WHERE HostelName='Tagore House'")["TotalBeds"]);

            Form rooms = Open("Room Allocation");
            // Saving with an empty student name warns and writes nothing.
            Invoke(rooms, "btnSave_Click");
            Assert.Contains("Student Name required", Messages);
            foreach (var (student, hostel, room) in new[] { ("Ravi Kumar", "Tagore House", "101"), ("Arun Das", "Tagore House", "102"), ("Asha Devi", "Sarojini House", "201") })
            {
                Set(rooms, "txtStudentName", student, "txtClass", "5", "txtHostelName", hostel, "txtRoomNo", room, "txtBedNo", "A");
                Invoke(rooms, "btnSave_Click");
            }
            Set(rooms, "txtSearch", "Arun");
            Click(rooms, "dgvAllocations");
            // Arun is vacated, so only Ravi and Asha stay allocated.
            Invoke(rooms, "btnVacate_Click");
            Set(rooms, "txtSearch", "Ravi");
            Click(rooms, "dgvAllocations");
            Set(rooms, "txtBedNo", "B");
            Invoke(rooms, "btnSave_Click");
            // Skip(4) passes over the three hostel messages and the missing-name warning.
            Assert.Equal(new[] { "Room Allocated ✔", "Room Allocated ✔", "Room Allocated ✔", "Room Vacated ✔", "Allocation Updated ✔" }, Messages.Skip(4));

            Form fees = Open("Hostel Fees");
            foreach (var (student, hostel, fee, paid) in new[] { ("Ravi Kumar", "Tagore House", "5000", "3000"), ("Asha Devi", "Sarojini House", "4000", "4000") })
            {
                Set(fees, "txtStudentName", student, "txtHostelName", hostel, "txtRoomNo", "101", "cmbMonth", "June", "txtYear", "2025", "txtFeeAmount", fee, "txtPaidAmount", paid, "cmbPaymentMode", "Cash");
                Invoke(fees, "btnSave_Click");
            }
            Set(fees, "txtSearch", "Ravi");
            Click(fees, "dgvFees");
            Assert.Equal("2000", Field<TextBox>(fees, "txtBalance").Text); // as saved: 5000 less 3000
            Set(fees, "txtPaidAmount", "3500"); // a second payment: the balance follows
            // 5000 less 3500 is 1500. A recomputed balance shows two decimals, unlike the "2000"
            // loaded from the saved row.
            Assert.Equal("1500.00", Field<TextBox>(fees, "txtBalance").Text);
            Invoke(fees, "btnSave_Click");
            // Skip(9) passes over the four hostel messages and the five allocation messages.
            Assert.Equal(new[] { "Hostel Fee Saved ✔", "Hostel Fee Saved ✔", "Hostel Fee Updated ✔" }, Messages.Skip(9));

            Form report = Open("Hostel Reports");
            Assert.IsType<frmHostelReports>(report);
            var cmbHostel = Field<ComboBox>(report, "cmbHostel");
            // "All" comes first, then the hostel names in alphabetical order.
            Assert.Equal(new[] { "All", "Sarojini House", "Tagore House" }, cmbHostel.Items.Cast<string>());
            // Both hostels have a summary row. Two residents remain after Arun was vacated.
            Assert.Equal(2, Grid(report, "dgvSummary").Count);
            Assert.Equal(2, Grid(report, "dgvResidents").Count);
            cmbHostel.SelectedItem = "Tagore House";
            DataRow tagore = Assert.Single(Grid(report, "dgvSummary"));
            // Tagore House has 12 beds after the edit and 1 allocated bed (Ravi; Arun was
            // vacated), so 11 = 12 - 1 are vacant. Its fee is 5000, paid 3500 after the update,
            // balance 1500.
            Assert.Equal((12L, 1L, 11L, 5000.0, 3500.0, 1500.0),
                (tagore["TotalBeds"], tagore["Allocated"], tagore["VacantBeds"], tagore["FeeAmount"], tagore["PaidAmount"], tagore["BalanceAmount"]));
            DataRow resident = Assert.Single(Grid(report, "dgvResidents"));
            Assert.Equal(("Ravi Kumar", "101", "B"), (resident["StudentName"], resident["RoomNo"], resident["BedNo"]));
            Assert.Equal("Allocated Residents : 1", Field<Label>(report, "lblResidents").Text);
        }

        [Fact]
        public void TheEntryForms_RefuseAMissingNameOrNumber_AndDeleteSoftly()
        {
            // Each tuple gives a module, its grid, table, name box, numeric boxes and the warnings
            // expected in order. Hostel Fees lists only one warning because only its missing name
            // is checked here.
            foreach (var (module, grid, table, name, numbers, warnings) in new[]
            {
                ("Vehicle Entry", "dgvVehicle", "Vehicle_Master", "txtVehicleNo", new[] { "txtCapacity" }, new[] { "Vehicle Number required", "Capacity must be a number" }),
                ("Route Setup", "dgvRoute", "Route_Master", "txtRouteName", new[] { "txtDistance", "txtMonthlyFee" }, new[] { "⚠ Route Name required", "⚠ Distance and Monthly Fee must be numbers" }),
                ("Book Entry", "dgvBooks", "Library_BookMaster", "txtBookName", new[] { "txtPrice", "txtTotalQty", "txtAvailableQty" }, new[] { "⚠ Book Name required", "⚠ Price and Quantity must be numbers" }),
                ("Hostel Entry", "dgvHostels", "Hostel_Master", "txtHostelName", new[] { "txtTotalRooms", "txtTotalBeds" }, new[] { "⚠ Hostel Name required", "⚠ Rooms and Beds must be numbers" }),
                ("Hostel Fees", "dgvFees", "Hostel_Fees", "txtStudentName", new[] { "txtFeeAmount", "txtPaidAmount" }, new[] { "Student Name required" }),
            })
            {
                // Cleared each round so that the warnings compared belong to this module alone.
                Messages.Clear();
                Form form = Open(module);
                // Modules with two warnings get "x" to trip the number check; Hostel Fees gets a
                // valid "5".
                foreach (string number in numbers) Set(form, number, warnings.Length > 1 ? "x" : "5");
                // With the name still empty, the name warning comes first, before any number
                // check.
                Invoke(form, "btnSave_Click");
                Set(form, name, "First");
                // The name is now filled in, so this save fails on the "x" numbers.
                if (warnings.Length > 1) Invoke(form, "btnSave_Click");
                Assert.Equal(warnings, Messages);
                // None of the warned saves wrote a row.
                Assert.Equal(0L, AppMasterHelper.Database.ExecuteScalar<long>($"SELECT COUNT(*) FROM {table}"));

                // Valid numbers let this save succeed.
                foreach (string number in numbers) Set(form, number, "5");
                Invoke(form, "btnSave_Click");
                Click(form, grid);
                // Row 0 is the only row: the one just saved.
                Invoke(form, "btnDelete_Click");
                Assert.Empty(Grid(form, grid));
                // The grid no longer shows the row, but the table keeps it with IsDeleted set to
                // 1. The table holds a single row, so the scalar reads that row.
                Assert.Equal(1L, AppMasterHelper.Database.ExecuteScalar<long>($"SELECT IsDeleted FROM {table}"));
            }
        }
    }
}
