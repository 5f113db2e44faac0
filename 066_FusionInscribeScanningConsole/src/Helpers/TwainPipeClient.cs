/*
 * Talks to a local scanning server over the named pipe "TwainServicePipe" using a small text
 * command protocol. Commands are UTF-8 strings, with an argument after "!", as in
 * "SetDPISettings!300". Replies are single pipe messages; list replies are comma-separated, and
 * setters succeed only on "Complete". The pipe stream is static, so all instances share one
 * connection. That connection is created and connected on first use and discarded only by the
 * "Shutdown" command. Ordinary commands are serialized by a machine-wide named mutex, while
 * StartScan reads a binary reply: a 4-byte image count, then a 4-byte length and the bytes for
 * each image.
 */
using Fusion.Inscribe.Scanning.Common;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Fusion.Inscribe.Scanning.Console.Helpers
{
    public class TwainPipeClient
    {
        /// <summary>
        /// Shared by every instance; null before the first command and again after Shutdown, which
        /// makes the next command build a fresh pipe.
        /// </summary>
        private static NamedPipeClientStream pipeClient = null;
        private static string pipeName = "TwainServicePipe";
        private static Process nTwainProcess = null;
        /// <summary>
        /// Upper bound on the chunk used when reading image bytes, 64 KiB.
        /// </summary>
        private const int bufferSize = 65536;
        private static MemoryStream recievedData = null;
        private LoggerHelper loggerHelper = new LoggerHelper();
        /// <summary>
        /// The "Global\" prefix makes the mutex visible across all sessions on the machine, and
        /// false means it is created unowned.
        /// </summary>
        private static readonly Mutex _pipeMutex = new Mutex(false, @"Global\NamedPipeMutex");
        private StreamReader reader = null;
        private StreamWriter writer = null;
        private Stream stream = null;

        public TwainPipeClient() { }

        public void KillNTwainWrapper()
        {
            if (nTwainProcess != null)
            {
                nTwainProcess.Kill();
            }
        }

        /// <summary>
        /// Only text equal to "Shutdown", ignoring case, closes the pipe. Any other text is sent as
        /// an ordinary command and its reply is read.
        /// </summary>
        public void ShutdownPipe(string shutdown)
        {
            SendCommand(shutdown);
        }

        /// <summary>
        /// A reply "A,B" gives ["A","B"], and a failed command (null reply) gives an empty list. An
        /// empty reply gives a list holding one empty string.
        /// </summary>
        public async Task<List<string>> GetDeviceList()
        {
            string deviceInfo = await SendCommand("GetDeviceList");
            if (deviceInfo != null)
            {
                return deviceInfo.Split(',').ToList();
            }
            return new List<string>();
        }

        /// <summary>
        /// True only when the reply is exactly "Connected", compared case-sensitively.
        /// </summary>
        public async Task<bool> ConnectToSource(string sourceName)
        {
            var response = await SendCommand($"ConnectToSource!{sourceName}");

            if (response != null)
            {
                if (response.Equals("Connected"))
                {
                    return true;
                }
                return false;

            }
            return false;
        }

        /// <summary>
        /// The reply is parsed as a plain integer, so the server must send just digits.
        /// </summary>
        public async Task<int> GetTwainState()
        {
            var response = await SendCommand("GetTwainState");
            return int.Parse(response);
        }

        public async Task<List<string>> GetDPISettings()
        {
            string dpiInfo = await SendCommand("GetDPISettings");
            if (dpiInfo != null)
            {
                return dpiInfo.Split(',').ToList();
            }
            return new List<string>();
        }
        /// <summary>
        /// Sends the value unchanged after "!" and returns true only when the reply is exactly
        /// "Complete".
        /// </summary>
        public async Task<bool> SetDPISettings(string value)
        {
            string response = await SendCommand($"SetDPISettings!{value}");
            return response != null && response.Equals("Complete");
        }

        public async Task<bool> SetDuplexScanning(string value)
        {
            string response = await SendCommand($"SetDuplexScanning!{value}");
            return response != null && response.Equals("Complete");
        }

        public async Task<bool> SetDiscardBlankPages(string value)
        {
            string response = await SendCommand($"SetDiscardBlankPages!{value}");
            return response != null && response.Equals("Complete");
        }

        public async Task<List<string>> GetDepthSettings()
        {
            string depthInfo = await SendCommand("GetDepthSettings");
            if (depthInfo != null)
            {
                return depthInfo.Split(',').ToList();
            }
            return new List<string>();
        }

        /// <summary>
        /// The int is formatted into the command text, so 8 is sent as "SetDepthSettings!8".
        /// </summary>
        public async Task<bool> SetDepthSettings(int value)
        {
            string response = await SendCommand($"SetDepthSettings!{value}");
            return response != null && response.Equals("Complete");
        }

        public async Task<List<string>> GetPaperSizes()
        {
            string depthInfo = await SendCommand("GetPaperSizes");
            if (depthInfo != null)
            {
                return depthInfo.Split(',').ToList();
            }
            return new List<string>();
        }

        public async Task<bool> SetPaperSizes(int value)
        {
            string response = await SendCommand($"SetPaperSizes!{value}");
            return response != null && response.Equals("Complete");
        }

        /// <summary>
        /// Resolves to one stream per scanned image, each positioned at 0, or to null if anything
        /// failed.
        /// </summary>
        public async Task<List<MemoryStream>> StartScan()
        {
            return await SendCommandStartScan("StartScan");
        }

        /// <summary>
        /// Returns the decoded reply, or null on any failure. The catch swallows every exception,
        /// including the empty-command check, so callers see null rather than an exception.
        /// </summary>
        private async Task<string> SendCommand(string command)
        {
            string response = null;
            try
            {
                // Blocks with no timeout until no other thread or process holds the mutex.
                _pipeMutex.WaitOne();  // Acquire the mutex
                if (string.IsNullOrWhiteSpace(command))
                    throw new ArgumentException("Command cannot be null or empty.", nameof(command));
                if (pipeClient == null)
                {
                    pipeClient = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);  // Enable asynchronous pipe connection
                }
                LogDebug("Connecting to Twain Pipe server...");
                if (!pipeClient.IsConnected) // Enable message mode after connection
                {
                    // Waits with no timeout until the server creates the pipe. ReadMode is set
                    // only afterwards because a pipe cannot switch to message mode before it is
                    // connected.
                    await pipeClient.ConnectAsync();  // Await the asynchronous connection to the pipe server
                    // Message mode is what makes IsMessageComplete meaningful in the read loop
                    // below.
                    pipeClient.ReadMode = PipeTransmissionMode.Message;
                    LogDebug("Connected to Twain Pipe server...");
                } 
                // Shutdown is written and the pipe is closed without reading any reply. The static
                // field is then nulled so the next command reconnects.
                if (command.Equals("Shutdown", StringComparison.OrdinalIgnoreCase))  // Check if the command is to shut down the pipe
                {
                    var commandBytes = Encoding.UTF8.GetBytes(command);  // Send the command
                    await pipeClient.WriteAsync(commandBytes, 0, commandBytes.Length);  // Send asynchronously
                    await pipeClient.FlushAsync();
                    pipeClient.Close();
                    pipeClient.Dispose();
                    pipeClient = null;
                    LogDebug("Pipe client shutdown.");
                    response = "Shutdown";
                }
                else
                {
                    var commandBytes = Encoding.UTF8.GetBytes(command);
                    await pipeClient.WriteAsync(commandBytes, 0, commandBytes.Length);
                    await pipeClient.FlushAsync();
                    // Replies longer than 1024 bytes take several reads: a 2500-byte reply arrives
                    // as 1024, 1024 and 452 bytes.
                    byte[] buffer = new byte[1024]; // Create a buffer for each command read
                    using (MemoryStream messageBuffer = new MemoryStream())
                    {
                        int bytesRead;
                        do
                        {
                            bytesRead = await pipeClient.ReadAsync(buffer, 0, buffer.Length); // Read asynchronously
                            await messageBuffer.WriteAsync(buffer, 0, bytesRead);
                        }
                        while (!pipeClient.IsMessageComplete);  // Loop until message is complete

                        // Read the response from the server
                        response = Encoding.UTF8.GetString(messageBuffer.ToArray());

                        LogDebug($"Received from server: {response}");
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex, $"Error on Twain pipe connect: {ex.Message}");
            }
            finally
            {
                _pipeMutex.ReleaseMutex();  // Release the mutex when done
            }
            return response;
        }

        /// <summary>
        /// Uses the same shared pipe as SendCommand. The count and lengths are decoded with
        /// BitConverter, so they are read in the machine's byte order.
        /// </summary>
        private async Task<List<MemoryStream>> SendCommandStartScan(string command)
        {
            List<MemoryStream> imageData = new List<MemoryStream>();
            try
            {
                if (pipeClient == null)
                {
                    pipeClient = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);  // Enable asynchronous pipe connection
                }
                LogDebug("Connecting to Twain Pipe server...");
                if (!pipeClient.IsConnected) // Enable message mode after connection
                {
                    await pipeClient.ConnectAsync();  // Await the asynchronous connection to the pipe server
                    pipeClient.ReadMode = PipeTransmissionMode.Message;
                    LogDebug("Connected to Twain Pipe server...");
                }

                // Any other command returns null without writing anything to the pipe.
                if (command.Equals("StartScan", StringComparison.OrdinalIgnoreCase))  // Check if the command is to start a scan
                {
                    var commandBytes = Encoding.UTF8.GetBytes(command);  // Send the command
                    await pipeClient.WriteAsync(commandBytes, 0, commandBytes.Length);  // Send asynchronously
                    await pipeClient.FlushAsync();

                    // The count must be read in full before any image data. On a little-endian
                    // machine, the bytes 02 00 00 00 mean two images.
                    byte[] countBuffer = new byte[sizeof(int)];
                    await ReadExactlyAsync(countBuffer);
                    int imageCount = BitConverter.ToInt32(countBuffer, 0);
                    // A negative count is rejected, while zero yields an empty list.
                    if (imageCount < 0)
                        throw new InvalidDataException("Invalid image count received from Twain pipe server.");

                    for (int i = 0; i < imageCount; i++)
                    {
                        byte[] lengthBuffer = new byte[sizeof(int)];
                        await ReadExactlyAsync(lengthBuffer);
                        int dataLength = BitConverter.ToInt32(lengthBuffer, 0);
                        if (dataLength < 0)
                            throw new InvalidDataException("Invalid image length received from Twain pipe server.");

                        MemoryStream ms = await ReadImageAsync(dataLength);

                        imageData.Add(ms);
                        lengthBuffer = null;
                        ms = null;
                    }
                    return imageData;
                }
                else
                { 
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogError(ex, $"Exception occured when sending command to twain pipe client. Exception in SendCommand method. Command: {command}.");
                // On failure the images already read are dropped and the caller gets null rather
                // than a partial list.
                return null;
            }
        }

        /// <summary>
        /// Loops because one ReadAsync may return fewer bytes than asked, for example when a
        /// message boundary ends the read early. A zero-byte read means the server closed the pipe,
        /// and the resulting exception reaches the caller's catch.
        /// </summary>
        private async Task ReadExactlyAsync(byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = await pipeClient.ReadAsync(buffer, offset, buffer.Length - offset);
                if (read == 0)
                    throw new EndOfStreamException("Twain pipe closed before all data was received.");
                offset += read;
            }
        }

        /// <summary>
        /// Reads exactly length bytes in chunks of at most bufferSize. A 150000-byte image is read
        /// as 65536, 65536 and 18928 bytes. A length of 0 allocates an empty chunk, skips the loop
        /// and returns an empty stream.
        /// </summary>
        private async Task<MemoryStream> ReadImageAsync(int length)
        {
            MemoryStream ms = new MemoryStream();
            byte[] chunk = new byte[Math.Min(length, bufferSize)];
            int remaining = length;
            while (remaining > 0)
            {
                int read = await pipeClient.ReadAsync(chunk, 0, Math.Min(remaining, chunk.Length));
                if (read == 0)
                    throw new EndOfStreamException("Twain pipe closed before all image data was received.");
                ms.Write(chunk, 0, read);
                remaining -= read;
            }
            // Rewinds so consumers read the image from its first byte.
            ms.Position = 0;
            return ms;
        }

        /// <summary>
        /// Each logging helper fetches LoggerHelper.Instance() on every call and stores it in the
        /// field before writing.
        /// </summary>
        private void LogError(Exception ex, string message)
        {
            loggerHelper = LoggerHelper.Instance();
            loggerHelper.WriteLog(LogLevel.Error, ex, message);
        }

        private void LogError(string message)
        {
            loggerHelper = LoggerHelper.Instance();
            loggerHelper.WriteLog(LogLevel.Error, message);
        }

        private void LogDebug(string message)
        {
            loggerHelper = LoggerHelper.Instance();
            loggerHelper.WriteLog(LogLevel.Debug, message);
        }
    }
}
