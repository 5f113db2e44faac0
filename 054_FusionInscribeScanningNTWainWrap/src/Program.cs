/*
 * Starts the TWAIN service's pipe under a cancellation token, retries once if the first attempt is
 * cancelled, and prints the message of any other error.
 */
using Fusion.Inscribe.Scanning.NTwainWrapper;
using System;
using System.Threading.Tasks;

namespace Fusion.Inscribe.Scanning.NTWainWrapper.Runner
{
    class Program
    {
        static async Task Main(string[] args)
        {
            using (var cts = new System.Threading.CancellationTokenSource())
            {
                try
                {
                    await TwainService.InitializePipe(cts.Token);
                }
                catch (OperationCanceledException)
                {
                    Console.WriteLine("Named pipe server operation was cancelled, restarting pipe.");
                    // This retry reuses the same token and is outside the try, so an exception
                    // here leaves Main unhandled.
                    await TwainService.InitializePipe(cts.Token);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("An error occurred: " + ex.Message);
                }
            }
        }
    }
}
