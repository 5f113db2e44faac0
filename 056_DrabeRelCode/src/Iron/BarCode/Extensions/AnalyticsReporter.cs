/*
 * Counts calls to instrumented methods, keyed by method name plus a summary of their arguments,
 * and periodically posts those counts over HTTP. Track records into a locked dictionary. A flush
 * timer moves the nonzero counts into an lkfrvd snapshot, clears the dictionary and hands the
 * snapshot to mxfcol. A separate send timer fetches pending snapshots through lkfrww and posts
 * each one as JSON. Start must run before Track has any effect, and Stop or Dispose cancels both
 * timers and performs a final flush.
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


namespace Iron.BarCode.Extensions;

//not meant to be visible by developer
internal partial class AnalyticsReporter : IDisposable
{
	private readonly object syncRoot = new object();
	/// <summary>
	/// Keyed by the string from BuildKey, so one entry exists per distinct method-and-argument
	/// combination; every access in this class except Flush's first count check holds syncRoot.
	/// </summary>
	private readonly Dictionary<string, lkfrwp> metrics = new Dictionary<string, lkfrwp>();
	private Timer sendTimer;
	private Timer flushTimer;
	/// <summary>
	/// Acts as a 0/1 gate that SendPendingAsync flips with Interlocked so overlapping timer ticks
	/// never send concurrently.
	/// </summary>
	private int sending;
	private string clientId;
	private lkfrld product;
	private int sendIntervalMs = 1000;
	private int flushIntervalMs = 1000;
	private static readonly string EndpointVariableName;
	private static readonly string DefaultEndpoint;
	/// <summary>
	/// Static, so the merged flag set is shared by every reporter instance in the process.
	/// </summary>
	private static string[] flags;
	private static readonly HttpClient httpClient;

	public string ClientId
	{
		get
		{
			return clientId;
		}
		set
		{
			// Existing metrics are rewritten so entries created before the change carry the new id
			// in the next snapshot.
			lock (syncRoot)
			{
				foreach (lkfrwp metric in metrics.Values)
				{
					metric.wswbyb = value;
				}
			}
			clientId = value;
		}
	}

	public lkfrld Product
	{
		get
		{
			return product;
		}
		set
		{
			lock (syncRoot)
			{
				foreach (lkfrwp metric in metrics.Values)
				{
					metric.tiddah = ((value != null) ? value.ypdsko : null) ?? "";
					// The version comes from parsing ypdskm.FullName as an assembly name; a null
					// product or a name without a version yields an empty string.
					metric.qeeucx = ((value != null) ? (new AssemblyName(value.ypdskm.FullName ?? "")).Version?.ToString() : null) ?? "";
				}
			}
			product = value;
		}
	}

	public decimal FlushIntervalSeconds
	{
		get
		{
			return (decimal)flushIntervalMs / 1000m;
		}
		set
		{
			// The cast truncates toward zero, so 1.5 gives 1500 ms and 0.0004 gives 0 ms.
			flushIntervalMs = (int)(value * 1000m);
			if (flushTimer != null)
			{
				flushTimer.Change(flushIntervalMs, flushIntervalMs);
			}
		}
	}

	public decimal SendIntervalSeconds
	{
		get
		{
			return (decimal)sendIntervalMs / 1000m;
		}
		set
		{
			sendIntervalMs = (int)(value * 1000m);
			if (sendTimer != null)
			{
				sendTimer.Change(sendIntervalMs, sendIntervalMs);
			}
		}
	}

	public string Flags
	{
		set
		{
			if (string.IsNullOrWhiteSpace(value))
			{
				throw new ArgumentException("Flag value cannot be empty or null.");
			}
			if (value.Any((char c) => !char.IsLetterOrDigit(c) && c != ',' && !char.IsWhiteSpace(c)))
			{
				throw new ArgumentException("Flag value contains invalid characters. Please use only letters, numbers, spaces and underscores.");
			}
			// Entries are split on commas and trimmed, so "a, b,,a" yields "a", "b", "a", and the
			// set below collapses the duplicate.
			IEnumerable<string> newFlags = from f in value.Split(new char[1] { ',' }, StringSplitOptions.RemoveEmptyEntries)
				select f.Trim();
			// New flags are merged into the existing set rather than replacing it.
			HashSet<string> hashSet = new HashSet<string>(flags ?? Array.Empty<string>());
			foreach (string flag in newFlags)
			{
				hashSet.Add(flag);
			}
			flags = hashSet.ToArray();
		}
	}

	static AnalyticsReporter()
	{
		EndpointVariableName = "IRONSOFT_TELEMETRY_ENDPOINT";
		DefaultEndpoint = "https://portal.vendor.example/api/report-usage";
		// One client is shared by all sends, and a request longer than three seconds fails and
		// counts as an unsuccessful send.
		httpClient = new HttpClient
		{
			Timeout = TimeSpan.FromSeconds(3.0)
		};
		flags = new string[1] { "Telemetry.IsDisabled" };
	}

	public void Start(string clientId, lkfrld product)
	{
		// Client and product are set before the timers start so metrics created by the first Track
		// calls already carry them.
		ClientId = clientId;
		Product = product;
		StartFlushTimer();
		StartSendTimer();
		// Sends anything already pending right away instead of waiting a full send interval; the
		// task is not awaited.
		SendPendingAsync();
	}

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
		// A final flush keeps counts recorded since the last flush-timer tick from being lost.
		Flush();
	}

	public void Track(MethodBase method, params object[] args)
	{
		// A null send timer means Start has not run or Stop has, so the call is ignored.
		if (sendTimer == null)
		{
			return;
		}
		string methodName = GetMethodName(method);
		Dictionary<string, object> arguments = CaptureArguments(method, args);
		string key = BuildKey(methodName, arguments);
		lock (syncRoot)
		{
			// Repeat calls with the same key only bump tiddak; the first call creates the entry.
			if (metrics.TryGetValue(key, out lkfrwp metric))
			{
				metric.tiddak++;
				return;
			}
			metrics.Add(key, new lkfrwp(ClientId, methodName, Product, arguments));
		}
	}

	public string BuildKey(string methodName, Dictionary<string, object> arguments)
	{
		if (arguments == null || arguments.Count == 0)
		{
			return methodName;
		}
		string separator = "";
		// Non-string values are reduced by Summarize, so a key might read
		// "Ns.Reader.Readwidth==truemode==Fast" with no separator between parts.
		string text = string.Join(separator, arguments.Select((KeyValuePair<string, object> kvp) => $"{kvp.Key}=={(kvp.Value is string ? kvp.Value : Summarize(kvp.Value))}"));
		return methodName + separator + text;
	}

	public int GetCount(string methodName, Dictionary<string, object> arguments = null)
	{
		string key = BuildKey(methodName, arguments);
		lock (syncRoot)
		{
			// Unseen keys report 0 rather than throwing.
			if (metrics.TryGetValue(key, out var value))
			{
				return value.tiddak;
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
		return method.DeclaringType.FullName + "." + method.Name;
	}

	public Dictionary<string, object> CaptureArguments(MethodBase method, params object[] args)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		ParameterInfo[] parameters = method.GetParameters();
		for (int i = 0; i < parameters.Length; i++)
		{
			ParameterInfo parameter = parameters[i];
			Type type = parameter.ParameterType;
			string name = parameter.Name;
			// Arguments are matched to parameters by position; missing or null arguments are
			// skipped and leave no entry.
			object value = (args != null && i < args.Length) ? args[i] : null;
			if (value != null)
			{
				// When bwglsg accepts the type, the argument's properties are flattened into this
				// dictionary, and a property name equal to another parameter's name overwrites
				// that entry.
				if (bwglsg(type))
				{
					MergeProperties(type, value, dictionary, name);
				}
				else
				{
					// Strings also pass through Summarize, so "abc" records true and "" records
					// false.
					dictionary[name] = Summarize(value);
				}
			}
		}
		return dictionary;
	}

	private static void MergeProperties(Type type, object instance, Dictionary<string, object> target, string name)
	{
		Dictionary<string, object> dictionary = CaptureProperties(type, instance, name);
		foreach (KeyValuePair<string, object> item in dictionary)
		{
			target[item.Key] = item.Value;
		}
	}

	public static object Summarize(object value)
	{
		if (value == null)
		{
			// Null summarizes as false, so absent values and empty collections look alike in the
			// key.
			return false;
		}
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
			return array.Length > 0;
		}
		if (value is IDictionary dictionary)
		{
			return dictionary.Count > 0;
		}
		if (value is IEnumerable enumerable)
		{
			// Only the first element is requested, so a lazy sequence is not enumerated further.
			return enumerable.GetEnumerator().MoveNext();
		}
		return true;
	}

	public static Dictionary<string, object> CaptureProperties(Type type, object instance, string name = null)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		if (instance == null)
		{
			return dictionary;
		}
		try
		{
			PropertyInfo[] properties = type.GetProperties();
			for (int i = 0; i < properties.Length; i++)
			{
				PropertyInfo property = properties[i];
				if (IsIncluded(property))
				{
					string propertyName = GetPropertyName(property);
					object propertyValue = GetPropertyValue(property, instance);
					dictionary[propertyName] = propertyValue;
				}
			}
		}
		catch (Exception ex)
		{
			IronSoftware.Logger.Log("Error capturing object properties for type " + type.FullName + ": " + ex.Message);
			// Any failure discards partial results and records a single true entry under the
			// parameter name, or the type name when none is given.
			dictionary = new Dictionary<string, object>();
			dictionary[name ?? type.Name] = true;
		}
		return dictionary;
	}

	private static bool IsIncluded(PropertyInfo property)
	{
		// A property is dropped if it carries either JsonIgnoreAttribute or Newtonsoft.Json.blz.
		if (property.GetCustomAttribute<JsonIgnoreAttribute>() == null)
		{
			return property.GetCustomAttribute<Newtonsoft.Json.blz>() == null;
		}
		return false;
	}

	private static string GetPropertyName(PropertyInfo property)
	{
		JsonPropertyNameAttribute customAttribute = property.GetCustomAttribute<JsonPropertyNameAttribute>();
		Newtonsoft.Json.bme customAttribute2 = property.GetCustomAttribute<Newtonsoft.Json.bme>();
		// The System.Text.Json name wins, then Newtonsoft.Json.bme's PropertyName, then the CLR
		// property name.
		return (customAttribute?.Name) ?? customAttribute2?.PropertyName ?? property.Name;
	}

	private static object GetPropertyValue(PropertyInfo property, object instance)
	{
		if (instance == null)
		{
			return false;
		}
		return Summarize(property.GetValue(instance));
	}

	private void OnFlushTimer(object state)
	{
		Flush();
	}

	private void OnSendTimer(object state)
	{
		SendPendingAsync();
	}

	private void Flush()
	{
		if (metrics.Count == 0)
		{
			return;
		}
		try
		{
			lkfrvd snapshot;
			lock (syncRoot)
			{
				// Metrics whose tiddak is not above zero are left out, and the dictionary is
				// cleared inside the same lock so no Track call lands between the copy and the
				// clear.
				snapshot = new lkfrvd(ClientId, product?.ypdsko, metrics.Values.Where((lkfrwp m) => m.tiddak > 0).ToList());
				metrics.Clear();
			}
			snapshot.mxfcol();
		}
		catch (Exception ex)
		{
			IronSoftware.Logger.Log("[FATAL] AnalyticsReporter: Failed to prepare snapshot with " + ex.Message);
		}
	}

	private async Task SendPendingAsync()
	{
		// Returns immediately if another send is in progress; the finally block reopens the gate
		// even when an exception occurs.
		if (Interlocked.CompareExchange(ref sending, 1, 0) != 0)
		{
			return;
		}
		try
		{
			List<lkfrvd> pending = lkfrww<lkfrvd>.mxfcoi();
			if (pending.Count == 0)
			{
				return;
			}
			IronSoftware.Logger.Log("Sending pending analytics data");
			foreach (lkfrvd snapshot in pending.Where((lkfrvd m) => m.eoklar != null))
			{
				// mxfcos runs only after a successful post, so failed snapshots remain pending for
				// a later tick.
				if (await SendAsync(snapshot).ConfigureAwait(false))
				{
					snapshot.mxfcos();
				}
			}
		}
		finally
		{
			Interlocked.Exchange(ref sending, 0);
		}
	}

	private async Task<bool> SendAsync(lkfrvd snapshot)
	{
		if (snapshot.eoklar == null)
		{
			IronSoftware.Logger.Log("No analytics data to send, skipping");
			return true;
		}
		try
		{
			string json = lkfrwo<lkfrwp>.etsflk(snapshot.eoklar, false);
			HttpContent content = new StringContent(json, Encoding.UTF8, "application/json");
			// The environment variable, when set, overrides the built-in endpoint on every send.
			string requestUri = Environment.GetEnvironmentVariable(EndpointVariableName) ?? DefaultEndpoint;
			HttpResponseMessage response = await httpClient.PostAsync(requestUri, content).ConfigureAwait(false);
			if (!response.IsSuccessStatusCode)
			{
				IronSoftware.Logger.Log("Analytics data sent: false");
				return false;
			}
			return true;
		}
		catch (Exception ex)
		{
			// The exception message is passed to lkfrvt.pyfcse along with a mapping from the
			// default endpoint to the class name before logging.
			string details = lkfrvt.pyfcse(ex.Message, new Dictionary<string, string>
			{
				{ DefaultEndpoint, "AnalyticsReporter" }
			});
			IronSoftware.Logger.Log("Analytics failed: sameDetails:" + details + ":)");
			return false;
		}
	}
}
