/*
 * Talks to the Razorpay REST API using Basic authentication built from the RazorpayKey and
 * RazorpaySecret settings read through SystemDataHelper. CreatePaymentLink posts a JSON
 * payment-link request and returns the short URL from the reply, logging and rethrowing failures.
 * TestConnection only reports whether an authenticated GET succeeds.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Net;
using Newtonsoft.Json;
using EldaNix.Utilities;

namespace EldaNix.Helpers
{
    public static class PaymentHelper
    {
        // ✅ Razorpay Payment Link API
        private static string ApiUrl = "https://api.razorpay.com/v1/payment_links";

        public static string CreatePaymentLink(string customerName, string customerEmail, string customerMobile, decimal amount, string purpose)
        {
            try
            {
                string schoolName = SystemDataHelper.SchoolName;
                string email = SystemDataHelper.Email;
                string phone = SystemDataHelper.Phone;

                // ✅ Load Razorpay API credentials from system settings
                string apiKey = SystemDataHelper.Get("RazorpayKey");
                string apiSecret = SystemDataHelper.Get("RazorpaySecret");

                // Missing credentials throw here, and the general catch below logs the message
                // again and rethrows it.
                if (string.IsNullOrWhiteSpace(apiKey) || string.IsNullOrWhiteSpace(apiSecret))
                {
                    Logger.Log("⚠ Razorpay API credentials missing in SystemSettings.");
                    throw new Exception("Razorpay API credentials are not set in SystemSettings.");
                }

                // ✅ Create payment payload
                var payload = new
                {
                    amount = (int)(amount * 100),
                    currency = "INR",
                    accept_partial = false,
                    description = purpose + " | " + schoolName,
                    customer = new
                    {
                        name = customerName,
                        email = customerEmail,
                        contact = customerMobile
                    },
                    notify = new { sms = true, email = true },
                    reminder_enable = true,
                    callback_url = "https://school-portal.example/payment/success",
                    callback_method = "get"
                };

                // ✅ Convert to JSON
                string jsonData = JsonConvert.SerializeObject(payload);

                // The body sent below gives the amount in paise: amount * 100 cast to int
                // truncates, so 499.99 becomes 49999 and 12.345 becomes 1234. Currency is fixed to
                // INR and partial payment is off.
                using (var client = new WebClient())
                {
                    // ✅ Authorization header (Basic Auth using key:secret)
                    string authHeader = Convert.ToBase64String(Encoding.ASCII.GetBytes($"{apiKey}:{apiSecret}"));
                    client.Headers[HttpRequestHeader.Authorization] = "Basic " + authHeader;
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";

                    // ✅ Send request and read response
                    string response = client.UploadString(ApiUrl, "POST", jsonData);

                    dynamic? data = JsonConvert.DeserializeObject(response);
                    // The link is read from short_url in the JSON reply; if that field is absent,
                    // an empty string is returned rather than an error.
                    string paymentLink = data?.short_url ?? "";

                    Logger.Log("✅ Payment Link created for " + customerName + ": " + paymentLink);
                    return paymentLink;
                }
            }
            catch (WebException ex)
            {
                // An HTTP error status arrives as a WebException. Its response body, or an empty
                // stream when there is none, is logged and rethrown inside a plain Exception, so
                // the caller sees the API's error text.
                using (var reader = new System.IO.StreamReader(ex.Response?.GetResponseStream() ?? System.IO.Stream.Null))
                {
                    string err = reader.ReadToEnd();
                    Logger.Log("❌ Razorpay API Error: " + err);
                    throw new Exception("Payment API error: " + err);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("❌ CreatePaymentLink Error: " + ex.Message);
                throw;
            }
        }
        /// <summary>
        /// Any exception, including an authentication failure status, yields false; true means the
        /// GET returned a success status.
        /// </summary>
        public static bool TestConnection()
        {
            try
            {
                string apiKey = SystemDataHelper.Get("RazorpayKey");
                string apiSecret = SystemDataHelper.Get("RazorpaySecret");

                if (string.IsNullOrWhiteSpace(apiKey) || string.IsNullOrWhiteSpace(apiSecret))
                    return false;

                string authHeader = Convert.ToBase64String(Encoding.ASCII.GetBytes($"{apiKey}:{apiSecret}"));
                using (WebClient client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.Authorization] = "Basic " + authHeader;
                    string url = "https://api.razorpay.com/v1/payments"; // REST API ping
                    client.DownloadString(url);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
