// Stand-in for the SMS gateway of SystemSettings.ApiBaseUrl, which SMSHelper calls as GET {ApiBaseUrl}?mobile=..&message=..
// It keeps each message it accepts (mobile and decoded text) and answers as a gateway does: JSON with a message id,
// or 400 with the reason (missing mobile or message, a mobile that is not a phone number).
// Read back: GET http://127.0.0.1:{port}/messages (JSON list), or .Messages in-process.
using Newtonsoft.Json;

namespace StandIns
{
    public sealed class SmsGateway : HttpStandIn
    {
        public class Sms
        {
            public string Mobile { get; set; }
            public string Message { get; set; }
            public DateTime ReceivedAt { get; set; }
        }

        readonly List<Sms> messages = new();

        SmsGateway(int port) : base(port) { }

        public static SmsGateway Start(int port = 0) => new SmsGateway(port);

        /// <summary>What goes into SystemSettings.ApiBaseUrl.</summary>
        public string Url => $"http://127.0.0.1:{Port}/send";

        public List<Sms> Messages { get { lock (messages) return new List<Sms>(messages); } }

        protected override Response Handle(Request request)
        {
            if (request.Method == "GET" && request.Path.TrimEnd('/') == "/messages")
                return new Response { Body = JsonConvert.SerializeObject(Messages, Formatting.Indented) };
            if (request.Method != "GET" && request.Method != "POST")
                return new Response { Status = 405, Reason = "Method Not Allowed", Body = Error("use GET ?mobile=..&message=..") };
            request.Query.TryGetValue("mobile", out var mobile);
            request.Query.TryGetValue("message", out var text);
            if (string.IsNullOrWhiteSpace(mobile) || string.IsNullOrWhiteSpace(text))
                return new Response { Status = 400, Reason = "Bad Request", Body = Error("mobile and message are required") };
            string digits = new string(mobile.Where(c => c != '+' && c != ' ' && c != '-').ToArray());
            if (digits.Length < 10 || digits.Length > 15 || !digits.All(char.IsDigit))
                return new Response { Status = 400, Reason = "Bad Request", Body = Error("invalid mobile number: " + mobile) };
            int id;
            lock (messages)
            {
                messages.Add(new Sms { Mobile = mobile, Message = text, ReceivedAt = DateTime.Now });
                id = messages.Count;
            }
            return new Response { Body = JsonConvert.SerializeObject(new { status = "success", messageId = id, mobile, parts = (text.Length + 159) / 160 }) };
        }

        static string Error(string message) => JsonConvert.SerializeObject(new { status = "error", message });
    }
}
