using System.Drawing;
using System.Windows.Forms;

namespace ObneTo
{
    partial class frmSuperAdminDashboard
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panelHeader;
        private PictureBox pictureBoxLogo;
        private Label lblAppTitle;
        private Label lblLoginMenu;
        private Panel panelMenu;
        private Panel panelContainer;
        private Panel panelFooter;
        private Label lblStatus;
        private Button btnTheme;
        private Button btnExit;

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
            panelHeader = new Panel();
            pictureBoxLogo = new PictureBox();
            lblAppTitle = new Label();
            lblLoginMenu = new Label();
            panelMenu = new Panel();
            panelContainer = new Panel();
            panelFooter = new Panel();
            lblStatus = new Label();
            btnTheme = new Button();
            btnExit = new Button();
            panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxLogo).BeginInit();
            panelFooter.SuspendLayout();
            SuspendLayout();
            // 
            // panelHeader
            // 
            panelHeader.BackColor = Color.FromArgb(45, 70, 100);
            panelHeader.Controls.Add(pictureBoxLogo);
            panelHeader.Controls.Add(lblAppTitle);
            panelHeader.Controls.Add(lblLoginMenu);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Height = 55;
            panelHeader.Name = "panelHeader";
            // 
            // pictureBoxLogo
            // 
            pictureBoxLogo.Location = new Point(10, 5);
            pictureBoxLogo.Name = "pictureBoxLogo";
            pictureBoxLogo.Size = new Size(48, 45);
            pictureBoxLogo.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // lblAppTitle
            // 
            lblAppTitle.AutoSize = true;
            lblAppTitle.Font = new Font("Segoe UI", 13F, FontStyle.Bold);
            lblAppTitle.ForeColor = Color.White;
            lblAppTitle.Location = new Point(65, 14);
            lblAppTitle.Name = "lblAppTitle";
            lblAppTitle.Text = "SuperAdmin Dashboard";
            // 
            // lblLoginMenu
            // 
            lblLoginMenu.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblLoginMenu.AutoSize = true;
            lblLoginMenu.Cursor = Cursors.Hand;
            lblLoginMenu.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            lblLoginMenu.ForeColor = Color.White;
            lblLoginMenu.Location = new Point(Width - 200, 18);
            lblLoginMenu.Name = "lblLoginMenu";
            lblLoginMenu.Text = "SuperAdmin";
            lblLoginMenu.Click += lblLoginMenu_Click;
            // 
            // panelMenu
            // 
            panelMenu.BackColor = Color.FromArgb(30, 45, 70);
            panelMenu.Dock = DockStyle.Left;
            panelMenu.Width = 210;
            panelMenu.Controls.Add(btnExit);
            panelMenu.Controls.Add(btnTheme);
            // 
            // panelContainer
            // 
            panelContainer.BackColor = Color.White;
            panelContainer.Dock = DockStyle.Fill;
            // 
            // panelFooter
            // 
            panelFooter.BackColor = Color.FromArgb(40, 40, 40);
            panelFooter.Controls.Add(lblStatus);
            panelFooter.Dock = DockStyle.Bottom;
            panelFooter.Height = 25;
            // 
            // lblStatus
            // 
            lblStatus.Dock = DockStyle.Fill;
            lblStatus.Font = new Font("Segoe UI", 9F);
            lblStatus.ForeColor = Color.White;
            lblStatus.Text = "Ready";
            lblStatus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnTheme
            // 
            btnTheme.Dock = DockStyle.Bottom;
            btnTheme.FlatAppearance.BorderSize = 0;
            btnTheme.FlatStyle = FlatStyle.Flat;
            btnTheme.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnTheme.ForeColor = Color.White;
            btnTheme.Height = 30;
            btnTheme.Text = "🎨 Theme";
            btnTheme.UseVisualStyleBackColor = true;
            // 
            // btnExit
            // 
            btnExit.Dock = DockStyle.Bottom;
            btnExit.FlatAppearance.BorderSize = 0;
            btnExit.FlatStyle = FlatStyle.Flat;
            btnExit.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnExit.ForeColor = Color.White;
            btnExit.Height = 30;
            btnExit.Text = "❌ Exit";
            btnExit.UseVisualStyleBackColor = true;
            // 
            // frmSuperAdminDashboard
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1200, 700);
            Controls.Add(panelContainer);
            Controls.Add(panelMenu);
            Controls.Add(panelFooter);
            Controls.Add(panelHeader);
            Name = "frmSuperAdminDashboard";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "SuperAdmin Dashboard - Nordeno School ERP";
            WindowState = FormWindowState.Maximized;
            Load += frmSuperAdminDashboard_Load;
            panelHeader.ResumeLayout(false);
            panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxLogo).EndInit();
            panelFooter.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
