/*
 * Exercises the super-admin side of the app through its real forms, each test against a database
 * seeded with one owner row and one school user, U1. The tests set private controls through Field
 * and call private event handlers by name through Invoke, then check what the forms did in two
 * ways: the texts collected in Messages and the rows read back with Db. Dialogs that a handler
 * opens are reached through WhenOpens, which gets the action that opens them and, where given,
 * what to do on them. Dashboard sets the super-admin session before building the dashboard, and
 * OpenScreen hosts a module in it and returns the hosted form.
 */
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using EldaNix;
using EldaNix.Helpers;
using ObneTo.Forms;
using Xunit;
using Db = EldaNix.AppMasterHelper.Database;

namespace ObneTo.Tests
{
    /// <summary>The owner's side: each test puts its own SuperAdmin row into its own database.</summary>
    public class SuperAdminTests : ProgramTest
    {
        public SuperAdminTests()
        {
            // The login window returned by Start is disposed at once; only the startup it runs is
            // wanted here, before the session is reset and the rows are seeded.
            Program.Start().Dispose();
            AppSession.Reset();
            // The seeded hash is the plain unsalted hex that Sha gives for "Owner#1". The
            // change-password test compares against that exact string, and the login test expects
            // it to be rewritten as a salted hash.
            Db.ExecuteNonQuery("INSERT INTO SuperAdmin (UserName, PasswordHash) VALUES ('owner', @h)", ("@h", Sha("Owner#1")));
            // School user U1 (school1, password pw1, role Admin) is the row the approval,
            // payment-log and licence tests read UserName and PaymentApproved from.
            Db.ExecuteNonQuery("INSERT INTO UserManagement (UserId, UserName, Password, Role) VALUES ('U1', 'school1', 'pw1', 'Admin')");
        }

        [Fact]
        public void Login_FromTheLoginWindow_OpensTheDashboard_AndClosesTheLoginWindow()
        {
            frmLogin login = Program.Start();
            login.Show();
            // Double-clicking lblSuper opens the super-admin login dialog, and the owner's
            // credentials are entered on it while it is open.
            WhenOpens<frmSuperAdminLogin>(() => Invoke(login, "lblSuper_DoubleClick"), f => SignIn(f, "owner", "Owner#1"));
            // Waits at most 20 × 50 ms = 1 s, pumping messages, for the login window to hide or
            // close after the dashboard appears.
            for (int i = 0; i < 20 && login.Visible; i++) { Thread.Sleep(50); Application.DoEvents(); }

            // Single fails unless exactly one super-admin dashboard is open.
            using var dash = Application.OpenForms.OfType<frmSuperAdminDashboard>().Single();
            Assert.True(dash.Visible);
            Assert.True(login.IsDisposed || !login.Visible);
            Assert.True(AppSession.IsSuperAdmin);
            Assert.Contains("✅ SuperAdmin Login Success", Messages);
            // The unsalted hash kept from before is salted at the login
            Assert.True(HashHelper.VerifyPassword("Owner#1", Db.ExecuteScalar<string>("SELECT PasswordHash FROM SuperAdmin WHERE UserName='owner'"), null));
            // The login window was not declared with using, so it is disposed here by hand.
            login.Dispose();
        }

        [Fact]
        public void Login_RefusesWrongOrEmptyCredentials()
        {
            using var owner = new Form();
            using var login = new frmSuperAdminLogin(owner);
            SignIn(login, "owner", "wrong");
            // Empty fields give the prompt message rather than the invalid-credentials one, as the
            // expected order below shows.
            SignIn(login, "", "");
            // Only the owner row was seeded, so this pair is expected to be refused as well.
            SignIn(login, "SuperAdmin", "CHANGE_ME_PASSWORD");
            // One message per attempt, in call order; a second message from any attempt would
            // break this equality.
            Assert.Equal(new[] { "❌ Invalid SuperAdmin Credentials", "Enter SuperAdmin Username & Password", "❌ Invalid SuperAdmin Credentials" }, Messages);
            Assert.False(AppSession.IsSuperAdmin);
            Assert.Empty(Application.OpenForms.OfType<frmSuperAdminDashboard>());
        }

        [Fact]
        public void Dashboard_OpensEachScreenInside_ChangesTheme_AndItsUserMenuChangesThePassword()
        {
            using var dash = Dashboard();
            // OpenScreen returns the first form in panelContainer. For the next two asserts to
            // pass, each newly opened module must be that first form, not one placed behind the
            // screen opened before it.
            Assert.IsType<frmSubscriptionApprovals>(OpenScreen(dash, "Approval Panel"));
            Assert.IsType<frmSubscriptionSecurity>(OpenScreen(dash, "Subscription Security"));
            Assert.IsType<frmSubscriptionList>(OpenScreen(dash, "Subscription List"));

            Color before = Field<Panel>(dash, "panelMenu").BackColor;
            Invoke(dash, "btnTheme_Click");
            Assert.NotEqual(before, Field<Panel>(dash, "panelMenu").BackColor);

            // Clicking the user label shows a context menu, and OpenMenuItem finds the item by its
            // text among the visible menus.
            Invoke(dash, "lblLoginMenu_Click");
            WhenOpens<frmSuperAdminChangePassword>(() => OpenMenuItem("🔐 Change Password").PerformClick(), f => ChangePassword(f, "Owner#1", "New#2", "New#2"));
            Assert.Contains("✅ Password changed successfully!", Messages);
            Assert.True(HashHelper.VerifyPassword("New#2", Db.ExecuteScalar<string>("SELECT PasswordHash FROM SuperAdmin WHERE UserName='owner'"), null));
        }

        [Fact]
        public void ChangePassword_RefusesAWrongCurrentPasswordOrAMismatch()
        {
            // SuperAdminUserName picks which SuperAdmin row the dialog checks and updates.
            using var f = new frmSuperAdminChangePassword { SuperAdminUserName = "owner" };
            ChangePassword(f, "Wrong#1", "New#2", "New#2");
            ChangePassword(f, "Owner#1", "New#2", "Other#3");
            Assert.Equal(new[] { "❌ Current password is wrong", "⚠ New password and confirm password do not match" }, Messages);
            // The stored hash still equals the seeded unsalted hex exactly, so neither refused
            // attempt rewrote the row.
            Assert.Equal(Sha("Owner#1"), Db.ExecuteScalar<string>("SELECT PasswordHash FROM SuperAdmin WHERE UserName='owner'"));
        }

        [Fact]
        public void ApprovalPanel_ApprovesAWaitingSubscription()
        {
            Db.ExecuteNonQuery("INSERT INTO Subscriptions (UserId, PlanName, Amount, PaymentStatus) VALUES ('U1', 'Basic', 12000, 'Pending')");
            using var dash = Dashboard();
            var panel = (frmSubscriptionApprovals)OpenScreen(dash, "Approval Panel");
            // The grid shows UserName from UserManagement, not the subscription's UserId, so the
            // panel matches subscriptions to users.
            Assert.Equal("school1", Field<DataGridView>(panel, "dgvPending").Rows[0].Cells["UserName"].Value);

            // No row is clicked first; the handler acts on the grid's first row as it stands after
            // loading.
            Invoke(panel, "btnApprove_Click");
            Assert.Contains("✅ Payment approved!", Messages);
            Assert.Equal(1L, Db.ExecuteScalar<long>("SELECT PaymentApproved FROM UserManagement WHERE UserId='U1'"));
            // After approval the pending grid is reloaded and the approved row is gone.
            Assert.Equal(0, Field<DataGridView>(panel, "dgvPending").Rows.Count);
        }

        [Fact]
        public void ApprovalPanel_OpenedForTheCustomer_OnlyLists()
        {
            Db.ExecuteNonQuery("INSERT INTO Subscriptions (UserId, PlanName) VALUES ('U1', 'Basic')");
            // The session is the school's Admin, not the super admin, so the panel must still list
            // rows but refuse approval.
            LoginAs("U1", "school1", "Admin");
            using var panel = new frmSubscriptionApprovals();
            panel.Show();
            // Pumping messages lets the shown form finish loading its grid before the checks.
            Application.DoEvents();
            Assert.Equal(1, Field<DataGridView>(panel, "dgvPending").Rows.Count);
            Assert.False(Field<Button>(panel, "btnApprove").Enabled);

            // The handler is called directly, past the disabled button, to check that it refuses
            // on its own.
            Invoke(panel, "btnApprove_Click");
            Assert.Equal(new[] { "⚠ Only SuperAdmin can approve payments." }, Messages);
            Assert.Equal(0L, Db.ExecuteScalar<long>("SELECT PaymentApproved FROM UserManagement WHERE UserId='U1'"));
        }

        [Fact]
        public void PaymentLogs_ListsEverySubscription_NewestFirst_ReadOnly()
        {
            // U9 has no UserManagement row, yet it is still expected in the list.
            Db.ExecuteNonQuery(@"INSERT INTO Subscriptions (UserId, PlanName, DurationMonths, Amount, PaymentMode, PaymentStatus, TransactionId)
                VALUES ('U1', 'Basic', 6, 3000, 'UPI', 'Paid', 'TX1'), ('U9', 'Premium', 12, 9000, 'Cash', 'Pending', NULL)");
            using var dash = Dashboard();
            var grid = Field<DataGridView>(Assert.IsType<frmPaymentLogs>(OpenScreen(dash, "Payment Logs")), "dgvPayments");
            // Premium was inserted last and comes first, so the list is ordered newest first.
            Assert.Equal(new object[] { "Premium", "Basic" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["PlanName"].Value));
            // Row 1 is the Basic subscription; its UserName comes from U1's user row.
            Assert.Equal(new object[] { "school1", "UPI", "Paid", "TX1" }, new[] { "UserName", "PaymentMode", "PaymentStatus", "TransactionId" }.Select(c => grid.Rows[1].Cells[c].Value));
            Assert.True(grid.ReadOnly);
        }

        [Fact]
        public void SubscriptionSecurity_AddsUpdatesDeletesPlans_AndResetsTheTable()
        {
            using var dash = Dashboard();
            var f = (frmSubscriptionSecurity)OpenScreen(dash, "Subscription Security");
            Field<TextBox>(f, "txtPlanName").Text = "Basic";
            Invoke(f, "btnAdd_Click");
            // Clicking cell (0,0) selects the new plan and loads it into the edit controls before
            // the update.
            Invoke(f, "dgvPlans_CellClick", new DataGridViewCellEventArgs(0, 0));
            Field<NumericUpDown>(f, "numMonthly").Value = 1500;
            Invoke(f, "btnUpdate_Click");
            Assert.Equal(1500.0, Db.ExecuteScalar<double>("SELECT MonthlyPrice FROM SubscriptionPlans WHERE PlanName='Basic'"));

            // The row is selected again before deleting, since delete acts on the row picked by a
            // cell click.
            Invoke(f, "dgvPlans_CellClick", new DataGridViewCellEventArgs(0, 0));
            Invoke(f, "btnDelete_Click");
            Assert.Equal(0L, Db.ExecuteScalar<long>("SELECT COUNT(*) FROM SubscriptionPlans"));
            Field<TextBox>(f, "txtPlanName").Text = "Gold";
            Invoke(f, "btnAdd_Click");
            // Recreating the table is expected to drop the Gold plan just added, leaving zero
            // rows.
            Invoke(f, "btnRecreate_Click");
            Assert.Equal(0L, Db.ExecuteScalar<long>("SELECT COUNT(*) FROM SubscriptionPlans"));
            Assert.Contains("✅ Table recreated successfully.", Messages);
        }

        [Fact]
        public void SubscriptionList_AddedLicenceLetsThisMachinesUserLogIn_BlockingRefusesIt()
        {
            using var dash = Dashboard();
            var f = (frmSubscriptionList)OpenScreen(dash, "Subscription List");
            Invoke(f, "btnAdd_Click");
            Assert.Contains("⚠ Please fill User Name, User Id, School, Machine Id and Licence Key.", Messages);
            // The machine id is this machine's own, so the licence applies to logins made by this
            // test process.
            foreach (var (box, text) in new[] { ("txtUserName", "school1"), ("txtUserId", "U1"), ("txtSchoolName", "Sample Academy"),
                ("txtMachineId", MachineHelper.GetMachineId()), ("txtLicenseKey", "LIC-0001") })
                Field<TextBox>(f, box).Text = text;
            Invoke(f, "btnAdd_Click");
            Assert.True(UserLogsIn());

            var grid = Field<DataGridView>(f, "dgvLicences");
            Assert.Equal("U1", grid.Rows[0].Cells["UserId"].Value);
            Invoke(f, "dgvLicences_CellClick", new DataGridViewCellEventArgs(0, 0));
            Field<DateTimePicker>(f, "dtExpiry").Value = DateTime.Today.AddMonths(6);
            Invoke(f, "btnUpdate_Click");
            // The expiry is stored as yyyy-MM-dd text; today plus six months must match that
            // string.
            Assert.Equal(DateTime.Today.AddMonths(6).ToString("yyyy-MM-dd"), Db.ExecuteScalar<string>("SELECT ExpiryDate FROM SubscriptionInfo"));

            Invoke(f, "dgvLicences_CellClick", new DataGridViewCellEventArgs(0, 0));
            Invoke(f, "btnBlock_Click");
            Assert.False(UserLogsIn());
            Assert.Contains(Messages, m => m.Contains("Subscription inactive or blocked."));

            Invoke(f, "dgvLicences_CellClick", new DataGridViewCellEventArgs(0, 0));
            Invoke(f, "btnDelete_Click");
            Assert.Equal(0, grid.Rows.Count);
        }

        /// <summary>
        /// Lowercase hex of the SHA-256 of the UTF-8 bytes, two digits per byte (0x0A gives "0a"),
        /// so 64 characters in all.
        /// </summary>
        private static string Sha(string s) =>
            string.Concat(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));

        /// <summary>
        /// Fills the login dialog's fields and presses its login handler; any result shows up only
        /// in Messages and the session.
        /// </summary>
        private static void SignIn(frmSuperAdminLogin f, string user, string password)
        {
            Field<TextBox>(f, "txtUser").Text = user;
            Field<TextBox>(f, "txtPassword").Text = password;
            Invoke(f, "btnLogin_Click");
        }

        /// <summary>
        /// Fills the three password boxes and runs the save handler once.
        /// </summary>
        private static void ChangePassword(frmSuperAdminChangePassword f, string current, string next, string confirm)
        {
            Field<TextBox>(f, "txtCurrent").Text = current;
            Field<TextBox>(f, "txtNew").Text = next;
            Field<TextBox>(f, "txtConfirm").Text = confirm;
            Invoke(f, "btnSave_Click");
        }

        /// <summary>The school user logs in on the login window; a refused login's activation dialog is closed.</summary>
        private bool UserLogsIn()
        {
            // Each call builds a fresh login window and disposes it on return.
            using var login = Program.Start();
            login.Show();
            Field<TextBox>(login, "txtUser").Text = "school1";
            Field<TextBox>(login, "txtPassword").Text = "pw1";
            // WhenOpens is given no action here; a successful login opens no activation dialog.
            WhenOpens<frmSubscriptionActivate>(() => Invoke(login, "btnLogin_Click"));
            Application.DoEvents();
            var dashboards = Application.OpenForms.OfType<frmDashboard>().ToList();
            // Any dashboards opened are disposed so the next call counts only its own.
            dashboards.ForEach(d => d.Dispose());
            // Messages keeps earlier entries, so after a first successful call the message check
            // alone stays true. The dashboard count is what makes a later, refused call return
            // false.
            return dashboards.Count == 1 && Messages.Contains("✅ Login Success (Password)");
        }

        /// <summary>The super-admin dashboard, in the session the SuperAdmin login sets.</summary>
        private static frmSuperAdminDashboard Dashboard()
        {
            // Sets the same session values the SuperAdmin login sets, so dashboard checks that
            // read the session pass without signing in.
            LoginAs("SUPERADMIN", "owner", "SuperAdmin");
            var dash = new frmSuperAdminDashboard();
            dash.Show();
            Application.DoEvents();
            return dash;
        }

        /// <summary>A screen opened inside the dashboard by its own OpenModule.</summary>
        private static Form OpenScreen(frmSuperAdminDashboard dash, string module)
        {
            // OpenModule is private, so it is looked up by reflection and invoked with the
            // module's menu text.
            dash.GetType().GetMethod("OpenModule", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dash, new object[] { module });
            Application.DoEvents();
            // Returns null if the module hosted no form in panelContainer.
            return Field<Panel>(dash, "panelContainer").Controls.OfType<Form>().FirstOrDefault();
        }

        /// <summary>An item of the context menu that is open now (Mono keeps every tool strip in ToolStripManager.toolstrips).</summary>
        private static ToolStripItem OpenMenuItem(string text) =>
            ((List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
                .Select(w => w.Target).OfType<ContextMenuStrip>().Where(m => m.Visible)
                .SelectMany(m => m.Items.Cast<ToolStripItem>()).First(i => i.Text == text);
    }
}
