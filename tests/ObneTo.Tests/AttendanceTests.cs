/*
 * Exercises student and staff attendance, the attendance report and face recognition through the
 * dashboard. Tests seed Students and Staff rows with SQL, then check the forms, the recorded
 * messages and the attendance rows stored in the database. Asynchronous results are awaited with
 * WaitFor, which pumps the message loop. A Save dialog is answered by a WinForms timer that fills
 * in its file name through reflection. Input arrives through a camera directory named by an
 * environment variable, BiometricHelper.SimulateScan, drawn face bitmaps, and a mail server
 * started by one test while online mode is on.
 */
using System.Data;
using System.Drawing.Drawing2D;
using System.Reflection;
using ClosedXML.Excel;
using EldaNix;
using EldaNix.Helpers;
using Xunit;

namespace ObneTo.Tests
{
    public class AttendanceTests : ProgramTest
    {
        /// <summary>
        /// Formatted as yyyy-MM-dd to match the AttendanceDate values the queries compare against
        /// and the date the staff report shows.
        /// </summary>
        private static string Today => DateTime.Today.ToString("yyyy-MM-dd");

        /// <summary>
        /// Each test starts the program and logs in under the admin role before it opens any
        /// module.
        /// </summary>
        public AttendanceTests()
        {
            Program.Start().Dispose();
            LoginAs("U1", "admin");
        }

        public override void Dispose()
        {
            // IsOnlineMode is static, so it is switched back off here to keep the mail test's
            // setting from reaching later tests.
            AppHelper.IsOnlineMode = false;
            base.Dispose();
        }

        private static void Sql(string sql) => AppMasterHelper.Database.ExecuteNonQuery(sql);
        private static DataTable Rows(string sql) => AppMasterHelper.Database.GetDataTable(sql);

        /// <summary>
        /// The rows are inserted out of roll order (3, 1, 2), so the grid's 1, 2, 3 order must come
        /// from the form, not from insertion. All three share section A and the given class, and
        /// each has a parent email and phone.
        /// </summary>
        private static void AddStudents(string cls) => Sql($@"INSERT INTO Students (StudentId, StudentName, Class, Section, RollNo, Email, Phone, IsDeleted) VALUES
            ('2025003', 'Chitra Nair', '{cls}', 'A', '3', 'chitra.parent@example.com', '9000000003', 0),
            ('2025001', 'Aarav Shah', '{cls}', 'A', '1', 'aarav.parent@example.com', '9000000001', 0),
            ('2025002', 'Bela Singh', '{cls}', 'A', '2', 'bela.parent@example.com', '9000000002', 0);");

        /// <summary>
        /// Three staff whose Subjects values the staff screens show as Department.
        /// </summary>
        private static void AddStaff() => Sql(@"INSERT INTO Staff (StaffId, FullName, Designation, Subjects, IsDeleted) VALUES
            ('S001', 'Asha Rao', 'PGT', 'Maths', 0), ('S002', 'Ravi Kumar', 'TGT', 'Science', 0), ('S003', 'Sunil Das', 'Clerk', 'Office', 0);");

        /// <summary>
        /// Polls every 50 ms until done returns true or the time runs out. Application.DoEvents
        /// processes queued window messages, such as timer ticks, on this thread. A timeout returns
        /// silently and leaves the next assertion to fail.
        /// </summary>
        private static void WaitFor(Func<bool> done, int seconds = 20)
        {
            for (var end = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < end; Thread.Sleep(50))
                Application.DoEvents();
        }

        /// <summary>Answers Save dialogs with the given path, as a user typing it and clicking Save, until disposed.</summary>
        private static IDisposable AnswerSaveDialogs(string path)
        {
            // A WinForms timer ticks through this thread's message loop, so it still fires while
            // the modal Save dialog runs its own loop inside the export handler.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Finds the visible dialog window by its class name; ticks before the dialog opens
                // do nothing.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                if (dialog == null) return;
                const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                // Reflection reads private fields: the window's owning FileDialog, then that
                // dialog's file-name combo box and Save button, which are typed into and clicked
                // as a user would.
                object owner = dialog.GetType().GetField("owner", flags).GetValue(dialog);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(owner)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(owner)).PerformClick();
            };
            timer.Start();
            // Disposing the returned timer stops it, which is why the export call is wrapped in
            // using.
            return timer;
        }

        [Fact]
        public void StudentAttendance_SaveAllWithOneAbsent_MailsThatParent_IsReportedAndExported()
        {
            // The test's mail server host becomes the mail provider in SystemSettings, and online
            // mode is turned on, so absence mail goes to that server.
            using var mail = StandIns.MailServer.Start();
            Sql($"UPDATE SystemSettings SET Email = 'office@school.example', MailAppPassword = 'app-password', MailProvider = '{mail.Host}';");
            AppHelper.IsOnlineMode = true;
            var form = OpenModule("Student Attendance", out frmDashboard dash);
            Assert.IsType<frmStudentAttendance>(form);
            var cmbClass = Field<ComboBox>(form, "cmbClass");
            // Item 1 is used as the class, matching the SelectedIndex set below.
            string cls = cmbClass.Items[1].ToString();
            AddStudents(cls);
            // A section B student of the same class, who must not appear among the three loaded
            // rows.
            Sql($"INSERT INTO Students (StudentId, StudentName, Class, Section, RollNo, IsDeleted) VALUES ('2025004', 'Dev Rao', '{cls}', 'B', '1', 0);");
            cmbClass.SelectedIndex = 1;
            Invoke(form, "btnLoadStudents_Click");
            var grid = Field<DataGridView>(form, "dgvAttendance");
            Assert.Equal(new[] { "Aarav Shah", "Bela Singh", "Chitra Nair" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["StudentName"].Value));

            // Marks the second row (roll 2) Absent; the other rows are saved as Present.
            grid.Rows[1].Cells["Status"].Value = "Absent";
            // The save button must sit inside panel1, and it is clicked with PerformClick rather
            // than by invoking its handler.
            Assert.Contains(Field<Button>(form, "btnSave"), Field<Panel>(form, "panel1").Controls.Cast<Control>());
            Field<Button>(form, "btnSave").PerformClick();

            Assert.Contains("✅ Attendance saved successfully!\nAbsent emails sent to parents only.", Messages);
            // Ordered by StudentId, so the statuses line up with 2025001, 2025002 and 2025003.
            var saved = Rows($"SELECT StudentId, Status FROM StudentAttendance WHERE AttendanceDate = '{Today}' ORDER BY StudentId;");
            Assert.Equal(new[] { "Present", "Absent", "Present" }, saved.AsEnumerable().Select(r => r["Status"].ToString()));
            // Only the absent student gets a Notification_Log entry, and exactly one mail goes to
            // that student's parent address.
            Assert.Equal("2025002", Rows("SELECT StudentId FROM Notification_Log;").Rows.Cast<DataRow>().Single()[0]);
            var sent = mail.Messages.Single();
            Assert.Equal(("bela.parent@example.com", "Absent Notification - Sample Academy"), (sent.To, sent.Subject));
            Assert.Contains("Bela Singh was marked ABSENT today", sent.Body);

            var report = OpenModule("Attendance Report", out frmDashboard dash2);
            // The same class with no status filter gives all three saved rows and the summary
            // counts.
            Field<ComboBox>(report, "cmbClass").SelectedIndex = 1;
            Invoke(report, "btnShow_Click");
            var dgv = Field<DataGridView>(report, "dgvReport");
            Assert.Equal(3, dgv.Rows.Count);
            Assert.Equal("Present: 2 | Absent: 1 | Late: 0 | Leave: 0 | Total: 3", Field<Label>(report, "lblSummary").Text);
            // Filtering to Absent leaves one row.
            Field<ComboBox>(report, "cmbStatusFilter").SelectedItem = "Absent";
            Invoke(report, "btnShow_Click");
            Assert.Equal("Bela Singh", dgv.Rows.Cast<DataGridViewRow>().Single().Cells["Student"].Value);

            string file = Path.GetFullPath("AttendanceReport.xlsx");
            // btnExport_Click opens a Save dialog and waits for it to close; the timer types the
            // full path and clicks Save meanwhile.
            using (AnswerSaveDialogs(file))
                Invoke(report, "btnExport_Click");
            Assert.Contains("Export Complete ✅", Messages);
            // The only exported student is expected in row 2, column 2 of the first worksheet.
            using (var book = new XLWorkbook(file))
                Assert.Equal("Bela Singh", book.Worksheet(1).Cell(2, 2).GetString());
            dash.Dispose();
            dash2.Dispose();
        }

        [Fact]
        public void StudentAttendance_RowSave_UpsertsOnTheDay_LogsLate_ViewAllAndDeleteByClassAndDate()
        {
            var form = (frmStudentAttendance)OpenModule("Student Attendance", out frmDashboard dash);
            var cmbClass = Field<ComboBox>(form, "cmbClass");
            AddStudents(cmbClass.Items[1].ToString());
            cmbClass.SelectedIndex = 1;
            Invoke(form, "btnLoadStudents_Click");
            var grid = Field<DataGridView>(form, "dgvAttendance");
            // Clicking a cell in the grid's per-row button column saves just that row.
            int saveColumn = grid.Columns["btnSave"].Index;

            // Saving one student twice on the same day must leave one row, not two, as the Single
            // below checks.
            foreach (string status in new[] { "Present", "Late" })
            {
                grid.Rows[0].Cells["Status"].Value = status;
                Invoke(form, "DgvAttendance_CellClick", new DataGridViewCellEventArgs(saveColumn, 0));
                var button = grid.Rows[0].Cells["btnSave"].Style;
                // Right after the click the button turns Green, then it is expected to settle to
                // LightGreen; WaitFor pumps messages until it does.
                Assert.Equal(Color.Green, button.BackColor);
                WaitFor(() => button.BackColor == Color.LightGreen);
            }

            var row = Rows($"SELECT Status, Remarks FROM StudentAttendance WHERE StudentId = '2025001' AND AttendanceDate = '{Today}';");
            Assert.Equal("Late", row.Rows.Cast<DataRow>().Single()["Status"]);
            // A Late save stores a remark beginning "Late - ".
            Assert.StartsWith("Late - ", row.Rows[0]["Remarks"].ToString());
            // Only the Late save is logged as a notification; the Present save logs none.
            Assert.Equal("Attendance LATE", Rows("SELECT NotificationType FROM Notification_Log;").Rows.Cast<DataRow>().Single()[0]);

            // View All loads the one stored record back into the grid.
            Invoke(form, "btnViewAll_Click");
            Assert.Contains("Loaded 1 attendance records.", Messages);
            Assert.Equal("Late", grid.Rows.Cast<DataGridViewRow>().Single().Cells["Status"].Value);
            // Delete removes the records for the selected class and date, which here is the single
            // row.
            Invoke(form, "btnDelete_Click");
            Assert.Contains("1 records deleted.", Messages);
            Assert.Empty(Rows("SELECT * FROM StudentAttendance;").Rows);
            dash.Dispose();
        }

        [Fact]
        public void StaffAttendance_ManualRowSave_SummaryAndStaffReport()
        {
            AddStaff();
            var form = OpenModule("Staff Attendance", out frmDashboard dash);
            var grid = Field<DataGridView>(form, "dgvStaffAttendance");
            // The staff rows appear as soon as the form opens, with no load button.
            Assert.Equal(new[] { "Asha Rao", "Ravi Kumar", "Sunil Das" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["StaffName"].Value));
            Assert.Equal("Science", grid.Rows[1].Cells["Department"].Value);

            grid.Rows[1].Cells["Status"].Value = "Absent";
            // Saves rows 0 and 1 only: row 0 keeps its default status, which the summary counts as
            // Present, and row 2 is not saved.
            foreach (int i in new[] { 0, 1 })
                Invoke(form, "DgvStaffAttendance_CellClick", new DataGridViewCellEventArgs(grid.Columns["btnSave"].Index, i));
            var saved = Rows("SELECT StaffId, StaffName, Department, Status, Remarks, Mode FROM StaffAttendance ORDER BY StaffId;");
            // An Absent save stores the remark "Absent - Not reported" with Mode Manual.
            Assert.Equal(new object[] { "S002", "Ravi Kumar", "Science", "Absent", "Absent - Not reported", "Manual" }, saved.Rows[1].ItemArray);

            Invoke(form, "btnSummary_Click");
            Assert.Equal("Present: 1 | Absent: 1 | Late: 0 | Leave: 0", Field<Label>(form, "lblSummary").Text);

            var report = OpenModule("Attendance Report", out frmDashboard dash2);
            // Report type index 1 switches to the staff report, and the search narrows it to one
            // person.
            Field<ComboBox>(report, "cmbReportType").SelectedIndex = 1;
            Field<TextBox>(report, "txtSearch").Text = "Ravi";
            Invoke(report, "btnShow_Click");
            var row = Field<DataGridView>(report, "dgvReport").Rows.Cast<DataGridViewRow>().Single();
            // The first five cells hold id, name, department, today's date as text, and status.
            Assert.Equal(new object[] { "S002", "Ravi Kumar", "Science", Today, "Absent" }, row.Cells.Cast<DataGridViewCell>().Take(5).Select(c => c.Value));
            dash.Dispose();
            dash2.Dispose();
        }

        [Fact]
        public void StaffAttendance_QrCodeShownToTheCamera_MarksTheStaffPresent()
        {
            AddStaff();
            string camera = Path.GetFullPath("camera");
            Directory.CreateDirectory(camera);
            // Puts a QR image generated for S002 into the directory that NORDENO_CAMERA_DIR points
            // the form's camera to.
            File.Copy(QRGeneratorHelper.GenerateStaffQR("S002"), Path.Combine(camera, "qr.png"));
            // The variable is process-wide, so the finally block clears it even when an assertion
            // fails.
            Environment.SetEnvironmentVariable("NORDENO_CAMERA_DIR", camera);
            try
            {
                var form = OpenModule("Staff Attendance", out frmDashboard dash);
                // Choosing QR mode starts scanning; WaitFor pumps messages until the status label
                // reports the mark.
                Field<RadioButton>(form, "rbQRCode").Checked = true;
                var status = Field<Label>(form, "lblQRStatus");
                WaitFor(() => status.Text.Contains("marked Present"));

                Assert.Equal("✅ Ravi Kumar marked Present via QR Code", status.Text);
                var row = Rows("SELECT StaffId, Department, Status, Mode FROM StaffAttendance;").Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { "S002", "Science", "Present", "QR" }, row.ItemArray);
                dash.Dispose();
            }
            finally { Environment.SetEnvironmentVariable("NORDENO_CAMERA_DIR", null); }
        }

        [Fact]
        public void StaffAttendance_BiometricAndMobileModes_MarkWithTheirModeAndData()
        {
            AddStaff();
            var form = OpenModule("Staff Attendance", out frmDashboard dash);
            Field<RadioButton>(form, "rbBiometric").Checked = true;
            // A simulated scan for S003 while biometric mode is on marks that staff member
            // Present.
            BiometricHelper.SimulateScan("S003");
            // Switching to mobile mode marks S001 with a GPS position, stored in the first row.
            Field<RadioButton>(form, "rbMobile").Checked = true;

            Assert.Equal("✅ Sunil Das marked Present via Biometric", Field<Label>(form, "lblBioStatus").Text);
            var rows = Rows("SELECT StaffId, Department, Remarks, Mode, PhotoPath, Latitude, Longitude FROM StaffAttendance ORDER BY StaffId;");
            // The mobile row has an empty photo path. Take(5) stops before the coordinates, which
            // are checked by prefix because they are floating-point values.
            Assert.Equal(new object[] { "S001", "Maths", "Mobile GPS", "GPS", "" }, rows.Rows[0].ItemArray.Take(5));
            Assert.StartsWith("28.3", rows.Rows[0]["Latitude"].ToString());
            Assert.StartsWith("76.1", rows.Rows[0]["Longitude"].ToString());
            Assert.Equal(new object[] { "S003", "Office", "Biometric", "Biometric" }, rows.Rows[1].ItemArray.Take(4));
            // The biometric row stores a photo path containing the staff id followed by an
            // underscore.
            Assert.Contains("S003_", rows.Rows[1]["PhotoPath"].ToString());
            dash.Dispose();
        }

        /// <summary>A drawn face the Haar cascade finds; eye spacing and mouth width tell two people apart.</summary>
        private static Bitmap Face(int eyeGap, int mouth)
        {
            // Draws a grey background, a light oval face, a dark half-pie of hair, an eye and brow
            // on each side, a nose and a nostril shade, and a mouth 2 × mouth wide, all centred on
            // x 200.
            var bmp = new Bitmap(400, 400);
            using var g = Graphics.FromImage(bmp);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Returns a grey brush whose three colour components all equal v.
            Brush shade(int v) => new SolidBrush(Color.FromArgb(v, v, v));
            g.Clear(Color.FromArgb(90, 90, 90));
            g.FillEllipse(shade(200), 90, 75, 220, 280);
            g.FillPie(shade(40), 85, 50, 230, 120, 180, 180);
            foreach (int side in new[] { -1, 1 })
            {
                // side is -1 and then 1, so eyeGap 45 centres the eyes at x 155 and x 245.
                g.FillEllipse(shade(50), 200 + side * eyeGap - 24, 178, 48, 24);
                g.FillRectangle(shade(60), 200 + side * eyeGap - 28, 156, 56, 8);
            }
            g.FillRectangle(shade(165), 195, 200, 10, 55);
            g.FillEllipse(shade(140), 178, 257, 44, 16);
            g.FillEllipse(shade(70), 200 - mouth, 290, 2 * mouth, 20);
            return bmp;
        }

        [OpenCvFact]
        public void FaceRecognition_TrainsOnSamples_AndMarksTheRecognisedPersonPresent()
        {
            AddStaff();
            AddStudents("5");
            var form = OpenModule("Face Recognition", out frmDashboard dash);
            Assert.IsType<frmFaceRecognition>(form);
            // No camera exists here, so starting it reports an error, and the rest of the test
            // feeds images through picCamera.
            Invoke(form, "btnStartCamera_Click");
            Assert.Contains("❌ Camera not detected!", Messages);

            var type = Field<ComboBox>(form, "cmbPersonType");
            var person = Field<ComboBox>(form, "cmbPerson");
            var picture = Field<PictureBox>(form, "picCamera");
            var status = Field<Label>(form, "lblStatus");
            (string type, string id, Bitmap face)[] people = { ("Student", "2025002", Face(45, 40)), ("Staff", "S001", Face(55, 28)) };
            // Captures one sample per person: a student drawn with eyeGap 45 and mouth 40, and a
            // staff member with eyeGap 55 and mouth 28.
            foreach (var p in people)
            {
                type.SelectedItem = p.type;
                person.SelectedValue = p.id;
                picture.Image = p.face;
                Invoke(form, "btnCapture_Click");
                Assert.StartsWith("✅ Sample 1 saved for ", status.Text);
            }
            Invoke(form, "btnTrain_Click");
            Assert.Contains("✅ Face model trained successfully!", Messages);

            // Each training face must be recognised as its own person and marked Present; a blank
            // bitmap has no face, so nothing is marked.
            picture.Image = people[1].face;
            Invoke(form, "btnRecognize_Click");
            Assert.Equal("✅ Asha Rao marked Present via Face Recognition", status.Text);
            picture.Image = people[0].face;
            Invoke(form, "btnRecognize_Click");
            Assert.Equal("✅ Bela Singh marked Present via Face Recognition", status.Text);
            picture.Image = new Bitmap(400, 400);
            Invoke(form, "btnRecognize_Click");
            Assert.Equal("⚠ Face not recognised", status.Text);

            // The staff match is stored with Mode Face, and the student row takes its class,
            // section and roll number from Students.
            Assert.Equal(new object[] { "S001", "Present", "Face" }, Rows("SELECT StaffId, Status, Mode FROM StaffAttendance;").Rows[0].ItemArray);
            Assert.Equal(new object[] { "2025002", "5", "A", "2", "Present" },
                Rows("SELECT StudentId, Class, Section, RollNo, Status FROM StudentAttendance;").Rows.Cast<DataRow>().Single().ItemArray);
            dash.Dispose();
        }
    }

    /// <summary>A test that needs OpenCV's native runtime, which is served for x86-64 only: skipped on other machines.
    /// (Not loaded here to find out: OpenCV brings GTK 3, which must not load before WinForms has loaded GTK 2.)</summary>
    public sealed class OpenCvFactAttribute : FactAttribute
    {
        public OpenCvFactAttribute()
        {
            // Setting Skip makes xUnit report the test as skipped instead of running it.
            if (System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture != System.Runtime.InteropServices.Architecture.X64)
                Skip = "OpenCV's native runtime is served for x86-64 only";
        }
    }
}
