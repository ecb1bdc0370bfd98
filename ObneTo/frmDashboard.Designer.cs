namespace ObneTo
{
    partial class frmDashboard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panelHeader = new System.Windows.Forms.Panel();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            picLogo = new System.Windows.Forms.PictureBox();
            lblAppTitle = new System.Windows.Forms.Label();
            lblOpenBrowser = new System.Windows.Forms.Label();
            lblLoginMenu = new System.Windows.Forms.Label();
            panelMenu = new System.Windows.Forms.Panel();
            btnSync = new System.Windows.Forms.Button();
            btnTheme = new System.Windows.Forms.Button();
            btnExit = new System.Windows.Forms.Button();
            panelContainer = new System.Windows.Forms.Panel();
            statusStrip = new System.Windows.Forms.StatusStrip();
            lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            panelHeader.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picLogo).BeginInit();
            panelMenu.SuspendLayout();
            statusStrip.SuspendLayout();
            SuspendLayout();
            // 
            // panelHeader
            // 
            panelHeader.BackColor = System.Drawing.Color.FromArgb(45, 70, 100);
            panelHeader.Controls.Add(tableLayoutPanel1);
            panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            panelHeader.Location = new System.Drawing.Point(0, 0);
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new System.Drawing.Size(1200, 44);
            panelHeader.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 515F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 136F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 132F));
            tableLayoutPanel1.Controls.Add(picLogo, 0, 0);
            tableLayoutPanel1.Controls.Add(lblAppTitle, 1, 0);
            tableLayoutPanel1.Controls.Add(lblOpenBrowser, 4, 0);
            tableLayoutPanel1.Controls.Add(lblLoginMenu, 3, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(1200, 44);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // picLogo
            // 
            picLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            picLogo.Location = new System.Drawing.Point(3, 3);
            picLogo.Name = "picLogo";
            picLogo.Padding = new System.Windows.Forms.Padding(5);
            picLogo.Size = new System.Drawing.Size(41, 38);
            picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            picLogo.TabIndex = 0;
            picLogo.TabStop = false;
            // 
            // lblAppTitle
            // 
            lblAppTitle.AutoSize = true;
            lblAppTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            lblAppTitle.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            lblAppTitle.ForeColor = System.Drawing.Color.White;
            lblAppTitle.Location = new System.Drawing.Point(50, 0);
            lblAppTitle.Name = "lblAppTitle";
            lblAppTitle.Size = new System.Drawing.Size(364, 44);
            lblAppTitle.TabIndex = 1;
            lblAppTitle.Text = "🏫 Nordeno School ERP - Dashboard";
            lblAppTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOpenBrowser
            // 
            lblOpenBrowser.Cursor = System.Windows.Forms.Cursors.Hand;
            lblOpenBrowser.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline);
            lblOpenBrowser.ForeColor = System.Drawing.Color.LightBlue;
            lblOpenBrowser.Location = new System.Drawing.Point(1071, 0);
            lblOpenBrowser.Name = "lblOpenBrowser";
            lblOpenBrowser.Size = new System.Drawing.Size(126, 40);
            lblOpenBrowser.TabIndex = 2;
            lblOpenBrowser.Text = "🌐 Open Web Version";
            lblOpenBrowser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblOpenBrowser.Click += lblOpenBrowser_Click;
            // 
            // lblLoginMenu
            // 
            lblLoginMenu.Cursor = System.Windows.Forms.Cursors.Hand;
            lblLoginMenu.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline);
            lblLoginMenu.ForeColor = System.Drawing.Color.White;
            lblLoginMenu.Location = new System.Drawing.Point(935, 0);
            lblLoginMenu.Name = "lblLoginMenu";
            lblLoginMenu.Size = new System.Drawing.Size(110, 40);
            lblLoginMenu.TabIndex = 3;
            lblLoginMenu.Text = "Login / Sign Up ▼";
            lblLoginMenu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblLoginMenu.Click += lblLoginMenu_Click;
            // 
            // panelMenu
            // 
            panelMenu.BackColor = System.Drawing.Color.FromArgb(30, 45, 70);
            panelMenu.Controls.Add(btnSync);
            panelMenu.Controls.Add(btnTheme);
            panelMenu.Controls.Add(btnExit);
            panelMenu.Dock = System.Windows.Forms.DockStyle.Left;
            panelMenu.Location = new System.Drawing.Point(0, 44);
            panelMenu.Name = "panelMenu";
            panelMenu.Size = new System.Drawing.Size(250, 606);
            panelMenu.TabIndex = 1;
            // 
            // btnSync
            // 
            btnSync.Dock = System.Windows.Forms.DockStyle.Bottom;
            btnSync.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSync.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnSync.ForeColor = System.Drawing.Color.White;
            btnSync.Location = new System.Drawing.Point(0, 522);
            btnSync.Name = "btnSync";
            btnSync.Size = new System.Drawing.Size(250, 28);
            btnSync.TabIndex = 0;
            btnSync.Text = "🔄 Sync";
            btnSync.Click += btnSync_Click;
            // 
            // btnTheme
            // 
            btnTheme.Dock = System.Windows.Forms.DockStyle.Bottom;
            btnTheme.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnTheme.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnTheme.ForeColor = System.Drawing.Color.White;
            btnTheme.Location = new System.Drawing.Point(0, 550);
            btnTheme.Name = "btnTheme";
            btnTheme.Size = new System.Drawing.Size(250, 28);
            btnTheme.TabIndex = 1;
            btnTheme.Text = "🎨 Theme";
            btnTheme.Click += btnTheme_Click;
            // 
            // btnExit
            // 
            btnExit.Dock = System.Windows.Forms.DockStyle.Bottom;
            btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnExit.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnExit.ForeColor = System.Drawing.Color.White;
            btnExit.Location = new System.Drawing.Point(0, 578);
            btnExit.Name = "btnExit";
            btnExit.Size = new System.Drawing.Size(250, 28);
            btnExit.TabIndex = 2;
            btnExit.Text = "🚪 Exit";
            btnExit.Click += btnExit_Click;
            // 
            // panelContainer
            // 
            panelContainer.BackColor = System.Drawing.Color.White;
            panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            panelContainer.Location = new System.Drawing.Point(250, 44);
            panelContainer.Name = "panelContainer";
            panelContainer.Size = new System.Drawing.Size(950, 606);
            panelContainer.TabIndex = 0;
            panelContainer.Paint += panelContainer_Paint;
            // 
            // statusStrip
            // 
            statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { lblStatus });
            statusStrip.Location = new System.Drawing.Point(0, 650);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new System.Drawing.Size(1200, 22);
            statusStrip.TabIndex = 3;
            // 
            // lblStatus
            // 
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(188, 17);
            lblStatus.Text = "Ready... | Powered by Nordeno School";
            // 
            // frmDashboard
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1200, 672);
            Controls.Add(panelContainer);
            Controls.Add(panelMenu);
            Controls.Add(panelHeader);
            Controls.Add(statusStrip);
            Name = "frmDashboard";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Nordeno School ERP - Dashboard";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            Load += frmDashboard_Load;
            FormClosing += frmDashboard_FormClosing;
            panelHeader.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picLogo).EndInit();
            panelMenu.ResumeLayout(false);
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Label lblAppTitle;
        private System.Windows.Forms.Label lblOpenBrowser;
        private System.Windows.Forms.Label lblLoginMenu;
        private System.Windows.Forms.Panel panelMenu;
        private System.Windows.Forms.Button btnSync;
        private System.Windows.Forms.Button btnTheme;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
    }
}
