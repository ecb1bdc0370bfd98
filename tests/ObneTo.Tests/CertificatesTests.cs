/*
 * Tests the dashboard's certificate, letter and id-card screens by calling their private click
 * handlers, then checks what the screen shows, the Messages list and the rows left in the
 * database. Each CRUD test opens one screen, saves two records, then passes them to
 * FindDeleteEdit, which finds one by search and deletes it, and edits the other. Deleted rows stay
 * in their table with IsDeleted=1, so the final queries check both sets. Every dashboard a test
 * opens is kept here so Dispose can release it before the base class tears down.
 */
using System.Data;
using EldaNix;
using Xunit;
using ZenneLor;
using Db = EldaNix.AppMasterHelper.Database;

namespace ObneTo.Tests
{
    /// <summary>The dashboard's Download menu (but Marks Sheet): certificates, letters and id cards.</summary>
    public class CertificatesTests : ProgramTest
    {
        /// <summary>
        /// Each dashboard that Open creates lands here and is disposed in Dispose, since OpenModule
        /// hands it back but the test never uses it.
        /// </summary>
        private readonly List<frmDashboard> dashboards = new();

        public CertificatesTests()
        {
            // Program.Start runs first so the program's setup is in place, and what it returns is
            // disposed at once; LoginAs then gives every test a logged-in owner.
            Program.Start().Dispose();
            LoginAs("U1", "owner");
        }

        /// <summary>
        /// Wraps OpenModule so the dashboard hosting the screen is recorded for disposal; the
        /// caller gets only the module's form.
        /// </summary>
        private Form Open(string module)
        {
            Form form = OpenModule(module, out frmDashboard dash);
            dashboards.Add(dash);
            return form;
        }

        /// <summary>Types the values into the named boxes (a date picker takes yyyy-MM-dd) and clicks Save.</summary>
        private static void Save(Form form, params string[] fieldValue)
        {
            // Reads the values as name/value pairs, two at a time, so an odd count throws when it
            // reaches the missing value.
            for (int i = 0; i < fieldValue.Length; i += 2)
            {
                Control c = Field<Control>(form, fieldValue[i]);
                // A date picker needs a DateTime, so the yyyy-MM-dd text is parsed. Any other
                // control, combo boxes included, just takes the text, which is how a combo gets a
                // value that is not in its list.
                if (c is DateTimePicker dtp) dtp.Value = DateTime.Parse(fieldValue[i + 1]);
                else c.Text = fieldValue[i + 1];
            }
            // Save always goes through btnSave_Click, so whether it adds or updates depends only
            // on whether a row was clicked since the last clear.
            Invoke(form, "btnSave_Click");
        }

        private static void ClickRow(Form form, string grid, string column, string value)
        {
            var dgv = Field<DataGridView>(form, grid);
            // Single throws unless exactly one row's cell text equals the value, so a duplicate or
            // missing row fails the test here.
            int row = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[column].Value.ToString() == value).Index;
            // The column index passed is 0; only the row index identifies the record to the
            // handler.
            Invoke(form, grid + "_CellClick", new DataGridViewCellEventArgs(0, row));
        }

        /// <summary>
        /// Lists the text of one column in every row the grid shows, so it reflects any search
        /// filter.
        /// </summary>
        private static List<string> Column(Form form, string grid, string column) =>
            Field<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToList();

        /// <summary>
        /// Only sets the text; the later assertions rely on the form filtering its grid when that
        /// text changes.
        /// </summary>
        private static void Search(Form form, string text) => Field<TextBox>(form, "txtSearch").Text = text;

        /// <summary>
        /// Joins each row's values with "|", so a NULL or empty column shows as nothing between two
        /// bars, as in "Kabir||1".
        /// </summary>
        private static IEnumerable<string> Rows(string sql) =>
            Db.GetDataTable(sql).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray));

        /// <summary>With two records saved: finds the first by search and deletes it; clicks the second, checks that
        /// a box shows its value, changes it and saves.</summary>
        private static void FindDeleteEdit(Form form, string grid, string column, string search, string found, string other,
            string box, string shown, string changed)
        {
            // Each test picks a search term that matches the first record in some other column or
            // in other case, such as "driv" for the Driver designation.
            Search(form, search);
            Assert.Equal(new[] { found }, Column(form, grid, column));
            // Clicking the found row loads it into the form, so the delete that follows acts on
            // that record.
            ClickRow(form, grid, column, found);
            Invoke(form, "btnDelete_Click");
            // An empty search shows every record again, so the second record can be clicked.
            Search(form, "");
            ClickRow(form, grid, column, other);
            // The box must show the stored value, which proves the click loaded the right record.
            Assert.Equal(shown, Field<Control>(form, box).Text);
            Save(form, box, changed);
            // The deleted record no longer appears, and the edited one stays as a single row
            // rather than turning into a new one.
            Assert.Equal(new[] { other }, Column(form, grid, column));
        }

        /// <summary>
        /// Lists the messages in the order FindDeleteEdit's callers produce them: two saves, the
        /// delete, then the update from saving a clicked record.
        /// </summary>
        private static string[] Said(string what) => new[] { what + " Saved ✔", what + " Saved ✔", what + " Deleted ✔", what + " Updated ✔" };

        [Fact]
        public void ExperienceCertificate_SavesFindsEditsAndSoftDeletes()
        {
            // Adds one active staff member and one with IsDeleted=1; the combo check below shows
            // the form lists only the active one.
            Db.ExecuteNonQuery("INSERT INTO Staff (StaffId, FullName, Designation, IsDeleted) VALUES ('S1','Meera Rao','TGT',0), ('S2','Old Hand','Clerk',1)");
            Form form = Open("Experience Certificate");
            Assert.IsType<frmExperienceCertificate>(form);
            Assert.Equal(new[] { "Meera Rao" }, Field<ComboBox>(form, "cmbStaff").Items.Cast<DataRowView>().Select(r => r["FullName"]));
            Save(form, "cmbStaff", "Meera Rao", "cmbDesignation", "TGT", "dtpFrom", "2019-04-01", "dtpTo", "2024-03-31", "txtRemarks", "Sincere");
            // The staff name is typed rather than picked, and dtpTo is left unset; the deleted row
            // below shows StaffId stays NULL for a name that is not in the list.
            Save(form, "cmbStaff", "Ravi Kumar", "cmbDesignation", "Driver", "dtpFrom", "2020-01-01", "txtRemarks", "Punctual");

            // The search matches the second certificate by its designation, "driv" against Driver,
            // with the case ignored.
            FindDeleteEdit(form, "dgvExp", "StaffName", "driv", "Ravi Kumar", "Meera Rao", "txtRemarks", "Sincere", "Hard working");
            Assert.Equal(Said("Experience Certificate"), Messages);
            // Dates come back as yyyy-MM-dd text, and the remark is the edited value.
            Assert.Equal(new[] { "1|Meera Rao|TGT|2019-04-01|2024-03-31|Hard working" },
                Rows("SELECT StaffId, StaffName, Designation, FromDate, ToDate, Remarks FROM Experience_Certificate WHERE IsDeleted=0"));
            // IFNULL turns the missing StaffId into "-" so the joined row has a visible marker.
            Assert.Equal(new[] { "-|Ravi Kumar|Driver|2020-01-01|Punctual" },
                Rows("SELECT IFNULL(StaffId,'-'), StaffName, Designation, FromDate, Remarks FROM Experience_Certificate WHERE IsDeleted=1"));
        }

        [Fact]
        public void TransferCertificate_SavesFindsEditsAndSoftDeletes()
        {
            Form form = Open("Transfer Certificate");
            Assert.IsType<frmTransferCertificate>(form);
            Save(form, "txtStudentName", "Asha Verma", "txtFatherName", "R Verma", "txtClass", "8", "txtSection", "A", "txtAdmissionNo", "A-101",
                "dtpFrom", "2018-04-01", "dtpTo", "2025-03-31", "txtReason", "Moving city");
            // Father name, section and dates are left unset, so only the columns checked for the
            // deleted row matter.
            Save(form, "txtStudentName", "Kabir Das", "txtClass", "9", "txtAdmissionNo", "A-205", "txtReason", "Hostel");

            // The search term is an admission number.
            FindDeleteEdit(form, "dgvTC", "StudentName", "A-205", "Kabir Das", "Asha Verma", "txtReason", "Moving city", "Parent transferred");
            Assert.Equal(Said("Transfer Certificate"), Messages);
            Assert.Equal(new[] { "Asha Verma|R Verma|8|A|A-101|2018-04-01|2025-03-31|Parent transferred" },
                Rows("SELECT StudentName, FatherName, ClassName, Section, AdmissionNo, FromDate, ToDate, Reason FROM Transfer_Certificate WHERE IsDeleted=0"));
            Assert.Equal(new[] { "Kabir Das|9|A-205|Hostel" }, Rows("SELECT StudentName, ClassName, AdmissionNo, Reason FROM Transfer_Certificate WHERE IsDeleted=1"));
        }

        [Fact]
        public void CharacterCertificate_SavesFindsEditsAndSoftDeletes()
        {
            Form form = Open("Character Certificate");
            Assert.IsType<frmCharacterCertificate>(form);
            Save(form, "txtStudentName", "Asha Verma", "txtFatherName", "R Verma", "txtClass", "10", "txtSection", "B", "txtAdmissionNo", "A-101",
                "txtRemarks", "Good", "dtpIssue", "2025-03-31");
            // No issue date is set, and only the columns checked below for the deleted row matter.
            Save(form, "txtStudentName", "Kabir Das", "txtClass", "12", "txtAdmissionNo", "A-205", "txtRemarks", "Very good");

            // "12" matches the class of the second record, not the first record's class of 10.
            FindDeleteEdit(form, "dgvChar", "StudentName", "12", "Kabir Das", "Asha Verma", "txtRemarks", "Good", "Excellent");
            Assert.Equal(Said("Character Certificate"), Messages);
            Assert.Equal(new[] { "Asha Verma|R Verma|10|B|A-101|Excellent|2025-03-31" },
                Rows("SELECT StudentName, FatherName, ClassName, Section, AdmissionNo, CharacterRemarks, IssueDate FROM Character_Certificate WHERE IsDeleted=0"));
            Assert.Equal(new[] { "Kabir Das|12|A-205|Very good" }, Rows("SELECT StudentName, ClassName, AdmissionNo, CharacterRemarks FROM Character_Certificate WHERE IsDeleted=1"));
        }

        [Fact]
        public void SchoolLetterPad_SavesFindsEditsAndSoftDeletes()
        {
            Form form = Open("School LetterPad");
            Assert.IsType<frmSchoolLetterPad>(form);
            Save(form, "txtTitle", "Holiday Notice", "txtToWhom", "All Parents", "txtSubject", "Winter break", "txtBody", "School stays closed.", "dtpIssue", "2025-12-20");
            Save(form, "txtTitle", "Fee Reminder", "txtToWhom", "Class 5 Parents", "txtSubject", "Term fee due", "txtBody", "Pay by the 10th.");

            // "term fee" matches the subject "Term fee due" only when case is ignored.
            FindDeleteEdit(form, "dgvLetter", "LetterTitle", "term fee", "Fee Reminder", "Holiday Notice", "txtBody", "School stays closed.", "School stays closed till 2 Jan.");
            Assert.Equal(Said("Letter"), Messages);
            Assert.Equal(new[] { "Holiday Notice|All Parents|Winter break|School stays closed till 2 Jan.|2025-12-20" },
                Rows("SELECT LetterTitle, ToWhom, Subject, LetterBody, IssueDate FROM School_LetterPad WHERE IsDeleted=0"));
            Assert.Equal(new[] { "Fee Reminder|Class 5 Parents|Term fee due|Pay by the 10th." },
                Rows("SELECT LetterTitle, ToWhom, Subject, LetterBody FROM School_LetterPad WHERE IsDeleted=1"));
        }

        [Fact]
        public void IdCard_SavesFindsEditsAndSoftDeletes_WithTheProgramsBloodGroups()
        {
            Form form = Open("Id Card");
            Assert.IsType<frmIdCard>(form);
            // The blood group choices must be exactly AppHelper.BloodGroups, in the same order.
            Assert.Equal(AppHelper.BloodGroups, Field<ComboBox>(form, "cmbBloodGroup").Items.Cast<string>());
            Save(form, "txtStudentName", "Asha Verma", "txtFatherName", "R Verma", "txtClass", "5", "txtSection", "A", "txtRollNo", "7", "txtAdmissionNo", "A-101",
                "cmbBloodGroup", "O+", "txtMobile", "9876543210", "txtAddress", "12 Lake Road", "dtpIssue", "2025-04-01");
            Save(form, "txtStudentName", "Kabir Das", "txtClass", "6", "txtAdmissionNo", "A-205", "cmbBloodGroup", "AB-");

            // The edited box here is a combo, so Save sets its text to another blood group.
            FindDeleteEdit(form, "dgvCard", "StudentName", "kabir", "Kabir Das", "Asha Verma", "cmbBloodGroup", "O+", "B+");
            Assert.Equal(Said("Id Card"), Messages);
            Assert.Equal(new[] { "Asha Verma|R Verma|5|A|7|A-101|B+|9876543210|12 Lake Road|2025-04-01" },
                Rows("SELECT StudentName, FatherName, ClassName, Section, RollNo, AdmissionNo, BloodGroup, Mobile, Address, IssueDate FROM ID_Card WHERE IsDeleted=0"));
            Assert.Equal(new[] { "Kabir Das|6|A-205|AB-" }, Rows("SELECT StudentName, ClassName, AdmissionNo, BloodGroup FROM ID_Card WHERE IsDeleted=1"));
        }

        // The rules the five screens share, each shown once.

        [Fact]
        public void Save_NeedsTheName_AndDelete_NeedsAPickedRecord()
        {
            Form form = Open("Id Card");
            // A name of only spaces counts as missing, so this save is refused with a message.
            Save(form, "txtStudentName", "  ", "txtClass", "5", "txtAdmissionNo", "A-1");
            // Nothing is picked, so the delete does nothing and gives no message.
            Invoke(form, "btnDelete_Click");
            Save(form, "txtStudentName", "Asha");
            Invoke(form, "btnDelete_Click");
            // Only two messages appear, so neither delete produced one.
            Assert.Equal(new[] { "Student Name required", "Id Card Saved ✔" }, Messages);
            // The second delete came after a save, which leaves nothing picked, so the one record
            // is still there with IsDeleted=0.
            Assert.Equal(new[] { "Asha|0" }, Rows("SELECT StudentName, IsDeleted FROM ID_Card"));
        }

        [Fact]
        public void AfterSaveUpdateOrDelete_TheScreenIsClear_SoTheNextSaveAddsARecord()
        {
            Form form = Open("Transfer Certificate");
            // After the save, the name box is empty again.
            Save(form, "txtStudentName", "Asha", "txtReason", "Moving");
            Assert.Equal("", Field<TextBox>(form, "txtStudentName").Text);
            ClickRow(form, "dgvTC", "StudentName", "Asha");
            // The row was clicked first, so this save updates that record's reason and then clears
            // the form.
            Save(form, "txtReason", "Moved");
            Assert.Equal("", Field<TextBox>(form, "txtReason").Text);
            // Nothing is picked after the update, so this adds a new record instead of overwriting
            // the first.
            Save(form, "txtStudentName", "Kabir");
            ClickRow(form, "dgvTC", "StudentName", "Kabir");
            Invoke(form, "btnDelete_Click");
            // The first delete already cleared the pick, so this second one does nothing.
            Invoke(form, "btnDelete_Click");
            Save(form, "txtStudentName", "Meera");
            // Three records in the order they were added: the first updated, the second deleted
            // with no reason, and the third added after the deletes.
            Assert.Equal(new[] { "Asha|Moved|0", "Kabir||1", "Meera||0" },
                Rows("SELECT StudentName, Reason, IsDeleted FROM Transfer_Certificate ORDER BY CertificateId"));
        }

        public override void Dispose()
        {
            // The tracked dashboards are disposed before the base class cleans up.
            dashboards.ForEach(d => d.Dispose());
            base.Dispose();
        }
    }
}
