using System.Threading;

namespace Obbenix.BaseProxy.Library
{
    /// <summary>
    /// Describes one proxy program: a separate process that hosts a gRPC service on a local port and
    /// answers one-line commands on a named pipe (TM_PING, TM_PORT, TM_EXIT).
    /// </summary>
    public interface IProxyInfo
    {
        /// <summary>
        /// Tells the instances of one proxy apart; the pipe and the wait handle are named after it.
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Local port of the gRPC service.
        /// </summary>
        ushort Port { get; set; }

        string DisplayName { get; }

        /// <summary>
        /// File name of the proxy program, without extension, in the caller's program folder.
        /// </summary>
        string ProxyFileName { get; }

        /// <summary>
        /// When true, a start never reuses a proxy that is already running.
        /// </summary>
        bool IsAlwaysCreateNewProxy { get; }

        string PipeName { get; }

        /// <summary>
        /// Set while an instance serves; a second instance that finds it set exits.
        /// </summary>
        EventWaitHandle GetWaitHandle();
    }
}
