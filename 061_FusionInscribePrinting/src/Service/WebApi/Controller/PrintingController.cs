/*
 * Exposes HTTP endpoints that drive the shared PrintingClient. GET reports the connection status,
 * POST starts, stops or uploads depending on the request Type, and PUT rebuilds the client with a
 * new server address and name and saves both to the application's config file. Every action reads
 * PrintingClient.Instance, so the client must exist before the first request. Exceptions are
 * caught and turned into an empty WebApiResponse rather than an HTTP error.
 */
using System;
using System.Configuration;
using System.Web.Http;
using Fusion.Inscribe.Printing.API;
using Fusion.Inscribe.Printing.Model;
using Fusion.Logging;

namespace Fusion.Inscribe.Printing.Service.WebApi.Controller
{
    public class PrintingController : ApiController
    {
        // GET: api/Printing
        public WebApiResponse Get()
        {
            PrintingClient printingClient = PrintingClient.Instance;

            return printingClient.Status();
        }

        // POST: api/Printing
        public WebApiResponse Post([FromBody] WebApiRequest value)
        {
            string errorMessage = string.Empty;

            try
            {
                if (value.Type == "Start")
                {
                    PrintingClient printingClient = PrintingClient.Instance;

                    // The response is empty whether or not the connection came up; a GET shows the
                    // resulting status.
                    printingClient.Start(out errorMessage);

                    return new WebApiResponse();
                }

                if (value.Type == "Stop")
                {
                    PrintingClient printingClient = PrintingClient.Instance;

                    if (!printingClient.Stop(out errorMessage))
                    {
                        return new WebApiResponse();
                    }

                    return new WebApiResponse { Status = "Stopped" };
                }

                if (value.Type == "Config")
                {
                    // Config requests get an empty response; reconfiguration goes through PUT.
                    return new WebApiResponse();
                }

                if (value.Type == "Upload")
                {
                    string documentType = value.DocumentType;
                    // The barcode data serves as the document reference that UploadScannedDocument
                    // joins to the document type.
                    string documentReference = value.BarcodeData;
                    string documentData = value.Data;

                    PrintingClient printingClient = PrintingClient.Instance;

                    if (!printingClient.UploadScannedDocument(documentReference, documentType, documentData, out errorMessage))
                    {
                        // Success and failure are signalled by the Status strings 200 and 400
                        // inside a normal response body.
                        return new WebApiResponse { Status = "400", Message = errorMessage };
                    }

                    return new WebApiResponse { Status = "200", Message = "Upload Complete" };
                }

                return new WebApiResponse();
            }
            catch (Exception ex)
            {
                return new WebApiResponse();
            }
        }

        // PUT: api/Printing
        public WebApiResponse Put([FromBody] WebApiRequest value)
        {
            string errorMessage = string.Empty;

            try
            {
                PrintingClient printingClient = PrintingClient.Instance;

                // Stopping first, and only when connected, closes the old socket cleanly, which
                // keeps its close handler from starting the retry timer. A failed stop aborts the
                // update.
                if ((printingClient.Status().Status == "Connected") && (!printingClient.Stop(out errorMessage)))
                {
                    throw new Exception(errorMessage);
                }

                // force = true replaces the singleton. The retry interval comes from the
                // RetryInterval app setting, while the address and name come from the request
                // body.
                printingClient = PrintingClient.CreateSingletonObj(new Printing.Model.Configuration { baseAddress = value.Config.baseAddress, Name = value.Config.Name, interval = Convert.ToDouble(ConfigurationManager.AppSettings.Get("RetryInterval")) } ,true);

                
                // Saves the new address and name to the config file; the client built above
                // already uses them in memory.
                AddUpdateAppSettings("WebSocketURL", value.Config.baseAddress);
                AddUpdateAppSettings("Name", value.Config.Name);

                if (!printingClient.Start(out errorMessage))
                {
                    // A failed connect lands in the catch, so the caller gets an empty response,
                    // but the new settings stay saved and in use.
                    throw new Exception(errorMessage);
                }

                return new WebApiResponse();
            }
            catch (Exception ex)
            {
                return new WebApiResponse();
            }
        }

        // DELETE: api/Printing/5
        public void Delete(int id)
        {
        }

        // Add Update the value of app settings

        static void AddUpdateAppSettings(string key, string value)
        {
            try
            {
                // Opens the executable's own config file, adds or overwrites the key, and saves
                // only modified sections. RefreshSection then makes
                // ConfigurationManager.AppSettings return the new value in this process. Only
                // ConfigurationErrorsException is caught here; other exceptions reach the caller's
                // catch.
                var configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                var settings = configFile.AppSettings.Settings;
                if (settings[key] == null)
                {
                    settings.Add(key, value);
                }
                else
                {
                    settings[key].Value = value;
                }
                configFile.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
            }
            catch (ConfigurationErrorsException ex)
            {
                Console.WriteLine("Error writing app settings");
            }
        }
    }
}
