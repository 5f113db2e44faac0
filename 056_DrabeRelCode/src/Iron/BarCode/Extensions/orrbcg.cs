/*
 * Collects image-filter and read events into a per-instance concurrent buffer, turns drained
 * buffers into stored batches through orrbcj, and posts stored batches as JSON over HTTP. The
 * event methods rent pooled entries and dictionaries, fill them and pass them to Enqueue. Enqueue
 * enforces an entry-count cap and a byte cap, and lazily starts two per-instance timers. The flush
 * timer, or the shared background worker once a registered buffer is large enough, calls Flush,
 * which hands the drained entries to orrbcj and recycles them. The send timer, and binding through
 * cdhxtg, call SendStoredBatchesAsync, which reads stored batches back and marks the accepted
 * ones. The HttpClient, worker thread, pools and logger registry are static and shared by every
 * instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Buffers image filter and read events and posts stored batches to an HTTP endpoint.
/// All logging calls are best-effort and never throw.
/// </summary>
internal class orrbcg : IDisposable
{
    private static readonly string EndpointVariableName;
    private static readonly string DefaultEndpoint;
    private const int MaxQueuedEntries = 100;
    private const int MaxBatchEntries = 25;
    private const int MaxQueuedBytes = 10000;
    private const int MinBatchEntries = 1;
    private const int MaxPooledEntries = 10;
    private const int MaxPooledLists = 10;
    private readonly string endpoint;
    /// <summary>
    /// Created on first use by GetHttpClient and reused for every post from every instance.
    /// </summary>
    private static HttpClient? httpClient;
    /// <summary>
    /// Recycled entries; ReturnEntry caps its size, and entries beyond the cap are left for the
    /// garbage collector.
    /// </summary>
    private static readonly ConcurrentQueue<orrbee> EntryPool;
    private static readonly ConcurrentQueue<Dictionary<string, object?>> DictionaryPool;
    private static readonly ConcurrentQueue<List<orrbee>> ListPool;
    private static readonly string FilterEventName;
    private static readonly string ReadEventName;
    private static readonly string DefaultSource;
    private static Thread? workerThread;
    /// <summary>
    /// Wakes WorkerLoop early; Enqueue sets it when a buffer passes its threshold.
    /// </summary>
    private static readonly AutoResetEvent FlushSignal;
    private static readonly bool StopRequested;
    /// <summary>
    /// Registry of bound loggers that the worker visits; released loggers are dropped from it on
    /// each pass.
    /// </summary>
    private static readonly ConcurrentQueue<orrbcg> ActiveLoggers;
    /// <summary>
    /// Guards the lazy creation of both timers, so concurrent Enqueue calls create at most one of
    /// each.
    /// </summary>
    private readonly object timerLock = new();
    private readonly ConcurrentQueue<orrbee> entries = new();
    private Timer? sendTimer;
    private Timer? flushTimer;
    /// <summary>
    /// Intervals are in milliseconds because they are passed straight to System.Threading.Timer.
    /// </summary>
    private int sendInterval = orrbkn.jcomog(1102);
    private int flushInterval = orrbkn.jcomog(1103);
    private long filterEventCount;
    private long qualifiedReadCount;
    private long readCount;
    /// <summary>
    /// Running sum of gvksmi over the buffered entries; Enqueue adds to it and Flush subtracts from
    /// it.
    /// </summary>
    private int queuedSize;
    private static string? productInfo;
    /// <summary>
    /// Tag attached to every batch this instance produces; cdhxtg sets it to the empty string when
    /// no filter is given.
    /// </summary>
    private string? filterTag;
    private string? label;
    private orrash? filter;

    static orrbcg()
    {
        EndpointVariableName = orrbkm.jcomod(57544);
        DefaultEndpoint = orrbkm.jcomod(57487);
        FilterEventName = string.Intern(orrbkm.jcomod(57692));
        ReadEventName = string.Intern(orrbkm.jcomod(57637));
        DefaultSource = string.Intern(orrbkm.jcomod(57514));
        EntryPool = new ConcurrentQueue<orrbee>();
        DictionaryPool = new ConcurrentQueue<Dictionary<string, object?>>();
        ListPool = new ConcurrentQueue<List<orrbee>>();
        // FlushSignal's initial state and StopRequested come from the same orrbkn.jcomog(1) test;
        // StopRequested is readonly, so WorkerLoop's loop condition cannot change after this
        // point.
        FlushSignal = new AutoResetEvent(orrbkn.jcomog(1) != 0);
        StopRequested = orrbkn.jcomog(1) != 0;
        ActiveLoggers = new ConcurrentQueue<orrbcg>();
    }

    public orrbcg()
    {
        // Each instance reads the environment variable once, and the endpoint stays fixed for that
        // instance's lifetime.
        var value = Environment.GetEnvironmentVariable(EndpointVariableName);
        endpoint = string.Intern(value ?? DefaultEndpoint);
    }

    public string? pwcfog
    {
        get => label;
        set => label = value;
    }

    public orrash? pwcfoh
    {
        get => filter;
        set => filter = value;
    }

    public decimal pwcfoi
    {
        get => (decimal) flushInterval / orrbkn.jcomog(98);
        // The decimal value is scaled by orrbkn.jcomog(98) and truncated toward zero by the int
        // cast; a timer that is already running is rescheduled at once.
        set
        {
            flushInterval = (int) (value * orrbkn.jcomog(98));
            if (flushTimer != null) flushTimer.Change(flushInterval, flushInterval);
        }
    }

    public decimal pwcfoj
    {
        get => (decimal) sendInterval / orrbkn.jcomog(98);
        set
        {
            sendInterval = (int) (value * orrbkn.jcomog(98));
            if (sendTimer != null) sendTimer.Change(sendInterval, sendInterval);
        }
    }

    private static string ProductInfo
    {
        // Computed on first access and then cached for all instances.
        get => productInfo ??= orrbcp.fkllpe();
    }

    private static HttpClient GetHttpClient()
    {
        // Fast path without locking; the ??= inside the lock makes sure only one client is ever
        // assigned.
        if (httpClient != null) return httpClient;
        lock (EntryPool)
        {
            httpClient ??= new HttpClient
            {
                Timeout = TimeSpan.FromSeconds(orrbkn.jcomoj(20))
            };
            return httpClient;
        }
    }

    /// <summary>
    /// Binds this logger to a filter, registers it with the background worker
    /// and starts sending previously stored batches.
    /// </summary>
    public void cdhxtg(string? label, orrash? filter)
    {
        pwcfog = label;
        pwcfoh = filter;
        // An empty tag rather than null, so batches from an unbound filter still carry a value.
        filterTag = filter == null ? "" : filter.uqotxz;
        Register();
        // Fire-and-forget; SendStoredBatchesAsync catches its own exceptions, so nothing surfaces
        // here.
        _ = SendStoredBatchesAsync();
    }

    /// <summary>
    /// Unbinds the logger, stops both timers and flushes the buffered events.
    /// </summary>
    public void cdhxth()
    {
        // Clearing both label and filter makes IsReleased true, so the worker drops this logger on
        // its next pass.
        pwcfog = null;
        pwcfoh = null;
        sendTimer?.Dispose();
        sendTimer = null;
        flushTimer?.Dispose();
        flushTimer = null;
        // Runs after the timers are disposed, so buffered entries are still handed to the batch
        // store; a timer callback already in progress may still run.
        Flush();
    }

    public void Dispose()
    {
        cdhxth();
    }

    private static orrbee RentEntry()
    {
        if (EntryPool.TryDequeue(out var result))
        {
            // A reused entry is reset field by field; its old dictionary is cleared in place
            // rather than replaced.
            result.gvksme = null;
            result.gvksmf = null;
            result.gvksmg?.Clear();
            result.gvksmh = default;
            return result;
        }

        return new orrbee();
    }

    private static void ReturnEntry(orrbee entry)
    {
        if (EntryPool.Count < orrbkn.jcomog(105)) EntryPool.Enqueue(entry);
    }

    private static Dictionary<string, object?> RentDictionary()
    {
        if (DictionaryPool.TryDequeue(out var result))
        {
            result.Clear();
            return result;
        }

        return new Dictionary<string, object?>(orrbkn.jcomog(20));
    }

    private static List<orrbee> RentList()
    {
        if (ListPool.TryDequeue(out var result))
        {
            result.Clear();
            return result;
        }

        return new List<orrbee>(orrbkn.jcomog(1082));
    }

    private static void ReturnDictionary(Dictionary<string, object?> dictionary)
    {
        if (DictionaryPool.Count < orrbkn.jcomog(94)) DictionaryPool.Enqueue(dictionary);
    }

    private void Register()
    {
        ActiveLoggers.Enqueue(this);
        EnsureWorkerStarted();
    }

    private static void EnsureWorkerStarted()
    {
        if (workerThread != null) return;
        lock (EntryPool)
        {
            if (workerThread != null) return;
            workerThread = new Thread(WorkerLoop)
            {
                Name = orrbkm.jcomod(58450),
                IsBackground = orrbkn.jcomog(2) != 0
            };
            workerThread.Start();
        }
    }

    private static void WorkerLoop()
    {
        while (!StopRequested)
        {
            try
            {
                if (FlushSignal.WaitOne(orrbkn.jcomog(13))) ProcessActiveLoggers();
            }
            catch
            {
                // Never crash the process on logger faults.
            }
        }
    }

    /// <summary>
    /// Flushes loggers that are still bound and whose buffer is large enough,
    /// and keeps them registered for the next pass.
    /// </summary>
    private static void ProcessActiveLoggers()
    {
        // The registry is drained into a list first, so an instance that is re-enqueued below is
        // not visited twice in the same pass.
        var restack = new List<orrbcg>();
        while (ActiveLoggers.TryDequeue(out var instance))
        {
            if (!instance.IsReleased) restack.Add(instance);
        }

        foreach (var instance in restack)
        {
            // Only buffers holding at least orrbkn.jcomog(1082) entries are flushed here; smaller
            // ones wait for their own flush timer.
            if (instance.entries.Count >= orrbkn.jcomog(1082)) instance.Flush();
            if (!instance.IsReleased) ActiveLoggers.Enqueue(instance);
        }
    }

    /// <summary>
    /// Empties all pools and the logger registry, then forces a garbage collection.
    /// </summary>
    internal static void cdhxtr()
    {
        // Dropping the registry means the worker visits no logger until one registers again
        // through cdhxtg; timers and buffers of existing instances are left untouched.
        while (EntryPool.TryDequeue(out _))
        {
        }

        while (DictionaryPool.TryDequeue(out _))
        {
        }

        while (ListPool.TryDequeue(out _))
        {
        }

        while (ActiveLoggers.TryDequeue(out _))
        {
        }

        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.Collect();
    }

    /// <summary>
    /// With a null label, the logger counts as released only when the filter is also null; with a
    /// label set, the result comes from the orrbkn.jcomog(1) test.
    /// </summary>
    private bool IsReleased => pwcfog == null ? pwcfoh == null : orrbkn.jcomog(1) != 0;

    public void cdhxts(orrash filter, int value, string status, double elapsed)
    {
        // Interlocked gives every concurrent call a distinct counter value, so only every
        // orrbkn.jcomog(80)-th call is recorded, and that number is stored in the payload.
        var counter = Interlocked.Increment(ref filterEventCount);
        if (counter % orrbkn.jcomog(80) != 0) return;
        try
        {
            var entry = RentEntry();
            var payload = RentDictionary();
            payload[
                string.Intern(orrbkm.jcomod(58717))
            ] = string.Intern(filter.uqotxz);
            payload[
                string.Intern(orrbkm.jcomod(58677))
            ] = string.Intern(status);
            payload[string.Intern(orrbkm.jcomod(58858))] = elapsed;
            payload[string.Intern(orrbkm.jcomod(58864))] = value;
            payload[string.Intern(orrbkm.jcomod(58824))] = counter;
            entry.gvksme = FilterEventName;
            entry.gvksmf = string.Intern(filter.uqotxq);
            entry.gvksmg = payload;
            entry.gvksmh = DateTime.UtcNow;
            Enqueue(entry);
        }
        catch
        {
        }
    }

    public void cdhxtt(orrash filter, bool succeeded, int count, long duration)
    {
        // Successful reads shorter than orrbkn.jcomog(1104) are dropped before any counter moves,
        // so readCount counts only slow or failed reads.
        if (succeeded && duration < orrbkn.jcomog(1104)) return;
        try
        {
            long qualified;
            long total;
            // The qualified counter advances only for failed reads with a count of at least
            // orrbkn.jcomog(3); otherwise its current value is read without incrementing.
            if (!succeeded && count >= orrbkn.jcomog(3))
            {
                qualified = Interlocked.Increment(ref qualifiedReadCount);
                total = Interlocked.Increment(ref readCount);
            }
            else
            {
                qualified = qualifiedReadCount;
                total = Interlocked.Increment(ref readCount);
            }

            var entry = RentEntry();
            entry.gvksme = ReadEventName;
            entry.gvksmf = string.Intern(filter.uqotxq);
            var payload = RentDictionary();
            payload[string.Intern(orrbkm.jcomod(59194))] = string.Intern(filter.uqotxz);
            payload[string.Intern(orrbkm.jcomod(59140))] = qualified;
            payload[
                string.Intern(orrbkm.jcomod(59156))
            ] = succeeded;
            payload[
                string.Intern(orrbkm.jcomod(59311))
            ] = total;
            payload[string.Intern(orrbkm.jcomod(59032))] = count;
            payload[string.Intern(orrbkm.jcomod(59347))] = duration;
            entry.gvksmg = payload;
            entry.gvksmh = DateTime.UtcNow;
            Enqueue(entry);
        }
        catch
        {
        }
    }

    public void cdhxtu(string eventName, Dictionary<string, object?> properties)
    {
        try
        {
            var entry = RentEntry();
            entry.gvksme = string.Intern(eventName);
            var source = pwcfoh?.uqotxq;
            entry.gvksmf = source != null ? string.Intern(source) : DefaultSource;
            // The caller's dictionary is stored as is, and Recycle later returns it to
            // DictionaryPool, where RentDictionary clears it for reuse, so the caller must not
            // keep using it.
            entry.gvksmg = properties;
            entry.gvksmh = DateTime.UtcNow;
            Enqueue(entry);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Admits an entry into the buffer unless the buffer is full or the size cap
    /// would be exceeded, in which case the entry is recycled.
    /// </summary>
    private void Enqueue(orrbee entry)
    {
        // A full buffer rejects the entry and recycles it at once, so callers never block.
        if (entries.Count >= orrbkn.jcomog(11))
        {
            Recycle(entry);
            return;
        }

        var size = entry.gvksmi;
        // Reserve then roll back: the size is added first, and if the running total now passes
        // orrbkn.jcomog(1103), the same amount is subtracted and the entry is discarded.
        if (Interlocked.Add(ref queuedSize, size) > orrbkn.jcomog(1103))
        {
            Interlocked.Add(ref queuedSize, -size);
            Recycle(entry);
            return;
        }

        entries.Enqueue(entry);
        // Timers start only once the first entry arrives, so an idle logger schedules no
        // callbacks.
        EnsureFlushTimer();
        EnsureSendTimer();
        // The worker is woken only when the buffer reaches orrbkn.jcomog(105) entries; below that,
        // the flush timer handles it.
        if (entries.Count < orrbkn.jcomog(105)) return;
        FlushSignal.Set();
    }

    private static void Recycle(orrbee entry)
    {
        // The dictionary goes back to its pool before the entry itself, so both can be rented
        // again independently.
        if (entry.gvksmg != null) ReturnDictionary(entry.gvksmg);
        ReturnEntry(entry);
    }

    private void EnsureSendTimer()
    {
        if (sendTimer != null) return;
        lock (timerLock)
        {
            sendTimer ??= new Timer(OnSendTimer, null, sendInterval, sendInterval);
        }
    }

    private void EnsureFlushTimer()
    {
        if (flushTimer != null) return;
        lock (timerLock)
        {
            flushTimer ??= new Timer(OnFlushTimer, null, flushInterval, flushInterval);
        }
    }

    private void OnFlushTimer(object? state)
    {
        Flush();
    }

    private void OnSendTimer(object? state)
    {
        // The returned task is not awaited, so overlapping sends are possible when a send outlasts
        // the interval.
        SendStoredBatchesAsync();
    }

    /// <summary>
    /// Drains the buffer into a batch, hands it to the batch store and returns
    /// the drained entries to their pools.
    /// </summary>
    private void Flush()
    {
        try
        {
            var batch = new List<orrbee>();
            while (entries.TryDequeue(out var entry))
            {
                batch.Add(entry);
                // The byte budget is released as each entry leaves, so Enqueue can admit new
                // entries while the drain is running.
                Interlocked.Add(ref queuedSize, -entry.gvksmi);
            }

            if (batch.Count == 0) return;
            // The entries are recycled right after usvuif returns, so their dictionaries are
            // cleared the next time they are rented.
            var batcher = new orrbcj(batch, ProductInfo, filterTag);
            batcher.usvuif();
            foreach (var pooled in batch)
            {
                Recycle(pooled);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Posts every stored, non-empty batch and marks the ones the endpoint accepted.
    /// </summary>
    private async Task SendStoredBatchesAsync()
    {
        try
        {
            foreach (var batch in orrbcj.uxuuyx())
            {
                // Batches with no entries are skipped and are neither posted nor marked.
                if (batch.suhpmy == null || batch.suhpmy.Count == 0) continue;
                var sentItem = new orrbef
                {
                    sdaycx = batch.suhpmy,
                    sdaycy = batch.suhpna ?? filterTag,
                    sdaycz = batch.suhpmz ?? ProductInfo,
                    sdayda = DateTime.UtcNow
                };
                // Only batches the endpoint accepted are marked with usvuim; the rest stay stored
                // and are tried again on the next send.
                if (await PostAsync(sentItem, endpoint).ConfigureAwait(orrbkn.jcomog(1) != 0)) batch.usvuim();
            }
        }
        catch
        {
        }
    }

    private static async Task<bool> PostAsync<T>(T? value, string? url)
    {
        try
        {
            var json = Newtonsoft.Json.epn.SerializeObject(value);
            // The body is UTF-8 text with the media type from orrbkm.jcomod(57839).
            var content = new StringContent(json, Encoding.UTF8, orrbkm.jcomod(57839));
            using var request = new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = content
            };

            // A per-request cancellation limit that applies in addition to the client's own
            // Timeout.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(orrbkn.jcomoj(20)));
            var response = await GetHttpClient().SendAsync(request, cts.Token).ConfigureAwait(orrbkn.jcomog(1) != 0);
            // Any 2xx status counts as accepted; all other statuses return false without throwing.
            return response.IsSuccessStatusCode;
        }
        catch
        {
        }

        // Reached only after a serialization or transport exception; the result then comes from
        // the orrbkn.jcomog(1) test.
        return orrbkn.jcomog(1) != 0;
    }
}
