/*
 * Drives the dashboard and the windows it opens through their private fields and handlers, against
 * a fresh database for each test. The constructor seeds two users and a school name; tests then
 * add licence, security or plan rows and open a new dashboard to see how the header button, menus,
 * status bar and sub-forms react. `Dashboard` must be used after any seeding, because the form
 * reads its state while it is shown. Tests that need the dashboard to end the program run C# lines
 * in a separate `csharp` process, so this test run keeps going.
 */
using System.Data;
using System.Diagnostics;
using System.Reflection;
using EldaNix;
using EldaNix.Helpers;
using Xunit;
using Db = EldaNix.AppMasterHelper.Database;

namespace ObneTo.Tests
{
    public class DashboardTests : ProgramTest
    {
        private static readonly string Machine = MachineHelper.GetMachineId();

        public DashboardTests()
        {
            // The login window `Program.Start` returns is disposed at once; the test keeps only
            // what starting did, then seeds an active Admin (U1) and an active User (U2, empty
            // email).
            Program.Start().Dispose();
            Db.ExecuteNonQuery("INSERT INTO UserManagement (UserId, UserName, Password, Mobile, Email, Role, IsActive) VALUES ('U1', 'owner', 'pass1', '9000000001', 'owner@school.test', 'Admin', 1), ('U2', 'clerk', 'pass2', '9000000002', '', 'User', 1);");
            Db.ExecuteNonQuery("UPDATE SystemSettings SET Name = 'Green Valley School';");
            // Reloaded after the settings update so the school name read through SystemInfo is the
            // one just written.
            AppMasterHelper.SystemInfo.Reload();
        }

        /// <summary>
        /// Adds a licence row that started ten days ago and was last checked then. Rows accumulate,
        /// because nothing deletes earlier ones. An empty `expiry` is passed to mean a licence with
        /// no end date.
        /// </summary>
        private static void AddLicence(string machine, string expiry) => Db.ExecuteNonQuery(
            "INSERT INTO SubscriptionInfo (UserName, UserId, SchoolName, MachineId, LicenseKey, StartDate, ExpiryDate, LastCheckedDate) VALUES ('owner', 1, 'Green Valley School', @m, 'KEY', @s, @e, @s);",
            ("@m", machine), ("@s", DateTime.Today.AddDays(-10).ToString("yyyy-MM-dd")), ("@e", expiry));

        /// <summary>
        /// Sets the session to this machine's id so licence rows added with `Machine` match it.
        /// `Show` plus `DoEvents` lets the form's load work run before the caller reads any
        /// control.
        /// </summary>
        private static frmDashboard Dashboard(string userId = "U1", string name = "owner", string role = "Admin")
        {
            LoginAs(userId, name, role);
            AppSession.MachineId = Machine;
            var dash = new frmDashboard();
            dash.Show();
            Application.DoEvents();
            return dash;
        }

        /// <summary>
        /// The subscription button is looked up by name inside the header panel; `Single` fails the
        /// test if it is missing or appears twice.
        /// </summary>
        private static Button SubscriptionButton(frmDashboard dash) =>
            Field<Panel>(dash, "panelHeader").Controls.OfType<Button>().Single(b => b.Name == "btnUpgradeTop");

        /// <summary>The items of the context menu the dashboard shows (Mono keeps every tool strip in ToolStripManager).</summary>
        private static List<ToolStripItem> ShownMenuItems() =>
            ((List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
            .Select(w => w.Target).OfType<ContextMenuStrip>().Last(m => m.Visible).Items.Cast<ToolStripItem>().ToList();

        /// <summary>Runs the message loop as the program does until it idles: how many times Application.Exit had ended it.</summary>
        private static int EndedMessageLoops()
        {
            // Counts the message loops that something other than the guard timer ends. Each pass
            // restarts the 300 ms timer (Stop then Start resets its countdown) and runs a loop. If
            // a pending Application.Exit ends the loop first, `idle` is still false and the count
            // goes up. When nothing ends it, the tick sets `idle` and exits the thread's loop.
            // Example: one pending exit gives 1, and the second pass idles for 300 ms and stops.
            int ended = 0;
            bool idle = false;
            using var guard = new System.Windows.Forms.Timer { Interval = 300 };
            guard.Tick += (s, e) => { idle = true; Application.ExitThread(); };
            while (!idle)
            {
                guard.Stop();
                guard.Start();
                Application.Run();
                if (!idle) ended++;
            }
            return ended;
        }

        [Fact]
        public void Licence_OfAnotherMachine_IsRefused_AndTheButtonFollowsTheLicenceState()
        {
            // A licence exists, but only for another machine id, so logging in as owner must open
            // the activation form, show the refusal message and open no dashboard.
            AddLicence("ANOTHER-MACHINE", DateTime.Today.AddDays(30).ToString("yyyy-MM-dd"));
            var login = new frmLogin();
            login.Show();
            Field<TextBox>(login, "txtUser").Text = "owner";
            Field<TextBox>(login, "txtPassword").Text = "pass1";
            Assert.NotNull(WhenOpens<frmSubscriptionActivate>(() => Invoke(login, "btnLogin_Click")));
            Assert.Contains(Messages, m => m.Contains("No subscription found for this machine."));
            Assert.Empty(Application.OpenForms.OfType<frmDashboard>());
            login.Dispose();

            // Each block below opens a fresh dashboard after adding a row. The assertions expect
            // the newest row for this machine to set the button: no row gives not activated, +30
            // days gives active till that date, yesterday gives expired, and an empty expiry gives
            // lifetime.
            using (var dash = Dashboard())
                Assert.Equal("🔴 Not Activated — Subscribe Now", SubscriptionButton(dash).Text);
            string expiry = DateTime.Today.AddDays(30).ToString("yyyy-MM-dd");
            AddLicence(Machine, expiry);
            using (var dash = Dashboard())
            {
                Assert.Equal("✅ Active till " + expiry, SubscriptionButton(dash).Text);
                Assert.Equal("✅ Activated — Full Access", Field<ToolStripStatusLabel>(dash, "lblStatus").Text);
            }
            AddLicence(Machine, DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
            using (var dash = Dashboard())
                Assert.Equal("⚠ Subscription Expired — Renew Now", SubscriptionButton(dash).Text);
            AddLicence(Machine, "");
            using (var dash = Dashboard())
                Assert.Equal("✅ Activated — Lifetime Access", SubscriptionButton(dash).Text);
        }

        [Fact]
        public void Menus_FollowTheRoleAndTheSecurityRows()
        {
            // Top-level menu buttons are matched by the end of their text, so any icon before the
            // name is ignored.
            Button Menu(frmDashboard d, string text) => Field<Panel>(d, "panelMenu").Controls.OfType<Button>().Single(b => b.Text.EndsWith(text));
            // Clicking the main button expands its sub-panel first; sub-items are then found in
            // the child panels by their exact indented arrow prefix.
            Button Item(frmDashboard d, string main, string text)
            {
                Menu(d, main).PerformClick();
                return Field<Panel>(d, "panelMenu").Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<Button>()).Single(b => b.Text == "   ➤ " + text);
            }

            // An Admin with no Security rows still sees Settings and the Hostel reports item.
            using (var dash = Dashboard())
            {
                Assert.True(Menu(dash, "Settings").Visible);
                Assert.True(Item(dash, "Hostel", "Hostel Reports").Visible);
            }

            // For a plain User, Security rows decide access per sub-module. CanAccess 0 hides
            // Promotion even though its parent is shown, and modules with no row (Hostel,
            // Settings) stay hidden.
            Db.ExecuteNonQuery("INSERT INTO Security (SecurityId, UserId, ParentModule, SubModule, CanAccess) VALUES ('S1', 'U2', 'Students', 'Admission', 1), ('S2', 'U2', 'Students', 'Promotion', 0);");
            using (var dash = Dashboard("U2", "clerk", "User"))
            {
                Assert.True(Item(dash, "Students", "Admission").Visible);
                Assert.False(Item(dash, "Students", "Promotion").Visible);
                Assert.False(Menu(dash, "Hostel").Visible);
                Assert.False(Menu(dash, "Settings").Visible);
            }

            // With no Security rows at all, a User gets a single welcome panel that offers only
            // logout, and no visible Students menu.
            Db.ExecuteNonQuery("DELETE FROM Security;");
            using (var dash = Dashboard("U2", "clerk", "User"))
            {
                var welcome = Field<Panel>(dash, "panelContainer").Controls.OfType<Panel>().Single();
                Assert.Contains(welcome.Controls.OfType<Label>(), l => l.Text.Contains("You do not have access to any module yet."));
                Assert.Contains(welcome.Controls.OfType<Button>(), b => b.Text == "🔐 Logout");
                Assert.DoesNotContain(Field<Panel>(dash, "panelMenu").Controls.OfType<Button>(), b => b.Visible && b.Text.Contains("Students"));
            }
        }

        [Fact]
        public void Theme_CyclesFiveThemes()
        {
            using var dash = Dashboard();
            var names = new List<string>();
            // Each click moves to the next theme and reports it in the status bar. Five clicks
            // give the expected order, and the check on the menu panel colour is made while the
            // Blue theme is current.
            for (int i = 0; i < 5; i++)
            {
                Field<Button>(dash, "btnTheme").PerformClick();
                names.Add(Field<ToolStripStatusLabel>(dash, "lblStatus").Text);
            }
            Assert.Equal(new[] { "Green", "Purple", "Dark", "Brown", "Blue" }.Select(n => "Theme changed to: " + n), names);
            Assert.Equal(Color.FromArgb(30, 45, 70), Field<Panel>(dash, "panelMenu").BackColor);
        }

        [Fact]
        public void Exit_ClosesTheDashboard_ThroughItsClosingHandler_WhichStopsTheSync()
        {
            var dash = Dashboard();
            // The sync service is started so the closing handler has a running timer to stop.
            ObneTo.Services.BackgroundSyncService.Start();
            Field<Button>(dash, "btnExit").PerformClick();
            // The exit button only requests an exit, so the message loop must run before the form
            // is closed and disposed; at least one loop has to end early.
            Assert.True(EndedMessageLoops() > 0);

            Assert.True(dash.IsDisposed);
            Assert.Empty(Application.OpenForms.OfType<frmDashboard>());
            // Reads the service's private static timer; a null value means the closing handler
            // stopped the sync.
            Assert.Null(typeof(ObneTo.Services.BackgroundSyncService).GetField("_timer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
        }

        /// <summary>Runs C# lines in a program of their own (Mono's csharp shell) in this test's folder: the dashboard's
        /// closing ends the process it runs in. Returns what it printed.</summary>
        private static string RunInOwnProcess(string lines)
        {
            // The folder of the built program, so the script can reference its executable and
            // library by full path.
            string bin = Path.GetDirectoryName(new Uri(typeof(frmDashboard).Assembly.CodeBase).LocalPath);
            File.WriteAllText("run.cs", "using System.Windows.Forms;\n" + lines);
            // Mono's `csharp` shell runs the script with the program, its library and Windows
            // Forms referenced; output is redirected so the test can read what it printed.
            var start = new ProcessStartInfo("csharp", $"-r:{bin}/ObneTo.exe -r:{bin}/EldaNix.dll -r:System.Windows.Forms run.cs") { UseShellExecute = false, RedirectStandardOutput = true };
            using var process = Process.Start(start);
            // Standard output is read to its end before waiting, because waiting first can block
            // forever once the child fills the pipe.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        /// <summary>
        /// Script lines that log in as the seeded Admin directly through AppSession, bypassing the
        /// login window, then show a dashboard and pump its load events.
        /// </summary>
        private const string OpenDashboard = "EldaNix.AppSession.IsLoggedIn = true; EldaNix.AppSession.UserId = \"U1\"; EldaNix.AppSession.UserName = \"owner\"; EldaNix.AppSession.UserRole = \"Admin\";\n" +
            "var dash = new ObneTo.frmDashboard(); dash.Show(); Application.DoEvents();\n";

        [Fact]
        public void ClosingTheDashboard_EndsTheProgram_EvenWithAnotherWindowOpen()
        {
            // Another open form would normally keep a Windows Forms program alive. Closing the
            // dashboard must still end the process before the final print runs, after the sync
            // service reports that it stopped.
            string output = RunInOwnProcess(OpenDashboard + "new Form().Show(); dash.Close(); Application.DoEvents(); System.Console.WriteLine(\"still running\");");
            Assert.Contains("Background Sync Service Stopped", output);
            Assert.DoesNotContain("still running", output);
        }

        [Fact]
        public void Logout_StartsTheProgramAgain()
        {
            // The marker file tells the two runs apart. The first run writes it, opens a dashboard
            // and logs out through the private `DoLogout`. If logout starts the program again, the
            // new run finds the marker, prints "started again" and exits at once instead of
            // logging out again.
            string output = RunInOwnProcess("if (System.IO.File.Exists(\"first-run\")) { System.Console.WriteLine(\"started again\"); System.Environment.Exit(0); }\n" +
                "System.IO.File.WriteAllText(\"first-run\", \"\");\n" + OpenDashboard +
                "dash.GetType().GetMethod(\"DoLogout\", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(dash, null);\n" +
                "System.Console.WriteLine(\"logged out: \" + dash.IsDisposed);");
            Assert.Contains("logged out: True", output);
            Assert.Contains("started again", output);
        }

        [Fact]
        public void LoginMenu_OpensProfileAndChangePassword_OrOffersLoginAndRegister()
        {
            using var dash = Dashboard();
            // With a logged-in user the menu holds profile, password, a separator (empty text) and
            // logout.
            Invoke(dash, "lblLoginMenu_Click");
            Assert.Equal(new[] { "👤 Profile", "🔐 Change Password", "", "🚪 Logout" }, ShownMenuItems().Select(i => i.Text));

            // The profile form opens with the stored mobile. Saving new contact details must not
            // change the role, and must leave IsActivated and PaymentApproved at 0 (SQLite returns
            // them as long).
            var profile = WhenOpens<frmUserProfile>(() => ShownMenuItems()[0].PerformClick(), f =>
            {
                Assert.Equal("9000000001", Field<TextBox>(f, "txtMobile").Text);
                Field<TextBox>(f, "txtMobile").Text = "9111111111";
                Field<TextBox>(f, "txtEmail").Text = "head@school.test";
                Invoke(f, "btnSave_Click");
            });
            Assert.Equal("U1", profile.UserId);
            profile.Dispose();
            var row = Db.GetDataTable("SELECT Mobile, Email, Role, IsActivated, PaymentApproved FROM UserManagement WHERE UserId = 'U1';").Rows[0];
            Assert.Equal(new object[] { "9111111111", "head@school.test", "Admin", 0L, 0L }, row.ItemArray);
            Assert.Contains("✅ Saved successfully!", Messages);

            Invoke(dash, "lblLoginMenu_Click");
            var password = WhenOpens<frmChangePassword>(() => ShownMenuItems()[1].PerformClick());
            Assert.Equal("U1", password.UserId);
            password.Dispose();

            // After the session is reset, the same label offers login and register instead.
            AppSession.Reset();
            Invoke(dash, "lblLoginMenu_Click");
            Assert.Equal(new[] { "🔑 Login", "🆕 Register" }, ShownMenuItems().Select(i => i.Text));
        }

        [Fact]
        public void ChangePassword_NeedsTheCurrentOne_AndTheLoginTakesTheNewOne()
        {
            using var frm = new frmChangePassword { UserId = "U1" };
            frm.Show();
            void Try(string current, string newPass, string confirm)
            {
                Field<TextBox>(frm, "txtCurrent").Text = current;
                Field<TextBox>(frm, "txtNew").Text = newPass;
                Field<TextBox>(frm, "txtConfirm").Text = confirm;
                Invoke(frm, "btnSave_Click");
            }

            // Neither a wrong current password nor a mismatched confirmation may change anything,
            // so the old password still logs in.
            Try("wrong", "new-pass", "new-pass");
            Try("pass1", "new-pass", "other");
            Assert.Equal(new[] { "❌ Current password is wrong", "⚠ New password and confirm password do not match" }, Messages);
            Assert.True(UserAuthHelper.LoginWithPassword("owner", "pass1"));

            Try("pass1", "new-pass", "new-pass");
            Assert.Contains("✅ Password changed successfully!", Messages);
            Assert.False(UserAuthHelper.LoginWithPassword("owner", "pass1"));
            Assert.True(UserAuthHelper.LoginWithPassword("owner", "new-pass"));
            // After a successful change the stored value verifies as a hash of the new password,
            // and the old one no longer logs in.
            Assert.True(HashHelper.VerifyPassword("new-pass", Db.ExecuteScalar<string>("SELECT Password FROM UserManagement WHERE UserId='U1'"), null));
        }

        [Fact]
        public void SubscriptionButton_OpensActivation_OrTheDetailsOfThisMachine()
        {
            // With no licence for this machine, the button opens activation; once a licence exists
            // it opens the details form.
            using (var dash = Dashboard())
                Assert.NotNull(WhenOpens<frmSubscriptionActivate>(() => SubscriptionButton(dash).PerformClick()));

            string expiry = DateTime.Today.AddDays(20).ToString("yyyy-MM-dd");
            AddLicence(Machine, expiry);
            string details = null;
            using (var dash = Dashboard())
                WhenOpens<frmSubscriptionDetails>(() => SubscriptionButton(dash).PerformClick(), f => details = f.Controls.OfType<Label>().Last().Text);
            foreach (string line in new[] { "School: Green Valley School", "User: owner", "Machine ID: " + Machine, "Expiry: " + expiry, "Active: Yes", "Days Left: 20" })
                Assert.Contains(line, details);
        }

        [Fact]
        public void Activation_ShowsUserPlansTotalsAndAQr_AndSavesOnlyAnApprovedPaidPayment()
        {
            // A single plan: 500 a month, 1000 install fee, 20000 lifetime, and 1 or 2 bonus
            // months for 6 or 12 months' payment.
            Db.ExecuteNonQuery("INSERT INTO SubscriptionPlans (PlanName, MonthlyPrice, InstallFee, LifetimePrice, BonusFor6Months, BonusFor12Months) VALUES ('Basic', 500, 1000, 20000, 1, 2);");
            LoginAs("U1", "owner");
            // The session's approval flag is set to 1 on purpose. Opening the form reloads it from
            // the user's row (no approval yet), so it drops to 0 and activation stays disabled.
            AppSession.PaymentApproved = 1;
            using (var waiting = new frmSubscriptionActivate())
            {
                waiting.Show();
                Assert.Equal(0, AppSession.PaymentApproved);
                Assert.False(Field<Button>(waiting, "btnActivate").Enabled);
            }

            // Once the row is approved, the form takes the flag from the database. Activation is
            // enabled and marking paid is disabled.
            Db.ExecuteNonQuery("UPDATE UserManagement SET PaymentApproved = 1 WHERE UserId = 'U1';");
            using var frm = new frmSubscriptionActivate();
            frm.Show();
            Assert.Equal(1, AppSession.PaymentApproved);
            Assert.True(Field<Button>(frm, "btnActivate").Enabled);
            Assert.False(Field<Button>(frm, "btnMarkPaid").Enabled);
            Assert.Equal("owner", Field<Label>(frm, "lblUserNameVal").Text);
            Assert.Equal("9000000001", Field<Label>(frm, "lblMobileVal").Text);

            // 12 months gives 12 × 500 + 1000 install = 7000. The end date is 12 + 2 bonus = 14
            // months from the start, less one day. Moving the start moves the end by the same five
            // days. Lifetime gives 20000 + 1000 = 21000.
            Field<NumericUpDown>(frm, "nudMonths").Value = 12;
            Assert.Equal("₹7000.00", Field<Label>(frm, "lblTotalVal").Text);
            Assert.Equal(DateTime.Today.AddMonths(14).AddDays(-1), Field<DateTimePicker>(frm, "dtEndDate").Value.Date);
            Field<DateTimePicker>(frm, "dtStartDate").Value = DateTime.Today.AddDays(5);
            Assert.Equal(DateTime.Today.AddDays(5).AddMonths(14).AddDays(-1), Field<DateTimePicker>(frm, "dtEndDate").Value.Date);
            Field<CheckBox>(frm, "chkLifetime").Checked = true;
            Assert.Equal("₹21000.00", Field<Label>(frm, "lblTotalVal").Text);
            Field<CheckBox>(frm, "chkLifetime").Checked = false;

            Field<RadioButton>(frm, "rdoUPI").Checked = true;
            Field<RadioButton>(frm, "rdoUpiQR").Checked = true;
            Invoke(frm, "btnCreatePayment_Click");
            Assert.Equal(new Size(260, 260), Field<PictureBox>(frm, "picQR").Image.Size);   // the labelled placeholder

            // Activating before payment is marked paid saves no subscription row.
            Invoke(frm, "btnActivate_Click");
            Assert.Contains("Payment not confirmed yet. Please complete payment or mark paid.", Messages);
            Assert.Equal(0, Db.ExecuteScalar<int>("SELECT COUNT(*) FROM Subscriptions;"));

            // The mark-paid handler is invoked directly although its button is disabled.
            // Activation then saves one paid UPI row for 12 months at 7000 and marks the user
            // activated.
            Invoke(frm, "btnMarkPaid_Click");
            Invoke(frm, "btnActivate_Click");
            Assert.Contains("Subscription activated successfully!", Messages);
            var sub = Db.GetDataTable("SELECT UserId, PlanName, DurationMonths, Amount, PaymentMode, PaymentStatus FROM Subscriptions;").Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "U1", "Basic", 12L, 7000.0, "UPI", "Paid" }, sub.ItemArray);
            Assert.Equal(1, Db.ExecuteScalar<int>("SELECT IsActivated FROM UserManagement WHERE UserId = 'U1';"));
        }
    }
}
