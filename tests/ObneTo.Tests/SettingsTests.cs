/*
 * Exercises the Admin-only Settings screens (system settings, users, security, backup, database
 * and preferences) by filling each form's controls and calling its private event handlers by name.
 * The test then checks the database, the helpers that read from it and the messages recorded in
 * `Messages`. The constructor logs every test in as an Admin named owner. Each dashboard that
 * `Open` creates is kept in `opened` and disposed before the base cleanup runs. Modal windows,
 * such as open-file dialogs and table previews, are answered by `WhenOpens`, which polls the open
 * forms on a timer while the modal call runs.
 */
using System.Reflection;
using EldaNix;
using EldaNix.Helpers;
using ObneTo.Forms;
using Xunit;
using Db = EldaNix.AppMasterHelper.Database;

namespace ObneTo.Tests
{
    /// <summary>The dashboard's Settings menu (Admin only), through the forms' own handlers.</summary>
    public class SettingsTests : ProgramTest
    {
        /// <summary>
        /// Dashboards created by `Open`, which `Dispose` releases. The login test also uses this
        /// list to tell its own new dashboard apart from them.
        /// </summary>
        private readonly List<Form> opened = new();

        public SettingsTests()
        {
            // The object that `Start` returns is disposed at once, so only what `Start` does
            // before returning carries into the test.
            Program.Start().Dispose();
            // Owner is the only user at first. Later expectations depend on that: the user grid
            // shows only "owner", and a restored backup holds one `UserManagement` row.
            Db.ExecuteNonQuery("INSERT INTO UserManagement (UserId, UserName, Password, Role, IsActive) VALUES ('U1', 'owner', 'pass1', 'Admin', 1);");
            LoginAs("U1", "owner");
        }

        /// <summary>
        /// The form may be null when the module is refused, as the non-Admin test expects.
        /// </summary>
        private Form Open(string module)
        {
            Form form = OpenModule(module, out frmDashboard dash);
            opened.Add(dash);
            return form;
        }

        public override void Dispose()
        {
            // Dashboards are disposed first and the base class cleans up afterwards.
            opened.ForEach(f => f.Dispose());
            base.Dispose();
        }

        /// <summary>
        /// Sets `Text` even on combo boxes, so a value that is not in the list can be typed in. For
        /// example, "SuperAdmin" is typed into `cmbRole` and then refused by the form.
        /// </summary>
        private static void Set(Form form, params (string box, string text)[] values)
        {
            foreach (var (box, text) in values) Field<Control>(form, box).Text = text;
        }

        /// <summary>
        /// Returns the cell values of one column as strings, in row order. Each cell must hold a
        /// value, because `Value.ToString()` is called directly.
        /// </summary>
        private static List<string> Column(Form form, string grid, string column) =>
            Field<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToList();

        /// <summary>
        /// Finds the row whose cell equals `value` and calls the grid's "&lt;grid&gt;_CellClick"
        /// handler with column 0 and that row index. For a value that is absent, `IndexOf` gives
        /// -1.
        /// </summary>
        private static void ClickRow(Form form, string grid, string column, string value) =>
            Invoke(form, grid + "_CellClick", new DataGridViewCellEventArgs(0, Column(form, grid, column).IndexOf(value)));

        /// <summary>Runs <paramref name="open"/>; once a visible form that <paramref name="which"/> picks opens (modally), <paramref name="act"/> answers it.</summary>
        private static void WhenOpens(Func<Form, bool> which, Action open, Action<Form> act)
        {
            // Set from the timer callback and asserted at the end, so the test fails if the
            // expected form never appeared.
            bool seen = false;
            // A WinForms timer ticks on the UI thread, and only while a message loop runs. The
            // modal loop started inside `open()` provides that loop.
            using var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Returns until a visible form matching `which` is among the open forms.
                if (Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && which(f)) is not Form form) return;
                // The timer is stopped before `act`, so the form is answered exactly once even if
                // `act` pumps messages.
                timer.Stop();
                seen = true;
                act(form);
            };
            // The timer is armed before `open()`, because `open()` blocks until the modal form
            // closes.
            timer.Start();
            open();
            Assert.True(seen);
        }

        /// <summary>Picks <paramref name="path"/> in the open-file dialog that <paramref name="open"/> shows.</summary>
        private static void ChooseFile(string path, Action open) => WhenOpens(f => f.GetType().Name == "DialogForm", open, f =>
        {
            // The dialog form's private `owner` field holds the `CommonDialog`. `Part` then reads
            // `FileDialog`'s non-public instance fields of that object by name.
            object dialog = Field<CommonDialog>(f, "owner");
            Control Part(string name) => (Control)typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            // Typing the path and clicking the open/save button accepts the file, which lets the
            // modal call return.
            Part("fileNameComboBox").Text = path;
            ((Button)Part("openSaveButton")).PerformClick();
        });

        /// <summary>The dashboard's own OpenModule for a menu item; returns the form it opened, if any.</summary>
        private static Form OpenIn(frmDashboard dash, string module)
        {
            // Calls the dashboard's non-public `OpenModule` through reflection.
            typeof(frmDashboard).GetMethod("OpenModule", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dash, new object[] { module });
            // The opened form is looked up among `panelContainer`'s child forms. `FirstOrDefault`
            // gives null when nothing opened, for example "Admission" for a user without that
            // grant.
            return Field<Panel>(dash, "panelContainer").Controls.OfType<Form>().FirstOrDefault();
        }

        [Fact]
        public void SystemSettings_Saved_AreWhatTheProgramReads_AndTheDashboardShows()
        {
            Form settings = Open("System Settings");
            Assert.IsType<frmSystemSettings>(settings);
            // Before any save, the school name reads "Sample Academy".
            Assert.Equal("Sample Academy", Field<TextBox>(settings, "txtName").Text);
            // The state list must match `GetAllStates` item for item and in the same order.
            Assert.Equal(StateHelper.GetAllStates(), Field<ComboBox>(settings, "cmbState").Items.Cast<string>());
            // Writes a real 8×8 image so the saved logo path can be loaded by the dashboard
            // checked below.
            string logo = Path.GetFullPath("logo.png");
            using (var bmp = new Bitmap(8, 8)) bmp.Save(logo);
            Set(settings, ("txtName", "Green Valley School"), ("txtAddress", "1 Main Road"), ("txtCity", "Pune"), ("txtPinCode", "411001"),
                ("cmbState", "Maharashtra"), ("txtCountry", "India"), ("txtPhone", "9000000001"), ("txtEmail", "office@school.test"),
                ("txtUPI", "school@upi"), ("txtPrefix", "GVS"), ("txtMailProvider", "127.0.0.1"), ("txtMailAppPassword", "app-pass"),
                ("txtRegistration", "REG-9"), ("txtLogoPath", logo), ("txtApiBaseUrl", "http://127.0.0.1:5055/sms"));
            Invoke(settings, "btnSave_Click");

            // The save must produce this single message and nothing else.
            Assert.Equal(new[] { "✅ Settings saved successfully!" }, Messages);
            var s = AppHelper.GetSystemSettings();
            // All fifteen settings are joined with "|" in form order, so a single string compare
            // shows which field came back different.
            Assert.Equal("Green Valley School|1 Main Road|Pune|411001|Maharashtra|India|9000000001|office@school.test|school@upi|GVS|127.0.0.1|app-pass|REG-9|" + logo + "|http://127.0.0.1:5055/sms",
                string.Join("|", s.Name, s.Address, s.City, s.PinCode, s.State, s.Country, s.Phone, s.Email, s.UPI, s.Prefix, s.MailProvider, s.MailAppPassword, s.Registration, s.LogoPath, s.ApiBaseUrl));
            // `LastUpdated` is stored as text; only its date part is compared with today.
            Assert.Equal(DateTime.Today, DateTime.Parse(Db.ExecuteScalar<string>("SELECT LastUpdated FROM SystemSettings")).Date);
            // The school name exposed by `SystemDataHelper` is read right after the save, in the
            // same run.
            Assert.Equal("Green Valley School", SystemDataHelper.SchoolName);

            // A fresh dashboard must pick up both the saved name in its title and the logo file.
            using var dash = new frmDashboard();
            dash.Show();
            Application.DoEvents();
            Assert.Equal("🏫 Green Valley School - Dashboard", Field<Label>(dash, "lblAppTitle").Text);
            Assert.NotNull(Field<PictureBox>(dash, "picLogo").Image);

            // A name made only of whitespace is refused, and the stored name stays unchanged.
            Field<TextBox>(settings, "txtName").Text = " ";
            Invoke(settings, "btnSave_Click");
            Assert.Equal("⚠ School name is required.", Messages.Last());
            Assert.Equal("Green Valley School", AppHelper.GetSystemSettings().Name);
        }

        [Fact]
        public void UserAdded_AndGrantedTwoModules_LogsIn_AndSeesExactlyThose()
        {
            Form users = Open("User Management");
            Assert.IsType<frmUserManagement>(users);
            Set(users, ("txtUserName", "clerk"), ("txtPassword", "pw2"), ("txtMobile", "9000000002"), ("txtEmail", "clerk@school.test"), ("cmbRole", "User"));
            Invoke(users, "btnAdd_Click");
            // The new user is listed before owner in the grid.
            Assert.Equal(new[] { "clerk", "owner" }, Column(users, "dgvUsers", "UserName"));
            // The grid must not expose a Password column.
            Assert.DoesNotContain("Password", Field<DataGridView>(users, "dgvUsers").Columns.Cast<DataGridViewColumn>().Select(c => c.Name));

            Form security = Open("Security");
            Assert.IsType<frmSecurity>(security);
            // Each grant reselects the user clerk and the group, checks one module and saves. The
            // two modules belong to different groups, so each one is saved separately.
            void Grant(string group, string module)
            {
                var user = Field<ComboBox>(security, "cmbUsers");
                user.SelectedItem = user.Items.Cast<ComboBoxItem>().Single(i => i.Text == "clerk");
                Field<ComboBox>(security, "cmbParent").SelectedItem = group;
                var list = Field<CheckedListBox>(security, "chkSubModules");
                list.SetItemChecked(list.Items.IndexOf(module), true);
                Invoke(security, "btnSave_Click");
            }
            Grant("👥 Staff", "Staff Reports");
            Grant("📝 Examinations", "Exam Paper");
            // Switching to owner must show nothing checked, which shows the grants apply only to
            // clerk.
            var securityUsers = Field<ComboBox>(security, "cmbUsers");
            securityUsers.SelectedItem = securityUsers.Items.Cast<ComboBoxItem>().Single(i => i.Text == "owner");
            Assert.Empty(Field<CheckedListBox>(security, "chkSubModules").CheckedItems);

            // Adds a subscription for this machine whose dates run from today to 30 days ahead,
            // before the real login below.
            Db.ExecuteNonQuery("INSERT INTO SubscriptionInfo (UserName, UserId, SchoolName, MachineId, LicenseKey, StartDate, ExpiryDate, LastCheckedDate) VALUES ('owner', 1, 'Sample Academy', @m, 'KEY', @s, @e, @s);",
                ("@m", MachineHelper.GetMachineId()), ("@s", DateTime.Today.ToString("yyyy-MM-dd")), ("@e", DateTime.Today.AddDays(30).ToString("yyyy-MM-dd")));
            // Clears the session left by the constructor's login, so the role checked below comes
            // from clerk's login.
            AppSession.Reset();
            using var login = new frmLogin();
            login.Show();
            Set(login, ("txtUser", "clerk"), ("txtPassword", "pw2"));
            Invoke(login, "btnLogin_Click");
            Application.DoEvents();
            // Login opens its own dashboard; `Single` requires exactly one that is not in
            // `opened`.
            using var dash = Application.OpenForms.OfType<frmDashboard>().Single(d => !opened.Contains(d));
            Assert.Equal("User", AppSession.UserRole);

            var menu = Field<Panel>(dash, "panelMenu").Controls.Cast<Control>().ToList();
            var groups = menu.OfType<Panel>().ToList();
            // In `panelMenu`, each group panel is followed by its header button. Only visible
            // headers count, in menu order.
            Assert.Equal(new[] { "📝 Examinations", "👥 Staff" }, groups.Select(p => menu[menu.IndexOf(p) + 1]).Where(b => b.Visible).Select(b => b.Text));
            // A control reports `Visible` as false while its parent is hidden. Showing the group
            // panels lets each submodule button report its own flag.
            groups.ForEach(p => p.Visible = true);
            // Menu items carry the "   ➤ " prefix, which is stripped before the names are sorted.
            Assert.Equal(new[] { "Exam Paper", "Staff Reports" }, groups.SelectMany(p => p.Controls.OfType<Button>()).Where(b => b.Visible)
                .Select(b => b.Text.Replace("   ➤ ", "")).OrderBy(t => t));
            Assert.IsType<frmStaffReports>(OpenIn(dash, "Staff Reports"));
            Assert.Null(OpenIn(dash, "Admission"));
        }

        [Fact]
        public void UserManagement_SearchesUpdatesDeactivatesResetsAndDeletes()
        {
            Form users = Open("User Management");
            Set(users, ("txtUserName", "clerk"), ("txtPassword", "pw2"), ("txtMobile", "9000000002"), ("cmbRole", "User"));
            Invoke(users, "btnAdd_Click");
            string id = Db.ExecuteScalar<string>("SELECT UserId FROM UserManagement WHERE UserName='clerk'");
            // Gives clerk a permission row, so the final check proves that deleting the user also
            // removes its Security rows.
            Db.ExecuteNonQuery("INSERT INTO Security (SecurityId, UserId, ParentModule, SubModule, CanAccess) VALUES ('S1', @u, '👥 Staff', 'Staff Entry', 1);", ("@u", id));
            // Setting the text alone filters the grid. "90000" matches clerk's mobile 9000000002,
            // while owner has no mobile.
            Field<TextBox>(users, "txtSearch").Text = "90000";
            Assert.Equal(new[] { "clerk" }, Column(users, "dgvUsers", "UserName"));
            Field<TextBox>(users, "txtSearch").Text = "";

            ClickRow(users, "dgvUsers", "UserName", "clerk");
            Assert.Equal("User", Field<ComboBox>(users, "cmbRole").Text);
            Set(users, ("txtUserName", "clerk2"), ("txtMobile", "9111111111"), ("cmbRole", "Admin"));
            Invoke(users, "btnUpdate_Click");
            // IsActive stays 1 after an update.
            Assert.Equal("clerk2|9111111111|Admin|1", string.Join("|", Db.GetDataTable("SELECT UserName, Mobile, Role, IsActive FROM UserManagement WHERE UserId=@u", ("@u", id)).Rows[0].ItemArray));
            // The update left the password alone: the stored value still verifies as "pw2".
            Assert.True(HashHelper.VerifyPassword("pw2", Db.ExecuteScalar<string>("SELECT Password FROM UserManagement WHERE UserId=@u", ("@u", id)), null));

            // Every action is preceded by a fresh row click, which selects the user for the
            // handler.
            ClickRow(users, "dgvUsers", "UserName", "clerk2");
            Invoke(users, "btnToggleActive_Click");
            // A deactivated user cannot log in with the right password.
            Assert.False(UserAuthHelper.LoginWithPassword("clerk2", "pw2"));
            ClickRow(users, "dgvUsers", "UserName", "clerk2");
            Invoke(users, "btnToggleActive_Click");
            ClickRow(users, "dgvUsers", "UserName", "clerk2");
            Field<TextBox>(users, "txtPassword").Text = "new3";
            // The reset uses the text in `txtPassword`, here "new3".
            Invoke(users, "btnResetPassword_Click");
            Assert.True(HashHelper.VerifyPassword("new3", Db.ExecuteScalar<string>("SELECT Password FROM UserManagement WHERE UserId=@u", ("@u", id)), null));
            Assert.True(UserAuthHelper.LoginWithPassword("clerk2", "new3"));

            ClickRow(users, "dgvUsers", "UserName", "clerk2");
            Invoke(users, "btnDelete_Click");
            // The delete confirmation question is among the recorded messages, and the deletion
            // still goes ahead.
            Assert.Equal(new[] { "✅ User added successfully!", "✅ User updated successfully!", "✅ User deactivated!", "✅ User activated!",
                "✅ Password reset successfully!", "Delete user 'clerk2' and their permissions?", "✅ User deleted!" }, Messages);
            // The two counts are added so that one zero proves both the user row and the
            // permission row are gone.
            Assert.Equal(0L, Db.ExecuteScalar<long>("SELECT (SELECT COUNT(*) FROM UserManagement WHERE UserId=@u) + (SELECT COUNT(*) FROM Security WHERE UserId=@u)", ("@u", id)));
        }

        [Fact]
        public void UserManagement_OffersAdminAndUserOnly_AndRefusesMissingFieldsAndADuplicateName()
        {
            Form users = Open("User Management");
            var role = Field<ComboBox>(users, "cmbRole");
            // The role list offers exactly Admin and User, in that order.
            Assert.Equal(new[] { "Admin", "User" }, role.Items.Cast<string>());
            Set(users, ("txtUserName", "boss"), ("txtPassword", "pw"), ("cmbRole", "SuperAdmin"));
            Invoke(users, "btnAdd_Click");
            // Fields keep their earlier values between calls, so the password "pw" is still set
            // here and only the duplicate name is refused.
            Set(users, ("txtUserName", "owner"), ("cmbRole", "User"));
            Invoke(users, "btnAdd_Click");
            Set(users, ("txtUserName", " "));
            Invoke(users, "btnAdd_Click");
            Set(users, ("txtUserName", "boss"), ("txtPassword", ""));
            Invoke(users, "btnAdd_Click");
            // Update with no row clicked is refused.
            Invoke(users, "btnUpdate_Click");
            Assert.Equal(new[] { "⚠ Select a role (Admin or User).", "⚠ User name already exists.", "⚠ User name is required.",
                "⚠ Password is required.", "⚠ Select a user first." }, Messages);
            // None of the refused adds reached the grid.
            Assert.Equal(new[] { "owner" }, Column(users, "dgvUsers", "UserName"));
        }

        [Fact]
        public void SettingsScreens_RefuseAnyoneButAnAdmin()
        {
            // Logs in as a plain User who holds one Staff grant and no settings rights.
            LoginAs("U2", "clerk", "User");
            Db.ExecuteNonQuery("INSERT INTO Security (SecurityId, UserId, ParentModule, SubModule, CanAccess) VALUES ('S1', 'U2', '👥 Staff', 'Staff Entry', 1);");
            // The dashboard opens nothing for User Management.
            Assert.Null(Open("User Management"));
            foreach (var type in new[] { typeof(frmSystemSettings), typeof(frmUserManagement), typeof(frmSecurity), typeof(frmDatabase), typeof(frmPreferences), typeof(frmBackup) })
            {
                // Each settings form is created directly, bypassing the menu, to check its own
                // guard.
                var form = (Form)Activator.CreateInstance(type);
                form.Show();
                Application.DoEvents();
                // A refused form must end up disposed or hidden once shown.
                Assert.True(form.IsDisposed || !form.Visible, type.Name);
                form.Dispose();
            }
            // One access-denied message per form, six in all.
            Assert.Equal(6, Messages.Count(m => m.StartsWith("❌ Access Denied! Only Admin")));
        }

        [Fact]
        public void Backup_WritesAFileAndAHistoryRow_AndRestoresIt()
        {
            Form backup = Open("Backup");
            Assert.IsType<frmBackup>(backup);
            Invoke(backup, "btnBackup_Click");
            // The backup is found through its history row, which records the file path.
            string file = Db.ExecuteScalar<string>("SELECT FilePath FROM BackupHistory");
            try
            {
                Assert.True(File.Exists(file));
                Assert.Single(Field<DataGridView>(backup, "dgvBackupHistory").Rows);
                // Changes the name behind the form's back, so the restore has something to undo.
                Db.ExecuteNonQuery("UPDATE SystemSettings SET Name='Changed';");

                ChooseFile(file, () => Invoke(backup, "btnRestore_Click"));
                Assert.Equal(new[] { "✅ Backup completed successfully!", "⚠ Restoring will overwrite current database. Continue?", "✅ Database restored successfully!" }, Messages);
                // Both the table and the cached school name must be back to the backed-up value.
                Assert.Equal("Sample Academy", Db.ExecuteScalar<string>("SELECT Name FROM SystemSettings"));
                Assert.Equal("Sample Academy", SystemDataHelper.SchoolName);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void Database_ShowsTables_BacksUpToAFolder_Restores_Vacuums_ChecksAndPreviews()
        {
            Form db = Open("Database");
            Assert.IsType<frmDatabase>(db);
            // The table names sit in the column named "dataGridViewTextBoxColumn1".
            Assert.Contains("UserManagement", Column(db, "dgvTables", "dataGridViewTextBoxColumn1"));
            // Backing up before a folder is chosen is refused with the first expected message.
            Invoke(db, "btnBackup_Click");
            string folder = Directory.CreateDirectory("saved").FullName;
            Field<TextBox>(db, "txtBackupFolder").Text = folder;
            Invoke(db, "btnBackup_Click");
            // Only the second backup wrote a file, and exactly one `Backup_*.db` must exist.
            string file = Directory.GetFiles(folder, "Backup_*.db").Single();

            // Adds a row after the backup, so the restore below has to drop it.
            Db.ExecuteNonQuery("INSERT INTO UserManagement (UserId, UserName, Password, Role) VALUES ('U9', 'late', 'x', 'User');");
            // The record label is captured before refresh. It must change on refresh and return to
            // this text after the restore.
            string records = Field<Label>(db, "lblRecordCount").Text;
            Invoke(db, "btnRefresh_Click");
            Assert.NotEqual(records, Field<Label>(db, "lblRecordCount").Text);
            ChooseFile(file, () => Invoke(db, "btnRestore_Click"));
            // One user remains, owner, as in the backup.
            Assert.Equal(1L, Db.ExecuteScalar<long>("SELECT COUNT(*) FROM UserManagement"));
            Assert.Equal(records, Field<Label>(db, "lblRecordCount").Text);

            Invoke(db, "btnOptimize_Click");
            Invoke(db, "btnIntegrityCheck_Click");
            Assert.Equal("OK", Field<Label>(db, "lblIntegrityStatus").Text);
            // Counts the preview's data rows, leaving out the grid's new-row placeholder. The form
            // is closed so the modal double-click handler returns.
            int shown = 0;
            WhenOpens(f => f.Text == "Preview: UserManagement", () => Invoke(db, "dgvTables_CellDoubleClick",
                new DataGridViewCellEventArgs(0, Column(db, "dgvTables", "dataGridViewTextBoxColumn1").IndexOf("UserManagement"))),
                f => { shown = f.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow); f.Close(); });
            // The restored table holds only owner.
            Assert.Equal(1, shown);
            // The confirmation question is recorded along with the outcome of each database
            // action, in call order.
            Assert.Equal(new[] { "Please select a valid backup folder.", "Backup created:\n" + file, "Restoring will overwrite current database. Continue?",
                "Database restored successfully.", "Database optimized (VACUUM) successfully.", "Database integrity check: OK" }, Messages);
        }

        [Fact]
        public void Preferences_AreSaved_AndLoadedAgain()
        {
            Form prefs = Open("Preferences");
            Assert.IsType<frmPreferences>(prefs);
            Set(prefs, ("txtSchoolName", "Green Valley"), ("txtCurrency", "INR"), ("cmbDateFormat", "dd-MM-yyyy"), ("txtFooterNote", "Thank you"));
            Invoke(prefs, "btnSave_Click");
            Field<TextBox>(prefs, "txtCurrency").Text = "EUR";
            // A second save with a changed currency must update the stored preferences, not add to
            // them.
            Invoke(prefs, "btnSave_Click");

            Form again = Open("Preferences");
            // A newly opened Preferences form loads the last saved values, including "EUR".
            Assert.Equal("Green Valley|EUR|dd-MM-yyyy|Thank you", string.Join("|", new[] { "txtSchoolName", "txtCurrency", "cmbDateFormat", "txtFooterNote" }.Select(b => Field<Control>(again, b).Text)));
            // Two saves leave a single Preferences row.
            Assert.Equal(1L, Db.ExecuteScalar<long>("SELECT COUNT(*) FROM Preferences"));
            Assert.Equal(new[] { "✅ Preferences saved successfully!", "✅ Preferences saved successfully!" }, Messages);
        }
    }
}
