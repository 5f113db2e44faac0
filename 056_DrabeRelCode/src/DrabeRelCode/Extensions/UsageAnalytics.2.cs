/*
 * Collects usage and exception events in a shared in-memory list and posts them in batches as form
 * data to a stats endpoint on thread-pool threads. Track, TrackThrottled, TrackUsageCount and
 * TrackException build events through CreateEvent and queue them through AddEvent. Flush drains
 * the list when a caller asks, every three minutes from a timer, or when the nested Flusher is
 * disposed or finalized. StoragePath must be set for throttled or counted tracking: it holds
 * per-action stamp files and an AnalyticsStored.json file. Pending events are saved to that file
 * at process exit or on an unhandled exception, and reloaded when the path is next set. The list
 * itself is the lock for every change to it.
 */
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
    private static string storagePath;
    /// <summary>
    /// Queue of events not yet sent; every change to it is made while holding a lock on the list
    /// itself.
    /// </summary>
    internal static List<AnalyticsEvent> PendingEvents;
    /// <summary>
    /// Held in a static field so the timer stays referenced; it first fires one minute after type
    /// initialization, then every three minutes, on a thread-pool thread.
    /// </summary>
    private static Timer flushTimer;
    private static readonly UsageAnalytics.Flusher flusher;
    /// <summary>
    /// This and lastAssembly come from the most recent CreateEvent call and are reused by
    /// ReportUnhandled, which has no caller context of its own.
    /// </summary>
    private static string lastLibrary;
    private static Assembly lastAssembly;
    /// <summary>
    /// Runtime identifiers for which Send goes straight to the TLS 1.2 path.
    /// </summary>
    private static readonly HashSet<string> legacyRuntimes;
    /// <summary>
    /// Once set, it stays true for the rest of the process, so later sends skip the plain attempt.
    /// </summary>
    private static bool useTls12;

    public static string StoragePath
    {
      get
      {
        return UsageAnalytics.storagePath;
      }
      set
      {
        UsageAnalytics.storagePath = value;
        // Assigning the path immediately loads any events a previous run saved there and flushes
        // them.
        UsageAnalytics.LoadStoredEvents();
      }
    }

    static UsageAnalytics()
    {
      UsageAnalytics.PendingEvents = new List<AnalyticsEvent>();
      UsageAnalytics.lastLibrary = "";
      UsageAnalytics.legacyRuntimes = new HashSet<string>() { "", "", "", "" };
      UsageAnalytics.lastAssembly = (Assembly) null;
      UsageAnalytics.useTls12 = false;
      UsageAnalytics.flusher = new UsageAnalytics.Flusher();
      UsageAnalytics.flushTimer = new Timer(_ => UsageAnalytics.Flush(), (object) new AutoResetEvent(false), TimeSpan.FromMinutes(1.0), TimeSpan.FromMinutes(3.0));
      // Any failure to subscribe is swallowed, so type initialization still completes.
      try
      {
        AppDomain.CurrentDomain.ProcessExit += new EventHandler(UsageAnalytics.OnProcessExit);
        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UsageAnalytics.OnUnhandledException);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Persists pending events instead of sending them; LoadStoredEvents picks them up when
    /// StoragePath is next assigned.
    /// </summary>
    private static void OnProcessExit(object sender, EventArgs e)
    {
      try
      {
        UsageAnalytics.StoreEvents();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Records the crash before persisting, so the crash event is part of the saved file.
    /// </summary>
    private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      try
      {
        UsageAnalytics.ReportUnhandled((Exception) e.ExceptionObject);
        UsageAnalytics.StoreEvents();
      }
      catch
      {
      }
    }

    /// <summary>
    /// With merge set, an event matching a queued one on action, category and label is folded into
    /// it by adding values, so repeats become one event with a count. Otherwise, or when nothing
    /// matches, the event is appended. Any failure while matching also falls through to a plain
    /// append.
    /// </summary>
    internal static void AddEvent(AnalyticsEvent analyticsEvent, bool merge = false)
    {
      lock (UsageAnalytics.PendingEvents)
      {
        if (merge)
        {
          try
          {
            foreach (AnalyticsEvent existing in UsageAnalytics.PendingEvents)
            {
              if (existing.action == analyticsEvent.action && existing.category == analyticsEvent.category && existing.label == analyticsEvent.label)
              {
                existing.value += analyticsEvent.value;
                return;
              }
            }
          }
          catch
          {
          }
        }
        UsageAnalytics.PendingEvents.Add(analyticsEvent);
      }
    }

    /// <summary>
    /// Tracks at most one event per library/action pair per interval. The last write time of a
    /// stamp file, named after a hash of the pair, records the last send. Example: with a one-hour
    /// interval and a file written 30 minutes ago, that time plus one hour is still later than now,
    /// so nothing is tracked.
    /// </summary>
    public static void TrackThrottled(
      string library,
      string action,
      TimeSpan interval,
      bool flush = true,
      Assembly assembly = null)
    {
      try
      {
        if (assembly == null)
          assembly = Assembly.GetCallingAssembly();
        // Without a storage path there is nowhere to keep the stamp, so a warning is printed and
        // nothing is tracked.
        if (UsageAnalytics.StoragePath == null)
        {
          upnpsh.sseslx("", ConsoleColor.Yellow);
          return;
        }
        if (!Directory.Exists(UsageAnalytics.StoragePath))
          Directory.CreateDirectory(UsageAnalytics.StoragePath);
        // Two pairs with the same hash would share one stamp file and throttle each other.
        int hash = upnpmc.akyavg(library + "" + action);
        string fileName = hash.ToString();
        string stampFile = Path.Combine(UsageAnalytics.StoragePath, fileName + "");
        DateTime stamp = DateTime.UtcNow;
        string stampText = stamp.ToString("o");
        if (File.Exists(stampFile))
        {
          stamp = File.GetLastWriteTimeUtc(stampFile);
          if (stamp.Add(interval) >= DateTime.UtcNow)
            return;
        }
        // Rewriting the file moves its last write time to now, which starts the next interval.
        File.WriteAllText(stampFile, stampText);
        if (!File.Exists(stampFile))
          return;
        // The event is tracked only if the file's write time is within the last second.
        stamp = File.GetLastWriteTimeUtc(stampFile);
        if (stamp.Add(TimeSpan.FromSeconds(1.0)) > DateTime.UtcNow)
          UsageAnalytics.Track(library, action, flush, assembly);
      }
      catch (Exception ex)
      {
        upnpsh.sseslz("", ex, ConsoleColor.Red);
      }
    }

    public static void Track(
      string library,
      string action,
      bool flush = true,
      Assembly assembly = null)
    {
      try
      {
        if (assembly == null)
          assembly = Assembly.GetCallingAssembly();
        // Queues one event with no category or label and no merging, so each call is a separate
        // entry.
        UsageAnalytics.AddEvent(UsageAnalytics.CreateEvent(library, action, (string) null, (string) null, assembly, 1), false);
        if (!flush)
          return;
        UsageAnalytics.Flush();
      }
      catch (Exception ex)
      {
        upnpsh.sseslz("", ex, ConsoleColor.Red);
      }
    }

    /// <summary>
    /// At most once per day per library, this increments a counter stored as text in a stamp file.
    /// It then tracks a base event plus two formatted events: the number of days since the file was
    /// created, and the counter. It has no catch, so file errors reach the caller.
    /// </summary>
    public static void TrackUsageCount(string library, bool flush = true, Assembly assembly = null)
    {
      string action = "";
      if (assembly == null)
        assembly = Assembly.GetCallingAssembly();
      if (UsageAnalytics.StoragePath == null)
      {
        upnpsh.sseslx("", ConsoleColor.Yellow);
        return;
      }
      if (!Directory.Exists(UsageAnalytics.StoragePath))
        Directory.CreateDirectory(UsageAnalytics.StoragePath);
      string prefix = "";
      int hash = upnpmc.akyavg(library + "" + action);
      string fileName = prefix + hash.ToString();
      TimeSpan interval = TimeSpan.FromDays(1.0);
      string counterFile = Path.Combine(UsageAnalytics.StoragePath, fileName + "");
      int count = 1;
      if (File.Exists(counterFile))
      {
        DateTime lastWrite = File.GetLastWriteTimeUtc(counterFile);
        if (lastWrite.Add(interval) >= DateTime.UtcNow)
          return;
        try
        {
          // An unreadable or non-numeric file leaves count at 1, which restarts the counter.
          count = int.Parse(File.ReadAllText(counterFile)) + 1;
        }
        catch
        {
        }
      }
      File.WriteAllText(counterFile, count.ToString());
      // Tracked without flushing; the single Flush at the end sends all three events together.
      UsageAnalytics.Track(library, action, false, assembly);
      if (File.Exists(counterFile))
      {
        DateTime lastWrite = File.GetLastWriteTimeUtc(counterFile);
        if (lastWrite.Add(TimeSpan.FromSeconds(1.0)) > DateTime.UtcNow)
        {
          TimeSpan elapsed = DateTime.UtcNow - File.GetCreationTimeUtc(counterFile);
          // Rounds up: a file created 36 hours ago gives 1.5, so 2 periods are reported.
          int periods = (int) Math.Ceiling(elapsed.TotalMilliseconds / interval.TotalMilliseconds);
          UsageAnalytics.Track(library, string.Format("", (object) periods), false, assembly);
          UsageAnalytics.Track(library, string.Format("", (object) count), false, assembly);
        }
      }
      if (flush)
        UsageAnalytics.Flush();
    }

    internal static AnalyticsEvent CreateEvent(
      string library,
      string action,
      string category,
      string label,
      Assembly assembly,
      int value = 1)
    {
      // Remembers library and assembly as the last pair seen, for ReportUnhandled.
      UsageAnalytics.lastLibrary = library;
      UsageAnalytics.lastAssembly = assembly;
      return new AnalyticsEvent()
      {
        library = library,
        type = "",
        reason = "" + library + " Is Called.",
        action = action,
        category = category,
        label = label,
        source = upnpmc.kyjplt,
        os = upnpmc.kyjplp,
        build = upnpmc.kyjplo,
        runtime = upnpmc.kyjplr,
        assembly_version = upnpmc.akyavd(assembly),
        use_case = upnpmc.kyjplv,
        process = upnpmc.kyjplq,
        token = upnpmc.kyjpls,
        lang = upnpmc.kyjplu,
        app = upnpmc.kyjpln,
        value = 1
      };
    }

    /// <summary>
    /// Adds events saved by StoreEvents to the queue, deletes the file so they are not loaded
    /// twice, then flushes. Any failure is swallowed, and in that case the file stays on disk.
    /// </summary>
    public static void LoadStoredEvents()
    {
      try
      {
        string file = Path.Combine(UsageAnalytics.storagePath, "AnalyticsStored.json");
        if (UsageAnalytics.storagePath == null || !File.Exists(file))
          return;
        List<AnalyticsEvent> storedEvents = upnpyj.kqivfh<List<AnalyticsEvent>>(File.ReadAllText(file));
        lock (UsageAnalytics.PendingEvents)
        {
          UsageAnalytics.PendingEvents.AddRange((IEnumerable<AnalyticsEvent>) storedEvents);
        }
        File.Delete(file);
        UsageAnalytics.Flush();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Serializes the whole queue to AnalyticsStored.json, overwriting an earlier file. The queue
    /// is cleared only after the write succeeds, so a failed write keeps the events in memory.
    /// </summary>
    public static void StoreEvents()
    {
      if (UsageAnalytics.PendingEvents.Count == 0 || UsageAnalytics.StoragePath == null)
        return;
      try
      {
        lock (UsageAnalytics.PendingEvents)
        {
          string s = upnpyj.kqivev(UsageAnalytics.PendingEvents);
          if (!Directory.Exists(UsageAnalytics.StoragePath))
            Directory.CreateDirectory(UsageAnalytics.StoragePath);
          File.WriteAllText(Path.Combine(UsageAnalytics.StoragePath, "AnalyticsStored.json"), s);
          UsageAnalytics.PendingEvents.Clear();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Sends the queue in chunks of 512, each on its own work item, then sends the remainder.
    /// Example: 1100 events give two batches of 512 and a final batch of 76. Copies are taken under
    /// the lock, so the senders work on arrays the queue cannot change.
    /// </summary>
    public static void Flush()
    {
      if (UsageAnalytics.PendingEvents.Count == 0)
        return;
      lock (UsageAnalytics.PendingEvents)
      {
        while (UsageAnalytics.PendingEvents.Count > 512)
        {
          AnalyticsEvent[] batch = UsageAnalytics.PendingEvents.GetRange(0, 512).ToArray();
          // batch is declared inside the loop, so each lambda captures its own array.
          ThreadPool.QueueUserWorkItem((WaitCallback) (_ => UsageAnalytics.Send(batch)));
          UsageAnalytics.PendingEvents.RemoveRange(0, 512);
        }
        AnalyticsEvent[] evts = UsageAnalytics.PendingEvents.ToArray();
        UsageAnalytics.PendingEvents.Clear();
        ThreadPool.QueueUserWorkItem((WaitCallback) (_ => UsageAnalytics.Send(evts)));
      }
    }

    /// <summary>
    /// Posts the events as one form field named data and returns the response text, or null on
    /// failure. The first attempt uses the current protocol settings. A WebException whose message
    /// contains the checked text switches to the TLS 1.2 path for this call and every later one.
    /// </summary>
    private static string Send(AnalyticsEvent[] events)
    {
      if (!UsageAnalytics.useTls12 && UsageAnalytics.legacyRuntimes.Contains(upnpmc.kyjplr))
        UsageAnalytics.useTls12 = true;
      WebClient webClient = new WebClient();
      try
      {
        string json = upnpyj.kqivev(events);
        NameValueCollection data = new NameValueCollection()
        {
          { "data", json }
        };
        string response = (string) null;
        if (!UsageAnalytics.useTls12)
        {
          try
          {
            byte[] responseBytes = webClient.UploadValues(UsageAnalytics.StatsUrl, data);
            response = Encoding.Default.GetString(responseBytes);
            return response;
          }
          catch (WebException ex)
          {
            // Any other web error drops the batch without a retry.
            if (ex.Message.Contains(""))
              UsageAnalytics.useTls12 = true;
            else
              return (string) null;
          }
          catch
          {
            return (string) null;
          }
        }
        if (!UsageAnalytics.useTls12)
          return (string) null;
        SecurityProtocolType previousProtocol = ServicePointManager.SecurityProtocol;
        try
        {
          // Adds TLS 1.2 to the enabled protocols rather than replacing them, and the finally
          // restores the earlier setting. The setting is process-wide, so other requests made in
          // this window also see it.
          ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | previousProtocol;
          byte[] responseBytes = webClient.UploadValues(UsageAnalytics.StatsUrl, data);
          response = Encoding.Default.GetString(responseBytes);
        }
        catch (Exception)
        {
          response = (string) null;
        }
        finally
        {
          ServicePointManager.SecurityProtocol = previousProtocol;
        }
        return response;
      }
      finally
      {
        if (webClient != null)
          ((IDisposable) webClient).Dispose();
      }
    }

    public static void ReportUnhandled(Exception exception)
    {
      try
      {
        // Only exceptions whose text contains the checked marker are reported.
        if (!exception.ToString().Contains(""))
          return;
        UsageAnalytics.TrackException(UsageAnalytics.lastLibrary, exception, (string) null, true, 1, UsageAnalytics.lastAssembly);
      }
      catch
      {
      }
    }

    public static void TrackException(
      string library,
      Exception exception,
      string message = null,
      bool flush = true,
      int count = 1,
      Assembly assembly = null)
    {
      try
      {
        if (assembly == null)
          assembly = Assembly.GetCallingAssembly();
        string label = exception.ToString();
        // A non-blank message replaces the exception text as the label.
        if (!string.IsNullOrWhiteSpace(message))
          label = message + Environment.NewLine + Environment.NewLine + Environment.NewLine;
        // Merge is on, so the same exception type with the same label adds to one queued event's
        // value.
        UsageAnalytics.AddEvent(UsageAnalytics.CreateEvent(library, "" + exception.GetType().FullName, (string) null, label, assembly, 1), true);
        if (!flush)
          return;
        UsageAnalytics.Flush();
      }
      catch (Exception ex)
      {
        upnpsh.sseslz("", ex, ConsoleColor.Red);
      }
    }

    /// <summary>
    /// Dispose and the finalizer both flush the queue and swallow any exception, so neither throws.
    /// </summary>
    private sealed class Flusher : IDisposable
    {
      ~Flusher()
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
