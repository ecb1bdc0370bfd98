// Shared by the HTTP stand-ins (the school's server, Morpho RD service): a minimal HTTP/1.1 server on
// 127.0.0.1 over a TcpListener, because Mono's HttpListener refuses the RD service's own verbs (CAPTURE, ...).
// One request per connection (Content-Length or chunked body, "Expect: 100-continue"), answered with Connection: close.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace StandIns
{
    public abstract class HttpStandIn : IDisposable
    {
        public class Request
        {
            public string Method, Path, Body;
            public Dictionary<string, string> Query = new(), Headers = new(StringComparer.OrdinalIgnoreCase);
        }

        public class Response
        {
            public int Status = 200;
            public string Reason = "OK", ContentType = "application/json; charset=utf-8", Body = "";
        }

        readonly TcpListener listener;
        public int Port { get; }

        protected HttpStandIn(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task.Run(AcceptLoop);
        }

        protected abstract Response Handle(Request request);

        async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch { return; } // stopped
                _ = Task.Run(() => Serve(client));
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var net = client.GetStream();
                    var input = new BufferedStream(net);
                    var request = Read(input, net);
                    if (request == null) return;
                    Response response;
                    try { response = Handle(request); }
                    catch (Exception ex) { response = new Response { Status = 500, Reason = "Internal Server Error", ContentType = "text/plain", Body = ex.Message }; }
                    byte[] body = Encoding.UTF8.GetBytes(response.Body ?? "");
                    byte[] head = Encoding.ASCII.GetBytes($"HTTP/1.1 {response.Status} {response.Reason}\r\nContent-Type: {response.ContentType}\r\n" +
                                                          $"Content-Length: {body.Length}\r\nConnection: close\r\n\r\n");
                    net.Write(head, 0, head.Length);
                    net.Write(body, 0, body.Length);
                }
                catch (Exception) { } // a broken request or a closed connection: drop it
            }
        }

        static Request Read(Stream input, Stream output)
        {
            string line = ReadLine(input);
            if (string.IsNullOrEmpty(line)) return null;
            var parts = line.Split(' ');
            if (parts.Length < 3) return null;
            var request = new Request { Method = parts[0] };
            string target = parts[1];
            int q = target.IndexOf('?');
            request.Path = Uri.UnescapeDataString(q < 0 ? target : target.Substring(0, q));
            if (q >= 0)
                foreach (var pair in target.Substring(q + 1).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int eq = pair.IndexOf('=');
                    // Values are decoded with Uri.UnescapeDataString, which leaves '+' as a plus
                    // sign, where HttpListener's QueryString turns it into a space; a repeated
                    // name keeps only its last value.
                    request.Query[Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1));
                }
            while (!string.IsNullOrEmpty(line = ReadLine(input)))
            {
                int colon = line.IndexOf(':');
                // A header sent twice keeps only its last value, whereas HttpListener's Headers
                // collection joins repeated values with commas.
                if (colon > 0) request.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            if (request.Headers.TryGetValue("Expect", out var expect) && expect.StartsWith("100", StringComparison.Ordinal))
            {
                var cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                output.Write(cont, 0, cont.Length);
            }
            var body = new MemoryStream();
            if (request.Headers.TryGetValue("Transfer-Encoding", out var te) && te.IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                int size;
                while ((size = Convert.ToInt32(ReadLine(input).Split(';')[0].Trim(), 16)) > 0)
                {
                    Copy(input, body, size);
                    ReadLine(input);
                }
                while (!string.IsNullOrEmpty(ReadLine(input))) { } // trailers
            }
            else if (request.Headers.TryGetValue("Content-Length", out var length))
                Copy(input, body, int.Parse(length));
            request.Body = Encoding.UTF8.GetString(body.ToArray());
            return request;
        }

        static void Copy(Stream from, Stream to, int count)
        {
            var buffer = new byte[8192];
            for (int n; count > 0 && (n = from.Read(buffer, 0, Math.Min(count, buffer.Length))) > 0; count -= n)
                to.Write(buffer, 0, n);
        }

        static string ReadLine(Stream input)
        {
            var bytes = new List<byte>();
            for (int b; (b = input.ReadByte()) >= 0 && b != '\n';)
                if (b != '\r') bytes.Add((byte)b);
            return Encoding.UTF8.GetString(bytes.ToArray());
        }

        public virtual void Dispose() => listener.Stop();
    }
}
