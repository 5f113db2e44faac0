/*
 * Counts calls per method key in memory, periodically saves those counts as stored usage packages,
 * and periodically posts stored packages as JSON over HTTP, deleting each one only once its post
 * succeeds. Initialize must run first: it sets the URL and product, sends any packages left from
 * earlier runs, and starts both timers. Increase ignores calls until then. One lock guards the
 * shared timer dictionary between callers, the timer callbacks and the property setters. Stop ends
 * both timers and saves whatever counts remain.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using IronSoftware;
using System.Net.Http;
using System.Text;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

namespace Iron.BarCode.Extensions
{
    #pragma warning disable 1591
    internal class UsageMonitor:IDisposable
#pragma warning restore 1591
    {
        #pragma warning disable
        String Url;
        #pragma warning restore
        #pragma warning disable
        TrackedProduct Product;
        #pragma warning restore
        #pragma warning disable
        readonly object _monitorLock = new object();
        #pragma warning restore
        #pragma warning disable
        /// <summary>
        /// Maps a method key, optionally with a suffix, to its running count. SaveUsagePackage
        /// empties it each time it saves.
        /// </summary>
        readonly Dictionary<string, UsageTimer> _UsageTimers = new Dictionary<string, UsageTimer>();
        #pragma warning restore
        #pragma warning disable
        /// <summary>
        /// These are System.Threading.Timer instances. Their callbacks run on thread-pool threads,
        /// which is why the dictionary is only touched under _monitorLock. A null value means the
        /// timer is not running.
        /// </summary>
        private Timer _pushTimer, _increaseTriggerTimer;
        #pragma warning restore
        #pragma warning disable
        private static readonly string _EnvironmentVariableName = StringTable.Get(29908);
        #pragma warning restore
        #pragma warning disable
        private static readonly string _defaultUrl = StringTable.Get(29836);
        /// <summary>
        /// Both periods are in milliseconds: 300000 is five minutes between pushes, and 30000 is
        /// thirty seconds between saves.
        /// </summary>
        private int _TimeTriggerPeriod = 300000;
        private int _CallsPeriod = 30000;
        private TimeSpan _Timeout = TimeSpan.FromSeconds(10);

        public String DrabeRelCodeUrl
        {
            get => Url;
            // Existing entries are updated under the lock so that their URL always matches the new
            // value. Entries created later receive it through their constructor in Increase.
            set
            {
                lock (_monitorLock)
                {
                    foreach (var timer in _UsageTimers.Values)
                        timer.Url = value;
                }

                Url = value;
            }
        }

        public TrackedProduct TrackDrabeRelCodeVersionForCurrentAppDomain
        {
            get => Product;
            // A null product clears the vendor and version on every existing entry to empty
            // strings. Otherwise the version is parsed from the assembly's full name, and an
            // unparsable version also ends up as an empty string.
            set
            {
                lock (_monitorLock)
                {
                    foreach (var timer in _UsageTimers.Values)
                    {
                        timer.Vendor = value?.Vendor ?? "";
                        timer.TrackVendorVersion = value != null
                            ? new AssemblyName(value.Assembly.FullName ?? "").Version?.ToString() ?? ""
                            : "";
                    }
                }

                Product = value;
            }
        }

        public TimeSpan DemoModeTimeout
        {
            get => _Timeout;
            set
            {
                Logger.Log(StringTable.Get(28844) + string.Format(StringTable.Get(28674), value.Seconds), ConsoleColor.DarkYellow);
                _Timeout = value;
            }
        }

        public decimal SecondsBetweenUpdates
        {
            // Integer division runs before the conversion to decimal, so fractions are lost. For
            // example, setting 2.5 stores 2500 ms, and reading it back gives 2.
            get => _TimeTriggerPeriod / 1000;
            set
            {
                Logger.Log(string.Format(StringTable.Get(30707), value), ConsoleColor.DarkYellow);
                _TimeTriggerPeriod = (int)(value * 1000);
                // Change resets both the due time and the period, so the next tick comes one full
                // new period from now and not at the old schedule.
                if (_pushTimer != null)
                {
                    _pushTimer.Change(_TimeTriggerPeriod, _TimeTriggerPeriod);
                }
            }
        }

        public decimal SecondsToReportCallCount
        {
            get => _CallsPeriod / 1000;
            set
            {
                Logger.Log(string.Format(StringTable.Get(28729), value), ConsoleColor.DarkYellow);
                _CallsPeriod = (int)(value * 1000);
                if (_increaseTriggerTimer != null)
                {
                    _increaseTriggerTimer.Change(_CallsPeriod, _CallsPeriod);
                }
            }
        }

        /// <summary>
        /// The order matters. URL and product are set before any timer exists, so every later entry
        /// carries them. SendStoredPackages is not awaited: it runs until its first real await,
        /// then Initialize goes on to start the timers.
        /// </summary>
        public void Initialize(string barcodeUrl, TrackedProduct trackedVersion)
        {
            DrabeRelCodeUrl = barcodeUrl;
            TrackDrabeRelCodeVersionForCurrentAppDomain = trackedVersion;
            Logger.Log(StringTable.Get(30642) + trackedVersion?.Vendor + StringTable.Get(30578)
                + string.Format(StringTable.Get(30504), SecondsToReportCallCount)
                + string.Format(StringTable.Get(30425), SecondsBetweenUpdates)
                + string.Format(StringTable.Get(30345), DemoModeTimeout.Seconds)
                + StringTable.Get(30396), ConsoleColor.DarkYellow);

            SendStoredPackages();
            StartIncreaseTriggerTimer();
            StartRecurringTimer();
        }

        public void Stop()
        {
            // Setting each field to null after disposing it lets Stop run more than once. It also
            // makes Increase return early from then on.
            if (_pushTimer != null)
            {
                _pushTimer.Dispose();
                _pushTimer = null;
            }

            if (_increaseTriggerTimer != null)
            {
                _increaseTriggerTimer.Dispose();
                _increaseTriggerTimer = null;
            }

            // A final save keeps counts gathered since the last tick so a later run can push them.
            // On a repeat call the dictionary is already empty and nothing is saved.
            SaveUsagePackage();
        }

        public void Dispose()
        {
            Stop();
        }

        private void StartRecurringTimer()
        {
            if (_pushTimer == null)
            {
                _pushTimer = new Timer(OnPushTimerTick, null, _TimeTriggerPeriod, _TimeTriggerPeriod);
            }
        }

        private void StartIncreaseTriggerTimer()
        {
            if (_increaseTriggerTimer == null)
            {
                _increaseTriggerTimer = new Timer(OnIncreaseTriggerTick, null, _CallsPeriod, _CallsPeriod);
            }
        }

        private static string GetDictionaryKey(MethodBase methodBase)
        {
            // The key is the declaring type's full name, a separator, then the method name.
            // Overloads of one method therefore share a key unless the caller adds a suffix.
            return methodBase.DeclaringType.FullName + StringTable.Get(30249) + methodBase.Name;
        }

        public void Increase(MethodBase methodBase, string additionString = "")
        {
            // The push timer only exists between Initialize and Stop. Calls outside that window
            // are not counted at all.
            if (_pushTimer == null)
                return;

            var key = GetDictionaryKey(methodBase) + additionString;
            lock (_monitorLock)
            {
                if (_UsageTimers.TryGetValue(key, out var timer))
                {
                    timer.TriggerCount++;
                }
                else
                {
                    // A first call for a key only creates the entry. Its starting count is
                    // whatever the UsageTimer constructor sets.
                    _UsageTimers.Add(key, new UsageTimer(DrabeRelCodeUrl, key, TrackDrabeRelCodeVersionForCurrentAppDomain));
                }
            }
        }

        public int GetUsage(string key)
        {
            lock (_monitorLock)
            {
                // Unknown keys report 0, and so does any key cleared by the latest save.
                return _UsageTimers.TryGetValue(key, out var usageTimer) ? usageTimer.TriggerCount : 0;
            }
        }

        private void OnIncreaseTriggerTick(object state)
        {
            Logger.Log(StringTable.Get(30269), ConsoleColor.DarkYellow);
            SaveUsagePackage();
        }

        private void OnPushTimerTick(object state)
        {
            SendStoredPackages();
        }

        /// <summary>
        /// Each save moves the current counts out of memory. Entries whose count is not above zero
        /// are dropped, and the whole dictionary is cleared, so counting starts again from nothing
        /// after every save.
        /// </summary>
        private void SaveUsagePackage()
        {
            Logger.Log(StringTable.Get(30203), ConsoleColor.DarkYellow);
            if (_UsageTimers.Count == 0)
                return;

            try
            {
                UsagePackage usage;
                lock (_monitorLock)
                {
                    usage = new UsagePackage(DrabeRelCodeUrl, Product?.Vendor, _UsageTimers.Values.Where(z => z.TriggerCount > 0).ToList());
                    _UsageTimers.Clear();
                }

                // Saving happens outside the lock, so callers of Increase are not held up by
                // storage. A failure is logged and those counts are lost, because the dictionary
                // was already cleared.
                usage.Save();
                Logger.Log(StringTable.Get(30087) + usage.UsageString + StringTable.Get(30030), ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Logger.Log(StringTable.Get(30059) + ex.Message + StringTable.Get(30030), ConsoleColor.DarkYellow);
            }
        }

        private async Task SendStoredPackages()
        {
            Logger.Log(StringTable.Get(29779), ConsoleColor.DarkYellow);
            // Packages come from storage and not from memory, so packages left by an earlier run
            // or by a failed push are retried on every push tick.
            List<UsagePackage> packages = UsageStore<UsagePackage>.LoadAll();
            if (packages.Count == 0)
                return;

            foreach (var package in packages.Where(p => p.TrackUsageTimers != null))
            {
                // Packages are sent one after another, and each is deleted only after a successful
                // push. A failed one stays stored for the next attempt.
                if (await PushPackage(package).ConfigureAwait(false))
                {
                    package.Delete();
                }
            }
        }

        private async Task<bool> PushPackage(UsagePackage package)
        {
            Logger.Log(StringTable.Get(19213) + package.UsageString + StringTable.Get(19247), ConsoleColor.DarkYellow);
            // SendStoredPackages already filters out packages with no timers, so this branch is
            // only reached by other callers. It reports success so such a package counts as
            // handled.
            if (package.TrackUsageTimers == null)
            {
                Logger.Log(StringTable.Get(19159), ConsoleColor.DarkYellow);
                return true;
            }

            try
            {
                string message = JsonHelper<UsageTimer>.Serialize(package.TrackUsageTimers, false);
                // A fresh client is created for each push, and its timeout is DemoModeTimeout, ten
                // seconds by default.
                using (var client = new HttpClient())
                {
                    client.Timeout = DemoModeTimeout;
                    var httpContent = new StringContent(message, Encoding.UTF8, StringTable.Get(19114));
                    // An environment variable, when set, overrides the default target URL.
                    string environmentUrl = Environment.GetEnvironmentVariable(_EnvironmentVariableName);
                    if (environmentUrl == null)
                    {
                        environmentUrl = _defaultUrl;
                    }

                    var response = await client.PostAsync(environmentUrl, httpContent).ConfigureAwait(false);
                    Logger.Log(StringTable.Get(19009) +
                               string.Format(StringTable.Get(18973), response.StatusCode), ConsoleColor.DarkYellow);
                    // A non-success status returns false, so the caller keeps the package stored.
                    if (!response.IsSuccessStatusCode)
                    {
                        Logger.Log(StringTable.Get(18997), ConsoleColor.DarkYellow);
                        return false;
                    }

                    Logger.Log(StringTable.Get(18847), ConsoleColor.DarkYellow);
                    return true;
                }
            }
            catch (Exception exception)
            {
                var optionalArgs = new Dictionary<string, string>()
                {
                        { _defaultUrl, StringTable.Get(18799)}
                };

                // Before logging, every occurrence of the default URL in the exception message is
                // replaced with another string. Any exception, including a timeout, returns false
                // and leaves the package in storage.
                string exceptionMessage = StringExtensions.ReplaceAll(exception.Message, optionalArgs);
                Logger.Log(StringTable.Get(18710)
                    + exceptionMessage + StringTable.Get(18590), ConsoleColor.DarkYellow);
                return false;
            }
        }
    }
}
