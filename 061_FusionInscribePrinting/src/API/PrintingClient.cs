/*
 * Keeps a WebSocket connection to a print server and turns each JSON print request it receives
 * into a local print job, then replies with a JSON success or failure message. One instance lives
 * behind a lazily built static singleton: CreateSingletonObj must run before Instance is read, and
 * passing force replaces the instance with one built from new settings. Start connects and
 * announces the client name and the installed printers. An unclean close starts a timer that calls
 * Start again every interval until it succeeds. Incoming messages run on thread-pool tasks but are
 * processed one at a time under a shared lock, because the page handlers read instance fields (the
 * image and the remaining text) that are set just before printing. PDFs are printed through
 * DevExpress, and barcodes are rendered through ZXing or sent as raw printer commands through
 * RawPrinterHelper.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Timers;
using System.Drawing.Printing;
using Newtonsoft.Json;
using WebSocketSharp;
using ZXing;
using Fusion.Logging;
using Fusion.Inscribe.Printing.Model;
using DevExpress.XtraPdfViewer;
using System.Drawing.Text;
using ZXing.Rendering;
using DevExpress.Pdf;

namespace Fusion.Inscribe.Printing.API
{
    public sealed class PrintingClient : IDisposable
    {
        /// <summary>
        /// Created once in the constructor and never replaced. If its construction throws, it stays
        /// null and Start reports that the WebSocket object was not created.
        /// </summary>
        private WebSocket _webSocket;

        
        /// <summary>
        /// Static, so each constructed instance overwrites it. The retry logic in OnTimedEvent and
        /// the close handler both use whichever timer the latest instance created.
        /// </summary>
        public static Timer _timer = null;
        /// <summary>
        /// Set by PrintImage just before printing and read by PrintPage while printDocument.Print()
        /// runs.
        /// </summary>
        private Image toPrintImage;
        private Model.Configuration _configuration;
        private static Lazy<PrintingClient> _instance;
        /// <summary>
        /// Static, so all instances share this lock, and even after a forced replacement no two
        /// messages are processed at the same time.
        /// </summary>
        private static readonly object messageLock = new object();
        /// <summary>
        /// Text still waiting to be printed for a TextStream job. pd_PrintPage consumes it page by
        /// page, so it must be filled before pd.Print() and is empty once the job has finished.
        /// </summary>
        private string _printTextStream = string.Empty;

       

        public static PrintingClient Instance
        {
            get
            {
                // _instance stays null until CreateSingletonObj has run, so reading Instance
                // earlier throws a NullReferenceException.
                return _instance.Value;
            }
            
        }

        /// <summary>
        /// Only wires up the timer and the socket events. No connection is made and the timer is
        /// not started until Start is called or an unclean close occurs.
        /// </summary>
        private PrintingClient(Model.Configuration configuration) 
        {
            
            _configuration = configuration;
            // configuration.interval is the retry period in milliseconds, as System.Timers.Timer
            // takes it. AutoReset keeps its default of true, so the timer would keep firing, which
            // is why OnTimedEvent stops it first.
            _timer = new Timer(configuration.interval);
            // Hook up the Elapsed event for the timer. 
            _timer.Elapsed += OnTimedEvent;

            try
            {
                _webSocket = new WebSocket(configuration.baseAddress);
                _webSocket.Log.Level = LogLevel.Debug;
                // The WebSocketLogFile app setting, when present, overrides the fixed fallback
                // path for the WebSocketSharp debug log.
                _webSocket.Log.File = ConfigurationManager.AppSettings.Get("WebSocketLogFile") ?? @"C:\Logs\wslog.txt";
                _webSocket.OnOpen += _webSocketClient_OnConnected;
                _webSocket.OnClose += _webSocketClient_OnDisconnected;
                _webSocket.OnError += _webSocketClient_OnError;
                _webSocket.OnMessage += _webSocketClients_OnDataReceived;
            }
            catch (Exception ex)
            {
                // A failure to log is swallowed so that a logging problem cannot escape the
                // constructor; the message still goes to the console.
                try
                {
                    LogWriter.Instance.WriteToLog(string.Format("An error occurred - {0}", ex.Message));
                }
                catch
                {

                }
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Retry tick. It stops the timer, tries Start, and restarts the timer only on failure, so
        /// attempts repeat every interval until a connection succeeds.
        /// </summary>
        void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            string errorMessage = string.Empty;
            try
            {
                // Stopping first keeps a further Elapsed event from starting a second attempt
                // while Connect is still blocking.
                _timer.Stop();

                LogWriter.Instance.WriteToLog(string.Format("Trying to start ...."));

                if (!Start(out errorMessage))
                {
                    LogWriter.Instance.WriteToLog(string.Format("An error occurred - {0}",errorMessage));
                    _timer.Start();
                }
                else
                {
                    LogWriter.Instance.WriteToLog(string.Format("Started ...."));
                    _timer.Stop();
                }
            }
            catch (Exception ex)
            {
                LogWriter.Instance.WriteToLog(string.Format("An error occurred - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Builds the instance only on the first call or when force is true; otherwise
        /// configuration is ignored and the existing instance is returned. Reading Value here
        /// constructs the instance at once, so its socket and timer exist when the call returns.
        /// For example, the PUT endpoint passes force = true, so a new instance with the new
        /// address and name replaces the old one.
        /// </summary>
        public static PrintingClient CreateSingletonObj(Model.Configuration configuration, bool force)
        {
            if (_instance == null)
            {
                _instance = new Lazy<PrintingClient>(() => new PrintingClient(configuration));
            }
            else if(force)
            {
                _instance = new Lazy<PrintingClient>(() => new PrintingClient(configuration));
            }

            return _instance.Value;
        }

        private void _webSocketClients_OnDataReceived(object sender, MessageEventArgs e)
        {
            // Hands each message to a thread-pool task so that printing does not block the
            // socket's receive loop. The lock then runs these tasks one at a time, but the order
            // in which they acquire it is not guaranteed to match arrival order.
            Task.Factory.StartNew(() => { lock (messageLock) { processMessage(e); } });
        }

        /// <summary>
        /// Parses one JSON PrintRequest, runs it through SendPrintRequest, and replies on the same
        /// socket with a PrintResponse whose Type is Success or Failure. A Failure response carries
        /// the error text from SendPrintRequest.
        /// </summary>
        private void processMessage(MessageEventArgs e)
        {
            
            string errorMessage = string.Empty;
            PrintResponse printResponse = new PrintResponse();
            PrintRequest printRequest = new PrintRequest();
            try
            {

                // Malformed JSON throws here and falls into the catch below, which logs it but
                // sends no response to the server.
                printRequest = JsonConvert.DeserializeObject<PrintRequest>(e.Data);
                LogWriter.Instance.WriteToLog(string.Format("Message recieved - type: {0} ,file name:{1}, printer name: {2}, watermark {3}" ,
                    printRequest.Type,
                    printRequest.FileName,
                    printRequest.PrinterName,
                    printRequest.Watermark));

                if (SendPrintRequest(printRequest.Type,
                                  printRequest.FileName,
                                  printRequest.PrinterName,
                                  printRequest.FileData,
                                  printRequest.Copies,
                                  printRequest.Watermark,
                                  printRequest.LabelType,
                                  out errorMessage))
                {
                    printResponse.Type = "Success";
                    printResponse.DocumentName = printRequest.FileName;
                    printResponse.Message = string.Format("Message received - document: {0} successfully sent to printer: {1}", printRequest.FileName, printRequest.PrinterName);

                    _webSocket.Send(JsonConvert.SerializeObject(printResponse));
                }
                else
                {
                    printResponse.Type = "Failure";
                    printResponse.DocumentName = printRequest.FileName;
                    printResponse.Message = errorMessage;

                    _webSocket.Send(JsonConvert.SerializeObject(printResponse));
                }

                return;
            }
            catch (Exception ex)
            {
                // Any exception in this method, including a failing Send, is only logged; the
                // server receives nothing for this request.
                try
                {
                    LogWriter.Instance.WriteToLog(string.Format("An error occurred - {0}", ex.Message));
                }
                catch
                {

                }
                Console.WriteLine(ex.Message);

                return;
            }
            finally
            {
                printResponse = null;
                printRequest = null;
            }
            
        }

        /// <summary>
        /// Dispatches on printType. ZPL is rejected, TextStream prints decoded text, File prints a
        /// PDF from a path, BarCode prints a label, and any other value is treated as a base64 PDF
        /// that may get a watermark. Returns true once the job has been handed to the printer. Any
        /// exception is caught, its message goes to errorMessage, and the result is false.
        /// </summary>
        public bool SendPrintRequest(string printType, 
                                     string fileName,
                                     string printerName, 
                                     string documentData,
                                     int copies,
                                     string watermark,
                                     string labelType,
                                     out string errorMessage)
        {
            errorMessage = string.Empty;

            try
            {
                // The comparisons are exact and case-sensitive, so values such as "zpl" or "pdf"
                // fall through to the final base64-PDF branch.
                if (printType == "ZPL")
                {
                    errorMessage = "ZPL print request is not supported";
                    return false;
                }
                else if (printType == "TextStream")
                {
                    // No printer settings are assigned to this PrintDocument, so the job goes to
                    // the system default printer, and printerName, copies and fileName are not
                    // used on this path.
                    PrintDocument pd = new PrintDocument();
                    pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                    using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(documentData)))
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            // documentData is base64. StreamReader decodes the bytes as UTF-8
                            // unless a byte order mark says otherwise, and the whole text is
                            // stored for pd_PrintPage.
                            _printTextStream = reader.ReadToEnd();
                        }
                    }
                    // Print raises PrintPage once per page until pd_PrintPage reports no more
                    // pages. This branch returns before the completion log line at the end of the
                    // method.
                    pd.Print();
                    return true;
                    
                }
                else
                {
                    LogWriter.Instance.WriteToLog(string.Format("Starting print process - [file: {0} to printer {1} and copies: {2}]", fileName, printerName, copies));
                    DevExpress.XtraPdfViewer.PdfViewer pdfViewer = new DevExpress.XtraPdfViewer.PdfViewer();

                    if (printType == "File")
                    {
                        // Here documentData is passed to LoadDocument as a string, which the
                        // viewer treats as a file path, not as base64 content. The viewer is
                        // disposed right after printing.
                        pdfViewer.LoadDocument(documentData);
                        pdfViewer.Print(new PdfPrinterSettings(new System.Drawing.Printing.PrinterSettings { PrinterName = printerName, PrintFileName = fileName, Copies = (short)copies }) { EnableLegacyPrinting = true });
                        pdfViewer.Dispose();
                    }
                    else if (printType == "BarCode")
                    {
                        BarcodeWriter writer = new BarcodeWriter();
                        LogWriter.Instance.WriteToLog(string.Format("Label Type {0}", labelType));
                        // Only the exact value QR selects a QR code; every other label type,
                        // including null, is encoded as Code 128.
                        if (labelType == "QR")
                        {
                            writer.Format = BarcodeFormat.QR_CODE;
                        }
                        else
                        {
                            writer.Format = BarcodeFormat.CODE_128;
                        }

                        using (MemoryStream ms = new MemoryStream())
                        {
                            // printToZerbra switches to raw command printing when it is YES or
                            // TRUE in any letter case. A null or any other value renders a bitmap
                            // with ZXing instead.
                            if (_configuration.printToZerbra != null
                                && (_configuration.printToZerbra.ToUpper().Equals("YES") || _configuration.printToZerbra.ToUpper().Equals("TRUE")))
                            {
                                LogWriter.Instance.WriteToLog("Zebra / code printing");
                                string cmd = string.Empty;
                                if (string.IsNullOrWhiteSpace(_configuration.zerbaCode))
                                {
                                    // Without a configured template, documentData is placed after
                                    // ^FD in a fixed command string.
                                    cmd = string.Format("^XA ^BC ^BCN,60,Y,N,N,N ^FD{0} ^FS ^XZ", documentData);
                                }
                                else
                                {
                                    LogWriter.Instance.WriteToLog(string.Format("Data - {0}", documentData));
                                    object[] strings;
                                    // The data is split on commas, and the parts fill the
                                    // template's placeholders in order: data "A1,B2" sets {0} to
                                    // A1 and {1} to B2. A template that refers to more
                                    // placeholders than there are parts makes string.Format throw
                                    // a FormatException, which the outer catch reports.
                                    string[] barcodes =  documentData.Split(',');
                                    strings = barcodes;
                                    
                                    cmd = string.Format(_configuration.zerbaCode, strings);
                                    
                                }

                                //This is to send the raw commands as is
                                int dwError = 0;
                                LogWriter.Instance.WriteToLog(string.Format("Barcode string {0}", cmd));
                                // The command bytes go to the spooler as a RAW job, so the printer
                                // itself must understand the command language. A spooler failure
                                // returns false, with dwError holding the Win32 error code.
                                if (!RawPrinterHelper.SendStringToPrinter(printerName, cmd, out dwError, out errorMessage))
                                {
                                    LogWriter.Instance.WriteToLog(string.Format("Error on print of raw barcode {0}", errorMessage));
                                    return false;
                                }
                            }
                            else
                            {
                                LogWriter.Instance.WriteToLog("3");
                                // ZXing renders the data as a bitmap, which is written into ms as
                                // BMP and read back as an Image.
                                writer.Write(documentData).Save(ms, ImageFormat.Bmp);
                                // Image.FromStream needs its stream to stay open for the image's
                                // lifetime. That holds here because PrintImage runs inside the
                                // using block for ms.
                                PrintImage(Image.FromStream(ms), printerName, copies, fileName);
                            }
                        }
                    }
                    else
                    {
                        // A blank or whitespace-only watermark skips this step. Otherwise
                        // documentData is replaced by the base64 of the watermarked PDF.
                        if (!string.IsNullOrWhiteSpace(watermark))
                        {
                            LogWriter.Instance.WriteToLog(string.Format("Adding watermark {0}", watermark));
                            AddWatermark(watermark, documentData, out documentData);
                        }


                   

                        LogWriter.Instance.WriteToLog(string.Format("Watermark added - [file: {0} to printer {1} and copies: {2}]", fileName, printerName, copies));
                        // With the stream detached after loading, the viewer keeps its own copy of
                        // the document, so disposing the MemoryStream at the end of the using
                        // block below does not affect printing.
                        pdfViewer.DetachStreamAfterLoadComplete = true;

                        // Invalid base64 throws a FormatException here, which the outer catch
                        // turns into a false result carrying that message.
                        using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(documentData)))
                        {
                            pdfViewer.LoadDocument(stream);

                        }


                        {
                            PdfPrinterSettings pdfPrinterSettings = new PdfPrinterSettings(new System.Drawing.Printing.PrinterSettings { PrinterName = printerName, PrintFileName = fileName, Copies = (short)copies });

                            pdfPrinterSettings.EnableLegacyPrinting = true;

                            LogWriter.Instance.WriteToLog(string.Format("Printer settings added - [file: {0} to printer {1} and copies: {2}]", fileName, printerName, copies));

                                pdfViewer.Print(pdfPrinterSettings);

                            pdfPrinterSettings = null;
                            pdfViewer.Dispose();
                            pdfViewer = null;

                        }
                    }
                }
                // Reached by the File, BarCode and PDF branches; the TextStream branch has already
                // returned.
                LogWriter.Instance.WriteToLog(string.Format("Print compelete - [file: {0} to printer {1} and copies: {2}]", fileName, printerName, copies));
                return true;
            }
            catch (Exception ex)
            {
                // The exception message becomes the error text that processMessage sends back in a
                // Failure response.
                errorMessage = ex.Message;
                try
                {
                    LogWriter.Instance.WriteToLog(string.Format("An error occurred - {0}", ex.Message));
                }
                catch
                {

                }
                Console.WriteLine(ex.Message);
                return false;
            }
            
        }

        /// <summary>
        /// Saves a copy of the image under RootImageDirectory and then prints it as one landscape
        /// page. The save runs before printing, so a file name rejected by ResolveImagePath means
        /// nothing is printed.
        /// </summary>
        private void PrintImage(Image image, string printerName, int copies,  string fileName)
        {
            toPrintImage = image;

            toPrintImage.Save(ResolveImagePath(fileName));

            // Create printer settings object
            PrinterSettings printerSettings = new System.Drawing.Printing.PrinterSettings { PrinterName = printerName, Copies = (short)copies };

            // OriginAtMargins makes Graphics coordinates start at the margin corner, so
            // PrintPage's (0,0) places the image at the top-left margin rather than at the paper
            // edge. HasMorePages is left false, so one page prints per copy.
            PrintDocument printDocument = new PrintDocument
            {
                OriginAtMargins = true,
                DefaultPageSettings = { Landscape = true },
                PrinterSettings = printerSettings,
              

            };

            printDocument.PrintPage += PrintPage;

            printDocument.Print();
        }
        /// <summary>
        /// Combines the file name with the configured folder and rejects any result outside it.
        /// With RootImageDirectory C:\Images, label.bmp gives C:\Images\label.bmp. ..\label.bmp
        /// resolves to C:\label.bmp, an empty name resolves to the folder itself, and a rooted name
        /// such as D:\x.bmp replaces the folder; all three throw ArgumentException.
        /// </summary>
        private string ResolveImagePath(string fileName)
        {
            string baseFolder = Path.GetFullPath(_configuration.RootImageDirectory);
            string fullPath = Path.GetFullPath(Path.Combine(baseFolder, fileName));

            if (!fullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase) || fullPath.Length == baseFolder.Length)
            {
                throw new ArgumentException(string.Format("Invalid image file name: {0}", fileName));
            }

            return fullPath;
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            Point loc = new Point(0,0);
            // Draws the image unscaled, starting at the margin origin.
            e.Graphics.DrawImage(toPrintImage, loc);
        }

        /// <summary>
        /// Paginates _printTextStream. It measures how many characters fit in the margin rectangle
        /// at Arial 10, draws the text, then drops that many characters. For example, with 5,000
        /// characters of which 3,200 fit on page one, 1,800 remain, so HasMorePages is true and the
        /// next call draws those.
        /// </summary>
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            int charactersOnPage = 0;
            int linesPerPage = 0;

            // Sets the value of charactersOnPage to the number of characters 
            // of stringToPrint that will fit within the bounds of the page.
            ev.Graphics.MeasureString(_printTextStream, new Font("Arial", 10),
                ev.MarginBounds.Size, StringFormat.GenericTypographic,
                out charactersOnPage, out linesPerPage);

            // Draws the string within the bounds of the page
            ev.Graphics.DrawString(_printTextStream, new Font("Arial", 10), Brushes.Black,
                ev.MarginBounds, StringFormat.GenericTypographic);

            // Remove the portion of the string that has been printed.
            _printTextStream = _printTextStream.Substring(charactersOnPage);

            // Check to see if more pages are to be printed.
            ev.HasMorePages = (_printTextStream.Length > 0);
        }

        /// <summary>
        /// Watermarks every page of a base64 PDF and returns the result as base64 through
        /// updatedDocumentData. The text is scaled to 75% of each page's crop box width, rotated by
        /// -45 degrees about the page centre, and drawn in black at alpha 63 of 255. For example,
        /// on a page 612 units wide, a mark measuring 100 units at 12 pt gets a scale of 4.59, so
        /// it is drawn at about 55 pt and 459 units wide.
        /// </summary>
        private void AddWatermark(string markContent, string documentData, out string updatedDocumentData)
        {
            updatedDocumentData = string.Empty;
            using (PdfDocumentProcessor processor = new PdfDocumentProcessor())
            {
                string fontName = "Arial Black";
                int fontSize = 12;

                // Setup a string format used to align watermark text
                PdfStringFormat format = PdfStringFormat.GenericTypographic;
                // Centring in both directions inside the layout rectangle keeps the scaled text
                // balanced around the rotated origin set up below.
                format.Alignment = PdfStringAlignment.Center;
                format.LineAlignment = PdfStringAlignment.Center;


                using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(documentData)))
                {
                    // The second argument detaches the stream after loading, so the processor
                    // keeps the document after this MemoryStream is disposed.
                    processor.LoadDocument(stream, true);
                }
                // Create a brush used to paint the watermark text
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(63, Color.Black)))
                {
                    // Create the specified font
                    using (Font font = new Font(fontName, fontSize))
                    {

                        // Each page gets a fresh PdfGraphics with its own transforms, so the
                        // translate and rotate steps start from an untransformed origin on every
                        // page.
                        foreach (PdfPage page in processor.Document.Pages)
                        {
                            // Utilize a watermark that is 75 % of page width
                            double watermarkSize = page.CropBox.Width * 0.75;

                            // Create graphics
                            using (PdfGraphics graphics = processor.CreateGraphics())
                            {

                                // Measure the watermark text size
                                SizeF size = graphics.MeasureString(markContent, font);

                                // Create the scale that will be applied to the watermark
                                float scale = Convert.ToSingle(watermarkSize / size.Width);

                                // Apply a translation (move the coordinate system's origin to the page center)
                                graphics.TranslateTransform(
                                    Convert.ToSingle(page.CropBox.Width * 0.5),
                                    Convert.ToSingle(page.CropBox.Height * 0.5)
                                );
                                // Rotate the watermark
                                graphics.RotateTransform(-45);

                                // Move the origin so the scaled watermark is centered
                                graphics.TranslateTransform(
                                    Convert.ToSingle(-size.Width * scale * 0.5),
                                    Convert.ToSingle(-size.Height * scale * 0.5)
                                );

                                // Create the ultimate font
                                using (Font scaledFont = new Font(fontName, fontSize * scale))
                                {
                                    // Create the rectangle that will be used to display the watermark text
                                    RectangleF layoutRectangle = new RectangleF(0, 0, size.Width * scale, size.Height * scale);

                                    // Draw the watermark
                                    graphics.DrawString(markContent, scaledFont, brush, layoutRectangle, format);
                                }
                                // Add resulting graphics to the page foreground
                                graphics.AddToPageForeground(page, 72.0f, 72.0f);
                            }
                        }
                    }
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    processor.SaveDocument(stream, true);
                    // The edited document is saved to memory and base64-encoded, so the caller can
                    // decode it the same way as the original.
                    updatedDocumentData = Convert.ToBase64String(stream.ToArray());
                }
            }

        }

        /// <summary>
        /// Socket errors are only logged; this handler does not start the retry timer.
        /// </summary>
        private void _webSocketClient_OnError(object sender, WebSocketSharp.ErrorEventArgs e)
        {
            try
            {
                LogWriter.Instance.WriteToLog(string.Format("An error occurred - {0}", e.Message));
            }
            catch
            {

            }
            Console.WriteLine(e.Message);
        }

        private void _webSocketClient_OnDisconnected(object sender, CloseEventArgs e)
        {
            try
            {
                LogWriter.Instance.WriteToLog(string.Format("The server closed the connection."));

                // Only an unclean close starts the retry timer. Stop closes with a Normal status,
                // so a deliberate stop does not trigger reconnection.
                if (!e.WasClean)
                {
                    LogWriter.Instance.WriteToLog(string.Format("Not clean so auto reconnect has started"));
                    _timer.Start();
                }
                else
                {
                    LogWriter.Instance.WriteToLog(string.Format("Clean so auto reconnect has not started"));
                }
            }
            catch (Exception ex)
            {
                LogWriter.Instance.WriteToLog(ex.Message);
            }
        }

        private void _webSocketClient_OnConnected(object sender, EventArgs e)
        {
            try
            {
                LogWriter.Instance.WriteToLog(string.Format("Connection opened with server."));
            }
            catch
            {

            }

            Console.WriteLine(string.Format("Connection opened with server."));
        }


        /// <summary>
        /// Connects synchronously, then checks IsAlive, which pings the server, and on success
        /// sends the Initialization message. A failure at any step returns false with errorMessage
        /// set. OnTimedEvent and the Web API both call this method.
        /// </summary>
        public bool Start(out string errorMessage)
        {
            errorMessage = string.Empty;

            try
            {
                if (_webSocket != null)
                {
                    _webSocket.Connect();
                    if (_webSocket.IsAlive)
                    {
                        // Send client information to the Desktop App
                        if (!SendClientInformation(out errorMessage))
                        {
                            return false;
                        }
                        return true;
                
                    }

                    errorMessage = "Unable to connect to remote server";
                    return false;
                }

                errorMessage = "WebSocket object has not been created correctly";
                return false;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        public bool Stop(out string errorMessage)
        {
            errorMessage = string.Empty;

            try
            {
                if (_webSocket != null)
                {
                    // The timer is stopped before closing so that a pending retry tick cannot
                    // reconnect after the deliberate close. With no socket, Stop still returns
                    // true.
                    _timer.Stop();
                    _webSocket.Close(CloseStatusCode.Normal);
                }

                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Announces this client with Type Initialization, the configured Name and the names of all
        /// printers installed on this machine, so the server knows which printer names it can
        /// target.
        /// </summary>
        public bool SendClientInformation(out string errorMessage)
        {
            errorMessage = string.Empty;

            try
            {

                PrintInitializationResponse printInitializationResponse = new PrintInitializationResponse();

                printInitializationResponse.Type = "Initialization";
                printInitializationResponse.Name = _configuration.Name;


                List<string> clientPrinters = new List<string>();

                foreach (string installedPrinters in PrinterSettings.InstalledPrinters)
                {
                    clientPrinters.Add(installedPrinters);
                }

                printInitializationResponse.Printers = clientPrinters.ToArray();

                _webSocket.Send(JsonConvert.SerializeObject(printInitializationResponse));

                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        public bool UploadScannedDocument(string documentReference, string documentType,string documentData, out string errorMessage)
        {
            errorMessage = string.Empty;
            PrintResponse printResponse = new PrintResponse(); ;
            try
            {

                printResponse.Type = "Upload";
                // Reuses the PrintResponse shape for uploads. DocumentName joins the type and the
                // reference with ~~, so type Invoice and reference 12345 give Invoice~~12345.
                // Message holds the document data as passed in, and UserName is the user running
                // this process.
                printResponse.DocumentName = $"{documentType}~~{documentReference}";
                printResponse.Message = documentData;
                printResponse.UserName = Environment.UserName;
                _webSocket.Send(JsonConvert.SerializeObject(printResponse));

                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        public void Dispose()
        {
            
        }

        public WebApiResponse Status()
        {
            try
            {
                // IsAlive pings the server, so the result reflects whether the server can be
                // reached now rather than the last known state.
                if (_webSocket.IsAlive)
                {
                    return new WebApiResponse { Status = "Connected", WebSocketURL = _webSocket.Url.AbsoluteUri };
                }
                else
                {
                    return new WebApiResponse { Status = "Disconnected", WebSocketURL = _webSocket.Url.AbsoluteUri };
                }        
            }
            catch(Exception ex)
            {
                // Any exception, for example when the socket was never created, yields "Error
                // ...." with no URL.
                return new WebApiResponse { Status = "Error ...." };
            }
        }
            
    }
}
