// Stand-in for the Morpho RD service (Morphotrak.Rdserver.exe) at http://127.0.0.1:11100 that MorphoFingerprintHelper
// calls. It speaks the RD service protocol: RDSERVICE (discovery), DEVICEINFO (/rd/info, /getDeviceInfo) and
// CAPTURE (/rd/capture, /capture) with a PidOptions body. A capture reads the options (fCount, fType, pidVer, wadh)
// and "scans" fCount fingers: each a generated ISO 19794-2 minutiae record (there is no sensor); the Pid block holding them is encrypted with a fresh
// AES-256 session key, which is sealed with this service's RSA key (Skey), with its SHA-256 (Hmac) beside it.
// With Fail = true the device is not ready: RDSERVICE says NOTREADY, CAPTURE answers HTTP 503 (MorphoFingerprintHelper
// then returns "ERROR:..."). Every request is kept in Requests.
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace StandIns
{
    public sealed class MorphoRdService : HttpStandIn
    {
        readonly List<Request> requests = new();
        readonly RSA sealKey = new RSACryptoServiceProvider(2048);
        readonly string deviceCode = Guid.NewGuid().ToString();
        readonly Random random = new();

        MorphoRdService(int port) : base(port) { }

        public static MorphoRdService Start(int port = 11100) => new MorphoRdService(port);

        /// <summary>The sensor is unplugged / not ready: captures fail.</summary>
        public bool Fail { get; set; }

        public List<Request> Requests { get { lock (requests) return new List<Request>(requests); } }

        protected override Response Handle(Request request)
        {
            lock (requests) requests.Add(request);
            string path = request.Path.TrimEnd('/');
            switch (request.Method)
            {
                case "RDSERVICE":
                    return Xml(new XElement("RDService", new XAttribute("status", Fail ? "NOTREADY" : "READY"), new XAttribute("info", "Morpho_RD_Service"),
                        new XElement("Interface", new XAttribute("id", "CAPTURE"), new XAttribute("path", "/rd/capture")),
                        new XElement("Interface", new XAttribute("id", "DEVICEINFO"), new XAttribute("path", "/rd/info"))));
                case "DEVICEINFO" when path == "/rd/info" || path == "/getDeviceInfo":
                    return Xml(DeviceInfo());
                case "CAPTURE" when path == "/rd/capture" || path == "/capture":
                    if (Fail)
                        return new Response { Status = 503, Reason = "Device Not Ready", ContentType = "text/xml", Body = PidError(720, "Device not ready").ToString() };
                    return Xml(Capture(request.Body));
            }
            return new Response { Status = 405, Reason = "Method Not Allowed", ContentType = "text/plain", Body = "RDSERVICE, DEVICEINFO or CAPTURE" };
        }

        XElement Capture(string pidOptions)
        {
            XElement opts;
            try { opts = XElement.Parse(pidOptions).Element("Opts") ?? throw new FormatException("no Opts"); }
            catch (Exception ex) { return PidError(100, "Invalid PidOptions: " + ex.Message); }
            int Opt(string name, int otherwise) => int.TryParse((string)opts.Attribute(name), out var v) ? v : otherwise;
            int fingers = Opt("fCount", 1);
            if (fingers < 1 || fingers > 10) return PidError(100, "fCount must be 1 to 10");

            var bios = new XElement("Bios");
            int points = 0, quality = 0;
            for (int f = 0; f < fingers; f++)
            {
                byte[] record = MinutiaeRecord(out int count, out int q);
                points += count; quality += q;
                bios.Add(new XElement("Bio", new XAttribute("type", "FMR"), new XAttribute("posh", "UNKNOWN"), Convert.ToBase64String(record)));
            }
            var pid = new XElement("Pid", new XAttribute("ts", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss")), new XAttribute("ver", (string)opts.Attribute("pidVer") ?? "2.0"),
                new XAttribute("wadh", (string)opts.Attribute("wadh") ?? ""), bios);
            byte[] pidBytes = Encoding.UTF8.GetBytes(pid.ToString(SaveOptions.DisableFormatting));

            using var aes = Aes.Create();
            aes.KeySize = 256;
            aes.GenerateKey();
            aes.GenerateIV();
            byte[] Seal(byte[] data) => aes.IV.Concat(aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length)).ToArray();
            using var sha = SHA256.Create();

            return new XElement("PidData",
                new XElement("Resp", new XAttribute("errCode", 0), new XAttribute("errInfo", "Capture Success"), new XAttribute("fCount", fingers),
                    new XAttribute("fType", Opt("fType", 0)), new XAttribute("nmPoints", points / fingers), new XAttribute("qScore", quality / fingers)),
                DeviceInfo(),
                new XElement("Skey", new XAttribute("ci", DateTime.Today.AddYears(1).ToString("yyyyMMdd")), Convert.ToBase64String(sealKey.Encrypt(aes.Key, RSAEncryptionPadding.Pkcs1))),
                new XElement("Hmac", Convert.ToBase64String(Seal(sha.ComputeHash(pidBytes)))),
                new XElement("Data", new XAttribute("type", "X"), Convert.ToBase64String(Seal(pidBytes))));
        }

        /// <summary>One finger view as an ISO/IEC 19794-2:2005 finger minutiae record (416x416 at 197 px/cm).</summary>
        byte[] MinutiaeRecord(out int count, out int quality)
        {
            lock (random) { count = random.Next(25, 60); quality = random.Next(60, 95); }
            var m = new MemoryStream();
            void U16(int v) { m.WriteByte((byte)(v >> 8)); m.WriteByte((byte)v); }
            int length = 24 + 4 + 6 * count + 2;
            m.Write(Encoding.ASCII.GetBytes("FMR\0 20\0"), 0, 8);
            U16(length >> 16); U16(length);
            U16(0); U16(416); U16(416); U16(197); U16(197);
            m.WriteByte(1); m.WriteByte(0);                                   // one finger view
            m.WriteByte(0); m.WriteByte(0); m.WriteByte((byte)quality); m.WriteByte((byte)count);
            lock (random)
                for (int i = 0; i < count; i++)
                {
                    U16((random.Next(1, 3) << 14) | random.Next(20, 396));     // type (ending/bifurcation) + x
                    U16(random.Next(20, 396));                                // y
                    m.WriteByte((byte)random.Next(256));                      // angle
                    m.WriteByte((byte)random.Next(40, 101));                  // quality
                }
            U16(0);                                                           // no extended data
            return m.ToArray();
        }

        XElement DeviceInfo() => new XElement("DeviceInfo", new XAttribute("dpId", "MORPHO.SMART"), new XAttribute("rdsId", "SCL.MSO.001"),
            new XAttribute("rdsVer", "1.0.5"), new XAttribute("mi", "MSO1300E3"), new XAttribute("dc", deviceCode),
            new XAttribute("mc", Convert.ToBase64String(sealKey.ExportParameters(false).Modulus)));

        static XElement PidError(int code, string info) =>
            new XElement("PidData", new XElement("Resp", new XAttribute("errCode", code), new XAttribute("errInfo", info), new XAttribute("fCount", 0), new XAttribute("nmPoints", 0), new XAttribute("qScore", 0)));

        static Response Xml(XElement xml) => new Response { ContentType = "text/xml; charset=utf-8", Body = xml.ToString() };

        public override void Dispose() { base.Dispose(); sealKey.Dispose(); }
    }
}
