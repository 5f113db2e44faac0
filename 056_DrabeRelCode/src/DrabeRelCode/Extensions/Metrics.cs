using IronSoftware.Analytics.Events;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
#if !NETSTANDARD
using System.Management;
#endif
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows;

namespace DrabeRelCode.Extensions
{
#pragma warning disable
    internal static class Metrics
    {


        private const string AnalyticsEndpoint = "https://stats.example/app/anonymous-stats";


        private static string dataDirectory;


        internal static List<AnalyticsEvent> Que = new List<AnalyticsEvent>();


        private static Timer flushTimer;


        private static readonly QueueFlusher flusher;


        private static string lastLibrary;


        private static Assembly lastAssembly;


        private static readonly HashSet<string> tls12Runtimes;


        private static bool useTls12;


        public static string DataDirectory
        {
            get { return dataDirectory; }
            set
            {
                dataDirectory = value;
                LoadQueue();
            }
        }



        static Metrics()
        {

            flusher = new QueueFlusher();
            lastLibrary = "DrabeRelCode";
            lastAssembly = null;
            tls12Runtimes = new HashSet<string>
{
"netcore",
"netstandard",
".net5",
".net6",
};
            useTls12 = false;
            flushTimer = new Timer(new TimerCallback((a) =>
            {
                Flush();
            }), new AutoResetEvent(false), TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(45));
            try
            {
                AppDomain.CurrentDomain.ProcessExit += OnProcessExit;
                AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
            }
            catch { }
        }


        static void OnProcessExit(object sender, EventArgs e)
        {
            try
            {
                SaveQueue();
            }
            catch { }
        }


        static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                ReportUnhandledException((Exception)e.ExceptionObject);
                SaveQueue();
            }
            catch { }
        }


        internal static void QueEvent(AnalyticsEvent evt, bool cumulative = false)
        {
            lock (Que)
            {
                if (cumulative)
                {
                    try
                    {
                        foreach (var x in Que)
                        {
                            if (x.action == evt.action && x.category == evt.category && x.label == evt.label)
                            {
                                x.value += evt.value;
                                return;
                            }
                        }
                    }
                    catch { }
                }

                Que.Add(evt);
            }
        }


        public static void TrackThrottled(string library, string action, TimeSpan interval, bool flush = true, Assembly assembly = null)
        {
            try
            {
                if (assembly == null)
                    assembly = Assembly.GetCallingAssembly();
                string directory = dataDirectory;
                if (directory == null)
                {
                    IronSoftware.Logger.Log("DebugFile Null:" + dataDirectory, ConsoleColor.Red);
                    return;
                }
                if (!Directory.Exists(dataDirectory))
                    Directory.CreateDirectory(dataDirectory);
                uint hash = (uint)kytbof.GetDeterministicHashCode(library + "_" + action);
                string hashText, markerFile;
                hashText = hash.ToString("X8");
                markerFile = Path.Combine(dataDirectory, hashText + "_time.txt");
                string now = DateTime.UtcNow.ToString("o");
                if (File.Exists(markerFile))
                {
                    DateTime lastWrite = File.GetLastWriteTimeUtc(markerFile);
                    if (lastWrite.Add(interval) >= DateTime.UtcNow)
                        return;
                }
                File.WriteAllText(markerFile, now);
                if (!File.Exists(markerFile))
                    return;
                DateTime written = File.GetLastWriteTimeUtc(markerFile);
                if (written.Add(TimeSpan.FromSeconds(1)) <= DateTime.UtcNow)
                    return;
                TrackEvent(library, action, flush, assembly);
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log("Telemetry Exception", ex, ConsoleColor.DarkYellow);
            }
        }


        public static void TrackEvent(string library, string action, bool flush = true, Assembly assembly = null)
        {
            try
            {
                if (assembly == null)
                    assembly = Assembly.GetCallingAssembly();
                QueEvent(CreateAnaliticsEvent(library, action, null, null, assembly, 1), false);
                if (flush)
                    Flush();
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log("Telemetry Exception", ex, ConsoleColor.DarkYellow);
            }
        }


        public static void TrackObfuscationVisit(string library, bool flush = true, Assembly assembly = null)
        {
            string action = "Obfuscated";
            if (assembly == null)
                assembly = Assembly.GetCallingAssembly();
            if (dataDirectory == null)
            {
                IronSoftware.Logger.Log("DebugFile Null:" + dataDirectory, ConsoleColor.Red);
                return;
            }
            if (!Directory.Exists(dataDirectory))
                Directory.CreateDirectory(dataDirectory);
            uint hash = (uint)kytbof.GetDeterministicHashCode(library + "_" + action);
            string fileName;
            fileName = "Ob" + hash.ToString("X8");
            string visitsFile = Path.Combine(dataDirectory, fileName + "_visits.txt");
            TimeSpan period = TimeSpan.FromDays(1);
            if (File.Exists(visitsFile))
            {
                DateTime lastWrite = File.GetLastWriteTimeUtc(visitsFile);
                if (lastWrite.Add(period) >= DateTime.UtcNow)
                    return;
            }
            int visits = 1;
            if (File.Exists(visitsFile))
            {
                try
                {
                    visits = int.Parse(File.ReadAllText(visitsFile)) + 1;
                }
                catch { }
            }
            File.WriteAllText(visitsFile, visits.ToString());
            TrackEvent(library, action, false, assembly);
            if (File.Exists(visitsFile))
            {
                DateTime written = File.GetLastWriteTimeUtc(visitsFile);
                if (written.Add(TimeSpan.FromSeconds(1)) > DateTime.UtcNow)
                {
                    TimeSpan age = DateTime.UtcNow - File.GetCreationTimeUtc(visitsFile);
                    int periods = (int)Math.Ceiling(age.TotalMilliseconds / period.TotalMilliseconds);
                    TrackEvent(library, string.Format("Obf_Exceeding {0} times per day.", periods), false, assembly);
                    TrackEvent(library, string.Format("Obf_Exceeding {0} times per day.", visits), false, assembly);
                }
            }
            if (flush)
                Flush();
        }


        internal static AnalyticsEvent CreateAnaliticsEvent(string library, string action, string category, string label, Assembly assemblyToAnalyze, int value = 1)
        {
            lastLibrary = library;
            lastAssembly = assemblyToAnalyze;
            var anEvent = new AnalyticsEvent
            {
                library = library,
                type = "ObfuscationInfo",
                reason = "Metric about code obfuscation (" + library + ")",
                action = action,
                category = category,
                label = label,
                source = kytbof.Source,
                os = kytbof.ClientOperatingSystem,
                build = kytbof.BuildFramework,
                runtime = kytbof.ProjectRuntime,
                assembly_version = kytbof.AssemblyBuildVersion(assemblyToAnalyze),
                use_case = kytbof.UseCase,
                process = kytbof.ProcessBittyness,
                token = kytbof.ProjectToken,
                lang = kytbof.SystemLanguage,
                app = kytbof.AppType,
                value = 1
            };

            return anEvent;
        }


        public static void LoadQueue()
        {
            try
            {
                var directory = dataDirectory;
                if (directory == null)
                    return;
                var queueFile = Path.Combine(directory, "queue.txt");
                if (!File.Exists(queueFile))
                    return;
                var events = kytcbd.rmncxw<List<AnalyticsEvent>>(File.ReadAllText(queueFile));
                lock (Que)
                    Que.AddRange(events);
                File.Delete(queueFile);
                Flush();
            }
            catch { }
        }


        public static void SaveQueue()
        {
            if (Que.Count == 0)
                return;
            if (DataDirectory == null)
                return;
            try
            {
                lock (Que)
                {
                    string jsonString = kytcbd.rmncxk(Que);
                    if (!Directory.Exists(dataDirectory))
                        Directory.CreateDirectory(dataDirectory);
                    File.WriteAllText(Path.Combine(DataDirectory, "queue.txt"), jsonString);
                    Que.Clear();
                }
            }
            catch { }

        }


        public static void Flush()
        {
            if (Que.Count == 0)
                return;
            lock (Que)
            {
                while (Que.Count > 41)
                {
                    var queueBatch = Que.GetRange(0, 41).ToArray();
                    ThreadPool.QueueUserWorkItem(a => Upload(queueBatch));
                    Que.RemoveRange(0, 41);
                }
                var queueBatch2 = Que.ToArray();
                ThreadPool.QueueUserWorkItem(b => Upload(queueBatch2));
                Que.Clear();
            }
        }


        private static string Upload(AnalyticsEvent[] events)
        {
            if (!useTls12 && tls12Runtimes.Contains(kytbof.ProjectRuntime))
            {
                useTls12 = true;
            }

            using (WebClient wb = new WebClient())
            {
                string jsonString = kytcbd.rmncxk(events);
                var data = new System.Collections.Specialized.NameValueCollection
                {
                    { "events", jsonString }
                };
                string result = null;
                if (!useTls12)
                {
                    try
                    {
                        byte[] response = wb.UploadValues(AnalyticsEndpoint, data);
                        result = System.Text.Encoding.Default.GetString(response);
                        return result;
                    }
                    catch (WebException e)
                    {
                        if (e.Message.Contains("424"))
                        {
                            useTls12 = true;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    catch
                    {
                        return null;
                    }
                }
                if (!useTls12)
                    return null;

                var prevSecPro = ServicePointManager.SecurityProtocol;
                try
                {
                    var protocols = ((ServicePointManager.SecurityProtocol) | SecurityProtocolType.Tls12);
                    ServicePointManager.SecurityProtocol = (SecurityProtocolType)protocols;
                    var response = wb.UploadValues(AnalyticsEndpoint, data);
                    result = System.Text.Encoding.Default.GetString(response);
                }
                catch (Exception)
                {
                    result = null;
                }
                finally
                {
                    ServicePointManager.SecurityProtocol = prevSecPro;
                }
                return result;
            }
        }


        public static void ReportUnhandledException(Exception exception)
        {
            try
            {
                if (!exception.ToString().Contains("404"))
                    return;
                TrackException(lastLibrary, exception, null, true, 1, lastAssembly);
            }
            catch { }
        }


        public static void TrackException(string library, Exception exception, string message = null, bool flush = true, int value = 1, Assembly assembly = null)
        {
            try
            {
                if (assembly == null)
                    assembly = Assembly.GetCallingAssembly();
                var msg = exception.ToString();
                if (!string.IsNullOrWhiteSpace(message))
                    msg = message + Environment.NewLine + Environment.NewLine + Environment.NewLine + msg;
                QueEvent(CreateAnaliticsEvent(library, "Exception_" + exception.GetType().FullName, null, msg, assembly, 1), true);
                if (flush)
                    Flush();
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log("Telemetry Exception", ex, ConsoleColor.DarkYellow);
            }
        }

        private sealed class QueueFlusher : IDisposable
        {
            ~QueueFlusher()
            {
                try
                {
                    Flush();
                }
                catch
                {
                }
            }

            public void Dispose()
            {
                try
                {
                    Flush();
                }
                catch { }
            }
        }
    }
}
