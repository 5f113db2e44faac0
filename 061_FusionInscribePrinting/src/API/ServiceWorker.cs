/*
 * Runs a service that hosts an OWIN Web API and a printing client, and can also run a scanning
 * client, all configured from appSettings. Start reads the settings, starts the web host and then
 * the print client, and starts scanning only when the "Scanning" setting begins with Y. Scanned
 * documents come in through the scanning client's DocumentRecieved event and are uploaded through
 * the print client. Stop disposes the web host and the print client.
 */
namespace Fusion.Inscribe.Printing.API
{
    using System;
    using System.Configuration;
    using Fusion.Inscribe.Printing.Model;
    using Microsoft.Owin.Hosting;
    using Fusion.Logging;
    using Fusion.Inscribe.Scanning.API;
    using Fusion.Inscribe.Printing.Service.WebApi;

    public class ServiceWorker
    {
        /// <summary>
        /// Handle returned by WebApp.Start; Stop disposes it to shut the web host down.
        /// </summary>
        private IDisposable _webApiHost;
        private PrintingClient printClient;
        private ScanningClient scanningClient;

        public ServiceWorker()
        {
           

        }

        /// <summary>
        /// Returns true only when the web host, the print client and, if enabled, the scanning
        /// client have all started. On false, errorMessage holds the reason. Any exception,
        /// including the one thrown when scanning fails to start, is caught and reported as false.
        /// </summary>
        public bool Start(out string errorMessage)
        {
            try
            {
                errorMessage = string.Empty;
                Console.WriteLine("1");
                string webSocketUrl = ConfigurationManager.AppSettings.Get("WebSocketURL");
                string webApiUrl = ConfigurationManager.AppSettings.Get("WebApiUrl");
                string retryInterval = ConfigurationManager.AppSettings.Get("RetryInterval");
                string name = ConfigurationManager.AppSettings.Get("Name");
                string zebraPrint = ConfigurationManager.AppSettings.Get("PrintToZebra");
                string zebraCode = ConfigurationManager.AppSettings.Get("ZebraCode");
                string runScanning = ConfigurationManager.AppSettings.Get("Scanning");
                string rootImageDirectory = ConfigurationManager.AppSettings.Get("ScanningDir");

                

                // A blank interval becomes "10". The same string is parsed as a double for
                // printing and as an int for scanning, so "2.5" works for the first but makes
                // Convert.ToInt32 throw FormatException, which the catch turns into false.
                if (string.IsNullOrWhiteSpace(retryInterval))
                {
                    retryInterval = "10";
                }


                 Console.WriteLine("2");
                _webApiHost = WebApp.Start<WebApiStartup>(webApiUrl);
                Console.WriteLine("3");

                this.printClient = PrintingClient.CreateSingletonObj(new Model.Configuration()
                {
                    Name = name,
                    baseAddress = webSocketUrl,
                    interval = Convert.ToDouble(retryInterval),
                    RootImageDirectory = rootImageDirectory,
                    printToZerbra = zebraPrint,
                    zerbaCode = zebraCode

                },false);

                // When the print client fails, the error is logged and false is returned without
                // throwing, and the web host started above is left running.
                if (!this.printClient.Start(out errorMessage))
                {
                    Console.WriteLine("3");

                    LogWriter.Instance.WriteToLog(string.Format("Print Client failed to start - {0}", errorMessage));
                    return false;
                }

                Console.WriteLine("4");

                //SCANNING
                if (!string.IsNullOrEmpty(runScanning) && runScanning.ToUpper().StartsWith("Y"))
                {

                    // Reached only when the "Scanning" setting starts with Y in any case, such as
                    // "yes" or "Y".
                    Console.WriteLine("5");
                    scanningClient = ScanningClient.CreateSingletonObj(new ScanningConfiguration()
                    {
                       
                        Interval = Convert.ToInt32(retryInterval)
                    },false);

                    Console.WriteLine("6");
                    // The upload handler is attached only after the scanning client has started.
                    if (scanningClient.Start(out errorMessage))
                    {
                        scanningClient.DocumentRecieved += ScanningClient_DocumentRecieved;
                    }
                    else
                    {
                        Console.WriteLine("7");
                        throw new Exception(errorMessage);
                    }

                }

                return true;

            }
            catch (Exception e)
            {
                Console.WriteLine("MOFO");
                // Joins the outer message with the inner exception's message, or with an empty
                // string when there is no inner exception.
                errorMessage = string.Format("{0} {1}", e.Message, e.InnerException?.ToString() != null ? e.InnerException.Message : string.Empty);
                return false;
            }
        }

        /// <summary>
        /// Forwards each scanned document's barcode and data to the print client. No exception
        /// leaves this handler. If the upload call throws before setting errorMessage, the logged
        /// text is empty.
        /// </summary>
        private void ScanningClient_DocumentRecieved(object sender, DocumentRecievedEventArgs e)
        {
            string errorMessage = string.Empty;
            try
            {
               

                if (!this.printClient.UploadScannedDocument(e.DocumentBarCode, "PIH", e.DocumentData, out errorMessage))
                {
                    LogWriter.Instance.WriteToLog(errorMessage);
                }

            }
            catch (Exception)
            {
                LogWriter.Instance.WriteToLog(errorMessage);
            }
        }

        /// <summary>
        /// Must be called after a successful Start, which assigns the host and client. Any
        /// exception from disposing is returned as false with its message.
        /// </summary>
        public bool Stop(out string errorMessage)
        {

            try
            {
                errorMessage = string.Empty;
                _webApiHost.Dispose();
                this.printClient.Dispose();
                return true;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }
        }
    }
}
