using System.Data;
using System.Reflection;
using EldaNix;
using ObneTo.Services;
using StandIns;
using Xunit;
using Db = EldaNix.AppMasterHelper.Database;

namespace ObneTo.Tests
{
    /// <summary>Cloud sync: the dashboard's Sync button and the background sync, against the cloud server stand-in.</summary>
    public class SyncTests : ProgramTest
    {
        private readonly CloudServer server = CloudServer.Start();

        public SyncTests()
        {
            Program.Start().Dispose();
            LoginAs("1", "admin");
            Db.ExecuteNonQuery("UPDATE SystemSettings SET ApiBaseUrl = @u;", ("@u", server.BaseUrl));
            Db.ExecuteNonQuery(@"INSERT INTO Students (StudentId, StudentName, Class, Phone, IsSynced) VALUES
                ('S1', 'Asha Rao', '5', '9000000001', 0), ('S2', 'Vikram Sen', '6', '9000000002', 1);");
            Db.ExecuteNonQuery("INSERT INTO Staff (StaffId, FullName, Designation) VALUES ('STF0001', 'Meena Iyer', 'Teacher');");
        }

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
            Pump(() => button.Enabled);

            Assert.Contains("✅ Data Synced Successfully!", Messages);
            Assert.Equal(new object[] { "Asha Rao", "Vikram Sen" }, Values(server.Uploaded("students"), "StudentName"));
            Assert.Equal(new object[] { "Meena Iyer" }, Values(server.Uploaded("teachers"), "FullName"));
            Assert.Null(server.Uploaded("students")[0]["Email"]);

            server.Dispose();
            Invoke(dash, "btnSync_Click");
            Pump(() => button.Enabled);
            Assert.Contains("Sync failed!\n\nError: Upload to the cloud server failed.", Messages);
            Assert.Equal("❌ Sync Failed!", Field<ToolStripStatusLabel>(dash, "lblStatus").Text);
        }

        [Fact]
        public void BackgroundSync_StartsWithTheDashboard_UploadsChangedStudents_MarksThemSynced_AndStoresADownloadedOne()
        {
            Dashboard();
            Assert.NotNull(typeof(BackgroundSyncService).GetField("_timer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));

            server.Hold("students", new[] { new { StudentId = "S9", StudentName = "Kiran Das", Class = "7", Phone = "9000000009" } });
            var run = SyncManager.RunStudentSyncAsync();
            Pump(() => run.IsCompleted);

            Assert.Equal(new object[] { "S1" }, Values(server.Uploaded("students"), "StudentId"));
            var rows = Db.GetDataTable("SELECT StudentId, StudentName, IsSynced FROM Students ORDER BY StudentId").AsEnumerable()
                .Select(r => $"{r["StudentId"]} {r["StudentName"]} {r["IsSynced"]}");
            Assert.Equal(new[] { "S1 Asha Rao 1", "S2 Vikram Sen 1", "S9 Kiran Das 1" }, rows);
        }
    }
}
