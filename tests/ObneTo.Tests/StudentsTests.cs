/*
 * Drives the student screens through the dashboard as a logged-in admin would. Admission writes
 * rows into Students, and the Student List, Profile, Promotion and Reports screens are then
 * checked against those rows. The tests expect Students to start empty, so generated IDs begin at
 * STU0001. Fill and Admit enter students in class 5, section B. Rows and ExecuteScalar then read
 * the database directly to confirm what the forms stored.
 */
using System.Data;
using EldaNix;
using ObneTo.Forms;
using Xunit;

namespace ObneTo.Tests
{
    public class StudentsTests : ProgramTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this setup runs before every test. The
        /// login window Start returns is disposed at once, and the screens are opened through
        /// OpenModule instead.
        /// </summary>
        public StudentsTests()
        {
            Program.Start().Dispose();
            LoginAs("1", "admin");
        }

        /// <summary>
        /// Returns the whole result of a query on the program's database, so tests can check what
        /// the forms wrote.
        /// </summary>
        private static DataTable Rows(string sql) => AppMasterHelper.Database.GetDataTable(sql);

        /// <summary>Fills the Admission form as a user does (class "5", section B) and saves it.</summary>
        private static void Fill(Form adm, string name, string gender, string phone = "9876543210")
        {
            Field<TextBox>(adm, "txtStudentName").Text = name;
            Field<ComboBox>(adm, "cmbGender").SelectedItem = gender;
            Field<ComboBox>(adm, "cmbClass").Text = "5";
            Field<ComboBox>(adm, "cmbSection").SelectedItem = "B";
            // A Male and a Female student admitted together get different roll numbers, 1 and 2.
            Field<TextBox>(adm, "txtRollNo").Text = gender == "Male" ? "1" : "2";
            Field<TextBox>(adm, "txtPhone").Text = phone;
            // Saves through the form's own click handler. The form stays open, so a later Fill on
            // the same form admits another student.
            Invoke(adm, "btnSave_Click");
        }

        /// <summary>
        /// Takes names and genders as alternating pairs. For example, ("Ravi Kumar","Male","Asha
        /// Devi","Female") gives Fill calls at i=0 and i=2. The argument count must be even.
        /// </summary>
        private void Admit(params string[] nameGender)
        {
            Form adm = OpenModule("Admission", out frmDashboard dash);
            for (int i = 0; i < nameGender.Length; i += 2) Fill(adm, nameGender[i], nameGender[i + 1]);
            dash.Dispose();
        }

        [Fact]
        public void Admission_SavesStudents_ThatStudentListProfileAndReportsShow()
        {
            Form adm = OpenModule("Admission", out frmDashboard dash);
            Assert.IsType<frmAdmission>(adm);
            // A blank 40×50 bitmap gives the save a photo, and the later PhotoPath check expects
            // it to exist as a file.
            Field<PictureBox>(adm, "picPhoto").Image = new Bitmap(40, 50);
            Fill(adm, "Ravi Kumar", "Male");
            Fill(adm, "Asha Devi", "Female");
            dash.Dispose();

            // Each successful save shows one such message, so a count of two means both students
            // were saved.
            Assert.Equal(2, Messages.Count(m => m.StartsWith("✅ Student admitted")));
            DataRow ravi = Rows("SELECT * FROM Students WHERE StudentName = 'Ravi Kumar'").Rows[0];
            // Ravi was saved first, so he gets the first generated ID and Asha gets STU0002.
            Assert.Equal("STU0001", ravi["StudentId"]);
            // IsDeleted is compared as 0L because SQLite hands integers back as 64-bit values, and
            // the tuple comparison is type-sensitive.
            Assert.Equal(("5", "B", "1", "Male", 0L), (ravi["Class"], ravi["Section"], ravi["RollNo"], ravi["Gender"], ravi["IsDeleted"]));
            // AdmissionDate is stored as yyyy-MM-dd text for the day of the save.
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), ravi["AdmissionDate"]);
            Assert.True(File.Exists(ravi["PhotoPath"].ToString()));

            Form list = OpenModule("Student List", out dash);
            var grid = Field<DataGridView>(list, "dgvStudents");
            Assert.Equal(2, grid.Rows.Count);
            // Setting the search text filters the grid with no button press, leaving only Asha's
            // row.
            Field<TextBox>(list, "txtSearch").Text = "Asha";
            Assert.Equal("STU0002", Assert.Single(grid.Rows.Cast<DataGridViewRow>()).Cells["StudentId"].Value);
            dash.Dispose();

            Form profile = OpenModule("Profile", out dash);
            Assert.Equal(2, Field<DataGridView>(profile, "dgvStudents").Rows.Count);
            Invoke(profile, "dgvStudents_CellClick", new DataGridViewCellEventArgs(0, 1)); // sorted by name: Ravi second
            Assert.Equal("STU0001", Field<TextBox>(profile, "txtStudentId").Text);
            Assert.NotNull(Field<PictureBox>(profile, "picPhoto").Image);
            dash.Dispose();

            Form reports = OpenModule("Reports", out dash);
            // The report has one row per class. Both students are in class 5, so that row holds a
            // total of 2, with one boy and one girl, as longs.
            DataRow totals = Assert.Single(Field<DataTable>(reports, "reportTable").Rows.Cast<DataRow>());
            Assert.Equal(("5", 2L, 1L, 1L), (totals["Class"], totals["Total Students"], totals["Boys"], totals["Girls"]));
            dash.Dispose();
        }

        [Fact]
        public void Admission_RefusesMissingRequiredFields_ADuplicateId_AndADuplicateStudent()
        {
            Form first = OpenModule("Admission", out frmDashboard dash1);
            Form second = OpenModule("Admission", out frmDashboard dash2);
            // Three refused saves follow: an empty name, an empty phone, and finally a two-digit
            // phone together with the class placeholder. Each refusal shows the required-fields
            // warning and writes nothing.
            Fill(first, "", "Male");
            Fill(first, "Ravi", "Male", phone: "");
            Field<TextBox>(first, "txtPhone").Text = "98";
            Field<ComboBox>(first, "cmbClass").Text = "Select / Enter Class"; // the class combo's placeholder
            Invoke(first, "btnSave_Click");
            Assert.Equal(3, Messages.Count(m => m.StartsWith("⚠ Please fill required fields")));
            Assert.Empty(Rows("SELECT * FROM Students").Rows);

            // Both forms get identical values in the three ID boxes, for example "12txtAadhaar".
            // The second student therefore clashes with the first on these fields as well as on
            // the phone.
            foreach (Form adm in new[] { first, second })
                foreach (string id in new[] { "txtAadhaar", "txtSRN", "txtApaar" }) Field<TextBox>(adm, id).Text = "12" + id;
            Fill(first, "Ravi", "Male");
            Fill(second, "Ravi K", "Male"); // opened before the first save: the same generated ID
            // The second form had generated STU0001 before the first save, so the ID check refuses
            // it before anything reaches the database.
            Assert.Contains(Messages, m => m.StartsWith("⚠ Student ID STU0001 already exists"));
            Invoke(second, "btnSave_Click"); // a new ID, but the same ids and phone as Ravi's
            // This time the insert itself fails, and the constraint error text appears inside the
            // Save failed message. Only Ravi's row remains.
            Assert.Contains(Messages, m => m.StartsWith("❌ Save failed") && m.Contains("UNIQUE"));
            Assert.Equal("Ravi", Assert.Single(Rows("SELECT * FROM Students").Rows.Cast<DataRow>())["StudentName"]);
            dash1.Dispose();
            dash2.Dispose();
        }

        [Fact]
        public void Profile_Update_SavesTheEditedStudent()
        {
            Admit("Ravi Kumar", "Male");
            Form profile = OpenModule("Profile", out frmDashboard dash);
            // Row 0 is the only student, Ravi. Clicking it loads his data into the edit fields
            // before two of them are changed.
            Invoke(profile, "dgvStudents_CellClick", new DataGridViewCellEventArgs(0, 0));
            Field<TextBox>(profile, "txtPhone").Text = "9000000001";
            Field<TextBox>(profile, "txtFather").Text = "Mohan Kumar";
            Invoke(profile, "btnUpdate_Click");
            dash.Dispose();

            Assert.Contains("✅ Profile updated successfully!", Messages);
            DataRow row = Rows("SELECT * FROM Students").Rows[0];
            // Class is checked as well, to show that a field left unedited keeps its saved value.
            Assert.Equal(("9000000001", "Mohan Kumar", "5"), (row["Phone"], row["FatherName"], row["Class"]));
        }

        [Fact]
        public void Promotion_PromotesByMinimumPercent_RecordsIt_AndOpensTheProfile()
        {
            Admit("Ravi Kumar", "Male", "Asha Devi", "Female");
            // Two semesters of marks per student: Ravi has 20 then 75, and Asha has 90 then 30.
            AppMasterHelper.Database.ExecuteNonQuery(@"INSERT INTO StudentMarks (StudentId, Semester, Percentage)
                VALUES ('STU0001', 1, 20), ('STU0001', 2, 75), ('STU0002', 1, 90), ('STU0002', 2, 30);");
            Form promo = OpenModule("Promotion", out frmDashboard dash);
            var grid = Field<DataGridView>(promo, "dgvPromotion");
            Field<ComboBox>(promo, "cmbFromClass").Text = "5";
            Invoke(promo, "btnLoad_Click");
            // NewPercent shows each student's semester 2 value with two decimals. It is neither
            // the average (47.50, 60.00) nor the best mark.
            Assert.Equal(new[] { "75.00", "30.00" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["NewPercent"].Value));

            Field<RadioButton>(promo, "rdoPercent").Checked = true;
            Field<TextBox>(promo, "txtMinPercent").Text = "40";
            // With a 40 minimum, Ravi's 75 is selected and Asha's 30 is not, so exactly one
            // student is promoted.
            Invoke(promo, "btnAutoSelect_Click");
            Field<ComboBox>(promo, "cmbToClass").SelectedItem = "6";
            Invoke(promo, "btnPromote_Click");

            Assert.Contains("✅ 1 Students Promoted Successfully!", Messages);
            Assert.Equal("6", AppMasterHelper.Database.ExecuteScalar<string>("SELECT Class FROM Students WHERE StudentId='STU0001'"));
            Assert.Equal("5", AppMasterHelper.Database.ExecuteScalar<string>("SELECT Class FROM Students WHERE StudentId='STU0002'"));
            // The promotion is logged once, with the from and to classes and the type Percent that
            // matches the chosen radio button.
            DataRow log = Assert.Single(Rows("SELECT * FROM StudentPromotions").Rows.Cast<DataRow>());
            Assert.Equal(("STU0001", "5", "6", "Percent"), (log["StudentId"], log["FromClass"], log["ToClass"], log["PromotionType"]));

            Field<ComboBox>(promo, "cmbFromClass").Text = "6";
            Invoke(promo, "btnLoad_Click");
            // Ravi is now the only student in class 6. Double-clicking his row opens his profile
            // inside the dashboard's panelContainer.
            Invoke(promo, "dgvPromotion_CellDoubleClick", new DataGridViewCellEventArgs(1, 0));
            // DoEvents lets the profile screen finish loading before its fields are read.
            Application.DoEvents();
            var profile = Field<Panel>(dash, "panelContainer").Controls.OfType<frmProfile>().Single();
            Assert.Equal(("STU0001", "Ravi Kumar", "6"),
                (Field<TextBox>(profile, "txtStudentId").Text, Field<TextBox>(profile, "txtStudentName").Text, Field<ComboBox>(profile, "cmbClass").Text));
            dash.Dispose();
        }

        [Fact]
        public void Promotion_WithNothingSelected_PromotesNobody()
        {
            Admit("Ravi Kumar", "Male");
            Form promo = OpenModule("Promotion", out frmDashboard dash);
            Field<ComboBox>(promo, "cmbFromClass").Text = "5";
            Invoke(promo, "btnLoad_Click");
            Field<ComboBox>(promo, "cmbToClass").SelectedItem = "6";
            // No rows are ticked and auto-select never ran. Promote must therefore stop with a
            // warning, leaving Class unchanged and writing no log row.
            Invoke(promo, "btnPromote_Click");
            dash.Dispose();

            Assert.Contains("Please select at least one student to promote.", Messages);
            Assert.Equal(0, Rows("SELECT * FROM StudentPromotions").Rows.Count);
            Assert.Equal("5", AppMasterHelper.Database.ExecuteScalar<string>("SELECT Class FROM Students"));
        }
    }
}
