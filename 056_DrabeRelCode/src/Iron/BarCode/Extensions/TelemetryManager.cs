/*
 * Counts calls to tracked methods and keeps a summary of their arguments in memory. Each call is
 * filed under a key built from the method's full name and its sanitized argument text, and a batch
 * timer periodically turns those entries into a TelemetryRequestModel that is passed to Save. A
 * retry timer loads stored requests from TelemetryStorage, posts each one as JSON over a shared
 * HttpClient, and deletes those the endpoint accepts. StartOperation must run before anything is
 * recorded, because TrackOperation treats a live retry timer as the sign that tracking is active;
 * StopTracking ends tracking and flushes what is left. _lockObject guards _pendingData, which is
 * shared between callers and the timer callbacks on thread-pool threads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json.Serialization;
using IronSoftware;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Internal telemetry manager for collecting and sending usage metrics
    /// </summary>
    internal partial class TelemetryManager : IDisposable
    {
        /// <summary>
        /// Environment variable name for telemetry URL
        /// </summary>
        private static readonly string TelemetryUrlEnvironmentVariable = "DRABERELCODE_TELEMETRY_URL";
        
        /// <summary>
        /// Default telemetry endpoint URL
        /// </summary>
        private static readonly string TelemetryUrl = "https://telemetry.ironsoftware.com/computing-telemetry";

        /// <summary>
        /// Guards _pendingData and the edits made to its entries, since timer callbacks flush while
        /// callers add entries.
        /// </summary>
        private readonly object _lockObject = new object();
        /// <summary>
        /// Keyed by BuildOperationKey, so repeated calls with the same method and sanitized
        /// arguments share one entry and only raise its Count.
        /// </summary>
        private readonly Dictionary<string, BarcodeResultModel> _pendingData = new Dictionary<string, BarcodeResultModel>();
        /// <summary>
        /// Non-null only between StartOperation and StopTracking.
        /// </summary>
        private Timer? _batchTimer;
        private Timer? _retryTimer;
        private string _currentOperation;
        private BarcodeConfigurationModel? _configuration;
        /// <summary>
        /// Both intervals are in milliseconds: retries every 60 s and batches every 5 s by default.
        /// </summary>
        private int _retryInterval = 60000;
        private int _batchInterval = 5000;
        /// <summary>
        /// One client shared by every instance, created in the static constructor.
        /// </summary>
        private static readonly HttpClient httpClient;
        /// <summary>
        /// Static, so names added through BlockedAssemblies on any instance apply to all instances.
        /// </summary>
        private static string[] _blockedAssemblies;
        
        public string CurrentOperation
        {
            get => _currentOperation;
            set
            {
                lock (_lockObject)
                {
                    // Entries already pending are relabelled, so a later flush reports them under
                    // the new operation name.
                    foreach (var kvp in _pendingData.Values)
                        kvp.OperationName = value;
                }
                _currentOperation = value;
            }
        }

        public BarcodeConfigurationModel? Configuration
        {
            get => _configuration;
            set
            {
                lock (_lockObject)
                {
                    foreach (var kvp in _pendingData.Values)
                    {
                        kvp.LicenseUsageType = value?.LicenseUsageType ?? "";
                        kvp.LicenseVersion = value != null
                            ? new AssemblyName(value.LicenseAssemblyName.FullName ?? "").Version?.ToString() ?? ""
                            : "";
                    }
                }
                _configuration = value;
            }
        }

        /// <summary>
        /// Interval in seconds at which pending data is stored as a batch
        /// </summary>
        public decimal BatchIntervalSeconds
        {
            // Converts the stored milliseconds to seconds, so 5000 gives 5.
            get => (decimal)_batchInterval / 1000;
            set
            {
                // Truncates to whole milliseconds (2.5 becomes 2500, 0.0004 becomes 0), and a
                // value beyond the int range throws OverflowException. A running timer is
                // rescheduled with the new due time and period.
                _batchInterval = (int)(value * 1000);
                if (_batchTimer != null)
                    _batchTimer.Change(_batchInterval, _batchInterval);
            }
        }

        /// <summary>
        /// Interval in seconds at which stored batches are sent again
        /// </summary>
        public decimal RetryIntervalSeconds
        {
            get => (decimal)_retryInterval / 1000;
            set
            {
                // Same conversion and rescheduling as BatchIntervalSeconds, applied to the retry
                // timer.
                _retryInterval = (int)(value * 1000);
                if (_retryTimer != null)
                    _retryTimer.Change(_retryInterval, _retryInterval);
            }
        }

        /// <summary>
        /// Additional assemblies to block from telemetry processing.
        /// Takes a comma separated list of assembly names and adds them to the blocked list.
        /// </summary>
        public string BlockedAssemblies
        {
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                    throw new ArgumentException("Blocked assemblies cannot be null or empty.");
                // Only letters, digits, dots, commas and whitespace pass, so a name containing
                // other punctuation is rejected.
                if (value.Any(c => !char.IsLetterOrDigit(c) && c != ',' && c != '.' && !char.IsWhiteSpace(c)))
                    throw new ArgumentException("Blocked assemblies contain invalid characters.");

                // For example, "A.B, C ,,D" yields "A.B", "C" and "D". Empty segments are dropped,
                // exact-case duplicates collapse in the HashSet, and names already in the list are
                // kept.
                var names = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                 .Select(s => s.Trim());
                var blocked = new HashSet<string>(_blockedAssemblies ?? Array.Empty<string>());
                foreach (var name in names)
                    blocked.Add(name);
                _blockedAssemblies = blocked.ToArray();
            }
        }

        /// <summary>
        /// Starts tracking an operation
        /// </summary>
        public void StartOperation(string operationName, BarcodeConfigurationModel configuration)
        {
            // The operation and configuration are set before the timers start, because
            // TrackOperation begins recording as soon as the retry timer exists. Both Start
            // methods keep timers that are already running, so calling this again does not reset
            // their schedule.
            CurrentOperation = operationName;
            Configuration = configuration;
            StartRetryTimer();
            StartBatchTimer();
            // The returned task is discarded, so the caller does not wait for stored requests to
            // be sent.
            _ = RetryUnsentTelemetryAsync();
        }

        /// <summary>
        /// Stops tracking and stores the pending data
        /// </summary>
        public void StopTracking()
        {
            // Timers are disposed and nulled before the final flush, which makes TrackOperation
            // stop recording and lets a later StartOperation create new timers.
            if (_retryTimer != null)
            {
                _retryTimer.Dispose();
                _retryTimer = null;
            }
            if (_batchTimer != null)
            {
                _batchTimer.Dispose();
                _batchTimer = null;
            }
            FlushPendingData();
        }

        /// <summary>
        /// Records a call of the given method with its arguments
        /// </summary>
        public void TrackOperation(MethodBase method, params object[] arguments)
        {
            // Calls made before StartOperation or after StopTracking are ignored.
            if (_retryTimer == null) return;

            string methodName = GetMethodFullName(method);
            var parameters = GetMethodParameters(method, arguments);
            // For example, two calls with flag=true both map to "Ns.Reader.Read|flag=True", so the
            // second call only increments Count.
            string key = BuildOperationKey(methodName, parameters);
            lock (_lockObject)
            {
                if (_pendingData.TryGetValue(key, out var existing))
                {
                    existing.Count++;
                    return;
                }
                _pendingData.Add(key, new BarcodeResultModel(CurrentOperation, methodName, Configuration, parameters));
            }
        }

        public string BuildOperationKey(string methodName, Dictionary<string, object> parameters)
        {
            // With no recorded arguments the key is the bare method name, for example
            // "Ns.Reader.Read".
            if (parameters == null || parameters.Count == 0)
                return methodName;

            string separator = "|";
            // For example, {a=true, mode="Fast"} gives "Ns.Reader.Read|a=True|mode=Fast". The text
            // follows the dictionary's enumeration order.
            string parameterText = string.Join(separator, parameters.Select(p => string.Format("{0}={1}", p.Key, p.Value)));
            return methodName + "|" + parameterText;
        }

        /// <summary>
        /// Counts only entries that are still pending, so it returns 0 after a flush has cleared
        /// them or when the key is unknown.
        /// </summary>
        public int GetOperationCount(string methodName, Dictionary<string, object> parameters = null)
        {
            string key = BuildOperationKey(methodName, parameters);
            lock (_lockObject)
            {
                return _pendingData.TryGetValue(key, out var data) ? data.Count : 0;
            }
        }

        public void Dispose()
        {
            // Disposing has the same effect as StopTracking, including the final flush.
            StopTracking();
        }

        private void StartRetryTimer()
        {
            // The first callback fires after one full interval, not at once.
            if (_retryTimer == null)
            {
                _retryTimer = new Timer(OnRetryTimer, null, _retryInterval, _retryInterval);
            }
        }

        private void StartBatchTimer()
        {
            if (_batchTimer == null)
            {
                _batchTimer = new Timer(OnBatchTimer, null, _batchInterval, _batchInterval);
            }
        }

        private static string GetMethodFullName(MethodBase method)
        {
            // For example, method Read on type Ns.Reader gives "Ns.Reader.Read".
            return method.DeclaringType.FullName + "." + method.Name;
        }

        /// <summary>
        /// Arguments are matched to parameters by position. Null arguments, and parameters past the
        /// end of the array, are left out. Complex types are flattened into the same dictionary by
        /// property name, so a property can overwrite a parameter of the same name.
        /// </summary>
        public Dictionary<string, object> GetMethodParameters(MethodBase method, params object[] arguments)
        {
            var result = new Dictionary<string, object>();
            ParameterInfo[] parameters = method.GetParameters();
            for (int i = 0; i < parameters.Length; i++)
            {
                ParameterInfo parameter = parameters[i];
                string name = parameter.Name;
                Type type = parameter.ParameterType;
                object value = arguments != null && i < arguments.Length ? arguments[i] : null;
                if (value != null)
                {
                    if (IsComplexType(type))
                        AddComplexParameter(type, value, result, name);
                    else
                        result[name] = SanitizeValue(value);
                }
            }
            return result;
        }

        private static void AddComplexParameter(Type type, object value, Dictionary<string, object> result, string name)
        {
            var properties = ExtractProperties(type, value, name);
            foreach (var property in properties)
            {
                // Later keys overwrite earlier ones with the same name.
                result[property.Key] = property.Value;
            }
        }

        /// <summary>
        /// Reduces a value to a non-identifying summary
        /// </summary>
        public static object SanitizeValue(object value)
        {
            // No raw value survives this: null gives false, a bool is returned as is, an enum
            // gives its name, and collections give whether they are non-empty. Array and
            // IDictionary are tested before IEnumerable so their size is read without enumerating.
            // A string falls to the IEnumerable case, so "" gives false and "abc" gives true.
            // Numbers and other objects give true.
            if (value == null) return false;
            if (value is bool) return value;
            if (value is Enum enumValue) return enumValue.ToString();
            if (value is Array array) return array.Length > 0;
            if (value is IDictionary dictionary) return dictionary.Count > 0;
            if (value is IEnumerable enumerable) return enumerable.GetEnumerator().MoveNext();
            return true;
        }

        /// <summary>
        /// Reads the public properties of the declared type, not the runtime type. If any property
        /// read throws, the partial results are discarded and a single entry, name (or the type
        /// name when name is null) = true, is returned instead.
        /// </summary>
        public static Dictionary<string, object> ExtractProperties(Type type, object value, string name = null)
        {
            var result = new Dictionary<string, object>();
            if (value != null)
            {
                try
                {
                    foreach (var property in type.GetProperties())
                    {
                        if (ShouldIncludeProperty(property))
                        {
                            string propertyName = GetPropertyName(property);
                            object propertyValue = GetPropertyValue(property, value);
                            result[propertyName] = propertyValue;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log($"Error extracting properties from {type.FullName}: {ex.Message}", ConsoleColor.Red);
                    result = new Dictionary<string, object>();
                    result[name ?? type.Name] = true;
                }
            }
            return result;
        }

        private static bool ShouldIncludeProperty(PropertyInfo property)
        {
            // A property is dropped if it carries either the System.Text.Json or the Newtonsoft
            // ignore attribute.
            if (property.GetCustomAttribute<JsonIgnoreAttribute>() == null)
                return property.GetCustomAttribute<Newtonsoft.Json.JsonIgnoreAttribute>() == null;
            return false;
        }

        private static string GetPropertyName(PropertyInfo property)
        {
            var jsonPropertyName = property.GetCustomAttribute<JsonPropertyNameAttribute>();
            var newtonsoftProperty = property.GetCustomAttribute<Newtonsoft.Json.JsonPropertyAttribute>();
            // The System.Text.Json name wins, then the Newtonsoft name, then the CLR name; for
            // example, [JsonPropertyName("fmt")] on Format gives "fmt".
            return jsonPropertyName?.Name ?? newtonsoftProperty?.PropertyName ?? property.Name;
        }

        private static object GetPropertyValue(PropertyInfo property, object value)
        {
            if (value == null) return false;
            // The property's value is sanitized like a plain argument, so only a flag or an enum
            // name is kept.
            return SanitizeValue(property.GetValue(value));
        }

        private void OnBatchTimer(object? state)
        {
            // Runs on a thread-pool thread every batch interval.
            FlushPendingData();
        }

        private void OnRetryTimer(object? state)
        {
            // Retry unsent telemetry data periodically
            _ = RetryUnsentTelemetryAsync();
        }

        private void FlushPendingData()
        {
            // This quick exit is checked without the lock, and the real snapshot is taken under
            // it.
            if (_pendingData.Count == 0) return;

            try
            {
                TelemetryRequestModel request;
                lock (_lockObject)
                {
                    string operation = CurrentOperation;
                    BarcodeConfigurationModel? configuration = _configuration;
                    string? licenseUsageType = configuration?.LicenseUsageType;
                    request = new TelemetryRequestModel(operation, licenseUsageType,
                        _pendingData.Values.Where(d => d.Count > 0).ToList());
                    // The snapshot and the Clear happen under one lock, so calls recorded
                    // afterwards go into the next batch. Entries with a Count of 0 are left out of
                    // the request.
                    _pendingData.Clear();
                }

                // Save runs outside the lock, so tracking is not blocked while it works. If it
                // throws, the entries are already cleared and are not queued again.
                request.Save();
            }
            catch (Exception ex)
            {
                Logger.Log($"Error sending telemetry data: {ex.Message}", ConsoleColor.Red);
            }
        }

        private async Task RetryUnsentTelemetryAsync()
        {
            // Requests are posted one at a time. Only those the endpoint accepts are deleted, so
            // failed ones stay for the next retry tick, and requests with null TelemetryData are
            // skipped here.
            List<TelemetryRequestModel> unsentData = TelemetryStorage<TelemetryRequestModel>.LoadAll();
            if (unsentData.Count == 0) return;

            Logger.Log("Retrying unsent telemetry data", ConsoleColor.Red);
            foreach (var data in unsentData.Where(d => d.TelemetryData != null))
            {
                bool sent = await SendTelemetryData(data).ConfigureAwait(false);
                if (sent)
                    data.Delete();
            }
        }

        private async Task<bool> SendTelemetryData(TelemetryRequestModel request)
        {
            if (request.TelemetryData == null)
            {
                Logger.Log("No telemetry data to send", ConsoleColor.Red);
                // Null data counts as sent, so a caller would delete the request.
                return true;
            }

            try
            {
                var json = JsonSerializerHelper<BarcodeResultModel>.Serialize(request.TelemetryData, false);
                var content = new StringContent(json, Encoding.UTF8, "application/json");

                // Check for environment variable override first
                var envUrl = Environment.GetEnvironmentVariable(TelemetryUrlEnvironmentVariable);
                // A set environment variable takes precedence over the default endpoint.
                var telemetryUrl = envUrl ?? TelemetryUrl;
                
                // The client's 5 s timeout raises an exception on expiry, which the catch below
                // turns into false.
                var response = await httpClient.PostAsync(telemetryUrl, content).ConfigureAwait(false);
                
                if (!response.IsSuccessStatusCode)
                {
                    Logger.Log("Telemetry API returned an unsuccessful status code", ConsoleColor.Red);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any occurrence of the default endpoint URL in the message is replaced with a
                // placeholder before logging.
                var message = SensitiveDataRedactor.Redact(ex.Message, new Dictionary<string, string> { { TelemetryUrl, "[telemetry-url]" } });
                Logger.Log($"Error sending telemetry: {message}", ConsoleColor.Red);
                return false;
            }
        }

        /// <summary>
        /// Runs once, before the type is first used, and sets up the shared client with a 5 s
        /// timeout and the initial blocked-assembly list that BlockedAssemblies extends.
        /// </summary>
        static TelemetryManager()
        {
            var client = new HttpClient();
            client.Timeout = TimeSpan.FromSeconds(5);
            httpClient = client;
            _blockedAssemblies = new[] { "DynamicProxyGenAssembly2" };
        }
    }
}
