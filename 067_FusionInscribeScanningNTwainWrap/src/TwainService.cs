/*
 * Runs a local named-pipe server that passes text requests from one client at a time to a shared
 * TwainController and sends back either a UTF-8 reply or a binary stream of scanned images.
 * InitializePipe loops: it creates a message-mode pipe instance, takes a machine-wide named mutex
 * through AcquireNamedPipeMutex, waits for a client, then reads requests until the client leaves,
 * an error occurs, cancellation is requested or Shutdown arrives. StartScan is dispatched through
 * ProcessCommandForImages and answered with a length-prefixed image frame. Other requests go
 * through ProcessCommand, which splits off data after '!' and filters the command with
 * CleanCommand before matching it. The one TwainController serves every connection and is disposed
 * once the outer loop finishes.
 */
using Fusion.Inscribe.Scanning.Common;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Fusion.Inscribe.Scanning.NTwainWrapper
{
    public class TwainService
    {
        #region Constants

        /// <summary>
        /// Used for both pipe buffer sizes and the per-read array, so a request longer than 65536
        /// bytes arrives over several reads, and each of those reads is handled as its own request.
        /// </summary>
        const int BufferSize = 65536;

        #endregion

        #region Private Declarations

        /// <summary>
        /// Machine-wide mutex (Global prefix), owned from before the wait for a client until that
        /// pipe instance is torn down, so only one process serves the pipe at a time.
        /// </summary>
        private static readonly Mutex _namedPipeMutex = new Mutex(false, @"Global\MyNamedPipeServerMutex");
        private static NamedPipeServerStream pipeServer = null;
        /// <summary>
        /// Reassigned from LoggerHelper.Instance() on every log call rather than cached once.
        /// </summary>
        private static LoggerHelper _logger;

        #endregion

        #region Generic functions

        public static void LogError(Exception ex, string message)
        {
            _logger = LoggerHelper.Instance();
            _logger.WriteLog(LogLevel.Error, ex, message);
        }

        public static void LogError(string message)
        {
            _logger = LoggerHelper.Instance();
            _logger.WriteLog(LogLevel.Error, message);
        }

        public static void LogDebug(string message)
        {
            _logger = LoggerHelper.Instance();
            _logger.WriteLog(LogLevel.Debug, message);
        }

        #endregion

        #region Service functions

        /// <summary>
        /// Each outer pass serves one client on a fresh pipe instance, because
        /// maxNumberOfServerInstances is 1 and the instance is disposed in finally before the next
        /// is created. Errors inside a request end only that client's session, while errors at
        /// connection level end the whole server with OperationCanceledException.
        /// </summary>
        public static async Task InitializePipe(CancellationToken cancellationToken)
        {
            TwainController twainController = new TwainController();
            bool pipeServerRunning = true;
            LogDebug("Named pipe server started.");

            var security = new PipeSecurity();
            // Windows evaluates deny entries before allow entries, so network logons are refused
            // even though they are also authenticated users; local authenticated users get read
            // and write access only.
            security.AddAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.NetworkSid, null),
                                                  PipeAccessRights.FullControl, AccessControlType.Deny));
            security.AddAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null),
                                                  PipeAccessRights.ReadWrite, AccessControlType.Allow));

            while (pipeServerRunning && !cancellationToken.IsCancellationRequested)
            {
                // Message mode lets one ReadAsync return one client write as a unit;
                // PipeOptions.Asynchronous lets the async wait, read and write calls run
                // overlapped.
                var pipeServer = new NamedPipeServerStream(
                    "TwainServicePipe",
                    PipeDirection.InOut,
                    maxNumberOfServerInstances: 1,
                    transmissionMode: PipeTransmissionMode.Message,
                    options: PipeOptions.Asynchronous,
                    inBufferSize: BufferSize,
                    outBufferSize: BufferSize,
                    pipeSecurity: security);

                // Stays null if acquisition never completes, which is why the finally block checks
                // it before signalling.
                ManualResetEventSlim mutexRelease = null;
                try
                {
                    // Blocks until the mutex is owned, so while another process holds it this pass
                    // never begins waiting for a client.
                    mutexRelease = AcquireNamedPipeMutex();
                    LogDebug("Named pipe server waiting for connection...");
                    // Cancellation here throws OperationCanceledException, which the outer handler
                    // catches.
                    await pipeServer.WaitForConnectionAsync(cancellationToken).ConfigureAwait(false);
                    LogDebug("Client connected.");

                    while (pipeServer.IsConnected && !cancellationToken.IsCancellationRequested)
                    {
                        try
                        {
                            var buffer = new byte[BufferSize];
                            int bytesRead = await pipeServer.ReadAsync(buffer, 0, buffer.Length, cancellationToken);

                            // A zero-byte read means the client closed its end of the pipe.
                            if (bytesRead == 0)
                            {
                                LogDebug("Client disconnected.");
                                // Client disconnected
                                break;
                            }

                            // Trim drops surrounding whitespace such as a trailing newline, so
                            // "StartScan\r\n" still matches below.
                            var request = Encoding.UTF8.GetString(buffer, 0, bytesRead).Trim();
                            LogDebug($"Received request: {request}");

                            if (request.Equals("StartScan", StringComparison.OrdinalIgnoreCase))
                            {
                                // Reply frame: a 4-byte image count, then a 4-byte length before
                                // each image's bytes, in BitConverter's machine byte order. For
                                // example, two images of 1000 and 2000 bytes send 4+4+1000+4+2000
                                // = 3012 bytes.
                                var list = await ProcessCommandForImages(request, twainController);
                                var countBytes = BitConverter.GetBytes(list.Count);
                                await pipeServer.WriteAsync(countBytes, 0, countBytes.Length, cancellationToken);

                                foreach (var imageStream in list)
                                {
                                    // Each stream is disposed right after it is written, so the
                                    // list cannot be reused after this loop.
                                    using (imageStream)
                                    {
                                        imageStream.Position = 0;
                                        var imageBytes = imageStream.ToArray();
                                        var lengthBytes = BitConverter.GetBytes(imageBytes.Length);

                                        await pipeServer.WriteAsync(lengthBytes, 0, lengthBytes.Length, cancellationToken);
                                        await pipeServer.WriteAsync(imageBytes, 0, imageBytes.Length, cancellationToken);
                                    }
                                }

                                await pipeServer.FlushAsync(cancellationToken);
                            }
                            else if (request.Equals("Shutdown", StringComparison.OrdinalIgnoreCase))
                            {
                                // Ends the outer loop once this client is disconnected; nothing is
                                // written back for Shutdown.
                                pipeServerRunning = false;
                                break;
                            }
                            else
                            {
                                // Every other request, unknown ones included, gets one UTF-8 text
                                // reply with no length prefix, and message mode marks where it
                                // ends.
                                var response = await ProcessCommand(request, twainController);
                                LogDebug($"Sending response: {response}");
                                var responseBuffer = Encoding.UTF8.GetBytes(response);

                                await pipeServer.WriteAsync(responseBuffer, 0, responseBuffer.Length, cancellationToken);
                                await pipeServer.FlushAsync(cancellationToken);
                            }

                        }
                        catch (IOException ioEx)
                        {
                            // Handle I/O-related errors, potentially log and break out of the loop
                            LogError($"I/O Error: {ioEx.Message}");
                            // Leaves the request loop; the client is then disconnected and the
                            // outer loop builds a new pipe instance.
                            break;
                        }
                        catch (Exception ex)
                        {
                            // Log the error and break out of the loop, allowing the server to accept new connections
                            LogError($"Error: {ex.Message}");
                            break;
                        }
                    }

                    // Disconnect client and wait for a new connection
                    await HandleDisconnection(pipeServer);
                }
                catch (OperationCanceledException)
                {
                    // Handle cancellation gracefully
                    LogDebug("Pipe server operation cancelled.");
                    // Throws a new exception so the finally block runs and then InitializePipe
                    // exits instead of accepting another client.
                    throw new OperationCanceledException(); // Exit the loop when the service is stopping
                }
                catch (Exception ex)
                {
                    LogError($"Error on pipe connection: {ex}");
                    // Any other connection-level error is also turned into
                    // OperationCanceledException; the original survives only in the log.
                    throw new OperationCanceledException(); // Exit the loop when the service is stopping
                }
                finally
                {
                    // Setting the event lets the owner thread release the mutex, and disposing the
                    // stream frees the pipe name for the next pass.
                    mutexRelease?.Set();
                    pipeServer?.Dispose();
                }
            }

            twainController.Dispose();
            LogDebug("Named pipe server stopped.");
        }

        /// <summary>
        /// Takes the mutex on a dedicated thread that also releases it once the returned event is set,
        /// so the release does not depend on which thread the async method resumes on.
        /// </summary>
        private static ManualResetEventSlim AcquireNamedPipeMutex()
        {
            // The caller waits on acquired until ownership exists. The release event is returned
            // to the caller and later disposed by the owner thread, so the caller should only Set
            // it.
            var acquired = new ManualResetEventSlim(false);
            var release = new ManualResetEventSlim(false);
            var owner = new Thread(() =>
            {
                try
                {
                    // No timeout is given, so this thread waits as long as another process owns
                    // the mutex.
                    _namedPipeMutex.WaitOne();
                }
                catch (AbandonedMutexException)
                {
                    // Ownership is still granted when the previous owner was abandoned.
                }
                acquired.Set();
                release.Wait();
                // ReleaseMutex must run on the owning thread, which is why this thread stays
                // parked on release until the caller signals.
                _namedPipeMutex.ReleaseMutex();
                release.Dispose();
            }) { IsBackground = true };
            owner.Start();
            acquired.Wait();
            acquired.Dispose();
            return release;
        }

        /// <summary>
        /// Disconnects only if the client is still connected; failures are logged and swallowed so
        /// the caller goes on to dispose the instance.
        /// </summary>
        private static async Task HandleDisconnection(NamedPipeServerStream _namedPipeServerStream)
        {
            try
            {
                LogDebug("Handling client disconnection.");
                if (_namedPipeServerStream.IsConnected)
                {
                    _namedPipeServerStream.Disconnect();
                }
            }
            catch (Exception ex)
            {
                LogError($"Error handling client disconnection: {ex.Message}");
            }
        }

        /// <summary>
        /// Uses the text before the first ':' after CleanCommand; only an exact, case-sensitive
        /// "StartScan" reaches the scanner, and anything else or any exception yields null.
        /// </summary>
        private static async Task<List<MemoryStream>> ProcessCommandForImages(string command, TwainController _twainController)
        {
            try
            {
                // Split the command to check for unnecessary parameters.
                var commandParts = command.Split(':');

                // Sanitize the main command.
                var sanitizedCommand = CleanCommand(commandParts[0]);

                switch (sanitizedCommand)
                {
                    case "StartScan":
                        return await _twainController.StartScan();

                    default:
                        return null;
                }
            }
            catch (Exception ex)
            {
                // Log other unexpected errors.
                LogError($"Error: {ex}");
                return null;
            }
        }

        /// <summary>
        /// Requests take the form Command!data: text before the first '!' is filtered and matched
        /// case-sensitively, and text after it up to any second '!' is passed unfiltered. For
        /// example, "SetDepthSettings!8" calls SetDepthSettings(8), while "GetDeviceList" leaves
        /// data empty.
        /// </summary>
        private static async Task<string> ProcessCommand(string command, TwainController _twainController)
        {
            try
            {
                // Split the command to check for unnecessary parameters.
                var commandParts = command.Split('!');

                // Sanitize the main command.
                var sanitizedCommand = CleanCommand(commandParts[0]);
                string data = string.Empty;
                if (commandParts.Length > 1)
                {
                    data = commandParts[1];
                }

                LogDebug($"Command recieved: {sanitizedCommand}");

                switch (sanitizedCommand)
                {
                    case "GetDeviceList":
                        var deviceList = await _twainController.GetDeviceList();
                        // List results are sent as one comma-joined string, for example "A,B" for
                        // two devices.
                        return string.Join(",", deviceList);

                    case "GetTwainState":
                        return (await _twainController.GetTwainState()).ToString();

                    case "ConnectToSource":
                        return await _twainController.ConnectToSource(data);

                    case "GetPaperSizes":
                        var paperSizes = await _twainController.GetPaperSizes();
                        return string.Join(",", paperSizes);

                    case "SetPaperSizes":
                        // int.Parse throws on empty or non-numeric data, and the catch below turns
                        // that into the reply text.
                        _twainController.SetPaperSize(int.Parse(data));
                        return "Complete";

                    case "GetDPISettings":
                        var dpiSettings = await _twainController.GetDPISettings();
                        return string.Join(",", dpiSettings);

                    case "SetDPISettings":
                        _twainController.SetDPISettings(data);
                        return "Complete";

                    case "GetDepthSettings":
                        var depthSettings = await _twainController.GetDepthSettings();
                        return string.Join(",", depthSettings);

                    case "SetDepthSettings":
                        _twainController.SetDepthSettings(int.Parse(data));
                        return "Complete";

                    case "SetDuplexScanning":
                        _twainController.SetDuplexScanning(data);
                        return "Complete";

                    case "SetDiscardBlankPages":
                        _twainController.SetDiscardBlankPages(data);
                        return "Complete";

                    case "Shutdown":
                        return "Server is shutting down.";
                    default:
                        return "Invalid command";
                }
            }
            catch (Exception ex)
            {
                // Log other unexpected errors.
                LogError($"Error: {ex}");
                // The client receives the exception message as an ordinary text reply, in the same
                // format as a normal response.
                return ex.Message; 
            }

        }

        private static string CleanCommand(string dirtyCommand)
        {
            // Only letters, digits, whitespace, colons and commas are kept.
            StringBuilder sb = new StringBuilder();

            foreach (char ch in dirtyCommand)
            {
                // IsLetterOrDigit accepts any Unicode letter or digit. Because ':' is kept,
                // "GetTwainState:x" stays as it is and fails to match, while "GetDeviceList;"
                // becomes "GetDeviceList".
                if (char.IsLetterOrDigit(ch) || char.IsWhiteSpace(ch) || ch == ':' || ch == ',')
                {
                    sb.Append(ch);
                }
            }

            return sb.ToString();
        }

        #endregion
    }
}
