/*
 * Process-wide static logger: each Log call hands the text, in order, to a log file, the console
 * and subscribed handlers, and each of these catches and drops its own errors. File output runs
 * only between Prepare, which picks the path, and DisableLogFile; console output needs
 * EnableDebugging. File and console work share a lock on the Logger type, while the handler list
 * has its own lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal static class Logger
    {
        private static readonly List<Action<string>> _outputHandlers;

        /// <summary>
        /// Gate checked on every file write; set by Prepare, cleared by DisableLogFile.
        /// </summary>
        private static bool _logFileCreated;

        private static readonly string StartTime;

        /// <summary>
        /// Until Prepare changes it, a relative name resolved against the current directory.
        /// </summary>
        private static string LogFilePath;

        public static bool EnableBenchmarking;

        public static bool EnableDebugging;

        private static readonly Deconstructor _deconstructor;

        /// <summary>
        /// Accessors take the lock used while raising, so subscribing can't overlap a pass over the
        /// handlers.
        /// </summary>
        public static event Action<string> OutputEvent
        {
            add
            {
                lock (_outputHandlers) { _outputHandlers.Add(value); }
            }
            remove
            {
                lock (_outputHandlers) { _outputHandlers.Remove(value); }
            }
        }

        static Logger()
        {
            _outputHandlers = new List<Action<string>>();
            EnableDebugging = false;
            StartTime = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
            EnableBenchmarking = false;
            LogFilePath = "DrabeRelcode.log";
            _deconstructor = new Deconstructor();
            _logFileCreated = false;
        }

        public static void DeleteIfExists(string FilePath)
        {
            try
            {
                lock (typeof(Logger))
                {
                    if (File.Exists(FilePath))
                    {
                        File.Delete(FilePath);
                    }
                    else if (Directory.Exists(FilePath))
                    {
                        // Only top-level files matching the names that directory-mode Prepare
                        // makes for logIDString "DrabeRelcode" are deleted.
                        DirectoryInfo PotentialOldLogDirectory = new DirectoryInfo(FilePath);
                        foreach (FileInfo LogFile in
                            PotentialOldLogDirectory.EnumerateFiles("DrabeRelcode_*.log"))
                        {
                            // Each file is tried alone, so one locked file doesn't stop the rest.
                            try
                            {
                                LogFile.Delete();
                            }
                            catch { }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public static void Prepare(string logIDString, string filePath)
        {
            // Any exception in setup is caught and dropped; the caller gets no signal.
            try
            {
                lock (typeof(Logger))
                {
                    // Set first so the lines logged at the end of this method already reach the
                    // new file.
                    _logFileCreated = true;

                    // Directory mode when the path isn't an existing file and its last segment has
                    // no dot: "logs" becomes a folder holding "<logIDString>_<StartTime>.log",
                    // while "out/run.log" is used as the file itself.
                    if (!File.Exists(filePath) && !Path.GetFileName(filePath).Contains('.'))
                    {
                        Directory.CreateDirectory(filePath);
                        LogFilePath = Path.Combine(filePath, logIDString + "_" + CleanFilePath(StartTime) + ".log");
                    }

                    else
                    {
                        if (!File.Exists(filePath))
                        {
                            string directoryName = Path.GetDirectoryName(filePath);
                            if (!string.IsNullOrWhiteSpace(directoryName))
                            {
                                Directory.CreateDirectory(directoryName);
                            }
                        }

                        LogFilePath = filePath;
                    }

                    Log("Logger " + logIDString + " Log Path set to: " + Path.GetFullPath(LogFilePath) + ".");

                    ProductInfo productInfo = ProductInfoReader.Read();
                    Log(string.Format("{0} v{1}", productInfo.Name, productInfo.Version));
                }
            }
            catch (Exception)
            {
            }
        }

        public static void DisableLogFile()
        {
            _logFileCreated = false;
        }

        public static void Log(string text, ConsoleColor color = ConsoleColor.DarkYellow)
        {
            WriteToLogFile(text);
            WriteToConsole(text, color);
            TriggerOutputEventHandlers(text);
        }

        public static void Log(Exception ex, ConsoleColor color = ConsoleColor.DarkRed)
        {
            // A null exception is logged as "Exception: null".
            string text = ex != null ? ex.ToString() : null;
            if (text == null)
            {
                text = "Exception: null";
            }

            Log(text);
        }

        public static void Log(string text, Exception ex, ConsoleColor color = ConsoleColor.DarkRed)
        {
            Log(text);
            Log(ex);
        }

        /// <summary>
        /// Returns the same exception so a caller can log and throw in one expression: throw
        /// ex.LogAndReturn();
        /// </summary>
        public static Exception LogAndReturn(this Exception ex)
        {
            Log(ex);
            return ex;
        }

        private static void WriteToLogFile(string text)
        {
            if (!_logFileCreated)
            {
                return;
            }

            lock (typeof(Logger))
            {
                try
                {
                    // Opens, appends one line and closes on each call, creating the file if
                    // needed; lines start with DateTime.Now in the current culture's format.
                    File.AppendAllText(LogFilePath, string.Format("{0}: {1}{2}", DateTime.Now, text, Environment.NewLine));
                }
                catch (Exception)
                {
                }
            }
        }

        private static void WriteToConsole(string text, ConsoleColor color = ConsoleColor.DarkYellow)
        {
            if (!EnableDebugging)
            {
                return;
            }

            lock (typeof(Logger))
            {
                // The saved colour is restored in finally so a failed write doesn't leave the
                // console recoloured; the shared lock keeps colours from mixing between threads.
                ConsoleColor previousColor = Console.ForegroundColor;
                try
                {
                    Console.ForegroundColor = color;
                    Console.WriteLine(text);
                }
                catch (Exception)
                {
                }
                finally
                {
                    Console.ForegroundColor = previousColor;
                }
            }
        }

        private static void TriggerOutputEventHandlers(string text)
        {
            lock (_outputHandlers)
            {
                // Loops over a copy so a handler that subscribes or unsubscribes on this thread
                // (the lock is re-entrant) can't break the loop; a throwing handler doesn't stop
                // later ones.
                foreach (Action<string> handler in _outputHandlers.ToArray())
                {
                    try
                    {
                        handler(text);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private static string CleanFilePath(string rawString)
        {
            string invalidChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            // Colons become "_" first; other invalid characters become "__" and runs of four
            // collapse, so "a<>b" ends as "a__b".
            string result = rawString.Replace(':', '_');
            foreach (char invalidChar in invalidChars)
            {
                result = result.Replace(invalidChar.ToString(), "__");
                result = result.Replace("____", "__");
            }

            return result;
        }

        private sealed class Deconstructor
        {
            /// <summary>
            /// Writes only to the file, skipping console and handlers, and only while file output
            /// is still enabled.
            /// </summary>
            ~Deconstructor()
            {
                WriteToLogFile("Logger finalized.");
            }
        }
    }
}
