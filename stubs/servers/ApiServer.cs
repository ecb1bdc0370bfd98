// Stand-in for the school's server at SystemSettings.ApiBaseUrl (BaseUrl = http://127.0.0.1:{port}/api), the one URL that
// SMSHelper, the cloud sync (CloudSyncHelper, ObneTo.Services.SyncManager) and the website link use. It answers:
//   GET  {base}?mobile=..&message=..    an SMS (SMSHelper): kept (mobile and decoded text), answered as a gateway does: JSON
//                                       with a message id, or 400 with the reason (missing mobile or message, not a phone number)
//   POST {base}/{entity}/sync-upload, POST {base}/students/sync   JSON rows (an array, or one object)
//   GET  {base}/{entity}/sync-download, GET {base}/students/updated
// Entities are matched without regard to case ("students" = "Students"). Every upload is kept per entity (Uploaded) and
// merged into the rows the server holds (a row replaces a held row with the same value in its first "...Id" field);
// downloads answer with the held rows, which Hold sets. Read back by hand: GET {base} (counts per entity),
// GET http://127.0.0.1:{port}/messages (the SMS, JSON list), or .Messages in-process.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandIns
{
    public sealed class ApiServer : HttpStandIn
    {
        public class Sms
        {
            public string Mobile { get; set; }
            public string Message { get; set; }
            public DateTime ReceivedAt { get; set; }
        }

        readonly List<Sms> messages = new();
        readonly Dictionary<string, List<JObject>> uploaded = new(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, List<JObject>> held = new(StringComparer.OrdinalIgnoreCase);

        ApiServer(int port) : base(port) { }

        public static ApiServer Start(int port = 0) => new ApiServer(port);

        /// <summary>What goes into SystemSettings.ApiBaseUrl.</summary>
        public string BaseUrl => $"http://127.0.0.1:{Port}/api";

        public List<Sms> Messages { get { lock (messages) return new List<Sms>(messages); } }

        /// <summary>The rows received for an entity, in order, each as column name → value.</summary>
        public List<Dictionary<string, object>> Uploaded(string entity)
        {
            lock (held)
                return uploaded.TryGetValue(entity, out var rows) ? rows.Select(ToDictionary).ToList() : new List<Dictionary<string, object>>();
        }

        /// <summary>Sets the rows downloads of an entity answer with: a list or array of objects or dictionaries, a DataTable, or one object.</summary>
        public void Hold(string entity, object rows)
        {
            var token = JToken.FromObject(rows);
            lock (held)
                held[entity] = token is JArray array ? array.Children<JObject>().ToList() : new List<JObject> { (JObject)token };
        }

        protected override Response Handle(Request request)
        {
            var segments = request.Path.Trim('/').Split('/').ToList();
            if (request.Method == "GET" && segments.Count == 1 && segments[0] == "messages")
                return new Response { Body = JsonConvert.SerializeObject(Messages, Formatting.Indented) };
            if (segments[0] != "api") return NotFound();
            segments.RemoveAt(0);
            bool atBase = segments.Count == 0 || segments[0] == "";
            if (atBase && (request.Query.ContainsKey("mobile") || request.Query.ContainsKey("message")))
                return SendSms(request);
            lock (held)
            {
                if (atBase)
                    return new Response { Body = JsonConvert.SerializeObject(held.Keys.Union(uploaded.Keys, StringComparer.OrdinalIgnoreCase).ToDictionary(
                        e => e, e => new { uploaded = uploaded.TryGetValue(e, out var u) ? u.Count : 0, held = held.TryGetValue(e, out var h) ? h.Count : 0 }), Formatting.Indented) };
                string entity = segments[0], action = segments.Count > 1 ? segments[1] : "";
                if (request.Method == "GET" && (action == "sync-download" || action == "updated"))
                    return new Response { Body = JsonConvert.SerializeObject(held.TryGetValue(entity, out var rows) ? rows : new List<JObject>()) };
                if (request.Method == "POST" && (action == "sync-upload" || action == "sync"))
                {
                    JToken body;
                    try { body = JToken.ReadFrom(new JsonTextReader(new StringReader(request.Body)) { DateParseHandling = DateParseHandling.None }); }
                    catch (JsonException ex) { return new Response { Status = 400, Reason = "Bad Request", Body = JsonConvert.SerializeObject(new { status = "error", message = ex.Message }) }; }
                    var received = body is JArray array ? array.Children<JObject>().ToList() : body is JObject one ? new List<JObject> { one } : null;
                    if (received == null) return new Response { Status = 400, Reason = "Bad Request", Body = "{\"status\":\"error\",\"message\":\"rows expected\"}" };
                    if (!uploaded.TryGetValue(entity, out var log)) uploaded[entity] = log = new List<JObject>();
                    if (!held.TryGetValue(entity, out var rows)) held[entity] = rows = new List<JObject>();
                    foreach (var row in received)
                    {
                        log.Add(row);
                        var key = row.Properties().FirstOrDefault(p => p.Name.EndsWith("Id", StringComparison.OrdinalIgnoreCase));
                        int at = key == null ? -1 : rows.FindIndex(r => JToken.DeepEquals(r[key.Name], key.Value));
                        if (at >= 0) rows[at] = row; else rows.Add(row);
                    }
                    return new Response { Body = JsonConvert.SerializeObject(new { status = "success", received = received.Count }) };
                }
            }
            return NotFound();
        }

        Response SendSms(Request request)
        {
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

        static Response NotFound() => new Response { Status = 404, Reason = "Not Found", Body = "{\"status\":\"error\",\"message\":\"no such endpoint\"}" };

        static Dictionary<string, object> ToDictionary(JObject row) =>
            row.Properties().ToDictionary(p => p.Name, p => p.Value is JValue v ? v.Value : (object)p.Value.ToString(Formatting.None));
    }
}
