/*
 * Manages per-user access to submodules, grouped under fixed parent modules, and stores the grants
 * in a SQLite Security table. On load it prepares the database, creates the table if needed and
 * fills the user and parent lists, then applies the session gate: guests get a locked, watermarked
 * form, while SuperAdmin and non-admin sessions see a message and the form closes. Choosing a user
 * or a parent rebuilds the checklist from _subModules and ticks the rows already stored. Saving
 * replaces that user's rows for the chosen parent with one row for each checked item.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;
using EldaNix;

namespace ObneTo.Forms
{
    public class frmSecurity : Form
    {
        private System.ComponentModel.IContainer components = null;

        private ComboBox cmbUsers;
        private ComboBox cmbParent;
        private CheckedListBox chkSubModules;
        private Button btnSave;
        private Button btnClear;
        private Button btnClose;

        private Label lblUser;
        private Label lblParent;
        private Label lblSubModules;
        private Panel panel1;
        private Label label1;

        /// <summary>
        /// Maps each parent label to its submodule names. Keys must match the strings added in
        /// LoadParentModules character for character, emoji included, because lookup uses the
        /// selected item's text. A parent with no key gives an empty checklist.
        /// </summary>
        private Dictionary<string, string[]> _subModules = new Dictionary<string, string[]>();
        private string _selectedUserId = "";

        #region Constructor
        public frmSecurity()
        {
            InitializeComponent();
            // Runs after the controls exist and before Load, so the dictionary is filled before
            // any selection event can read it.
            InitializeSubModules();
        }
        #endregion

        #region Load
        private void frmSecurity_Load(object sender, EventArgs e)
        {
            // Lists are loaded before the role checks below, so they are filled even when the form
            // then closes.
            AppMasterHelper.Database.Initialize();
            EnsureSecurityTable();
            LoadUsers();
            LoadParentModules();

            // PATTERN: Guest Restriction
            if (AppSession.IsGuest)
            {
                // Returning here skips the role checks, so a guest keeps an open but locked form
                // instead of having it closed.
                FormLock.Lock(this);
                WatermarkHelper.Apply(this);
                return;
            }

            // Exact, case-sensitive comparison. It is tested before IsAdmin, so a SuperAdmin
            // session is closed even if IsAdmin is also true.
            if (AppSession.UserRole == "SuperAdmin")
            {
                MessageBox.Show("Owner level security: Permission panel is only for Institute Admin.",
                    "Access Restricted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }

            if (!AppSession.IsLoggedIn || !AppSession.IsAdmin)
            {
                MessageBox.Show("❌ Access Denied! Only Admin can manage module permissions.",
                    "Access Blocked", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Close();
                return;
            }
        }
        #endregion

        #region Ensure Table
        private void EnsureSecurityTable()
        {
            using (SQLiteConnection con = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
            {
                con.Open();
                // IF NOT EXISTS makes this safe to run on every load, but it also means column
                // edits here never reach an existing table. SecurityId is filled with a GUID at
                // save time. Only rows with CanAccess=1 are ever read back.
                string createSql = @"CREATE TABLE IF NOT EXISTS Security (
                            SecurityId TEXT PRIMARY KEY,
                            UserId TEXT,
                            ParentModule TEXT,
                            SubModule TEXT,
                            CanAccess INTEGER DEFAULT 0
                           );";
                using (SQLiteCommand cmd = new SQLiteCommand(createSql, con))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }
        #endregion

        #region Load Users
        private void LoadUsers()
        {
            cmbUsers.Items.Clear();
            using (SQLiteConnection con =new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
            {
                con.Open();
                string sql = "SELECT UserId, UserName FROM UserManagement ORDER BY UserName;";
                using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
                using (SQLiteDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // The display name goes in Text and the id in Value. The combo shows
                        // ToString, which is Text, and later code casts SelectedItem back to read
                        // Value.
                        cmbUsers.Items.Add(new ComboBoxItem
                        {
                            Text = dr["UserName"].ToString(),
                            Value = dr["UserId"].ToString(),
                        });
                    }
                }
            }
        }
        #endregion

        #region Load Parent Modules
        private void LoadParentModules()
        {
            cmbParent.Items.Clear();
            // These strings are both the dictionary keys and the ParentModule values written to
            // the table, so renaming one orphans its stored rows. Labels that share an emoji
            // differ only in their text.
            cmbParent.Items.AddRange(new string[] {
                "🎓 Students", "💰 Fees", "👥 Staff", "📝 Examinations", "📊 Attendance", "📊 Academics",
                "💰 Payroll", "📦 Inventory", "📊 Accounts", "🚌 Transport", "📥 Download", "📚 Library", "🏠 Hostel"
            });
        }
        #endregion

        #region Submodule Initialization
        private void InitializeSubModules()
        {
            _subModules = new Dictionary<string, string[]>
            {
              { "🎓 Students", new string[] { "Admission", "Profile", "Reports", "Promotion", "Student List" } },
              { "💰 Fees", new string[] { "Fee Structure", "Collect Fees", "Fee Reports" } },
              { "👥 Staff", new string[] { "Staff Entry", "Staff Reports" } },
              { "📝 Examinations", new string[] { "Exam Setup", "Marks Entry", "Result", "Exam Paper", "Question Bank", "Examination Reports" } },
              { "📊 Attendance", new string[] { "Student Attendance", "Staff Attendance", "Attendance Report", "Face Recognition" } },
              { "📊 Academics", new string[] { "Subjects", "Syllabus", "Academic Reports" } },
              { "💰 Payroll", new string[] { "Salary Setup", "Salary Processing", "Payroll Reports" } },
              { "📦 Inventory", new string[] { "Item Entry", "Inventory Reports" } },
              { "📊 Accounts", new string[] { "Income", "Expense", "Ledger", "Accounts Report" } },
              { "🚌 Transport", new string[] { "Vehicle Entry", "Route Setup", "Transport Reports" } },
              { "📥 Download", new string[] {
            "Experience Certificate", "Transfer Certificate", "Character Certificate", "Marks Sheet", "School LetterPad", "Id Card"
              }},
              {    "📚 Library",
            new string[] { "Book Entry", "Issue Book", "Library Reports" }
              },

              {   "🏠 Hostel",
            new string[] { "Hostel Entry", "Hostel Fees", "Room Allocation", "Hostel Reports" }
              }
            };
        }
        #endregion

        #region Events
        /// <summary>
        /// The designer wires both cmbUsers and cmbParent to this handler, so changing the user
        /// also rebuilds the list and reloads its ticks.
        /// </summary>
        private void cmbParent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list is cleared before the null check, so deselecting the parent leaves it
            // empty.
            chkSubModules.Items.Clear();
            if (cmbParent.SelectedItem == null) return;

            string selected = cmbParent.SelectedItem.ToString();
            if (_subModules.ContainsKey(selected))
                chkSubModules.Items.AddRange(_subModules[selected]);

            // If no user is selected yet, this returns early and every item stays unchecked.
            LoadExistingPermissions();
        }

        private void LoadExistingPermissions()
        {
            if (cmbUsers.SelectedItem == null || cmbParent.SelectedItem == null)
                return;

            string userId = ((ComboBoxItem)cmbUsers.SelectedItem).Value;
            string parentModule = cmbParent.SelectedItem.ToString();

            using (SQLiteConnection con = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
            {
                con.Open();
                string sql = "SELECT SubModule FROM Security WHERE UserId=@uid AND ParentModule=@parent AND CanAccess=1;";
                using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@uid", userId);
                    cmd.Parameters.AddWithValue("@parent", parentModule);
                    using (SQLiteDataReader dr = cmd.ExecuteReader())
                    {
                        var selected = new List<string>();
                        while (dr.Read()) selected.Add(dr["SubModule"].ToString());

                        // Each item is ticked only if its exact text was stored. For example,
                        // stored rows "Admission" and "Reports" under Students tick items 0 and 2
                        // and untick the rest. Stored names that are no longer in the list are
                        // ignored.
                        for (int i = 0; i < chkSubModules.Items.Count; i++)
                            chkSubModules.SetItemChecked(i, selected.Contains(chkSubModules.Items[i].ToString()));
                    }
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The text checks alone are not enough, because the combos accept typed text with no
            // item selected, and the cast below needs a real ComboBoxItem.
            if (!AppMasterHelper.Validation.IsRequired(cmbUsers.Text) || !AppMasterHelper.Validation.IsRequired(cmbParent.Text)
                || cmbUsers.SelectedItem == null || cmbParent.SelectedItem == null)
            {
                MessageBox.Show("Select user and parent module first.", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string userId = ((ComboBoxItem)cmbUsers.SelectedItem).Value;
            string parent = cmbParent.SelectedItem.ToString();

            using (SQLiteConnection con = new SQLiteConnection($"Data Source={AppMasterHelper.Database.Path};Version=3;"))
            {
                con.Open();

                // The save replaces rather than merges. Deleting first means unchecked items lose
                // access, and saving with nothing checked removes every row for this user and
                // parent.
                string deleteSql = "DELETE FROM Security WHERE UserId=@uid AND ParentModule=@parent;";
                using (SQLiteCommand del = new SQLiteCommand(deleteSql, con))
                {
                    del.Parameters.AddWithValue("@uid", userId);
                    del.Parameters.AddWithValue("@parent", parent);
                    del.ExecuteNonQuery();
                    // The checked items are the submodule name strings, which become the SubModule
                    // value of each inserted row.
                    foreach (var item in chkSubModules.CheckedItems)
                    {
                        string insertSql = @"INSERT INTO Security (SecurityId, UserId, ParentModule, SubModule, CanAccess)
                       VALUES (@id, @uid, @parent, @sub, 1)";
                        using (SQLiteCommand ins = new SQLiteCommand(insertSql, con))
                        {
                            // A fresh GUID gives each inserted row a unique primary key.
                            ins.Parameters.AddWithValue("@id", Guid.NewGuid().ToString());
                            ins.Parameters.AddWithValue("@uid", userId);
                            ins.Parameters.AddWithValue("@parent", parent);
                            ins.Parameters.AddWithValue("@sub", item.ToString());
                            ins.ExecuteNonQuery();
                        }
                    }

                    MessageBox.Show("✅ Permissions saved successfully!", "Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // This runs only after the delete and all inserts have completed.
                    AppMasterHelper.SystemInfo.Reload();
                }
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            chkSubModules.Items.Clear();
            // Setting SelectedIndex to -1 fires the shared handler, which clears the list and
            // stops at its null check. Resetting the parent first means the user reset also
            // returns without querying.
            cmbParent.SelectedIndex = -1;
            cmbUsers.SelectedIndex = -1;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, then lets the base Form
            // release the controls.
            if (disposing && (components != null))components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Lays out the controls inside panel1. cmbUsers is deliberately attached to the parent
        /// handler, and Load is wired to frmSecurity_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbUsers = new System.Windows.Forms.ComboBox();
            this.cmbParent = new System.Windows.Forms.ComboBox();
            this.chkSubModules = new System.Windows.Forms.CheckedListBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblParent = new System.Windows.Forms.Label();
            this.lblSubModules = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // cmbUsers
            // 
            cmbUsers.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            cmbUsers.Location = new System.Drawing.Point(158, 96);
            cmbUsers.Name = "cmbUsers";
            cmbUsers.Size = new System.Drawing.Size(313, 29);
            cmbUsers.TabIndex = 1;
            cmbUsers.SelectedIndexChanged += cmbParent_SelectedIndexChanged;
            // 
            // cmbParent
            // 
            cmbParent.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            cmbParent.Location = new System.Drawing.Point(158, 136);
            cmbParent.Name = "cmbParent";
            cmbParent.Size = new System.Drawing.Size(313, 29);
            cmbParent.TabIndex = 3;
            cmbParent.SelectedIndexChanged += cmbParent_SelectedIndexChanged;
            // 
            // chkSubModules
            // 
            chkSubModules.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            chkSubModules.Location = new System.Drawing.Point(158, 181);
            chkSubModules.Name = "chkSubModules";
            chkSubModules.Size = new System.Drawing.Size(313, 172);
            chkSubModules.TabIndex = 5;
            // 
            // btnSave
            // 
            btnSave.BackColor = System.Drawing.SystemColors.Window;
            btnSave.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            btnSave.Location = new System.Drawing.Point(158, 401);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(90, 30);
            btnSave.TabIndex = 6;
            btnSave.Text = "💾 Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnClear
            // 
            btnClear.BackColor = System.Drawing.SystemColors.Window;
            btnClear.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            btnClear.Location = new System.Drawing.Point(269, 401);
            btnClear.Name = "btnClear";
            btnClear.Size = new System.Drawing.Size(90, 30);
            btnClear.TabIndex = 7;
            btnClear.Text = "🔄 Clear";
            btnClear.UseVisualStyleBackColor = false;
            btnClear.Click += btnClear_Click;
            // 
            // btnClose
            // 
            btnClose.BackColor = System.Drawing.SystemColors.Window;
            btnClose.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            btnClose.Location = new System.Drawing.Point(380, 401);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(90, 30);
            btnClose.TabIndex = 8;
            btnClose.Text = "❌ Close";
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // lblUser
            // 
            lblUser.Location = new System.Drawing.Point(52, 99);
            lblUser.Name = "lblUser";
            lblUser.Size = new System.Drawing.Size(100, 23);
            lblUser.TabIndex = 0;
            lblUser.Text = "Select User:";
            // 
            // lblParent
            // 
            lblParent.Location = new System.Drawing.Point(52, 139);
            lblParent.Name = "lblParent";
            lblParent.Size = new System.Drawing.Size(100, 23);
            lblParent.TabIndex = 2;
            lblParent.Text = "Parent Module:";
            // 
            // lblSubModules
            // 
            lblSubModules.Location = new System.Drawing.Point(52, 179);
            lblSubModules.Name = "lblSubModules";
            lblSubModules.Size = new System.Drawing.Size(100, 23);
            lblSubModules.TabIndex = 4;
            lblSubModules.Text = "Submodules:";
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.Info;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(cmbUsers);
            panel1.Controls.Add(lblUser);
            panel1.Controls.Add(btnClose);
            panel1.Controls.Add(btnClear);
            panel1.Controls.Add(lblParent);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(cmbParent);
            panel1.Controls.Add(chkSubModules);
            panel1.Controls.Add(lblSubModules);
            panel1.Location = new System.Drawing.Point(183, 42);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(564, 542);
            panel1.TabIndex = 9;
            // 
            // label1
            // 
            label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(3, 26);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(558, 33);
            label1.TabIndex = 9;
            label1.Text = "🔒 Security Management";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmSecurity
            // 
            ClientSize = new System.Drawing.Size(1014, 611);
            Controls.Add(panel1);
            Name = "frmSecurity";
            Text = "🔒 Security Management";
            Load += frmSecurity_Load;
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
    #region ComboBox Wrapper
    /// <summary>
    /// A combo entry that shows a user's name while carrying the user's id. Because ToString
    /// returns Text, cmbUsers.Text holds the name that the save validation checks.
    /// </summary>
    public class ComboBoxItem
    {
        public string Text { get; set; } = string.Empty;
        public string Value { get; set; } = string.Empty;
        public override string ToString() => Text;
    }
    #endregion
}
