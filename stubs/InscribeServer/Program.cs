// Stand-in for the Inscribe server's print web socket (not in the repository): a WebSocketSharp server
// that waits for a print client's registration ("Initialization"), then sends it the print requests
// read from the JSON files given, prints every message the client sends, and ends once each request
// has had its answer (or after two minutes).
// Usage: mono InscribeServer.exe ws://127.0.0.1:8181/Print request1.json [request2.json ...]
// (requests/ holds examples: a text, a QR barcode, a PDF with a watermark, and a PDF that is none).
using WebSocketSharp;
using WebSocketSharp.Server;

namespace InscribeServer
{
    public static class Program
    {
        private static readonly CountdownEvent Answers = new CountdownEvent(1);
        private static string[] _requests = new string[0];

        public static int Main(string[] args)
        {
            var url = new Uri(args[0]);
            _requests = args.Skip(1).Select(File.ReadAllText).ToArray();
            Answers.Reset(Math.Max(_requests.Length, 1));

            var server = new WebSocketServer(System.Net.IPAddress.Loopback, url.Port);
            server.AddWebSocketService<PrintService>(url.AbsolutePath);
            server.Start();
            Console.WriteLine("Inscribe stand-in listening on " + url);

            bool answered = Answers.Wait(TimeSpan.FromMinutes(2));
            server.Stop();
            return answered ? 0 : 1;
        }

        private class PrintService : WebSocketBehavior
        {
            protected override void OnMessage(MessageEventArgs e)
            {
                Console.WriteLine("received: " + (e.Data.Length > 400 ? e.Data.Substring(0, 200) + " ... " + e.Data.Substring(e.Data.Length - 200) : e.Data));
                if (e.Data.Contains("\"Type\":\"Initialization\""))
                {
                    foreach (string request in _requests)
                    {
                        Send(request);
                    }
                }
                else if (Answers.CurrentCount > 0)
                {
                    Answers.Signal();
                }
            }
        }
    }
}
