/*
 * Collects barcode read, write and custom events, stores them in batches and later posts the
 * stored batches as JSON to an HTTP endpoint. Calls add pooled event objects to a per-instance
 * queue that is capped by count and by total size. Once 25 events are waiting, the event starts
 * two timers and wakes a shared background thread. That thread flushes any attached instance
 * holding at least 10 events, the save timer flushes on its interval, and the send timer posts
 * stored batches and marks each batch that succeeds. Static pools, a static HTTP client and a
 * static instance queue are shared by all instances, so ecwpex must attach an instance before the
 * background thread will see it.
 */
using Iron.BarCode.Extensions;
using Iron.BarCode.Reader;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Iron.BarCode.Extensions
{
  /// <summary>
  /// Main Feedback system - handles collection, batching, and sending
  /// </summary>
  internal class lkfrvc : IDisposable
  {
    private static readonly string FeedbackEndpointVariable = "DRABERELCODE_FEEDBACK_ENDPOINT";
    private static readonly string DefaultFeedbackEndpoint = "https://ironsoftware.com/csharp/barcode/meta/barcodeapi.json";
    private const int PooledEventLimit = 100;
    private const int BatchThreshold = 25;
    private const int DefaultIntervalMs = 10000;
    private const int SampleStep = 1;
    private const int RequestTimeoutSeconds = 10;
    private const int FlushThreshold = 10;
    private static HttpClient sharedClient;
    private static readonly ConcurrentQueue<lkfrwt> EventPool = new ConcurrentQueue<lkfrwt>();
    private static readonly ConcurrentQueue<Dictionary<string, object>> DictionaryPool = new ConcurrentQueue<Dictionary<string, object>>();
    private static readonly ConcurrentQueue<List<lkfrwt>> ListPool = new ConcurrentQueue<List<lkfrwt>>();
    private static readonly string ReadEventName = string.Intern("Barcode.Read");
    private static readonly string WriteEventName = string.Intern("Barcode.Write");
    private static readonly string StaticMethodSource = string.Intern("StaticMethod");
    private static Thread processorThread;
    private static readonly AutoResetEvent ProcessorSignal = new AutoResetEvent(false);
    private static readonly bool ProcessorRunning = true;
    private static readonly ConcurrentQueue<lkfrvc> ActiveInstances = new ConcurrentQueue<lkfrvc>();
    private readonly object timerLock = new object();
    private Timer sendTimer;
    private Timer saveTimer;
    private readonly ConcurrentQueue<lkfrwt> pendingEvents = new ConcurrentQueue<lkfrwt>();
    private int sendIntervalMs = 10000;
    private long readCount;
    private long sampledWriteCount;
    private long writeCount;
    private int saveIntervalMs = 10000;
    private int pendingSize;
    private readonly string endpoint;
    private static string cachedClientId;

    public string karkrr
    {
      get { return name; }
      set { name = value; }
    }

    public lkfrld karkrs
    {
      get { return context; }
      set { context = value; }
    }

    public decimal karkrt
    {
      get
      {
        // Integer division happens before the cast, so 2500 ms reads back as 2, not 2.5.
        return (decimal)(saveIntervalMs / 1000);
      }
      set
      {
        // The cast truncates, so 0.0015 becomes 1 ms. A running timer gets the new value as both
        // its due time and its period.
        saveIntervalMs = (int)(value * 1000m);
        if (saveTimer != null)
        {
          saveTimer.Change(saveIntervalMs, saveIntervalMs);
        }
      }
    }

    public decimal karkru
    {
      get
      {
        return (decimal)(sendIntervalMs / 1000);
      }
      set
      {
        sendIntervalMs = (int)(value * 1000m);
        if (sendTimer != null)
        {
          sendTimer.Change(sendIntervalMs, sendIntervalMs);
        }
      }
    }

    private string contextTag;
    private string name;
    private lkfrld context;

    public lkfrvc()
    {
      // When the variable is unset, the built-in default endpoint is used. The value is read once,
      // so changing the variable later does not affect an instance that already exists.
      string configuredEndpoint = Environment.GetEnvironmentVariable(FeedbackEndpointVariable);
      if (configuredEndpoint == null)
      {
        configuredEndpoint = DefaultFeedbackEndpoint;
      }
      endpoint = string.Intern(configuredEndpoint);
    }

    public void ecwpex(string ddrbuj, lkfrld ddrbuk)
    {
      karkrr = ddrbuj;
      karkrs = ddrbuk;
      // contextTag is later sent as the fallback context on flushed and posted batches.
      contextTag = (ddrbuk != null ? ddrbuk.ypdskx : "");
      RegisterForProcessing();
      // The returned task is not awaited, so stored batches begin posting in the background while
      // this call returns.
      SendStoredAsync();
    }

    public void ecwpey()
    {
      // Clearing both values makes IsDetached true, so the next pass of the processor thread drops
      // this instance from ActiveInstances.
      karkrr = null;
      karkrs = null;
      sendTimer?.Dispose();
      sendTimer = null;
      saveTimer?.Dispose();
      saveTimer = null;
      // The flush runs after the timers are disposed, so events still queued are handed on before
      // the instance stops.
      FlushPending();
    }

    public void Dispose()
    {
      ecwpey();
    }

    private static string ClientId
    {
      get
      {
        if (cachedClientId == null)
        {
          // The value is read without a lock, so two threads reading it for the first time at once
          // may each call lkfrvk.icixpy.
          cachedClientId = lkfrvk.icixpy();
        }
        return cachedClientId;
      }
    }

    /// <summary>
    /// A reused event has its fields reset, and its old dictionary reference is dropped, since that
    /// dictionary may already be back in DictionaryPool on its own.
    /// </summary>
    private static lkfrwt RentEvent()
    {
      if (EventPool.TryDequeue(out lkfrwt pooledEvent))
      {
        pooledEvent.tvxusq = null;
        pooledEvent.tvxusr = null;
        pooledEvent.tvxuss = null;
        pooledEvent.tvxust = default;
        return pooledEvent;
      }
      return new lkfrwt();
    }

    private static void ReturnEvent(lkfrwt feedbackEvent)
    {
      // At most about 100 events are kept for reuse. Any extra event is left to the garbage
      // collector.
      if (EventPool.Count < 100)
      {
        EventPool.Enqueue(feedbackEvent);
      }
    }

    private static Dictionary<string, object> RentDictionary()
    {
      if (DictionaryPool.TryDequeue(out Dictionary<string, object> pooledDictionary))
      {
        pooledDictionary.Clear();
        return pooledDictionary;
      }
      // Only events with a custom dictionary keep their own dictionary. The rent methods here add
      // either five or six keys, well below the initial capacity of 20.
      return new Dictionary<string, object>(20);
    }

    private static List<lkfrwt> RentList()
    {
      if (ListPool.TryDequeue(out List<lkfrwt> pooledList))
      {
        pooledList.Clear();
        return pooledList;
      }
      return new List<lkfrwt>(10);
    }

    private static void ReturnDictionary(Dictionary<string, object> dictionary)
    {
      // This pool keeps fewer objects than the event pool. ecwpfl events carry the caller's own
      // dictionary, and that dictionary also lands here when the event is recycled.
      if (DictionaryPool.Count < 50)
      {
        DictionaryPool.Enqueue(dictionary);
      }
    }

    private void RegisterForProcessing()
    {
      ActiveInstances.Enqueue(this);
      EnsureProcessorThread();
    }

    private static void EnsureProcessorThread()
    {
      if (processorThread != null)
      {
        return;
      }
      // The EventPool object serves as a shared lock. The second null check stops two threads that
      // passed the first check from each starting a thread.
      lock (EventPool)
      {
        if (processorThread != null)
        {
          return;
        }
        // As a background thread, it does not keep the process alive. ProcessorRunning never
        // becomes false, so the loop lasts for the life of the process.
        processorThread = new Thread(ProcessorLoop)
        {
          Name = string.Intern("FeedbackProcessor"),
          IsBackground = true
        };
        processorThread.Start();
      }
    }

    private static void ProcessorLoop()
    {
      while (ProcessorRunning)
      {
        try
        {
          // The 100 ms wait lets the loop check ProcessorRunning again. Work runs only when
          // EnqueueEvent signals, and any exception is swallowed so the thread keeps running.
          if (ProcessorSignal.WaitOne(100))
          {
            ProcessActiveInstances();
          }
        }
        catch
        {
        }
      }
    }

    private static void ProcessActiveInstances()
    {
      List<lkfrvc> list = new List<lkfrvc>();
      // The whole queue is drained into a local list first. Instances enqueued while the items are
      // handled are left for the next signal.
      while (ActiveInstances.TryDequeue(out lkfrvc instance))
      {
        if (!instance.IsDetached)
        {
          list.Add(instance);
        }
      }
      foreach (lkfrvc item in list)
      {
        // For example, an instance with 12 pending events is flushed here, while one with 9 waits
        // for its save timer or for ecwpey.
        if (item.pendingEvents.Count >= 10)
        {
          item.FlushPending();
        }
        if (!item.IsDetached)
        {
          // Instances that were detached during this pass are not put back.
          ActiveInstances.Enqueue(item);
        }
      }
    }

    /// <summary>
    /// Empties every static pool and the active-instance list, then forces a full collection with
    /// finalizers. Attached instances stop being checked by the processor thread until ecwpex
    /// registers them again, but their timers keep running.
    /// </summary>
    internal static void ecwpfi()
    {
      while (EventPool.TryDequeue(out lkfrwt _))
      {
      }
      while (DictionaryPool.TryDequeue(out Dictionary<string, object> _))
      {
      }
      while (ListPool.TryDequeue(out List<lkfrwt> _))
      {
      }
      while (ActiveInstances.TryDequeue(out lkfrvc _))
      {
      }
      GC.Collect();
      GC.WaitForPendingFinalizers();
      GC.Collect();
    }

    private bool IsDetached
    {
      get
      {
        if (karkrr == null)
        {
          return karkrs == null;
        }
        return false;
      }
    }

    public void ecwpfj(lkfrld ddrbuj, int ddrbuk, string ddrbul, double ddrbum)
    {
      long count = Interlocked.Increment(ref readCount);
      // Only every 100th read is recorded. Calls 1 to 99 return here, and call 100 builds an event
      // whose "c" value is 100.
      if (count % 100 != 0L)
      {
        return;
      }
      try
      {
        lkfrwt feedbackEvent = RentEvent();
        Dictionary<string, object> data = RentDictionary();
        data[string.Intern("m")] = string.Intern(ddrbul);
        data[string.Intern("q")] = string.Intern(ddrbuj.ypdskx);
        data[string.Intern("c")] = count;
        data[string.Intern("ae")] = ddrbum;
        data[string.Intern("bo")] = ddrbuk;
        feedbackEvent.tvxuss = data;
        feedbackEvent.tvxusq = ReadEventName;
        feedbackEvent.tvxusr = string.Intern(ddrbuj.ypdsko);
        feedbackEvent.tvxust = DateTime.UtcNow;
        EnqueueEvent(feedbackEvent);
      }
      catch
      {
      }
    }

    public void ecwpfk(lkfrld ddrbuj, bool ddrbuk, int ddrbul, long ddrbum)
    {
      // A call with ddrbuk set and ddrbum under 1024 is not recorded and does not advance either
      // counter.
      if (ddrbuk && ddrbum < 1024)
      {
        return;
      }
      try
      {
        // sampledWriteCount advances only when ddrbuk is false and ddrbul is at least zero.
        // Otherwise the current value is recorded unchanged, while writeCount advances on every
        // recorded write.
        long sampled = ((ddrbuk || ddrbul < 0) ? sampledWriteCount : Interlocked.Increment(ref sampledWriteCount));
        long total = Interlocked.Increment(ref writeCount);
        lkfrwt feedbackEvent = RentEvent();
        Dictionary<string, object> data = RentDictionary();
        data[string.Intern("sm")] = ddrbul;
        data[string.Intern("fs")] = ddrbum;
        data[string.Intern("q")] = string.Intern(ddrbuj.ypdskx);
        data[string.Intern("as")] = sampled;
        data[string.Intern("bs")] = total;
        data[string.Intern("r")] = ddrbuk;
        feedbackEvent.tvxuss = data;
        feedbackEvent.tvxusq = WriteEventName;
        feedbackEvent.tvxusr = string.Intern(ddrbuj.ypdsko);
        feedbackEvent.tvxust = DateTime.UtcNow;
        EnqueueEvent(feedbackEvent);
      }
      catch
      {
      }
    }

    public void ecwpfl(string ddrbuj, Dictionary<string, object> ddrbuk)
    {
      try
      {
        lkfrwt feedbackEvent = RentEvent();
        feedbackEvent.tvxusq = string.Intern(ddrbuj);
        feedbackEvent.tvxusr = ((karkrs == null || karkrs.ypdsko == null) ? StaticMethodSource : string.Intern(karkrs.ypdsko));
        // The caller's dictionary is stored as it is. When the event is recycled, that dictionary
        // goes into DictionaryPool and is cleared on its next rent, so the caller must not keep
        // using it.
        feedbackEvent.tvxuss = ddrbuk;
        feedbackEvent.tvxust = DateTime.UtcNow;
        EnqueueEvent(feedbackEvent);
      }
      catch
      {
      }
    }

    private void EnqueueEvent(lkfrwt feedbackEvent)
    {
      // A full queue drops the new event and recycles it, so recording never blocks.
      if (pendingEvents.Count >= 100)
      {
        RecycleEvent(feedbackEvent);
        return;
      }
      int size = feedbackEvent.tvxusu;
      // The size is added first and the total checked afterwards, so concurrent callers cannot
      // together exceed 1 MiB. An event that would push the total over is backed out and dropped.
      if (Interlocked.Add(ref pendingSize, size) <= 1048576)
      {
        pendingEvents.Enqueue(feedbackEvent);
        // The timers are created lazily, so an instance that never reaches 25 pending events has
        // no timers. Its events are handed on only by the processor thread or by ecwpey.
        if (pendingEvents.Count >= 25)
        {
          EnsureSendTimer();
          EnsureSaveTimer();
          ProcessorSignal.Set();
        }
      }
      else
      {
        Interlocked.Add(ref pendingSize, -size);
        RecycleEvent(feedbackEvent);
      }
    }

    private static void RecycleEvent(lkfrwt feedbackEvent)
    {
      if (feedbackEvent.tvxuss != null)
      {
        ReturnDictionary(feedbackEvent.tvxuss);
      }
      ReturnEvent(feedbackEvent);
    }

    private void EnsureSendTimer()
    {
      if (sendTimer != null)
      {
        return;
      }
      // The lock and the second null check ensure only one timer is created when several threads
      // reach 25 events at the same time.
      lock (timerLock)
      {
        if (sendTimer == null)
        {
          sendTimer = new Timer(OnSendTimer, null, sendIntervalMs, sendIntervalMs);
        }
      }
    }

    private void EnsureSaveTimer()
    {
      if (saveTimer != null)
      {
        return;
      }
      lock (timerLock)
      {
        if (saveTimer == null)
        {
          saveTimer = new Timer(OnSaveTimer, null, saveIntervalMs, saveIntervalMs);
        }
      }
    }

    private void OnSaveTimer(object state)
    {
      FlushPending();
    }

    private void OnSendTimer(object state)
    {
      SendStoredAsync();
    }

    private void FlushPending()
    {
      try
      {
        List<lkfrwt> list = new List<lkfrwt>();
        while (pendingEvents.TryDequeue(out lkfrwt feedbackEvent))
        {
          // pendingSize goes down as each event leaves the queue, which frees space for new events
          // while the flush is still running.
          Interlocked.Add(ref pendingSize, -feedbackEvent.tvxusu);
          list.Add(feedbackEvent);
        }
        if (list.Count != 0)
        {
          // The events and their dictionaries are recycled right after this call, so they may be
          // cleared and reused as soon as it returns.
          new lkfrvf(list, ClientId, contextTag).mxfcol();
          foreach (lkfrwt item in list)
          {
            RecycleEvent(item);
          }
        }
      }
      catch
      {
      }
    }

    private async Task SendStoredAsync()
    {
      try
      {
        // Stored batches are loaded through lkfrvf.festxv, separate from this instance's queue, so
        // batches saved earlier can be posted here.
        List<lkfrvf> list = lkfrvf.festxv();
        if (list.Count == 0)
        {
          return;
        }
        foreach (lkfrvf batch in list)
        {
          if (batch.ltsdwi == null || batch.ltsdwi.Count == 0)
          {
            continue;
          }
          lkfrwu payload = new lkfrwu
          {
            busbdi = batch.ltsdwi,
            busbdj = (batch.ltsdwk ?? contextTag),
            busbdk = (batch.ltsdwj ?? ClientId),
            busbdl = DateTime.UtcNow
          };
          // Batches are posted one at a time. A failed post leaves its batch unmarked, so a later
          // send-timer tick can try it again.
          bool sent = await PostAsync(payload, endpoint).ConfigureAwait(false);
          if (sent)
          {
            batch.mxfcos();
          }
        }
      }
      catch
      {
      }
    }

    private static async Task<bool> PostAsync<T>(T payload, string url)
    {
      try
      {
        // Serialization errors, network errors, timeouts and cancellation all end in the catch
        // block and count as a failed send.
        string json = JsonConvert.SerializeObject(payload);
        StringContent content = new StringContent(json, Encoding.UTF8, "application/json");
        using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url) { Content = content })
        using (CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromSeconds(10.0)))
        {
          HttpResponseMessage response = await GetHttpClient().SendAsync(request, cts.Token).ConfigureAwait(false);
          return response.IsSuccessStatusCode;
        }
      }
      catch
      {
        return false;
      }
    }

    private static HttpClient GetHttpClient()
    {
      if (sharedClient != null)
      {
        return sharedClient;
      }
      // One client is shared by every instance. It is created under the same lock used for the
      // processor thread.
      lock (EventPool)
      {
        if (sharedClient == null)
        {
          sharedClient = new HttpClient
          {
            Timeout = TimeSpan.FromSeconds(10.0)
          };
        }
        return sharedClient;
      }
    }
  }
}
