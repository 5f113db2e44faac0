/*
 * Counts calls to instrumented methods, keyed by the method's full name plus a reduced form of
 * each argument, and reports them in batches. wgphib must run first, because wgphid records
 * nothing until the send timer exists. wgphid adds to the calls dictionary under syncRoot. Every
 * storeInterval, StoreCalls moves the records with a positive count into an aieurm batch and hands
 * it to haffuc. Every sendInterval, SendStoredBatchesAsync loads batches through
 * aieurg<aieurm>.hafftz, posts each one as JSON, and calls haffuj on any that fail. wgphic or
 * Dispose stops both timers and runs one last StoreCalls.
 */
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
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

internal class aieurk : IDisposable
{
    /// <summary>
    /// Guards calls for the property setters, wgphid, wgphif and StoreCalls.
    /// </summary>
    private readonly object syncRoot = new object();

    private static readonly string ApiUrlVariable;
    private static readonly string DefaultApiUrl;
    /// <summary>
    /// Keys come from wgphie, and each value's vwywxv holds that key's call count.
    /// </summary>
    private readonly Dictionary<string, aieurc> calls = new Dictionary<string, aieurc>();
    private Timer sendTimer;
    private Timer storeTimer;
    /// <summary>
    /// The intervals are in milliseconds, so the send default is 300 s and the store default is 30
    /// s.
    /// </summary>
    private int sendInterval = 300000;
    private int storeInterval = 30000;
    private string clientIdentifier;
    private aieuga currentProduct;
    private TimeSpan timeout = TimeSpan.FromSeconds(10.0);
    /// <summary>
    /// Static, so every instance shares it; wgphik compares its entries against simple type names.
    /// </summary>
    private static string[] trackedNamespaces;

    public string vobgou
    {
        get
        {
            return clientIdentifier;
        }
        // Existing records are updated under the lock so a batch built afterwards carries the new
        // identifier; new records pick up the value through the getter.
        set
        {
            object obj = syncRoot;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(obj, ref lockTaken);
                foreach (aieurc item in calls.Values)
                {
                    item.vwywxt = value;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(obj);
                }
            }
            clientIdentifier = value;
        }
    }

    public aieuga vobgov
    {
        get
        {
            return currentProduct;
        }
        set
        {
            object obj = syncRoot;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(obj, ref lockTaken);
                foreach (aieurc item in calls.Values)
                {
                    item.vwywxs = value?.uqhewv ?? "";
                    item.tbalpn = value != null ? new AssemblyName(value.uqhewt.FullName ?? "").Version?.ToString() ?? "" : "";
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(obj);
                }
            }
            currentProduct = value;
        }
    }

    public TimeSpan vobgow
    {
        get
        {
            return timeout;
        }
        // The log prints TimeSpan.Seconds, the seconds component, so a 90 s timeout logs "30s";
        // the value is used as HttpClient.Timeout on each send.
        set
        {
            IronSoftware.Logger.Log("Telemetry Timeout Changed to " + $"{value.Seconds}s", ConsoleColor.DarkYellow);
            timeout = value;
        }
    }

    public decimal vobgox
    {
        get
        {
            // Integer division truncates, so 1500 ms reads back as 1.
            return storeInterval / 1000;
        }
        set
        {
            IronSoftware.Logger.Log($"Time interval between telemetry requests is now changed to {value} seconds", ConsoleColor.DarkYellow);
            // A value of 2.5 becomes 2500 ms; a running store timer is rescheduled with it as both
            // due time and period, and a stopped one keeps the value for the next start.
            storeInterval = (int)(value * 1000m);
            storeTimer?.Change(storeInterval, storeInterval);
        }
    }

    public decimal vobgoy
    {
        get
        {
            return sendInterval / 1000;
        }
        set
        {
            IronSoftware.Logger.Log($"Time interval between send minimal calls is changed to {value} seconds", ConsoleColor.DarkYellow);
            // Works like the store interval but applies to the send timer.
            sendInterval = (int)(value * 1000m);
            sendTimer?.Change(sendInterval, sendInterval);
        }
    }

    public string vobgoz
    {
        set
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentException("Namespaces cannot be empty.");
            }
            // Only letters, digits, dots, whitespace and commas are accepted. Entries are trimmed and
            // merged into the shared static set, and none are ever removed.
            if (value.Any((char c) => !char.IsLetterOrDigit(c) && c != ',' && c != '.' && !char.IsWhiteSpace(c)))
            {
                throw new ArgumentException("Namespaces must be valid C# namespaces separated with commas.");
            }
            // For example, "Ns.A, Ns.B,," yields "Ns.A" and "Ns.B".
            IEnumerable<string> enumerable = value.Split(new char[1] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select((string ns) => ns.Trim());
            HashSet<string> hashSet = new HashSet<string>(trackedNamespaces ?? Array.Empty<string>());
            foreach (string item in enumerable)
            {
                hashSet.Add(item);
            }
            trackedNamespaces = hashSet.ToArray();
        }
    }

    static aieurk()
    {
        ApiUrlVariable = "IBC_API_URL";
        DefaultApiUrl = "https://telemetry.example/";
        trackedNamespaces = new string[1] { "Iron.BarCode" };
    }

    /// <summary>
    /// Setting the identifier and product first pushes them into any pending records. The
    /// stored-batch send is started without being awaited, and the timers are created only if
    /// absent, so a repeat call adds no timers.
    /// </summary>
    public void wgphib(string identifier, aieuga product)
    {
        vobgou = identifier;
        vobgov = product;
        IronSoftware.Logger.Log("Telemetry Started at namespace " + product?.uqhewv + " with settings: " + $"minimal send every {vobgox}s and realtime data every {vobgoy}s " + $"with timeout {vobgow.Seconds}s.", ConsoleColor.DarkYellow);
        _ = SendStoredBatchesAsync();
        StartStoreTimer();
        StartSendTimer();
    }

    public void wgphic()
    {
        // Disposing the timers first stops further callbacks and makes wgphid return early, since
        // sendTimer becomes null; the final StoreCalls then flushes what was counted.
        if (sendTimer != null)
        {
            sendTimer.Dispose();
            sendTimer = null;
        }
        if (storeTimer != null)
        {
            storeTimer.Dispose();
            storeTimer = null;
        }
        StoreCalls();
    }

    /// <summary>
    /// Arguments are reduced before the key is built, so two calls with different non-empty strings
    /// share one key and increment the same record.
    /// </summary>
    public void wgphid(MethodBase method, params object[] arguments)
    {
        if (sendTimer == null)
        {
            return;
        }
        string text = GetMethodName(method);
        Dictionary<string, object> dictionary = wgphij(method, arguments);
        string key = wgphie(text, dictionary);
        lock (syncRoot)
        {
            if (calls.TryGetValue(key, out var value))
            {
                value.vwywxv++;
            }
            else
            {
                calls.Add(key, new aieurc(vobgou, text, vobgov, dictionary));
            }
        }
    }

    public string wgphie(string name, Dictionary<string, object> parameters)
    {
        // A null or empty dictionary gives the bare method name, which is also what wgphif matches
        // for a call without arguments.
        if (parameters == null || parameters.Count == 0)
        {
            return name;
        }
        // Example: Read(path "a.png", options null) gives "Ns.C.Read|path=True". The null argument
        // was dropped earlier; enum names, already reduced, are kept as they are.
        return name + "|" + string.Join("|", from kvp in parameters
            select $"{kvp.Key}={(kvp.Value is string ? kvp.Value : wgphim(kvp.Value))}");
    }

    /// <summary>
    /// Returns 0 when no record exists, for example after StoreCalls has cleared the dictionary;
    /// callers must pass parameters reduced the same way wgphid reduces them.
    /// </summary>
    public int wgphif(string name, Dictionary<string, object> parameters = null)
    {
        string key = wgphie(name, parameters);
        lock (syncRoot)
        {
            return calls.TryGetValue(key, out var value) ? value.vwywxv : 0;
        }
    }

    public void Dispose()
    {
        wgphic();
    }

    private static string GetMethodName(MethodBase method)
    {
        // Yields "Namespace.Type.Method", so overloads share a name and differ only through their
        // parameter parts.
        return method.DeclaringType.FullName + "." + method.Name;
    }

    /// <summary>
    /// Arguments are paired with declared parameters by position, and null or missing arguments are
    /// skipped. An expandable parameter contributes its property names instead of its own name, so
    /// two parameters with a same-named property leave only the later value.
    /// </summary>
    public Dictionary<string, object> wgphij(MethodBase method, params object[] arguments)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        ParameterInfo[] parameters = method.GetParameters();
        for (int i = 0; i < parameters.Length; i++)
        {
            ParameterInfo parameterInfo = parameters[i];
            string name = parameterInfo.Name;
            Type parameterType = parameterInfo.ParameterType;
            object obj = ((arguments != null && i < arguments.Length) ? arguments[i] : null);
            if (obj == null)
            {
                continue;
            }
            if (wgphik(parameterType))
            {
                // Expansion uses the declared parameter type, not the argument's runtime type.
                AddProperties(parameterType, obj, dictionary, name);
            }
            else
            {
                dictionary[name] = wgphim(obj);
            }
        }
        return dictionary;
    }

    /// <summary>
    /// True only for non-enum structs or non-array, non-interface classes whose namespace starts
    /// with "Iron.", unless a class's simple name appears in trackedNamespaces. An Iron enum
    /// therefore falls through to wgphim and is recorded by name.
    /// </summary>
    public bool wgphik(Type type)
    {
        bool isOwnType = type.Namespace?.StartsWith("Iron.") ?? false;
        bool isStruct = type.IsValueType && !type.IsPrimitive;
        bool isPlainClass = type.IsClass && !type.IsArray && !type.IsInterface;
        bool isEnum = type.IsEnum;
        bool isExcluded = type.IsClass && trackedNamespaces.Contains(type.Name);
        if (isOwnType && (isStruct || isPlainClass) && !isEnum)
        {
            return !isExcluded;
        }
        return false;
    }

    private static void AddProperties(Type type, object value, Dictionary<string, object> target, string name)
    {
        Dictionary<string, object> dictionary = wgphin(type, value, name);
        foreach (KeyValuePair<string, object> item in dictionary)
        {
            target[item.Key] = item.Value;
        }
    }

    /// <summary>
    /// Reduces a value so no raw data is kept. Null gives false, a bool stays itself, an enum gives
    /// its name, and arrays, dictionaries and other sequences give whether they are non-empty.
    /// Anything else gives true, so a string "" gives false while "a" and the int 0 both give true.
    /// </summary>
    public static object wgphim(object value)
    {
        if (value == null)
        {
            return false;
        }
        return value switch
        {
            bool flag => flag, 
            Enum enumValue => enumValue.ToString(), 
            Array array => array.Length > 0, 
            IDictionary dictionary => dictionary.Count > 0, 
            IEnumerable enumerable => enumerable.GetEnumerator().MoveNext(), 
            _ => true, 
        };
    }

    /// <summary>
    /// Uses the public properties of the given type, skipping JSON-ignored ones and reducing each
    /// value through wgphim. If any read throws, such as on an indexer, partial results are dropped
    /// and one entry, named after the parameter or the type, is set to true. A null instance gives
    /// an empty dictionary.
    /// </summary>
    public static Dictionary<string, object> wgphin(Type type, object instance, string name = null)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        if (instance != null)
        {
            try
            {
                PropertyInfo[] properties = type.GetProperties();
                foreach (PropertyInfo propertyInfo in properties)
                {
                    if (IsSerialized(propertyInfo))
                    {
                        string key = GetPropertyName(propertyInfo);
                        object value = GetPropertyValue(propertyInfo, instance);
                        dictionary[key] = value;
                    }
                }
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log("Unable to fetch properties at Type " + type.FullName + "\nError: " + ex.Message + "\nFalling back to primitive value!", ConsoleColor.DarkYellow);
                dictionary = new Dictionary<string, object>();
                dictionary[name ?? type.Name] = true;
            }
        }
        return dictionary;
    }

    private static bool IsSerialized(PropertyInfo property)
    {
        // A property is skipped if either the System.Text.Json or the Newtonsoft ignore attribute
        // is present.
        if (property.GetCustomAttribute<System.Text.Json.Serialization.JsonIgnoreAttribute>() == null)
        {
            return property.GetCustomAttribute<Newtonsoft.Json.JsonIgnoreAttribute>() == null;
        }
        return false;
    }

    private static string GetPropertyName(PropertyInfo property)
    {
        JsonPropertyNameAttribute customAttribute = property.GetCustomAttribute<JsonPropertyNameAttribute>();
        JsonPropertyAttribute customAttribute2 = property.GetCustomAttribute<JsonPropertyAttribute>();
        // The System.Text.Json name takes precedence, then the Newtonsoft name, then the CLR name;
        // a Newtonsoft attribute without a name falls through to the CLR name.
        return customAttribute?.Name ?? customAttribute2?.PropertyName ?? property.Name;
    }

    private static object GetPropertyValue(PropertyInfo property, object instance)
    {
        if (instance == null)
        {
            return false;
        }
        return wgphim(property.GetValue(instance));
    }

    private void OnStoreTimer(object state)
    {
        IronSoftware.Logger.Log("Telemetry averaging timed out.", ConsoleColor.DarkYellow);
        StoreCalls();
    }

    private void OnSendTimer(object state)
    {
        _ = SendStoredBatchesAsync();
    }

    /// <summary>
    /// The count check runs before the lock; the snapshot and Clear run together under it, so no
    /// increment lands between them. Records with a zero count are discarded. haffuc runs outside
    /// the lock, and failures are only logged, since this also runs on a timer thread.
    /// </summary>
    private void StoreCalls()
    {
        IronSoftware.Logger.Log("Telemetry minimal sending.", ConsoleColor.DarkYellow);
        if (calls.Count == 0)
        {
            return;
        }
        try
        {
            aieurm batch;
            lock (syncRoot)
            {
                batch = new aieurm(vobgou, currentProduct?.uqhewv, (from c in calls.Values
                    where c.vwywxv > 0
                    select c).ToList());
                calls.Clear();
            }
            batch.haffuc();
            IronSoftware.Logger.Log("Telemetry minimal sent " + batch.tqcwvc + ".", ConsoleColor.DarkYellow);
        }
        catch (Exception ex)
        {
            IronSoftware.Logger.Log("Telemetry minimal failed: " + ex.Message + ".", ConsoleColor.DarkYellow);
        }
    }

    private void StartSendTimer()
    {
        if (sendTimer == null)
        {
            // The due time equals the period, so the first tick comes one full interval after
            // starting.
            sendTimer = new Timer(OnSendTimer, null, sendInterval, sendInterval);
        }
    }

    private void StartStoreTimer()
    {
        if (storeTimer == null)
        {
            storeTimer = new Timer(OnStoreTimer, null, storeInterval, storeInterval);
        }
    }

    private async Task SendStoredBatchesAsync()
    {
        IronSoftware.Logger.Log("Telemetry performing scheduled minimal send.", ConsoleColor.DarkYellow);
        // Batches without an lmtkef list are skipped. The rest are sent one at a time, and each
        // batch that fails is handed to haffuj.
        List<aieurm> list = aieurg<aieurm>.hafftz();
        if (list.Count == 0)
        {
            return;
        }
        IEnumerator<aieurm> enumerator = list.Where((aieurm e) => e.lmtkef != null).GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                aieurm current = enumerator.Current;
                if (!(await SendBatchAsync(current).ConfigureAwait(continueOnCapturedContext: false)))
                {
                    current.haffuj();
                }
            }
        }
        finally
        {
            if (enumerator != null)
            {
                enumerator.Dispose();
            }
        }
    }

    private async Task<bool> SendBatchAsync(aieurm batch)
    {
        IronSoftware.Logger.Log("Performing scheduled minimal send for callbatch " + batch.tqcwvc + ".", ConsoleColor.DarkYellow);
        // A batch with no call list counts as sent, so it is never passed to haffuj.
        if (batch.lmtkef == null)
        {
            IronSoftware.Logger.Log("No calls to sent.", ConsoleColor.DarkYellow);
            return true;
        }
        try
        {
            // A new HttpClient is made per batch with the current timeout. The target URL is read
            // from the environment variable on every send, falling back to the default.
            string json = aieurb<aieurc>.geyeca(batch.lmtkef, false);
            using (HttpClient httpClient = new HttpClient())
            {
                httpClient.Timeout = vobgow;
                HttpContent content = new StringContent(json, Encoding.UTF8, "application/json");
                string text = Environment.GetEnvironmentVariable(ApiUrlVariable) ?? DefaultApiUrl;
                HttpResponseMessage httpResponseMessage = await httpClient.PostAsync(text, content).ConfigureAwait(continueOnCapturedContext: false);
                if (httpResponseMessage != null)
                {
                    IronSoftware.Logger.Log("API responded with code: " + $"{httpResponseMessage.StatusCode}", ConsoleColor.DarkYellow);
                }
                // A missing or non-success response returns false, as does any exception, a
                // timeout included. The exception message is passed to aieuqi.yqxiea with a map
                // from the default URL to a replacement phrase before logging.
                if (httpResponseMessage?.IsSuccessStatusCode != true)
                {
                    IronSoftware.Logger.Log("Telemetry minimal to API failed.", ConsoleColor.DarkYellow);
                    return false;
                }
                IronSoftware.Logger.Log("Telemetry minimal to API sent successfully.", ConsoleColor.DarkYellow);
                return true;
            }
        }
        catch (Exception ex)
        {
            string obj = aieuqi.yqxiea(ex.Message, new Dictionary<string, string>
            {
                [DefaultApiUrl] = "Telemetry minimal API is updated"
            });
            IronSoftware.Logger.Log("Telemetry minimal to API failed. " + obj + ".", ConsoleColor.DarkYellow);
            return false;
        }
    }
}
