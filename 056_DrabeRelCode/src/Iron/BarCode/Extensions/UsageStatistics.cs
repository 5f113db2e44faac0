using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Reflection;
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// \SummaryTitle[Usage statistics]
    /// Collects aggregate usage counts for public APIs and posts them in batches.
    /// </summary>
    /// <remarks>
    /// Parameter values are reduced to booleans and enum names before being recorded,
    /// so no barcode content is collected.
    /// Recording only happens after <see cref="Enable"/> has started the timers.
    /// </remarks>
    internal partial class UsageStatistics : IDisposable
    {
        /// <summary>Name of the environment variable that overrides the endpoint used for posting.</summary>
        private static readonly string endpointVariableName;
        // Endpoint used when the environment variable is not set
        private static readonly string defaultEndpoint;
        private readonly object syncRoot = new object();
        private readonly Dictionary<string, rvedgq> records = new Dictionary<string, rvedgq>();
        private Timer idleTimer;
        private Timer intervalTimer;
        private int idleMilliseconds = rvedlt.kjgjbw(1089);
        private int intervalMilliseconds = rvedlt.kjgjbw(1090);
        private string endpoint;
        private rvecvg product;
        private static string[] registeredBinaries;
        private static readonly HttpClient client;

        static UsageStatistics()
        {
            endpointVariableName = rvedls.kjgjbt(5288);
            registeredBinaries = new[] { rvedls.kjgjbt(5256) };
            // One HttpClient is shared by every instance for the lifetime of the process, which
            // avoids creating a socket per post.
            client = new HttpClient { Timeout = TimeSpan.FromSeconds(rvedlt.kjgjbz(19)) };
            defaultEndpoint = rvedls.kjgjbt(5278);
        }

        /// <summary>
        /// \SummaryTitle[Endpoint URL]
        /// The endpoint URL stored with every recorded statistic.
        /// </summary>
        public string EndpointUrl { get => endpoint; set { lock (syncRoot) { foreach (var entry in records.Values) entry.yfbblj = value; } endpoint = value; } }
        /// <summary>
        /// \SummaryTitle[Product information]
        /// Product name and version stored with every recorded statistic.
        /// </summary>
        public rvecvg ProductInformation { get => product; set { lock (syncRoot) { foreach (var entry in records.Values) { entry.yfbbli = value?.tmxoig ?? ""; entry.yfbblh = value == null ? "" : new System.Reflection.AssemblyName(value.tmxoie.FullName ?? "").Version?.ToString() ?? ""; } } product = value; } }
        /// <summary>
        /// \SummaryTitle[Batch interval]
        /// Interval between automatic batch sends, in seconds.
        /// </summary>
        public decimal BatchIntervalSeconds
        {
            // The field is kept in milliseconds and the divisor converts it back. Decimal division
            // keeps fractional seconds.
            get => intervalMilliseconds / (decimal)rvedlt.kjgjbw(87);
            // A negative result is stored but not applied to a running timer. A running timer
            // keeps its old period until a non-negative value is set, while a new timer started
            // later uses the stored value.
            set { intervalMilliseconds = (int)(value * rvedlt.kjgjbw(87)); if (intervalTimer != null && intervalMilliseconds >= 0) intervalTimer.Change(intervalMilliseconds, intervalMilliseconds); }
        }
        /// <summary>
        /// \SummaryTitle[Idle interval]
        /// Interval of the idle timer that sends pending batches, in seconds.
        /// </summary>
        public decimal IdleIntervalSeconds
        {
            get => idleMilliseconds / (decimal)rvedlt.kjgjbw(87);
            // The same rule as the batch interval applies here. A negative value leaves a running
            // timer unchanged.
            set { idleMilliseconds = (int)(value * rvedlt.kjgjbw(87)); if (idleTimer != null && idleMilliseconds >= 0) idleTimer.Change(idleMilliseconds, idleMilliseconds); }
        }
        /// <summary>
        /// \SummaryTitle[Register DLL binaries]
        /// Adds one or more separated binary file names to the registered list.
        /// Duplicate entries are ignored.
        /// </summary>
        /// <exception cref="ArgumentException">Thrown when the value is empty, whitespace or contains characters that are not allowed.</exception>
        public string RegisteredBinaries
        {
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                    throw new ArgumentException(rvedls.kjgjbt(61084));
                // Only letters, digits, whitespace and the separator character pass. Anything else
                // is rejected before the list is changed, so a bad value leaves the registered
                // list intact.
                if (value.Any(c => !(char.IsLetterOrDigit(c) || c == rvedlt.kjgjbw(572) || char.IsWhiteSpace(c))))
                    throw new ArgumentException(rvedls.kjgjbt(61133));
                // Empty segments are dropped, and trimming lets names be written with spaces
                // around the separator.
                IEnumerable<string> parsed = value.Split(new[] { (char)rvedlt.kjgjbw(572) }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim());
                // Merging through a HashSet keeps earlier entries and ignores exact duplicates,
                // although the comparison is case-sensitive.
                var existing = new HashSet<string>(registeredBinaries ?? Array.Empty<string>());
                foreach (string item in parsed) existing.Add(item);
                // The static array is replaced rather than changed in place, so the change is
                // shared by all instances.
                registeredBinaries = existing.ToArray();
            }
        }
        /// <summary>
        /// \SummaryTitle[Enable telemetry]
        /// Sets the endpoint and product information, starts the timers and sends pending batches.
        /// </summary>
        /// <param name="endpointUrl">The endpoint URL applied to every recorded statistic.</param>
        /// <param name="productInformation">Product information applied to every recorded statistic.</param>
        public void Enable(string endpointUrl, rvecvg productInformation)
        {
            // Set endpoint
            EndpointUrl = endpointUrl;

            // Set product info
            ProductInformation = productInformation;

            // Both start methods are no-ops when their timer already exists, so calling Enable
            // twice does not create duplicate timers.
            StartIdleTimer();
            StartIntervalTimer();
            // The returned task is not awaited, so Enable returns at once and any leftover pending
            // batches post in the background.
            SendPendingAsync();
        }

        /// <summary>
        /// \SummaryTitle[Disable telemetry]
        /// Stops the timers and flushes the statistics recorded so far.
        /// </summary>
        public void Disable()
        {
            // Cancel timers
            if (idleTimer != null) { idleTimer.Dispose(); idleTimer = null; }
            // Cancel timers
            if (intervalTimer != null) { intervalTimer.Dispose(); intervalTimer = null; }

            // Flush pending data
            Flush();
        }

        /// <summary>
        /// \SummaryTitle[Record API call statistic]
        /// Records a single usage statistic for the calling method.
        /// Calls with the same method and parameter values are counted together.
        /// </summary>
        /// <param name="method">The <c>MethodBase</c> of the calling method, used to record the API call.</param>
        /// <param name="parameters">Optional parameter values in declaration order. Can be null if there are no parameters.</param>
        public void RecordStat(MethodBase method, params object[] parameters)
        {
            // Recording is only enabled while the idle timer exists, which happens between Enable
            // and Disable. Calls made outside that window are dropped without cost.
            if (idleTimer == null) return; // Not enabled — stat disabled
            // The name and parameter work happens outside the lock to keep the locked section
            // short under concurrent calls.
            string name = GetMethodName(method);
            var parameterValues = GetParameters(method, parameters);
            // assemble request name including parameters
            var key = CreateKey(name, parameterValues);
            // Lookup and insert share one lock with Flush and the EndpointUrl and
            // ProductInformation setters, so a count is never added to a dictionary that is being
            // cleared or rewritten.
            lock (syncRoot)
            {
                // A repeat call with the same key only bumps the counter of the existing record
                // and allocates nothing new.
                if (records.TryGetValue(key, out var record)) { record.wrkgux++; return; }
                // A new record copies the current endpoint and product information, and the
                // setters later rewrite these on every stored record so all pending records stay
                // consistent.
                records.Add(key, new rvedgq(EndpointUrl, name, ProductInformation, parameterValues));
            }
        }

        /// <summary>
        /// \SummaryTitle[Create key]
        /// Creates a cache key from a method name plus its parameter values.
        /// \SummaryMessage
        /// Output is used to distinguish calls that would otherwise roll up into one bucket.
        /// It is only used to group records locally.
        /// \SummaryMessageEnd
        /// </summary>
        /// <param name="methodName">The method name portion of the key.</param>
        /// <param name="parameterValues">Optional parameters list. Can be null if there are no parameters.</param>
        public string CreateKey(string methodName, Dictionary<string, object> parameterValues)
        {
            // no params
            if (parameterValues == null || parameterValues.Count == 0)
            {
                // A call without parameters uses the bare method name as its key, and GetCount
                // relies on the same rule.
                return methodName;
            }
            // method name & serialized params
            return methodName + rvedls.kjgjbt(61048) + string.Join(rvedls.kjgjbt(61048), parameterValues.Select(kvp => string.Format(rvedls.kjgjbt(5167), kvp.Key, kvp.Value is string ? kvp.Value : UsageStatistics.ToSafeValue(kvp.Value))));
        }

        /// <summary>
        /// \SummaryTitle[Lookup method call count]
        /// Returns how many times a method call key has been recorded since the last flush.
        /// \SummaryMessage
        /// The lookup uses the key format from <see cref="CreateKey(string, Dictionary{string, object})"/>.
        /// Pass only the method name for parameterless calls.
        /// \SummaryMessageEnd
        /// </summary>
        public int GetCount(string methodName, Dictionary<string, object> parameterValues = null)
        {
            var key = CreateKey(methodName, parameterValues);
            // A missing key yields the fallback value rather than an exception.
            lock (syncRoot) return records.TryGetValue(key, out var entry) ? entry.wrkgux : rvedlt.kjgjbw(1);
        }

        /// <summary>
        /// \SummaryTitle[Cancel timers]
        /// Implements <see cref="IDisposable"/> by calling <see cref="Disable"/>().
        /// </summary>
        public void Dispose() => Disable();

        /// <summary>
        /// \SummaryTitle[Start idle timer]
        /// Starts the idle timer if it is not already running.
        /// </summary>
        private void StartIdleTimer()
        {
            if (idleTimer == null)
                idleTimer = new Timer(OnIdleElapsed, null, idleMilliseconds, idleMilliseconds);
        }

        /// <summary>
        /// \SummaryTitle[Start interval timer]
        /// Starts the interval timer if it is not already running.
        /// </summary>
        private void StartIntervalTimer()
        {
            if (intervalTimer == null)
                intervalTimer = new Timer(OnIntervalElapsed, null, intervalMilliseconds, intervalMilliseconds);
        }

        /// <summary>
        /// \SummaryTitle[Get key]
        /// Builds the method name from the declaring type's full name and the method name.
        /// </summary>
        /// <param name="method">Input method from <see cref="MethodBase"/>.</param>
        /// <returns>Full method name without parameter types.</returns>
        private static string GetMethodName(MethodBase method) => method.DeclaringType.FullName + rvedls.kjgjbt(61041) + method.Name;

        /// <summary>
        /// \SummaryTitle[Get parameters]
        /// Parses method parameters into a dictionary of parameter names and safe values.
        /// </summary>
        /// <param name="method">The <c>MethodBase</c> of the calling method, used to record the API call.</param>
        /// <param name="parameters">Optional parameter values in declaration order. Can be null if there are no parameters.</param>
        public Dictionary<string, object> GetParameters(MethodBase method, params object[] parameters)
        {
            var paramsList = new Dictionary<string, object>();
            var paramInfo = method.GetParameters();

            for (int i = rvedlt.kjgjbw(1); i < paramInfo.Length; i++)
            {
                var param = paramInfo[i];
                // Missing trailing arguments, or a null array, are treated as null and so are left
                // out of the bag.
                var value = parameters == null || i >= parameters.Length ? null : parameters[i];

                // Null arguments add no key at all, so the key depends only on which arguments
                // were supplied.
                if (value != null)
                {
                    if (celpvz(param.ParameterType))
                    {
                        // Class-typed arguments are flattened into per-property keys. The expanded
                        // keys share one dictionary with plain parameters, and a later key with
                        // the same name overwrites an earlier one.
                        ExpandParameter(param.ParameterType, value, paramsList, param.Name);  // Expand as a nested bag
                    }
                    else
                    {
                        paramsList[param.Name] = ToSafeValue(value);
                    }
                }
            }
            return paramsList;
        }

        /// <summary>
        /// \SummaryTitle[Expand bag]
        /// Adds the collected properties of a class-typed parameter to the parameters bag,
        /// one key per property.
        /// </summary>
        private static void ExpandParameter(Type type, object value, Dictionary<string, object> parameterValues, string parameterName)
        {
            var entries = CollectProperties(type, value, parameterName);
            // The indexer is used instead of Add so repeated keys overwrite and never throw.
            foreach (var entry in entries) parameterValues[entry.Key] = entry.Value;
        }

        /// <summary>
        /// \SummaryTitle[Converts metadata value to safe telemetry payload]
        /// Converts runtime values into telemetry-safe values.
        /// \SummaryMessage
        /// Null becomes false, booleans pass through and enums convert to their names.
        /// Arrays, dictionaries and other sequences become true when they are not empty.
        /// Any other value becomes true.
        /// \SummaryMessageEnd
        /// </summary>
        /// <param name="value">The value to convert into a telemetry-safe value.</param>
        /// <returns>The telemetry-safe value.</returns>
        public static object ToSafeValue(object value)
        {
            // Stat whether it was supplied or not
            if (value == null) return rvedlt.kjgjbw(1) != 0;
            // The order of cases matters. A string is IEnumerable, so it reaches the enumerable
            // case and is reduced to whether it has any characters, which means text content is
            // never kept.
            switch (value)
            {
                case bool _:
                    return value;
                case Enum evt:
                    return evt.ToString();
                case Array arr:
                    return arr.Length > rvedlt.kjgjbw(1);
                case System.Collections.IDictionary  dict:
                    return dict.Count > rvedlt.kjgjbw(1);
                case System.Collections.IEnumerable enumerable:
                    // The enumerator is advanced at most once, so a long or lazy sequence is never
                    // fully walked.
                    return enumerable.GetEnumerator().MoveNext();
                default:
                    return rvedlt.kjgjbw(0) != 0;
            }
        }

        /// <summary>
        /// \SummaryTitle[Collect class properties]
        /// Reads every collectable property of a <see cref="Type"/> on <paramref name="value"/>.
        /// </summary>
        /// <param name="type">The type whose properties are read.</param>
        /// <param name="value">The instance the property values are read from.</param>
        /// <param name="keyPrefix">Key used when reading the properties fails; defaults to the type name.</param>
        /// <returns>The dictionary of property keys and safe values.</returns>
        public static Dictionary<string, object> CollectProperties(Type type, object value, string keyPrefix = null)
        {
            var entries = new Dictionary<string, object>();
            if (value != null)
            {
                try
                {
                    var properties = type.GetProperties();
                    for (int i = rvedlt.kjgjbw(1); i < properties.Length; i++)
                    {
                        var prop = properties[i];
                        // Properties hidden from JSON by either library are skipped.
                        if (!ShouldCollect(prop)) continue;
                        var key = GetKeyName(prop);
                        var val = GetSafePropertyValue(prop, value);
                        entries[key] = val;
                    }
                }
                catch (Exception ex)
                {
                    IronSoftware.Logger.Log(rvedls.kjgjbt(61410) + type.FullName + rvedls.kjgjbt(61407) + ex.Message + rvedls.kjgjbt(61220), ConsoleColor.DarkYellow);
                    // If reflection fails, the whole parameter collapses to one key so that one
                    // bad type cannot stop the call from being recorded.
                    entries = new Dictionary<string, object> { { keyPrefix ?? type.Name, rvedlt.kjgjbw(0) != 0 } };
                }
            }
            return entries;
        }

        /// <summary>
        /// \SummaryTitle[Apply rules to properties collected for telemetry]
        /// Excludes properties decorated with a <c>JsonIgnore</c> attribute of either JSON library.
        /// </summary>
        /// <param name="property">A property of the type being collected.</param>
        private static bool ShouldCollect(PropertyInfo property) => property.GetCustomAttribute<System.Text.Json.Serialization.JsonIgnoreAttribute>() == null && property.GetCustomAttribute<Newtonsoft.Json.JsonIgnoreAttribute>() == null;

        /// <summary>
        /// \SummaryTitle[Get properties name]
        /// Determines the key name for the given property, prioritizing JSON serialization attributes.
        /// \SummaryMessage
        /// Checks for <c>System.Text.Json.Serialization.JsonPropertyNameAttribute</c> and
        /// <c>Newtonsoft.Json.JsonPropertyAttribute(PropertyName)</c> for key naming.
        /// \SummaryMessageEnd
        /// </summary>
        /// <param name="property">The property to get the key name for.</param>
        /// <returns>The name to use as the inner bag key.</returns>
        private static string GetKeyName(PropertyInfo property)
        {
            var jsonAttr = property.GetCustomAttribute<JsonPropertyNameAttribute>();
            var newtonsoftAttr = property.GetCustomAttribute<JsonPropertyAttribute>();
            // The System.Text.Json name takes precedence over the Newtonsoft name, which takes
            // precedence over the CLR property name.
            return jsonAttr?.Name ?? newtonsoftAttr?.PropertyName ?? property.Name;
        }

        /// <summary>
        /// \SummaryTitle[Get properties value]
        /// Reads the property's value from the instance and converts it with <see cref="ToSafeValue(object)"/>.
        /// </summary>
        /// <param name="property">A property on the type being parsed.</param>
        /// <param name="instance">The instance the value is read from.</param>
        /// <returns>The telemetry-safe value; false when the instance is null.</returns>
        private static object GetSafePropertyValue(PropertyInfo property, object instance) => instance == null ? (object)(rvedlt.kjgjbw(1) != 0) : ToSafeValue(property.GetValue(instance));

        // ── Timer callbacks ───────────────────────────────────────────────
        private void OnIntervalElapsed(object state) => Flush();

        /// <summary>
        /// Idle ticks only post batches that already exist. They do not flush the live counters,
        /// which happens on interval ticks.
        /// </summary>
        private void OnIdleElapsed(object state) => SendPendingAsync();

        /// <summary>
        /// \SummaryTitle[Flush statistics]
        /// Moves the recorded statistics into a batch and hands it over for sending.
        /// </summary>
        private void Flush()
        {
            // This early exit reads Count without the lock. A record added right after this check
            // is simply picked up by the next flush.
            if (records.Count == 0) return; // Nothing to send
            try
            {
                rvedff batch; // This is a batch grouping of statistic records and recorded counts.
                lock (syncRoot)
                {
                    // The batch is built and the dictionary cleared under the same lock, so a
                    // count recorded concurrently goes either into this batch or into the next
                    // one, never both.
                    batch = new rvedff(EndpointUrl, product?.tmxoig, records.Values.Where(record => record.wrkgux > rvedlt.kjgjbw(1)).ToList());
                    records.Clear();
                }
                // The hand-off runs outside the lock so slow batch handling does not block
                // RecordStat callers.
                batch.dnxbtr();
            }
            catch (Exception ex) { IronSoftware.Logger.Log(rvedls.kjgjbt(5078) + ex.Message + rvedls.kjgjbt(5290), ConsoleColor.DarkYellow); }
        }

        /// <summary>
        /// \SummaryTitle[Send batched statistics]
        /// Posts every pending batch and marks the ones that were sent successfully.
        /// </summary>
        private async Task SendPendingAsync()
        {
            // Pending batches come from the store that Flush hands batches to. Posting is
            // therefore decoupled from recording, and batches left over from earlier runs are sent
            // as well.
            List<rvedff> pending = rvedgu<rvedff>.dnxbto();
            if (pending.Count == 0) return;
            IronSoftware.Logger.Log(rvedls.kjgjbt(5159), ConsoleColor.DarkYellow);

            // Batches without a record list are skipped here, and PostBatchAsync also refuses
            // them.
            foreach (var batch in pending.Where(r => r.mgpssv != null))
            {
                // A batch is marked only after a successful POST. A failed batch stays pending and
                // is retried on the next idle tick or Enable.
                if (await PostBatchAsync(batch).ConfigureAwait(rvedlt.kjgjbw(1) != 0)) batch.dnxbty();
            }
            IronSoftware.Logger.Log(rvedls.kjgjbt(5121), ConsoleColor.DarkYellow);
        }

        /// <summary>
        /// \SummaryTitle[Send batch statistics]
        /// Posts a batch of usage statistics as JSON.
        /// </summary>
        /// <returns><c>true</c> if the POST succeeded (2xx); <c>false</c> otherwise.</returns>
        private async Task<bool> PostBatchAsync(rvedff batch)
        {
            if (batch.mgpssv == null) { IronSoftware.Logger.Log(rvedls.kjgjbt(5513), ConsoleColor.DarkYellow); return rvedlt.kjgjbw(0) != 0; }

            try
            {
                // Only the safe values held in the records are serialized. Raw arguments never
                // reach this point.
                string json = rvedgp<rvedgq>.pxoask(batch.mgpssv, rvedlt.kjgjbw(1) != 0);
                HttpContent content = new StringContent(json, Encoding.UTF8, rvedls.kjgjbt(5627));
                // Pick the endpoint in order: environment variable > default endpoint.
                string endpointUrl = Environment.GetEnvironmentVariable(endpointVariableName)
                                  ?? defaultEndpoint;
                // The shared static HttpClient is reused across posts, and its timeout is set once
                // in the static constructor.
                var response = await client.PostAsync(endpointUrl, content).ConfigureAwait(rvedlt.kjgjbw(1) != 0);
                if (!response.IsSuccessStatusCode) IronSoftware.Logger.Log(rvedls.kjgjbt(5429), ConsoleColor.DarkYellow);
                // Non-2xx responses return false so the batch remains pending, and only 2xx leads
                // to it being marked as sent.
                return response.IsSuccessStatusCode;
            }
            // A failed POST must never escape the SDK;
            // a transient outage or slow network should never take down the customer's app.
            // so swallow the exception, log it, and return false instead.
            // The batch stays pending and is tried again on the next cycle.
            catch (Exception ex) { IronSoftware.Logger.Log(string.Concat(rvedls.kjgjbt(5441), rvedfu.kemgyl(ex.Message, new Dictionary<string, string> { { defaultEndpoint, rvedls.kjgjbt(5492) } }), rvedls.kjgjbt(5868)), ConsoleColor.DarkYellow); return rvedlt.kjgjbw(0) != 0; }
        }
    }
}
