using System.Drawing;
using System.Windows.Forms;

namespace ObneTo
{
    partial class frmSubscriptionDetails
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblTitle;
        private Label lblInfo;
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
            lblTitle = new Label();
            lblInfo = new Label();
            btnClose = new Button();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.Text = "📄 Subscription Details";
            lblTitle.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            lblTitle.Location = new Point(20, 15);
            lblTitle.Size = new Size(460, 28);
            // 
            // lblInfo
            // 
            lblInfo.Font = new Font("Segoe UI", 10F);
            lblInfo.Location = new Point(20, 50);
            lblInfo.Size = new Size(460, 190);
            // 
            // btnClose
            // 
            btnClose.Text = "Close";
            btnClose.Location = new Point(380, 250);
            btnClose.Size = new Size(100, 30);
            btnClose.Click += btnClose_Click;
            // 
            // frmSubscriptionDetails
            // 
            ClientSize = new Size(500, 295);
            Controls.Add(lblTitle);
            Controls.Add(lblInfo);
            Controls.Add(btnClose);
            Text = "Subscription Details";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Load += frmSubscriptionDetails_Load;
            ResumeLayout(false);
        }
    }
}
