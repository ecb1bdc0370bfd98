// Starts one stand-in server by hand: mono StandIns.exe <sms|mail|morpho|cloud> [port]; runs until killed.
namespace StandIns
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string which = args.Length > 0 ? args[0].ToLowerInvariant() : "";
            int? port = args.Length > 1 && int.TryParse(args[1], out var p) ? p : null;
            IDisposable server;
            switch (which)
            {
                case "sms":
                    var sms = SmsGateway.Start(port ?? 0);
                    Console.WriteLine($"SMS gateway: put {sms.Url} into SystemSettings.ApiBaseUrl. Messages: curl http://127.0.0.1:{sms.Port}/messages");
                    server = sms;
                    break;
                case "mail":
                    var mail = MailServer.Start(port ?? 587);
                    Console.WriteLine($"Mail server: SMTP with STARTTLS on 127.0.0.1:{mail.Port}; put {mail.Host} into SystemSettings.MailProvider. Messages: {mail.Folder}/*.eml");
                    server = mail;
                    break;
                case "morpho":
                    var rd = MorphoRdService.Start(port ?? 11100);
                    Console.WriteLine($"Morpho RD service on http://127.0.0.1:{rd.Port} (RDSERVICE /, DEVICEINFO /rd/info, CAPTURE /rd/capture). Try: curl -X RDSERVICE http://127.0.0.1:{rd.Port}/");
                    server = rd;
                    break;
                case "cloud":
                    var cloud = CloudServer.Start(port ?? 0);
                    Console.WriteLine($"Cloud server: base URL {cloud.BaseUrl}. Counts per entity: curl {cloud.BaseUrl}; rows of one: curl {cloud.BaseUrl}/<entity>/sync-download");
                    server = cloud;
                    break;
                default:
                    Console.Error.WriteLine("usage: mono StandIns.exe <sms|mail|morpho|cloud> [port]");
                    return 2;
            }
            using (server) Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
