/*
 * Hosts the super-admin shell: a header with logo and the signed-in user name, a left sidebar of
 * collapsible menus, a fill panel that embeds one module form at a time, and a status footer. On
 * Load it fills the header, rebuilds the sidebar, wires the Theme and Exit buttons, and replaces
 * the designer's account label with a right-docked user label. Each submenu button passes its
 * caption to OpenModule, which disposes whatever form was hosted and embeds the matching one. The
 * Theme button steps currentTheme through the rows of themes and repaints the menu, header and
 * submenu colours.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EldaNix;
using ObneTo.Forms;

namespace ObneTo
{
    public partial class frmSuperAdminDashboard : Form
    {
        /// <summary>
        /// Row index into themes, kept in 0..3 by the modulo in btnTheme_Click; it starts at 0,
        /// whose colours match the designer's initial sidebar, header and submenu colours.
        /// </summary>
        private int currentTheme = 0;

        /// <summary>
        /// Each row is one theme; column 0 paints the sidebar and its top-level buttons, column 1
        /// the header, column 2 the submenu panels and their buttons.
        /// </summary>
        private readonly Color[,] themes = new Color[,]
        {
            { Color.FromArgb(30, 45, 70), Color.FromArgb(45, 70, 100), Color.FromArgb(45, 60, 90) },
            { Color.FromArgb(30, 60, 50), Color.FromArgb(45, 85, 75), Color.FromArgb(40, 75, 65) },
            { Color.FromArgb(50, 40, 75), Color.FromArgb(70, 55, 95), Color.FromArgb(60, 50, 85) },
            { Color.FromArgb(45, 45, 45), Color.FromArgb(65, 65, 65), Color.FromArgb(55, 55, 55) }
        };

        public frmSuperAdminDashboard()
        {
            InitializeComponent();
        }

        // ===================== Form Load =====================
        private void frmSuperAdminDashboard_Load(object sender, EventArgs e)
        {
            LoadLogo();
            lblStatus.Text = "SuperAdmin Panel | Full Control Enabled";
            lblAppTitle.Text = "🛡 Nordeno School ERP - SuperAdmin Dashboard";

            BuildSidebarMenus();
            // Handlers are attached with +=, so running this a second time would make Theme and
            // Exit act twice per click; Load runs it once.
            SetupEventHandlers();
            UpdateLoginMenuLabel();
            SetupRightUserHeader();
        }

        // ===================== HEADER RIGHT USER NAME =====================
        private void SetupRightUserHeader()
        {
            // The designer label is hidden and replaced by a right-docked label showing the
            // session user name; clicking it opens the same account menu as the designer label.
            lblLoginMenu.Visible = false;

            Panel headerRight = new Panel
            {
                Dock = DockStyle.Right,
                Width = 260,
                BackColor = Color.Transparent
            };

            // AutoEllipsis cuts long user names to fit the 260-pixel panel instead of letting them
            // run past it.
            Label lblUser = new Label
            {
                Text = "👤 " + AppSession.UserName + " (SuperAdmin)",
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleRight,
                Font = new Font("Segoe UI", 10, FontStyle.Bold),
                ForeColor = Color.White,
                Padding = new Padding(0, 0, 15, 0),
                AutoEllipsis = true,
                Cursor = Cursors.Hand
            };

            lblUser.Click += lblLoginMenu_Click;

            headerRight.Controls.Add(lblUser);
            panelHeader.Controls.Add(headerRight);
            // BringToFront puts the panel at the top of the header's z-order, so it draws over the
            // absolutely positioned logo and title if they overlap on a narrow window.
            headerRight.BringToFront();
        }

        // ===================== LOAD LOGO =====================
        private void LoadLogo()
        {
            try
            {
                string logoPath = Path.Combine(Application.StartupPath, "Images", "school.png");
                // A missing file or any load error leaves the picture box empty; the empty catch
                // keeps the form loading either way.
                if (File.Exists(logoPath))
                {
                    pictureBoxLogo.Image = Image.FromFile(logoPath);
                    pictureBoxLogo.SizeMode = PictureBoxSizeMode.Zoom;
                }
            }
            catch { }
        }

        // ===================== UPDATE LOGIN MENU =====================
        private void UpdateLoginMenuLabel()
        {
            lblLoginMenu.ForeColor = Color.White;
        }

        // ===================== LOGIN MENU CLICK =====================
        private void lblLoginMenu_Click(object sender, EventArgs e)
        {
            // A new strip is built on every click, and its items act on AppSession.UserName as it
            // stands when an item is chosen.
            ContextMenuStrip menu = new ContextMenuStrip();

            menu.Items.Add("🔐 Change Password", null, (s, e2) =>
            {
                frmSuperAdminChangePassword frm = new frmSuperAdminChangePassword();
                frm.SuperAdminUserName = AppSession.UserName;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowDialog();
            });

            menu.Items.Add(new ToolStripSeparator());

            menu.Items.Add("🚪 Logout", null, (s, e2) =>
            {
                // Restarting the process is what signs the user out; no session field is cleared
                // here.
                Application.Restart();
            });

            // Offsetting by the label's height drops the menu just below lblLoginMenu.
            menu.Show(lblLoginMenu, new Point(0, lblLoginMenu.Height));
        }

        // ===================== SIDEBAR =====================
        private void BuildSidebarMenus()
        {
            // Clearing also removes the designer's Theme and Exit buttons; they are re-added after
            // the menus so that, both docked to the bottom, Exit ends up lowest with Theme above
            // it.
            panelMenu.Controls.Clear();

            // Each caption here must match a case in OpenModule's switch, or its button leaves the
            // content area empty.
            AddMenu("💳 Subscription", new[]
            {
                "Approval Panel",
                "Subscription Security",
                "Payment Logs",
                "Subscription List"
            });

            panelMenu.Controls.Add(btnTheme);
            panelMenu.Controls.Add(btnExit);
        }

        private void AddMenu(string mainTitle, string[] subMenus)
        {
            Button mainButton = new Button
            {
                Text = mainTitle,
                Dock = DockStyle.Top,
                Height = 28,
                FlatStyle = FlatStyle.Flat,
                FlatAppearance = { BorderSize = 0 },
                TextAlign = ContentAlignment.MiddleLeft,
                Font = new Font("Segoe UI", 10, FontStyle.Bold),
                ForeColor = Color.White,
                BackColor = Color.FromArgb(30, 45, 70),
                Padding = new Padding(10, 0, 0, 0),
                Cursor = Cursors.Hand
            };

            // GrowAndShrink lets the panel size itself to its stacked 26-pixel submenu buttons, so
            // four items make it about 104 pixels tall.
            Panel subPanel = new Panel
            {
                Dock = DockStyle.Top,
                Visible = false,
                BackColor = Color.FromArgb(45, 60, 90),
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink
            };

            foreach (var item in subMenus)
            {
                Button sub = new Button
                {
                    Text = "   ➤ " + item,
                    Dock = DockStyle.Top,
                    Height = 26,
                    FlatStyle = FlatStyle.Flat,
                    FlatAppearance = { BorderSize = 0 },
                    TextAlign = ContentAlignment.MiddleLeft,
                    Font = new Font("Segoe UI", 9),
                    ForeColor = Color.White,
                    BackColor = Color.FromArgb(45, 60, 90),
                    Padding = new Padding(25, 0, 0, 0),
                    Cursor = Cursors.Hand
                };

                // The lambda captures item; C# foreach gives each iteration its own variable, so
                // every button opens its own module.
                sub.Click += (s, e) =>
                {
                    OpenModule(item);
                };

                subPanel.Controls.Add(sub);
                // WinForms docks from the back of the z-order, so moving each new button to index
                // 0 makes it dock last and the items appear top to bottom in array order.
                subPanel.Controls.SetChildIndex(sub, 0);
            }

            mainButton.Click += (s, e) =>
            {
                // Accordion behaviour: every other submenu panel in the sidebar is hidden before
                // this one toggles, so at most one stays open.
                foreach (Control c in panelMenu.Controls)
                    if (c is Panel p && p != subPanel)
                        p.Visible = false;

                subPanel.Visible = !subPanel.Visible;
            };

            // Adding subPanel before mainButton leaves the button further back in z-order, so it
            // docks first and sits above its own submenu.
            panelMenu.Controls.Add(subPanel);
            panelMenu.Controls.Add(mainButton);
        }

        // ===================== OPEN MODULE =====================
        private void OpenModule(string module)
        {
            // Old hosted forms are disposed before clearing, because Controls.Clear only detaches
            // them.
            foreach (Control old in panelContainer.Controls.Cast<Control>().ToList())
                old.Dispose();
            panelContainer.Controls.Clear();
            Form f = null;

            switch (module)
            {
                case "Approval Panel":
                    f = new ObneTo.Forms.frmSubscriptionApprovals();
                    break;

                case "Subscription Security":
                    f = new ObneTo.Forms.frmSubscriptionSecurity();
                    break;

                case "Subscription List":
                    f = new ObneTo.Forms.frmSubscriptionList();
                    break;

                case "Payment Logs":
                    f = new ObneTo.Forms.frmPaymentLogs();
                    break;
            }

            // An unmatched module name leaves f null, so the container simply stays empty.
            if (f != null)
            {
                // A Form can be added to another control only once TopLevel is false; with no
                // border and Fill dock it fills the content area like a panel.
                f.TopLevel = false;
                f.FormBorderStyle = FormBorderStyle.None;
                f.Dock = DockStyle.Fill;
                panelContainer.Controls.Add(f);
                f.Show();
            }
        }

        // ===================== THEME =====================
        private void btnTheme_Click(object sender, EventArgs e)
        {
            // Cycles through the four rows: from 3, (3 + 1) % 4 wraps back to 0.
            currentTheme = (currentTheme + 1) % themes.GetLength(0);
            ApplyTheme(currentTheme);
        }

        private void ApplyTheme(int index)
        {
            panelMenu.BackColor = themes[index, 0];
            panelHeader.BackColor = themes[index, 1];

            // Top-level buttons, Theme and Exit included, take column 0; each submenu panel and
            // its buttons take column 2. Only direct children and one level below them are
            // visited.
            foreach (Control c in panelMenu.Controls)
            {
                if (c is Button b)
                    b.BackColor = themes[index, 0];
                else if (c is Panel p)
                {
                    p.BackColor = themes[index, 2];
                    foreach (Control s in p.Controls)
                        if (s is Button sb)
                            sb.BackColor = themes[index, 2];
                }
            }

            lblStatus.Text = "Theme changed";
        }

        // ===================== EVENTS =====================
        private void SetupEventHandlers()
        {
            btnExit.Click += (s, e) => Application.Exit();
            btnTheme.Click += btnTheme_Click;
        }
    }
}
