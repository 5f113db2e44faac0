/*
 * Writes log lines through a FileLoggerProvider whose folder is the log directory entry read from
 * the XML settings file. Instance() lazily creates and hands out one shared object, though the
 * public constructor can still make others. Every message is prefixed with a local timestamp
 * before it is written.
 */
using Fusion.Inscribe.ArchiveBuilder.Common;

using Microsoft.Extensions.Logging;

using Fusion.Logging.File;
using Microsoft.Extensions.Configuration;

namespace Fusion.Inscribe.ArchiveBuilder.Helpers
{
    public class LoggerHelper
    {
        private readonly FileLoggerOptions _fileLoggerOptions;
        private readonly FileLoggerProvider _fileLoggerProvider;

        private static LoggerHelper? _instance;

        public static LoggerHelper Instance()
        {
            if (_instance == null)
            {
                _instance = new LoggerHelper();
            }

            return _instance;
        }

        public LoggerHelper()
        {
            var appSettingsConfig = ConfigHelper.LoadFromProgramData(Constants.cCompanyName, Constants.cApplicationName, Constants.cAppConfigFileName);

            // A missing log directory entry leaves this null, and it is passed to the options as
            // is.
            var logDirectory = ConfigHelper.GetAppSettingFromXml(appSettingsConfig, Constants.cLog_Dir);

            _fileLoggerOptions = new FileLoggerOptions()
            {
                Folder = logDirectory
            };

            _fileLoggerProvider = new FileLoggerProvider(_fileLoggerOptions);
        }

        private void HandleErrorLogging(LogLevel level, Exception? ex, string message)
        {
            var timestampedMessage = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] {message}";

            _fileLoggerProvider.IsEnabled(level);
            // With an exception, the text is the timestamped message followed by the inner
            // exception text. Example: message m with inner exception X gives "Message: [ts] m /
            // InnerException: X". Without an inner exception, m is repeated in its place.
            _fileLoggerProvider.WriteLog(new LogEntry { Level = level, Exception = ex, Text = ex != null ? "Message: " + timestampedMessage + " / InnerException: " + (!String.IsNullOrEmpty(ex.InnerException?.ToString()) ? ex.InnerException?.ToString() : message) : timestampedMessage });
        }

        private void HandleDebugErrorLogging(LogLevel level, string message)
        {
            var timestampedMessage = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] {message}";
            _fileLoggerProvider.WriteLog(new LogEntry { Level = level, Exception = null, Text = timestampedMessage });
        }

        public void LogError(Exception ex, string message)
        {
            HandleErrorLogging(LogLevel.Error, ex, message);
        }

        public void LogError(string message)
        {
            HandleDebugErrorLogging(LogLevel.Error, message);
        }

        public void LogDebug(string message)
        {
            HandleDebugErrorLogging(LogLevel.Error, message);
        }
    }
}
