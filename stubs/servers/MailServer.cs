// Stand-in for the mail provider's SMTP submission server (SystemSettings.MailProvider, port 587) that EmailHelper sends
// through with System.Net.Mail.SmtpClient (EnableSsl, Credentials). ESMTP: EHLO/HELO, STARTTLS (the certificate that
// trust-mail-cert.sh makes once, for the name "localhost", and makes this machine trust), AUTH PLAIN / LOGIN (only after
// STARTTLS; any non-empty user and password), MAIL FROM (only after AUTH), RCPT TO, DATA, RSET, NOOP, QUIT.
// Each message is decoded (MIME parts, base64 / quoted-printable, RFC 2047 words) into Messages (From, To, Subject, Body,
// Attachments) and saved as an .eml file in the folder $NORDENO_MAIL_DIR, else /tmp/nordeno-mail.
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;

namespace StandIns
{
    public sealed class MailServer : IDisposable
    {
        public const string CertificateFile = "/usr/local/share/nordeno-standins/mail.pfx", CertificatePassword = "nordeno";

        public class Mail
        {
            public string From { get; set; }
            public string To { get; set; }
            public string Subject { get; set; }
            public string Body { get; set; }
            public List<string> Attachments { get; } = new();
            public string EmlFile { get; set; }
        }

        readonly TcpListener listener;
        readonly X509Certificate2 certificate;
        readonly List<Mail> messages = new();
        int received;
        public string Folder { get; } = Environment.GetEnvironmentVariable("NORDENO_MAIL_DIR") is { Length: > 0 } dir ? dir : "/tmp/nordeno-mail";

        MailServer(int port)
        {
            if (!File.Exists(CertificateFile))
                throw new InvalidOperationException($"{CertificateFile} is missing: run stubs/servers/trust-mail-cert.sh once (as root).");
            certificate = new X509Certificate2(CertificateFile, CertificatePassword);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task.Run(AcceptLoop);
        }

        public static MailServer Start(int port = 587) => new MailServer(port);

        public int Port { get; }

        /// <summary>What goes into SystemSettings.MailProvider: the name the certificate is made for.</summary>
        public string Host => "localhost";

        public List<Mail> Messages { get { lock (messages) return new List<Mail>(messages); } }

        async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch { return; }
                _ = Task.Run(() => { using (client) try { Session(client.GetStream()); } catch (IOException) { } catch (AuthenticationException) { } });
            }
        }

        void Session(Stream stream)
        {
            bool tls = false, authenticated = false;
            string from = null;
            var to = new List<string>();
            void Reply(string text) { var b = Encoding.ASCII.GetBytes(text + "\r\n"); stream.Write(b, 0, b.Length); stream.Flush(); }
            string Line() => Latin1.GetString(ReadLine(stream) ?? throw new IOException("closed"));

            Reply("220 localhost ESMTP Nordeno mail stand-in");
            while (true)
            {
                // Each read waits without a time limit, so an idle client keeps its session and
                // its thread-pool thread busy; an RFC 5321 server drops such a connection after a
                // timeout of some minutes.
                string line = Line(), verb = line.Split(' ')[0].ToUpperInvariant(), arg = line.Length > verb.Length ? line.Substring(verb.Length + 1).Trim() : "";
                switch (verb)
                {
                    case "EHLO":
                        Reply("250-localhost Hello " + arg);
                        // The 52428800-byte SIZE limit is only advertised: neither a SIZE
                        // parameter on MAIL FROM nor the length of DATA is checked, whereas an RFC
                        // 1870 server refuses larger messages with 552.
                        Reply("250-SIZE 52428800");
                        Reply("250-8BITMIME");
                        Reply(tls ? "250-AUTH PLAIN LOGIN" : "250-STARTTLS");
                        Reply("250 ENHANCEDSTATUSCODES");
                        break;
                    case "HELO": Reply("250 localhost"); break;
                    case "STARTTLS" when tls: Reply("503 5.5.1 TLS already active"); break;
                    case "STARTTLS":
                        Reply("220 2.0.0 Ready to start TLS");
                        var ssl = new SslStream(stream, false);
                        ssl.AuthenticateAsServer(certificate, false, SslProtocols.Tls12 | SslProtocols.Tls11 | SslProtocols.Tls, false);
                        stream = ssl;
                        tls = true; authenticated = false; from = null; to.Clear();
                        break;
                    case "AUTH" when !tls: Reply("530 5.7.0 Must issue a STARTTLS command first"); break;
                    case "AUTH" when authenticated: Reply("503 5.5.1 Already authenticated"); break;
                    case "AUTH":
                        var parts = arg.Split(' ');
                        string user = null, password = null;
                        if (parts[0].ToUpperInvariant() == "PLAIN")
                        {
                            if (parts.Length < 2) Reply("334 ");
                            var fields = FromBase64(parts.Length > 1 ? parts[1] : Line())?.Split('\0');
                            if (fields?.Length == 3) { user = fields[1]; password = fields[2]; }
                        }
                        else if (parts[0].ToUpperInvariant() == "LOGIN")
                        {
                            if (parts.Length > 1) user = FromBase64(parts[1]);
                            else { Reply("334 VXNlcm5hbWU6"); user = FromBase64(Line()); }
                            Reply("334 UGFzc3dvcmQ6");
                            password = FromBase64(Line());
                        }
                        else { Reply("504 5.5.4 Unrecognized authentication type"); break; }
                        authenticated = !string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(password);
                        Reply(authenticated ? "235 2.7.0 Authentication successful" : "535 5.7.8 Authentication credentials invalid");
                        break;
                    case "MAIL" when !authenticated: Reply("530 5.7.0 Authentication required"); break;
                    case "MAIL":
                        // A second MAIL inside an open transaction starts a new one and drops the
                        // recipients gathered so far, where RFC 5321 asks for a 503 reply until
                        // RSET or the end of DATA.
                        from = Address(arg, "FROM:");
                        to.Clear();
                        Reply(from == null ? "501 5.1.7 Bad sender address syntax" : "250 2.1.0 Ok");
                        break;
                    case "RCPT" when from == null: Reply("503 5.5.1 Need MAIL command"); break;
                    case "RCPT":
                        string rcpt = Address(arg, "TO:");
                        if (string.IsNullOrEmpty(rcpt)) { Reply("501 5.1.3 Bad recipient address syntax"); break; }
                        to.Add(rcpt);
                        Reply("250 2.1.5 Ok");
                        break;
                    case "DATA" when to.Count == 0: Reply("503 5.5.1 Need RCPT command"); break;
                    case "DATA":
                        Reply("354 End data with <CR><LF>.<CR><LF>");
                        var raw = new MemoryStream();
                        for (byte[] l; (l = ReadLine(stream) ?? throw new IOException("closed")).Length != 1 || l[0] != '.';)
                        {
                            int skip = l.Length > 1 && l[0] == '.' ? 1 : 0; // dot-stuffing
                            raw.Write(l, skip, l.Length - skip);
                            raw.Write(new byte[] { 13, 10 }, 0, 2);
                        }
                        Reply("250 2.0.0 Ok: queued as " + Keep(from, to, raw.ToArray()));
                        from = null; to.Clear();
                        break;
                    case "RSET": from = null; to.Clear(); Reply("250 2.0.0 Ok"); break;
                    case "NOOP": Reply("250 2.0.0 Ok"); break;
                    case "QUIT": Reply("221 2.0.0 Bye"); return;
                    default: Reply("502 5.5.2 Command not recognized"); break;
                }
            }
        }

        int Keep(string from, List<string> to, byte[] raw)
        {
            var mail = new Mail { From = from, To = string.Join(", ", to) };
            try { Parse(Latin1.GetString(raw), mail); }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException) { mail.Body ??= "(MIME not readable: " + ex.Message + ")"; }
            int number = Interlocked.Increment(ref received);
            Directory.CreateDirectory(Folder);
            mail.EmlFile = Path.Combine(Folder, $"{DateTime.Now:yyyyMMdd-HHmmss-fff}-{Port}-{number}.eml");
            File.WriteAllBytes(mail.EmlFile, raw);
            lock (messages) messages.Add(mail);
            return number;
        }

        // ---- MIME ----
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        static void Parse(string entity, Mail mail)
        {
            int split = entity.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            string head = split < 0 ? entity : entity.Substring(0, split), body = split < 0 ? "" : entity.Substring(split + 4);
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var field in Regex.Split(head.Replace("\r\n\t", " ").Replace("\r\n ", " "), "\r\n"))
            {
                int colon = field.IndexOf(':');
                if (colon > 0) headers[field.Substring(0, colon).Trim()] = field.Substring(colon + 1).Trim();
            }
            string Header(string name) => headers.TryGetValue(name, out var v) ? v : "";
            if (headers.ContainsKey("Subject") && mail.Subject == null) mail.Subject = DecodeWords(Header("Subject"));
            string type = Header("Content-Type"), disposition = Header("Content-Disposition");
            if (type.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
            {
                string boundary = "--" + Param(type, "boundary");
                var parts = body.Split(new[] { boundary }, StringSplitOptions.None);
                for (int i = 1; i < parts.Length && !parts[i].StartsWith("--", StringComparison.Ordinal); i++)
                    Parse(parts[i].Substring(parts[i].IndexOf("\r\n", StringComparison.Ordinal) + 2), mail);
                return;
            }
            string name = Param(disposition, "filename") ?? Param(type, "name");
            byte[] content = Header("Content-Transfer-Encoding").ToLowerInvariant() switch
            {
                "base64" => Convert.FromBase64String(Regex.Replace(body, @"\s", "")),
                "quoted-printable" => QuotedPrintable(body),
                _ => Latin1.GetBytes(body)
            };
            if (disposition.StartsWith("attachment", StringComparison.OrdinalIgnoreCase) || name != null && !type.StartsWith("text/", StringComparison.OrdinalIgnoreCase))
                mail.Attachments.Add(DecodeWords(name ?? "attachment"));
            else if (mail.Body == null || type.StartsWith("text/html", StringComparison.OrdinalIgnoreCase))
                mail.Body = Charset(Param(type, "charset")).GetString(content).TrimEnd('\r', '\n');
        }

        static string Param(string header, string name)
        {
            var m = Regex.Match(header, @";\s*" + name + @"\s*=\s*(""(?<v>[^""]*)""|(?<v>[^;\s]+))", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups["v"].Value : null;
        }

        static Encoding Charset(string name)
        {
            try { return string.IsNullOrEmpty(name) ? Encoding.ASCII : Encoding.GetEncoding(name); }
            catch (ArgumentException) { return Encoding.UTF8; }
        }

        static byte[] QuotedPrintable(string text)
        {
            var bytes = new List<byte>();
            text = text.Replace("=\r\n", "");
            for (int i = 0; i < text.Length; i++)
                if (text[i] == '=' && i + 2 < text.Length && Uri.IsHexDigit(text[i + 1]) && Uri.IsHexDigit(text[i + 2]))
                { bytes.Add(Convert.ToByte(text.Substring(i + 1, 2), 16)); i += 2; }
                else bytes.Add((byte)text[i]);
            return bytes.ToArray();
        }

        /// <summary>RFC 2047 encoded words (=?charset?B|Q?...?=); blanks between two words go.</summary>
        static string DecodeWords(string text) =>
            Regex.Replace(Regex.Replace(text, @"(\?=)\s+(=\?)", "$1$2"), @"=\?([^?]+)\?([BbQq])\?([^?]*)\?=", m => Charset(m.Groups[1].Value).GetString(
                m.Groups[2].Value.ToUpperInvariant() == "B" ? Convert.FromBase64String(m.Groups[3].Value) : QuotedPrintable(m.Groups[3].Value.Replace('_', ' '))));

        static string Address(string arg, string prefix)
        {
            if (!arg.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) return null;
            var m = Regex.Match(arg.Substring(prefix.Length), @"^\s*<([^>]*)>");
            return m.Success ? m.Groups[1].Value : null;
        }

        static string FromBase64(string text)
        {
            try { return Encoding.UTF8.GetString(Convert.FromBase64String(text.Trim())); }
            catch (FormatException) { return null; }
        }

        static byte[] ReadLine(Stream stream)
        {
            var bytes = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n') bytes.Add((byte)b);
            if (b < 0 && bytes.Count == 0) return null;
            if (bytes.Count > 0 && bytes[bytes.Count - 1] == '\r') bytes.RemoveAt(bytes.Count - 1);
            return bytes.ToArray();
        }

        public void Dispose() { listener.Stop(); certificate.Dispose(); }
    }
}
