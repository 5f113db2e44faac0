/*
 * Runs a generic ASP.NET Core host built around TStartup in a loop that restarts it after
 * failures. Run installs an unhandled-exception logger, creates a cancellation source, then builds
 * and runs a fresh host on each pass. An address-in-use error moves AppSettings.Port to the next
 * free port before the next pass, and any other error waits one second and retries. A normal host
 * shutdown or Cancel ends the loop.
 */
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
namespace Obbenix.BaseProxy.Hosting
{
    using Microsoft.AspNetCore;
    using Microsoft.AspNetCore.Connections;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.Extensions.Hosting;
    using System.Net.Sockets;

    public partial class GrpcService<TStartup, T> where TStartup : class where T : Library.IProxyInfo, new()
    {
        private static readonly Random random = new Random();

        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// The token is kept apart from the source so Run still observes it after Cancel nulls the
        /// source.
        /// </summary>
        private CancellationToken _cancellationToken;

        public async Task Run(string[] args)
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;

            Exception error;
            bool isRetry;
            do
            {
                isRetry = false;
                error = null;
                try
                {
                    // Create and build server host
                    var builder = CreateHostBuilder(args).Build();
                    // Run server host
                    await builder.RunAsync(_cancellationToken);
                }
                catch (IOException ex) when (ex?.InnerException is AddressInUseException)
                {
                    if (ex?.InnerException is AddressInUseException)
                    {
                        // address in use
                        Console.WriteLine("AddressInUseException: " + ex.Message);
                    }
                    else if (ex.GetBaseException() is SocketException)
                    {
                        // address in use
                        Console.WriteLine("SocketException: " + ex.Message);
                    }
                    else
                    {
                        Console.WriteLine("Exception: " + ex.Message + ", Type: " + ex.GetBaseException().GetType().Name);
                    }

                    

                    // The scan starts at the port that failed, so that port is checked again
                    // against active listeners. For example, if 5000 is taken and 5001 is free,
                    // the next pass uses 5001. The IProxyInfo factory in Startup reads this value
                    // when the next host resolves it.
                    AppSettings.Port = Utils.GetAvailablePort(AppSettings.Port.Value);
                    Console.WriteLine($"Available Port: {AppSettings.Port}");
                    isRetry = true;
                }
                catch (OperationCanceledException) when (_cancellationToken.IsCancellationRequested)
                {
                    // Cancel was called, so the loop ends without a retry.
                }
                catch (Exception ex)
                {
                    error = ex;
                }

                // Every other error retries without limit, with a one-second pause and the port
                // unchanged.
                if (error != null)
                {
                    Console.WriteLine($"Exception: {error}");
                    Console.WriteLine("Delay 1 sec...");
                    
                    await Task.Delay(1000);
                    isRetry = true;
                }

            } while (isRetry);

            
        }

        /// <summary>
        /// A second call finds the source nulled and does nothing. A Run already in progress still
        /// holds its own copy of the token.
        /// </summary>
        public void Cancel()
        {
            if(_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource.Dispose();
                _cancellationTokenSource = null;            
            }
        }
        
        /// <summary>
        /// Uses default host settings plus a configuration callback that receives the raw args, and
        /// TStartup supplies the services and the request pipeline.
        /// </summary>
        public IHostBuilder CreateHostBuilder(string[] args)
        {
            return Host.CreateDefaultBuilder(args)
                .ConfigureAppConfiguration((context, config) => OnConfigureAppConfiguration(context, config, args))
                .ConfigureWebHostDefaults(webBuilder =>
            {
                webBuilder.UseStartup<TStartup>();
            });
        }

        /// <summary>
        /// Only logs; the runtime still terminates the process after an unhandled exception.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject is Exception)
                Console.WriteLine(e.ExceptionObject as Exception);
            else
                Console.WriteLine(e.ExceptionObject);
        }
    }
}
