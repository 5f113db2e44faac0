using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace EZPrint
{
    /// <summary>
    /// Keeps EZPrint to one running copy on this machine. The running copy holds a port on the
    /// loopback address; a later start finds it taken, and asks the running copy over it to show its
    /// window or to quit.
    /// </summary>
    public static class SingleInstance
    {
        public const int Port = 28177;
        public const char ShowRequest = 'S';
        public const char QuitRequest = 'X';

        private static TcpListener _listener;

        /// <summary>
        /// Raised on a background thread when another start asks this copy to show (ShowRequest) or
        /// to quit (QuitRequest).
        /// </summary>
        public static event Action<char> Requested;

        /// <summary>
        /// Claims the single instance; false when another copy holds it.
        /// </summary>
        public static bool Start()
        {
            var listener = new TcpListener(IPAddress.Loopback, Port);
            try
            {
                listener.Start();
            }
            catch (SocketException)
            {
                return false;
            }
            _listener = listener;
            new Thread(Listen) { IsBackground = true, Name = "EZPrint single instance" }.Start(listener);
            return true;
        }

        /// <summary>
        /// Gives the single instance up.
        /// </summary>
        public static void Stop()
        {
            _listener?.Stop();
            _listener = null;
        }

        /// <summary>
        /// Asks the running copy to show its window.
        /// </summary>
        public static void ShowFirstInstance()
        {
            Send(ShowRequest);
        }

        /// <summary>
        /// Asks the running copy, if any, to quit; it gives the single instance up before this returns.
        /// </summary>
        public static void TerminateApp()
        {
            Send(QuitRequest);
        }

        private static void Send(char request)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, Port);
                    NetworkStream stream = client.GetStream();
                    stream.WriteByte((byte)request);
                    // The running copy answers once it has handled the request.
                    stream.ReadByte();
                }
            }
            catch (SocketException)
            {
                // No copy is running.
            }
        }

        private static void Listen(object state)
        {
            var listener = (TcpListener)state;
            try
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        int request = stream.ReadByte();
                        if (request == QuitRequest)
                        {
                            listener.Stop();
                        }
                        if (request >= 0)
                        {
                            Requested?.Invoke((char)request);
                            stream.WriteByte((byte)request);
                            // The caller closes first, so the port is free again at once.
                            stream.ReadByte();
                        }
                    }
                }
            }
            catch (SocketException)
            {
                // Stopped.
            }
            catch (ObjectDisposedException)
            {
                // Stopped.
            }
            catch (InvalidOperationException)
            {
                // Stopped.
            }
        }
    }
}
