using System.Drawing;
using System.Windows.Forms;

namespace ObneTo
{
    partial class frmChangePassword
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox txtCurrent;
        private TextBox txtNew;
        private TextBox txtConfirm;
        private Button btnSave;
        private Button btnCancel;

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
            txtCurrent = new TextBox();
            txtNew = new TextBox();
            txtConfirm = new TextBox();
            btnSave = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // txtCurrent
            // 
            txtCurrent.PlaceholderText = "Current Password";
            txtCurrent.PasswordChar = '●';
            txtCurrent.Location = new Point(30, 25);
            txtCurrent.Size = new Size(240, 23);
            // 
            // txtNew
            // 
            txtNew.PlaceholderText = "New Password";
            txtNew.PasswordChar = '●';
            txtNew.Location = new Point(30, 60);
            txtNew.Size = new Size(240, 23);
            // 
            // txtConfirm
            // 
            txtConfirm.PlaceholderText = "Confirm New Password";
            txtConfirm.PasswordChar = '●';
            txtConfirm.Location = new Point(30, 95);
            txtConfirm.Size = new Size(240, 23);
            // 
            // btnSave
            // 
            btnSave.Text = "🔐 Change Password";
            btnSave.Location = new Point(30, 135);
            btnSave.Size = new Size(140, 30);
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(180, 135);
            btnCancel.Size = new Size(90, 30);
            btnCancel.Click += btnCancel_Click;
            // 
            // frmChangePassword
            // 
            ClientSize = new Size(300, 185);
            Controls.Add(txtCurrent);
            Controls.Add(txtNew);
            Controls.Add(txtConfirm);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            Text = "Change Password";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ResumeLayout(false);
        }
    }
}
