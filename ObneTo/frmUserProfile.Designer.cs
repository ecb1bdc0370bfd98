using System.Drawing;
using System.Windows.Forms;

namespace ObneTo
{
    partial class frmUserProfile
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblUserName;
        private Label lblMobile;
        private Label lblEmail;
        private TextBox txtUserName;
        private TextBox txtMobile;
        private TextBox txtEmail;
        private PictureBox picPhoto;
        private Button btnSave;
        private Button btnClose;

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
            lblUserName = new Label();
            lblMobile = new Label();
            lblEmail = new Label();
            txtUserName = new TextBox();
            txtMobile = new TextBox();
            txtEmail = new TextBox();
            picPhoto = new PictureBox();
            btnSave = new Button();
            btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)picPhoto).BeginInit();
            SuspendLayout();
            // 
            // labels
            // 
            lblUserName.Text = "User Name";
            lblUserName.Location = new Point(20, 25);
            lblUserName.Size = new Size(90, 23);
            lblMobile.Text = "Mobile";
            lblMobile.Location = new Point(20, 60);
            lblMobile.Size = new Size(90, 23);
            lblEmail.Text = "Email";
            lblEmail.Location = new Point(20, 95);
            lblEmail.Size = new Size(90, 23);
            // 
            // text boxes
            // 
            txtUserName.Location = new Point(115, 22);
            txtUserName.Size = new Size(200, 23);
            txtMobile.Location = new Point(115, 57);
            txtMobile.Size = new Size(200, 23);
            txtEmail.Location = new Point(115, 92);
            txtEmail.Size = new Size(200, 23);
            // 
            // picPhoto
            // 
            picPhoto.Location = new Point(335, 22);
            picPhoto.Size = new Size(110, 130);
            picPhoto.Cursor = Cursors.Hand;
            // 
            // btnSave
            // 
            btnSave.Text = "💾 Save";
            btnSave.Location = new Point(115, 135);
            btnSave.Size = new Size(95, 30);
            btnSave.Click += btnSave_Click;
            // 
            // btnClose
            // 
            btnClose.Text = "Close";
            btnClose.Location = new Point(220, 135);
            btnClose.Size = new Size(95, 30);
            btnClose.Click += btnClose_Click;
            // 
            // frmUserProfile
            // 
            ClientSize = new Size(465, 180);
            Controls.Add(lblUserName);
            Controls.Add(lblMobile);
            Controls.Add(lblEmail);
            Controls.Add(txtUserName);
            Controls.Add(txtMobile);
            Controls.Add(txtEmail);
            Controls.Add(picPhoto);
            Controls.Add(btnSave);
            Controls.Add(btnClose);
            Text = "👤 My Profile";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Load += frmUserProfile_Load;
            ((System.ComponentModel.ISupportInitialize)picPhoto).EndInit();
            ResumeLayout(false);
        }
    }
}
