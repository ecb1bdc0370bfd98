/*
 * Exercises the login window and the windows reachable from it: password, OTP by SMS, WhatsApp and
 * email, fingerprint, face, owner recovery and registration. Each test starts from a reset session
 * and the login window `Program.Start` returns. A 50 ms timer watches for modal dialogs. It
 * records each new one by type name and either runs the one-shot `inDialog` action inside it or
 * closes it, so dialogs opened by the code under test never block. Outside services are started by
 * the tests, and the settings row is pointed at them.
 */
using EldaNix;
using EldaNix.Helpers;
using StandIns;
using Xunit;

namespace ObneTo.Tests
{
    public class LoginTests : ProgramTest
    {
        private readonly frmLogin login;
        /// <summary>
        /// Polls every 50 ms. Polling is needed because a modal dialog runs its own message loop,
        /// and the timer keeps ticking inside that loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer dialogWatch = new() { Interval = 50 };
        /// <summary>
        /// Remembers every dialog already handled, so each one is recorded and acted on only once.
        /// </summary>
        private readonly HashSet<Form> seen = new();
        private readonly List<string> dialogs = new();   // the dialogs that opened (by type name)
        private Action<Form> inDialog;                     // runs in the next dialog; without it a dialog is closed

        public LoginTests()
        {
            AppSession.Reset();
            login = Program.Start();
            login.Show();
            dialogWatch.Tick += (s, e) =>
            {
                // Message boxes are left out here, since tests check their text through
                // `Messages`. The list is copied first because the action or Close changes
                // OpenForms while it runs.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name != "MessageBoxForm" && seen.Add(f)).ToList())
                {
                    dialogs.Add(f.GetType().Name);
                    // The action is cleared before it runs, so a dialog it opens in turn is simply
                    // closed.
                    var act = inDialog; inDialog = null;
                    if (act != null) act(f); else f.Close();
                }
            };
            dialogWatch.Start();
        }

        public override void Dispose()
        {
            // The timer is stopped first so it cannot act on forms while they are being disposed.
            dialogWatch.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Users get the id "U-" plus their name. The password is written as given, so tests can
        /// check that login or registration stores it in hashed form.
        /// </summary>
        private static void AddUser(string name, string pass, string role = "User", string mobile = "9876543210", string email = "owner@school.test") =>
            AppMasterHelper.Database.ExecuteNonQuery("INSERT INTO UserManagement (UserId, UserName, Password, Mobile, Email, Role, IsActive) VALUES (@id, @u, @p, @m, @e, @r, 1)",
                ("@id", "U-" + name), ("@u", name), ("@p", pass), ("@m", mobile), ("@e", email), ("@r", role));

        // The licence the owner holds for this machine (as the super admin would have issued it)
        private static void AddLicence() =>
            AppMasterHelper.Database.ExecuteNonQuery(@"INSERT INTO SubscriptionInfo (UserName, UserId, SchoolName, MachineId, LicenseKey, StartDate, ExpiryDate, LastCheckedDate)
                VALUES ('owner', 1, 'School', @m, 'KEY', '2026-01-01', '2099-12-31', '2026-01-01')", ("@m", MachineHelper.GetMachineId()));

        /// <summary>
        /// SQLite returns COUNT(*) as a long.
        /// </summary>
        private static long Licences() => AppMasterHelper.Database.ExecuteScalar<long>("SELECT COUNT(*) FROM SubscriptionInfo");

        /// <summary>
        /// The newest visible, undisposed form of the type, or null when there is none.
        /// </summary>
        private static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().LastOrDefault(f => !f.IsDisposed && f.Visible);

        private static void Type(Form form, string box, string text) => Field<TextBox>(form, box).Text = text;

        private void Login(Form form, string user, string pass)
        {
            Type(form, "txtUser", user);
            Type(form, "txtPassword", pass);
            Invoke(form, "btnLogin_Click");
        }

        /// <summary>
        /// Calls the form's protected key handler by reflection with an empty message, as if the
        /// key combination had been pressed.
        /// </summary>
        private void PressKeys(Keys keys) =>
            login.GetType().GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(login, new object[] { new Message(), keys });

        private void WaitFor(Func<bool> done)
        {
            // Pumps messages for up to 20 seconds so background sends can post their results; the
            // final assert fails the test on timeout.
            var until = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.True(done());
        }

        [Fact]
        public void PasswordLogin_MeetsTheSubscriptionCheck_ThenOpensTheDashboard()
        {
            AddUser("asha", "pw1");

            // Without a licence the password is accepted and the session names the user. The
            // activation dialog is opened and closed by the watcher, no licence row appears, and
            // the login window stays open.
            Login(login, "asha", "pw1");
            Assert.Contains(Messages, m => m.Contains("Subscription Not Activated") && m.Contains("No subscription found for this machine."));
            Assert.Equal(new[] { "frmSubscriptionActivate" }, dialogs);
            Assert.Equal(0, Licences());
            Assert.Equal("asha", AppSession.UserName);
            Assert.True(login.Visible);

            AddLicence();
            Login(login, "9876543210", "pw1");   // the mobile number names the user too
            Assert.Contains("✅ Login Success (Password)", Messages);
            // The plain "pw1" stored by `AddUser` now verifies as a hash, so a successful login
            // rewrites it in hashed form.
            Assert.True(HashHelper.VerifyPassword("pw1", AppMasterHelper.Database.ExecuteScalar<string>("SELECT Password FROM UserManagement WHERE UserName = 'asha'"), null));
            Assert.NotNull(Open<frmDashboard>());
            // On success the session gets this machine's id, the dashboard opens and the login
            // window is disposed.
            Assert.Equal(MachineHelper.GetMachineId(), AppSession.MachineId);
            Assert.True(login.IsDisposed);
        }

        [Fact]
        public void PasswordLogin_Refusals()
        {
            AddUser("asha", "pw1");
            Login(login, "asha", "wrong");
            Login(login, "", "pw1");
            Login(login, "asha", "");
            Invoke(login, "btnGuestLogin_Click");
            // Refusals in order: wrong password, empty user, empty password, then guest login,
            // which is always turned off.
            Assert.Equal(new[] { "❌ Wrong Username / Password", "Enter Username / Email / Mobile", "Enter password OR use Face/Fingerprint OR OTP",
                "❌ Guest login disabled. Subscription required." }, Messages);
            Assert.False(AppSession.IsLoggedIn && AppSession.UserName == "asha");
        }

        [Fact]
        public void Otp_TheCodesOwnChecks_RefuseBadInputAndWrongCodes()
        {
            AddUser("asha", "pw1");
            Type(login, "txtUser", "asha");
            // "98765" fails the mobile check before anything is sent.
            Type(login, "txtMobile", "98765");
            Invoke(login, "btnSendOtp_Click");
            Field<ComboBox>(login, "cboOtpMode").SelectedItem = "Email";
            Type(login, "txtEmail", "not-an-email");
            Invoke(login, "btnSendOtp_Click");
            // A well-formed email that is not the named user's is refused. The code is then
            // checked although none was sent, so both verify and login refuse it.
            Type(login, "txtEmail", "someone@else.test");   // a mailbox that isn't the named account's
            Invoke(login, "btnSendOtp_Click");
            Type(login, "txtOtp", "123456");
            Invoke(login, "btnVerifyOtp_Click");
            Invoke(login, "btnLogin_Click");
            Assert.Equal(new[] { "Enter valid mobile", "Enter valid email", "❌ This mobile / email is not registered for the user", "Invalid OTP", "❌ Wrong OTP" }, Messages);
            Assert.False(AppSession.IsLoggedIn);
        }

        [Fact]
        public void OtpBySms_ReachesTheGateway_VerifiesAndLogsIn()
        {
            AddUser("asha", "pw1");
            AddLicence();
            using var sms = ApiServer.Start();
            // The SMS request goes to the test's API server through the settings base URL. Sending
            // completes in the background, so the test waits for the confirmation message.
            AppMasterHelper.Database.ExecuteNonQuery("UPDATE SystemSettings SET ApiBaseUrl = @u", ("@u", sms.BaseUrl));
            Type(login, "txtUser", "asha");
            Type(login, "txtMobile", "9876543210");
            Invoke(login, "btnSendOtp_Click");
            WaitFor(() => Messages.Contains("✅ OTP Sent"));

            var sent = Assert.Single(sms.Messages);
            Assert.Equal("9876543210", sent.Mobile);
            Assert.Matches("^OTP: [0-9]{6}$", sent.Message);
            // The message is "OTP: " plus six digits, so `Substring(5)` leaves just the code.
            Type(login, "txtOtp", sent.Message.Substring(5));
            Invoke(login, "btnVerifyOtp_Click");
            AddUser("ravi", "pw2", mobile: "9000000009");
            // A verified code is tied to the account it was sent for: it fails for ravi, then logs
            // asha in.
            Type(login, "txtUser", "ravi");   // asha's OTP does not log in another account
            Invoke(login, "btnLogin_Click");
            Type(login, "txtUser", "asha");
            Invoke(login, "btnLogin_Click");
            Assert.Equal(new[] { "✅ OTP Sent", "OTP Verified", "❌ Wrong OTP", "✅ Login Success (OTP)" }, Messages);
            Assert.NotNull(Open<frmDashboard>());
        }

        [Fact]
        public void OtpByWhatsApp_OpensTheWaMeLink_ThroughTheUrlOpener()
        {
            // The URL opener stand-in (stubs/servers/xdg-open) first on PATH, recording into this test's folder
            string servers = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/servers"));
            string opened = Path.GetFullPath("opened-urls.txt");
            string path = Environment.GetEnvironmentVariable("PATH");
            // The test's folder is put first on PATH so its `xdg-open` is found before the
            // system's. PATH is restored in `finally` even if the wait times out.
            Environment.SetEnvironmentVariable("PATH", servers + ":" + path);
            Environment.SetEnvironmentVariable("NORDENO_OPENED_URLS", opened);
            AddUser("asha", "pw1");
            try
            {
                Field<ComboBox>(login, "cboOtpMode").SelectedItem = "WhatsApp";
                Type(login, "txtUser", "asha");
                Type(login, "txtMobile", "9876543210");
                Invoke(login, "btnSendOtp_Click");
                WaitFor(() => File.Exists(opened));
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }

            string link = Assert.Single(File.ReadAllLines(opened));
            // The link carries the mobile with 91 in front and a URL-encoded "OTP: " message; only
            // one link is opened and one message shown.
            Assert.StartsWith("https://wa.me/919876543210?text=OTP%3A%20", link);
            Assert.Equal("✅ OTP Sent", Assert.Single(Messages));
        }

        [Fact]
        public void OtpByEmail_ReachesTheMailServer_AndLogsIn()
        {
            AddUser("asha", "pw1", email: "asha@school.test");
            AddLicence();
            using var mail = MailServer.Start();
            AppMasterHelper.Database.ExecuteNonQuery("UPDATE SystemSettings SET MailProvider = @h, Email = 'office@school.test', MailAppPassword = 'app-pw'", ("@h", mail.Host));
            // Online mode is switched on only for the send and switched off again in `finally`, so
            // later tests start offline.
            AppHelper.IsOnlineMode = true;
            try
            {
                Field<ComboBox>(login, "cboOtpMode").SelectedItem = "Email";
                Type(login, "txtUser", "asha@school.test");
                Type(login, "txtEmail", "asha@school.test");
                Invoke(login, "btnSendOtp_Click");
            }
            finally { AppHelper.IsOnlineMode = false; }

            var sent = Assert.Single(mail.Messages);
            Assert.Equal(("office@school.test", "Login OTP"), (sent.From, sent.Subject));
            Assert.Contains("asha@school.test", sent.To);
            // The first run of six digits in the mail body is taken as the code. Login accepts it
            // without a separate verify step.
            Type(login, "txtOtp", System.Text.RegularExpressions.Regex.Match(sent.Body, "[0-9]{6}").Value);
            Invoke(login, "btnLogin_Click");
            Assert.Equal(new[] { "✅ OTP Sent", "✅ Login Success (OTP)" }, Messages);
        }

        [Fact]
        public void FingerprintLogin_CapturesThroughTheRdService_AndShowsItsError()
        {
            AddUser("asha", "pw1");
            AddLicence();
            using var rd = MorphoRdService.Start();
            Type(login, "txtUser", "asha");
            // With the service set to fail, the login shows the service's error. Both attempts
            // send one CAPTURE request each.
            rd.Fail = true;
            Invoke(login, "btnFingerLogin_Click");
            Assert.StartsWith("ERROR:", Messages.Single());
            rd.Fail = false;
            Invoke(login, "btnFingerLogin_Click");
            Assert.Equal("✅ Login Success (Fingerprint)", Messages.Last());
            Assert.Equal(new[] { "CAPTURE", "CAPTURE" }, rd.Requests.Select(r => r.Method));
        }

        [Fact]
        public void OwnerRecovery_SetsANewPassword_ThatLogsInAndMeetsTheSubscriptionCheck()
        {
            AddUser("owner", "lost", "Admin");
            using var sms = ApiServer.Start();
            AppMasterHelper.Database.ExecuteNonQuery("UPDATE SystemSettings SET ApiBaseUrl = @u", ("@u", sms.BaseUrl));
            // Runs inside the recovery dialog opened by Ctrl+Shift+R. The owner is named by email,
            // the code is read after the "Owner Recovery OTP: " prefix of the SMS, and a new
            // password is set.
            inDialog = f =>
            {
                Type(f, "txtUser", "owner@school.test");
                Invoke(f, "btnSendOtp_Click");
                WaitFor(() => Messages.Contains("✅ OTP Sent"));
                Type(f, "txtOtp", sms.Messages.Single().Message.Substring("Owner Recovery OTP: ".Length));
                Type(f, "txtNewPassword", "found");
                Invoke(f, "btnReset_Click");
            };
            PressKeys(Keys.Control | Keys.Shift | Keys.R);
            Assert.Equal("frmOwnerRecovery", dialogs.Single());
            // The code goes to the owner's stored mobile, the `AddUser` default.
            Assert.Equal("9876543210", sms.Messages.Single().Mobile);

            // Recovery stores a hash of the new password and keeps the Admin role, but it creates
            // no licence, so login still stops at the subscription check.
            Assert.True(HashHelper.VerifyPassword("found", AppMasterHelper.Database.ExecuteScalar<string>("SELECT Password FROM UserManagement WHERE UserName = 'owner'"), null));
            Login(login, "owner", "found");
            Assert.Contains(Messages, m => m.Contains("Subscription Not Activated"));
            Assert.Equal(("Admin", 0L), (AppMasterHelper.Database.ExecuteScalar<string>("SELECT Role FROM UserManagement WHERE UserName = 'owner'"), Licences()));
        }

        [Fact]
        public void FaceLogin_WithoutCamera_SaysSo_AndRefuses()
        {
            AddUser("asha", "pw1");
            Type(login, "txtUser", "asha");
            // With no camera found, face login reports it and then refuses the match.
            Invoke(login, "btnFaceLogin_Click");
            Assert.Equal(new[] { "Camera not detected", "❌ Face not matched" }, Messages);
            Assert.False(AppSession.IsLoggedIn);
        }

        [Fact]
        public void Register_FromTheLoginWindow_SavesAUser_ThatThenLogsIn()
        {
            // The back button replaces the login window with the register window; `DoEvents` lets
            // the new window show before it is looked up.
            Invoke(login, "btnBack_Click");
            Application.DoEvents();
            var reg = Open<frmRegister>();
            Assert.True(login.IsDisposed);
            Type(reg, "txtUserName", "ravi");
            Type(reg, "txtPassword", "secret");
            Type(reg, "txtMobile", "9123456789");
            Type(reg, "txtEmail", "ravi@school.test");
            Invoke(reg, "btnSave_Click");
            Assert.Contains("✅ Registered successfully! Please login.", Messages);
            // Saving stores an active User with the given contacts and a hashed password, closes
            // the register window and opens a fresh login window.
            Assert.True(reg.IsDisposed);

            var row = AppMasterHelper.Database.GetDataTable("SELECT * FROM UserManagement WHERE UserName = 'ravi'").Rows[0];
            Assert.Equal(("User", 1L, "9123456789", "ravi@school.test"), ((string)row["Role"], (long)row["IsActive"], (string)row["Mobile"], (string)row["Email"]));
            Assert.True(HashHelper.VerifyPassword("secret", (string)row["Password"], null));

            var next = Open<frmLogin>();
            Login(next, "ravi", "secret");
            Assert.Contains(Messages, m => m.Contains("Subscription Not Activated"));
            Assert.Equal("ravi", AppSession.UserName);
        }

        [Fact]
        public void Register_AsADialog_RefusesADuplicateName_AndLeavesTheCallerInCharge()
        {
            AddUser("asha", "pw1");
            // Three saves in the same dialog: a taken name, an empty name, then a new name. The
            // password box keeps "other" throughout, so meena registers with it.
            inDialog = f =>
            {
                Type(f, "txtUserName", "asha");
                Type(f, "txtPassword", "other");
                Invoke(f, "btnSave_Click");
                Type(f, "txtUserName", "");
                Invoke(f, "btnSave_Click");
                Type(f, "txtUserName", "meena");
                Invoke(f, "btnSave_Click");
            };
            // `ShowDialog` blocks here; the watcher's timer runs the action inside the dialog's
            // own loop.
            using (var reg = new frmRegister()) reg.ShowDialog();

            Assert.Equal(new[] { "❌ User Name already exists", "⚠ Enter User Name and Password", "✅ Registered successfully! Please login." }, Messages);
            // The refused duplicate leaves asha's stored password untouched.
            Assert.Equal("pw1", AppMasterHelper.Database.ExecuteScalar<string>("SELECT Password FROM UserManagement WHERE UserName = 'asha'"));
            Assert.True(UserAuthHelper.LoginWithPassword("meena", "other"));
            // Registering from a dialog opens no new login window; only the test's original one
            // remains.
            Assert.Single(Application.OpenForms.OfType<frmLogin>());
        }

        [Fact]
        public void OwnerRecovery_ServesOnlyTheOwner_WithTheRightOtp()
        {
            AddUser("clerk", "pw1");
            AddUser("owner", "pw1", "Admin", mobile: "123");
            using var rec = new frmOwnerRecovery();
            rec.Show();
            // An account that is not Admin and a missing name are both "not found". The owner's
            // three-digit mobile is rejected before any send, so no code exists and the reset with
            // a guessed code is refused.
            Type(rec, "txtUser", "clerk");
            Invoke(rec, "btnSendOtp_Click");
            Type(rec, "txtUser", "nobody");
            Invoke(rec, "btnSendOtp_Click");
            Type(rec, "txtUser", "owner");
            Invoke(rec, "btnSendOtp_Click");
            Type(rec, "txtOtp", "123456");
            Type(rec, "txtNewPassword", "new");
            Invoke(rec, "btnReset_Click");
            Assert.Equal(new[] { "❌ Owner account not found", "❌ Owner account not found", "⚠ No valid mobile on this account", "❌ Wrong OTP" }, Messages);
            Assert.True(UserAuthHelper.LoginWithPassword("owner", "pw1"));
        }
    }
}
