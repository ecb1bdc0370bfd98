/*
 * Lets an Admin account that lost its password set a new one after a one-time code. Send OTP looks
 * the account up by name and checks that it has a usable mobile or email for the chosen channel.
 * It then stores the account's id and a random six-digit code in the form's fields, sets
 * AppSession.IsOwnerRecovery and sends the code. Reset Password checks the typed code against the
 * stored one and writes the new password hash for the stored id. It then clears the code and the
 * session flag.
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
    /// <summary>The school's owner (an Admin user) who lost the password sets a new one after an OTP.</summary>
    public class frmOwnerRecovery : Form
    {
        private TextBox txtUser;
        private ComboBox cboOtpMode;
        private Button btnSendOtp;
        private TextBox txtOtp;
        private TextBox txtNewPassword;
        private Button btnReset;
        /// <summary>
        /// Empty until a code is sent, and cleared after a wrong code or a successful reset. A
        /// wrong guess therefore forces a new send.
        /// </summary>
        private string _generatedOtp = "";
        private string _userId = "";

        public frmOwnerRecovery()
        {
            InitializeComponent();
        }

        private async void btnSendOtp_Click(object sender, EventArgs e)
        {
            var u = UserAuthHelper.GetUser(txtUser.Text.Trim());
            if (string.IsNullOrEmpty(u.UserId) || u.Role != "Admin")
            {
                MessageBox.Show("❌ Owner account not found");
                return;
            }

            // With no item picked the channel falls back to Email; the combo starts on SMS.
            string mode = cboOtpMode.SelectedItem?.ToString() ?? "Email";
            string mobile = u.Mobile?.Trim() ?? "";
            string mail = u.Email?.Trim() ?? "";

            // For SMS and WhatsApp the only check is that the mobile has at least ten characters.
            if ((mode == "SMS" || mode == "WhatsApp") && mobile.Length < 10)
            {
                MessageBox.Show("⚠ No valid mobile on this account");
                return;
            }

            if (mode == "Email" && !Validation.IsEmail(mail))
            {
                MessageBox.Show("⚠ No valid email on this account");
                return;
            }

            // Id and code are set only after every check passes; sending again replaces the
            // earlier code.
            _userId = u.UserId;
            _generatedOtp = RandomNumberGenerator.GetInt32(100000, 999999).ToString();
            AppSession.IsOwnerRecovery = true;

            if (mode == "SMS")
                await SMSHelper.SendSMSAsync(mobile, "Owner Recovery OTP: " + _generatedOtp);
            else if (mode == "WhatsApp")
                WhatsAppHelper.SendViaBrowser(mobile, "Owner Recovery OTP: " + _generatedOtp);
            else
                Email.Send(mail, "Owner Recovery OTP", "OTP: " + _generatedOtp, null);

            MessageBox.Show("✅ OTP Sent");
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            if (_generatedOtp == "" || !UserAuthHelper.LoginWithOTP(txtOtp.Text.Trim(), _generatedOtp))
            {
                _generatedOtp = "";
                MessageBox.Show("❌ Wrong OTP");
                return;
            }

            string pass = txtNewPassword.Text.Trim();
            // An empty new password returns without clearing the code, so the same code still
            // works once the field is filled.
            if (!Validation.IsRequired(pass))
            {
                MessageBox.Show("⚠ Enter New Password");
                return;
            }

            // Stored hashed, as UserAuthHelper.LoginWithPassword verifies it; role and licence stay untouched
            Database.ExecuteNonQuery("UPDATE UserManagement SET Password = @p WHERE UserId = @id",
                ("@p", HashHelper.HashPassword(pass)), ("@id", _userId));

            _generatedOtp = "";
            AppSession.IsOwnerRecovery = false;
            MessageBox.Show("✅ Password reset successfully! Please login.");
            this.Close();
        }

        private void InitializeComponent()
        {
            txtUser = new TextBox();
            cboOtpMode = new ComboBox();
            btnSendOtp = new Button();
            txtOtp = new TextBox();
            txtNewPassword = new TextBox();
            btnReset = new Button();
            SuspendLayout();

            AddField("Owner Account", txtUser, 25);
            AddField("Send OTP by", cboOtpMode, 60);
            cboOtpMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cboOtpMode.Items.AddRange(new object[] { "SMS", "WhatsApp", "Email" });
            cboOtpMode.SelectedIndex = 0;

            btnSendOtp.Text = "Send OTP";
            btnSendOtp.Location = new Point(135, 95);
            btnSendOtp.Size = new Size(200, 28);
            btnSendOtp.Click += btnSendOtp_Click;
            Controls.Add(btnSendOtp);

            AddField("OTP", txtOtp, 135);
            AddField("New Password", txtNewPassword, 170);
            txtNewPassword.PasswordChar = '●';

            btnReset.Text = "Reset Password";
            btnReset.Location = new Point(135, 210);
            btnReset.Size = new Size(200, 30);
            btnReset.Click += btnReset_Click;
            Controls.Add(btnReset);

            ClientSize = new Size(365, 260);
            Text = "Owner Recovery - Nordeno School ERP";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ResumeLayout(false);
            PerformLayout();
        }

        private void AddField(string caption, Control box, int y)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(30, y + 3), Size = new Size(100, 20) });
            box.Location = new Point(135, y);
            box.Size = new Size(200, 23);
            Controls.Add(box);
        }
    }
}
