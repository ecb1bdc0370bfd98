using System.Drawing;
using System.Windows.Forms;

namespace ObneTo
{
    partial class frmSuperAdminLogin
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox txtUser;
        private TextBox txtPassword;
        private Button btnLogin;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            txtUser = new TextBox();
            txtPassword = new TextBox();
            btnLogin = new Button();
            SuspendLayout();
            // 
            // txtUser
            // 
            txtUser.PlaceholderText = "SuperAdmin Username";
            txtUser.Location = new Point(30, 25);
            txtUser.Size = new Size(240, 23);
            // 
            // txtPassword
            // 
            txtPassword.PlaceholderText = "Password";
            txtPassword.PasswordChar = '●';
            txtPassword.Location = new Point(30, 60);
            txtPassword.Size = new Size(240, 23);
            // 
            // btnLogin
            // 
            btnLogin.Text = "SuperAdmin Login";
            btnLogin.Location = new Point(30, 100);
            btnLogin.Size = new Size(240, 30);
            btnLogin.Click += btnLogin_Click;
            // 
            // frmSuperAdminLogin
            // 
            ClientSize = new Size(300, 150);
            Controls.Add(txtUser);
            Controls.Add(txtPassword);
            Controls.Add(btnLogin);
            Text = "SuperAdmin Login";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ResumeLayout(false);
        }
    }
}
