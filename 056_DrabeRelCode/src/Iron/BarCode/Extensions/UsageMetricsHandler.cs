/*
 * Counts calls to tracked methods, keyed by the method's full name plus a reduced summary of its
 * arguments, in a lock-guarded in-memory dictionary of rnferj entries. Arguments are never kept
 * raw: each one becomes a boolean, an enum name, or a set of flattened property summaries. Start
 * must run first, because Track ignores calls while the flush timer is absent. After that, one
 * timer moves the counted entries into an rnfepy report, and the other timer posts pending reports
 * as JSON to an endpoint that an environment variable can override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IronSoftware;

namespace Iron.BarCode.Extensions
{
    internal partial class UsageMetricsHandler : IDisposable
    {
        private static readonly string _EnvBypass = "USAGE_METRICS_ENDPOINT";
        private static readonly string _defaultEndpoint = "https://metrics.example/usage";
        /// <summary>
        /// Grows through the ClientTags setter, which rebuilds this array rather than adding to it
        /// in place.
        /// </summary>
        private static string[] _CustomRootAssemblyReferences = new[] { "CLIENT_TAG" };

        private readonly object _lock = new object();
        /// <summary>
        /// Keyed by BuildKey output, so two calls to the same method with different argument
        /// summaries are counted separately.
        /// </summary>
        private readonly Dictionary<string, rnferj> _batches = new Dictionary<string, rnferj>();

        private int _flushIntervalMs = 1024;
        private int _maxIntervalMs = 1025;
        private TimeSpan _httpTimeout = TimeSpan.FromSeconds(16);
        private Timer _flushTimer;
        private Timer _maxTimer;
        /// <summary>
        /// Holds 0 or 1 and is set with Interlocked, so only one SendPendingAsync run proceeds at a
        /// time.
        /// </summary>
        private int _sending;
        private string _ownerName;
        private rnfefz _config;

        /// <summary>
        /// Set user connection
        /// </summary>
        public string Owner
        {
            get { return _ownerName; }
            // Existing entries are updated under the lock. Entries created later get the new value
            // through the rnferj constructor in Track.
            set { lock (_lock) { foreach (var entry in _batches.Values) { entry.xlgeyh = value; } } _ownerName = value; }
        }

        /// <summary>
        /// Set connection params  
        /// </summary>
        public rnfefz Config
        {
            get { return _config; }
            // The version comes from parsing lcdaxv.FullName as an AssemblyName. A null config
            // blanks both fields on existing entries.
            set { lock (_lock) { foreach (var entry in _batches.Values) { entry.xlgeyg = value?.lcdaxx ?? string.Empty; entry.xlgeyf = value != null ? new AssemblyName(value.lcdaxv.FullName ?? string.Empty).Version?.ToString() ?? string.Empty : string.Empty; } } _config = value; }
        }

        /// <summary>
        /// Configure timeout for API call.
        /// </summary>
        public TimeSpan HttpTimeout { get => _httpTimeout; set => _httpTimeout = value; }

        /// <summary>
        /// Flush interval seconds 
        /// </summary>
        public decimal FlushIntervalSeconds { get { return _flushIntervalMs / 1000m; } set { _flushIntervalMs = (int)(value * 1000m); if (_flushTimer != null) { _flushTimer.Change(_flushIntervalMs, _flushIntervalMs); } } }

        /// <summary>
        /// Max flush interval seconds 
        /// </summary>
        public decimal MaxIntervalSeconds { get { return _maxIntervalMs / 1000m; } set { _maxIntervalMs = (int)(value * 1000m); if (_maxTimer != null) { _maxTimer.Change(_maxIntervalMs, _maxIntervalMs); } } }

        /// <summary>
        /// Adds the '-' separated client tags to the known references.
        /// </summary>
        public string ClientTags
        {
            set
            {
                // Existing tags are kept, and tags are split on '-' and trimmed. For example, "web
                // - api" adds "web" and "api", while a repeated tag is dropped by the HashSet.
                if (string.IsNullOrWhiteSpace(value)) throw new ArgumentException("ClientType required");
                if (value.Any(ch => !char.IsLetterOrDigit(ch) && ch != '-' && !char.IsWhiteSpace(ch))) throw new ArgumentException("ALLOWED: Alphanumeric, '-', or spaces.");
                var tags = value.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim());
                var set = new HashSet<string>((_CustomRootAssemblyReferences ?? Array.Empty<string>()));
                foreach (var t in tags) { set.Add(t); }
                _CustomRootAssemblyReferences = set.ToArray();
            }
        }

        public void Start(string ownerName, rnfefz config)
        {
            Owner = ownerName;
            Config = config;
            // Leftover pending reports are sent before the timers start. The call is not awaited,
            // so Start returns without waiting for the network.
            SendPendingAsync();
            EnsureMaxTimer();
            EnsureFlushTimer();
        }

        public void Stop()
        {
            if (_flushTimer != null)
            { _flushTimer.Dispose(); _flushTimer = null; }

            if (_maxTimer != null)
            { _maxTimer.Dispose(); _maxTimer = null; }

            // Entries counted since the last tick are moved into a report, so they are not lost
            // when stopping.
            CollectBatches();
        }

        /// <summary>
        /// Increment the call count of a method with its arguments.
        /// </summary>
        public void Track(MethodBase method, params object[] args)
        {
            // A null flush timer means Start has not run or Stop has been called, so the call is
            // dropped.
            if (_flushTimer == null) return;
            string key = GetMethodKey(method);
            var dict = DescribeArguments(method, args);
            var dictResults = BuildKey(key, dict);
            lock (_lock)
            {
                if (_batches.TryGetValue(dictResults, out var entry))
                { entry.mcrows++; return; }
                _batches.Add(dictResults, new rnferj(Owner, key, Config, dict));
            }
        }

        public string BuildKey(string method, Dictionary<string, object> parameters)
        => (parameters != null && parameters.Count > 0) ? method + " | " + string.Join(" | ", parameters.Select(kv => string.Format("{0}={1}", kv.Key, kv.Value is string ? kv.Value : EasyTypeChecking(kv.Value)))) : method;

        /// <summary>
        /// Return pending attempted API calls 
        /// </summary>
        public int GetCount(string method, Dictionary<string, object> parameters = null)
        {
            // Matches only when the parameters are in the same summarized form that
            // DescribeArguments produced for Track.
            var key = BuildKey(method, parameters);
            lock (_lock)
            {
                return _batches.TryGetValue(key, out var e) ? e.mcrows : 0;
            }
        }

        public void Dispose() => Stop();

        private void EnsureFlushTimer()
        {
            if (_flushTimer != null) return;
            _flushTimer = new Timer(OnFlushTimer, null, _flushIntervalMs, _flushIntervalMs);
        }

        private void EnsureMaxTimer()
        {
            if (_maxTimer != null) return;
            _maxTimer = new Timer(OnMaxTimer, null, _maxIntervalMs, _maxIntervalMs);
        }

        /// <summary>
        /// The type's full name and the method name are joined with '/', so overloads of one method
        /// share a key prefix.
        /// </summary>
        private static string GetMethodKey(MethodBase m) => m.DeclaringType.FullName + "/" + m.Name;

        /// <summary>
        /// Return typed based on simple type or complex type.
        /// </summary>
        public Dictionary<string, object> DescribeArguments(MethodBase method, params object[] args)
        {
            var p = method.GetParameters();
            var result = new Dictionary<string, object>();
            for (var i = 0; i < p.Length; i++)
            {
                var parameter = p[i];
                var parameterType = parameter.ParameterType;
                var name = parameter.Name;
                var argument = args != null && i < args.Length ? args[i] : null;
                // Null or missing arguments add no key, so a call with a null argument and a call
                // with that argument omitted build the same key.
                if (argument == null) continue;
                if (SearcherSimpleValue(parameterType))
                {
                    // Flattened keys are property or JSON names, not prefixed with the parameter
                    // name. A later parameter with a clashing key overwrites an earlier one.
                    LockPropertiesOf(parameterType, argument, result, name);
                }
                else
                {
                    result[name] = EasyTypeChecking(argument);
                }
            }
            return result;
        }

        private static void LockPropertiesOf(Type t, object o, Dictionary<string, object> dic, string pre)
        {
            var dictResults = FlattenObjectProperties(t, o, pre);
            foreach (var dato in dictResults)
                dic[dato.Key] = dato.Value;
        }

        /// <summary>
        /// Reduce a value to a simple summary.
        /// </summary>
        public static object EasyTypeChecking(object value)
        {
            // Summaries: null gives false, a bool is kept, and an enum gives its name. A
            // collection gives whether it is non-empty, so "" gives false and [1] gives true. Any
            // other value gives true.
            if (value == null) return false;
            if (value is bool b) return b; if (value is Enum enm) return enm.ToString();
            if (value is Array arr) return arr.Length > 0; if (value is System.Collections.IDictionary dic) return dic.Count > 0; if (value is System.Collections.IEnumerable enu) return enu.GetEnumerator().MoveNext(); return true;
        }

        /// <summary>
        /// Flatten property method.
        /// </summary>
        public static Dictionary<string, object> FlattenObjectProperties(Type type, object data, string name = null)
        {
            var result = new Dictionary<string, object>();
            if (data == null) return result;
            try
            {
                // Properties are read from the declared parameter type, not from the runtime type
                // of data.
                var props = type.GetProperties();

                foreach (var prop in props)
                {
                    if (HaveIngoreXAtrib(prop))
                        continue;
                    var key = GetJsonKeyName(prop);
                    var value = ReadPropertyValueSafety(prop, data);

                    result[key] = value;
                }
            }
            catch (Exception x)
            {
                Logger.Log($"[Error - {type.FullName}] - Can't Flatten properties. {x.Message} ", ConsoleColor.DarkGreen);
                // Any failure, such as an indexer property whose GetValue throws, replaces the
                // whole result with one entry set to false.
                result = new Dictionary<string, object> { [name ?? type.Name] = false };
            }
            return result;
        }

        /// <summary>
        /// A property is skipped if it carries either the System.Text.Json or the Newtonsoft ignore
        /// attribute.
        /// </summary>
        private static bool HaveIngoreXAtrib(PropertyInfo p) => p.GetCustomAttribute<System.Text.Json.Serialization.JsonIgnoreAttribute>() != null || p.GetCustomAttribute<Newtonsoft.Json.JsonIgnoreAttribute>() != null;

        private static string GetJsonKeyName(PropertyInfo p)
        {
            var sysText = p.GetCustomAttribute<System.Text.Json.Serialization.JsonPropertyNameAttribute>();
            var newton = p.GetCustomAttribute<Newtonsoft.Json.JsonPropertyAttribute>();
            // The System.Text.Json name wins over the Newtonsoft name, and the property name is
            // the fallback when both are absent or null.
            return (sysText?.Name ?? newton?.PropertyName ?? p.Name);
        }

        private static object ReadPropertyValueSafety(PropertyInfo p, object instance)
        {
            if (instance == null) return false;
            var v = p.GetValue(instance);
            return EasyTypeChecking(v);
        }

        private void OnMaxTimer(object state) { CollectBatches(); }

        private void OnFlushTimer(object state) { SendPendingAsync(); }

        private void CollectBatches()
        {
            // This count check runs outside the lock, so an empty dictionary returns without
            // building a report.
            if (_batches.Count == 0) return;
            try
            {
                rnfepy report;
                lock (_lock)
                {
                    // Only entries with a positive count are copied. Clearing inside the same lock
                    // means a concurrent Track starts a fresh entry rather than being lost.
                    report = new rnfepy(Owner, _config?.lcdaxx, _batches.Values.Where(x => x.mcrows > 0).ToList());
                    _batches.Clear();
                }
                // Called outside the lock, so Track is not blocked while the report is handled.
                report.cpmgqq();
            }
            catch (Exception ex)
            {
                Logger.Log($"[Adobe-API] Can't Flush pending batchs: {ex.Message}", ConsoleColor.DarkGreen);
            }
        }

        private async Task SendPendingAsync()
        {
            // If a send is already running, for example a timer tick overlapping the call from
            // Start, this call returns at once.
            if (Interlocked.CompareExchange(ref _sending, 1, 0) != 0) return;
            try
            {
            var pending = rnfern<rnfepy>.cpmgqn();
            if (pending.Count == 0) return;
            Logger.Log("[ADOBE-API] Sending Adobe API-Calls report", ConsoleColor.DarkGreen);
            foreach (var report in pending.Where(r => r.iwtkiq != null))
            {
                if (await SendReportAsync(report).ConfigureAwait(false))
                    report.cpmgqx();
            }
            Logger.Log("[ADOBE-API] Adobe API-Calls send completed", ConsoleColor.DarkGreen);
            }
            finally
            {
                // The flag is released in finally, so an exception or an early return on empty
                // still allows later sends.
                Interlocked.Exchange(ref _sending, 0);
            }
        }

        private async Task<bool> SendReportAsync(rnfepy report)
        {
            if (report.iwtkiq == null)
            {
                Logger.Log("[Adobe-API] Nothing to send.", ConsoleColor.DarkGreen);
                // A report with no payload counts as sent.
                return true;
            }
            try
            {
                var body = rnferi<rnferj>.nrgaqv(report.iwtkiq, false);
                using (var client = new HttpClient())
                {
                    client.Timeout = HttpTimeout;
                    var c = new StringContent(body, Encoding.UTF8, "application/json");
                    // The environment variable named by _EnvBypass takes precedence, and the
                    // default endpoint is used only when it is unset.
                    var env = Environment.GetEnvironmentVariable(_EnvBypass) ?? _defaultEndpoint;
                    var resp = await client.PostAsync(env, c).ConfigureAwait(false);
                    if (!resp.IsSuccessStatusCode)
                    {
                        Logger.Log("[Adobe-API] Can't Send Metrics..", ConsoleColor.DarkGreen);
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The exception message is passed through rnfeqn.ubumzj with a map from the
                // default endpoint to "[endpoint]" before it is logged.
                var message = rnfeqn.ubumzj(ex.Message, new Dictionary<string, string> { { _defaultEndpoint, "[endpoint]" } });
                Logger.Log("[Adobe-API] Can't Send Metrics: " + message, ConsoleColor.DarkGreen);
                return false;
            }
        }
    }
}
