/*
 * Changes the password of the super-admin whose name the caller sets in SuperAdminUserName; that
 * account is kept in the SuperAdmin table, not UserManagement. All three fields are required and
 * trimmed, and the new and confirm values must match. The current password is checked before the
 * new hash replaces PasswordHash.
 */
using System;
using System.Windows.Forms;
using EldaNix;
using EldaNix.Helpers;

namespace ObneTo
{
    public partial class frmSuperAdminChangePassword : Form
    {
        public string SuperAdminUserName;

        public frmSuperAdminChangePassword()
        {
            InitializeComponent();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string current = txtCurrent.Text.Trim();
            string newPass = txtNew.Text.Trim();

            if (current == "" || newPass == "" || txtConfirm.Text.Trim() == "")
            {
                MessageBox.Show("⚠ Enter current, new and confirm password");
                return;
            }

            if (newPass != txtConfirm.Text.Trim())
            {
                MessageBox.Show("⚠ New password and confirm password do not match");
                return;
            }

            // LIMIT 1 takes a single row even if the name appears more than once.
            string dbHash = AppMasterHelper.Database.ExecuteScalar<string>(
                "SELECT PasswordHash FROM SuperAdmin WHERE UserName=@u LIMIT 1", ("@u", SuperAdminUserName));

            // VerifyPassword gets the typed password together with its SHA-256 digest from
            // frmSuperAdminLogin.ComputeSHA256. The new value is written through
            // HashHelper.HashPassword.
            if (!HashHelper.VerifyPassword(current, dbHash, frmSuperAdminLogin.ComputeSHA256(current)))
            {
                MessageBox.Show("❌ Current password is wrong");
                return;
            }

            AppMasterHelper.Database.ExecuteNonQuery("UPDATE SuperAdmin SET PasswordHash=@h WHERE UserName=@u",
                ("@h", HashHelper.HashPassword(newPass)), ("@u", SuperAdminUserName));

            MessageBox.Show("✅ Password changed successfully!");
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
