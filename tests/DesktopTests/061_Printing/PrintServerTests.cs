using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Printing;
using System.Net;
using System.Net.Http;
using System.Text;
using Fusion.Inscribe.Printing.API;
using Fusion.Inscribe.Printing.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

/// <summary>
/// Starts the print server as its host does (ServiceWorker.Start, with the settings of App.config)
/// against a stand-in Inscribe peer on loopback. Printing needs a printer of the host (CUPS here).
/// </summary>
public sealed class PrintServerFixture : IDisposable
{
    /// <summary>
    /// Static because WebSocketSharp creates a Peer per session, and a Peer can't reach the fixture
    /// instance.
    /// </summary>
    public static readonly BlockingCollection<JObject> Received = new BlockingCollection<JObject>();
    /// <summary>
    /// Keeps only the first Initialization. Later ones, such as after a stop and restart through
    /// the web API, are ignored.
    /// </summary>
    public static JObject Registration;
    /// <summary>
    /// The worker's settings must point at this port and the "/Print" path.
    /// </summary>
    private readonly WebSocketServer _peer = new WebSocketServer(IPAddress.Loopback, 8182);
    public readonly ServiceWorker Worker = new ServiceWorker();

    public PrintServerFixture()
    {
        // Created before the worker starts, since it uses these folders under test-print.
        foreach (string folder in new[] { "Images", "Inbox", "Processing", "Processed", "Error" })
        {
            Directory.CreateDirectory(Path.Combine("test-print", folder));
        }
        // The peer is listening before Worker.Start, so the worker's connect finds it.
        _peer.AddWebSocketService<Peer>("/Print");
        _peer.Start();
        Assert.True(Worker.Start(out string error), error);
    }

    /// <summary>
    /// Messages of other types are taken off the queue and dropped. "Response" matches either
    /// Success or Failure. It gives up only after a 30-second wait yields nothing.
    /// </summary>
    public JObject Next(string type)
    {
        while (Received.TryTake(out JObject message, TimeSpan.FromSeconds(30)))
        {
            if ((string)message["Type"] == type || (type == "Response" && ((string)message["Type"] == "Success" || (string)message["Type"] == "Failure")))
            {
                return message;
            }
        }
        throw new TimeoutException("No " + type + " message from the print server");
    }

    public JObject Print(string type, string fileName, string data, string watermark = null, string labelType = null)
    {
        // Sends to the host's default printer.
        var request = new PrintRequest { Type = type, FileName = fileName, FileData = data, PrinterName = new PrinterSettings().PrinterName, Copies = 1, Watermark = watermark, LabelType = labelType };
        // Broadcast reaches every session. Only the worker connects here.
        _peer.WebSocketServices["/Print"].Sessions.Broadcast(JsonConvert.SerializeObject(request));
        return Next("Response");
    }

    public void Dispose()
    {
        // The worker is stopped before the peer it is connected to.
        Worker.Stop(out _);
        _peer.Stop();
    }

    private class Peer : WebSocketBehavior
    {
        protected override void OnMessage(MessageEventArgs e)
        {
            JObject message = JObject.Parse(e.Data);
            if ((string)message["Type"] == "Initialization")
            {
                Registration = Registration ?? message;
            }
            Received.Add(message);
        }
    }
}

public class PrintServerTests : IClassFixture<PrintServerFixture>
{

    private readonly PrintServerFixture _server;

    public PrintServerTests(PrintServerFixture server)
    {
        _server = server;
    }

    [Fact]
    public void Start_RegistersTheNameAndThePrintersOfThisMachine()
    {
        JObject registration = PrintServerFixture.Registration;

        Assert.Equal("Test print server", (string)registration["Name"]);
        // The printer list must also match the order of InstalledPrinters.
        Assert.Equal(PrinterSettings.InstalledPrinters.Cast<string>(), registration["Printers"].Values<string>());
    }

    [Fact]
    public void TextStream_IsPrintedAndAnsweredSuccess()
    {
        // FileData carries Base64 content.
        JObject response = _server.Print("TextStream", "note.txt", Convert.ToBase64String(Encoding.UTF8.GetBytes("Delivery note 4711")));

        Assert.Equal("Success", (string)response["Type"]);
        Assert.Equal("note.txt", (string)response["DocumentName"]);
    }

    [Fact]
    public void PdfWithWatermark_IsPrintedAndAnsweredSuccess()
    {
        var invoice = new PdfSharp.Pdf.PdfDocument();
        invoice.AddPage();
        var pdf = new MemoryStream();
        invoice.Save(pdf);

        JObject response = _server.Print("PDF", "invoice.pdf", Convert.ToBase64String(pdf.ToArray()), watermark: "COPY");

        Assert.True((string)response["Type"] == "Success", (string)response["Message"]);
    }

    [Fact]
    public void FileRequest_IsPrinted()
    {
        var letter = new PdfSharp.Pdf.PdfDocument();
        letter.AddPage();
        string path = Path.GetFullPath(Path.Combine("test-print", "letter.pdf"));
        letter.Save(path);
        // The CUPS printer "PDF" writes each printed job into ~/PDF.
        string printed = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        Func<int> jobs = () => Directory.Exists(printed) ? Directory.GetFiles(printed).Length : 0;
        int before = jobs();

        // For "File" requests, FileData carries a path instead of content.
        JObject response = _server.Print("File", "letter.pdf", path);

        Assert.True((string)response["Type"] == "Success", (string)response["Message"]);
        // The job file can appear after the response, so this waits up to 30 s (300 × 100 ms).
        for (int i = 0; i < 300 && jobs() == before; i++) Thread.Sleep(100);
        Assert.True(jobs() > before);
    }

    [Fact]
    public void PdfThatIsNoPdf_IsAnsweredFailureWithTheReason()
    {
        JObject response = _server.Print("PDF", "broken.pdf", Convert.ToBase64String(Encoding.ASCII.GetBytes("not a pdf")));

        Assert.Equal("Failure", (string)response["Type"]);
        Assert.Equal("broken.pdf", (string)response["DocumentName"]);
        Assert.False(string.IsNullOrEmpty((string)response["Message"]));
    }

    [Fact]
    public void QrBarcode_IsSavedInTheScanningDirAndPrinted()
    {
        JObject response = _server.Print("BarCode", "label-4711.bmp", "INV-4711", labelType: "QR");

        Assert.Equal("Success", (string)response["Type"]);
        // Saved under Images, the scanning folder. A QR code is square.
        using (var image = Image.FromFile(Path.Combine("test-print", "Images", "label-4711.bmp")))
        {
            Assert.Equal(image.Width, image.Height);
        }
    }

    [Fact]
    public void BarcodeWhoseFileNameLeavesTheScanningDir_IsAnsweredFailure()
    {
        // "../" would put the file outside Images.
        JObject response = _server.Print("BarCode", "../outside.bmp", "INV-4711", labelType: "CODE128");

        Assert.Equal("Failure", (string)response["Type"]);
        Assert.Contains("Invalid image file name", (string)response["Message"]);
    }

    [Fact]
    public void ZplRequest_IsAnsweredFailure()
    {
        JObject response = _server.Print("ZPL", "label.zpl", "^XA^XZ");

        Assert.Equal("ZPL print request is not supported", (string)response["Message"]);
    }

    [Fact]
    public void WebApi_ReportsTheStatusAndStopsAndStartsTheClient()
    {
        using (var client = new HttpClient())
        {
            Func<string, HttpContent> body = type => new StringContent("{\"Type\":\"" + type + "\"}", Encoding.UTF8, "application/json");

            Assert.Contains("\"Status\":\"Connected\"", client.GetStringAsync("http://127.0.0.1:9002/api/Printing").Result);
            // After Stop, the status reads Disconnected. The status after Start is checked with a
            // separate request.
            Assert.Contains("\"Status\":\"Stopped\"", client.PostAsync("http://127.0.0.1:9002/api/Printing", body("Stop")).Result.Content.ReadAsStringAsync().Result);
            Assert.Contains("\"Status\":\"Disconnected\"", client.GetStringAsync("http://127.0.0.1:9002/api/Printing").Result);
            client.PostAsync("http://127.0.0.1:9002/api/Printing", body("Start")).Result.EnsureSuccessStatusCode();
            Assert.Contains("\"Status\":\"Connected\"", client.GetStringAsync("http://127.0.0.1:9002/api/Printing").Result);
        }
    }

    [Fact]
    public void WebApiUpload_IsForwardedToInscribe()
    {
        using (var client = new HttpClient())
        {
            // Data is forwarded unchanged as the message, and the name is built from DocumentType
            // and BarcodeData.
            var upload = new StringContent("{\"Type\":\"Upload\",\"DocumentType\":\"PIH\",\"BarcodeData\":\"4711\",\"Data\":\"AAEC\"}", Encoding.UTF8, "application/json");

            Assert.Contains("Upload Complete", client.PostAsync("http://127.0.0.1:9002/api/Printing", upload).Result.Content.ReadAsStringAsync().Result);
        }
        JObject message = _server.Next("Upload");

        // DocumentType + "~~" + BarcodeData gives "PIH~~4711".
        Assert.Equal("PIH~~4711", (string)message["DocumentName"]);
        Assert.Equal("AAEC", (string)message["Message"]);
    }

    [Fact]
    public void ScannedImageInTheInbox_IsUploadedAsPdfAndAFileThatIsNoImageGoesToError()
    {
        using (var page = new Bitmap(200, 100))
        {
            page.Save(Path.Combine("test-print", "Inbox", "scan.png"));
        }
        File.WriteAllText(Path.Combine("test-print", "Inbox", "junk.png"), "not an image");

        // Any other messages queued in between are dropped by Next.
        JObject upload = _server.Next("Upload");

        // With no barcode, the part after "~~" is empty.
        Assert.Equal("PIH~~", (string)upload["DocumentName"]);
        // Checks the first four bytes of the PDF header.
        Assert.StartsWith("%PDF", Encoding.ASCII.GetString(Convert.FromBase64String((string)upload["Message"]), 0, 4));
        Assert.True(File.Exists(Path.Combine("test-print", "Processed", "scan.png")));
        Assert.True(File.Exists(Path.Combine("test-print", "Error", "junk.png")));
    }
}
