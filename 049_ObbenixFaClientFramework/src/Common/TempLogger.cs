using System;
using System.IO;
using Microsoft.Extensions.Logging;

namespace Obbenix.Fa.Client.Framework.Common;

/// <summary>
/// Logger that writes every entry at every level as plain text, with no scope support.
/// </summary>
public class TempLogger : ILogger
{
    private static readonly object WriteLock = new object();

    public IDisposable? BeginScope<TState>(TState state) where TState : notnull
    {
        return null;
    }

    public bool IsEnabled(LogLevel logLevel)
    {
        return true;
    }

    public void Log<TState>(LogLevel                        logLevel,
                            EventId                         eventId,
                            TState                          state,
                            Exception?                      exception,
                            Func<TState, Exception?, string> formatter)
    {
        // The file is opened and appended on each call under a shared lock, and the exception is
        // included only if the formatter adds it.
        string line = formatter(state, exception) + Environment.NewLine;
        lock (WriteLock)
        {
            try
            {
                File.AppendAllText(@"D:\temp.log", line);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
