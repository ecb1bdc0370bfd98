/*
 * Sends one message to a student's contacts and records the attempt in a local SQLite table.
 * SendNotificationAsync is the public entry point. It drops blank messages and resolves a sender
 * name from system settings. It then uses IsSmartphone to choose WhatsApp or SMS for the mobile
 * number, falling back from WhatsApp to SMS on failure, emails the student when an address is
 * given, and finally calls SaveNotificationLog. Each step awaits the one before it. An exception
 * thrown before the log step is logged and ends the call, so that attempt gets no audit row.
 */
using System;
using System.Data.SQLite;
using System.Threading.Tasks;
using EldaNix;
using static EldaNix.AppMasterHelper;
using EldaNix.Utilities;

namespace ObneTo.Managers
{
    public static class NotifyManager
    {
        public static async Task SendNotificationAsync(
            string studentId, string studentName,
            string? message, string? mobile, string? email, string eventType = "General")
        {
            try
            {
                // A null, empty or whitespace-only message returns here before settings are read,
                // so nothing is sent and no audit row is saved.
                if (string.IsNullOrWhiteSpace(message))
                {
                    Logger.Log($"❌ Empty message skipped for {studentName}");
                    return;
                }

                // ✅ Get custom sender info (fallback-safe)
                var settings = AppHelper.GetSystemSettings();
                // A blank settings name falls back to "Your School". The result appears in the
                // email subject and is passed to the WhatsApp sender.
                string senderName = !string.IsNullOrWhiteSpace(settings.Name)
                                    ? settings.Name
                                    : "Your School";

                string senderPhone = !string.IsNullOrWhiteSpace(settings.Phone)
                                     ? settings.Phone
                                     : "";

                Logger.Log($"📨 Sending Notification to {studentName} ({studentId})");

                // ✅ Step 1 – WhatsApp (for smartphones)
                if (IsSmartphone(mobile))
                {
                    // SMS is tried only when WhatsApp reports false; a true result ends the mobile
                    // path without an SMS.
                    bool sent = await WhatsAppNotifyAsync(mobile!, message!, senderName);
                    if (sent)
                    {
                        Logger.Log($"✅ WhatsApp sent to {mobile}");
                    }
                    else
                    {
                        bool smsSent = await SMSHelper.SendSMSAsync(mobile!, message!);
                        Logger.Log(smsSent
                            ? $"✅ SMS fallback sent to {mobile}"
                            : $"❌ Failed to send SMS to {mobile}");
                    }
                }
                else
                {
                    // ✅ Step 2 – SMS Only (non-smartphone)
                    bool smsSent = await SMSHelper.SendSMSAsync(mobile!, message!);
                    Logger.Log(smsSent
                        ? $"✅ SMS sent to {mobile}"
                        : $"❌ SMS failed for {mobile}");
                }

                // ✅ Step 3 – Email (optional fallback or complementary)
                if (!string.IsNullOrWhiteSpace(email))
                {
                    // The subject joins the event type and sender. For example, eventType "Fee"
                    // with a blank settings name gives "Fee Notification from Your School". Email
                    // is attempted after the mobile step whatever that step returned.
                    bool mailSent = await EmailHelper.SendEmailAsync(
                        email!,
                        $"{eventType} Notification from {senderName}",
                        message!);

                    Logger.Log(mailSent
                        ? $"✅ Email sent to {email}"
                        : $"❌ Email failed for {email}");
                }

                // ✅ Step 4 – Save log for audit trail
                SaveNotificationLog(studentId, studentName, mobile!, email!, message!, eventType);
            }
            catch (Exception ex)
            {
                // Exceptions from the settings read or the senders stop here and are only logged,
                // so the caller gets a normally completed task either way.
                Logger.Log($"⚠ NotifyManager Error: {ex.Message}");
            }
        }

        // ✅ Check if number is a smartphone (basic rule)
        private static bool IsSmartphone(string? mobile)
        {
            if (string.IsNullOrWhiteSpace(mobile)) return false;

            // Only the last character counts. "12344" ends in 4, parses and is even, so WhatsApp
            // is tried. "12345" goes to SMS only. A trailing non-digit fails TryParse and also
            // means SMS only.
            return long.TryParse(mobile[^1..], out long last) && last % 2 == 0; // even = smartphone style rule
        }

        // ✅ WhatsApp sender (simulated link)
        private static async Task<bool> WhatsAppNotifyAsync(string mobile, string message, string senderName)
        {
            try
            {
                // The delay and the logged link are all this send does. It returns true unless
                // building or logging the link throws, so the caller's SMS fallback runs only
                // after such an exception.
                await Task.Delay(500);
                string encoded = Uri.EscapeDataString(message);
                // The message is percent-encoded so spaces and symbols survive as a query value;
                // the mobile number is appended as given after the fixed prefix.
                string whatsappLink = $"https://wa.me/91{mobile}?text={encoded}";
                Logger.Log($"📲 WhatsApp link generated: {whatsappLink}");
                return true; // simulate success
            }
            catch (Exception ex)
            {
                Logger.Log($"❌ WhatsApp Notify Failed: {ex.Message}");
                return false;
            }
        }

        // ✅ SQLite Notification Log
        private static void SaveNotificationLog(string studentId, string studentName,
            string? mobile, string? email, string message, string eventType)
        {
            try
            {
                // Opens a fresh connection on each call; the using declaration closes it when the
                // method exits.
                using var conn = Database.GetConnection();
                conn.Open();

                // ensure table exists
                using (var createCmd = new System.Data.SQLite.SQLiteCommand(
                    @"CREATE TABLE IF NOT EXISTS NotificationLog (
                        Id INTEGER PRIMARY KEY AUTOINCREMENT,
                        StudentId TEXT,
                        StudentName TEXT,
                        Mobile TEXT,
                        Email TEXT,
                        Message TEXT,
                        EventType TEXT,
                        SentAt TEXT
                       );", conn))
                {
                    // Runs on every call, so the first notification creates the table and later
                    // calls leave it untouched.
                    createCmd.ExecuteNonQuery();
                }

                using var cmd = new System.Data.SQLite.SQLiteCommand(
                    @"INSERT INTO NotificationLog
                    (StudentId, StudentName, Mobile, Email, Message, EventType, SentAt)
                    VALUES (@sid, @sname, @mob, @mail, @msg, @event, @time)", conn);

                cmd.Parameters.AddWithValue("@sid", studentId);
                cmd.Parameters.AddWithValue("@sname", studentName);
                cmd.Parameters.AddWithValue("@mob", mobile);
                cmd.Parameters.AddWithValue("@mail", email);
                cmd.Parameters.AddWithValue("@msg", message);
                cmd.Parameters.AddWithValue("@event", eventType);
                // Local time in a fixed zero-padded format, so sorting SentAt as text matches time
                // order.
                cmd.Parameters.AddWithValue("@time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.ExecuteNonQuery();

                Logger.Log($"🗂 Notification logged for {studentName}");
            }
            catch (Exception ex)
            {
                // Failures here are only logged, never rethrown, so they do not reach the catch in
                // SendNotificationAsync.
                Logger.Log($"⚠ NotificationLog Error: {ex.Message}");
            }
        }
    }
}
