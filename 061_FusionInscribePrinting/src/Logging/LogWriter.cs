using Fusion.Inscribe.Scanning.Common;
using Microsoft.Extensions.Logging;

namespace Fusion.Logging
{
    /// <summary>
    /// The print server's log: each line goes through the scanning logger to the day's file in LOG_DIR.
    /// </summary>
    public sealed class LogWriter
    {
        private readonly LoggerHelper _logger = new LoggerHelper();

        public static LogWriter Instance { get; } = new LogWriter();

        public void WriteToLog(string message)
        {
            _logger.WriteLog(LogLevel.Information, message);
        }
    }
}
