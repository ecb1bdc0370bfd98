/*
 * Self-registration window. It inserts a new active user with a hashed password, then returns to
 * login through the same path as the Go to Login button. Only name and password are required;
 * mobile and email may be left empty.
 */
using EldaNix;
using EldaNix.Helpers;
using static EldaNix.AppMasterHelper;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObneTo
{
    public class frmRegister : Form
    {
        private TextBox txtUserName;
        private TextBox txtPassword;
        private TextBox txtMobile;
        private TextBox txtEmail;
        private Button btnSave;
        private Button btnLogin;

        public frmRegister()
        {
            InitializeComponent();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string user = txtUserName.Text.Trim();
            string pass = txtPassword.Text.Trim();

            if (!Validation.IsRequired(user) || !Validation.IsRequired(pass))
            {
                MessageBox.Show("⚠ Enter User Name and Password");
                return;
            }

            // Role stays the table's default 'User'; the password is kept hashed, as UserAuthHelper.LoginWithPassword verifies it
            int rows = Database.ExecuteNonQuery(
                @"INSERT INTO UserManagement (UserId, UserName, Password, Mobile, Email, IsActive, CreatedOn)
                  VALUES (@id, @u, @p, @m, @e, 1, @on)",
                ("@id", Guid.NewGuid().ToString()), ("@u", user), ("@p", HashHelper.HashPassword(pass)),
                ("@m", txtMobile.Text.Trim()), ("@e", txtEmail.Text.Trim()),
                ("@on", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));

            // A zero row count from the insert is taken to mean the name is taken, and the window
            // stays open for another try.
            if (rows == 0)
            {
                MessageBox.Show("❌ User Name already exists");
                return;
            }

            MessageBox.Show("✅ Registered successfully! Please login.");
            // Reuses the login handler, passing on its own sender and arguments, which that
            // handler does not read.
            btnLogin_Click(sender, e);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Opened from the login window (which closed): lead back to it; as a dialog the caller goes on
            if (!Modal)
                new frmLogin().Show();
            this.Close();
        }

        private void InitializeComponent()
        {
            txtUserName = new TextBox();
            txtPassword = new TextBox();
            txtMobile = new TextBox();
            txtEmail = new TextBox();
            btnSave = new Button();
            btnLogin = new Button();
            SuspendLayout();

            AddField("User Name", txtUserName, 25);
            AddField("Password", txtPassword, 60);
            txtPassword.PasswordChar = '●';
            AddField("Mobile", txtMobile, 95);
            AddField("Email", txtEmail, 130);

            btnSave.Text = "Register";
            btnSave.Location = new Point(30, 170);
            btnSave.Size = new Size(140, 30);
            btnSave.Click += btnSave_Click;

            btnLogin.Text = "Go to Login";
            btnLogin.Location = new Point(185, 170);
            btnLogin.Size = new Size(140, 30);
            btnLogin.Click += btnLogin_Click;

            ClientSize = new Size(355, 225);
            Controls.Add(btnSave);
            Controls.Add(btnLogin);
            Text = "Register - Nordeno School ERP";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Each label sits 3 pixels below the top of its box; boxes start at x 125 and are 200
        /// wide, and callers step y by 35.
        /// </summary>
        private void AddField(string caption, TextBox box, int y)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(30, y + 3), Size = new Size(90, 20) });
            box.Location = new Point(125, y);
            box.Size = new Size(200, 23);
            Controls.Add(box);
        }
    }
}
