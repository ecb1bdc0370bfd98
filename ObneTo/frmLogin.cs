/*
 * Logs a user in by password, face, fingerprint or a one-time code, then opens the dashboard.
 * btnLogin_Click checks the inputs in a fixed order and takes the first route that applies. Every
 * successful route ends in FinishLogin, which fills AppSession and applies the role and
 * subscription checks. btnSendOtp_Click creates the code and stores it, with the owning account,
 * in _generatedOtp and _otpUserId, so Send OTP must run before an OTP login can pass. Key
 * shortcuts open the super admin login and owner recovery dialogs.
 */
using EldaNix;
using static EldaNix.AppMasterHelper;
using EldaNix.Helpers;
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace ObneTo
{
    public class frmLogin : Form
    {
        /// <summary>
        /// Starts false to match the masked PasswordChar set in InitializeComponent;
        /// btnTogglePassword_Click flips it.
        /// </summary>
        private bool _passwordVisible = false;
        private System.ComponentModel.IContainer components = null;
        private Panel pnlLogin;
        private Label lblTitle;
        private TextBox txtUser;
        private TextBox txtPassword;
        private Button btnTogglePassword;
        private Button btnLogin;
        private GroupBox grpQuick;
        private CheckBox chkFace;
        private CheckBox chkFinger;
        private Button btnFaceLogin;
        private Button btnFingerLogin;
        private GroupBox grpOtp;
        private ComboBox cboOtpMode;
        private TextBox txtMobile;
        private TextBox txtEmail;
        private Button btnSendOtp;
        private TextBox txtOtp;
        private Button btnVerifyOtp;
        private LinkLabel lnkForgot;
        private Button btnCancel;
        private Button btnGuestLogin;
        private Button btnActivateSoftware;
        private TextBox txtActivationKey;
        private LinkLabel linkForgotUserId;
        private Button btnUpdate;
        private Button btnBack;
        private Label lblSuper;
        /// <summary>
        /// Holds the code from the last Send OTP and is empty until then. Each send replaces it, so
        /// only the latest code matches.
        /// </summary>
        private string _generatedOtp = "";
        /// <summary>
        /// UserId of the account the code was sent for. btnLogin_Click requires the typed user to
        /// resolve to this same id, so the code cannot log in a different account.
        /// </summary>
        private string _otpUserId = "";

        public frmLogin()
        {
            InitializeComponent();
        }

        private void frmLogin_Load(object sender, EventArgs e)
        {
            SystemInfo.GetSettings();

            // InitializeComponent already adds the same three items, so without this Clear the
            // list would show six entries.
            cboOtpMode.Items.Clear();
            cboOtpMode.Items.AddRange(new object[] { "SMS", "WhatsApp", "Email" });
            // Index 0 selects "SMS", so SelectedItem is set from the start.
            cboOtpMode.SelectedIndex = 0;
            txtUser.Focus();
        }

        private void btnTogglePassword_Click(object sender, EventArgs e)
        {
            _passwordVisible = !_passwordVisible;
            // '\0' removes the mask and shows the text as typed.
            txtPassword.PasswordChar = _passwordVisible ? '\0' : '●';
            btnTogglePassword.Text = _passwordVisible ? "🙈" : "👁";
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string user = txtUser.Text.Trim();
            string pass = txtPassword.Text.Trim();

            if (string.IsNullOrWhiteSpace(user))
            {
                MessageBox.Show("Enter Username / Email / Mobile");
                txtUser.Focus();
                return;
            }

            // A non-empty password wins over everything else. Because of the trim above, a
            // password of only spaces counts as empty and falls through to face, fingerprint, then
            // OTP.
            if (!string.IsNullOrEmpty(pass))
            {
                if (UserAuthHelper.LoginWithPassword(user, pass))
                {
                    FinishLogin(user, "Password");
                }
                else
                {
                    MessageBox.Show("❌ Wrong Username / Password");
                }
                return;
            }

            if (chkFace.Checked)
            {

                if (FaceRecognitionHelper.VerifyUser(-1))
                    FinishLogin(user, "Face");
                else
                    MessageBox.Show("❌ Face not matched");

                return;
            }

            if (chkFinger.Checked)
            {
                string pidXml = MorphoFingerprintHelper.CapturePidXml();

                // Capture failure comes back as a string beginning with "ERROR", which is shown to
                // the user as it stands.
                if (pidXml.StartsWith("ERROR"))
                {
                    MessageBox.Show(pidXml);
                    return;
                }

                if (MorphoFingerprintHelper.QuickValidate(pidXml))
                {
                    FinishLogin(user, "Fingerprint");
                    return;
                }
                else
                {
                    MessageBox.Show("❌ Fingerprint Invalid");
                }

                return;
            }

            if (!string.IsNullOrWhiteSpace(txtOtp.Text))
            {
                // Two conditions must hold: the typed code must match the stored one, and the
                // typed user must map to the UserId the code was sent for.
                if (UserAuthHelper.LoginWithOTP(txtOtp.Text, _generatedOtp) && UserAuthHelper.GetUser(user).UserId == _otpUserId)
                {
                    FinishLogin(user, "OTP");
                }
                else
                {
                    MessageBox.Show("❌ Wrong OTP");
                }
                return;
            }

            // Reached only when the password is empty, neither box is checked and the OTP box is
            // blank.
            MessageBox.Show("Enter password OR use Face/Fingerprint OR OTP");
        }

        private async void btnSendOtp_Click(object sender, EventArgs e)
        {
            string mode = cboOtpMode.SelectedItem?.ToString() ?? "Email";
            string mobile = txtMobile.Text.Trim();
            string mail = txtEmail.Text.Trim();

            if (mode == "SMS" || mode == "WhatsApp")
            {
                // Only the length is checked. "98765" is rejected, while any ten or more
                // characters pass.
                if (mobile.Length < 10)
                {
                    MessageBox.Show("Enter valid mobile");
                    return;
                }
            }

            if (mode == "Email" && !Validation.IsEmail(mail))
            {
                MessageBox.Show("Enter valid email");
                return;
            }

            // The OTP goes only to the mobile / email of the named account, and logs in only that account
            var u = UserAuthHelper.GetUser(txtUser.Text.Trim());
            if (string.IsNullOrEmpty(u.UserId) || (mode == "Email"
                    ? !string.Equals(mail, u.Email?.Trim(), StringComparison.OrdinalIgnoreCase)
                    : mobile != u.Mobile?.Trim()))
            {
                MessageBox.Show("❌ This mobile / email is not registered for the user");
                return;
            }

            _otpUserId = u.UserId;
            // The upper bound of GetInt32 is exclusive, so codes run from 100000 to 999998 and
            // always have six digits.
            _generatedOtp = RandomNumberGenerator.GetInt32(100000, 999999).ToString();

            // Only the SMS send is awaited; the handler is async void, so the form stays
            // responsive meanwhile.
            if (mode == "SMS")
                await SMSHelper.SendSMSAsync(mobile, "OTP: " + _generatedOtp);

            else if (mode == "WhatsApp")
                WhatsAppHelper.SendViaBrowser(mobile, "OTP: " + _generatedOtp);

            else
                Email.Send(mail, "Login OTP", "OTP: " + _generatedOtp, null);

            MessageBox.Show("✅ OTP Sent");
        }

        private void FinishLogin(string userKey, string via)
        {
            var u = UserAuthHelper.GetUser(userKey);
            // An unknown user returns here without any message, and the form stays open.
            if (u == null) return;

            AppSession.IsLoggedIn = true;
            AppSession.UserId = u.UserId;
            AppSession.UserName = u.UserName;
            AppSession.UserRole = u.Role;
            // These session fields are set before the role and subscription checks, so they stay
            // set even when the subscription branch below returns without opening the dashboard.
            AppSession.MachineId = MachineHelper.GetMachineId();

            // ✅ Super Admin opens the dashboard without the subscription check
            if (u.Role == "SuperAdmin")
            {
                MessageBox.Show("✅ Super Admin Login");
                new frmDashboard().Show();
                // DialogResult is set to OK before Close, so a caller using ShowDialog sees
                // success. The dashboard is shown modeless first.
                DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            string msg;
            // The helper's msg is appended to the warning below as the technical message.
            if (!SubscriptionHelper.IsSubscriptionValid(out msg))
            {
                MessageBox.Show(
                    "❌ Subscription Not Activated\n\n" +
                    "Please contact Super Admin to activate your license.\n\n" +
                    "📌 While contacting, please share the following details:\n\n" +
                    "• 👤 User Name\n" +
                    "• 📱 Mobile Number\n" +
                    "• 🏫 School Name\n" +
                    "• 💻 Machine ID\n\n" +
                    "This will help us add your school in the Subscription List quickly.\n\n" +
                    "━━━━━━━━━━━━━━━━━━━━━━\nTechnical Message:\n" + msg,
                    "Subscription Required",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                // After the activation dialog closes, the login form stays open and the user must
                // log in again.
                new frmSubscriptionActivate().ShowDialog();
                return;
            }

            MessageBox.Show("✅ Login Success (" + via + ")");

            new frmDashboard().Show();
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnFaceLogin_Click(object sender, EventArgs e)
        {
            chkFace.Checked = true;
            // Reuses the whole btnLogin_Click flow. If the password field is not empty, the
            // password route still takes priority over face.
            btnLogin.PerformClick();
        }

        private void btnFingerLogin_Click(object sender, EventArgs e)
        {
            chkFinger.Checked = true;
            btnLogin.PerformClick();
        }

        private void btnBack_Click(object sender, System.EventArgs e)
        {
            this.Close();
            new frmRegister().Show();
        }

        private void lnkForgot_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Forgot Password → Use OTP");
        }

        private void linkForgotUserId_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("Contact Admin");
        }

        private void btnVerifyOtp_Click(object sender, EventArgs e)
        {
            // Compares the code only; it neither logs in nor checks the user. The non-empty guard
            // stops a blank box from matching before any code has been sent.
            if (_generatedOtp != "" && txtOtp.Text == _generatedOtp)
            {
                MessageBox.Show("OTP Verified");
            }
            else
            {
                MessageBox.Show("Invalid OTP");
            }
        }

        private void lblSuper_DoubleClick(object sender, EventArgs e)
        {
            frmSuperAdminLogin f = new frmSuperAdminLogin(this);
            f.ShowDialog();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // ProcessCmdKey runs before the focused control sees the keys, so Ctrl+Shift+S works
            // from any field. Returning true stops further handling.
            if (keyData == (Keys.Control | Keys.Shift | Keys.S))
            {
                frmSuperAdminLogin f = new frmSuperAdminLogin(this);
                f.ShowDialog();
                return true;
            }

            if (keyData == (Keys.Control | Keys.Shift | Keys.R))
            {
                // The using block disposes the recovery dialog once ShowDialog returns.
                using (var f = new frmOwnerRecovery())
                {
                    f.StartPosition = FormStartPosition.CenterParent;
                    f.ShowDialog();
                }
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnGuestLogin_Click(object sender, EventArgs e)
        {
            MessageBox.Show("❌ Guest login disabled. Subscription required.");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and nests the two group boxes inside pnlLogin. It also wires every
        /// event handler, including Load to frmLogin_Load and lblSuper's single Click to
        /// lblSuper_DoubleClick. The Suspend/ResumeLayout pairs batch layout until all properties
        /// are set.
        /// </summary>
        private void InitializeComponent()
        {
            pnlLogin = new Panel();
            lblSuper = new Label();
            btnBack = new Button();
            linkForgotUserId = new LinkLabel();
            txtActivationKey = new TextBox();
            btnActivateSoftware = new Button();
            btnGuestLogin = new Button();
            lblTitle = new Label();
            txtUser = new TextBox();
            txtPassword = new TextBox();
            btnTogglePassword = new Button();
            btnLogin = new Button();
            lnkForgot = new LinkLabel();
            grpQuick = new GroupBox();
            chkFace = new CheckBox();
            chkFinger = new CheckBox();
            btnFaceLogin = new Button();
            btnFingerLogin = new Button();
            grpOtp = new GroupBox();
            cboOtpMode = new ComboBox();
            txtMobile = new TextBox();
            txtEmail = new TextBox();
            btnSendOtp = new Button();
            txtOtp = new TextBox();
            btnVerifyOtp = new Button();
            pnlLogin.SuspendLayout();
            grpQuick.SuspendLayout();
            grpOtp.SuspendLayout();
            SuspendLayout();
            // 
            // pnlLogin
            // 
            pnlLogin.BackColor = Color.White;
            pnlLogin.BorderStyle = BorderStyle.FixedSingle;
            pnlLogin.Controls.Add(lblSuper);
            pnlLogin.Controls.Add(btnBack);
            pnlLogin.Controls.Add(linkForgotUserId);
            pnlLogin.Controls.Add(txtActivationKey);
            pnlLogin.Controls.Add(btnActivateSoftware);
            pnlLogin.Controls.Add(btnGuestLogin);
            pnlLogin.Controls.Add(lblTitle);
            pnlLogin.Controls.Add(txtUser);
            pnlLogin.Controls.Add(txtPassword);
            pnlLogin.Controls.Add(btnTogglePassword);
            pnlLogin.Controls.Add(btnLogin);
            pnlLogin.Controls.Add(lnkForgot);
            pnlLogin.Controls.Add(grpQuick);
            pnlLogin.Controls.Add(grpOtp);
            pnlLogin.Location = new Point(68, 41);
            pnlLogin.Name = "pnlLogin";
            pnlLogin.Size = new Size(760, 420);
            pnlLogin.TabIndex = 0;
            // 
            // lblSuper
            // 
            lblSuper.BackColor = Color.Snow;
            lblSuper.Location = new Point(660, 44);
            lblSuper.Name = "lblSuper";
            lblSuper.Size = new Size(80, 23);
            lblSuper.TabIndex = 14;
            lblSuper.Click += lblSuper_DoubleClick;
            // 
            // btnBack
            // 
            btnBack.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnBack.Location = new Point(579, 315);
            btnBack.Name = "btnBack";
            btnBack.Size = new Size(141, 30);
            btnBack.TabIndex = 13;
            btnBack.Text = "Go Back to Register";
            btnBack.UseVisualStyleBackColor = true;
            btnBack.Click += btnBack_Click;
            // 
            // linkForgotUserId
            // 
            linkForgotUserId.AutoSize = true;
            linkForgotUserId.Location = new Point(253, 200);
            linkForgotUserId.Name = "linkForgotUserId";
            linkForgotUserId.Size = new Size(86, 15);
            linkForgotUserId.TabIndex = 12;
            linkForgotUserId.TabStop = true;
            linkForgotUserId.Text = "Forgot User Id?";
            linkForgotUserId.LinkClicked += linkForgotUserId_LinkClicked;
            // 
            // txtActivationKey
            // 
            txtActivationKey.Location = new Point(20, 378);
            txtActivationKey.Name = "txtActivationKey";
            txtActivationKey.Size = new Size(346, 23);
            txtActivationKey.TabIndex = 11;
            // 
            // btnActivateSoftware
            // 
            btnActivateSoftware.BackColor = Color.FromArgb(192, 255, 192);
            btnActivateSoftware.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnActivateSoftware.ForeColor = Color.Green;
            btnActivateSoftware.Location = new Point(380, 368);
            btnActivateSoftware.Name = "btnActivateSoftware";
            btnActivateSoftware.Size = new Size(360, 33);
            btnActivateSoftware.TabIndex = 10;
            btnActivateSoftware.Text = "Enter Key For Activate Your  Software";
            btnActivateSoftware.UseVisualStyleBackColor = false;
            // 
            // btnGuestLogin
            // 
            btnGuestLogin.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnGuestLogin.Location = new Point(394, 315);
            btnGuestLogin.Name = "btnGuestLogin";
            btnGuestLogin.Size = new Size(126, 30);
            btnGuestLogin.TabIndex = 8;
            btnGuestLogin.Text = "Guest Login";
            btnGuestLogin.UseVisualStyleBackColor = true;
            btnGuestLogin.Click += btnGuestLogin_Click;
            // 
            // lblTitle
            // 
            lblTitle.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
            lblTitle.ForeColor = Color.FromArgb(30, 45, 70);
            lblTitle.Location = new Point(3, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(752, 38);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Nordeno School ERP – Login";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtUser
            // 
            txtUser.Font = new Font("Segoe UI", 10F);
            txtUser.Location = new Point(39, 71);
            txtUser.Name = "txtUser";
            txtUser.PlaceholderText = "Username / Email / Mobile";
            txtUser.Size = new Size(300, 25);
            txtUser.TabIndex = 1;
            // 
            // txtPassword
            // 
            txtPassword.Font = new Font("Segoe UI", 10F);
            txtPassword.Location = new Point(39, 111);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '●';
            txtPassword.PlaceholderText = "Password (optional if using OTP/Face/Finger)";
            txtPassword.Size = new Size(260, 25);
            txtPassword.TabIndex = 2;
            // 
            // btnTogglePassword
            // 
            btnTogglePassword.Cursor = Cursors.Hand;
            btnTogglePassword.FlatAppearance.BorderSize = 0;
            btnTogglePassword.FlatStyle = FlatStyle.Flat;
            btnTogglePassword.Font = new Font("Segoe UI", 9F);
            btnTogglePassword.Location = new Point(304, 111);
            btnTogglePassword.Name = "btnTogglePassword";
            btnTogglePassword.Size = new Size(35, 28);
            btnTogglePassword.TabIndex = 3;
            btnTogglePassword.Text = "👁";
            btnTogglePassword.Click += btnTogglePassword_Click;
            // 
            // btnLogin
            // 
            btnLogin.BackColor = Color.FromArgb(0, 120, 215);
            btnLogin.Cursor = Cursors.Hand;
            btnLogin.FlatStyle = FlatStyle.Flat;
            btnLogin.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            btnLogin.ForeColor = Color.White;
            btnLogin.Location = new Point(39, 156);
            btnLogin.Name = "btnLogin";
            btnLogin.Size = new Size(300, 36);
            btnLogin.TabIndex = 4;
            btnLogin.Text = "Login";
            btnLogin.UseVisualStyleBackColor = false;
            btnLogin.Click += btnLogin_Click;
            // 
            // lnkForgot
            // 
            lnkForgot.AutoSize = true;
            lnkForgot.LinkColor = Color.FromArgb(30, 45, 70);
            lnkForgot.Location = new Point(39, 200);
            lnkForgot.Name = "lnkForgot";
            lnkForgot.Size = new Size(100, 15);
            lnkForgot.TabIndex = 5;
            lnkForgot.TabStop = true;
            lnkForgot.Text = "Forgot Password?";
            lnkForgot.Click += lnkForgot_Click;
            // 
            // grpQuick
            // 
            grpQuick.Controls.Add(chkFace);
            grpQuick.Controls.Add(chkFinger);
            grpQuick.Controls.Add(btnFaceLogin);
            grpQuick.Controls.Add(btnFingerLogin);
            grpQuick.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            grpQuick.Location = new Point(20, 232);
            grpQuick.Name = "grpQuick";
            grpQuick.Size = new Size(340, 117);
            grpQuick.TabIndex = 6;
            grpQuick.TabStop = false;
            grpQuick.Text = "Quick Login";
            // 
            // chkFace
            // 
            chkFace.AutoSize = true;
            chkFace.Location = new Point(15, 30);
            chkFace.Name = "chkFace";
            chkFace.Size = new Size(75, 19);
            chkFace.TabIndex = 0;
            chkFace.Text = "Use Face";
            // 
            // chkFinger
            // 
            chkFinger.AutoSize = true;
            chkFinger.Location = new Point(15, 82);
            chkFinger.Name = "chkFinger";
            chkFinger.Size = new Size(167, 19);
            chkFinger.TabIndex = 1;
            chkFinger.Text = "Use Fingerprint (Morpho)";
            // 
            // btnFaceLogin
            // 
            btnFaceLogin.Location = new Point(189, 26);
            btnFaceLogin.Name = "btnFaceLogin";
            btnFaceLogin.Size = new Size(140, 30);
            btnFaceLogin.TabIndex = 2;
            btnFaceLogin.Text = "Face Login";
            btnFaceLogin.Click += btnFaceLogin_Click;
            // 
            // btnFingerLogin
            // 
            btnFingerLogin.Location = new Point(189, 75);
            btnFingerLogin.Name = "btnFingerLogin";
            btnFingerLogin.Size = new Size(140, 30);
            btnFingerLogin.TabIndex = 3;
            btnFingerLogin.Text = "Fingerprint Login";
            btnFingerLogin.Click += btnFingerLogin_Click;
            // 
            // grpOtp
            // 
            grpOtp.Controls.Add(cboOtpMode);
            grpOtp.Controls.Add(txtMobile);
            grpOtp.Controls.Add(txtEmail);
            grpOtp.Controls.Add(btnSendOtp);
            grpOtp.Controls.Add(txtOtp);
            grpOtp.Controls.Add(btnVerifyOtp);
            grpOtp.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            grpOtp.Location = new Point(380, 70);
            grpOtp.Name = "grpOtp";
            grpOtp.Size = new Size(360, 220);
            grpOtp.TabIndex = 7;
            grpOtp.TabStop = false;
            grpOtp.Text = "OTP Login";
            // 
            // cboOtpMode
            // 
            cboOtpMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cboOtpMode.Items.AddRange(new object[] { "SMS", "WhatsApp", "Email" });
            cboOtpMode.Location = new Point(20, 30);
            cboOtpMode.Name = "cboOtpMode";
            cboOtpMode.Size = new Size(150, 23);
            cboOtpMode.TabIndex = 0;
            // 
            // txtMobile
            // 
            txtMobile.Location = new Point(20, 65);
            txtMobile.Name = "txtMobile";
            txtMobile.PlaceholderText = "Mobile";
            txtMobile.Size = new Size(320, 23);
            txtMobile.TabIndex = 1;
            // 
            // txtEmail
            // 
            txtEmail.Location = new Point(20, 95);
            txtEmail.Name = "txtEmail";
            txtEmail.PlaceholderText = "Email";
            txtEmail.Size = new Size(320, 23);
            txtEmail.TabIndex = 2;
            // 
            // btnSendOtp
            // 
            btnSendOtp.Location = new Point(20, 130);
            btnSendOtp.Name = "btnSendOtp";
            btnSendOtp.Size = new Size(120, 28);
            btnSendOtp.TabIndex = 3;
            btnSendOtp.Text = "Send OTP";
            btnSendOtp.Click += btnSendOtp_Click;
            // 
            // txtOtp
            // 
            txtOtp.Location = new Point(20, 165);
            txtOtp.Name = "txtOtp";
            txtOtp.PlaceholderText = "Enter OTP";
            txtOtp.Size = new Size(200, 23);
            txtOtp.TabIndex = 4;
            // 
            // btnVerifyOtp
            // 
            btnVerifyOtp.Location = new Point(230, 163);
            btnVerifyOtp.Name = "btnVerifyOtp";
            btnVerifyOtp.Size = new Size(110, 28);
            btnVerifyOtp.TabIndex = 5;
            btnVerifyOtp.Text = "Verify OTP";
            btnVerifyOtp.Click += btnVerifyOtp_Click;
            // 
            // frmLogin
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(240, 245, 249);
            ClientSize = new Size(880, 520);
            Controls.Add(pnlLogin);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmLogin";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Login - Nordeno School ERP";
            Load += frmLogin_Load;
            pnlLogin.ResumeLayout(false);
            pnlLogin.PerformLayout();
            grpQuick.ResumeLayout(false);
            grpQuick.PerformLayout();
            grpOtp.ResumeLayout(false);
            grpOtp.PerformLayout();
            ResumeLayout(false);
        }
    }
}
