/*
 * Loads one UserManagement row into editable fields and a photo box on Load, and writes them back
 * on Save. UserId must be set before the form loads, and _photoPath carries the stored photo path
 * from Load to Save.
 */
using System;
using System.Data;
using System.Windows.Forms;
using EldaNix;
using EldaNix.Helpers;

namespace ObneTo
{
    public partial class frmUserProfile : Form
    {
        public string UserId;
        private string _photoPath = "";

        public frmUserProfile()
        {
            InitializeComponent();
            // Runs after InitializeComponent because picPhoto must already exist.
            PhotoHelper.ConfigurePictureBox(picPhoto);
        }

        private void frmUserProfile_Load(object sender, EventArgs e)
        {
            DataTable dt = AppMasterHelper.Database.GetDataTable(
                "SELECT UserName, Mobile, Email, PhotoPath FROM UserManagement WHERE UserId = @u LIMIT 1;",
                ("@u", UserId));

            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("⚠ User not found.");
                // Disabling Save keeps an unknown UserId from reaching the update.
                btnSave.Enabled = false;
                return;
            }

            DataRow r = dt.Rows[0];
            txtUserName.Text = r["UserName"].ToString();
            txtMobile.Text = r["Mobile"].ToString();
            txtEmail.Text = r["Email"].ToString();
            _photoPath = r["PhotoPath"].ToString();
            picPhoto.Image = PhotoHelper.Load(_photoPath);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtUserName.Text))
            {
                MessageBox.Show("⚠ Enter User Name");
                txtUserName.Focus();
                return;
            }

            // Any image in the box is saved again under Staff as User_ plus the id, replacing
            // _photoPath; with no image, the loaded path is written back unchanged.
            if (picPhoto.Image != null)
            {
                PhotoHelper.EnsureFolders();
                _photoPath = PhotoHelper.Save(picPhoto.Image, "Staff", "User_" + UserId);
            }

            int rows = AppMasterHelper.Database.ExecuteNonQuery(
                @"UPDATE UserManagement
                  SET UserName = @n, Mobile = @m, Email = @e, PhotoPath = @p
                  WHERE UserId = @u;",
                ("@n", txtUserName.Text.Trim()),
                ("@m", txtMobile.Text.Trim()),
                ("@e", txtEmail.Text.Trim()),
                ("@p", _photoPath),
                ("@u", UserId));

            // Zero updated rows is reported as a possibly taken user name, and the session name is
            // then left as it was.
            if (rows == 0)
            {
                MessageBox.Show("❌ Profile not saved (the user name may already be taken).");
                return;
            }

            // Copies the new name into the session; the form stays open after saving.
            AppSession.UserName = txtUserName.Text.Trim();
            MessageBox.Show("✅ Saved successfully!");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
