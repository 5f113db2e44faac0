namespace Obbenix.Core.Common
{
    /// <summary>The kind of a server log entry (the legacy server's TzServer.LogMessage).</summary>
    public enum TzLogType
    {
        ltInfo = 0,
        /// <summary>Access and usage records (who ran which report).</summary>
        audit = 1,
    }
}

namespace Obbenix.Core.Messages
{
    /// <summary>The severity of a server log message.</summary>
    public enum LogMessageType
    {
        Information = 0,
        Warning = 1,
        Error = 2,
    }
}
