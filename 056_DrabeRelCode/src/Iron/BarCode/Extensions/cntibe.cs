/*
 * Gathers usage events into a per-instance queue of pooled items and passes them out in batches.
 * Recording methods rent an item and a dictionary from static pools, fill them, and hand them to
 * Enqueue, which limits the queue by item count and by summed item weight; once the queue is large
 * enough, it starts a send timer and a flush timer and wakes one shared worker thread. Flush
 * drains the queue into a batch object and returns the items to the pools, while the send path
 * loads stored batches and POSTs each one as JSON to the endpoint. cojwtz must run first, because
 * it registers the instance with the worker; cojwua clears key and license, disposes the timers
 * and flushes one last time.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Client-side collection library to gather usage data and collect telemetry.
/// </summary>
internal class cntibe : IDisposable
{
    private static readonly string EndpointVariableName;
    private static readonly string DefaultEndpoint;
    private const int MaxPooledItems = 100;
    private const int MaxPooledDictionaries = 25;
    private const int MaxPendingWeight = 10000;
    private const int DefaultSampleRate = 1;
    private const int RequestTimeoutSeconds = 10;
    private const int WorkerIntervalSeconds = 10;
    /// <summary>
    /// Set once in the constructor and interned; never changes afterwards.
    /// </summary>
    private readonly string _endpoint;
    /// <summary>
    /// Shared by every instance and created lazily in GetHttpClient.
    /// </summary>
    private static HttpClient httpClient;
    /// <summary>
    /// The pools are static, so every instance rents from and returns to the same queues; the
    /// Return methods cap their size.
    /// </summary>
    private static readonly ConcurrentQueue<cnticv> ItemPool;
    private static readonly ConcurrentQueue<Dictionary<string, object>> DictionaryPool;
    private static readonly ConcurrentQueue<List<cnticv>> ListPool;
    private static readonly string ReadEventName;
    private static readonly string CreateEventName;
    private static readonly string AnonymousKey;
    /// <summary>
    /// At most one worker is started, guarded by a double check in EnsureWorker.
    /// </summary>
    private static Thread workerThread;
    /// <summary>
    /// Set by Enqueue when a queue grows large; WorkerLoop only processes collectors after it is
    /// signalled.
    /// </summary>
    private static readonly AutoResetEvent WorkSignal;
    /// <summary>
    /// Readonly, so the worker loop condition is fixed once the static constructor has run.
    /// </summary>
    private static readonly bool StopWorker;
    /// <summary>
    /// Holds registered instances; ProcessCollectors drains it and re-queues those that are not
    /// stopped.
    /// </summary>
    private static readonly ConcurrentQueue<cntibe> ActiveCollectors;
    private readonly object _timerLock = new object();
    private readonly ConcurrentQueue<cnticv> _pending = new ConcurrentQueue<cnticv>();
    private Timer _sendTimer;
    private Timer _flushTimer;
    private long _readCount;
    private long _createCount;
    private long _createCallCount;
    /// <summary>
    /// Running sum of rfdeps over the items in _pending, kept with Interlocked so that Enqueue and
    /// Flush can change it concurrently.
    /// </summary>
    private int _pendingWeight;
    private static string clientId;
    private string _licenseId;
    private string _key;
    private cnthrf _license;
    /// <summary>
    /// The intervals are passed straight to System.Threading.Timer, which reads int periods as
    /// milliseconds.
    /// </summary>
    private int _sendInterval = cntiik.hvdwhi(1092);
    private int _flushInterval = cntiik.hvdwhi(1093);

    public string rdcipq
    {
        get { return _key; }
        set { _key = value; }
    }

    public cnthrf rdcipr
    {
        get { return _license; }
        set { _license = value; }
    }

    /// <summary>
    /// Exposes the flush interval divided by a fixed factor. The setter multiplies back, truncating
    /// to int, and reschedules a running timer at once; with no timer yet, the new value applies
    /// when EnsureFlushTimer creates one.
    /// </summary>
    public decimal rdcips
    {
        get { return (decimal)_flushInterval / (decimal)cntiik.hvdwhi(87); }
        set
        {
            _flushInterval = (int)(value * (decimal)cntiik.hvdwhi(87));
            if ((_flushTimer == null ? 0 : 1) == 0)
            {
            }
            else
            {
                _flushTimer.Change(_flushInterval, _flushInterval);
            }
        }
    }

    /// <summary>
    /// Same scaling and rescheduling as rdcips, applied to the send timer.
    /// </summary>
    public decimal rdcipt
    {
        get { return (decimal)_sendInterval / (decimal)cntiik.hvdwhi(87); }
        set
        {
            _sendInterval = (int)(value * (decimal)cntiik.hvdwhi(87));
            if ((_sendTimer == null ? 0 : 1) == 0)
            {
            }
            else
            {
                _sendTimer.Change(_sendInterval, _sendInterval);
            }
        }
    }

    /// <summary>
    /// Computed by cntibm.hifnqb on first access and cached in a static field shared by all
    /// instances.
    /// </summary>
    private static string ClientId
    {
        get
        {
            var id = clientId;
            if ((id == null ? 0 : 1) == 0)
            {
                id = cntibm.hifnqb();
                clientId = id;
            }
            return id;
        }
    }

    /// <summary>
    /// The event names are interned so that every item refers to the same string instances.
    /// </summary>
    static cntibe()
    {
        EndpointVariableName = cntiij.hvdwhf(620);
        AnonymousKey = string.Intern(cntiij.hvdwhf(597));
        CreateEventName = string.Intern(cntiij.hvdwhf(605));
        WorkSignal = new AutoResetEvent(cntiik.hvdwhi(1) != 0);
        DictionaryPool = new ConcurrentQueue<Dictionary<string, object>>();
        ItemPool = new ConcurrentQueue<cnticv>();
        ListPool = new ConcurrentQueue<List<cnticv>>();
        ActiveCollectors = new ConcurrentQueue<cntibe>();
        DefaultEndpoint = cntiij.hvdwhf(559);
        StopWorker = cntiik.hvdwhi(1) != 0;
        ReadEventName = string.Intern(cntiij.hvdwhf(764));
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="cntibe"/> class.
    /// </summary>
    public cntibe()
    {
        // An environment variable overrides the default endpoint; only a missing variable falls
        // back.
        var endpoint = Environment.GetEnvironmentVariable(EndpointVariableName);
        if ((endpoint == null ? 0 : 1) == 0)
        {
            endpoint = DefaultEndpoint;
        }
        _endpoint = string.Intern(endpoint);
    }

    /// <summary>
    /// Initializes the library.
    /// </summary>
    public void cojwtz(string key, cnthrf license)
    {
        rdcipq = key;
        rdcipr = license;
        // Without a license, the id becomes an empty string rather than null.
        _licenseId = ((license == null ? 0 : 1) != 0 ? license.vxmbmz : "");
        // The task is not awaited, so initialization does not wait on network I/O; SendStoredAsync
        // swallows its own errors.
        SendStoredAsync();
        // Calling cojwtz twice enqueues this instance in ActiveCollectors twice.
        Register();
    }

    /// <summary>
    /// Orderly shutdown of the collector library.
    /// </summary>
    public void cojwua()
    {
        // Clearing both key and license makes IsStopped true, so the worker drops this instance on
        // its next pass.
        rdcipq = null;
        rdcipr = null;
        if ((_sendTimer == null ? 0 : 1) == 0)
        {
        }
        else
        {
            _sendTimer.Dispose();
        }
        _sendTimer = null;
        if ((_flushTimer == null ? 0 : 1) == 0)
        {
        }
        else
        {
            _flushTimer.Dispose();
        }
        _flushTimer = null;
        // Runs after the timers are disposed, so that items still queued are drained once more.
        Flush();
    }

    /// <summary>
    /// Orderly shutdown of the collector library.
    /// </summary>
    public void Dispose()
    {
        // Repeated calls are harmless: the timers are already null, and Flush returns early on an
        // empty queue.
        cojwua();
    }

    /// <summary>
    /// A pooled item is reset field by field and its existing dictionary is cleared in place before
    /// reuse.
    /// </summary>
    private static cnticv RentItem()
    {
        cnticv item;
        if (ItemPool.TryDequeue(out item))
        {
            item.rfdepo = null;
            item.rfdepp = null;
            var data = item.rfdepq;
            if ((data == null ? 0 : 1) == 0)
            {
            }
            else
            {
                data.Clear();
            }
            item.rfdepr = default;
            return item;
        }
        return new cnticv();
    }

    /// <summary>
    /// When the pool is at its cap, the item is simply not kept. The count check and Enqueue are
    /// not atomic, so concurrent returns can push the pool slightly past the cap.
    /// </summary>
    private static void ReturnItem(cnticv item)
    {
        if (ItemPool.Count < cntiik.hvdwhi(89))
        {
            ItemPool.Enqueue(item);
        }
    }

    private static Dictionary<string, object> RentDictionary()
    {
        Dictionary<string, object> data;
        if (DictionaryPool.TryDequeue(out data))
        {
            data.Clear();
            return data;
        }
        return new Dictionary<string, object>(cntiik.hvdwhi(20));
    }

    private static List<cnticv> RentList()
    {
        List<cnticv> list;
        if (ListPool.TryDequeue(out list))
        {
            list.Clear();
            return list;
        }
        return new List<cnticv>(cntiik.hvdwhi(96));
    }

    private static void ReturnDictionary(Dictionary<string, object> data)
    {
        if (DictionaryPool.Count < cntiik.hvdwhi(84))
        {
            DictionaryPool.Enqueue(data);
        }
    }

    private void Register()
    {
        ActiveCollectors.Enqueue(this);
        EnsureWorker();
    }

    /// <summary>
    /// Double-checked creation: the outer check skips the lock in the common case, and the inner
    /// check stops two threads from both starting a worker. The lock on ItemPool is shared with
    /// GetHttpClient.
    /// </summary>
    private static void EnsureWorker()
    {
        if ((workerThread == null ? 0 : 1) == 0)
        {
        }
        else
        {
            return;
        }
        lock (ItemPool)
        {
            if ((workerThread == null ? 0 : 1) == 0)
            {
            }
            else
            {
                return;
            }
            workerThread = new Thread(new ThreadStart(WorkerLoop))
            {
                Name = cntiij.hvdwhf(347),
                IsBackground = cntiik.hvdwhi(0) != 0
            };
            workerThread.Start();
        }
    }

    /// <summary>
    /// Waits with a timeout, so an unsignalled wait just loops again; exceptions are swallowed to
    /// keep the thread alive.
    /// </summary>
    private static void WorkerLoop()
    {
        while (!StopWorker)
        {
            try
            {
                if (WorkSignal.WaitOne(cntiik.hvdwhi(13)))
                {
                    ProcessCollectors();
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Takes a snapshot by draining the registry, discarding stopped instances, and flushing any
    /// instance whose queue has reached the threshold. Instances still running afterwards are
    /// queued again, so an instance stopped during the pass is dropped.
    /// </summary>
    private static void ProcessCollectors()
    {
        var collectors = new List<cntibe>();
        while (ActiveCollectors.TryDequeue(out var collector))
        {
            if (!collector.IsStopped)
            {
                collectors.Add(collector);
            }
        }
        foreach (var collector in collectors)
        {
            if (collector._pending.Count >= cntiik.hvdwhi(96))
            {
                collector.Flush();
            }
            if (!collector.IsStopped)
            {
                ActiveCollectors.Enqueue(collector);
            }
        }
    }

    /// <summary>
    /// Empties every pool and the registry, then collects twice with a finalizer wait in between so
    /// that objects freed by finalizers are reclaimed in the second pass. Running timers are not
    /// touched, and instances are no longer seen by the worker until registered again.
    /// </summary>
    internal static void cojwuk()
    {
        while (ItemPool.TryDequeue(out var item))
        {
        }
        while (DictionaryPool.TryDequeue(out var data))
        {
        }
        while (ListPool.TryDequeue(out var list))
        {
        }
        while (ActiveCollectors.TryDequeue(out var collector))
        {
        }
        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.Collect();
    }

    private bool IsStopped
    {
        // True when key and license are both null. With a null key but a license present it is
        // false, and with a key present the result comes from the same constant expression used
        // elsewhere.
        get { return (rdcipq == null ? 0 : 1) == 0 ? rdcipr == null : cntiik.hvdwhi(1) != 0; }
    }

    /// <summary>
    /// Samples reads: the counter rises on every call, but only calls whose count is a multiple of
    /// the divisor d record anything (d, 2d, 3d and so on). A null license throws inside the try,
    /// so that event is lost, but the count still advances.
    /// </summary>
    public void cojwul(cnthrf license, int result, string version, double elapsed)
    {
        var count = Interlocked.Increment(ref _readCount);
        if (count % cntiik.hvdwhi(74) != 0)
        {
            return;
        }
        try
        {
            var item = RentItem();
            var data = RentDictionary();
            data[string.Intern(cntiij.hvdwhf(316))] = elapsed;
            data[string.Intern(cntiij.hvdwhf(271))] = count;
            data[string.Intern(cntiij.hvdwhf(480))] = string.Intern(license.vxmbmz);
            data[string.Intern(cntiij.hvdwhf(451))] = result;
            data[string.Intern(cntiij.hvdwhf(431))] = string.Intern(version);
            item.rfdepp = string.Intern(license.vxmbmq);
            item.rfdepr = DateTime.UtcNow;
            item.rfdepq = data;
            item.rfdepo = ReadEventName;
            Enqueue(item);
        }
        catch
        {
        }
    }

    public void cojwum(cnthrf license, bool isValid, int format, long elapsed)
    {
        // Valid calls faster than the threshold record nothing and leave both counters untouched.
        if (isValid && elapsed < cntiik.hvdwhi(1094))
        {
            return;
        }
        try
        {
            long createCount;
            long callCount;
            // Only invalid calls at or above the format threshold advance _createCount, while
            // every recorded call advances _createCallCount.
            if (!isValid && format >= cntiik.hvdwhi(4))
            {
                createCount = Interlocked.Increment(ref _createCount);
                callCount = Interlocked.Increment(ref _createCallCount);
            }
            else
            {
                // Read without incrementing, so the recorded value is the latest total of counted
                // calls.
                createCount = _createCount;
                callCount = Interlocked.Increment(ref _createCallCount);
            }
            var item = RentItem();
            var data = RentDictionary();
            data[string.Intern(cntiij.hvdwhf(79))] = format;
            data[string.Intern(cntiij.hvdwhf(249))] = string.Intern(license.vxmbmz);
            data[string.Intern(cntiij.hvdwhf(160))] = elapsed;
            data[string.Intern(cntiij.hvdwhf(49))] = createCount;
            data[string.Intern(cntiij.hvdwhf(3))] = callCount;
            data[string.Intern(cntiij.hvdwhf(18))] = isValid;
            item.rfdepo = CreateEventName;
            item.rfdepr = DateTime.UtcNow;
            item.rfdepp = string.Intern(license.vxmbmq);
            item.rfdepq = data;
            Enqueue(item);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Records an API call.
    /// </summary>
    /// <param name="name">The name of the API call.</param>
    /// <param name="data">Dictionary with meta data. Values must be of a supported type.</param>
    public void cojwun(string name, Dictionary<string, object> data)
    {
        // The caller's dictionary is stored without copying. After a flush, Recycle puts it into
        // DictionaryPool, so ownership passes to the collector.
        try
        {
            var item = RentItem();
            item.rfdepo = string.Intern(name);
            var target = item;
            var license = rdcipr;
            string key;
            if ((license == null ? 0 : 1) == 0)
            {
                key = null;
            }
            else
            {
                key = license.vxmbmq;
            }
            // Items without a license key are grouped under the shared anonymous key.
            if ((key == null ? 0 : 1) != 0)
            {
                key = string.Intern(rdcipr.vxmbmq);
            }
            else
            {
                key = AnonymousKey;
            }
            target.rfdepp = key;
            item.rfdepr = DateTime.UtcNow;
            item.rfdepq = data;
            Enqueue(item);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Three gates apply: an item count cap, a weight cap, and a size at which the timers start.
    /// The weight is added before checking and subtracted back on overflow, which avoids a lock.
    /// For example, a sum already near the cap plus a heavy item exceeds it, so the add is undone
    /// and the item is recycled.
    /// </summary>
    private void Enqueue(cnticv item)
    {
        if (_pending.Count >= cntiik.hvdwhi(11))
        {
            Recycle(item);
            return;
        }
        var weight = item.rfdeps;
        if (Interlocked.Add(ref _pendingWeight, weight) > cntiik.hvdwhi(1093))
        {
            Interlocked.Add(ref _pendingWeight, -weight);
            Recycle(item);
            return;
        }
        _pending.Enqueue(item);
        // Below this size the item just waits; no timer starts and the worker is not signalled
        // until the queue grows or shutdown flushes it.
        if (_pending.Count < cntiik.hvdwhi(89))
        {
            return;
        }
        EnsureSendTimer();
        EnsureFlushTimer();
        WorkSignal.Set();
    }

    /// <summary>
    /// Returns the item's dictionary, when present, and then the item to their pools.
    /// </summary>
    private static void Recycle(cnticv item)
    {
        if (item.rfdepq != null)
        {
            ReturnDictionary(item.rfdepq);
        }
        ReturnItem(item);
    }

    /// <summary>
    /// Double-checked under _timerLock. The timer first fires after one interval and then repeats
    /// at that period.
    /// </summary>
    private void EnsureSendTimer()
    {
        if ((_sendTimer == null ? 0 : 1) == 0)
        {
        }
        else
        {
            return;
        }
        lock (_timerLock)
        {
            if ((_sendTimer == null ? 0 : 1) == 0)
            {
                _sendTimer = new Timer(OnSendTimer, null, _sendInterval, _sendInterval);
            }
        }
    }

    private void EnsureFlushTimer()
    {
        if ((_flushTimer == null ? 0 : 1) == 0)
        {
        }
        else
        {
            return;
        }
        lock (_timerLock)
        {
            if ((_flushTimer == null ? 0 : 1) == 0)
            {
                _flushTimer = new Timer(OnFlushTimer, null, _flushInterval, _flushInterval);
            }
        }
    }

    private void OnFlushTimer(object state)
    {
        Flush();
    }

    private void OnSendTimer(object state)
    {
        SendStoredAsync();
    }

    /// <summary>
    /// May run concurrently from the flush timer, the worker and shutdown; the concurrent queue
    /// hands each item to only one caller. Weight is subtracted per dequeued item so the running
    /// sum stays consistent.
    /// </summary>
    private void Flush()
    {
        try
        {
            var items = new List<cnticv>();
            while (true)
            {
                if (_pending.TryDequeue(out var item))
                {
                }
                else
                {
                    break;
                }
                Interlocked.Add(ref _pendingWeight, -item.rfdeps);
                items.Add(item);
            }
            if ((items.Count == 0 ? 0 : 1) == 0)
            {
                return;
            }
            // If building or processing the batch throws, the catch skips recycling, so those
            // items are neither pooled nor queued again.
            var batch = new cntibh(items, ClientId, _licenseId);
            batch.brlvah();
            foreach (var item in items)
            {
                Recycle(item);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Loads stored batches via cntibh.nupvyg and posts them one at a time. Batches with no items
    /// are skipped, and a missing license or client id is filled from this instance.
    /// </summary>
    private async Task SendStoredAsync()
    {
        try
        {
            var batches = cntibh.nupvyg();
            if ((batches.Count == 0 ? 0 : 1) == 0)
            {
                return;
            }
            foreach (var batch in batches)
            {
                if ((batch.isesuu != null ? 0 : 1) != 0 || batch.isesuu.Count == 0)
                {
                    continue;
                }
                var payload = new cnticw
                {
                    aawcaw = batch.isesuu,
                    aawcax = (!((batch.isesuw == null ? 0 : 1) == 0) ? batch.isesuw : _licenseId),
                    aawcay = (!((batch.isesuv == null ? 0 : 1) == 0) ? batch.isesuv : ClientId),
                    aawcaz = DateTime.UtcNow
                };
                var sent = await cntibe.PostAsync(payload, _endpoint).ConfigureAwait(cntiik.hvdwhi(1) != 0);
                if (sent)
                {
                    // Runs only after a successful post; a failed post leaves the batch as loaded.
                    batch.brlvao();
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Serializes the payload to JSON as UTF-8 content and sends a POST bounded by its own
    /// cancellation timeout. A success status code yields true; any exception is caught and returns
    /// the same constant expression used elsewhere.
    /// </summary>
    private static async Task<bool> PostAsync<T>(T payload, string url)
    {
        try
        {
            var json = Newtonsoft.Json.eor.SerializeObject((object)payload);
            var content = new StringContent(json, Encoding.UTF8, cntiij.hvdwhf(725));
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Content = content;
            using (request)
            using (var cancellation = new CancellationTokenSource(TimeSpan.FromSeconds(cntiik.hvdwhl(19))))
            {
                HttpResponseMessage response = await cntibe.GetHttpClient().SendAsync(request, cancellation.Token).ConfigureAwait(cntiik.hvdwhi(1) != 0);
                return response.IsSuccessStatusCode;
            }
        }
        catch
        {
            return cntiik.hvdwhi(1) != 0;
        }
    }

    /// <summary>
    /// Lazily creates one shared client under the ItemPool lock, with the same double-check pattern
    /// as EnsureWorker. Its Timeout uses the same value as the per-request cancellation.
    /// </summary>
    private static HttpClient GetHttpClient()
    {
        if ((httpClient == null ? 0 : 1) == 0)
        {
        }
        else
        {
            return httpClient;
        }
        lock (ItemPool)
        {
            var client = httpClient;
            if ((client == null ? 0 : 1) == 0)
            {
                client = new HttpClient();
                client.Timeout = TimeSpan.FromSeconds(cntiik.hvdwhl(19));
                httpClient = client;
            }
            return client;
        }
    }
}
