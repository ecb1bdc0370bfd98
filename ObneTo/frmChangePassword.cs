/*
 * Changes the password of the user whose id the caller places in UserId before Save is pressed.
 * Inputs are trimmed, both passwords must be present, and the new one must match the confirmation.
 * The stored value is then checked with HashHelper.VerifyPassword. Only if that check passes is a
 * new hash written and the window closed.
 */
using System;
using System.Windows.Forms;
using EldaNix;
using EldaNix.Helpers;

namespace ObneTo
{
    public partial class frmChangePassword : Form
    {
        public string UserId;

        public frmChangePassword()
        {
            InitializeComponent();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string current = txtCurrent.Text.Trim();
            string newPass = txtNew.Text.Trim();

            if (current == "" || newPass == "")
            {
                MessageBox.Show("⚠ Enter the current and the new password");
                return;
            }

            // The confirmation is trimmed as well, so trailing spaces alone do not cause a
            // mismatch.
            if (newPass != txtConfirm.Text.Trim())
            {
                MessageBox.Show("⚠ New password and confirm password do not match");
                txtConfirm.Focus();
                return;
            }

            // Reads the stored password of the row with this UserId, the value VerifyPassword
            // checks the typed current password against.
            string stored = AppMasterHelper.Database.ExecuteScalar<string>(
                "SELECT Password FROM UserManagement WHERE UserId = @u;", ("@u", UserId));

            if (!HashHelper.VerifyPassword(current, stored, current))
            {
                MessageBox.Show("❌ Current password is wrong");
                txtCurrent.Focus();
                return;
            }

            AppMasterHelper.Database.ExecuteNonQuery(
                "UPDATE UserManagement SET Password = @p WHERE UserId = @u;",
                ("@p", HashHelper.HashPassword(newPass)), ("@u", UserId));

            MessageBox.Show("✅ Password changed successfully!");
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
