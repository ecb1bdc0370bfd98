/*
 * Tests sync against an ApiServer started per test, whose BaseUrl the constructor writes into
 * SystemSettings.ApiBaseUrl. The database starts with two students, S1 not yet synced and S2
 * already synced, plus one staff member. One test uses the dashboard's Sync button, then repeats
 * it after the server is disposed. The other calls SyncManager.RunStudentSyncAsync directly and
 * pumps the message loop until it completes.
 */
using System.Data;
using System.Reflection;
using EldaNix;
using ObneTo.Services;
using StandIns;
using Xunit;
using Db = EldaNix.AppMasterHelper.Database;

namespace ObneTo.Tests
{
    /// <summary>Cloud sync: the dashboard's Sync button and the background sync, against the school's server stand-in.</summary>
    public class SyncTests : ProgramTest
    {
        /// <summary>
        /// The field initializer runs before the constructor, so BaseUrl is ready to be stored.
        /// </summary>
        private readonly ApiServer server = ApiServer.Start();

        public SyncTests()
        {
            Program.Start().Dispose();
            LoginAs("1", "admin");
            Db.ExecuteNonQuery("UPDATE SystemSettings SET ApiBaseUrl = @u;", ("@u", server.BaseUrl));
            // IsSynced 0 leaves S1 waiting to upload, while S2 starts marked as synced.
            Db.ExecuteNonQuery(@"INSERT INTO Students (StudentId, StudentName, Class, Phone, IsSynced) VALUES
                ('S1', 'Asha Rao', '5', '9000000001', 0), ('S2', 'Vikram Sen', '6', '9000000002', 1);");
            Db.ExecuteNonQuery("INSERT INTO Staff (StaffId, FullName, Designation) VALUES ('STF0001', 'Meena Iyer', 'Teacher');");
        }

        /// <summary>
        /// The background sync stops and the dashboards close before the server is disposed, so no
        /// sync is left running against it.
        /// </summary>
        public override void Dispose()
        {
            BackgroundSyncService.Stop();
            Application.OpenForms.OfType<frmDashboard>().ToList().ForEach(d => d.Dispose());
            server.Dispose();
            base.Dispose();
        }

        private static frmDashboard Dashboard()
        {
            var dash = new frmDashboard();
            dash.Show();
            Application.DoEvents();
            return dash;
        }

        /// <summary>
        /// Loops with no timeout, so a condition that never turns true hangs the test. DoEvents
        /// lets work posted back to the UI thread run.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            while (!done()) { Application.DoEvents(); Thread.Sleep(10); }
        }

        private static List<object> Values(List<Dictionary<string, object>> rows, string column) => rows.Select(r => r[column]).ToList();

        [Fact]
        public void SyncButton_SendsTheStudentAndStaffRows_AndReportsAFailureWhenTheServerIsDown()
        {
            var dash = Dashboard();
            var button = Field<Button>(dash, "btnSync");
            Invoke(dash, "btnSync_Click");
            // The button's return to enabled marks the end of the sync run.
            Pump(() => button.Enabled);

            Assert.Contains("✅ Data Synced Successfully!", Messages);
            // The button uploads both students, including S2, which is already marked synced.
            Assert.Equal(new object[] { "Asha Rao", "Vikram Sen" }, Values(server.Uploaded("students"), "StudentName"));
            Assert.Equal(new object[] { "Meena Iyer" }, Values(server.Uploaded("teachers"), "FullName"));
            // A column with no value arrives as null, for example Asha's Email.
            Assert.Null(server.Uploaded("students")[0]["Email"]);

            server.Dispose();
            Invoke(dash, "btnSync_Click");
            Pump(() => button.Enabled);
            // With the server gone, both the message and the status label report the failure, and
            // the button still becomes enabled again.
            Assert.Contains("Sync failed!\n\nError: Upload to the cloud server failed.", Messages);
            Assert.Equal("❌ Sync Failed!", Field<ToolStripStatusLabel>(dash, "lblStatus").Text);
        }

        [Fact]
        public void BackgroundSync_StartsWithTheDashboard_UploadsAProfileEdit_KeepsTheRollNumber_AndStoresADownloadedOne()
        {
            Form adm = OpenModule("Admission", out _);
            // Opening the dashboard through OpenModule has already set the background sync's
            // timer.
            Assert.NotNull(typeof(BackgroundSyncService).GetField("_timer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            Field<TextBox>(adm, "txtStudentName").Text = "Ravi Kumar";
            Field<ComboBox>(adm, "cmbGender").SelectedItem = "Male";
            Field<ComboBox>(adm, "cmbClass").Text = "5";
            Field<ComboBox>(adm, "cmbSection").SelectedItem = "B";
            Field<TextBox>(adm, "txtRollNo").Text = "7";
            Field<TextBox>(adm, "txtPhone").Text = "9876543210";
            Invoke(adm, "btnSave_Click");
            string ravi = Db.ExecuteScalar<string>("SELECT StudentId FROM Students WHERE StudentName = 'Ravi Kumar'");
            // The held row is what the server returns on the next download. S9 does not yet exist
            // in the local database.
            server.Hold("students", new[] { new { StudentId = "S9", StudentName = "Kiran Das", Class = "7", Phone = "9000000009" } });
            // Runs one sync pass to completion without waiting for the timer.
            void Pass() { var run = SyncManager.RunStudentSyncAsync(); Pump(() => run.IsCompleted); }
            Pass();

            Form profile = OpenModule("Profile", out _);
            var grid = Field<DataGridView>(profile, "dgvStudents");
            int row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["StudentId"].Value.ToString() == ravi).Index;
            Invoke(profile, "dgvStudents_CellClick", new DataGridViewCellEventArgs(0, row));
            Field<TextBox>(profile, "txtPhone").Text = "9111111111";
            Invoke(profile, "btnUpdate_Click");
            Pass();

            // The passes upload only unsynced rows: S1 and the new Ravi first, then Ravi again
            // after his edit. S2 is never sent.
            Assert.Equal(new object[] { "S1", ravi, ravi }, Values(server.Uploaded("students"), "StudentId"));
            Assert.Equal("9111111111", server.Uploaded("students").Last()["Phone"]);
            var rows = Db.GetDataTable("SELECT StudentId, StudentName, Phone, RollNo, IsSynced FROM Students ORDER BY StudentName").AsEnumerable()
                .Select(r => string.Join(" ", r.ItemArray));
            // Every row ends with IsSynced 1. Ravi keeps roll number 7 through upload and edit,
            // and S9, stored from the download, has no RollNo.
            Assert.Equal(new[] { "S1 Asha Rao 9000000001  1", "S9 Kiran Das 9000000009  1", $"{ravi} Ravi Kumar 9111111111 7 1", "S2 Vikram Sen 9000000002  1" }, rows);
        }
    }
}
