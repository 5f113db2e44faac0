/*
 * Counts calls to instrumented methods and periodically hands the counts to a cache and then to an
 * HTTP endpoint. Track reduces a call's arguments to small summary values (booleans or enum
 * names), builds a key from the method name plus those values, and adds to a shared pssbzz entry
 * in the events dictionary under syncRoot. A flush timer moves all entries into a pssbyo batch and
 * calls euvedc on it, while a send timer loads cached batches through psscad<pssbyo>.euvecz and
 * posts each one. Start must run before Track records anything, and Stop flushes whatever is still
 * pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Reflection;
using System.Text.Json.Serialization;

namespace Iron.BarCode.Extensions
{
    internal partial class UsageTracker : IDisposable
    {
        /// <summary>
        /// Static field initializers run before the static constructor body, so this name is
        /// already set when defaultEndpoint is assigned there.
        /// </summary>
        private static readonly string endpointVariableName = psscez.kwbmiq(18);
        private static readonly string defaultEndpoint;

        private readonly object syncRoot = new object();
        /// <summary>
        /// Keyed by the string BuildKey returns, so calls to the same method with the same
        /// summarized arguments share one entry; every read or change happens under syncRoot.
        /// </summary>
        private readonly Dictionary<string, pssbzz> events = new Dictionary<string, pssbzz>();

        /// <summary>
        /// Track treats a null sendTimer as "not started" and records nothing, so this field also
        /// acts as the on/off switch for tracking.
        /// </summary>
        private Timer sendTimer;
        private Timer flushTimer;

        private int sendInterval = psscfa.kwbmit(1088);
        private int flushInterval = psscfa.kwbmit(1089);
        private string clientId;
        private pssbop product;
        private TimeSpan timeout = TimeSpan.FromSeconds(psscfa.kwbmiw(18));

        private static string[] tags;
        /// <summary>
        /// The setter rewrites the client id on every pending entry under the lock before storing
        /// the field, so entries created before a change are sent with the new id.
        /// </summary>
        public string ClientId
        {
            get { return clientId; }
            set
            {
                lock (syncRoot)
                {
                    foreach (pssbzz entry in events.Values)
                    {
                        entry.xvnpsu = value;
                    }
                }
                clientId = value;
            }
        }

        public pssbop Product
        {
            get { return product; }
            // Pending entries get the product's wdffce value and a version string parsed by
            // AssemblyName from wdffcc.FullName; a null product blanks both fields to "".
            set
            {
                lock (syncRoot)
                {
                    foreach (pssbzz entry in events.Values)
                    {
                        entry.phmwek = value?.wdffce ?? "";
                        entry.phmwej = value != null ? new AssemblyName(value.wdffcc.FullName ?? "").Version?.ToString() ?? "" : "";
                    }
                }
                product = value;
            }
        }
        public TimeSpan Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        /// <summary>
        /// Stored internally as an int scaled by psscfa.kwbmit(87); the cast in the setter
        /// truncates toward zero, so fractional parts below one unit are lost.
        /// </summary>
        public decimal FlushIntervalSeconds
        {
            get { return (decimal)flushInterval / psscfa.kwbmit(87); }
            set
            {
                flushInterval = (int)(value * psscfa.kwbmit(87));
                // A running timer is rescheduled at once with the new value as both due time and
                // period; before Start the value is only picked up when the timer is created.
                if (flushTimer != null)
                {
                    flushTimer.Change(flushInterval, flushInterval);
                }
            }
        }

        public decimal SendIntervalSeconds
        {
            get { return (decimal)sendInterval / psscfa.kwbmit(87); }
            set
            {
                sendInterval = (int)(value * psscfa.kwbmit(87));
                if (sendTimer != null)
                {
                    sendTimer.Change(sendInterval, sendInterval);
                }
            }
        }

        /// <summary>
        /// Tags are static, so every instance shares them; each assignment adds to the existing set
        /// instead of replacing it.
        /// </summary>
        public string Tags
        {
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new ArgumentException(psscez.kwbmiq(15701));
                }
                // This check only fails when not a single character is a letter, digit, separator
                // or whitespace; mixed input with other characters still passes.
                if (!value.Any(character => char.IsLetterOrDigit(character) || character == psscfa.kwbmit(570) || char.IsWhiteSpace(character)))
                {
                    throw new ArgumentException(psscez.kwbmiq(15728));
                }

                var parts = value.Split(new[] { (char)psscfa.kwbmit(570) }, System.StringSplitOptions.RemoveEmptyEntries);
                var trimmed = parts.Select(part => part.Trim());
                // The HashSet drops duplicate tags, and the resulting array order follows its
                // enumeration order, not the input order.
                var merged = new System.Collections.Generic.HashSet<string>(tags ?? Array.Empty<string>());
                foreach (string tag in trimmed)
                {
                    merged.Add(tag);
                }
                tags = merged.ToArray();
            }
        }
        /// <summary>
        /// Client id and product are assigned first so existing entries are updated; cached batches
        /// are then sent without awaiting, and the timers start last.
        /// </summary>
        public void Start(string clientId, pssbop product)
        {
            ClientId = clientId;
            Product = product;
            _ = SendCachedAsync();
            StartFlushTimer();
            StartSendTimer();
        }

        /// <summary>
        /// Timers are disposed and nulled before the final flush, so Track stops recording and no
        /// timer callback adds a second flush.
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
            FlushToCache();
        }

        /// <summary>
        /// Calls made before Start or after Stop are ignored.
        /// </summary>
        public void Track(MethodBase method, params object[] arguments)
        {
            if (sendTimer == null) return;

            string methodName = GetMethodName(method);
            var values = GetArguments(method, arguments);
            var key = BuildKey(methodName, values);

            lock (syncRoot)
            {
                // An existing key only has its count raised; a new key stores the client id,
                // product and summarized values captured at that moment.
                if (events.TryGetValue(key, out pssbzz existing))
                {
                    existing.jtylfc += psscfa.kwbmit(0);
                }
                else
                {
                    events.Add(key, new pssbzz(ClientId, methodName, Product, values));
                }
            }
        }

        /// <summary>
        /// Values that are not strings are passed through ToValue again; enum names are already
        /// strings and appear as they are, so an empty argument set yields just the method name.
        /// </summary>
        public string BuildKey(string methodName, Dictionary<string, object> values)
        {
            if (values == null || values.Count == 0) return methodName;
            var joined = string.Join(psscez.kwbmiq(755), values.Select(pair => string.Format(psscez.kwbmiq(259), pair.Key, pair.Value is string ? pair.Value : ToValue(pair.Value))));
            return methodName + psscez.kwbmiq(755) + joined;
        }

        public int GetCount(string methodName, Dictionary<string, object> values = null)
        {
            var key = BuildKey(methodName, values);
            lock (syncRoot)
            {
                // A key that is absent returns psscfa.kwbmit(1) instead of throwing.
                return events.TryGetValue(key, out var entry) ? entry.jtylfc : psscfa.kwbmit(1);
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void StartSendTimer()
        {
            // Creating the timer only when none exists keeps a repeated Start from stacking
            // timers.
            if (sendTimer == null)
            {
                sendTimer = new Timer(OnSendTimer, null, sendInterval, sendInterval);
            }
        }

        private void StartFlushTimer()
        {
            if (flushTimer == null)
            {
                flushTimer = new Timer(OnFlushTimer, null, flushInterval, flushInterval);
            }
        }

        private static string GetMethodName(MethodBase method)
        {
            return method.DeclaringType.FullName + psscez.kwbmiq(698) + method.Name;
        }

        /// <summary>
        /// Parameters are read from the index psscfa.kwbmit(1) onward, with the argument at the
        /// same index; missing or null arguments are skipped. When ihmcvn accepts the parameter
        /// type, the argument's properties are flattened into the result and may overwrite entries
        /// with the same name.
        /// </summary>
        public Dictionary<string, object> GetArguments(MethodBase method, params object[] arguments)
        {
            var result = new Dictionary<string, object>();
            ParameterInfo[] parameters = method.GetParameters();
            for (int index = psscfa.kwbmit(1); index < parameters.Length; index++)
            {
                ParameterInfo parameter = parameters[index];
                Type parameterType = parameter.ParameterType;
                string parameterName = parameter.Name;
                object argument = arguments == null || index >= arguments.Length ? null : arguments[index];

                if (argument != null)
                {
                    if (ihmcvn(parameterType))
                    {
                        AddProperties(parameterType, argument, result, parameterName);
                    }
                    else
                    {
                        result[parameterName] = ToValue(argument);
                    }
                }
            }
            return result;
        }

        private static void AddProperties(Type type, object instance, Dictionary<string, object> target, string fallbackName)
        {
            var properties = GetProperties(type, instance, fallbackName);
            foreach (var pair in properties)
            {
                target[pair.Key] = pair.Value;
            }
        }

        /// <summary>
        /// Raw argument values are never kept: booleans pass through, enums become their names, and
        /// collections become a boolean from a count or emptiness test. A string is an IEnumerable,
        /// so it reaches the sequence case and becomes true when it has at least one character.
        /// Null and any other type map to fixed constants.
        /// </summary>
        public static object ToValue(object value)
        {
            if (value == null)
            {
                return psscfa.kwbmit(1) != 0;
            }

            switch (value)
            {
                case bool flag:
                    return flag;
                case Enum enumValue:
                    return enumValue.ToString();
                case Array array:
                    return array.Length > psscfa.kwbmit(1);
                case System.Collections.IDictionary dictionary:
                    return dictionary.Count > psscfa.kwbmit(1);
                case System.Collections.IEnumerable sequence:
                    return sequence.GetEnumerator().MoveNext();
                default:
                    return psscfa.kwbmit(0) != 0;
            }
        }

        /// <summary>
        /// A null instance yields an empty dictionary. If any property read throws, the partial
        /// result is discarded and replaced by one entry named fallbackName, or the type name when
        /// that is null.
        /// </summary>
        public static Dictionary<string, object> GetProperties(Type type, object instance, string fallbackName = null)
        {
            var result = new Dictionary<string, object>();

            if (instance != null)
            {
                try
                {
                    foreach (System.Reflection.PropertyInfo property in type.GetProperties())
                    {
                        if (IsIncluded(property))
                        {
                            string name = GetPropertyName(property);
                            object value = GetPropertyValue(property, instance);

                            result[name] = value;
                        }
                    }
                }
                catch (Exception exception)
                {
                    IronSoftware.Logger.Log(psscez.kwbmiq(546) + type.FullName + psscez.kwbmiq(995) + exception.Message + psscez.kwbmiq(906), (ConsoleColor)psscfa.kwbmit(72));
                    result = new Dictionary<string, object>
                    {
                        [fallbackName ?? type.Name] = psscfa.kwbmit(0) != 0
                    };
                }
            }

            return result;
        }

        private static bool IsIncluded(System.Reflection.PropertyInfo property)
        {
            // Properties hidden from either System.Text.Json or Newtonsoft.Json are left out.
            return property.GetCustomAttribute<JsonIgnoreAttribute>() == null &&
                   property.GetCustomAttribute<Newtonsoft.Json.JsonIgnoreAttribute>() == null;
        }

        private static string GetPropertyName(System.Reflection.PropertyInfo property)
        {
            var jsonName = property.GetCustomAttribute<JsonPropertyNameAttribute>();
            var newtonsoftName = property.GetCustomAttribute<Newtonsoft.Json.JsonPropertyAttribute>();
            // The System.Text.Json name wins over the Newtonsoft name, which wins over the CLR
            // property name.
            return jsonName?.Name ?? newtonsoftName?.PropertyName ?? property.Name;
        }

        private static object GetPropertyValue(System.Reflection.PropertyInfo property, object instance)
        {
            return instance == null ? psscfa.kwbmit(1) != 0 : ToValue(property.GetValue(instance));
        }


        private void OnFlushTimer(object state)
        {
            FlushToCache();
        }

        private void OnSendTimer(object state)
        {
            // The returned task is not awaited, so a slow send can still be running when the next
            // tick starts another one.
            SendCachedAsync();
        }

        private void FlushToCache()
        {
            // This quick exit reads Count without the lock; the lock below still guards the real
            // snapshot.
            if (events.Count == 0) return;

            try
            {
                pssbyo batch;
                lock (syncRoot)
                {
                    // Only entries whose count exceeds psscfa.kwbmit(1) go into the batch, but
                    // Clear below removes every entry, including those filtered out.
                    batch = new pssbyo(ClientId, product?.wdffce, events.Values.Where(entry => entry.jtylfc > psscfa.kwbmit(1)).ToList());
                    events.Clear();
                }
                // euvedc runs outside the lock so Track is not blocked while the batch is handled;
                // failures are logged rather than rethrown, so nothing escapes into the timer
                // thread.
                batch.euvedc();
            }
            catch (Exception exception)
            {
                IronSoftware.Logger.Log(psscez.kwbmiq(881) + exception.Message + psscez.kwbmiq(824), (ConsoleColor)psscfa.kwbmit(72));
            }
        }


        private async Task SendCachedAsync()
        {
            List<pssbyo> cached = psscad<pssbyo>.euvecz();
            if (cached.Count == 0) return;

            IronSoftware.Logger.Log(psscez.kwbmiq(1786), (ConsoleColor)psscfa.kwbmit(72));
            // Batches are sent one after another in cache order, and euvedj runs only for those
            // whose send returned true.
            foreach (var batch in cached.Where(item => item.ximcrw != null))
            {
                bool sent = await SendAsync(batch).ConfigureAwait(psscfa.kwbmit(1) != 0);
                if (sent)
                {
                    batch.euvedj();
                }
            }
            IronSoftware.Logger.Log(psscez.kwbmiq(1682), (ConsoleColor)psscfa.kwbmit(72));
        }

        private async Task<bool> SendAsync(pssbyo batch)
        {
            if (batch.ximcrw == null)
            {
                IronSoftware.Logger.Log(psscez.kwbmiq(2045), (ConsoleColor)psscfa.kwbmit(72));
                return psscfa.kwbmit(0) != 0;
            }

            string payload = pssbzy<pssbzz>.gbhttb(batch.ximcrw, psscfa.kwbmit(1) != 0);

            // A new HttpClient is created and disposed for each batch, and the configured Timeout
            // applies to that single post.
            using (var client = new HttpClient())
            {
                try
                {
                    client.Timeout = Timeout;
                    var content = new StringContent(payload, System.Text.Encoding.UTF8, psscez.kwbmiq(1923));

                    // A set environment variable overrides the default endpoint on every send, so
                    // it can be changed without restarting.
                    string endpoint = Environment.GetEnvironmentVariable(endpointVariableName) ?? defaultEndpoint;
                    HttpResponseMessage response = await client.PostAsync(endpoint, content).ConfigureAwait(psscfa.kwbmit(1) != 0);

                    // Success and failure each return one fixed constant, and SendCachedAsync
                    // calls euvedj only when that result is true.
                    if (!response.IsSuccessStatusCode)
                    {
                        IronSoftware.Logger.Log(psscez.kwbmiq(1882), (ConsoleColor)psscfa.kwbmit(72));
                        return psscfa.kwbmit(1) != 0;
                    }
                    return psscfa.kwbmit(0) != 0;
                }
                catch (Exception exception)
                {
                    // The exception text goes through pssbzd.adiiar with a map keyed by the
                    // default endpoint before it is logged.
                    var message = pssbzd.adiiar(exception.Message, new Dictionary<string, string> { [defaultEndpoint] = psscez.kwbmiq(1822) });
                    IronSoftware.Logger.Log(psscez.kwbmiq(1801) + message + psscez.kwbmiq(1270), (ConsoleColor)psscfa.kwbmit(72));
                }
            }
            return psscfa.kwbmit(1) != 0;
        }
        static UsageTracker()
        {
            defaultEndpoint = psscez.kwbmiq(511);
            // The default tag list has its first slot set to the tag from psscez.kwbmiq(345); the
            // Tags setter later merges new tags into this array.
            string[] defaultTags = new string[psscfa.kwbmit(0)];
            defaultTags[0] = psscez.kwbmiq(345);
            tags = defaultTags;
        }
    }
}
