/*
 * Static logger that appends timestamped lines to one file chosen by Configure, can print colored
 * text to the console, and keeps a list of string callbacks added through the LogInfo event.
 * Nothing is written to the file until Configure has run, and DisableLogging stops file output
 * again. File and console work is serialized on a lock over the type object, while the callback
 * list has its own lock. Failures in file and console writes are caught and dropped rather than
 * passed to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace DrabeRelCode.Extensions
{
    static partial class DrabeRelcodeLogger
    {
        /// <summary>
        /// Callbacks for the LogInfo event. Being a List, it lets the same delegate be added twice,
        /// and Remove drops only its first occurrence.
        /// </summary>
        private static readonly List<Action<string>> _loggingMethodRegister = new List<Action<string>> { };
        private static bool _shouldRecordLog = false;
        /// <summary>
        /// Captured once when the type is initialized, in the current culture's format, so every
        /// default file name in the process shares it; RemoveCharacters makes it usable in a file
        /// name.
        /// </summary>
        private static readonly string fileGenerationID = DateTime.Now.ToString();
        private static string _logFilePath;
        public static bool OutputToConsole = false;
        public static bool UploadTelemetry = true;
        /// <summary>
        /// Held only so that its finalizer runs when the type's static objects are collected; see
        /// LogCloser.
        /// </summary>
        private static readonly LogCloser _logCloser = new LogCloser();

        /// <summary>
        /// The custom accessors store handlers under the list's lock, and CallSubscribers invokes
        /// them under that same lock, so adding or removing a handler waits until a notification
        /// finishes.
        /// </summary>
        public static event Action<string> LogInfo
        {
            add { lock (_loggingMethodRegister) _loggingMethodRegister.Add(value); }
            remove { lock (_loggingMethodRegister) _loggingMethodRegister.Remove(value); }
        }

        /// <summary>
        /// A path naming an existing file deletes that file whatever its extension. A directory
        /// loses only its top-level *.log files, and each deletion that fails is skipped without
        /// stopping the rest. Any other error is ignored.
        /// </summary>
        public static void DeleteLogFiles(string folderPath)
        {
            try
            {
                lock (typeof(DrabeRelcodeLogger))
                {
                    if (File.Exists(folderPath))
                        File.Delete(folderPath);

                    else if (Directory.Exists(folderPath))
                    {
                        var folder = new DirectoryInfo(folderPath);
                        foreach (var file in folder.EnumerateFiles("*.log"))
                        {
                            try
                            {
                                file.Delete();
                            }
                            catch { }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        public static void Configure(string fileNamePrefix, string logFilePath)
        {
            try
            {
                lock (typeof(DrabeRelcodeLogger))
                {
                    // Enabled before the path is worked out, so that the opening line written
                    // below passes the check in Log.
                    _shouldRecordLog = true;

                    // A path that is not an existing file and whose last segment has no dot is
                    // treated as a folder: for prefix App and folder logs, the file becomes
                    // logs/App_Log_<id>.log. Otherwise the path is the file itself, and its parent
                    // folder is created when the file does not exist yet.
                    if (!File.Exists(logFilePath) && !Path.GetFileName(logFilePath).Contains('.'))
                    {
                        Directory.CreateDirectory(logFilePath);
                        _logFilePath = Path.Combine(logFilePath, string.Concat(fileNamePrefix, "_Log", $"_{RemoveCharacters(fileGenerationID)}", ".log"));
                    }
                    else
                    {
                        if (!File.Exists(logFilePath))
                            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(logFilePath)));
                        _logFilePath = logFilePath;
                    }

                    // Called while this method still holds the lock; the lock is reentrant, so Log
                    // can take it again on the same thread.
                    Log("Log Opened Successfully");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only clears the flag. The stored path stays, and Configure must be called again to
        /// resume file output.
        /// </summary>
        public static void DisableLogging()
        {
            _shouldRecordLog = false;
        }

        public static void LogException(Exception exception, ConsoleColor color = ConsoleColor.DarkRed)
        {
            // A null exception becomes the text Unknown exception instead of failing, and the text
            // goes to LogMessage.
            var message = exception?.ToString() ?? "Unknown exception";
            LogMessage(message, ConsoleColor.DarkYellow);
        }

        public static void LogException(string message, Exception exception, ConsoleColor color = ConsoleColor.DarkRed)
        {
            // Produces two separate entries, the message first and then the exception text.
            LogMessage(message, ConsoleColor.DarkYellow);
            LogException(exception, ConsoleColor.DarkRed);
        }

        /// <summary>
        /// Returns its argument so that a call site can log and rethrow in one statement, as in
        /// throw ex.WriteToLog().
        /// </summary>
        public static Exception WriteToLog(this Exception exception)
        {
            LogException(exception, ConsoleColor.DarkRed);
            return exception;
        }

        private static void Log(string logMessage)
        {
            // Checked outside the lock, so a message racing with DisableLogging may still be
            // written.
            if (_shouldRecordLog == false)
                return;
            lock (typeof(DrabeRelcodeLogger))
            {
                try
                {
                    // Each line is the local time, two dashes and the message. AppendAllText opens
                    // and closes the file on every call and creates the file if it is absent.
                    File.AppendAllText(_logFilePath, $"{DateTime.Now} -- {logMessage}{Environment.NewLine}");
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        private static void LogError(string logMessage, ConsoleColor color = ConsoleColor.DarkYellow)
        {
            if (OutputToConsole == false)
                return;
            lock (typeof(DrabeRelcodeLogger))
            {
                // Saved before the color is changed and restored in finally, so a failed write
                // does not leave the console recolored.
                var previousColor = Console.ForegroundColor;
                try
                {
                    Console.ForegroundColor = color;
                    Console.WriteLine(logMessage);
                }
                catch (Exception)
                {
                    return;
                }
                finally
                {
                    Console.ForegroundColor = previousColor;
                }
            }
        }

        private static void LogToDrabeRelCodeManager(string message)
        {
            if (UploadTelemetry == true)
            {
            }
        }

        private static void CallSubscribers(string message)
        {
            lock (_loggingMethodRegister)
            {
                foreach (var subscriber in _loggingMethodRegister)
                {
                    // A subscriber that throws is caught, so the remaining subscribers still
                    // receive the message.
                    try
                    {
                        subscriber(message);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private static string RemoveCharacters(string value)
        {
            // Spaces and every invalid file-name or path character become underscores, and double
            // underscores are collapsed once for each character checked. For example, a b/c
            // becomes a_b_c, and a /b becomes a__b and then a_b.
            var invalidCharacters = string.Concat(new string(Path.GetInvalidFileNameChars()), new string(Path.GetInvalidPathChars()));
            value = value.Replace(' ', '_');
            foreach (var character in invalidCharacters)
            {
                value = value.Replace(character.ToString(), "_");
                value = value.Replace("__", "_");
            }
            return value;
        }

        /// <summary>
        /// Its finalizer writes Log Closed through Log, so that line appears only if logging is
        /// still enabled and a path is set when the finalizer runs.
        /// </summary>
        private sealed class LogCloser
        {
            ~LogCloser()
            {
                Log("Log Closed");
            }

            public LogCloser()
            {
            }
        }
    }
}
