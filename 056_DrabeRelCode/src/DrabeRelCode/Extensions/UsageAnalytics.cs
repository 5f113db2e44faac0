/*
 * Collects usage and exception events in a shared in-memory queue and posts them in batches as
 * form data to a stats endpoint on thread-pool threads. Track, TrackThrottled, TrackUsageCount and
 * TrackException build events through CreateAnaliticsEvent and add them via QueEvent. Flush drains
 * the queue, and the timer and the finalizer of FlushOnFinalize also call it. Events still queued
 * at process exit or on an unhandled exception are written to DataFolder by SaveEvents, and
 * LoadSavedEvents re-queues saved events when DataFolder is set. Throttling state lives in small
 * files in DataFolder, whose last write times record when an action was last tracked.
 */
using IronSoftware;
using IronSoftware.Analytics.Events;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;

namespace DrabeRelCode.Extensions
{
  internal static class UsageAnalytics
  {
    private const string StatsUrl = "https://stats.example/app/anonymous-stats";
    private static string dataFolder;
    /// <summary>
    /// Pending events. The list also serves as the lock that guards its own contents. Flush and
    /// SaveEvents drain it, and LoadSavedEvents refills it.
    /// </summary>
    internal static List<AnalyticsEvent> Que;
    private static Timer flushTimer;
    /// <summary>
    /// Held in a static field so that its finalizer, which calls Flush, runs only when the static
    /// state itself is torn down.
    /// </summary>
    private static readonly UsageAnalytics.FlushOnFinalize finalizeFlusher;
    /// <summary>
    /// Set by every CreateAnaliticsEvent call, so that TrackUnhandledException can attribute a
    /// crash without being told which library caused it.
    /// </summary>
    private static string lastLibrary;
    private static Assembly lastAssembly;
    /// <summary>
    /// Runtime identifiers for which Send skips the plain upload attempt and goes straight to the
    /// path that widens the security protocol.
    /// </summary>
    private static readonly HashSet<string> protocolOverrideRuntimes;
    /// <summary>
    /// Nothing in this class clears this flag once it is set, so every later Send uses the
    /// protocol-widening path.
    /// </summary>
    private static bool useProtocolOverride;

    static UsageAnalytics()
    {
      UsageAnalytics.Que = new List<AnalyticsEvent>();
      UsageAnalytics.useProtocolOverride = false;
      UsageAnalytics.lastAssembly = null;
      UsageAnalytics.lastLibrary = wbbqea.ivdtrb("", 58504);
      UsageAnalytics.protocolOverrideRuntimes = new HashSet<string>()
      {
        wbbqea.ivdtrb("", 58852),
        wbbqea.ivdtrb("", 60031),
        wbbqea.ivdtrb("", 57932),
        wbbqea.ivdtrb("", 61000)
      };
      UsageAnalytics.finalizeFlusher = new UsageAnalytics.FlushOnFinalize();
      // The callback calls Flush after an initial delay and then periodically. It never reads the
      // AutoResetEvent passed as state.
      UsageAnalytics.flushTimer = new Timer(state => UsageAnalytics.Flush(), new AutoResetEvent(false), TimeSpan.FromMinutes(wbbqdx.ivdtqu(4)), TimeSpan.FromMinutes(wbbqdx.ivdtqu(72)));
      // If subscribing throws, the empty catch keeps the static constructor from failing. A type
      // initializer exception would make every later use of this class throw
      // TypeInitializationException.
      try
      {
        AppDomain.CurrentDomain.ProcessExit += new EventHandler(UsageAnalytics.OnProcessExit);
        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UsageAnalytics.OnUnhandledException);
      }
      catch
      {
      }
    }

    public static string DataFolder
    {
      get
      {
        return UsageAnalytics.dataFolder;
      }
      // Setting the folder at once loads, re-queues and flushes any saved events. Setting it to
      // null skips the loading.
      set
      {
        UsageAnalytics.dataFolder = value;
        UsageAnalytics.LoadSavedEvents();
      }
    }

    /// <summary>
    /// Saves the queue rather than flushing it, because Flush only queues thread-pool work and
    /// nothing here waits for that work to finish.
    /// </summary>
    private static void OnProcessExit(object sender, EventArgs e)
    {
      try
      {
        UsageAnalytics.SaveEvents();
      }
      catch
      {
      }
    }

    private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      try
      {
        UsageAnalytics.TrackUnhandledException((Exception)e.ExceptionObject);
        UsageAnalytics.SaveEvents();
      }
      catch
      {
      }
    }

    /// <summary>
    /// With cumulative true, an event that matches a queued one on action, category and label adds
    /// its value to that entry instead of growing the queue. For example, two identical exceptions
    /// become one entry with value 2.
    /// </summary>
    internal static void QueEvent(AnalyticsEvent evt, bool cumulative = false)
    {
      lock (UsageAnalytics.Que)
      {
        if (cumulative)
        {
          // If enumeration throws, the catch falls through and the event is appended as a new
          // entry.
          try
          {
            foreach (AnalyticsEvent existing in UsageAnalytics.Que)
            {
              if (existing.action == evt.action && existing.category == evt.category && existing.label == evt.label)
              {
                existing.value += evt.value;
                return;
              }
            }
          }
          catch
          {
          }
        }
        UsageAnalytics.Que.Add(evt);
      }
    }

    /// <summary>
    /// Tracks a library/action pair at most once per interval. It uses a marker file named from a
    /// deterministic hash of both strings, and the file's last write time acts as the clock.
    /// </summary>
    public static void TrackThrottled(string library, string action, TimeSpan interval, bool flush = true, Assembly assembly = null)
    {
      try
      {
        // The assembly is resolved here so that the caller of this method is recorded rather than
        // this class. It is then passed down to Track explicitly.
        if (assembly == null)
          assembly = Assembly.GetCallingAssembly();
        if (UsageAnalytics.DataFolder == null)
        {
          Logger.Log(wbbqea.ivdtrb("", 62881), (ConsoleColor)wbbqdx.ivdtqr(77));
          return;
        }
        if (!Directory.Exists(UsageAnalytics.DataFolder))
          Directory.CreateDirectory(UsageAnalytics.DataFolder);
        int hash = wbboii.GetDeterministicHashCode(library + wbbqea.ivdtrb("", 63581) + action);
        string name = hash.ToString(wbbqea.ivdtrb("", 58575));
        string path = Path.Combine(UsageAnalytics.DataFolder, name + wbbqea.ivdtrb("", 58314));
        DateTime time = DateTime.UtcNow;
        string stamp = time.ToString(wbbqea.ivdtrb("", 60168));
        if (File.Exists(path))
        {
          time = File.GetLastWriteTimeUtc(path);
          // Returns while the marker is younger than the interval. For example, with a one-day
          // interval, a marker written 3 hours ago skips tracking.
          if (!(time.Add(interval) < DateTime.UtcNow))
            return;
        }
        File.WriteAllText(path, stamp);
        if (!File.Exists(path))
          return;
        // The write time is read back, and Track runs only when that time falls within a short
        // window before now. Tracking therefore depends on the marker write having landed.
        time = File.GetLastWriteTimeUtc(path);
        if (time.Add(TimeSpan.FromSeconds(wbbqdx.ivdtqu(4))) > DateTime.UtcNow)
          UsageAnalytics.Track(library, action, flush, assembly);
      }
      catch (Exception ex)
      {
        // Any failure, including I/O errors in DataFolder, is logged and swallowed, and nothing is
        // tracked.
        Logger.Log(wbbqea.ivdtrb("", 61278), ex, (ConsoleColor)wbbqdx.ivdtqr(10));
      }
    }

    public static void Track(string library, string action, bool flush = true, Assembly assembly = null)
    {
      try
      {
        if (assembly == null)
          assembly = Assembly.GetCallingAssembly();
        // Each call queues a separate entry (cumulative false) with value 1.
        UsageAnalytics.QueEvent(UsageAnalytics.CreateAnaliticsEvent(library, action, null, null, assembly, 1), false);
        if (flush)
          UsageAnalytics.Flush();
      }
      catch (Exception ex)
      {
        Logger.Log(wbbqea.ivdtrb("", 63290), ex, (ConsoleColor)wbbqdx.ivdtqr(10));
      }
    }

    /// <summary>
    /// Throttled by a day-based interval on a counter file. Each permitted call increments the
    /// stored count and tracks the base action. Once the write is confirmed, it also tracks two
    /// formatted actions: the number of elapsed intervals and the running count. There is no
    /// try/catch here, so I/O errors reach the caller.
    /// </summary>
    public static void TrackUsageCount(string library, bool flush = true, Assembly assembly = null)
    {
      string action = wbbqea.ivdtrb("", 57867);
      if (assembly == null)
        assembly = Assembly.GetCallingAssembly();
      if (UsageAnalytics.DataFolder == null)
      {
        Logger.Log(wbbqea.ivdtrb("", 61246), (ConsoleColor)wbbqdx.ivdtqr(77));
        return;
      }
      if (!Directory.Exists(UsageAnalytics.DataFolder))
        Directory.CreateDirectory(UsageAnalytics.DataFolder);
      string prefix = wbbqea.ivdtrb("", 62973);
      int hash = wbboii.GetDeterministicHashCode(library + wbbqea.ivdtrb("", 63427) + action);
      string name = prefix + hash.ToString(wbbqea.ivdtrb("", 63612));
      TimeSpan interval = TimeSpan.FromDays(wbbqdx.ivdtqu(4));
      string path = Path.Combine(UsageAnalytics.DataFolder, name + wbbqea.ivdtrb("", 59155));
      int count = 1;
      if (File.Exists(path))
      {
        DateTime lastWrite = File.GetLastWriteTimeUtc(path);
        if (!(lastWrite.Add(interval) < DateTime.UtcNow))
          return;
      }
      if (File.Exists(path))
      {
        try
        {
          // A counter that cannot be read or parsed is ignored, and count stays 1.
          count = int.Parse(File.ReadAllText(path)) + 1;
        }
        catch
        {
        }
      }
      File.WriteAllText(path, count.ToString());
      UsageAnalytics.Track(library, action, false, assembly);
      if (File.Exists(path) && File.GetLastWriteTimeUtc(path).Add(TimeSpan.FromSeconds(wbbqdx.ivdtqu(4))) > DateTime.UtcNow)
      {
        TimeSpan age = DateTime.UtcNow - File.GetCreationTimeUtc(path);
        // periods rounds up and is measured from the file's creation time. For example, an age of
        // 1.5 intervals gives Ceiling(1.5) = 2.
        int periods = (int)Math.Ceiling(age.TotalMilliseconds / interval.TotalMilliseconds);
        UsageAnalytics.Track(library, string.Format(wbbqea.ivdtrb("", 61539), periods), false, assembly);
        UsageAnalytics.Track(library, string.Format(wbbqea.ivdtrb("", 60798), count), false, assembly);
      }
      if (flush)
        UsageAnalytics.Flush();
    }

    /// <summary>
    /// Besides building the event, records the library and assembly in lastLibrary and
    /// lastAssembly. The most recently tracked library is therefore the one TrackUnhandledException
    /// reports.
    /// </summary>
    internal static AnalyticsEvent CreateAnaliticsEvent(string library, string action, string category, string label, Assembly assemblyToAnalyze, int value = 1)
    {
      UsageAnalytics.lastLibrary = library;
      UsageAnalytics.lastAssembly = assemblyToAnalyze;
      return new AnalyticsEvent()
      {
        library = library,
        type = wbbqea.ivdtrb("", 59287),
        reason = wbbqea.ivdtrb("", 63225) + library + wbbqea.ivdtrb("", 59294),
        action = action,
        category = category,
        label = label,
        source = wbboii.Source,
        os = wbboii.ClientOperatingSystem,
        build = wbboii.BuildFramework,
        runtime = wbboii.ProjectRuntime,
        assembly_version = wbboii.AssemblyBuildVersion(assemblyToAnalyze),
        use_case = wbboii.UseCase,
        process = wbboii.ProcessBittyness,
        token = wbboii.ProjectToken,
        lang = wbboii.SystemLanguage,
        app = wbboii.AppType,
        value = 1
      };
    }

    /// <summary>
    /// Reads a file from dataFolder, appends its events to Que under the lock and deletes the file
    /// so the events are not loaded twice, then flushes. Any failure, such as malformed content, is
    /// swallowed. A failure before the delete leaves the file in place.
    /// </summary>
    public static void LoadSavedEvents()
    {
      try
      {
        if (UsageAnalytics.dataFolder == null)
          return;
        string path = Path.Combine(UsageAnalytics.dataFolder, wbbqea.ivdtrb("", 58602));
        if (!File.Exists(path))
          return;
        List<AnalyticsEvent> saved = wbboup.tjupht<List<AnalyticsEvent>>(File.ReadAllText(path));
        lock (UsageAnalytics.Que)
          UsageAnalytics.Que.AddRange(saved);
        File.Delete(path);
        UsageAnalytics.Flush();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Serializes the whole queue to one file, overwriting any earlier content. The queue is
    /// cleared only after the write succeeds, so a failed write leaves the events queued.
    /// </summary>
    public static void SaveEvents()
    {
      if (UsageAnalytics.Que.Count == 0 || UsageAnalytics.DataFolder == null)
        return;
      try
      {
        lock (UsageAnalytics.Que)
        {
          string json = wbboup.tjuphh(UsageAnalytics.Que);
          if (!Directory.Exists(UsageAnalytics.DataFolder))
            Directory.CreateDirectory(UsageAnalytics.DataFolder);
          File.WriteAllText(Path.Combine(UsageAnalytics.DataFolder, wbbqea.ivdtrb("", 60698)), json);
          UsageAnalytics.Que.Clear();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Cuts the queue into fixed-size batches from the front and sends each batch on its own
    /// thread-pool work item. For example, if the batch size were 10, 25 events would go out as 10,
    /// then 10, then the remaining 5.
    /// </summary>
    public static void Flush()
    {
      if (UsageAnalytics.Que.Count == 0)
        return;
      lock (UsageAnalytics.Que)
      {
        while (UsageAnalytics.Que.Count > wbbqdx.ivdtqr(41))
        {
          // ToArray copies the range, so each work item keeps its own batch after RemoveRange
          // shrinks the list.
          AnalyticsEvent[] batch = UsageAnalytics.Que.GetRange(0, wbbqdx.ivdtqr(41)).ToArray();
          ThreadPool.QueueUserWorkItem(state => UsageAnalytics.Send(batch));
          UsageAnalytics.Que.RemoveRange(0, wbbqdx.ivdtqr(41));
        }
        AnalyticsEvent[] rest = UsageAnalytics.Que.ToArray();
        ThreadPool.QueueUserWorkItem(state => UsageAnalytics.Send(rest));
        UsageAnalytics.Que.Clear();
      }
    }

    /// <summary>
    /// Posts the serialized events as a single form field. It returns the response body decoded
    /// with Encoding.Default, or null when the upload fails.
    /// </summary>
    private static string Send(AnalyticsEvent[] events)
    {
      if (!UsageAnalytics.useProtocolOverride && UsageAnalytics.protocolOverrideRuntimes.Contains(wbboii.ProjectRuntime))
        UsageAnalytics.useProtocolOverride = true;
      using (WebClient client = new WebClient())
      {
        string json = wbboup.tjuphh(events);
        NameValueCollection values = new NameValueCollection()
        {
          { wbbqea.ivdtrb("", 59904), json }
        };
        string response = null;
        if (!UsageAnalytics.useProtocolOverride)
        {
          try
          {
            byte[] result = client.UploadValues(wbbqea.ivdtrb("", 58823), values);
            response = Encoding.Default.GetString(result);
            return response;
          }
          catch (WebException ex)
          {
            // Only a WebException whose message contains a specific text falls through to the
            // retry below. Any other failure returns null without retrying.
            if (!ex.Message.Contains(wbbqea.ivdtrb("", 57762)))
              return null;
            UsageAnalytics.useProtocolOverride = true;
          }
          catch
          {
            return null;
          }
        }
        SecurityProtocolType previous = ServicePointManager.SecurityProtocol;
        try
        {
          // Extra protocol flags are ORed onto the current process-wide setting, and the finally
          // block restores the previous value.
          ServicePointManager.SecurityProtocol = (SecurityProtocolType)wbbqdx.ivdtqr(2992) | previous;
          byte[] result = client.UploadValues(wbbqea.ivdtrb("", 58823), values);
          response = Encoding.Default.GetString(result);
        }
        catch (Exception)
        {
          response = null;
        }
        finally
        {
          ServicePointManager.SecurityProtocol = previous;
        }
        return response;
      }
    }

    /// <summary>
    /// Reports only exceptions whose text contains a given marker, attributed to lastLibrary and
    /// lastAssembly. A null lastAssembly makes TrackException fall back to the calling assembly,
    /// which is this class's own.
    /// </summary>
    public static void TrackUnhandledException(Exception exception)
    {
      try
      {
        if (!exception.ToString().Contains(wbbqea.ivdtrb("", 61741)))
          return;
        UsageAnalytics.TrackException(UsageAnalytics.lastLibrary, exception, null, true, 1, UsageAnalytics.lastAssembly);
      }
      catch
      {
      }
    }

    public static void TrackException(string library, Exception exception, string message = null, bool flush = true, int value = 1, Assembly assembly = null)
    {
      try
      {
        if (assembly == null)
          assembly = Assembly.GetCallingAssembly();
        string label = exception.ToString();
        if (!string.IsNullOrWhiteSpace(message))
          label = message + Environment.NewLine + Environment.NewLine + Environment.NewLine;
        // The event is queued cumulatively, so a repeat with the same type-derived action and
        // label raises one entry's value instead of adding another entry.
        UsageAnalytics.QueEvent(UsageAnalytics.CreateAnaliticsEvent(library, wbbqea.ivdtrb("", 59964) + exception.GetType().FullName, null, label, assembly, 1), true);
        if (flush)
          UsageAnalytics.Flush();
      }
      catch (Exception ex)
      {
        Logger.Log(wbbqea.ivdtrb("", 59581), ex, (ConsoleColor)wbbqdx.ivdtqr(10));
      }
    }

    /// <summary>
    /// The finalizer and Dispose both call Flush with errors swallowed, since an exception escaping
    /// a finalizer would terminate the process.
    /// </summary>
    private sealed class FlushOnFinalize : IDisposable
    {
      ~FlushOnFinalize()
      {
        try
        {
          UsageAnalytics.Flush();
        }
        catch
        {
        }
      }

      public void Dispose()
      {
        try
        {
          UsageAnalytics.Flush();
        }
        catch
        {
        }
      }
    }
  }
}
