/*
 * Collects usage, action and exception events into a shared in-memory queue and sends them as JSON
 * form posts to a statistics endpoint. The public logging methods build events through
 * CreateEvent, add them under a lock on the queue list, and can flush at once; a timer and a
 * disposer's finalizer also flush. A flush splits the queue into batches that thread-pool work
 * items upload. Process exit and unhandled exceptions instead write the queue to a "pending" file
 * in AnalyticsPath, and setting AnalyticsPath reads that file back, deletes it and sends its
 * events. Per-action and per-usage throttling relies on the write times of small .stat marker
 * files in the same folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using IronSoftware.Analytics.Events;

namespace DrabeRelCode.Extensions
{
    internal static class DrabeRelCodeApi
    {
        /// <summary>
        ///     If the analytics should be tracked, this is the path where the Events should be Persisted.
        /// </summary>
        public static string AnalyticsPath
        {
            get => _AnalyticsPath;
            // Assigning a path also reloads any events left in that folder's pending file, so the
            // value should be set before logging depends on it.
            set
            {
                _AnalyticsPath = value;
                CheckFileAndPersist();
            }
        }

        private const string _API = "https://stats.example/app/anonymous-stats";
        private static string _AnalyticsPath;
        /// <summary>
        /// Held only so that its finalizer runs PersistToDiskImmediate when the instance is
        /// collected.
        /// </summary>
        private static readonly Disposer _Disposer = new Disposer();
        /// <summary>
        /// Shared queue of events not yet sent; every change to it happens under a lock on the list
        /// itself.
        /// </summary>
        internal static List<AnalyticsEvent> _AnalyticsEvents = new List<AnalyticsEvent>();
        private static Timer _UploadTimer;
        /// <summary>
        /// Holds the last library name passed to CreateEvent; LogException(Exception) reports under
        /// this name when no library is given.
        /// </summary>
        private static string _library;
        /// <summary>
        /// Holds the last assembly passed to CreateEvent, reused alongside the stored library name
        /// for exceptions logged without one.
        /// </summary>
        private static Assembly _AssemblyToUse;
        /// <summary>
        /// Compared against EnvironmentInfo.Runtime in SendAnalyticsSliceImmediate; a match sends
        /// uploads straight to the branch that widens the TLS protocol flags.
        /// </summary>
        private static readonly HashSet<string> _goodUseCaseStrings = new HashSet<string> {"run", "performance", "performance and stability", "stability"};

        /// <summary>
        /// Once set to true it is never reset, so every later upload in the process goes through
        /// the TLS-widening branch.
        /// </summary>
        private static bool _CheckedUseCase;

        static DrabeRelCodeApi()
        {
            _library = "DrabeRelCode";
            // The first flush fires ten minutes after type initialisation, then every seventy
            // minutes; the callback uploads the queue rather than writing it to disk, and it
            // ignores the AutoResetEvent state object.
            _UploadTimer = new Timer(o => PersistToDiskImmediate(), new AutoResetEvent(false), TimeSpan.FromMinutes(10), TimeSpan.FromMinutes(70));
            _AssemblyToUse = null;

            try
            {

                // On exit the queue is written to the pending file rather than uploaded; the next
                // assignment of AnalyticsPath sends those events.
                AppDomain.CurrentDomain.ProcessExit += UnloadHandler;
                AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionTrapper;
            }
            catch
            {
                // ignored
            }
        }

        private static void UnloadHandler(object sender, EventArgs e)
        {
            try
            {
                PersistToDisk();
            }
            catch
            {
                // ignored
            }
        }

        private static void UnhandledExceptionTrapper(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                LogException((Exception) e.ExceptionObject);
                PersistToDisk();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// With sync set, an event whose action, category and label all equal those of a queued
        /// event is folded into it by adding its value, so repeated identical exceptions become one
        /// event with a count. Otherwise, or when nothing matches, the event is appended.
        /// </summary>
        internal static void AddAnalyticsToQueue(AnalyticsEvent a, bool sync = false)
        {
            lock (_AnalyticsEvents)
            {
                if (sync)
                {
                    try
                    {
                        foreach (var e in _AnalyticsEvents)
                        {
                            if (e.action == a.action && e.category == a.category && e.label == a.label)
                            {
                                e.value += a.value;
                                return;
                            }
                        }
                    }
                    catch
                    {
                        // ignored
                    }
                }

                _AnalyticsEvents.Add(a);
            }
        }

        /// <summary>
        /// Logs an action at most once per timeout window for each library-action pair, using a
        /// marker file's last write time as a clock that persists across runs.
        /// </summary>
        public static void LogAction(string library, string action, TimeSpan timeout, bool fireAndForget = true,
            Assembly assembly = null)
        {

            try
            {
                if (assembly == null)
                    assembly = Assembly.GetCallingAssembly();

                string analyticsPath = AnalyticsPath;
                if (analyticsPath == null)
                {
                    TarContent.WriteLine("IronLibraryAPI.LogAction: Missing path for analytics file", ConsoleColor.Yellow);
                    return;
                }

                if (!Directory.Exists(AnalyticsPath))
                    Directory.CreateDirectory(AnalyticsPath);

                // The hash of "library-action", written in hex, names the marker file, so a given
                // pair always maps to the same file.
                int action_md5 = EnvironmentInfo.GetHash((library + "-" + action));

                string filename;
                string fullname;
                DateTime LastModUTC;
                {
                    filename = action_md5.ToString("X");
                    fullname = Path.Combine(AnalyticsPath, filename + ".stat");
                    LastModUTC = DateTime.UtcNow;
                    string fileContent = LastModUTC.ToString("u");
                    // Example: with a one-hour timeout and a file last written 30 minutes ago,
                    // write time plus timeout is still 30 minutes ahead of now, so nothing is
                    // written or logged. After 61 minutes the file is rewritten.
                    if (!File.Exists(fullname) || File.GetLastWriteTimeUtc(fullname).Add(timeout) < DateTime.UtcNow)
                    {
                        File.WriteAllText(fullname, fileContent);
                        if (!File.Exists(fullname))
                            return;

                        LastModUTC = File.GetLastWriteTimeUtc(fullname);
                        // The event is logged only if the file's last write time lies within ten
                        // seconds of now, confirming the write just made.
                        if (LastModUTC.Add(TimeSpan.FromSeconds(10)) > DateTime.UtcNow)
                        {
                            LogEvent(library, action, fireAndForget, assembly);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TarContent.WriteLine("IronLibraryAPI.LogAction: Failed because of ", ex, ConsoleColor.Green);
            }
        }

        /// <summary>
        /// Queues one event with value 1 and no category or label, without merging it into existing
        /// events; with fireAndForget the upload starts at once.
        /// </summary>
        public static void LogEvent(string library, string action, bool fireAndForget = true, Assembly assembly = null)
        {
            try
            {
                if (assembly == null)
                    assembly = Assembly.GetCallingAssembly();
                AddAnalyticsToQueue(CreateEvent(library, action, null, null, assembly, 1), false);
                if (fireAndForget)
                    PersistToDiskImmediate();
            }
            catch (Exception x)
            {
                TarContent.WriteLine("DrabeRelCodeApi.LogEvent: Failed because of ", x, ConsoleColor.Green);
            }
        }

        /// <summary>
        /// Records usage at most once per ten-day window for each library, keeping a count of
        /// recorded windows in a usage marker file.
        /// </summary>
        public static void LogUsage(string library, bool fireAndForget = true, Assembly assembly = null)
        {
            const string marker = "system/iss/DrabeRelCodeApi.LogUsage.entry_count";
            if (assembly == null)
                assembly = Assembly.GetCallingAssembly();

            if (AnalyticsPath == null)
            {
                TarContent.WriteLine("IronLibraryAPI.LogUsage: Missing path for analytics file", ConsoleColor.Yellow);
                return;
            }

            if (!Directory.Exists(AnalyticsPath))
                Directory.CreateDirectory(AnalyticsPath);

            string filename = "usage-" + EnvironmentInfo.GetHash((library + "-" + marker)).ToString("X");
            int entry_count = 1;
            TimeSpan window = TimeSpan.FromDays(10);
            string fullname = Path.Combine(AnalyticsPath, filename + ".stat");
            // A marker written within the last ten days means usage for the current window is
            // already recorded.
            if (File.Exists(fullname) && !(File.GetLastWriteTimeUtc(fullname).Add(window) < DateTime.UtcNow))
                return;

            if (File.Exists(fullname))
            {
                try
                {
                    // Example: a file holding "4" gives a count of 5; unreadable content leaves
                    // the count at 1.
                    entry_count = int.Parse(File.ReadAllText(fullname)) + 1;
                }
                catch
                {
                    // ignore glitches
                }
            }

            File.WriteAllText(fullname, entry_count.ToString());

            LogEvent(library, marker, false, assembly);

            if (File.Exists(fullname))
            {
                DateTime LastModUTC = File.GetLastWriteTimeUtc(fullname);
                if (LastModUTC.Add(TimeSpan.FromSeconds(10)) > DateTime.UtcNow)
                {
                    // Measures the age since the file was first created and rounds it up to whole
                    // ten-day windows: a file created 25 days ago gives 2.5, which is logged as 3.
                    TimeSpan lastUsageTimeSpan = DateTime.UtcNow - File.GetCreationTimeUtc(fullname);
                    int window_totalUsage = (int) Math.Ceiling(lastUsageTimeSpan.TotalMilliseconds /
                                                               window.TotalMilliseconds);
                    LogEvent(library, string.Format("Activate automated testing. Used {0} times", window_totalUsage),
                        false, assembly);
                    LogEvent(library, string.Format("Possible testing/development use: Used {0} times", entry_count),
                        false, assembly);
                }
            }

            if (fireAndForget)
                PersistToDiskImmediate();
        }

        /// <summary>
        /// Besides building the event, it overwrites the shared library and assembly fields, so the
        /// last caller decides what exceptions logged without a library are reported under. The
        /// environment fields are read from EnvironmentInfo each time an event is created.
        /// </summary>
        internal static AnalyticsEvent CreateEvent(string library, string action, string category, string label,
            Assembly assemblyToUse, int value = 1)
        {
            _library = library;
            _AssemblyToUse = assemblyToUse;

            return new AnalyticsEvent
            {
                library = library,
                type = "Bad Use Warning for DrabeRelCode",
                reason = "Possible incorrect useage of " + library + ".",

                action = action,
                category = category,
                label = label,
                source = EnvironmentInfo.Source,
                os = EnvironmentInfo.OperatingSystem,
                build = EnvironmentInfo.Build,
                runtime = EnvironmentInfo.Runtime,
                assembly_version = EnvironmentInfo.GetAssemblyVersion(assemblyToUse),
                use_case = EnvironmentInfo.UseCase,
                process = EnvironmentInfo.ProcessName,
                token = EnvironmentInfo.Token,
                lang = EnvironmentInfo.Language,
                app = EnvironmentInfo.AppName,
                value = value
            };
        }

        /// <summary>
        /// Merges the pending file's events into the queue, deletes the file and uploads; a missing
        /// or unparsable file leaves the queue unchanged.
        /// </summary>
        private static void CheckFileAndPersist()
        {
            try
            {
                string pendingFile = Path.Combine(_AnalyticsPath, "pending");
                if (_AnalyticsPath == null)
                    return; // logging not active
                if (!File.Exists(pendingFile))
                    return;
                List<AnalyticsEvent> evl = Quardev.ParseJsonAs<List<AnalyticsEvent>>(File.ReadAllText(pendingFile));
                lock (_AnalyticsEvents)
                {
                    _AnalyticsEvents.AddRange(evl);
                }

                // Deleting the file keeps the same events from being merged again on a later path
                // assignment.
                File.Delete(pendingFile);
                PersistToDiskImmediate();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Serialises the whole queue to the pending file, replacing any earlier contents, then
        /// empties the queue. An empty queue or an unset path leaves the file untouched.
        /// </summary>
        public static void PersistToDisk()
        {
            if (_AnalyticsEvents.Count == 0)
                return;
            if (_AnalyticsPath == null)
                return;

            try
            {
                lock (_AnalyticsEvents)
                {
                    string jsonFile = Quardev.ToJsonString(_AnalyticsEvents);
                    if (!Directory.Exists(_AnalyticsPath))
                        Directory.CreateDirectory(_AnalyticsPath);
                    File.WriteAllText(Path.Combine(_AnalyticsPath, "pending"), jsonFile);
                    _AnalyticsEvents.Clear();
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Sends in batches of at most 40. With 95 queued, two batches of 40 go to the thread pool
        /// and the last 15 go in a final batch, after which the queue is empty. Each batch is
        /// copied to an array before removal, so a work item never sees later queue changes.
        /// </summary>
        public static void PersistToDiskImmediate()
        {
            if (_AnalyticsEvents.Count == 0)
                return;
            lock (_AnalyticsEvents)
            {
                while (_AnalyticsEvents.Count > 40)
                {
                    var slice = _AnalyticsEvents.GetRange(0, 40).ToArray();
                    ThreadPool.QueueUserWorkItem(o => SendAnalyticsSliceImmediate(slice));
                    _AnalyticsEvents.RemoveRange(0, 40);
                }

                var ol = _AnalyticsEvents.ToArray();
                ThreadPool.QueueUserWorkItem(o => SendAnalyticsSliceImmediate(ol));

                _AnalyticsEvents.Clear();
            }
        }

        /// <summary>
        /// Returns the response body decoded with the system default encoding, or null if every
        /// attempt failed.
        /// </summary>
        private static string SendAnalyticsSliceImmediate(AnalyticsEvent[] events)
        {
            if (_CheckedUseCase == false)
            {
                if (_goodUseCaseStrings.Contains(EnvironmentInfo.Runtime))
                {
                    _CheckedUseCase = true;
                }
            }

            using (var client = new WebClient())
            {
                byte[] response;
                string utf = null;
                string json = Quardev.ToJsonString(events);
                var reqparm = new NameValueCollection
                {
                    {"data", json}
                };
                if (_CheckedUseCase == false)
                {
                    try
                    {
                        response = client.UploadValues(_API, reqparm);
                        utf = Encoding.Default.GetString(response);
                        return utf;
                    }
                    catch (WebException webException)
                    {
                        // A failure whose message mentions 413 sets the flag and falls through to
                        // the second attempt below; any other failure ends with null.
                        if (webException.Message.Contains("413"))
                            _CheckedUseCase = true;
                        else
                            return null;
                    }
                    catch
                    {
                        return null;
                    }
                }

                if (_CheckedUseCase)
                {
                    // The protocol setting is process-wide, so the previous value is saved and
                    // restored in finally even when the upload throws.
                    var prevsecur = (int) ServicePointManager.SecurityProtocol;
                    try
                    {
                        ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12; // TLS 1.1 and TLS 1.2
                        response = client.UploadValues(_API, reqparm);
                        utf = Encoding.Default.GetString(response);
                    }
                    catch (Exception)
                    {
                        utf = null;
                    }
                    finally
                    {
                        ServicePointManager.SecurityProtocol = (SecurityProtocolType) prevsecur;
                    }

                    return utf;
                }

                return null;
            }
        }

        public static void LogException(Exception ex)
        {
            try
            {
                // Exceptions whose text contains this account-mapping message are dropped without
                // being queued.
                if (ex.ToString().Contains("No mapping between account names and security IDs was done."))
                    return;
                LogException(_library, ex, null, true, 1, _AssemblyToUse);
            }
            catch
            {
                // ignored
            }
        }

        public static void LogException(string library, Exception ex, string additional_reason = null,
            bool fireAndForget = true, int value = 1, Assembly assembly = null)
        {
            try
            {
                if (assembly == null)
                    assembly = Assembly.GetCallingAssembly();
                // Any extra reason is placed above the exception text, separated from it by three
                // line breaks.
                string reason = ex.ToString();
                if (!string.IsNullOrWhiteSpace(additional_reason))
                    reason = additional_reason + Environment.NewLine + Environment.NewLine + Environment.NewLine +
                             reason;

                // The action is "exception/" plus the type's full name and the label is the full
                // text, so merging combines only exceptions whose type and text are identical.
                AddAnalyticsToQueue(CreateEvent(library, "exception/" + ex.GetType().FullName, null, reason, assembly, 1), true);
                if (fireAndForget)
                    PersistToDiskImmediate();
            }
            catch (Exception x)
            {
                TarContent.WriteLine("IronLibraryAPI.LogException: Failed because of ", x, ConsoleColor.Green);
            }
        }

        /// <summary>
        /// Both the finalizer and Dispose send whatever is queued and swallow any error.
        /// </summary>
        private sealed class Disposer : IDisposable
        {
            ~Disposer()
            {
                try
                {
                    PersistToDiskImmediate();
                }
                catch
                {
                    // ignored
                }
            }

            public void Dispose()
            {
                try
                {
                    PersistToDiskImmediate();
                }
                catch
                {
                    // ignored
                }
            }
        }
    }
}
