using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading.Tasks;

namespace Obbenix.BaseProxy.Library
{
    /// <summary>
    /// The caller's side of a proxy program (one built on Obbenix.BaseProxy.Hosting): starts the
    /// program from the caller's folder, or finds it running, and learns its gRPC port over the pipe.
    /// </summary>
    public class BaseProxy<T> where T : IProxyInfo, new()
    {
        /// <summary>
        /// How long a started program has to answer on its pipe.
        /// </summary>
        private static readonly TimeSpan StartTimeout = TimeSpan.FromSeconds(30);

        public T Info { get; }

        public string Url => "http://localhost:" + Info.Port;

        /// <summary>
        /// Starts a new instance of the program and waits until it tells its port. Throws when the
        /// program can't be started, ends first, or doesn't answer in time.
        /// </summary>
        public BaseProxy(T info) : this(info, true)
        {
        }

        private BaseProxy(T info, bool start)
        {
            Info = info;

            if (start)
            {
                Start();
            }
        }

        /// <summary>
        /// Uses an instance that is already running, unless the info asks for a new one at each
        /// start; otherwise starts one.
        /// </summary>
        public static Task<BaseProxy<T>> StartAsync()
        {
            return Task.Run(() =>
            {
                var proxy = new BaseProxy<T>(new T(), false);

                if (proxy.Info.IsAlwaysCreateNewProxy || !proxy.TryReadPort(100))
                {
                    proxy.Start();
                }

                return proxy;
            });
        }

        private void Start()
        {
            // The program ends by itself once this process is gone (--pid), and may move to another
            // port when this one is taken, which TM_PORT then tells.
            var startInfo = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Info.ProxyFileName),
                $"--id {Info.Id} --pid {Process.GetCurrentProcess().Id} --port {Info.Port}")
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };

            var process = Process.Start(startInfo);
            var deadline = DateTime.UtcNow + StartTimeout;

            while (!TryReadPort(1000))
            {
                if (process.HasExited)
                    throw new InvalidOperationException($"{Info.DisplayName} ended with code {process.ExitCode} before it answered");

                if (DateTime.UtcNow > deadline)
                    throw new TimeoutException($"{Info.DisplayName} did not answer within {StartTimeout.TotalSeconds} s");
            }
        }

        /// <summary>
        /// Asks the running instance for its port; false when no instance answers in time.
        /// </summary>
        private bool TryReadPort(int timeoutMilliseconds)
        {
            try
            {
                using (var pipe = new NamedPipeClientStream(".", Info.PipeName, PipeDirection.InOut))
                {
                    pipe.Connect(timeoutMilliseconds);

                    // One command a connection; the answer has no line end and the program closes
                    // the pipe after it.
                    var writer = new StreamWriter(pipe) { AutoFlush = true };
                    writer.WriteLine("TM_PORT");

                    if (!ushort.TryParse(new StreamReader(pipe).ReadToEnd(), out var port))
                        return false;

                    Info.Port = port;
                    return true;
                }
            }
            catch (Exception ex) when (ex is TimeoutException || ex is IOException)
            {
                return false;
            }
        }
    }
}
