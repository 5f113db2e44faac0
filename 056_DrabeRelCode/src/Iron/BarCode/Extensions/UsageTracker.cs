/*
 * Counts calls to library methods and reports them in batches. Track turns each call into a key
 * from the method's full name and a summary of its arguments, and keeps one counted UsageEntry per
 * key in a dictionary guarded by syncRoot. A flush timer moves the counted entries into a saved
 * UsageReport and empties the dictionary. A send timer loads every saved report, posts its entries
 * as JSON, and deletes each report the server accepts. Start must run first: Track ignores calls
 * while no send timer exists, and Stop flushes whatever is left.
 */
using IronSoftware;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// [Internal implementation detail — not intended for direct use.]
    /// </summary>
    internal partial class UsageTracker : IDisposable
    {
        /// <summary>
        /// Guards entries and the per-entry updates made by the ClientId and Product setters.
        /// </summary>
        private readonly object syncRoot = new();
        /// <summary>
        /// Maps a key built by BuildKey to its entry, so repeated calls with equal summarized
        /// arguments share one counter.
        /// </summary>
        private readonly Dictionary<string, UsageEntry> entries = [];
        private int sendIntervalMs = ConstantTable.Get(1090);
        private int flushIntervalMs = ConstantTable.Get(1091);
        private Timer sendTimer;
        private Timer flushTimer;
        private static readonly string EndpointVariableName;
        private static readonly string DefaultEndpoint;
        /// <summary>
        /// Static, so tags added through AdditionalTags are shared by every instance.
        /// </summary>
        private static string[] tags;
        /// <summary>
        /// One shared client for all instances, with its timeout read once from the constant table.
        /// </summary>
        private static readonly HttpClient httpClient;
        private string clientId;
        private ProductInfo product;

        static UsageTracker()
        {
            EndpointVariableName = StringTable.Get(62374);
            tags = new string[] { StringTable.Get(62065) };
            httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(ConstantTable.GetDouble(19)) };
            DefaultEndpoint = StringTable.Get(62137);
        }

        public string ClientId
        {
            get
            {
                return clientId;
            }
            // Existing entries are rewritten under the lock so they match entries created
            // afterwards from the field.
            set
            {
                lock (syncRoot)
                {
                    foreach (UsageEntry entry in entries.Values)
                    {
                        entry.ClientId = value;
                    }
                }
                clientId = value;
            }
        }
        public ProductInfo Product
        {
            get
            {
                return product;
            }
            // A null product gives empty name and version strings; otherwise the version is parsed
            // from the assembly's full name and is empty if it has none.
            set
            {
                lock (syncRoot)
                {
                    foreach (UsageEntry entry in entries.Values)
                    {
                        entry.ProductName = value?.Name ?? string.Empty;
                        entry.ProductVersion = value != null ?
                            new System.Reflection.AssemblyName(value.Assembly.FullName ?? string.Empty).Version?.ToString() ?? string.Empty :
                            string.Empty;
                    }
                }
                product = value;
            }
        }
        public decimal FlushInterval
        {
            get
            {
                // Exposes the millisecond field divided by a scale factor from the constant table.
                return (decimal)flushIntervalMs / ConstantTable.Get(87);
            }
            set
            {
                // With scale S, a value of 2.5 stores (int)(2.5 * S) milliseconds, dropping any
                // fractional millisecond; a running timer gets the new value as both due time and
                // period.
                flushIntervalMs = (int)(value * ((decimal)ConstantTable.Get(87)));
                if (flushTimer != null)
                {
                    flushTimer.Change(flushIntervalMs, flushIntervalMs);
                }
            }
        }
        public decimal SendInterval
        {
            get
            {
                return (decimal)sendIntervalMs / ConstantTable.Get(87);
            }
            set
            {
                sendIntervalMs = (int)(value * ((decimal)ConstantTable.Get(87)));
                if (sendTimer != null)
                {
                    sendTimer.Change(sendIntervalMs, sendIntervalMs);
                }
            }
        }
        public string AdditionalTags
        {
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new ArgumentException(StringTable.Get(61821));
                }
                // Only allow letters, digits, whitespace and colons
                if (value.Any(character => !char.IsLetterOrDigit(character) && character != ':' && !char.IsWhiteSpace(character)))
                {
                    throw new ArgumentException(StringTable.Get(61738));
                }
                // Splitting on colons drops empty pieces before trimming, so "a: b ::c" yields
                // "a", "b" and "c".
                IEnumerable<string> parts = value.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries).Select(part => part.Trim());
                // The set removes duplicates, so adding a tag that already exists leaves the array
                // unchanged.
                HashSet<string> merged = new(tags ?? Array.Empty<string>());
                foreach (var part in parts)
                {
                    merged.Add(part);
                }
                tags = merged.ToArray();
            }
        }
        /// <summary>
        /// Identity is set before the timers exist, so every entry Track creates carries it.
        /// Reports saved by earlier runs are sent first; the returned task is not awaited, so the
        /// timers start at once and each fires after one full interval.
        /// </summary>
        public void Start(string id, ProductInfo productInfo)
        {
            ClientId = id;
            Product = productInfo;
            SendPendingAsync();
            StartFlushTimer();
            StartSendTimer();
        }
        public void Stop()
        {
            // Clearing sendTimer also makes Track ignore further calls.
            if (sendTimer != null)
            {
                sendTimer.Dispose();
                sendTimer = null!;
            }
            if (flushTimer != null)
            {
                flushTimer.Dispose();
                flushTimer = null!;
            }
            // Saves the remaining counts; calling Stop again only repeats this flush, which
            // returns at once when no entries remain.
            Flush();
        }
        /// <summary>
        /// Arguments are matched to parameters by position, and calls made before Start or after
        /// Stop are dropped.
        /// </summary>
        public void Track(MethodBase method, params object[] args)
        {
            if (sendTimer == null)
            {
                return;
            }
            string name = GetMethodName(method);
            Dictionary<string, object> parameters = GetParameterValues(method, args);
            string key = BuildKey(name, parameters);
            lock (syncRoot)
            {
                if (entries.TryGetValue(key, out UsageEntry entry))
                {
                    entry.Count += 1;
                }
                else
                {
                    entries.Add(key, new UsageEntry(ClientId, name, Product, parameters));
                }
            }
        }
        /// <summary>
        /// Keys for calls without recorded parameters are the bare method name. Other keys append
        /// each name and value pair, with non-string values passed through Summarize first, so
        /// calls differing only in argument details that reduce to the same summaries share a key.
        /// </summary>
        public string BuildKey(string name, Dictionary<string, object> parameters)
        {
            if (parameters == null || parameters.Count == 0)
            {
                return name;
            }
            string joined = string.Join(StringTable.Get(61834), parameters.Select(pair => string.Format(StringTable.Get(62796), pair.Key, pair.Value is string ? pair.Value : Summarize(pair.Value))));
            return name + StringTable.Get(61834) + joined;
        }
        /// <summary>
        /// Builds the key the same way Track does, so omitting parameters only matches entries
        /// recorded with none; an unknown key returns 0.
        /// </summary>
        public int GetCount(string name, Dictionary<string, object> parameters = null)
        {
            string key = BuildKey(name, parameters);
            lock (syncRoot)
            {
                if (entries.TryGetValue(key, out UsageEntry entry))
                {
                    return entry.Count;
                }
                return 0;
            }
        }
        public void Dispose()
        {
            Stop();
        }
        private void StartSendTimer()
        {
            if (sendTimer == null)
            {
                sendTimer = new Timer(OnSendTimer, null, sendIntervalMs, sendIntervalMs);
            }
        }
        private void StartFlushTimer()
        {
            if (flushTimer == null)
            {
                flushTimer = new Timer(OnFlushTimer, null, flushIntervalMs, flushIntervalMs);
            }
        }
        private static string GetMethodName(MethodBase method)
        {
            return method.DeclaringType.FullName + StringTable.Get(61566) + method.Name;
        }
        /// <summary>
        /// Null arguments and parameters beyond the supplied args are left out entirely. Types
        /// accepted by IsComplexType are expanded into one key per property; others become a single
        /// key with a summarized value.
        /// </summary>
        public Dictionary<string, object> GetParameterValues(MethodBase method, params object[] args)
        {
            Dictionary<string, object> values = new();
            ParameterInfo[] parameters = method.GetParameters();
            for (int index = 0; index < parameters.Length; index++)
            {
                ParameterInfo parameter = parameters[index];
                string name = parameter.Name;
                Type type = parameter.ParameterType;
                object value = args != null && index < args.Length ? args[index] : null;
                if (value != null)
                {
                    if (IsComplexType(type))
                    {
                        AddPropertyValues(type, value, values, name);
                    }
                    else
                    {
                        values[name] = Summarize(value);
                    }
                }
            }
            return values;
        }
        /// <summary>
        /// Property keys are written without the parameter name, so a property named like another
        /// parameter or property overwrites its earlier value.
        /// </summary>
        private static void AddPropertyValues(Type type, object instance, Dictionary<string, object> target, string parameterName)
        {
            Dictionary<string, object> values = GetPropertyValues(type, instance, parameterName);
            foreach (KeyValuePair<string, object> item in values)
            {
                target[item.Key] = item.Value;
            }
        }
        /// <summary>
        /// Reduces a value to a short form: null gives false, bools stay, enums become their name,
        /// collections become whether they hold anything, and anything else gives true. Array and
        /// dictionary cases come before IEnumerable, so they use Length or Count; a string reaches
        /// the IEnumerable case, so "" gives false and "abc" gives true, and the integer 5 gives
        /// true.
        /// </summary>
        public static object Summarize(object value)
        {
            return value switch
            {
                null => (object)false,
                bool => value,
                Enum enumValue => enumValue.ToString(),
                Array array => array.Length > 0,
                IDictionary dictionary => dictionary.Count > 0,
                IEnumerable enumerable => enumerable.GetEnumerator().MoveNext(),
                _ => true
            };
        }
        /// <summary>
        /// Returns an empty dictionary for a null instance.
        /// </summary>
        public static Dictionary<string, object> GetPropertyValues(Type type, object instance, string parameterName = null)
        {
            Dictionary<string, object> values = new();
            if (instance != null)
            {
                try
                {
                    PropertyInfo[] properties = type.GetProperties();
                    for (int index = 0; index < properties.Length; index++)
                    {
                        PropertyInfo property = properties[index];
                        if (!IsIgnored(property))
                        {
                            string name = GetPropertyName(property);
                            object value = GetPropertyValue(property, instance);
                            values[name] = value;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // If reading any property throws, the message combines fixed text, the type
                    // name and the exception message. The partial results are then replaced by one
                    // key, the parameter name or else the type name, set to true.
                    string[] parts = new string[ConstantTable.Get(10)];
                    parts[0] = StringTable.Get(61687);
                    parts[1] = type.FullName;
                    parts[ConstantTable.Get(2)] = StringTable.Get(61600);
                    parts[ConstantTable.Get(4)] = ex.Message;
                    parts[ConstantTable.Get(3)] = StringTable.Get(61571);
                    Logger.Log(string.Concat(parts), (ConsoleColor)ConstantTable.Get(72));
                    values = new Dictionary<string, object>();
                    values[parameterName ?? type.Name] = true;
                }
            }
            return values;
        }
        private static bool IsIgnored(PropertyInfo property)
        {
            // A property marked ignored by either System.Text.Json or Newtonsoft.Json is skipped.
            return (property.GetCustomAttribute<System.Text.Json.Serialization.JsonIgnoreAttribute>() != null) || (property.GetCustomAttribute<Newtonsoft.Json.JsonIgnoreAttribute>() != null);
        }
        private static string GetPropertyName(PropertyInfo property)
        {
            JsonPropertyNameAttribute nameAttribute = property.GetCustomAttribute<JsonPropertyNameAttribute>();
            JsonPropertyAttribute propertyAttribute = property.GetCustomAttribute<JsonPropertyAttribute>();
            // The System.Text.Json name wins over the Newtonsoft.Json name, which wins over the
            // CLR property name.
            return nameAttribute?.Name ?? propertyAttribute?.PropertyName ?? property.Name;
        }
        private static object GetPropertyValue(PropertyInfo property, object instance)
        {
            return instance == null ? false : Summarize(property.GetValue(instance));
        }
        private void OnFlushTimer(object state)
        {
            Flush();
        }
        private void OnSendTimer(object state)
        {
            // Timer callbacks cannot await, so the returned task is discarded.
            SendPendingAsync();
        }
        private void Flush()
        {
            // Skips building and saving an empty report.
            if (entries.Count == 0)
            {
                return;
            }
            try
            {
                UsageReport report;
                lock (syncRoot)
                {
                    // The snapshot and the Clear happen under one lock, so no count recorded
                    // between them is lost. Entries with a zero count are left out, and saving
                    // happens outside the lock so Track is not blocked on storage.
                    report = new UsageReport(ClientId, product?.Name, entries.Values.Where(entry => entry.Count > 0).ToList());
                    entries.Clear();
                }
                report.Save();
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown; entries already cleared are not put back.
                Logger.Log(StringTable.Get(62330) + ex.Message + StringTable.Get(62209), (ConsoleColor)ConstantTable.Get(72));
            }
        }
        private async Task SendPendingAsync()
        {
            // Reports that fail to send stay in the store and are retried on the next send tick.
            List<UsageReport> reports = PendingStore<UsageReport>.LoadAll();
            if (reports.Count == 0)
            {
                return;
            }

            Logger.Log(StringTable.Get(62808), (ConsoleColor)ConstantTable.Get(72));
            foreach (UsageReport report in reports.Where(pending => pending.Entries != null))
            {
                if (await SendAsync(report).ConfigureAwait(false))
                {
                    report.Delete();
                }
            }
        }
        private async Task<bool> SendAsync(UsageReport report)
        {
            // A report with no entries counts as handled, so a caller would delete it without
            // posting.
            if (report.Entries == null)
            {
                Logger.Log(StringTable.Get(62536), (ConsoleColor)ConstantTable.Get(72));
                return true;
            }
            try
            {
                string json = JsonHelper<UsageEntry>.Serialize(report.Entries, false);
                StringContent content = new(json, Encoding.UTF8, StringTable.Get(62481));
                // The environment variable is read on every send, so setting it redirects posts
                // without a restart.
                string endpoint = Environment.GetEnvironmentVariable(EndpointVariableName) ?? DefaultEndpoint;
                HttpResponseMessage response = await httpClient.PostAsync(endpoint, content).ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    Logger.Log(StringTable.Get(62688), (ConsoleColor)ConstantTable.Get(72));
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // The default endpoint is replaced in the exception message before it is logged.
                string message = MessageSanitizer.Redact(ex.Message, new Dictionary<string, string> { { DefaultEndpoint, StringTable.Get(62676) } });
                Logger.Log(StringTable.Get(62654) + message + StringTable.Get(63324), (ConsoleColor)ConstantTable.Get(72));
                return false;
            }
        }
    }
}
