using System;
using System.IO;
using Microsoft.Extensions.Logging;

namespace Fusion.Logging.File
{
    /// <summary>
    /// Where the file logger writes: one file a day in Folder (the program's folder when none is set).
    /// </summary>
    public class FileLoggerOptions
    {
        public string Folder { get; set; }
    }

    /// <summary>
    /// One line of the log.
    /// </summary>
    public class LogEntry
    {
        public LogLevel Level { get; set; }
        public Exception Exception { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// Appends log entries to a daily text file; writers from several threads take turns, and
    /// other writers of the same file (another app domain or process) may append beside them.
    /// </summary>
    public class FileLoggerProvider
    {
        private static readonly object WriteLock = new object();
        private readonly FileLoggerOptions _options;

        public FileLoggerProvider(FileLoggerOptions options)
        {
            _options = options;
        }

        public bool IsEnabled(LogLevel logLevel) => logLevel != LogLevel.None;

        public void WriteLog(LogEntry entry)
        {
            string folder = string.IsNullOrEmpty(_options.Folder) ? AppDomain.CurrentDomain.BaseDirectory : _options.Folder;
            string path = Path.Combine(folder, $"log_{DateTime.Now:yyyyMMdd}.txt");
            lock (WriteLock)
            {
                Directory.CreateDirectory(folder);
                using (var stream = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete))
                using (var writer = new StreamWriter(stream))
                {
                    writer.Write($"{entry.Level}: {entry.Text}{Environment.NewLine}");
                }
            }
        }
    }
}
