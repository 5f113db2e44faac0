/*
 * Counts calls to tracked methods and periodically hands the counts off to be posted over HTTP.
 * Track turns a method and its arguments into a key of the method name plus summarized argument
 * values, and adds to that key's dobugo record in a dictionary guarded by syncRoot. A flush timer
 * moves all records with a positive count into a dobuff batch and calls xjkbaj on it. A send timer
 * loads batches with dobugs<dobuff>.xjkbag, posts each to the configured endpoint, and calls
 * xjkbaq depending on the result. Start must run before Track records anything, and Stop or
 * Dispose ends both timers and flushes what is left.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Collections;
    using global::System.Net.Http;
    using global::System.Text.Json.Serialization;
    using IronSoftware;

    internal partial class UsageTracker : IDisposable
    {
        /// <summary>
        /// Lock shared by the ClientId and Product setters, Track, GetCount and Flush, so updates
        /// and the flush's snapshot-and-clear do not interleave.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// Keyed by BuildKey output; yhiicq on each record is the count that Track adds to,
        /// GetCount returns and Flush filters on.
        /// </summary>
        private readonly Dictionary<string, dobugo> entries = new Dictionary<string, dobugo>();
        /// <summary>
        /// Set once in the static constructor; SendAsync reads the environment variable of this
        /// name on every send and falls back to DefaultEndpoint only when it is null.
        /// </summary>
        private static readonly string EndpointVariable;
        private static readonly string DefaultEndpoint;
        private Timer sendTimer;
        private Timer flushTimer;
        /// <summary>
        /// Passed directly as the dueTime and period of System.Threading.Timer, so these are in
        /// milliseconds; the Seconds properties convert by the factor dobuln.cqlxap(82).
        /// </summary>
        private int sendInterval = dobuln.cqlxap(1078);
        private int flushInterval = dobuln.cqlxap(1079);
        /// <summary>
        /// Applied to a new HttpClient on each send, so a change affects the next request.
        /// </summary>
        private TimeSpan requestTimeout = TimeSpan.FromSeconds(dobuln.cqlxas(16));
        private string clientId;
        private dobtvg product;
        /// <summary>
        /// Static, so every tracker instance shares and merges into the same array; the static
        /// constructor seeds it with one entry.
        /// </summary>
        private static string[] tags;
        /// <summary>
        /// The setter rewrites ysgfuy on every record already in the dictionary before storing the
        /// field; records created later get the id through the dobugo constructor in Track.
        /// </summary>
        public string ClientId
        {
            get => clientId;
            set
            {
                lock (syncRoot)
                {
                    foreach (dobugo entry in entries.Values)
                    {
                        entry.ysgfuy = value;
                    }
                }

                clientId = value;
            }
        }

        /// <summary>
        /// The setter copies the product's rvwqxo and the Version parsed from rvwqxm.FullName into
        /// each existing record; a null product, or a name without a version, leaves both as empty
        /// strings.
        /// </summary>
        public dobtvg Product
        {
            get => product;
            set
            {
                lock (syncRoot)
                {
                    foreach (dobugo entry in entries.Values)
                    {
                        entry.mtoevb = value?.rvwqxo ?? "";
                        entry.jatecz = value == null
                            ? ""
                            : new AssemblyName(value.rvwqxm.FullName ?? "")
                                .Version?.ToString() ?? "";
                    }
                }

                product = value;
            }
        }

        /// <summary>
        /// The log shows only TimeSpan.Seconds, the seconds component, so a 90-second timeout is
        /// logged as 30.
        /// </summary>
        public TimeSpan RequestTimeout
        {
            get => requestTimeout;
            set
            {
                Logger.Log(dobulm.cqlxam(55164) + string.Format(dobulm.cqlxam(55237), value.Seconds),
                    ConsoleColor.DarkYellow);
                requestTimeout = value;
            }
        }

        /// <summary>
        /// The division is done in int before the cast, so any remainder of the interval is dropped
        /// from the returned seconds.
        /// </summary>
        public decimal FlushIntervalSeconds
        {
            get => (decimal)(flushInterval / dobuln.cqlxap(82));
            // The product is cast to int, dropping fractions; if the flush timer is already
            // running it is rescheduled with Change, otherwise the new value is used when
            // StartFlushTimer creates it.
            set
            {
                Logger.Log(string.Format(dobulm.cqlxam(55249), value), ConsoleColor.DarkYellow);
                flushInterval = (int)(value * new decimal(dobuln.cqlxap(82)));
                if (flushTimer != null) flushTimer.Change(flushInterval, flushInterval);
            }
        }

        public decimal SendIntervalSeconds
        {
            get => (decimal)(sendInterval / dobuln.cqlxap(82));
            set
            {
                Logger.Log(string.Format(dobulm.cqlxam(54848), value), ConsoleColor.DarkYellow);
                // Same conversion as FlushIntervalSeconds; a running send timer is rescheduled at
                // once.
                sendInterval = (int)(value * new decimal(dobuln.cqlxap(82)));
                if (sendTimer != null) sendTimer.Change(sendInterval, sendInterval);
            }
        }

        /// <summary>
        /// Write-only; rejects blank input or any character that is not a letter, digit, whitespace
        /// or the separator dobuln.cqlxap(551), then splits on that separator, trims each piece and
        /// unions it with the existing tags, so repeats collapse and earlier tags are kept.
        /// </summary>
        public string Tags
        {
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                    throw new ArgumentException(dobulm.cqlxam(54972));
                if (value.Any(character =>
                        !char.IsLetterOrDigit(character) && character != dobuln.cqlxap(551) &&
                        !char.IsWhiteSpace(character)))
                    throw new ArgumentException(dobulm.cqlxam(55026));
                IEnumerable<string> names =
                    from name in value.Split(new[] { (char)dobuln.cqlxap(551) }, StringSplitOptions.RemoveEmptyEntries)
                    select name.Trim();
                HashSet<string> merged = new HashSet<string>(tags ?? Array.Empty<string>());
                using IEnumerator<string> enumerator = names.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string name = enumerator.Current;
                    merged.Add(name);
                }

                tags = merged.ToArray();
            }
        }

        static UsageTracker()
        {
            EndpointVariable = dobulm.cqlxam(53801);
            DefaultEndpoint = dobulm.cqlxam(53850);
            tags = new[]
            {
                dobulm.cqlxam(53786)
            };
        }

        /// <summary>
        /// ClientId and Product are assigned first so records left in the dictionary are stamped
        /// with the new values. The pending send is fired without awaiting, so Start returns before
        /// any HTTP work finishes. The send timer is created last, and Track ignores calls until it
        /// exists.
        /// </summary>
        public void Start(string id, dobtvg productInfo)
        {
            ClientId = id;
            Product = productInfo;
            Logger.Log(dobulm.cqlxam(53510) + (productInfo == null ? null : productInfo.rvwqxo) + dobulm.cqlxam(53629) +
                       string.Format(dobulm.cqlxam(53577), FlushIntervalSeconds) +
                       string.Format(dobulm.cqlxam(53674), SendIntervalSeconds) +
                       string.Format(dobulm.cqlxam(53648), RequestTimeout.Seconds) +
                       dobulm.cqlxam(53710),
                ConsoleColor.DarkYellow);
            _ = SendPendingAsync();
            StartFlushTimer();
            StartSendTimer();
        }

        /// <summary>
        /// Disposing sendTimer and setting it to null makes Track return early from here on. The
        /// final Flush then hands off whatever was collected. The null checks make a second call,
        /// for example Stop followed by Dispose, only dispose the timers once.
        /// </summary>
        public void Stop()
        {
            if (sendTimer != null)
            {
                sendTimer.Dispose();
                sendTimer = null;
            }

            if (flushTimer != null)
            {
                flushTimer.Dispose();
                flushTimer = null;
            }

            Flush();
        }

        public void Track(MethodBase method, params object[] arguments)
        {
            // A null sendTimer means the tracker is not started or has been stopped, so the call
            // is not recorded.
            if (sendTimer == null) return;
            string methodName = GetMethodName(method);
            Dictionary<string, object> parameters = GetParameterValues(method, arguments);
            string key = BuildKey(methodName, parameters);
            lock (syncRoot)
            {
                // A repeated key only adds dobuln.cqlxap(0) to the existing record's count; doing
                // this under the lock keeps concurrent callers from losing updates.
                if (entries.TryGetValue(key, out dobugo entry))
                {
                    entry.yhiicq += dobuln.cqlxap(0);
                    return;
                }

                entries.Add(key, new dobugo(ClientId, methodName, Product, parameters));
            }
        }

        /// <summary>
        /// With no parameters the key is the method name alone; otherwise each pair is formatted
        /// with dobulm.cqlxam(53957) and joined with the same separator that follows the method
        /// name. String values are used as they are and others go through Summarize, so two calls
        /// differing only in a summarized-away detail share a key.
        /// </summary>
        public string BuildKey(string methodName, Dictionary<string, object> parameters)
        {
            if (parameters == null || parameters.Count == 0) return methodName;
            string joined = string.Join(dobulm.cqlxam(53355),
                from parameter in parameters
                select string.Format(dobulm.cqlxam(53957), parameter.Key,
                    parameter.Value is string ? parameter.Value : Summarize(parameter.Value)));
            return methodName + dobulm.cqlxam(53355) + joined;
        }

        /// <summary>
        /// Returns dobuln.cqlxap(1) when the key is absent; the parameters must be built the same
        /// way Track builds them, through GetParameterValues, for the keys to match.
        /// </summary>
        public int GetCount(string methodName, Dictionary<string, object> parameters = null)
        {
            string key = BuildKey(methodName, parameters);
            object lockObject = syncRoot;
            lock (lockObject)
            {
                return entries.TryGetValue(key, out dobugo entry) ? entry.yhiicq : dobuln.cqlxap(1);
            }
        }

        /// <summary>
        /// Pairs parameters with arguments by position; parameters with no argument, or a null one,
        /// are left out entirely. When xkbthg accepts the declared parameter type, the argument's
        /// properties are merged in under their own names instead of the parameter name, so a
        /// property can overwrite an earlier entry with the same key.
        /// </summary>
        public Dictionary<string, object> GetParameterValues(MethodBase method, params object[] arguments)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            ParameterInfo[] parameters = method.GetParameters();
            for (int index = 0; index < parameters.Length; index += dobuln.cqlxap(0))
            {
                System.Reflection.ParameterInfo parameter = parameters[index];
                System.Type parameterType = parameter.ParameterType;
                string parameterName = parameter.Name;
                object argument = (arguments == null || index >= arguments.Length) ? null : arguments[index];
                if (argument != null)
                {
                    if (xkbthg(parameterType))
                        AddProperties(parameterType, argument, values, parameterName);
                    else
                        values[parameterName] = Summarize(argument);
                }
            }

            return values;
        }

        public void Dispose()
        {
            Stop();
        }


        /// <summary>
        /// Only creates the timer when none exists, so repeated Start calls do not stack timers;
        /// the first tick comes one full interval after creation.
        /// </summary>
        private void StartSendTimer()
        {
            if (sendTimer == null)
                sendTimer = new Timer(OnSendTimer, null, sendInterval, sendInterval);
        }

        private void StartFlushTimer()
        {
            if (flushTimer == null)
                flushTimer = new Timer(OnFlushTimer, null, flushInterval, flushInterval);
        }

        /// <summary>
        /// A method's key prefix is its declaring type's full name, a separator and the method
        /// name, so overloads of one method share the prefix.
        /// </summary>
        private static string GetMethodName(MethodBase method)
        {
            return method.DeclaringType.FullName + dobulm.cqlxam(53319) + method.Name;
        }

        private static void AddProperties(global::System.Type type, object instance, Dictionary<string, object> values,
            string name)
        {
            Dictionary<string, object> properties = GetPropertyValues(type, instance, name);
            foreach (KeyValuePair<string, object> property in properties) values[property.Key] = property.Value;
        }

        /// <summary>
        /// Reduces any value to a small marker so argument contents are not kept. Bools are
        /// returned unchanged and enums as their name. Arrays and dictionaries compare their count
        /// to dobuln.cqlxap(1), and other enumerables report whether they have a first element.
        /// Null and everything else get fixed results. The Array and IDictionary checks must come
        /// before IEnumerable, which both satisfy. A string argument also reaches the IEnumerable
        /// branch here, so it becomes whether it has any character.
        /// </summary>
        public static object Summarize(object value)
        {
            if (value == null) return dobuln.cqlxap(1) != 0;
            if (value is bool)
            {
                return value;
            }

            if (value is Enum enumValue)
            {
                return enumValue.ToString();
            }

            if (value is Array array)
            {
                return array.Length > dobuln.cqlxap(1);
            }

            if (value is IDictionary dictionary)
            {
                return dictionary.Count > dobuln.cqlxap(1);
            }

            if (value is IEnumerable enumerable)
            {
                return enumerable.GetEnumerator().MoveNext();
            }

            return dobuln.cqlxap(0) != 0;
        }

        /// <summary>
        /// Reads public properties of the given type, starting at index dobuln.cqlxap(1), skipping
        /// ignored ones and storing each summarized value under its serialized name. Any exception,
        /// such as an indexed property whose getter needs arguments, discards what was gathered and
        /// returns one entry under name, or the type name when name is null.
        /// </summary>
        public static Dictionary<string, object> GetPropertyValues(global::System.Type type, object instance,
            string name = null)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            if (instance != null)
            {
                try
                {
                    System.Reflection.PropertyInfo[] properties = type.GetProperties();
                    for (int index = dobuln.cqlxap(1); index < properties.Length; index += dobuln.cqlxap(0))
                    {
                        System.Reflection.PropertyInfo property = properties[index];
                        if (!ShouldInclude(property)) continue;
                        string propertyName = GetPropertyName(property);
                        object propertyValue = GetPropertyValue(property, instance);
                        values[propertyName] = propertyValue;
                    }
                }
                catch (Exception exception)
                {
                    Logger.Log(dobulm.cqlxam(53421) + type.FullName + dobulm.cqlxam(53491) + exception.Message +
                               dobulm.cqlxam(53461),
                        ConsoleColor.DarkYellow);
                    values = new Dictionary<string, object>
                        { [name ?? type.Name] = dobuln.cqlxap(0) != 0 };
                }
            }

            return values;
        }

        /// <summary>
        /// A System.Text.Json JsonIgnore gives a fixed result; otherwise the property is included
        /// exactly when it has no Newtonsoft JsonIgnore.
        /// </summary>
        private static bool ShouldInclude(System.Reflection.PropertyInfo property)
        {
            if (property.GetCustomAttribute<JsonIgnoreAttribute>() != null) return dobuln.cqlxap(1) != 0;
            Newtonsoft.Json.JsonIgnoreAttribute ignore = property.GetCustomAttribute<Newtonsoft.Json.JsonIgnoreAttribute>();
            return ignore == null;
        }

        private static string GetPropertyName(System.Reflection.PropertyInfo property)
        {
            JsonPropertyNameAttribute nameAttribute = property.GetCustomAttribute<JsonPropertyNameAttribute>();
            Newtonsoft.Json.JsonPropertyAttribute propertyAttribute = property.GetCustomAttribute<Newtonsoft.Json.JsonPropertyAttribute>();
            // Precedence is the System.Text.Json name, then the Newtonsoft PropertyName (which can
            // be null even when the attribute is present), then the CLR property name.
            string name = (nameAttribute != null ? nameAttribute.Name : null) ??
                          (propertyAttribute != null ? propertyAttribute.PropertyName : null) ?? property.Name;
            return name;
        }

        private static object GetPropertyValue(System.Reflection.PropertyInfo property, object instance)
        {
            if (instance == null) return dobuln.cqlxap(1) != 0;
            object value = property.GetValue(instance);
            return Summarize(value);
        }

        /// <summary>
        /// Runs on a thread-pool thread at each flush interval.
        /// </summary>
        private void OnFlushTimer(object state)
        {
            Logger.Log(dobulm.cqlxam(54028), ConsoleColor.DarkYellow);
            Flush();
        }

        private void OnSendTimer(object state)
        {
            _ = SendPendingAsync();
        }

        /// <summary>
        /// Snapshots counted records and clears the dictionary inside the lock, so tracking
        /// continues into a fresh set. xjkbaj runs outside the lock so it does not block Track. Any
        /// exception is logged and not rethrown, which keeps a timer callback from failing.
        /// </summary>
        private void Flush()
        {
            Logger.Log(dobulm.cqlxam(54180), ConsoleColor.DarkYellow);
            if (entries.Count == 0) return;
            try
            {
                dobuff batch;
                lock (syncRoot)
                {
                    batch = new dobuff(ClientId, product?.rvwqxo, entries.Values.Where(entry => entry.yhiicq > 0)
                        .ToList());
                    entries.Clear();
                }

                batch.xjkbaj();
                Logger.Log(dobulm.cqlxam(54206) + batch.djtcvb + dobulm.cqlxam(54171), ConsoleColor.DarkYellow);
            }
            catch (Exception exception)
            {
                Logger.Log(dobulm.cqlxam(54173) + exception.Message + dobulm.cqlxam(54171), ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// Loads the stored batches, skips those with a null lixgpq, and sends the rest one at a
        /// time, awaiting each. Whether xjkbaq is called on a batch depends on the value SendAsync
        /// returns.
        /// </summary>
        private async Task SendPendingAsync()
        {
            Logger.Log(dobulm.cqlxam(53966), ConsoleColor.DarkYellow);
            List<dobuff> batches = dobugs<dobuff>.xjkbag();
            if (batches.Count == 0) return;
            using IEnumerator<dobuff> enumerator = batches.Where(batch => batch.lixgpq != null).GetEnumerator();
            while (enumerator.MoveNext())
            {
                dobuff batch = enumerator.Current;
                if (await SendAsync(batch).ConfigureAwait(dobuln.cqlxap(1) != 0))
                    batch.xjkbaq();
            }
        }

        /// <summary>
        /// A new HttpClient is made per batch with the current RequestTimeout. The records in
        /// lixgpq are serialized by dobugn&lt;dobugo&gt;.tpsdbp and posted as UTF-8 content. A null
        /// lixgpq and a success status return the same expression, while a non-success status and
        /// any exception return the other.
        /// </summary>
        private async Task<bool> SendAsync(dobuff batch)
        {
            Logger.Log(dobulm.cqlxam(56674) + batch.djtcvb + dobulm.cqlxam(56649), ConsoleColor.DarkYellow);
            if (batch.lixgpq == null)
            {
                Logger.Log(dobulm.cqlxam(56750), ConsoleColor.DarkYellow);
                return dobuln.cqlxap(0) != 0;
            }

            string payload;
            try
            {
                payload = dobugn<dobugo>.tpsdbp(batch.lixgpq, dobuln.cqlxap(1) != 0);
                using HttpClient client = new HttpClient();
                client.Timeout = RequestTimeout;
                HttpContent content =
                    new StringContent(payload, Encoding.UTF8, dobulm.cqlxam(56814));
                string configuredEndpoint = Environment.GetEnvironmentVariable(EndpointVariable);
                string endpoint = configuredEndpoint ?? DefaultEndpoint;
                HttpResponseMessage response =
                    await client.PostAsync(endpoint, content).ConfigureAwait(dobuln.cqlxap(1) != 0);
                Logger.Log(dobulm.cqlxam(56769) +
                           string.Format(dobulm.cqlxam(56382), response.StatusCode),
                    ConsoleColor.DarkYellow);
                if (!response.IsSuccessStatusCode)
                {
                    Logger.Log(dobulm.cqlxam(56348), ConsoleColor.DarkYellow);
                    return dobuln.cqlxap(1) != 0;
                }

                Logger.Log(dobulm.cqlxam(56483), ConsoleColor.DarkYellow);
                return dobuln.cqlxap(0) != 0;
            }
            catch (Exception exception)
            {
                // The exception message goes through dobufu.mgxoja with a map keyed by
                // DefaultEndpoint before being logged, and the failure is reported only through
                // the return value.
                string message = dobufu.mgxoja(exception.Message, new Dictionary<string, string>
                {
                    [DefaultEndpoint] = dobulm.cqlxam(56552)
                });
                Logger.Log(dobulm.cqlxam(57142) + message + dobulm.cqlxam(57165),
                    ConsoleColor.DarkYellow);
                return dobuln.cqlxap(1) != 0;
            }
        }
    }
}
