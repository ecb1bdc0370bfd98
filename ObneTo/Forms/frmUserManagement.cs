/*
 * Lets an administrator list, search, add, edit, delete, activate or deactivate users and reset
 * their passwords, all in the UserManagement table. LoadUsers reloads the grid after every change
 * and on each keystroke in the search box. Clicking a row copies it into the edit fields and
 * records its id in selectedUserId, which Update, Delete, Toggle and Reset act on. ClearForm
 * resets the fields and that id after each successful action, so every later edit needs a fresh
 * row click. Passwords are written only as hashes from HashHelper.HashPassword, by Add and Reset;
 * Update leaves the stored one alone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EldaNix;
using EldaNix.Helpers;

namespace ObneTo.Forms
{
    public class frmUserManagement : Form
    {
        // 'SuperAdmin' skips the licence check at login: this screen never sets it
        private static readonly string[] Roles = { "Admin", "User" };

        private Panel panel1;
        private Label lblTitle;
        private TextBox txtUserName, txtPassword, txtMobile, txtEmail, txtSearch;
        private ComboBox cmbRole;
        private CheckBox chkActive;
        private DataGridView dgvUsers;
        private Button btnAdd, btnUpdate, btnDelete, btnToggleActive, btnResetPassword, btnClear;
        /// <summary>
        /// Id of the row picked in the grid. Empty means nothing is picked: HasSelection then
        /// refuses, and IsValid's duplicate-name count skips no row.
        /// </summary>
        private string selectedUserId = "";

        public frmUserManagement() => InitializeComponent();

        private void frmUserManagement_Load(object sender, EventArgs e)
        {
            // Initialised before the first grid load queries UserManagement.
            AppMasterHelper.Database.Initialize();
            cmbRole.Items.AddRange(Roles);
            LoadUsers();

            if (!AppSession.IsGuest && (!AppSession.IsLoggedIn || !AppSession.IsAdmin))
            {
                MessageBox.Show("❌ Access Denied! Only Admin can manage users.",
                    "Access Blocked", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        private void LoadUsers()
        {
            // One parameter, wrapped in % so it matches anywhere, fills all four LIKE tests.
            // IFNULL turns a NULL column into '' so that column still takes part. With an empty
            // search the pattern is %% and every row is listed. Typing adm lists the users whose
            // name, mobile, email or role contains it, such as role Admin.
            dgvUsers.DataSource = AppMasterHelper.Database.GetDataTable(@"
SELECT UserId, UserName, Mobile, Email, Role, IsActive, CreatedOn, LastLogin
FROM UserManagement
WHERE UserName LIKE @s OR IFNULL(Mobile,'') LIKE @s OR IFNULL(Email,'') LIKE @s OR IFNULL(Role,'') LIKE @s
ORDER BY UserName;", ("@s", "%" + txtSearch.Text.Trim() + "%"));
        }

        /// <summary>
        /// The conditional chain stops at the first failed check, so the database count runs only
        /// once name, password and role pass. The role must be one of Roles; the drop-down list
        /// gives empty text when nothing is picked, which fails. The count skips the row whose id
        /// is selectedUserId, so an edit that keeps its own name passes. On Add the id is empty, so
        /// any row with that name is a clash.
        /// </summary>
        private bool IsValid(bool needPassword)
        {
            string warning =
                !AppMasterHelper.Validation.IsRequired(txtUserName.Text) ? "⚠ User name is required." :
                needPassword && !AppMasterHelper.Validation.IsRequired(txtPassword.Text) ? "⚠ Password is required." :
                Array.IndexOf(Roles, cmbRole.Text) < 0 ? "⚠ Select a role (Admin or User)." :
                AppMasterHelper.Database.ExecuteScalar<long>("SELECT COUNT(*) FROM UserManagement WHERE UserName=@n AND UserId<>@id;",
                    ("@n", txtUserName.Text.Trim()), ("@id", selectedUserId)) > 0 ? "⚠ User name already exists." : null;
            if (warning != null)
                MessageBox.Show(warning, "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return warning == null;
        }

        /// <summary>
        /// Guards Update, Delete, Toggle and Reset: each needs a row clicked since the last
        /// ClearForm.
        /// </summary>
        private bool HasSelection()
        {
            if (selectedUserId != "") return true;
            MessageBox.Show("⚠ Select a user first.", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Cleared first so the duplicate-name count in IsValid cannot skip a row that was
            // selected earlier.
            selectedUserId = "";
            if (!IsValid(true)) return;

            // The id is a fresh GUID in 32-digit form without hyphens. The password is trimmed
            // before hashing, as in Reset. IsActive is stored as 1 or 0, and CreatedOn as sortable
            // local-time text.
            AppMasterHelper.Database.ExecuteNonQuery(@"INSERT INTO UserManagement
(UserId, UserName, Password, Mobile, Email, Role, IsActive, CreatedOn)
VALUES (@id, @n, @p, @m, @e, @r, @a, @c);",
                ("@id", Guid.NewGuid().ToString("N")), ("@n", txtUserName.Text.Trim()), ("@p", HashHelper.HashPassword(txtPassword.Text.Trim())),
                ("@m", txtMobile.Text.Trim()), ("@e", txtEmail.Text.Trim()), ("@r", cmbRole.Text),
                ("@a", chkActive.Checked ? 1 : 0), ("@c", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));

            MessageBox.Show("✅ User added successfully!", "Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
            ClearForm();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // IsValid(false) skips the password check because this statement never writes
            // Password; a new password goes through Reset Password instead.
            if (!HasSelection() || !IsValid(false)) return;

            AppMasterHelper.Database.ExecuteNonQuery(
                "UPDATE UserManagement SET UserName=@n, Mobile=@m, Email=@e, Role=@r, IsActive=@a WHERE UserId=@id;",
                ("@n", txtUserName.Text.Trim()), ("@m", txtMobile.Text.Trim()), ("@e", txtEmail.Text.Trim()),
                ("@r", cmbRole.Text), ("@a", chkActive.Checked ? 1 : 0), ("@id", selectedUserId));

            MessageBox.Show("✅ User updated successfully!", "Updated", MessageBoxButtons.OK, MessageBoxIcon.Information);
            ClearForm();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!HasSelection()) return;
            // The name in the prompt is read from the edit box, but the delete statements use
            // selectedUserId.
            if (MessageBox.Show("Delete user '" + txtUserName.Text + "' and their permissions?", "Confirm",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

            // The user's Security rows are removed first, then the user row, both matched on the
            // same id.
            AppMasterHelper.Database.ExecuteNonQuery("DELETE FROM Security WHERE UserId=@id;", ("@id", selectedUserId));
            AppMasterHelper.Database.ExecuteNonQuery("DELETE FROM UserManagement WHERE UserId=@id;", ("@id", selectedUserId));

            MessageBox.Show("✅ User deleted!", "Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
            ClearForm();
        }

        private void btnToggleActive_Click(object sender, EventArgs e)
        {
            if (!HasSelection()) return;

            // The flag is flipped inside SQL, with NULL read as 0, so a NULL flag becomes 1. The
            // new value is then read back to pick the message: NULL becomes 1 and the message says
            // activated.
            AppMasterHelper.Database.ExecuteNonQuery(
                "UPDATE UserManagement SET IsActive = CASE WHEN IFNULL(IsActive,0)=1 THEN 0 ELSE 1 END WHERE UserId=@id;",
                ("@id", selectedUserId));

            bool active = AppMasterHelper.Database.ExecuteScalar<long>("SELECT IsActive FROM UserManagement WHERE UserId=@id;", ("@id", selectedUserId)) == 1;
            MessageBox.Show(active ? "✅ User activated!" : "✅ User deactivated!", "Status",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            ClearForm();
        }

        private void btnResetPassword_Click(object sender, EventArgs e)
        {
            if (!HasSelection()) return;
            // The box must hold the new password; a row click empties it, so the value has to be
            // typed after the user is picked.
            if (!AppMasterHelper.Validation.IsRequired(txtPassword.Text))
            {
                MessageBox.Show("⚠ Enter the new password.", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            AppMasterHelper.Database.ExecuteNonQuery("UPDATE UserManagement SET Password=@p WHERE UserId=@id;",
                ("@p", HashHelper.HashPassword(txtPassword.Text.Trim())), ("@id", selectedUserId));

            MessageBox.Show("✅ Password reset successfully!", "Password", MessageBoxButtons.OK, MessageBoxIcon.Information);
            ClearForm();
        }

        private void btnClear_Click(object sender, EventArgs e) => ClearForm();

        private void txtSearch_TextChanged(object sender, EventArgs e) => LoadUsers();

        private void dgvUsers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is the header row, which has no user to load.
            if (e.RowIndex < 0) return;
            DataGridViewRow r = dgvUsers.Rows[e.RowIndex];

            // DBNull values, such as an empty mobile or email, become empty text through ToString.
            selectedUserId = r.Cells["UserId"].Value.ToString();
            txtUserName.Text = r.Cells["UserName"].Value.ToString();
            txtMobile.Text = r.Cells["Mobile"].Value.ToString();
            txtEmail.Text = r.Cells["Email"].Value.ToString();
            string role = r.Cells["Role"].Value.ToString();
            // A role that is not in Roles gives index -1 and clears the box, so IsValid blocks
            // Update until a listed role is picked.
            cmbRole.SelectedIndex = Array.IndexOf(Roles, role);
            chkActive.Checked = r.Cells["IsActive"].Value.ToString() == "1";
            txtPassword.Clear();
        }

        private void ClearForm()
        {
            // Dropping the id ends the selection, so Update and Delete need a new row click.
            // Active goes back to checked, its default for Add.
            selectedUserId = "";
            txtUserName.Clear();
            txtPassword.Clear();
            txtMobile.Clear();
            txtEmail.Clear();
            cmbRole.SelectedIndex = -1;
            chkActive.Checked = true;
            LoadUsers();
        }

        /// <summary>
        /// Lays out a label and its box on a 36-pixel grid that starts at y 70. Row 5 gives y 250,
        /// and the label sits 3 pixels lower to line up with the box text. The box is returned so
        /// the caller can store it in its field.
        /// </summary>
        private T AddField<T>(string label, T box, int row) where T : Control
        {
            int y = 70 + row * 36;
            panel1.Controls.Add(new Label { Text = label, Location = new Point(20, y + 3), Size = new Size(100, 23) });
            box.Location = new Point(125, y);
            box.Size = new Size(230, 25);
            panel1.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// Builds every control in code and wires every handler, Load last. The six buttons fill
        /// two columns of three rows: i % 2 picks the column and i / 2 the row, so btnToggleActive
        /// (i 3) lands at x 193, y 340.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel { BackColor = SystemColors.Info, Location = new Point(10, 10), Size = new Size(920, 550) };
            lblTitle = new Label
            {
                Text = "👤 User Management", Font = new Font("Segoe UI", 15.75F, FontStyle.Bold),
                Location = new Point(3, 15), Size = new Size(914, 33), TextAlign = ContentAlignment.MiddleCenter
            };
            panel1.Controls.Add(lblTitle);

            txtUserName = AddField("User Name:", new TextBox { Name = "txtUserName" }, 0);
            txtPassword = AddField("Password:", new TextBox { Name = "txtPassword", PasswordChar = '●' }, 1);
            txtMobile = AddField("Mobile:", new TextBox { Name = "txtMobile" }, 2);
            txtEmail = AddField("E-mail:", new TextBox { Name = "txtEmail" }, 3);
            cmbRole = AddField("Role:", new ComboBox { Name = "cmbRole", DropDownStyle = ComboBoxStyle.DropDownList }, 4);
            chkActive = AddField("", new CheckBox { Name = "chkActive", Text = "Active", Checked = true }, 5);

            btnAdd = new Button { Text = "➕ Add" };
            btnUpdate = new Button { Text = "✏ Update" };
            btnDelete = new Button { Text = "🗑 Delete" };
            btnToggleActive = new Button { Text = "🔁 Activate/Deactivate" };
            btnResetPassword = new Button { Text = "🔑 Reset Password" };
            btnClear = new Button { Text = "🔄 Clear" };
            var buttons = new[] { btnAdd, btnUpdate, btnDelete, btnToggleActive, btnResetPassword, btnClear };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Location = new Point(15 + (i % 2) * 178, 300 + (i / 2) * 40);
                buttons[i].Size = new Size(174, 32);
                buttons[i].BackColor = SystemColors.Window;
                buttons[i].Font = new Font("Segoe UI", 9F, FontStyle.Bold);
                panel1.Controls.Add(buttons[i]);
            }
            btnAdd.Click += btnAdd_Click;
            btnUpdate.Click += btnUpdate_Click;
            btnDelete.Click += btnDelete_Click;
            btnToggleActive.Click += btnToggleActive_Click;
            btnResetPassword.Click += btnResetPassword_Click;
            btnClear.Click += btnClear_Click;

            panel1.Controls.Add(new Label { Text = "🔍 Search:", Location = new Point(380, 73), Size = new Size(80, 23) });
            txtSearch = new TextBox { Name = "txtSearch", Location = new Point(465, 70), Size = new Size(435, 25) };
            txtSearch.TextChanged += txtSearch_TextChanged;
            dgvUsers = new DataGridView
            {
                Name = "dgvUsers", Location = new Point(380, 106), Size = new Size(520, 425), ReadOnly = true,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = Color.White
            };
            dgvUsers.CellClick += dgvUsers_CellClick;
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(dgvUsers);

            ClientSize = new Size(940, 570);
            Controls.Add(panel1);
            Name = "frmUserManagement";
            Text = "👤 User Management";
            Load += frmUserManagement_Load;
        }
    }
}
