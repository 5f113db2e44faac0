using System;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using Fusion.Inscribe.Printing.API;

namespace Fusion.Inscribe.Printing.Service
{
    /// <summary>
    /// The Windows service "Fusion Inscribe Print Server": it starts the ServiceWorker and stops it
    /// again. Started with --console (or from a desktop session) it runs as a console program until
    /// Ctrl+C.
    /// </summary>
    public class PrintServerService : ServiceBase
    {
        private readonly ServiceWorker _worker = new ServiceWorker();

        public PrintServerService()
        {
            ServiceName = "Fusion Inscribe Print Server";
        }

        protected override void OnStart(string[] args)
        {
            if (!_worker.Start(out string errorMessage))
            {
                // An exception thrown here makes the service controller report the start as
                // failed, with the worker's error message as the reason.
                throw new InvalidOperationException(errorMessage);
            }
        }

        protected override void OnStop()
        {
            _worker.Stop(out _);
        }

        public static int Main(string[] args)
        {
            // A process started by the service controller has no interactive session. Anywhere
            // else, or with --console, the worker runs as a console program.
            if (!Environment.UserInteractive && !args.Contains("--console"))
            {
                ServiceBase.Run(new PrintServerService());
                return 0;
            }

            var worker = new ServiceWorker();
            if (!worker.Start(out string errorMessage))
            {
                Console.Error.WriteLine("The print server did not start: " + errorMessage);
                return 1;
            }

            Console.WriteLine("Fusion Inscribe Print Server is running; Ctrl+C stops it.");
            var stopped = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                // Cancelling the Ctrl+C keeps the process alive, so the worker is stopped and an
                // exit code is returned instead of the process ending at once.
                e.Cancel = true;
                stopped.Set();
            };
            stopped.WaitOne();
            // Exit code 1 when the worker does not stop cleanly.
            return worker.Stop(out errorMessage) ? 0 : 1;
        }
    }
}
