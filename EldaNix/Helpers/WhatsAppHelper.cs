/*
 * Sends a text message to a mobile number with a signature of school name, phone, email and
 * optional UPI taken from SystemDataHelper. SendViaAPIAsync posts it as JSON to an HTTP endpoint
 * and reports success as a bool, while SendViaBrowser opens a wa.me link instead. SmartSendAsync
 * probes connectivity first, tries the API when online and falls back to the browser on failure or
 * when offline. Errors are logged, not thrown.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using EldaNix.Utilities;

namespace EldaNix.Helpers
{
    public static class WhatsAppHelper
    {
        // === 1️⃣ Send via WhatsApp Web ===
        public static void SendViaBrowser(string mobile, string message)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(mobile) || string.IsNullOrWhiteSpace(message))
                {
                    Logger.Log("⚠ WhatsApp SendViaBrowser: Missing mobile or message.");
                    return;
                }

                // Only a literal "+91" is stripped before 91 is prefixed again below, so
                // "+919800000000" becomes wa.me/919800000000; inner spaces or a leading 0 stay as
                // given.
                mobile = mobile.Replace("+91", "").Trim();

                string schoolName = SystemDataHelper.SchoolName;
                string phone = SystemDataHelper.Phone;
                string upi = SystemDataHelper.UPI;
                string email = SystemDataHelper.Email;

                // The whole text, signature included, is percent-encoded so newlines and emoji
                // survive in the query string.
                string msg = Uri.EscapeDataString($"{message}\n\n— {schoolName}\n📞 {phone}\n📧 {email}" +
                                                  (string.IsNullOrWhiteSpace(upi) ? "" : $"\n💰 UPI: {upi}"));

                string url = $"https://wa.me/91{mobile}?text={msg}";
                // Shell execution hands the URL to the system's default handler; the message is
                // only opened there for the user, not sent.
                AppHelper.ShellStart(new ProcessStartInfo { FileName = url, UseShellExecute = true });

                Logger.Log($"📤 WhatsApp message opened for {mobile} from {schoolName}.");
            }
            catch (Exception ex)
            {
                Logger.Log("❌ WhatsApp SendViaBrowser Error: " + ex.Message);
            }
        }

        // === 2️⃣ Optional: Send via API ===
        private static readonly HttpClient http = new();
        private static readonly string ApiBaseUrl = "https://api.schoolapp.example/api/whatsapp"; // Optional backup API

        public static async Task<bool> SendViaAPIAsync(string mobile, string message)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(mobile) || string.IsNullOrWhiteSpace(message))
                {
                    return false;
                }

                string schoolName = SystemDataHelper.SchoolName;
                string upi = SystemDataHelper.UPI;
                string phone = SystemDataHelper.Phone;
                string email = SystemDataHelper.Email;

                string fullMessage = $"{message}\n\n— {schoolName}\n📞 {phone}\n📧 {email}" +
                                     (string.IsNullOrWhiteSpace(upi) ? "" : $"\n💰 UPI: {upi}");

                // Unlike the browser path, the number goes out exactly as passed, with no +91
                // stripping.
                var payload = new { to = mobile, message = fullMessage, sender = schoolName };
                var res = await http.PostAsJsonAsync(ApiBaseUrl, payload);

                // Any non-success status returns false, which lets SmartSendAsync fall back to the
                // browser.
                if (res.IsSuccessStatusCode)
                {
                    Logger.Log($"✅ WhatsApp message sent successfully to {mobile} via API.");
                    return true;
                }

                Logger.Log($"⚠ WhatsApp API send failed: {res.StatusCode}");
                return false;
            }
            catch (Exception ex)
            {
                Logger.Log("❌ WhatsApp SendViaAPIAsync Error: " + ex.Message);
                return false;
            }
        }

        // === 3️⃣ Send message smartly ===
        public static async Task SmartSendAsync(string mobile, string message)
        {
            try
            {
                if (IsInternetAvailable())
                {
                    bool sent = await SendViaAPIAsync(mobile, message);
                    if (!sent) SendViaBrowser(mobile, message);
                }
                else
                {
                    SendViaBrowser(mobile, message);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("❌ WhatsApp SmartSendAsync Error: " + ex.Message);
            }
        }

        // === 4️⃣ Internet check ===
        private static bool IsInternetAvailable()
        {
            try
            {
                // A fresh client with a 3-second timeout serves the probe; .Result blocks the
                // calling thread until a response or timeout, and any exception or non-success
                // status counts as offline.
                using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(3) };
                var response = client.GetAsync("https://www.google.com").Result;
                return response.IsSuccessStatusCode;
            }
            catch { return false; }
        }
    }
}
