/*
 * Sends an SMS by calling the configured API base URL, passing the mobile number and the message
 * as query parameters. Missing input or a blank base URL are settled before any request is made. A
 * blank URL is treated as offline and reported as success. Errors, including the body of an HTTP
 * error response, are logged and turned into false.
 */
using EldaNix.Models;
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using EldaNix.Utilities;

namespace EldaNix
{
    public static class SMSHelper
    {
        /// <summary>
        /// Sends an SMS via API (non-blocking, async)
        /// Automatically logs result and handles errors safely.
        /// </summary>
        public static async Task<bool> SendSMSAsync(string mobile, string message)
        {
            try
            {
                // A blank number or message is refused before any settings are read.
                if (string.IsNullOrWhiteSpace(mobile) || string.IsNullOrWhiteSpace(message))
                {
                    Logger.Log("⚠ SMS skipped due to missing mobile/message.");
                    return false;
                }

                var baseUrl = AppHelper.GetSystemSettings().ApiBaseUrl;

                // 🚫 If offline or no API → skip safely (simulate success)
                if (string.IsNullOrWhiteSpace(baseUrl))
                {
                    Logger.Log($"📴 [OFFLINE] SMS simulated to {mobile}: {message}");
                    // The offline path waits briefly and returns true, so callers see a success as
                    // if the SMS had been sent.
                    await Task.Delay(300); // slight delay for realism
                    return true;
                }

                // ✅ Build URL
                string encodedMessage = Uri.EscapeDataString(message);
                // Only the message is escaped. The mobile number is put into the query exactly as
                // given, for example "?mobile=9876543210&message=Hello%20there".
                string url = $"{baseUrl}?mobile={mobile}&message={encodedMessage}";

                // ✅ Send request safely
                using (var client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    // Any successful response counts as sent. Its text is logged but not checked.
                    string response = await client.DownloadStringTaskAsync(url);
                    Logger.Log($"✅ SMS API Response for {mobile}: {response}");
                }

                return true;
            }
            catch (WebException webEx)
            {
                // Log detailed error from API
                string resp = "";
                // When the error carries no response, Stream.Null gives an empty body, so the log
                // shows an empty error.
                using (var reader = new StreamReader(webEx.Response?.GetResponseStream() ?? Stream.Null))
                    resp = reader.ReadToEnd();

                Logger.Log($"❌ SMS API Error: {resp}");
                return false;
            }
            catch (Exception ex)
            {
                Logger.Log($"❌ SMSHelper Error: {ex.Message}");
                return false;
            }
        }
    }
}
