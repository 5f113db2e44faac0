/*
 * Runs a line-based named-pipe control channel and, when a PID is given, a watcher that ends this
 * process once that process exits. Listen starts both as thread-pool work items and blocks for up
 * to five seconds until the pipe worker has begun. The pipe worker serves one client per
 * connection: it reads one command line, answers it, then disposes the pipe and opens a new one.
 * Dispose cancels the shared token, which stops both the watcher and the pipe loop.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.BaseProxy.Hosting
{
    public class PipeService : IDisposable
    {
        /// <summary>
        /// Set by Listen and cleared in the pipe worker's finally block, so Listen can run again
        /// only after the worker has ended.
        /// </summary>
        private bool isListen;
        private readonly ILogger<PipeService> _logger;
        private readonly Library.IProxyInfo _proxyInfo;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly CancellationToken _cancellationToken;

        public PipeService(ILogger<PipeService> logger, Library.IProxyInfo proxyInfo)
        {
            _logger = logger;
            _proxyInfo = proxyInfo;

            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;

        }


        public void Dispose()
        {
            _logger.LogInformation("PipeService.Dispose");
            
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
        }


        public void Listen()
        {
            // A second call while the pipe worker is running throws instead of starting another
            // server on the same pipe name.
            if (isListen)
                throw new InvalidOperationException();
            isListen = true;

            // The pipe worker signals this as soon as it starts, before any pipe exists, and
            // Listen waits on it at the end.
            var wait = new ManualResetEvent(false);

            if (AppSettings.PID != null)
            {
                var pID = AppSettings.PID.Value;
                // A null or non-positive PID skips the watcher.
                if (pID > 0)
                {
                    var logger = _logger;
                    logger.LogInformation($"{DateTime.Now.ToLongTimeString()} - PID ='{pID}'");

                    ThreadPool.QueueUserWorkItem(async _ =>
                    {
                        try
                        {
                            // Any exception ends the watcher silently in the empty catch, without
                            // exiting the process. One example is GetProcessById failing because
                            // no such process is running.
                            var process = Process.GetProcessById(pID);
                            do
                            {
                                // Polls once per second. Cancellation makes Task.Delay throw,
                                // which also lands in the empty catch.
                                await Task.Delay(TimeSpan.FromSeconds(1), _cancellationToken);
                                if (_cancellationToken.IsCancellationRequested)
                                    return;

                                if (process.HasExited)
                                {
                                    logger.LogInformation($"{DateTime.Now.ToLongTimeString()} - Parent process '{pID}' not found. Exit...");
                                    Environment.Exit(0);
                                    return;
                                }

                            } while (!_cancellationToken.IsCancellationRequested);
                        }
                        catch
                        {

                        }
                    });

                }
            }


            ThreadPool.QueueUserWorkItem(async _ =>
            {
                try
                {
                    wait.Set();
                    while (!_cancellationToken.IsCancellationRequested)
                    {

                        // Each pass creates a fresh single-client server stream. Disposing it at
                        // the end of the block disconnects the client.
                        using (var pipeServer = new NamedPipeServerStream(_proxyInfo.PipeName, PipeDirection.InOut))
                        {
                            _logger.LogInformation($"{DateTime.Now.ToLongTimeString()} - Pipe: wait connection...");
                            try
                            {
                                // After Dispose this throws OperationCanceledException, which the
                                // catch below logs. After the one-second sleep, the loop condition
                                // sees the cancellation and the loop ends.
                                await pipeServer.WaitForConnectionAsync(_cancellationToken);
                            }
                            catch (Exception ex)
                            {
                                _logger.LogError(ex, $"{DateTime.Now.ToLongTimeString()} - Pipe connect exception");
                                
                                Thread.Sleep(TimeSpan.FromSeconds(1));
                                continue;
                            }
                            if (_cancellationToken.IsCancellationRequested)
                                return;

                            
                            try
                            {
                                _logger.LogInformation($"{DateTime.Now.ToLongTimeString()} - Pipe: client connected");

                                var reader = new StreamReader(pipeServer);
                                var writer = new StreamWriter(pipeServer);
                                // AutoFlush sends each reply at once, because the writer is never
                                // flushed or disposed explicitly.
                                writer.AutoFlush = true;

                                //  Work
                                var command = await reader.ReadLineAsync(_cancellationToken);
                                _logger.LogTrace($"Pipe: '{command}'");
                                // Replies carry no trailing newline. An unknown or null command
                                // gets no reply, and disposal closes the connection.
                                switch (command)
                                {
                                    case "TM_PING":
                                        writer.Write("OK");
                                        break;
                                    case "TM_EXIT":
                                        writer.Write("OK");
                                        Environment.Exit(0);
                                        return;
                                    case "TM_PORT":
                                        // Written as decimal text; port 5001 sends the characters
                                        // "5001".
                                        writer.Write((int)_proxyInfo.Port);
                                        break;
                                }
                            }
                            catch (Exception ex)
                            {
                                _logger.LogError(ex, $"{DateTime.Now.ToLongTimeString()} - Pipe work exception");
                                
                                Thread.Sleep(TimeSpan.FromSeconds(1));
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, $"{DateTime.Now.ToLongTimeString()} - Create Pipe exception");
                }
                finally
                {
                    isListen = false;
                }
            });

            // A timeout means only that the pool did not start the worker within five seconds. It
            // does not confirm that a pipe was created.
            if (!wait.WaitOne(TimeSpan.FromSeconds(5), false))
                throw new Exception("Pipe server creation timeout");
        }
    }
}
