/*
 * Writes timestamped text to log files in the folder named by the LOG_DIR app setting, using one
 * shared instance. Both WriteLog overloads prefix the message with local time and pass a LogEntry
 * to the provider; the exception overload also adds the inner exception's text.
 */
using Fusion.Logging.File;
using System;
using System.Configuration;
using Microsoft.Extensions.Logging;

namespace Fusion.Inscribe.Scanning.Common
{
    public class LoggerHelper
    {
        private readonly FileLoggerOptions _fileLoggerOptions;
        private readonly FileLoggerProvider _provider;
        
        /// <summary>
        /// Created on the first Instance call and reused after that, though the public constructor
        /// can still build separate instances.
        /// </summary>
        private static LoggerHelper instance = null;

        /// <summary>
        /// 싱글톤 
        /// </summary>
        public static LoggerHelper Instance()
        {
            if (instance == null)
            {
                instance = new LoggerHelper();
            }
            return instance;
        }

        public LoggerHelper()
        {
            // If the LOG_DIR key is missing, Get returns null, and that null becomes the folder
            // value.
            string logDir = ConfigurationManager.AppSettings.Get("LOG_DIR");
            

            _fileLoggerOptions = new FileLoggerOptions()
            {
                Folder = logDir
            };
            _provider = new FileLoggerProvider(_fileLoggerOptions);
        }

        public void WriteLog(Microsoft.Extensions.Logging.LogLevel logLevel, Exception exception, string message)
        {
            string logMessage = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] {message}";

            _provider.IsEnabled(logLevel);

            // Example: message "x" whose exception has an inner exception gives "Message: [time] x
            // / InnerException: <inner text>"; without an inner exception, the raw message "x",
            // with no time, fills that slot.
            _provider.WriteLog(new LogEntry() { Level = logLevel, Exception = exception, Text = exception != null ? $"Message: {logMessage} / InnerException: {(string.IsNullOrEmpty(exception?.InnerException?.ToString()) ? message : exception.InnerException?.ToString())}" : logMessage });
            
        }

        public void WriteLog(Microsoft.Extensions.Logging.LogLevel logLevel, string message)
        {
            string logMessage = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] {message}";
            
            _provider.WriteLog(new LogEntry() { Level = logLevel, Exception = null, Text = logMessage });
        }

    }
}
