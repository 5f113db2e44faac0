/*
 * Talks to a server over one websocket-sharp connection using JSON messages. Each request gets a
 * new GUID as its ID and a client name built from the machine name. Replies arrive in OnMessage,
 * which stores the parsed result in the matching public property and then raises the matching
 * event with the reply's ID, so callers pair replies with requests by ID. ValidateDocumentAsync
 * wraps that pattern in a task, while the other requests return at once and leave the caller to
 * wait for the event. Connection failures are logged rather than thrown, and CheckWebSocketStatus
 * reconnects when the link is down or the URL has changed.
 */
using System;
using System.Windows.Forms;
using Fusion.Inscribe.Printing.Model;
using Fusion.Inscribe.Scanning.Common;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using WebSocketSharp;


namespace Fusion.Inscribe.Scanning.Console.Helpers
{
    public class WebAPI
    {
        /// <summary>
        /// Replaced on each connect attempt; null only until the first one.
        /// </summary>
        private WebSocket _webSocketServer = null;

        /// <summary>
        /// Shared by all instances and set outside this class. It is started on an unclean close to
        /// drive reconnection, and nothing happens while it is null.
        /// </summary>
        public static System.Windows.Forms.Timer _timer;
        private LoggerHelper loggerHelper = new LoggerHelper();

        public event EventHandler ValidationComplete;
        public event EventHandler UploadComplete;
        public event EventHandler MetadataComplete;
        public event EventHandler ErrorComplete;
        public event EventHandler X3FoldersComplete;

        /// <summary>
        /// These four properties hold only the latest reply of each kind. A handler should read
        /// them when its event fires, because the next reply overwrites them.
        /// </summary>
        public ValidationResponse validationResponse { get; set; }
        public UploadResponse uploadResponse { get; set; }
        public DocumentTypesResponse metadataResponse { get; set; }
        public X3FoldersResponse x3FoldersResponse { get; set; }
        public bool IsConnected
        {
            get { return _webSocketServer != null && _webSocketServer.IsAlive; }
        }

        /// <summary>
        /// Never throws for a bad URL or an unreachable server, since WebSocketConnect logs its
        /// errors; check IsConnected afterwards.
        /// </summary>
        public WebAPI(string url)
        {
            WebSocketConnect(url);
        }

        private void WebSocketConnect(string url)
        {
            string errorMessage = string.Empty;
            try
            {
                // The events are wired before Connect so the open, error and close of this attempt
                // are all seen.
                _webSocketServer = new WebSocketSharp.WebSocket(url);
                _webSocketServer.Log.Level = WebSocketSharp.LogLevel.Debug;
                // Socket debug output goes to the WebSocketLogFile app setting, or to the fixed
                // default path when that setting is missing.
                _webSocketServer.Log.File = System.Configuration.ConfigurationManager.AppSettings.Get("WebSocketLogFile") ?? @"C:\Logs\wslog.txt";


                _webSocketServer.OnOpen += OnOpen;
                _webSocketServer.OnClose += OnClose;
                _webSocketServer.OnError += OnError;
                _webSocketServer.OnMessage += OnMessage;

                // Connect blocks until the handshake finishes or fails.
                _webSocketServer.Connect();

                // The server is told this client's name right after connecting; if that send
                // fails, the error text is only logged.
                SendClientInformation(out errorMessage);
            }
            catch (Exception ex)
            {
                LogError(ex, $"Exception. Web socket has failed. URL: {url} Exception in WebSocketConnect method");
            }
        }

        /// <summary>
        /// Exceptions from logging or from subscribers are swallowed so they can't escape into the
        /// socket library. Subscribers receive the socket's own ErrorEventArgs here, not
        /// ErrorCompleteEventArgs.
        /// </summary>
        void OnError(object sender, ErrorEventArgs e)
        {
            try
            {
                LogError(e.Message);
                ErrorComplete?.Invoke(this, e);
            }
            catch { }
        }

        void OnClose(object sender, CloseEventArgs e)
        {
            try
            {
                LogDebug("The web socket server closed the connection.");
                // Only an unclean close starts the shared timer; a close that completed the
                // closing handshake doesn't start reconnection.
                if (!e.WasClean)
                {
                    LogDebug("Not clean so auto reconnect has started");
                    if (_timer != null)
                        _timer.Start();
                }
                else
                {
                    LogDebug("Clean so auto reconnect has not started");
                }
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception. Web socket has failed. Exception in OnClose method");
            }
        }

        void OnOpen(object sender, EventArgs e)
        {
            LogDebug("Connection opened with web socket server.");
        }

        /// <summary>
        /// The reply's Type picks which property to fill and which event to raise. The property is
        /// set before the event, so handlers can read it, and unknown types are only logged.
        /// </summary>
        void OnMessage(object sender, MessageEventArgs e)
        {
            // Get the details of the server response
            PrintResponse serverResp = JsonConvert.DeserializeObject<PrintResponse>(e.Data);

            //Respond to the event type
            switch (serverResp.Type)
            {
                case "Validate":
                    // Success is always true for a received reply; isValid carries the server's
                    // verdict.
                    validationResponse = new ValidationResponse()
                    {
                        Success = true,
                        isValid = serverResp.Valid
                    };
                    OnValidationComplete(new ValidationCompleteEventArgs()
                    {
                        ID = serverResp.ID,
                        isValid = serverResp.Valid
                    });
                    break;
                case "Upload":
                    uploadResponse = new UploadResponse()
                    {
                        Success = true,
                        isValid = serverResp.Valid
                    };
                    OnUploadComplete(new UploadCompleteEventArgs()
                    {
                        ID = serverResp.ID,
                        isValid = serverResp.Valid
                    });
                    break;
                case "Metadata":
                    // Metadata replies carry the document type fields, and no validity flag is
                    // passed on.
                    metadataResponse = new DocumentTypesResponse()
                    {
                        DocTypes = serverResp.DocTypeFields
                    };
                    OnMatadataComplete(new MetadataCompleteeEventArgs()
                    {
                        ID = serverResp.ID
                    });
                    break;
                case "X3Folders":
                    x3FoldersResponse = new X3FoldersResponse()
                    {
                        X3Folders = serverResp.X3FolderFields
                    };
                    OnX3FoldersComplete(new X3FoldersCompleteEventArgs()
                    {
                        ID = serverResp.ID
                    });
                    break;
                default:
                    this.LogDebug("Invalid message recieved");
                    break;
            }
        }

        /// <summary>
        /// Announces this client with an Initialization message. Returns false and the exception
        /// text when sending throws.
        /// </summary>
        public bool SendClientInformation(out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                PrintInitializationResponse iResp = new PrintInitializationResponse();

                iResp.Type = "Initialization";
                iResp.Name = Environment.MachineName + "_SCAN_CLIENT";

                _webSocketServer.Send(JsonConvert.SerializeObject(iResp));

                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                LogError(ex, "Exception. Web socket has failed. Exception in SendClientInformation method.");
                return false;
            }
        }

        /// <summary>
        /// True means the request was sent, not that the types arrived. They come later in
        /// metadataResponse, signalled by MetadataComplete.
        /// </summary>
        public bool GetDocumentTypes()
        {
            PrintResponse resp = new PrintResponse();
            try
            {
                if (_webSocketServer != null && _webSocketServer.IsAlive)
                {
                    resp.ID = Guid.NewGuid().ToString();
                    resp.Type = "Metadata";
                    resp.ClientName = Environment.MachineName + "_SCAN_CLIENT";

                    _webSocketServer.Send(JsonConvert.SerializeObject(resp));
                    return true;
                }
                else
                {
                    LogDebug("Failed to get document types. Method GetDocumentTypes. URL: " + _webSocketServer?.Url.ToString() + ". IsAlive: " + _webSocketServer?.IsAlive.ToString());
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception has occured when fetching document types. Exception in GetDocumentTypes method. URL: " + _webSocketServer?.Url.ToString() + ". IsAlive: " + _webSocketServer?.IsAlive.ToString());
                return false;
            }
        }

        /// <summary>
        /// Follows the same pattern as GetDocumentTypes, with the folders arriving in
        /// x3FoldersResponse and signalled by X3FoldersComplete. Nothing is logged when the socket
        /// is down.
        /// </summary>
        public bool GetX3Folders()
        {
            PrintResponse resp = new PrintResponse();
            try
            {
                if (_webSocketServer != null && _webSocketServer.IsAlive)
                {
                    resp.ID = Guid.NewGuid().ToString();
                    resp.Type = "X3Folders";
                    resp.ClientName = Environment.MachineName + "_SCAN_CLIENT";

                    _webSocketServer.Send(JsonConvert.SerializeObject(resp));
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception occured when trying to fetch X3 folders. Exception in GetX3Folders method.");

                return false;
            }
        }

        /// <summary>
        /// The task completes when the Validate reply carrying this request's ID arrives. If none
        /// arrives, the task never completes, because there is no timeout.
        /// </summary>
        public System.Threading.Tasks.Task<ValidationResponse> ValidateDocumentAsync(string documentRef, string documentType)
        {
            var tcs = new System.Threading.Tasks.TaskCompletionSource<Printing.Model.ValidationResponse>();

            Printing.Model.PrintResponse resp = new Printing.Model.PrintResponse();
            try
            {
                resp.ID = Guid.NewGuid().ToString();
                resp.Type = "Validate";
                // Type and reference are joined with "~~", so type "Invoice" and reference "INV-1"
                // are sent as "Invoice~~INV-1".
                resp.DocumentName =  documentType + "~~" + documentRef;
                resp.ClientName = Environment.MachineName + "_SCAN_CLIENT";

                if (_webSocketServer != null && _webSocketServer.IsAlive)
                {
                    // A new handler is added on every call and never removed. Each later
                    // ValidationComplete also fires the handlers of earlier calls, which ignore
                    // replies whose ID does not match their own request.
                    ValidationComplete += (a, b) =>
                    {
                        var args = b as ValidationCompleteEventArgs;
                        if (args != null && args.ID == resp.ID)
                            tcs.TrySetResult(validationResponse);
                    };

                    _webSocketServer.Send(JsonConvert.SerializeObject(resp));
                }
                else
                {
                    // When offline, the task completes at once with Success true, isValid false
                    // and an explanatory message, so callers don't wait.
                    ValidationResponse val = new ValidationResponse()
                    {
                        Success = true,
                        isValid = false,
                        Message = "Not connected to Inscribe server. Unable to validate."
                    };
                    tcs.SetResult(val);
                }
            }
            catch(Exception ex)
            {
                LogError(ex, "Exception occured when validating documents. Exception in ValidateDocumentAsync method.");
                // A failure while building or sending completes the task with Success false and
                // the exception text.
                tcs.SetResult(new ValidationResponse()
                {
                    Success = false,
                    isValid = false,
                    Message = ex.Message
                });
            }

            return tcs.Task;
        }

        /// <summary>
        /// Returns the request ID so the caller can match the later UploadComplete event; an empty
        /// string means the request wasn't sent. The file data travels in the request's Message
        /// field.
        /// </summary>
        public string UploadDocument(Printing.Model.Document document, string fileData, string metaData, string folder)
        {
            PrintResponse resp = new PrintResponse();
            LogDebug("Starting upload");
            string id =  Guid.NewGuid().ToString();
            try
            {
                resp.ID = id;
                resp.Type = "Upload";
                resp.Document = document;
                resp.Message = fileData;
                resp.ClientName = Environment.MachineName + "_SCAN_CLIENT";
                resp.UserName = Environment.UserName;
                resp.MetadataFields = metaData;
                resp.Folder = folder;
                if (_webSocketServer.IsAlive)
                {
                    LogDebug("Error occured on document upload. Exception in UploadDocument method. MetadataFields: " + resp.MetadataFields + ". Folder: " + folder);
                    _webSocketServer.Send(JsonConvert.SerializeObject(resp));
                }
                else
                {
                    LogDebug("Error occured on upload: web socket not alive. Error in UploadDocument method");
                    return string.Empty;
                }

                return id;
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception uploading document(s). Exception in UploadDocument method.");
                // Besides being logged, a failure is shown to the user in a message box before an
                // empty string is returned.
                MessageBox.Show(@"Error uploading document(s)", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Reconnects when there is no socket, when it is not alive or when it points at another
        /// URL, then reports "Connected" or "Disconnected"; any exception gives "Connection Error".
        /// fromTimer and currentAddress are only written to the error log. For example, a live
        /// socket already on url is left alone and reports "Connected".
        /// </summary>
        public WebApiResponse CheckWebSocketStatus(string url, bool fromTimer, string currentAddress)
        {
            try
            {
                if (_webSocketServer != null)
                {
                    bool isAlive = _webSocketServer.IsAlive;
                    Uri uri = _webSocketServer.Url;

                    //If no connection,try connected...
                    if (!isAlive || !uri.Equals(url))
                    {
                        WebSocketConnect(url);

                        // IsAlive is read again because WebSocketConnect replaced the socket.
                        isAlive = _webSocketServer.IsAlive;
                    }

                    return new WebApiResponse()
                    {
                        Status = isAlive ? "Connected" : "Disconnected",
                    };
                }
                else
                {
                    WebSocketConnect(url);

                    bool isAlive = _webSocketServer.IsAlive;
                    return new WebApiResponse()
                    {
                        Status = isAlive ? "Connected" : "Disconnected",
                    };
                }
            }
            catch(Exception ex)
            {
                LogError(ex, $"Exception when checking web socket connection. Exception in CheckWebSocketStatus method. URL: {url}, fromTimer: {fromTimer}, currentAddress: {currentAddress}");

                return new WebApiResponse()
                {
                    Status = "Connection Error",
                };
            }
        }

        #region Logging
        private void LogError(Exception ex, string message)
        {
            // Each call fetches the shared logger from LoggerHelper.Instance and stores it in the
            // field, replacing the instance created with this object.
            loggerHelper = LoggerHelper.Instance();
            loggerHelper.WriteLog(Microsoft.Extensions.Logging.LogLevel.Error, ex, message);
        }

        private void LogError(string message)
        {
            loggerHelper = LoggerHelper.Instance();
            loggerHelper.WriteLog(Microsoft.Extensions.Logging.LogLevel.Error, message);
        }

        private void LogDebug(string message)
        {
            loggerHelper = LoggerHelper.Instance();
            loggerHelper.WriteLog(Microsoft.Extensions.Logging.LogLevel.Debug, message);
        }
        #endregion

        #region Event Invocation

        /// <summary>
        /// Public so other code can raise ErrorComplete with an ErrorCompleteEventArgs; nothing in
        /// this class calls it.
        /// </summary>
        public void OnErrorComplete(ErrorCompleteEventArgs e)
        {
            ErrorComplete?.Invoke(this, e);
        }

        private void OnValidationComplete(ValidationCompleteEventArgs a)
        {
            ValidationComplete?.Invoke(this, a);
        }

        private void OnUploadComplete(UploadCompleteEventArgs a)
        {
            UploadComplete?.Invoke(this, a);
        }

        private void OnMatadataComplete(MetadataCompleteeEventArgs a)
        {
            MetadataComplete?.Invoke(this, a);
        }

        private void OnX3FoldersComplete(X3FoldersCompleteEventArgs a)
        {
            X3FoldersComplete?.Invoke(this, a);
        }
        #endregion
    }

    /// <summary>
    /// Message has an internal setter, so only code in this assembly can fill it.
    /// </summary>
    public class ErrorCompleteEventArgs : EventArgs
    {
        public string Message { get; internal set; }
    }

    /// <summary>
    /// ID echoes the request ID, and ValidateDocumentAsync handlers compare against it.
    /// </summary>
    public class ValidationCompleteEventArgs : EventArgs
    {
        public string ID { get; set; }
        public bool isValid { get; set; }
        public string Message { get; internal set; }
    }

    public class UploadCompleteEventArgs : EventArgs
    {
        public string ID { get; set; }
        public bool isValid { get; set; }
    }
    public class MetadataCompleteeEventArgs : EventArgs
    {
        public string ID { get; set; }
    }

    public class X3FoldersCompleteEventArgs : EventArgs
    {
        public string ID { get; set; }
    }

}
