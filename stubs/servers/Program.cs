// Starts one stand-in server by hand: mono StandIns.exe <api|mail|morpho> [port]; runs until killed.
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
                case "api":
                    var api = ApiServer.Start(port ?? 0);
                    Console.WriteLine($"School server (SMS and cloud sync): put {api.BaseUrl} into SystemSettings.ApiBaseUrl. SMS: curl http://127.0.0.1:{api.Port}/messages; " +
                                      $"counts per entity: curl {api.BaseUrl}; rows of one: curl {api.BaseUrl}/<entity>/sync-download");
                    server = api;
                    break;
                default:
                    Console.Error.WriteLine("usage: mono StandIns.exe <api|mail|morpho> [port]");
                    return 2;
            }
            using (server) Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
