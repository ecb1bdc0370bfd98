/*
 * Sends HTML mail over SMTP using the sender address, display name, provider host and app password
 * from the system settings. SendEmailAsync does all the work and reports the outcome as a bool
 * rather than throwing. In offline mode it only logs and reports success. SendFeeReceiptAsync
 * builds a receipt subject and body and passes them, with an optional PDF path, to SendEmailAsync.
 */
using EldaNix.Models;
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;
using EldaNix.Utilities;

namespace EldaNix
{
    public static class EmailHelper
    {
        /// <summary>
        /// Sends an email with optional attachment using the configured sender account
        /// (Works online only, with offline simulation)
        /// </summary>
        public static async Task<bool> SendEmailAsync(string toEmail, string subject, string body, string attachmentPath = null)
        {
            try
            {
                var settings = AppHelper.GetSystemSettings();

                // Sending needs both a sender address and an app password. If either is missing,
                // the call logs and returns false before any network work.
                if (string.IsNullOrWhiteSpace(settings.Email))
                {
                    Logger.Log("⚠ MessageBox call removed for library cleanup.");
                    return false;
                }
                if (string.IsNullOrWhiteSpace(settings.Email) || string.IsNullOrWhiteSpace(settings.MailAppPassword))
                {
                    Logger.Log("⚠ MessageBox call removed for library cleanup.");
                    return false;
                }

                // 🌐 Check internet connection
                if (!AppHelper.IsOnlineMode)
                {
                    // Offline mode returns true without sending anything, so callers cannot tell a
                    // simulated send from a real one.
                    Logger.Log($"📧 [OFFLINE] Email simulated to {toEmail}: {subject}");
                    return true; // simulate success offline
                }

                // 📤 Prepare email
                using var mail = new MailMessage
                {
                    From = new MailAddress(settings.Email, settings.Name),
                    Subject = subject,
                    Body = body,
                    IsBodyHtml = true
                };

                mail.To.Add(toEmail);

                // A missing or nonexistent attachment path is silently skipped, and the mail still
                // goes out without it.
                if (!string.IsNullOrWhiteSpace(attachmentPath) && File.Exists(attachmentPath))
                    mail.Attachments.Add(new Attachment(attachmentPath));

                // Connects to the configured provider host on port 587 with EnableSsl set, logging
                // in with the sender address and app password.
                using var smtp = new SmtpClient(settings.MailProvider, 587)
                {
                    Credentials = new NetworkCredential(settings.Email, settings.MailAppPassword),
                    EnableSsl = true
                };

                await smtp.SendMailAsync(mail);
                Logger.Log($"✅ Email sent to {toEmail} | Subject: {subject}");
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as a bad recipient address, a refused login or a network
                // error, is logged and turned into false.
                Logger.Log("❌ Email sending failed: " + ex.Message);
                Logger.Log("⚠ MessageBox call removed for library cleanup.");
                return false;
            }
        }

        /// <summary>
        /// Sends a fee receipt email
        /// </summary>
        public static async Task<bool> SendFeeReceiptAsync(string toEmail, string studentName, string receiptNo, double amount, string pdfPath)
        {
            string subject = $"Fee Receipt - {receiptNo}";
            // The body is HTML, so studentName and receiptNo are placed into the markup exactly as
            // given. The amount is formatted to two decimals, so 1500 becomes 1500.00.
            string body = $@"
                <h3>Dear {studentName},</h3>
                <p>Thank you for your payment of <b>₹{amount:0.00}</b>.</p>
                <p>Your receipt number is <b>{receiptNo}</b>.</p>
                <p>Best regards,<br><b>Nordeno Public High School</b></p>
            ";

            return await SendEmailAsync(toEmail, subject, body, pdfPath);
        }
    }
}
