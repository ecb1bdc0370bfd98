/*
 * Checks that Program.Start creates the database file with every table
 * DatabaseHelper.GetTableDefinitions lists, and returns a login window that shows with SMS as its
 * OTP mode.
 */
using System.Data;
using EldaNix;
using EldaNix.Helpers;
using Xunit;

namespace ObneTo.Tests
{
    public class StartTests : ProgramTest
    {
        [Fact]
        public void Start_SetsTheDatabaseUp_AndOpensTheLoginWindow()
        {
            using frmLogin login = Program.Start();

            Assert.True(File.Exists(AppMasterHelper.Database.Path));
            var tables = AppMasterHelper.Database.GetDataTable("SELECT name FROM sqlite_master WHERE type = 'table';")
                .AsEnumerable().Select(r => r["name"].ToString()).ToList();
            // Keys starting with idx_ are skipped because the query above lists only entries of
            // type 'table'.
            foreach (string table in DatabaseHelper.GetTableDefinitions().Keys.Where(k => !k.StartsWith("idx_")))
                Assert.Contains(table, tables);

            login.Show();
            Application.DoEvents();
            Assert.True(login.Visible);
            Assert.Equal("SMS", Field<ComboBox>(login, "cboOtpMode").Text);
        }
    }
}
