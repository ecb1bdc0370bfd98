/*
 * Main window of the school application. It reads subscription and logo data from the local SQLite
 * database, builds an accordion sidebar of module buttons, and shows the chosen module form inside
 * panelContainer. frmDashboard_Load sets the order: it loads subscription state into AppSession
 * first, then sets up the logo, background sync, sidebar and login label, and shows a welcome
 * screen instead of a module to guests and to non-admins without any access. Permissions are rows
 * in the Security table, matched by user id and by the sidebar item text without its arrow prefix.
 * The header controls added at run time are found again by Name or by their text, so the texts
 * written by UpdateSubscriptionButton also act as lookup keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EldaNix;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ObneTo.Forms;
using ObneTo.Services;

namespace ObneTo
{
    public partial class frmDashboard : Form
    {

        /// <summary>
        /// Row index into themes. It starts at 0, whose colours match the ones the designer and
        /// AddMenu hard-code, so the first ToggleTheme call moves to row 1.
        /// </summary>
        private int currentTheme = 0;

        /// <summary>
        /// Five rows of three colours: column 0 is the sidebar and its main buttons, column 1 the
        /// header, and column 2 the sub-menu panels and their buttons. ApplyTheme names each row
        /// from a separate array that must keep the same order and length.
        /// </summary>
        private readonly Color[,] themes = new Color[,]
        {
            // Main Menu, Header, Submenu
            { Color.FromArgb(30,45,70), Color.FromArgb(45,70,100), Color.FromArgb(45,60,90) }, // Blue
            { Color.FromArgb(30,60,50), Color.FromArgb(45,85,75), Color.FromArgb(40,75,65) }, // Green
            { Color.FromArgb(50,40,75), Color.FromArgb(70,55,95), Color.FromArgb(60,50,85) }, // Purple
            { Color.FromArgb(45,45,45), Color.FromArgb(65,65,65), Color.FromArgb(55,55,55) }, // Dark
            { Color.FromArgb(70,50,40), Color.FromArgb(90,65,50), Color.FromArgb(80,60,45) }  // Brown
        };

        public frmDashboard()
        {

            // The constructor does nothing else, so all data loading waits until the Load event,
            // when the form's controls exist.
            InitializeComponent();
        }
        private void frmDashboard_Load(object sender, EventArgs e)
        {

            // Load depends on this order. LoadSubscriptionStatusFromDB must fill
            // AppSession.IsActivated before the check below reads it. LoadLogo must run before
            // AddUpgradeButtonToHeader, because it finds the logo box through
            // panelHeader.Controls[0], and that button's BringToFront later moves the button to
            // index 0.
            TrialManager.CheckTrial();
            LoadSubscriptionStatusFromDB();
            LoadLogo();

            if (AppSession.IsActivated)
            {
                // The database is initialized only for activated installs.
                // LoadSubscriptionStatusFromDB and LoadLogo above open connections before this
                // point.
                AppMasterHelper.Database.Initialize();
            }
            // Started once per dashboard. frmDashboard_FormClosing stops it.
            BackgroundSyncService.Start();

            // This rebuilds panelMenu and applies the admin and permission hiding, so it needs the
            // session flags to be set already.
            BuildSidebarMenus();

            SetupEventHandlers();
            UpdateLoginMenuLabel();

            // This branch takes a logged-in user who is not an admin and not a guest and who has
            // no Security row with CanAccess=1. The early return skips the school title, the
            // upgrade button and the subscription status. The sidebar has already hidden every
            // module for this user, but Sync, Theme and Exit stay visible.
            if (!AppSession.IsAdmin && !UserHasAnyPermission(AppSession.UserId) && !AppSession.IsGuest)
            {
                ShowWelcomeScreen();
                return;
            }

            if (AppSession.IsGuest)
            {
                // Guests get the demo welcome screen in the container. Their status text is
                // overwritten later by UpdateSubscriptionStatusUI in this same method.
                ApplyGuestMode();
            }

            try
            {
                // A blank name or any exception while reading SystemInfo falls back to the default
                // title, so the header is never left empty.
                string schoolName = AppMasterHelper.SystemInfo.SchoolName;
                lblAppTitle.Text = string.IsNullOrWhiteSpace(schoolName) ? "🏫 Nordeno School ERP - Dashboard" : "🏫 " + schoolName + " - Dashboard";
            }
            catch
            {
                lblAppTitle.Text = "🏫 Nordeno School ERP - Dashboard";
            }

            // The button is created here for every path that reaches this point. The status strip
            // then shows activation state.
            AddUpgradeButtonToHeader();
            UpdateSubscriptionStatusUI();

            if (AppSession.IsGuest && !TrialManager.IsTrialExpired())
            {
                // Only guests whose trial is still running see the popup. An expired trial shows
                // nothing extra here.
                TrialManager.ShowUpgradePopup();
            }
        }

        public void ShowSubscriptionStatusBadge()
        {

            // Removes an earlier badge so that calling this method again replaces the badge
            // instead of adding a second one.
            foreach (Control ctrl in panelHeader.Controls)
            {
                if (ctrl is Label lbl && lbl.Name == "lblSubscriptionStatus")
                {
                    ctrl.Dispose();
                }
            }

            // This local variable hides the field lblStatus. Everything below works on the new
            // header label, and the status strip text is left unchanged.
            Label lblStatus = new Label();

            lblStatus.Name = "lblSubscriptionStatus";
            lblStatus.AutoSize = true;
            lblStatus.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            lblStatus.Cursor = Cursors.Hand;

            if (!AppSession.IsActivated)
            {
                lblStatus.Text = "🔴 Not Activated — Subscribe Now";

                lblStatus.BackColor = Color.Transparent;
                lblStatus.ForeColor = Color.Red;

                // Only the not-activated badge is clickable. The badge text is not updated after
                // the activation dialog closes, so the caller must call this method again to show
                // the new state.
                lblStatus.Click += (s, e) =>
                {
                    var frm = new frmSubscriptionActivate();
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog();
                };
            }
            else
            {
                lblStatus.Text = "✅ Activated — Full Access";

                lblStatus.BackColor = Color.Transparent;
                lblStatus.ForeColor = Color.LimeGreen;
            }

            // lblAppTitle sits inside tableLayoutPanel1, which fills panelHeader from (0,0), so
            // its coordinates work for panelHeader too. With the designer sizes, Right is
            // 50+364=414, which gives (424, 8). AddUpgradeButtonToHeader uses the same point, and
            // whichever control calls BringToFront last is drawn on top.
            lblStatus.Location = new Point(lblAppTitle.Right + 10, lblAppTitle.Top + 8);

            panelHeader.Controls.Add(lblStatus);
            lblStatus.BringToFront();
        }
        public void RefreshDashboardUserInfoPublic()
        {
            // Both calls write lblLoginMenu.Text, so the text from UpdateLoginMenuLabel is the one
            // shown. The bold font set by RefreshDashboardUserInfo stays.
            RefreshDashboardUserInfo();
            UpdateLoginMenuLabel();
        }

        public void RefreshSubscriptionButtonAfterLogin()
        {
            // The header's only buttons are the ones added by code, so they are matched by their
            // current text. "Activated" also matches "Not Activated". Texts such as "Guest Mode —
            // Limited Access" or "Active till …" match neither test and fall through to
            // AddUpgradeButtonToHeader. That method first disposes the button named btnUpgradeTop,
            // so no duplicate appears.
            foreach (Control c in panelHeader.Controls)
            {
                if (c is Button btn && btn.Text.Contains("Upgrade"))
                {
                    UpdateSubscriptionButton(btn);
                    return;
                }
                else if (c is Button existingBtn && (existingBtn.Text.Contains("Not Activated") || existingBtn.Text.Contains("Activated") || existingBtn.Text.Contains("Expired")))
                {
                    UpdateSubscriptionButton(existingBtn);
                    return;
                }
            }
            AddUpgradeButtonToHeader();
        }
        private void Dashboard_ClickBlocker(object? sender, EventArgs e)
        {
            // Shows the message only when no one is logged in. Otherwise it does nothing.
            if (!AppSession.IsLoggedIn)
            {
                MessageBox.Show("🚫 Please login first to use the system.",
                    "Login Required",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        private void DisableAllMenus()
        {
            foreach (Control c in panelMenu.Controls)
            {

                // Theme and Exit stay usable. Every other sidebar control is disabled, including
                // Sync, the main buttons and the sub-menu panels.
                if (c == btnTheme || c == btnExit)
                {
                    c.Enabled = true;
                }
                else
                {
                    c.Enabled = false;
                }
            }

            // The login label stays enabled so the user can still log in. The container is emptied
            // and disabled.
            lblLoginMenu.Enabled = true;
            panelContainer.Controls.Clear();
            panelContainer.Enabled = false;
        }
        private void EnableAllMenus()
        {
            // This sets only Enabled. Buttons that BuildSidebarMenus made invisible stay hidden.
            foreach (var c in panelMenu.Controls)
                ((Control)c).Enabled = true;

            panelContainer.Enabled = true;
        }

        private void lblLoginMenu_Click(object sender, EventArgs e)
        {

            // A new menu is built on each click, so its items always match the current login
            // state.
            ContextMenuStrip menu = new ContextMenuStrip();

            if (AppSession.IsLoggedIn)
            {
                menu.Items.Add("👤 Profile", null, (s, e2) =>
                {
                    var frm = new frmUserProfile();
                    // Both dialogs receive the session user id, so they act on the logged-in
                    // account.
                    frm.UserId = AppSession.UserId;
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog();
                });

                menu.Items.Add("🔐 Change Password", null, (s, e2) =>
                {
                    var frm = new frmChangePassword();
                    frm.UserId = AppSession.UserId;
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog();
                });

                menu.Items.Add(new ToolStripSeparator());

                // Logout restarts the application instead of clearing AppSession.
                menu.Items.Add("🚪 Logout", null, (s, e2) => DoLogout());
            }
            else
            {
                menu.Items.Add("🔑 Login", null, (s, e2) =>
                {

                    using (var frm = new frmLogin())
                    {
                        frm.StartPosition = FormStartPosition.CenterParent;
                        // After a successful login the dashboard hides itself.
                        // RefreshDashboardUserInfo runs whatever the dialog returned.
                        if (frm.ShowDialog() == DialogResult.OK)
                            this.Hide();
                    }
                    RefreshDashboardUserInfo();
                });

                menu.Items.Add("🆕 Register", null, (s, e2) =>
                {

                    using (var frm = new frmRegister())
                    {
                        frm.StartPosition = FormStartPosition.CenterParent;
                        frm.ShowDialog();
                    }
                    RefreshDashboardUserInfo();
                });
            }

            // Opens the menu just under the label, at its bottom-left corner.
            menu.Show(lblLoginMenu, new Point(0, lblLoginMenu.Height));
        }
        private void RefreshDashboardUserInfo()
        {

            // Both branches set the same colour, bold font and cursor. Only the text depends on
            // login state. The bold font is derived from the label's current font each time.
            var boldFont = new Font(lblLoginMenu.Font, FontStyle.Bold);

            if (AppSession.IsLoggedIn)
            {
                lblLoginMenu.Text = "👤 " + AppSession.UserName;
                lblLoginMenu.ForeColor = Color.White;
                lblLoginMenu.Font = boldFont;
                lblLoginMenu.Cursor = Cursors.Hand;
            }
            else
            {
                lblLoginMenu.Text = "🔑 Login";
                lblLoginMenu.ForeColor = Color.White;
                lblLoginMenu.Font = boldFont;
                lblLoginMenu.Cursor = Cursors.Hand;
            }
        }
        private void UpdateLoginMenuLabel()
        {
            // The order of the checks matters. Not-logged-in is tested first, so the guest text is
            // shown only for a session that is both logged in and a guest.
            if (!AppSession.IsLoggedIn)
            {
                lblLoginMenu.Text = "Login / Sign Up ⬇";
            }
            else if (AppSession.IsGuest)
            {
                lblLoginMenu.Text = "👁 Guest";
            }
            else
            {
                lblLoginMenu.Text = "👤 " + AppSession.UserName;
            }
        }

        private void LoadLogo()
        {
            try
            {
                string logoPath = string.Empty;

                using (var conn = AppMasterHelper.Database.GetConnection())
                {
                    conn.Open();

                    // LIMIT 1 with no ORDER BY reads whichever row SQLite returns first, so the
                    // table is expected to hold a single settings row.
                    using (var cmd = new System.Data.SQLite.SQLiteCommand("SELECT LogoPath FROM SystemSettings LIMIT 1;", conn))
                    {
                        object result = cmd.ExecuteScalar();

                        if (result != null &&
                            !string.IsNullOrWhiteSpace(result.ToString()))
                        {
                            logoPath = result.ToString();
                        }

                        // The image is loaded only for a non-blank path to an existing file.
                        // Otherwise the else branch clears the picture, so an old logo does not
                        // remain.
                        if (!string.IsNullOrEmpty(logoPath) &&
                            File.Exists(logoPath))
                        {
                            // The logo box is found by position, not through the picLogo field.
                            // This works only while tableLayoutPanel1 is child 0 of panelHeader
                            // and picLogo is its first child, which holds before anything in the
                            // header calls BringToFront.
                            var headerLayout =
                                panelHeader.Controls[0] as TableLayoutPanel;

                            if (headerLayout != null)
                            {
                                var pic =
                                    headerLayout.Controls[0] as PictureBox;

                                if (pic != null)
                                {
                                    pic.Image = Image.FromFile(logoPath);

                                    pic.SizeMode =
                                        PictureBoxSizeMode.Zoom;
                                }
                            }
                        }
                        else
                        {
                            var headerLayout =
                                panelHeader.Controls[0] as TableLayoutPanel;

                            if (headerLayout != null)
                            {
                                var pic =
                                    headerLayout.Controls[0] as PictureBox;

                                if (pic != null)
                                {
                                    pic.Image = null;

                                    pic.BackColor =
                                        Color.Transparent;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a locked database or an unreadable image file, is logged,
                // and the dashboard loads without a logo.
                AppMasterHelper.LoggerService.Log(
                    "⚠️ LoadLogo() Error: " + ex.Message);
            }
        }

        private void SetupEventHandlers()
        {

            // btnExit also has btnExit_Click from the designer, which makes the same call, so both
            // handlers run on each click.
            btnExit.Click += (s, e) => Application.Exit();

        }

        private void BuildSidebarMenus()
        {
            // Clear also removes the designer's Sync, Theme and Exit buttons, which are added back
            // at the end. Docked controls are laid out from the last child to the first, so the
            // last menu added (Settings) ends up at the top and Hostel at the bottom.
            panelMenu.Controls.Clear();

            AddMenu("🏠 Hostel",
                "Hostel Entry",
                "Hostel Fees",
                "Room Allocation",
                "Hostel Reports");

            AddMenu("📚 Library",
                "Book Entry",
                "Issue Book",
                "Library Reports");

            AddMenu("📥 Download",
                "Experience Certificate",
                "Transfer Certificate",
                "Character Certificate",
                "Marks Sheet",
                "School LetterPad",
                "Id Card");

            AddMenu("🚌 Transport",
                "Vehicle Entry",
                "Route Setup",
                "Transport Reports");

            AddMenu("📊 Accounts",
                "Income",
                "Expense",
                "Ledger",
                "Accounts Report");

            AddMenu("📦 Inventory",
                "Item Entry",
                "Inventory Reports");

            AddMenu("💰 Payroll",
                "Salary Setup",
                "Salary Processing",
                "Payroll Reports");

            AddMenu("📊 Academics",
                "Subjects",
                "Syllabus",
                "Academic Reports");

            AddMenu("📊 Attendance",
                "Student Attendance",
                "Staff Attendance",
                "Attendance Report",
                "Face Recognition");

            AddMenu("📝 Examinations",
                "Exam Setup",
                "Marks Entry",
                "Result",
                "Exam Paper",
                "Question Bank",
                "Examination Reports");

            AddMenu("👥 Staff",
                "Staff Entry",
                "Staff Reports");

            AddMenu("💰 Fees",
                "Fee Structure",
                "Collect Fees",
                "Fee Reports");

            AddMenu("🎓 Students",
                "Admission",
                "Profile",
                "Student List",
                "Reports",
                "Promotion");

            AddMenu("⚙ Settings",
                "System Settings",
                "User Management",
                "Security",
                "Database",
                "Preferences",
                "Backup");

            // Only the "⚙ Settings" main button is a direct child here. Its sub-items sit inside a
            // sub-panel, so they are not scanned, but hiding the main button makes them
            // unreachable.
            if (!AppSession.IsAdmin)
            {
                foreach (var control in panelMenu.Controls)
                {
                    if (control is Button btn &&
                        btn.Text.Contains("Settings"))
                    {
                        btn.Visible = false;
                    }
                }
            }
            // Admins return at once inside HideUnauthorizedMenus. Guests skip it and see every
            // module except Settings, and their access is limited when a form opens instead.
            if (!AppSession.IsGuest)
            {
                HideUnauthorizedMenus();
            }

            // These are added last, so they are laid out first and sit at the bottom in the order
            // Sync, Theme, Exit. HideUnauthorizedMenus runs before they return, so it never sees
            // them.
            panelMenu.Controls.Add(btnSync);
            panelMenu.Controls.Add(btnTheme);
            panelMenu.Controls.Add(btnExit);
        }

        private void HideUnauthorizedMenus()
        {
            // Admins see every module.
            if (AppSession.IsAdmin)
                return;

            foreach (Control c in panelMenu.Controls)
            {

                if (c is Button btn)
                {

                    // Removing the sub-item prefix does nothing to a main button's text. Any main
                    // button whose text contains "Settings" is hidden without a permission check.
                    if (btn.Text.Replace("   ➤ ", "").Trim().Contains("Settings"))
                    {
                        btn.Visible = false;
                        continue;
                    }

                    bool hasAccess = false;

                    // AddMenu adds each sub-panel just before its main button, so index minus one
                    // is that button's panel. For the first menu the button is at index 1 and its
                    // panel at 0. The Sync, Theme and Exit buttons are not present yet, so the
                    // index never becomes negative.
                    foreach (Control sub in new[] { panelMenu.Controls[panelMenu.Controls.GetChildIndex(btn) - 1] })
                    {
                        if (sub is Panel subPanel)
                        {
                            foreach (Control item in subPanel.Controls)
                            {
                                if (item is Button itemBtn)
                                {
                                    // Removing "   ➤ " gives the plain item name, such as "Issue
                                    // Book", which is what Security.SubModule is compared against.
                                    string moduleName =
                                        itemBtn.Text
                                               .Replace("   ➤ ", "")
                                               .Trim();

                                    if (UserHasPermission(
                                        AppSession.UserId,
                                        moduleName))
                                    {
                                        hasAccess = true;
                                    }
                                }
                            }
                        }
                    }

                    // A main button stays only if at least one of its items is permitted. For
                    // example, with only "Issue Book" allowed, Library stays, and the panel branch
                    // below hides Book Entry and Library Reports.
                    if (!hasAccess)
                    {
                        btn.Visible = false;
                    }
                }

                // The sub-panels are also direct children, so each item is checked a second time
                // here and hidden on its own. This makes two queries per item for a non-admin.
                if (c is Panel panel)
                {
                    foreach (Control item in panel.Controls)
                    {
                        if (item is Button itemBtn)
                        {
                            string moduleName =
                                itemBtn.Text
                                       .Replace("   ➤ ", "")
                                       .Trim();

                            if (!UserHasPermission(
                                AppSession.UserId,
                                moduleName))
                            {
                                itemBtn.Visible = false;
                            }
                        }
                    }
                }
            }
        }

        private void AddMenu(string mainTitle, params string[] subMenus)
        {
            var main = new Button
            {
                Text = mainTitle,
                Dock = DockStyle.Top,
                Height = 30,
                FlatStyle = FlatStyle.Flat,
                FlatAppearance = { BorderSize = 0 },
                TextAlign = ContentAlignment.MiddleLeft,
                Font = new Font("Segoe UI", 10, FontStyle.Bold),
                ForeColor = Color.White,
                BackColor = Color.FromArgb(30, 45, 70),
                Padding = new Padding(10, 0, 0, 0),
                Cursor = Cursors.Hand
            };

            // AutoSize with GrowAndShrink makes the panel's height follow its visible buttons, so
            // hidden items leave no gap. It starts collapsed.
            var subPanel = new Panel
            {
                Dock = DockStyle.Top,
                Visible = false,
                BackColor = Color.FromArgb(45, 60, 90),
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink
            };

            foreach (var item in subMenus)
            {
                var subBtn = new Button
                {
                    Text = "   ➤ " + item,
                    Dock = DockStyle.Top,
                    Height = 25,
                    FlatStyle = FlatStyle.Flat,
                    FlatAppearance = { BorderSize = 0 },
                    TextAlign = ContentAlignment.MiddleLeft,
                    Font = new Font("Segoe UI", 9),
                    ForeColor = Color.White,
                    BackColor = Color.FromArgb(45, 60, 90),
                    Padding = new Padding(25, 0, 0, 0),
                    Cursor = Cursors.Hand
                };

                subBtn.MouseEnter += (s, e) =>
                    subBtn.BackColor = Color.FromArgb(65, 85, 120);

                subBtn.MouseLeave += (s, e) =>
                    subBtn.BackColor = Color.FromArgb(45, 60, 90);

                // The click passes the plain item name, without the arrow prefix, which is the
                // string the switch in OpenModule matches.
                subBtn.Click += (s, e) => OpenModule(item);

                subPanel.Controls.Add(subBtn);
                // Each new item is moved to index 0, so the first item has the highest index and
                // is laid out at the top. "Book Entry", "Issue Book", "Library Reports" end up at
                // indices 2, 1, 0 and appear in that order from the top.
                subPanel.Controls.SetChildIndex(subBtn, 0);
            }

            main.Click += (s, e) =>
            {
                // Accordion behaviour: every other sub-panel closes and this one toggles. The only
                // Panels among panelMenu's children are these sub-panels.
                foreach (Control c in panelMenu.Controls)
                {
                    if (c is Panel p && p != subPanel)
                        p.Visible = false;
                }

                subPanel.Visible = !subPanel.Visible;
            };

            // The panel is added before its button, and HideUnauthorizedMenus depends on that
            // order.
            panelMenu.Controls.Add(subPanel);
            panelMenu.Controls.Add(main);
        }

        private void OpenModule(string module)
        {
            try
            {
                // Guests count as logged in for this check only if AppSession reports them so.
                if (!AppSession.IsLoggedIn)
                {
                    MessageBox.Show("🚫 Please login first!");
                    return;
                }

                // The list is copied with ToList because disposing a control removes it from the
                // collection being looped over. The previous module form is released before the
                // next one is created.
                foreach (Control old in panelContainer.Controls.Cast<Control>().ToList())
                    old.Dispose();
                panelContainer.Controls.Clear();

                // The container is already empty at this point, so a refused permission leaves a
                // blank area and shows no message.
                if (!AppSession.IsGuest &&
    !AppSession.IsAdmin &&
    !UserHasPermission(
        AppSession.UserId,
        module))
                {
                    return;
                }

                // The case labels must match the item strings in BuildSidebarMenus exactly. Every
                // name those menus pass has a case today, and the default placeholder catches a
                // name added to a menu without one.
                switch (module)
                {
                    case "Admission":
                        var frmAdm = new frmAdmission();
                        OpenChildForm(frmAdm);
                        break;

                    case "System Settings":
                        OpenChildForm(new frmSystemSettings());
                        break;

                    case "User Management":
                        OpenChildForm(new frmUserManagement());
                        break;

                    case "Security":
                        OpenChildForm(new frmSecurity());
                        break;

                    case "Database":
                        OpenChildForm(new frmDatabase());
                        break;

                    case "Preferences":
                        OpenChildForm(new frmPreferences());
                        break;

                    case "Backup":
                        OpenChildForm(new frmBackup());
                        break;

                    case "Profile":
                        OpenChildForm(new frmProfile());
                        break;

                    case "Student List":
                        OpenChildForm(new frmStudentList());
                        break;

                    case "Reports":
                        OpenChildForm(new frmReports());
                        break;

                    case "Promotion":
                        OpenChildForm(new frmPromotion());
                        break;

                    case "Fee Structure":
                        OpenChildForm(new frmFeeStructure());
                        break;

                    case "Collect Fees":
                        OpenChildForm(new frmFeeCollect());
                        break;

                    case "Fee Reports":
                        OpenChildForm(new frmFeeReports());
                        break;

                    case "Student Attendance":
                        OpenChildForm(new frmStudentAttendance());
                        break;

                    case "Staff Entry":
                        OpenChildForm(new frmStaffEntry());
                        break;

                    case "Staff Reports":
                        OpenChildForm(new frmStaffReports());
                        break;

                    case "Exam Setup":
                        var frmExam = new ZenneLor.frmExamSetup();
                        OpenChildForm(frmExam);
                        break;

                    case "Marks Entry":
                        var frmMarks = new ZenneLor.frmMarksEntry();
                        OpenChildForm(frmMarks);
                        break;

                    case "Result":
                        var frmResult = new ZenneLor.frmResult();
                        OpenChildForm(frmResult);
                        break;

                    case "Examination Reports":
                        var frmExamReport = new ZenneLor.frmExaminationReports();
                        OpenChildForm(frmExamReport);
                        break;

                    case "Subjects":
                        OpenChildForm(new frmSubjects());
                        break;

                    case "Syllabus":
                        OpenChildForm(new frmSyllabus());
                        break;

                    case "Exam Paper":
                        OpenChildForm(new frmExamPaper());
                        break;

                    case "Academic Reports":
                        OpenChildForm(new frmAcademicReports());
                        break;

                    case "Question Bank":
                        OpenChildForm(new frmQuestionBank());
                        break;

                    case "Staff Attendance":
                        OpenChildForm(new frmStaffAttendance());
                        break;

                    case "Face Recognition":
                        OpenChildForm(new frmFaceRecognition());
                        break;

                    case "Attendance Report":
                        OpenChildForm(new frmAttendanceReport());
                        break;

                    case "Salary Setup":
                        OpenChildForm(new frmSalarySetup());
                        break;

                    case "Classes":
                        OpenChildForm(new frmClasses());
                        break;

                    case "Salary Processing":
                        var frmSalary = new ZenneLor.frmSalaryProcessing();
                        OpenChildForm(frmSalary);
                        break;

                    case "Payroll Reports":
                        var frmPayroll = new ZenneLor.frmPayrollReports();
                        OpenChildForm(frmPayroll);
                        break;

                    case "Item Entry":
                        var frmIE = new ZenneLor.frmItemEntry();
                        OpenChildForm(frmIE);
                        break;

                    case "Inventory Reports":
                        var frmIR = new ZenneLor.frmInventoryReports();
                        OpenChildForm(frmIR);
                        break;

                    case "Income":
                        var frmIn = new ZenneLor.frmIncome();
                        OpenChildForm(frmIn);
                        break;

                    case "Expense":
                        var frmEx = new ZenneLor.frmExpense();
                        OpenChildForm(frmEx);
                        break;

                    case "Ledger":
                        var frmLed = new ZenneLor.frmLedger();
                        OpenChildForm(frmLed);
                        break;

                    case "Accounts Report":
                        var frmAR = new ZenneLor.frmAccountsReport();
                        OpenChildForm(frmAR);
                        break;

                    case "Vehicle Entry":
                        var frmVE = new ZenneLor.frmVehicleEntry();
                        OpenChildForm(frmVE);
                        break;

                    case "Route Setup":
                        var frmRS = new ZenneLor.frmRouteSetup();
                        OpenChildForm(frmRS);
                        break;

                    case "Transport Reports":
                        var frmTR = new ZenneLor.frmTransportReports();
                        OpenChildForm(frmTR);
                        break;

                    case "Experience Certificate":
                        var frmExp = new ZenneLor.frmExperienceCertificate();
                        OpenChildForm(frmExp);
                        break;

                    case "Transfer Certificate":
                        var frmTfr = new ZenneLor.frmTransferCertificate();
                        OpenChildForm(frmTfr);
                        break;

                    case "Character Certificate":
                        var frmChar = new ZenneLor.frmCharacterCertificate();
                        OpenChildForm(frmChar);
                        break;

                    case "Marks Sheet":
                        var frmMarksheet = new ZenneLor.frmMarksheet();
                        OpenChildForm(frmMarksheet);
                        break;

                    case "School LetterPad":
                        var frmLetterpad = new ZenneLor.frmSchoolLetterPad();
                        OpenChildForm(frmLetterpad);
                        break;

                    case "Id Card":
                        var frmIdCard = new ZenneLor.frmIdCard();
                        OpenChildForm(frmIdCard);
                        break;

                    case "Book Entry":
                        var frmBookEntry = new ZenneLor.frmBookEntry();
                        OpenChildForm(frmBookEntry);
                        break;

                    case "Issue Book":
                        var frmIssue = new ZenneLor.frmIssueBook();
                        OpenChildForm(frmIssue);
                        break;

                    case "Library Reports":
                        var frmLibReport = new ZenneLor.frmLibraryReports();
                        OpenChildForm(frmLibReport);
                        break;

                    case "Hostel Entry":
                        var frmHostelEntry = new ZenneLor.frmHostelEntry();
                        OpenChildForm(frmHostelEntry);
                        break;

                    case "Hostel Fees":
                        var frmHostelFees = new ZenneLor.frmHostelFees();
                        OpenChildForm(frmHostelFees);
                        break;

                    case "Room Allocation":
                        var frmRoomAlloc = new ZenneLor.frmRoomAllocation();
                        OpenChildForm(frmRoomAlloc);
                        break;

                    case "Hostel Reports":
                        var frmHostelReports = new ZenneLor.frmHostelReports();
                        OpenChildForm(frmHostelReports);
                        break;

                    default:

                        // Placeholder: a white borderless form with a large centred "Coming Soon"
                        // label, hosted like any module.
                        var frm = new Form
                        {
                            BackColor = Color.White
                        };

                        var lbl = new Label
                        {
                            Text = "🚧 " + module + " - Coming Soon",
                            Dock = DockStyle.Fill,
                            Font = new Font("Segoe UI", 16, FontStyle.Bold),
                            TextAlign = ContentAlignment.MiddleCenter
                        };

                        frm.Controls.Add(lbl);
                        OpenChildForm(frm);
                        break;
                }

            }
            catch (System.Exception ex)
            {
                // Exceptions thrown while a module form is built or shown end up here, and the
                // container stays empty.
                MessageBox.Show("❌ Error opening module:\n" + ex.Message);
            }
        }
        private bool UserHasPermission(
     string userId,
     string subModule)
        {
            // Counts the parameterized matches, so duplicate rows still count as one grant. A user
            // with no row, or only rows with CanAccess other than 1, gets false.
            int count = AppMasterHelper.Database.ExecuteScalar<int>(
                @"SELECT COUNT(*)
      FROM Security
      WHERE UserId=@u
      AND SubModule=@m
      AND CanAccess=1",
                ("@u", userId),
                ("@m", subModule));

            return count > 0;
        }

        private void ToggleTheme()
        {
            // Cycles through the rows. From the last row, (4+1) % 5 = 0 goes back to Blue.
            currentTheme = (currentTheme + 1) % themes.GetLength(0);
            ApplyTheme(currentTheme);
        }
        private void ApplyTheme(int index)
        {
            Color menuColor = themes[index, 0];
            Color headerColor = themes[index, 1];
            Color subColor = themes[index, 2];

            panelMenu.BackColor = menuColor;
            panelHeader.BackColor = headerColor;

            // Direct Button children include the main menu buttons and also Sync, Theme and Exit,
            // so all of them take the menu colour. Sub-panels and their items take column 2.
            foreach (Control c in panelMenu.Controls)
            {
                if (c is Button menuBtn)
                {
                    menuBtn.BackColor = menuColor;
                }
                else if (c is Panel subPanel)
                {
                    subPanel.BackColor = subColor;

                    foreach (Control item in subPanel.Controls)
                    {
                        if (item is Button subBtn)
                        {
                            subBtn.BackColor = subColor;
                        }
                    }
                }
            }
            // Indexed by the same row as themes, so it must list the rows in the same order.
            string[] names = { "Blue", "Green", "Purple", "Dark", "Brown" };
            lblStatus.Text = "Theme changed to: " + names[index];
        }

        private void lblOpenBrowser_Click(object sender, EventArgs e)
        {
            try
            {

                string url = AppMasterHelper.App.GetSettings().ApiBaseUrl;

                if (string.IsNullOrWhiteSpace(url))
                    url = "https://erp-portal.example";

                if (!url.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                    url = "https://" + url;

                // UseShellExecute hands the URL to the shell, which opens the default browser.
                AppHelper.ShellStart(new ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                });

                lblStatus.Text = "🌐 Opening Website: " + url;
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "❌ Could not open the website.\n\n" + ex.Message,
                    "Browser Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void DoLogout()
        {
            // Logout is done by restarting the application, so all session state is rebuilt from
            // the start.
            Application.Restart();
        }

        private async void btnSync_Click(object? sender, EventArgs e)
        {
            try
            {
                // The button is disabled for the whole run so a second click cannot start an
                // overlapping sync. The finally block re-enables it on every path.
                btnSync.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                lblStatus.Text = "🔄 Syncing data... Please wait";
                lblStatus.ForeColor = Color.Orange;

                // The message box is modal, so the sync does not begin until the user closes it.
                MessageBox.Show(
                    "Cloud Sync Started\n\nPlease wait...",
                    "Syncing",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                // A false result is turned into an exception, so failed uploads and thrown errors
                // go through the same catch branch. The status colour set here stays on the label
                // for later messages.
                if (!await AppMasterHelper.Cloud.AutoSyncAsync()) throw new Exception("Upload to the cloud server failed.");

                lblStatus.Text = "✅ Sync Completed Successfully!";
                lblStatus.ForeColor = Color.Green;

                MessageBox.Show(
                    "✅ Data Synced Successfully!",
                    "Success",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                lblStatus.Text = "❌ Sync Failed!";
                lblStatus.ForeColor = Color.Red;

                MessageBox.Show(
                    "Sync failed!\n\nError: " + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                btnSync.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        private void frmDashboard_FormClosing(object? sender, FormClosingEventArgs e)
        {

            try
            {
                // Stop errors are ignored so that they cannot block closing.
                BackgroundSyncService.Stop();
            }
            catch { }

            // Closes started by Application.Exit, such as the Exit button, continue the normal
            // shutdown. Any other reason, such as the title bar close button, ends the whole
            // process at once.
            if (e.CloseReason != CloseReason.ApplicationExitCall) Environment.Exit(0);
        }

        private void btnTheme_Click(object? sender, EventArgs e)
        {
            ToggleTheme();
        }

        private bool UserHasAnyPermission(string userId)
        {
            // Same table as UserHasPermission with no sub-module filter. One granted row anywhere
            // is enough.
            int count = AppMasterHelper.Database.ExecuteScalar<int>(
                @"SELECT COUNT(*)
      FROM Security
      WHERE UserId=@u
      AND CanAccess=1",
                ("@u", userId));

            return count > 0;
        }

        private void ShowWelcomeScreen()
        {
            Panel welcomePanel = new Panel
            {
                Dock = DockStyle.Fill,
                BackColor = Color.White
            };

            Label lbl = new Label
            {
                Text =
                    "👋 Welcome!\n\n" +
                    "You do not have access to any module yet.\n" +
                    "Please contact the Administrator.",

                AutoSize = false,
                TextAlign = ContentAlignment.MiddleCenter,
                Dock = DockStyle.Fill,
                Font = new Font("Segoe UI", 16, FontStyle.Bold),
                ForeColor = Color.DarkRed
            };

            Button btnLogoutHere = new Button
            {
                Text = "🔐 Logout",
                Width = 170,
                Height = 40,
                BackColor = Color.FromArgb(30, 45, 70),
                ForeColor = Color.White,
                Font = new Font("Segoe UI", 10, FontStyle.Bold),
                FlatStyle = FlatStyle.Flat
            };

            btnLogoutHere.FlatAppearance.BorderSize = 0;

            btnLogoutHere.Click += (s, e) =>
            {
                // Same as DoLogout: the application restarts.
                Application.Restart();
            };

            welcomePanel.Controls.Add(lbl);
            welcomePanel.Controls.Add(btnLogoutHere);

            panelContainer.Controls.Clear();
            panelContainer.Controls.Add(welcomePanel);

            // Positioned after the panel is added and docked, so Width is the container's width.
            // For a 950-pixel container the button's X is (950-170)/2 = 390, and Y is fixed at
            // 300.
            btnLogoutHere.Location = new Point(
                (welcomePanel.Width - btnLogoutHere.Width) / 2,
                300);
        }

        private void ApplyGuestMode()
        {
            // The guest status text stays only until UpdateSubscriptionStatusUI runs later in
            // Load.
            lblStatus.Text = "👁 Guest Mode — View only (Saving disabled)";
            ShowGuestWelcomeScreen();
        }

        private void ShowGuestWelcomeScreen()
        {
            panelContainer.Controls.Clear();

            Panel welcomePanel = new Panel
            {
                Dock = DockStyle.Fill,
                BackColor = Color.White
            };

            string logoPath = "";

            // Read errors are ignored, and the screen is then built without the logo watermark.
            try
            {
                using var conn = AppMasterHelper.Database.GetConnection();
                conn.Open();

                using var cmd = new System.Data.SQLite.SQLiteCommand(
                    "SELECT LogoPath FROM SystemSettings LIMIT 1;",
                    conn);

                var result = cmd.ExecuteScalar();

                if (result != null)
                    logoPath = result.ToString();
            }
            catch { }

            if (!string.IsNullOrWhiteSpace(logoPath) && File.Exists(logoPath))
            {
                // The bitmap is the container's size at this moment. Later resizes do not redraw
                // it, and the Center layout keeps it centred.
                Bitmap transparentBg = new Bitmap(
                    panelContainer.Width,
                    panelContainer.Height);

                using (Graphics g =
                    Graphics.FromImage(transparentBg))
                using (Image logo =
                    Image.FromFile(logoPath))
                {
                    int logoWidth = 350;
                    int logoHeight = 350;

                    // The logo is stretched to a fixed 350x350 square and centred. In a 950x606
                    // container, x = (950-350)/2 = 300 and y = (606-350)/2 = 128.
                    int x =
                        (transparentBg.Width - logoWidth) / 2;

                    int y =
                        (transparentBg.Height - logoHeight) / 2;

                    float opacity = 0.15f;

                    var imgAttr = new System.Drawing.Imaging.ImageAttributes();

                    // The default ColorMatrix is the identity. Setting Matrix33 scales only the
                    // alpha channel, so the logo is drawn at 15 percent opacity with its colours
                    // unchanged.
                    var colorMatrix = new System.Drawing.Imaging.ColorMatrix
                    {
                        Matrix33 = opacity
                    };

                    imgAttr.SetColorMatrix(colorMatrix);

                    g.DrawImage(
                        logo,
                        new Rectangle(x, y, logoWidth, logoHeight),
                        0,
                        0,
                        logo.Width,
                        logo.Height,
                        GraphicsUnit.Pixel,
                        imgAttr);
                }

                welcomePanel.BackgroundImage = transparentBg;
                welcomePanel.BackgroundImageLayout = ImageLayout.Center;
            }

            // Three rows at 33/33/34 percent split the height between the welcome text, the call
            // to action and the info text. The transparent labels let the watermark show through.
            TableLayoutPanel layout = new TableLayoutPanel
            {
                RowCount = 3,
                ColumnCount = 1,
                Dock = DockStyle.Fill,
                BackColor = Color.Transparent
            };

            layout.RowStyles.Add(
                new RowStyle(SizeType.Percent, 33));

            layout.RowStyles.Add(
                new RowStyle(SizeType.Percent, 33));

            layout.RowStyles.Add(
                new RowStyle(SizeType.Percent, 34));

            Label lblWelcome = new Label
            {
                Text =
                    "👋 Welcome to Nordeno School ERP Demo\n\n" +
                    "This is a trial version.\n" +
                    "You can explore limited features.",

                TextAlign = ContentAlignment.MiddleCenter,

                Font = new Font(
                    "Segoe UI",
                    16,
                    FontStyle.Bold),

                ForeColor = Color.Gray,
                BackColor = Color.Transparent,
                Dock = DockStyle.Fill
            };

            Label lblCTA = new Label
            {
                Text = "👥 Use Guest Login for Demo",

                TextAlign = ContentAlignment.MiddleCenter,

                Font = new Font(
                    "Segoe UI",
                    22,
                    FontStyle.Bold),

                ForeColor = Color.RoyalBlue,
                Cursor = Cursors.Hand,
                BackColor = Color.Transparent,
                Dock = DockStyle.Fill
            };

            lblCTA.Click += (s, e) =>
            {
                MessageBox.Show(
                    "Click Login > Guest Login to explore full demo.");
            };

            Label lblInfo = new Label
            {
                Text =
                    "✔ No signup required\n" +
                    "✔ Safe demo mode\n\n" +
                    "🔒 Institution settings available only in full version.",

                TextAlign = ContentAlignment.MiddleCenter,

                Font = new Font(
                    "Segoe UI",
                    14,
                    FontStyle.Regular),

                ForeColor = Color.Gray,
                BackColor = Color.Transparent,
                Dock = DockStyle.Fill
            };

            layout.Controls.Add(lblWelcome, 0, 0);
            layout.Controls.Add(lblCTA, 0, 1);
            layout.Controls.Add(lblInfo, 0, 2);

            welcomePanel.Controls.Add(layout);

            panelContainer.Controls.Add(welcomePanel);
        }

        private void ShowUpgradeScreen()
        {
            // Only shows a fixed message and changes no state.
            MessageBox.Show(
                "🚀 Unlock Full Version Features:\n\n" +
                "✅ Student Admission\n" +
                "✅ Fee Collection\n" +
                "✅ Staff & Payroll\n" +
                "✅ Transport, Library, Hostel & More\n\n" +
                "📞 Contact: +91-00000-00000\n" +
                "🌐 zennelor.example",
                "Upgrade to PRO",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        private void AddUpgradeButtonToHeader()
        {
            foreach (Control ctrl in panelHeader.Controls)
            {
                // Only one button has this Name, and the loop stops right after Dispose because
                // disposing removes the control from the collection being looped over.
                if (ctrl is Button btn && btn.Name == "btnUpgradeTop")
                {
                    btn.Dispose();
                    break;
                }
            }

            var btnUpgradeTop = new Button
            {
                Name = "btnUpgradeTop",
                AutoSize = true,
                Height = 22,
                BackColor = Color.DarkOrange,
                ForeColor = Color.White,
                FlatStyle = FlatStyle.Flat,
                Font = new Font("Segoe UI", 9, FontStyle.Bold),
                Cursor = Cursors.Hand
            };

            btnUpgradeTop.FlatAppearance.BorderSize = 1;

            // The text and colour come from the current session, and later lookups in
            // RefreshSubscriptionButtonAfterLogin and UpdateSubscriptionStatusUI depend on that
            // text.
            UpdateSubscriptionButton(btnUpgradeTop);

            btnUpgradeTop.Click += (s, e) =>
            {

                // The activation dialog opens for unactivated or expired sessions. Otherwise the
                // details dialog opens. In both cases the button is refreshed afterwards because
                // the dialog may have changed AppSession.
                if (!AppSession.IsActivated || AppSession.IsExpired)
                {

                    using (var frm = new frmSubscriptionActivate())
                    {
                        frm.StartPosition = FormStartPosition.CenterParent;
                        frm.ShowDialog();
                    }
                    UpdateSubscriptionStatusUI();

                    UpdateSubscriptionButton(btnUpgradeTop);
                }
                else
                {
                    using (var frm = new frmSubscriptionDetails())
                    {
                        frm.StartPosition = FormStartPosition.CenterParent;
                        frm.ShowDialog();
                    }
                    UpdateSubscriptionButton(btnUpgradeTop);
                }

            };

            btnUpgradeTop.Location = new Point(
                lblAppTitle.Right + 10,
                lblAppTitle.Top + 8);

            panelHeader.Controls.Add(btnUpgradeTop);
            // BringToFront draws the button over tableLayoutPanel1, which fills the header, and
            // also moves it to index 0 of panelHeader.Controls.
            btnUpgradeTop.BringToFront();
        }

        private void UpdateSubscriptionButton(Button btn)
        {

            // The checks run in priority order, and each returns after setting text and colour.
            // Not logged in comes first, then guest, then not activated, then the expiry date.
            if (!AppSession.IsLoggedIn)
            {
                btn.Text = "⭐ Upgrade to Full Version";
                btn.BackColor = Color.DarkOrange;
                return;
            }

            if (AppSession.IsGuest)
            {
                btn.Text = "👁 Guest Mode — Limited Access";
                btn.BackColor = Color.DarkOrange;
                return;
            }

            if (AppSession.IsActivated == false)
            {
                btn.Text = "🔴 Not Activated — Subscribe Now";
                btn.BackColor = Color.Firebrick;
                return;
            }

            // An activated session with an empty or unparseable ExpiryDate is shown as lifetime
            // access. Parsing uses the current culture.
            if (string.IsNullOrWhiteSpace(AppSession.ExpiryDate) ||
                !DateTime.TryParse(AppSession.ExpiryDate, out DateTime oldExpiry))
            {

                btn.Text = "✅ Activated — Lifetime Access";
                btn.BackColor = Color.SeaGreen;
                return;
            }

            // The parsed date is compared with the current time. A date-only value parses as
            // midnight, so on the expiry day itself the subscription already shows as expired.
            if (oldExpiry < DateTime.Now)
            {

                btn.Text = "⚠ Subscription Expired — Renew Now";
                btn.BackColor = Color.DarkRed;
            }
            else
            {

                btn.Text = $"✅ Active till {oldExpiry:yyyy-MM-dd}";
                btn.BackColor = Color.SeaGreen;
            }
        }

        public void UpdateSubscriptionStatusUI()
        {

            foreach (Control c in panelHeader.Controls)
            {
                if (c is Button btn)
                {

                    // Only texts containing "Upgrade" or "Activated" match ("Not Activated" is
                    // already covered by "Activated"). A button showing the guest, "Expired" or
                    // "Active till" text is not refreshed here. The loop stops after the first
                    // match.
                    if (btn.Text.Contains("Upgrade") || btn.Text.Contains("Activated") || btn.Text.Contains("Not Activated"))
                    {
                        UpdateSubscriptionButton(btn);
                        break;
                    }
                }
            }

            // This always overwrites the status strip, including the guest text set by
            // ApplyGuestMode.
            if (AppSession.IsActivated)
            {
                lblStatus.Text = "✅ Activated — Full Access";
                lblStatus.ForeColor = Color.LimeGreen;
            }
            else
            {
                lblStatus.Text = "🔴 Not Activated — Subscribe Now";
                lblStatus.ForeColor = Color.Red;
            }
        }

        public void LoadSubscriptionStatusFromDB()
        {
            using (var conn = AppMasterHelper.Database.GetConnection())
            {
                conn.Open();

                // Takes the newest record for this machine, the one with the highest
                // SubscriptionId. Earlier rows are ignored.
                const string sql = @"
SELECT IsActive, StartDate, ExpiryDate
FROM SubscriptionInfo
WHERE MachineId = @machineId
ORDER BY SubscriptionId DESC
LIMIT 1;";

                using (var cmd = new System.Data.SQLite.SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@machineId", AppSession.MachineId);

                    using (var reader = cmd.ExecuteReader())
                    {

                        if (reader.Read())
                        {
                            // Only an IsActive value of 1 counts as activated. A NULL date column
                            // gives "" through DBNull's ToString, which UpdateSubscriptionButton
                            // treats as lifetime access.
                            AppSession.IsActivated = Convert.ToInt32(reader["IsActive"]) == 1;

                            AppSession.StartDate =
    reader["StartDate"]?.ToString() ?? "";

                            AppSession.ExpiryDate =
    reader["ExpiryDate"]?.ToString() ?? "";
                        }
                        else
                        {
                            // With no row for this machine, the session is reset to not activated
                            // with empty dates. Nothing here catches exceptions, so a database
                            // error propagates out of frmDashboard_Load.
                            AppSession.IsActivated = false;
                            AppSession.StartDate = "";
                            AppSession.ExpiryDate = "";
                        }
                    }
                }
            }
        }

        private void btnExit_Click(object? sender, EventArgs e)
        {
            Application.Exit();
        }

        private void panelContainer_Paint(object sender, PaintEventArgs e)
        {

        }

        private void OpenChildForm(Form form)
        {
            // A form must stop being top-level before it can be added to another control's
            // Controls collection. Without a border and docked to Fill, it looks like part of the
            // dashboard.
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;

            panelContainer.Controls.Add(form);
            form.BringToFront();
            form.Show();

            // For guest sessions the form is locked and watermarked after Show, when its controls
            // exist.
            if (AppSession.IsGuest)
            {
                FormLock.Lock(form);
                WatermarkHelper.Apply(form);
            }
        }
    }
}
