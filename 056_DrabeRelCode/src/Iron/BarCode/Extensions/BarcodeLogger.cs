/*
 * Collects usage records from the logging methods into a per-instance in-memory queue, capped by
 * entry count and by the summed Size of its records. Per-instance timers and one shared background
 * thread drain that queue into saved LogBatch files, and a flush timer, plus the call in
 * Initialize, uploads the saved batches as JSON POST requests, deleting each batch only after a
 * success status. Record objects and dictionaries are pooled in static queues and recycled once
 * persisted or rejected. Initialize registers the instance with the worker, and CleanupLogger
 * stops its timers and saves what is left. Exceptions are swallowed at every entry point.
 */
namespace Iron.BarCode.Extensions;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Internal barcode logging infrastructure.
/// NOT A PUBLIC API - This class is for internal telemetry and diagnostics only.
///
/// Collects operation records in a queue, saves them in batches and uploads saved batches in the background.
/// </summary>
internal class BarcodeLogger : IDisposable
{
    /// <summary>
    /// Name of the environment variable whose value, when set, replaces _defaultEndpoint in the
    /// constructor.
    /// </summary>
    private static readonly string _endpointVariableName = EncodedStrings.Decode(6078);
    private static readonly string _defaultEndpoint = EncodedStrings.Decode(6126);

    private const int _sendBatchSize = 100;
    private const int _jsonBatchSize = 25;
    private const int _maxQueuedBytes = 10000;
    private const int _requestTimeoutSeconds = 1;
    private const int _workerPollSeconds = 10;
    private const int _idlePollSeconds = 10;

    // HTTP Client for sending logs to the API endpoint
    private readonly string _endpoint;
    /// <summary>
    /// Created lazily by GetHttpClient and then shared by every instance for all uploads.
    /// </summary>
    private static HttpClient _httpClient;

    /// <summary>
    /// Pools of reusable records and dictionaries; the Rent methods reset an item before handing it
    /// out, and the Return methods stop adding once a pool reaches its cap.
    /// </summary>
    private static readonly ConcurrentQueue<BarcodeMetadata> _metadataPool = new ConcurrentQueue<BarcodeMetadata>();
    private static readonly ConcurrentQueue<Dictionary<string, object>> _dictionaryPool = new ConcurrentQueue<Dictionary<string, object>>();
    private static readonly ConcurrentQueue<List<BarcodeMetadata>> _listPool = new ConcurrentQueue<List<BarcodeMetadata>>();

    private static readonly string _sampledCategory = string.Intern(EncodedStrings.Decode(5936));
    private static readonly string _operationCategory = string.Intern(EncodedStrings.Decode(6080));
    /// <summary>
    /// Key written by LogCustom when the instance has no License or the License has no Key.
    /// </summary>
    private static readonly string _defaultLicenseKey = string.Intern(EncodedStrings.Decode(5944));

    // Background worker shared by all instances
    private static Thread _workerThread;
    /// <summary>
    /// Set by Enqueue once a queue is large enough; being auto-reset, each Set releases one wait of
    /// WorkerLoop and then clears itself.
    /// </summary>
    private static readonly AutoResetEvent _wakeSignal = new AutoResetEvent(false);
    private static readonly bool _stopRequested = false;
    /// <summary>
    /// Instances the worker visits; ProcessActiveLoggers drains it and re-adds only instances that
    /// are not released, and Register does not check for duplicates.
    /// </summary>
    private static readonly ConcurrentQueue<BarcodeLogger> _activeLoggers = new ConcurrentQueue<BarcodeLogger>();

    // Timer management fields
    private Timer _flushTimer;
    private Timer _persistTimer;

    /// <summary>
    /// Counts every LogSampled call, including the ones that are skipped, so the stored value shows
    /// how many calls each sample stands for.
    /// </summary>
    private long _sampledCounter;
    private long _countedOperations;
    private long _totalOperations;
    /// <summary>
    /// Running sum of Size for the records currently in _queue, used by Enqueue as a budget.
    /// </summary>
    private int _queuedSize;

    private static string _userProfile;
    private string _owner;
    private string _codingFramework;
    private LicenseInfo _license;

    public string CodingFramework
    {
        get => _codingFramework;
        set => _codingFramework = value;
    }

    public LicenseInfo License
    {
        get => _license;
        set => _license = value;
    }

    public decimal PersistIntervalSeconds
    {
        get => (decimal)_persistIntervalMs / EncodedNumbers.GetInt(87); // Convert back from milliseconds
        set
        {
            // The cast truncates fractional milliseconds. Change reschedules an existing timer
            // with the new due time and period; if no timer exists yet, EnsurePersistTimer picks
            // up the new value when it creates one.
            _persistIntervalMs = (int)(value * EncodedNumbers.GetInt(87)); // Convert to milliseconds
            _persistTimer?.Change(_persistIntervalMs, _persistIntervalMs);
        }
    }

    public decimal FlushIntervalSeconds
    {
        get => (decimal)_flushIntervalMs / EncodedNumbers.GetInt(87); // Convert back from milliseconds
        set
        {
            _flushIntervalMs = (int)(value * EncodedNumbers.GetInt(87)); // Convert to milliseconds
            _flushTimer?.Change(_flushIntervalMs, _flushIntervalMs);
        }
    }

    private static string UserProfile
    {
        // Computed on first read and cached for all instances; if GetUserProfile returns null, the
        // next read calls it again.
        get => _userProfile ??= UsageEnvironment.GetUserProfile();
    }

    /// <summary>
    /// Returns the shared HttpClient, creating it on first use.
    /// </summary>
    private static HttpClient GetHttpClient()
    {
        // Early exit if already initialized (lock-free read)
        if (_httpClient != null)
        {
            return _httpClient;
        }

        // Double-checked creation: the unlocked check above skips the lock once the client exists,
        // and the second check stops two threads from both creating one. EnsureWorker locks on the
        // same static object.
        lock (_metadataPool)
        {
            HttpClient client = _httpClient;
            if (client == null)
            {
                client = new HttpClient();
                // Uses the same seconds value as the per-request cancellation in PostAsync.
                client.Timeout = TimeSpan.FromSeconds(EncodedNumbers.GetDouble(19));
                _httpClient = client;
            }
            return client;
        }
    }

    private readonly object _timerLock = new object();

    // Queue management fields (thread-safe, non-blocking)
    private readonly ConcurrentQueue<BarcodeMetadata> _queue = new ConcurrentQueue<BarcodeMetadata>();
    /// <summary>
    /// Default intervals in milliseconds. They are set before the constructor body runs and can
    /// later be changed through the interval properties.
    /// </summary>
    private int _flushIntervalMs = EncodedNumbers.GetInt(1092);
    private int _persistIntervalMs = EncodedNumbers.GetInt(1093);

    /// <summary>
    /// Uses the endpoint from the environment variable, or the default endpoint.
    /// </summary>
    public BarcodeLogger()
    {
        string endpoint = Environment.GetEnvironmentVariable(_endpointVariableName);
        // Only an unset variable (null) falls back to the default endpoint.
        if (endpoint == null)
        {
            endpoint = _defaultEndpoint;
        }
        _endpoint = string.Intern(endpoint);
    }

    /// <summary>
    /// Sets the coding framework and license, registers the instance with the background worker
    /// and starts uploading previously saved batches.
    /// </summary>
    /// <param name="codingFramework">Coding framework of the build</param>
    /// <param name="license">License object to extract Owner property</param>
    public void Initialize(string codingFramework, LicenseInfo license)
    {
        CodingFramework = codingFramework;
        License = license;
        // Stored separately from License so batches can still carry an owner; it is an empty
        // string when no license is given.
        _owner = license == null ? "" : license.Owner;
        Register();
        // Not awaited: uploading batches saved earlier runs in the background, and
        // UploadPendingAsync catches its own exceptions.
        _ = UploadPendingAsync();
    }

    public void CleanupLogger()
    {
        // Clearing both properties makes IsReleased true, so the worker drops this instance on its
        // next pass.
        CodingFramework = null;
        License = null;

        // Dispose timers to stop background log processing
        _flushTimer?.Dispose();
        _flushTimer = null;

        _persistTimer?.Dispose();
        _persistTimer = null;

        // Saves whatever is still queued. On a repeated call the timers are already null and the
        // queue is empty, so PersistQueue returns early. A later log call would create new timers
        // through Enqueue.
        PersistQueue();
    }

    /// <summary>
    /// Thread-safe - can be called multiple times safely.
    /// </summary>
    public void Dispose()
    {
        CleanupLogger();
    }

    private static BarcodeMetadata RentMetadata()
    {
        if (_metadataPool.TryDequeue(out BarcodeMetadata metadata))
        {
            // A pooled record keeps values from its last use, so every field is reset before it is
            // handed out again.
            metadata.Category = null;
            metadata.LicenseKey = null;
            metadata.CustomData = null;
            metadata.Timestamp = default(DateTime);
            return metadata;
        }
        return new BarcodeMetadata();
    }

    private static void ReturnMetadata(BarcodeMetadata metadata)
    {
        // Caps the pool at EncodedNumbers.GetInt(89) entries; extra records are left for the
        // garbage collector.
        if (_metadataPool.Count < EncodedNumbers.GetInt(89))
        {
            _metadataPool.Enqueue(metadata);
        }
    }

    private static Dictionary<string, object> RentDictionary()
    {
        if (_dictionaryPool.TryDequeue(out Dictionary<string, object> dictionary))
        {
            dictionary.Clear();
            return dictionary;
        }
        return new Dictionary<string, object>(EncodedNumbers.GetInt(20));
    }

    private static List<BarcodeMetadata> RentList()
    {
        if (_listPool.TryDequeue(out List<BarcodeMetadata> list))
        {
            list.Clear();
            return list;
        }
        return new List<BarcodeMetadata>(EncodedNumbers.GetInt(96));
    }

    private static void ReturnDictionary(Dictionary<string, object> dictionary)
    {
        if (_dictionaryPool.Count < EncodedNumbers.GetInt(84))
        {
            _dictionaryPool.Enqueue(dictionary);
        }
    }

    /// <summary>
    /// Calling Initialize twice enqueues this instance twice, so the worker visits it twice per
    /// pass.
    /// </summary>
    private void Register()
    {
        _activeLoggers.Enqueue(this);
        EnsureWorker();
    }

    /// <summary>
    /// Starts at most one worker thread per process, using the same double-checked lock pattern as
    /// GetHttpClient. IsBackground keeps it from holding the process open at exit.
    /// </summary>
    private static void EnsureWorker()
    {
        if (_workerThread != null)
        {
            return;
        }

        lock (_metadataPool)
        {
            if (_workerThread != null)
            {
                return;
            }
            _workerThread = new Thread(WorkerLoop) { Name = EncodedStrings.Decode(394), IsBackground = true };
            _workerThread.Start();
        }
    }

    private static void WorkerLoop()
    {
        while (!_stopRequested)
        {
            try
            {
                // Waits up to EncodedNumbers.GetInt(13) milliseconds. A timeout without a signal
                // does no work, so the worker only processes after Enqueue has called Set.
                if (_wakeSignal.WaitOne(EncodedNumbers.GetInt(13)))
                {
                    ProcessActiveLoggers();
                }
            }
            catch
            {
                // Silently fail to ensure operation safety
            }
        }
    }

    private static void ProcessActiveLoggers()
    {
        // Draining into a local list first means instances registered during this pass wait for
        // the next one, and the loop below cannot revisit instances it re-adds.
        var loggers = new List<BarcodeLogger>();
        while (_activeLoggers.TryDequeue(out BarcodeLogger logger))
        {
            if (!logger.IsReleased)
            {
                loggers.Add(logger);
            }
        }

        foreach (BarcodeLogger logger in loggers)
        {
            // Only queues with at least EncodedNumbers.GetInt(96) entries are saved here; smaller
            // queues are left for the persist timer.
            if (logger._queue.Count >= EncodedNumbers.GetInt(96))
            {
                logger.PersistQueue();
            }
            if (!logger.IsReleased)
            {
                _activeLoggers.Enqueue(logger);
            }
        }
    }

    /// <summary>
    /// Empties the pools and the worker's registry, then forces collection. The worker thread and
    /// the shared HttpClient are not touched.
    /// </summary>
    internal static void ClearSharedState()
    {
        while (_metadataPool.TryDequeue(out _))
        {
        }
        while (_dictionaryPool.TryDequeue(out _))
        {
        }
        while (_listPool.TryDequeue(out _))
        {
        }
        while (_activeLoggers.TryDequeue(out _))
        {
        }

        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.Collect();
    }

    private bool IsReleased
    {
        get
        {
            // Released only when both properties are null; clearing just one of them keeps the
            // instance active.
            if (CodingFramework == null)
            {
                return License == null;
            }
            return false;
        }
    }

    /// <summary>
    /// Logs every n-th call only.
    /// </summary>
    public void LogSampled(LicenseInfo license, int value, string detail, double elapsed)
    {
        Dictionary<string, object> customData = default;
        long counter = Interlocked.Increment(ref _sampledCounter);
        // Keeps only calls whose counter is a multiple of N, where N is EncodedNumbers.GetInt(74):
        // calls N, 2N, 3N and so on are logged, and all others return here.
        if (counter % EncodedNumbers.GetInt(74) != 0L)
        {
            return;
        }

        try
        {
            BarcodeMetadata metadata = RentMetadata();
            customData = RentDictionary();
            metadata.Category = _sampledCategory;
            // A null license throws here, and the catch below swallows it, so nothing is queued.
            metadata.LicenseKey = string.Intern(license.Key);
            metadata.CustomData = customData;
            metadata.Timestamp = DateTime.UtcNow;
            customData[string.Intern(EncodedStrings.Decode(123))] = value;
            customData[string.Intern(EncodedStrings.Decode(83))] = string.Intern(detail);
            customData[string.Intern(EncodedStrings.Decode(141))] = elapsed;
            customData[string.Intern(EncodedStrings.Decode(251))] = counter;
            customData[string.Intern(EncodedStrings.Decode(132))] = string.Intern(license.Owner);
            Enqueue(metadata);
        }
        catch
        {
            // Silently fail to ensure operation safety
        }
    }

    /// <summary>
    /// Logs an operation; generation requests faster than the threshold are skipped.
    /// </summary>
    public void LogOperation(LicenseInfo license, bool isGeneration, int count, long elapsedMilliseconds)
    {
        Dictionary<string, object> customData = default;
        // Fast generation calls return before any counter changes, so they are not part of total.
        if (isGeneration && elapsedMilliseconds < EncodedNumbers.GetInt(1094))
        {
            return;
        }

        try
        {
            long counted;
            long total;

            // counted rises only for non-generation calls with count at or above
            // EncodedNumbers.GetInt(4); every call that gets past the threshold check raises
            // total. For example, a slow generation call raises total and records the unchanged
            // counted value.
            if (!isGeneration && count >= EncodedNumbers.GetInt(4))
            {
                counted = Interlocked.Increment(ref _countedOperations);
                total = Interlocked.Increment(ref _totalOperations);
            }
            else
            {
                counted = _countedOperations;
                total = Interlocked.Increment(ref _totalOperations);
            }

            BarcodeMetadata metadata = RentMetadata();
            customData = RentDictionary();
            metadata.Category = _operationCategory;
            metadata.LicenseKey = string.Intern(license.Key);
            metadata.CustomData = customData;
            metadata.Timestamp = DateTime.UtcNow;
            customData[string.Intern(EncodedStrings.Decode(3848))] = isGeneration;
            customData[string.Intern(EncodedStrings.Decode(3737))] = count;
            customData[string.Intern(EncodedStrings.Decode(4084))] = elapsedMilliseconds;
            customData[string.Intern(EncodedStrings.Decode(3923))] = counted;
            customData[string.Intern(EncodedStrings.Decode(3870))] = total;
            customData[string.Intern(EncodedStrings.Decode(3883))] = string.Intern(license.Owner);
            Enqueue(metadata);
        }
        catch
        {
            // Silently fail to ensure operation safety
        }
    }

    /// <summary>
    /// The caller's dictionary is stored as is and later handed to ReturnDictionary by Recycle,
    /// where a later RentDictionary clears and reuses it, so callers should not keep using it after
    /// this call. A null category makes string.Intern throw, and the exception is swallowed.
    /// </summary>
    public void LogCustom(string category, Dictionary<string, object> customData)
    {
        try
        {
            BarcodeMetadata metadata = RentMetadata();
            metadata.Category = string.Intern(category);
            metadata.LicenseKey = License?.Key != null ? string.Intern(License.Key) : _defaultLicenseKey;
            metadata.CustomData = customData;
            metadata.Timestamp = DateTime.UtcNow;
            Enqueue(metadata);
        }
        catch
        {
            // Silently fail to ensure operation safety
        }
    }

    private void Enqueue(BarcodeMetadata metadata)
    {
        // First limit: the queue length. A rejected record goes back to the pools.
        if (_queue.Count >= EncodedNumbers.GetInt(11))
        {
            Recycle(metadata);
            return;
        }

        int size = metadata.Size;
        // Second limit: space is reserved atomically by adding first, then rolled back if the
        // total passes the cap, so concurrent callers cannot both pass on a stale sum.
        if (Interlocked.Add(ref _queuedSize, size) > EncodedNumbers.GetInt(1093))
        {
            Interlocked.Add(ref _queuedSize, -size);
            Recycle(metadata);
            return;
        }

        _queue.Enqueue(metadata);
        // Timers are created lazily, on the first record this instance accepts.
        EnsurePersistTimer();
        EnsureFlushTimer();
        // When the queue reaches EncodedNumbers.GetInt(89) entries, the worker is woken to save it
        // early.
        if (_queue.Count < EncodedNumbers.GetInt(89))
        {
            return;
        }
        _wakeSignal.Set();
    }

    private static void Recycle(BarcodeMetadata metadata)
    {
        if (metadata.CustomData != null)
        {
            ReturnDictionary(metadata.CustomData);
        }
        ReturnMetadata(metadata);
    }

    private void EnsureFlushTimer()
    {
        if (_flushTimer != null)
        {
            return;
        }

        lock (_timerLock)
        {
            if (_flushTimer == null)
            {
                // Fires first after one interval, then repeats at that interval until disposed or
                // rescheduled.
                _flushTimer = new Timer(OnFlushTimer, null, _flushIntervalMs, _flushIntervalMs);
            }
        }
    }

    private void EnsurePersistTimer()
    {
        if (_persistTimer != null)
        {
            return;
        }

        lock (_timerLock)
        {
            if (_persistTimer == null)
            {
                _persistTimer = new Timer(OnPersistTimer, null, _persistIntervalMs, _persistIntervalMs);
            }
        }
    }

    private void OnPersistTimer(object state)
    {
        PersistQueue();
    }

    private void OnFlushTimer(object state)
    {
        _ = UploadPendingAsync();
    }

    private void PersistQueue()
    {
        try
        {
            var entries = new List<BarcodeMetadata>();
            // TryDequeue hands each record to exactly one caller, so when the timer and the worker
            // run this at the same time, every record lands in one batch only. The size is
            // subtracted as records leave, which frees the Enqueue budget.
            while (_queue.TryDequeue(out BarcodeMetadata metadata))
            {
                entries.Add(metadata);
                Interlocked.Add(ref _queuedSize, -metadata.Size);
            }

            if (entries.Count == 0)
            {
                return;
            }

            var batch = new LogBatch(entries, UserProfile, _owner);
            // Records are recycled only after Save returns, because recycled records and
            // dictionaries are reset and reused by later rents. If Save throws, the drained
            // records are neither saved again nor recycled.
            batch.Save();

            foreach (BarcodeMetadata metadata in entries)
            {
                Recycle(metadata);
            }
        }
        catch
        {
            // Silently fail to ensure operation safety
        }
    }

    private async Task UploadPendingAsync()
    {
        try
        {
            List<LogBatch> batches = LogBatch.LoadPending();
            if (batches.Count == 0)
            {
                return;
            }

            foreach (LogBatch batch in batches)
            {
                // Batches without entries are skipped and left in place.
                if (batch.Entries == null || batch.Entries.Count == 0)
                {
                    continue;
                }

                var payload = new LogPayload
                {
                    Entries = batch.Entries,
                    Owner = batch.Owner ?? _owner,
                    UserProfile = batch.UserProfile ?? UserProfile,
                    Timestamp = DateTime.UtcNow
                };

                bool sent = await PostAsync(payload, _endpoint).ConfigureAwait(false);
                // Only a successful post deletes the batch; failed batches stay saved for the next
                // flush tick or the next Initialize.
                if (sent)
                {
                    batch.Delete();
                }
            }
        }
        catch
        {
            // Silently fail to ensure operation safety
        }
    }

    private static async Task<bool> PostAsync<T>(T payload, string url)
    {
        try
        {
            // Serialized with Newtonsoft.Json. Any serialization, network or timeout exception
            // ends in the catch below and is reported as false, never thrown.
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(payload);
            var content = new StringContent(json, Encoding.UTF8, EncodedStrings.Decode(5977));
            using (var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = content })
            using (var cancellation = new CancellationTokenSource(TimeSpan.FromSeconds(EncodedNumbers.GetDouble(19))))
            {
                HttpResponseMessage response = await GetHttpClient().SendAsync(request, cancellation.Token).ConfigureAwait(false);
                return response.IsSuccessStatusCode;
            }
        }
        catch
        {
            return false;
        }
    }
}
