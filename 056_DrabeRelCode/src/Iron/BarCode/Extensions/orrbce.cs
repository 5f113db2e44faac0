/*
 * Records calls to instrumented methods as usage entries, counts repeated calls, and periodically
 * hands them off as batches that are later posted over HTTP. A call to pwdrrd sets the key and
 * product, starts a send timer and a flush timer, and tries to send anything already queued;
 * pwdrre stops both timers and flushes once more. pwdrrf records nothing unless the send timer
 * exists, so recording only happens between those two calls. The usages dictionary is shared by
 * caller threads and timer callbacks, so every read or write of its entries goes through syncRoot.
 * Flush passes the current entries to an orrbch batch, and SendQueuedAsync posts the batches
 * returned by orrbek<orrbch>.usvuic one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using IronSoftware;
using System.Net.Http;
using System.Text;
using System.Text.Json.Serialization;
using DrabeRelCode;

// ReSharper disable InconsistentNaming
namespace Iron.BarCode.Extensions;

internal partial class orrbce : IDisposable
{
    /// <summary>
    /// Names an environment variable that SendAsync reads on each send; when it is set, its value
    /// replaces defaultEndpoint.
    /// </summary>
    private static readonly string endpointVariable;

    private static readonly string defaultEndpoint;
    private readonly object syncRoot = new();
    /// <summary>
    /// Keyed by the string from pwdrrg, so calls to the same method with the same reduced arguments
    /// share one entry and one counter.
    /// </summary>
    private readonly Dictionary<string, orrbea> usages = new();
    private Timer? sendTimer = null;
    private Timer? flushTimer = null;
    /// <summary>
    /// Both intervals are in milliseconds, as Timer expects; jgminc and jgminb expose them scaled
    /// by orrbkn.jcomog(98).
    /// </summary>
    private int sendInterval = orrbkn.jcomog(1100);
    private int flushInterval = orrbkn.jcomog(1101);
    private string currentKey = null;
    private orrash currentProduct = null;
    /// <summary>
    /// Static, so names added through jgmind are shared by every instance.
    /// </summary>
    private static string[] registeredNames = null;

    /// <summary>
    /// One static client is reused by all instances and sends, and its timeout applies to every
    /// post.
    /// </summary>
    private static readonly HttpClient httpClient = new HttpClient
    {
        Timeout = TimeSpan.FromSeconds(orrbkn.jcomoj(20))
    };

    public string jgmimz
    {
        get
        {
            return currentKey;
        }
        // Pushes the new key into every pending entry so that the entries already recorded are
        // batched under it; entries created later take it from the orrbea constructor in pwdrrf.
        set
        {
            lock (syncRoot)
            {
                foreach (orrbea usage in usages.Values)
                {
                    usage.xpjran = value;
                }
            }

            currentKey = value;
        }
    }

    public orrash jgmina
    {
        get
        {
            return currentProduct;
        }
        // A null product leaves both fields empty; otherwise the version comes from parsing the
        // FullName of uqotxo as an AssemblyName, and a missing version also becomes an empty
        // string.
        set
        {
            lock (syncRoot)
            {
                foreach (orrbea usage in usages.Values)
                {
                    usage.xpjram = value?.uqotxq ?? "";
                    usage.jaxfwx = (((object)value != null) ? 
                        new AssemblyName(value.uqotxo.FullName ?? "").Version?.ToString() : ""
                    ) ?? "";
                }
            }

            currentProduct = value;
        }
    }

    public decimal jgminb
    {
        get
        {
            return (decimal)flushInterval / orrbkn.jcomog(98);
        }
        // The int cast truncates. Before pwdrrd has run there is no timer, so only the stored
        // interval changes; afterwards the running timer is rescheduled with the new due time and
        // period.
        set
        {
            flushInterval = (int)(value * orrbkn.jcomog(98));
            flushTimer?.Change(flushInterval, flushInterval);
        }
    }

    public decimal jgminc
    {
        get
        {
            return (decimal)sendInterval / orrbkn.jcomog(98);
        }
        set
        {
            sendInterval = (int)(value * orrbkn.jcomog(98));
            sendTimer?.Change(sendInterval, sendInterval);
        }
    }

    /// <summary>
    /// Write-only. It validates the whole string before storing anything, then splits on the
    /// separator, trims each part, and merges the parts into registeredNames.
    /// </summary>
    public string jgmind { set {
        if (string.IsNullOrWhiteSpace(value)) {
            throw new ArgumentException(orrbkm.jcomod(65422));
        }
        // If any single character fails the letter-or-digit, separator and whitespace tests, the
        // whole value is rejected with an exception.
        if (value.Any(c => !char.IsLetterOrDigit(c) && c != orrbkn.jcomog(109) && (char.IsWhiteSpace(c) ? 1 : 0) == orrbkn.jcomog(1))) {
            throw new ArgumentException(orrbkm.jcomod(63587));
        }
        var names = value.Split(new[] { (char)orrbkn.jcomog(109) },
                                StringSplitOptions.RemoveEmptyEntries)
                            .Select(s => s.Trim());
        // Merging through a HashSet drops duplicates, but the order of registeredNames is not
        // kept.
        var set = new HashSet<string>(registeredNames ?? Array.Empty<string>());
        foreach (var n in names) set.Add(n);
        registeredNames = set.ToArray();
    } }

    public orrbce()
    {
    }

    static orrbce()
    {
        endpointVariable = orrbkm.jcomod(63774);
        string[] array2 = new string[orrbkn.jcomog(2)];
        array2[orrbkn.jcomog(1)] = orrbkm.jcomod(63998);
        registeredNames = array2;
        defaultEndpoint = orrbkm.jcomod(63946);
    }

    /// <summary>
    /// The key and product are set before the timers start, so entries recorded afterwards carry
    /// them. The send is started without being awaited, so errors inside it are not seen here.
    /// </summary>
    public void pwdrrd(string newKey, orrash newProduct)
    {
        jgmimz = newKey;
        jgmina = newProduct;
        StartSendTimer();
        StartFlushTimer();
        _ = SendQueuedAsync();
    }

    /// <summary>
    /// Safe to call more than once because of the null checks. Clearing sendTimer also makes pwdrrf
    /// stop recording before the final Flush.
    /// </summary>
    public void pwdrre()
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

    /// <summary>
    /// Arguments are matched to parameters by position, so the caller must pass them in the same
    /// order as the method declares them.
    /// </summary>
    public void pwdrrf(MethodBase method, params object[] arguments)
    {
        if (sendTimer == null)
        {
            return;
        }

        string text = GetMethodName(method);
        Dictionary<string, object> dictionary = pwdrrl(method, arguments);
        string text2 = pwdrrg(text, dictionary);
        lock (syncRoot)
        {
            if (usages.TryGetValue(text2, out orrbea usage))
            {
                // A repeat call only raises the counter; the parameters stored when the entry was
                // first created are kept.
                usage.xpjrap += orrbkn.jcomog(2);
            }
            else
            {
                usages.Add(text2, new orrbea(jgmimz, text, jgmina, dictionary));
            }
        }
    }

    /// <summary>
    /// With no parameters the key is the bare method name. Otherwise each key/value pair is
    /// appended; enum names, already reduced, are kept and other values are reduced by pwdrro.
    /// </summary>
    public string pwdrrg(string name, Dictionary<string, object> parameters)
    {
        if (parameters == null || parameters.Count == 0)
        {
            return name;
        }

        string str = orrbkm.jcomod(63583);
        // Strings are written as they are here, while pwdrrl has already reduced them through
        // pwdrro, so keys built from raw strings may not match recorded ones.
        var str2 = string.Join(str, parameters.Select(it => string.Format(orrbkm.jcomod(64097), (object)it.Key, it.Value is string ? it.Value : orrbce.pwdrro(it.Value))));
        return name + orrbkm.jcomod(63583) + str2;
    }

    /// <summary>
    /// Returns the count for a method name and parameter set, or a fixed fallback when nothing was
    /// recorded. The parameters must be reduced the same way pwdrrf reduces them for the key to
    /// match.
    /// </summary>
    public int pwdrrh(string name, Dictionary<string, object> parameters = null)
    {
        string key = pwdrrg(name, parameters);
        lock (syncRoot)
        {
            if (usages.TryGetValue(key, out orrbea usage))
            {
                return usage.xpjrap;
            }

            return orrbkn.jcomog(1);
        }
    }

    public void Dispose()
    {
        pwdrre();
    }

    private void StartSendTimer()
    {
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
        return method.DeclaringType.FullName + orrbkm.jcomod(63581) + method.Name;
    }

    /// <summary>
    /// Arguments that are missing or null add no entry. When pwdrrm accepts a parameter's type, the
    /// argument's properties are added in place of the argument itself; any other argument is
    /// reduced by pwdrro.
    /// </summary>
    public Dictionary<string, object> pwdrrl(MethodBase method, params object[] arguments)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        ParameterInfo[] parameters = method.GetParameters();
        for (int i = orrbkn.jcomog(1); i < parameters.Length; i += orrbkn.jcomog(2))
        {
            ParameterInfo parameterInfo = parameters[i];
            Type parameterType = parameterInfo.ParameterType;
            // If fewer arguments than parameters are passed, the remaining parameters read as null
            // and are skipped.
            var argument = ((arguments == null || i >= arguments.Length) ? null : arguments[i]);
            string name = parameterInfo.Name;
            if (argument != null)
            {
                if (pwdrrm(parameterType))
                {
                    AddProperties(parameterType, argument, dictionary, name);
                }
                else
                {
                    dictionary[name] = pwdrro(argument);
                }
            }
        }

        return dictionary;
    }

    /// <summary>
    /// Keys are merged flat, so a property name that matches another parameter's key overwrites
    /// that key.
    /// </summary>
    private static void AddProperties(Type type, object instance, Dictionary<string, object> target, string name)
    {
        Dictionary<string, object> dictionary = pwdrrp(type, instance, name);
        foreach (KeyValuePair<string, object> keyValuePair in dictionary)
        {
            target[keyValuePair.Key] = keyValuePair.Value;
        }
    }

    /// <summary>
    /// Keeps only coarse facts about a value: booleans as they are, enums by name, arrays and
    /// dictionaries by comparing their count, other sequences by whether they yield an item, and
    /// anything else as a constant. A string is enumerable, so it reduces to whether it has any
    /// characters. For example, an empty List&lt;int&gt; yields false from MoveNext and one holding
    /// an item yields true.
    /// </summary>
    public static object pwdrro(object value)
    {
        if (value == null)
        {
            return orrbkn.jcomog(1) != 0;
        }

        if (value is bool)
        {
            return value;
        }

        var obj = value as Enum;
        if (obj != null)
        {
            return obj.ToString();
        }

        var array2 = value as Array;
        if (array2 != null)
        {
            return array2.Length > orrbkn.jcomog(1);
        }

        var dictionary = value as System.Collections.IDictionary;
        if (dictionary != null)
        {
            return dictionary.Count > orrbkn.jcomog(1);
        }

        var enumerable = value as System.Collections.IEnumerable;
        if (enumerable != null)
        {
            return enumerable.GetEnumerator().MoveNext();
        }

        return orrbkn.jcomog(2) != 0;
    }

    /// <summary>
    /// A null instance gives an empty dictionary. Each included property is named by its JSON
    /// attributes and has its value reduced by pwdrro.
    /// </summary>
    public static Dictionary<string, object> pwdrrp(Type type, object instance, string name = null)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        if (instance != null)
        {
            try
            {
                // Indexed properties and getters that throw both land in the catch, because
                // GetValue is called without index arguments.
                PropertyInfo[] properties = type.GetProperties();
                for (int i = orrbkn.jcomog(1); i < properties.Length; i += orrbkn.jcomog(2))
                {
                    PropertyInfo propertyInfo = properties[i];
                    if (IsIncluded(propertyInfo))
                    {
                        string key = GetPropertyName(propertyInfo);
                        object value = GetPropertyValue(propertyInfo, instance);
                        dictionary[key] = value;
                    }
                }
            }
            catch (Exception ex)
            {
                string[] array = new string[orrbkn.jcomog(5)];
                array[orrbkn.jcomog(1)] = orrbkm.jcomod(63723);
                array[orrbkn.jcomog(2)] = type.FullName;
                array[orrbkn.jcomog(0)] = orrbkm.jcomod(63682);
                array[orrbkn.jcomog(3)] = ex.Message;
                array[orrbkn.jcomog(4)] = orrbkm.jcomod(63671);
                Logger.Log(string.Concat(array), (ConsoleColor)orrbkn.jcomog(81));
                // Any properties read before the failure are discarded, leaving one entry named
                // after the parameter, or after the type when no name was given.
                dictionary = new Dictionary<string, object>();
                Dictionary<string, object> dictionary2 = dictionary;
                string text = name;
                if (text == null)
                {
                    text = type.Name;
                }

                dictionary2[text] = orrbkn.jcomog(2) != 0;
            }
        }

        return dictionary;
    }

    private static bool IsIncluded(PropertyInfo property)
    {
        // A property is excluded when it has either the System.Text.Json ignore attribute or the
        // Newtonsoft.Json.epv attribute.
        return (property.GetCustomAttribute<JsonIgnoreAttribute>() == null)
               && property.GetCustomAttribute<Newtonsoft.Json.epv>() == null;
    }

    private static string GetPropertyName(PropertyInfo property)
    {
        JsonPropertyNameAttribute jsonPropertyNameAttribute = property.GetCustomAttribute<JsonPropertyNameAttribute>();
        Newtonsoft.Json.eqa jsonPropertyAttribute = property.GetCustomAttribute<Newtonsoft.Json.eqa>();
        // The System.Text.Json name is used first, then the PropertyName from the eqa attribute,
        // and finally the CLR property name.
        return jsonPropertyNameAttribute?.Name ?? jsonPropertyAttribute?.PropertyName ?? property.Name;
    }

    private static object GetPropertyValue(PropertyInfo property, object instance)
    {
        if (instance == null)
        {
            return orrbkn.jcomog(1) != 0;
        }

        return orrbce.pwdrro(property.GetValue(instance));
    }

    private void OnFlushTimer(object state)
    {
        Flush();
    }

    private void OnSendTimer(object state)
    {
        _ = SendQueuedAsync();
    }

    /// <summary>
    /// Count is read without the lock, only as a cheap early exit; the snapshot and the clear are
    /// done together under the lock.
    /// </summary>
    private void Flush()
    {
        if (usages.Count == 0)
        {
            return;
        }

        try
        {
            orrbch batch;
            lock (syncRoot)
            {
                // Only entries whose counter is above the threshold enter the batch, but every
                // entry is cleared, so the others are dropped.
                batch = new orrbch(jgmimz, currentProduct?.uqotxq, usages.Values.Where(it => it.xpjrap > orrbkn.jcomog(1)).ToList());
                usages.Clear();
            }

            // Runs outside the lock so that pwdrrf is not blocked. If it throws, the entries are
            // already cleared and are lost; the error is only logged.
            batch.usvuif();
        }
        catch (Exception ex)
        {
            Logger.Log(orrbkm.jcomod(63633) + ex.Message + orrbkm.jcomod(63790), (ConsoleColor)orrbkn.jcomog(81));
        }
    }

    private async Task SendQueuedAsync()
    {
        List<orrbch> list = orrbek<orrbch>.usvuic();
        if (list.Count == 0)
        {
            return;
        }

        Logger.Log(orrbkm.jcomod(55260), (ConsoleColor)orrbkn.jcomog(81));
        // Batches with no mcmtex payload are skipped. Batches are sent one after another, and only
        // those reported as sent are passed to usvuim.
        foreach (orrbch batch in list.Where(it => it.mcmtex != null))
        {
            bool sent = await SendAsync(batch).ConfigureAwait(orrbkn.jcomog(1) != 0);
            if (sent)
            {
                batch.usvuim();
            }
        }
    }

    /// <summary>
    /// Never throws. Both a non-success status and any exception are logged and lead to the same
    /// result.
    /// </summary>
    private async Task<bool> SendAsync(orrbch batch)
    {
        if (batch.mcmtex == null)
        {
            Logger.Log(orrbkm.jcomod(53441), (ConsoleColor)orrbkn.jcomog(81));
            return orrbkn.jcomog(2) != 0;
        }

        try
        {
            // The payload is serialized by orrbdz and posted as UTF-8 text with the content type
            // from jcomod.
            string text = orrbdz<orrbea>.vdbwjg(batch.mcmtex, orrbkn.jcomog(1) != 0);
            var content = new StringContent(text, Encoding.UTF8, orrbkm.jcomod(53611));
            string text2 = Environment.GetEnvironmentVariable(orrbce.endpointVariable);
            string text3 = text2 ?? orrbce.defaultEndpoint;
            HttpResponseMessage response = await orrbce.httpClient.PostAsync(text3, content).ConfigureAwait(orrbkn.jcomog(1) != 0);
            if (!response.IsSuccessStatusCode)
            {
                Logger.Log(orrbkm.jcomod(53624), (ConsoleColor)orrbkn.jcomog(81));
                return orrbkn.jcomog(1) != 0;
            }

            return orrbkn.jcomog(2) != 0;
        }
        catch (Exception ex)
        {
            // The exception message is passed through orrbcy.sjykdd with a dictionary keyed by
            // defaultEndpoint before it is logged.
            string data = orrbcy.sjykdd(ex.Message, new Dictionary<string, string> { { orrbce.defaultEndpoint, orrbkm.jcomod(53548) } });
            Logger.Log(orrbkm.jcomod(53553) + data + orrbkm.jcomod(53700), (ConsoleColor)orrbkn.jcomog(81));
            return orrbkn.jcomog(1) != 0;
        }
    }
}
