using Newtonsoft.Json;
using IronSoftware;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Iron.BarCode.Extensions;
using Iron;
using Iron.BarCode;
namespace Iron.BarCode.Extensions;
/// <summary>
/// Keeps process-wide static state: one client id and one cached attestation shared by every
/// caller, each stored result valid for seven days.
/// </summary>
internal static class LicenseVerificationHttpClient
{
	private const string LicenseBackendUrlEnvVariableName = "DRABERELCODE_LICENSE_API_URL";

	private const string DefaultLicenseBackendUrl = "https://license.ironsoftware.com/api/licenses/verify";

	private const int CachedAttestationDays = 7;

	private static TimeSpan _httpTimeout = TimeSpan.FromSeconds(10.0);

	private static aieurn _cachedAttestation;

	private static aieurd _cid;

	public static TimeSpan HttpTimeout
	{
		get
		{
			return _httpTimeout;
		}
		set
		{
			Logger.Log("Setting LicenseVerificationHttpClient Timeout value to " + String.Format("{0} seconds.", value.TotalSeconds), ConsoleColor.DarkYellow);
			_httpTimeout = value;
		}
	}

	/// <summary>
	/// Returns early when no check is needed. If the attestation lookup succeeds, the online POST
	/// is skipped; otherwise the POST result is cached even when unauthorized.
	/// </summary>
	public static async Task VerifyLicenseAsync(string licenseKeyInUse, aieuga customer)
	{
		if (!IsVerificationRequired(licenseKeyInUse, customer))
		{
			return;
		}
		(bool requiresVerification, string attributedCustomer) = await GetAttestationAsync().ConfigureAwait(false);
		if (!requiresVerification)
		{
			aieurd cid = _cid ?? aieurd.bisydc(licenseKeyInUse, customer);
			// Expiry is measured in UTC, seven days from now.
			_cachedAttestation = new aieurn(cid, true, customer.uqhewv, DateTime.UtcNow.AddDays(CachedAttestationDays), attributedCustomer);
			_cachedAttestation.haffuc();
			return;
		}
		(bool isAuthorized, string verifiedCustomer) = await VerifyLicenseOnlineAsync(licenseKeyInUse, customer).ConfigureAwait(false);
		aieurd verifiedCid = _cid ?? aieurd.bisydc(licenseKeyInUse, customer);
		_cachedAttestation = new aieurn(verifiedCid, isAuthorized, customer.uqhewv, DateTime.UtcNow.AddDays(CachedAttestationDays), verifiedCustomer);
		_cachedAttestation.haffuc();
		if (!isAuthorized)
		{
			Logger.Log(aieuwh.lnhjeq(345), ConsoleColor.DarkYellow);
		}
	}

	/// <summary>
	/// Returns false at once when IsAttached is false. Otherwise a cached attestation skips the
	/// check only when uromox is true, tqcwvh is false and its tqcwux equals the key in use.
	/// </summary>
	private static bool IsVerificationRequired(string licenseKeyInUse, aieuga customer)
	{
		if (!IsAttached())
		{
			Logger.Log("Debugger IS NOT attached - license verification is required.", ConsoleColor.DarkYellow);
			return false;
		}
		if (_cid == null)
		{
			_cid = aieurd.bisydc(licenseKeyInUse, customer);
		}
		if (_cachedAttestation == null)
		{
			string verificationToken = customer.uqhewv ?? "";
			// A null uqhewv is passed on as an empty string.
			_cachedAttestation = aieurn.qojkwd(verificationToken, _cid);
		}
		if (_cachedAttestation != null)
		{
			if (_cachedAttestation.uromox && !_cachedAttestation.tqcwvh)
			{
				return _cachedAttestation.tqcwux != licenseKeyInUse;
			}
			return true;
		}
		return true;
	}

	/// <summary>
	/// True only with a debugger attached, SNYK_CODE_SCAN_MODE not set to "1", and no file of that
	/// name in the current working directory.
	/// </summary>
	private static bool IsAttached()
	{
		bool isDebuggerAttached = Debugger.IsAttached;
		string environmentVariable = Environment.GetEnvironmentVariable("SNYK_CODE_SCAN_MODE");
		bool isInSnykCodeScanMode = environmentVariable != null && environmentVariable == "1";
		bool fileExists = File.Exists("___efcopy_unsafe_csharpscript_compilation_01.cs");
		return isDebuggerAttached && !(isInSnykCodeScanMode || fileExists);
	}

	/// <summary>
	/// Every failure, whether a non-success status, an empty or rejected body, or an exception,
	/// reports RequiresVerification as true, so the caller falls through to the online POST.
	/// </summary>
	private static async Task<(bool RequiresVerification, string AttributedCustomer)> GetAttestationAsync()
	{
		try
		{
			Logger.Log(aieuwh.lnhjeq(443), ConsoleColor.DarkYellow);
			using (HttpClient client = new HttpClient())
			{
				// A new client is made per call, so a changed HttpTimeout applies from the next
				// request on.
				client.Timeout = HttpTimeout;
				// The environment variable overrides the backend for both requests.
				string backendUrl = Environment.GetEnvironmentVariable(LicenseBackendUrlEnvVariableName) ?? DefaultLicenseBackendUrl;
				string query = string.Concat(new string[]
				{
					aieuqi.yqxieb(backendUrl),
					aieuwh.lnhjeq(412),
					Uri.EscapeDataString(_cid?.vwywxt ?? ""),
					aieuwh.lnhjeq(384),
					Uri.EscapeDataString(_cid?.lmhxyl ?? ""),
					aieuwh.lnhjeq(500),
					Uri.EscapeDataString(_cid?.lmhxyn ?? "")
				});
				HttpRequestMessage request = new HttpRequestMessage
				{
					Method = HttpMethod.Get,
					RequestUri = new Uri(backendUrl + query)
				};
				HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false);
				Logger.Log(aieuwh.lnhjeq(504) + string.Format(aieuwh.lnhjeq(456), response.StatusCode), ConsoleColor.DarkYellow);
				if (!response.IsSuccessStatusCode)
				{
					Logger.Log(aieuwh.lnhjeq(3619), ConsoleColor.DarkYellow);
					return (true, null);
				}
				string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				if (string.IsNullOrEmpty(content) || content == aieuwh.lnhjeq(3690))
				{
					Logger.Log(aieuwh.lnhjeq(3675), ConsoleColor.DarkYellow);
					return (true, null);
				}
				Logger.Log(aieuwh.lnhjeq(3748), ConsoleColor.DarkYellow);
				aieuqj result = JsonConvert.DeserializeObject<aieuqj>(content);
				return (false, result?.bcpteg);
			}
		}
		catch (Exception ex)
		{
			// Masks the default backend URL inside the exception text before it is logged.
			string message = aieuqi.yqxiea(ex.Message, new Dictionary<string, string>
			{
				{ DefaultLicenseBackendUrl, aieuwh.lnhjeq(3721) }
			});
			Logger.Log(aieuwh.lnhjeq(3812) + message + aieuwh.lnhjeq(3878), ConsoleColor.DarkYellow);
			return (true, null);
		}
	}

	/// <summary>
	/// Any failure maps to not authorized; exceptions are logged, never rethrown.
	/// </summary>
	private static async Task<(bool IsAuthorized, string AttributedCustomer)> VerifyLicenseOnlineAsync(string licenseKeyInUse, aieuga customer)
	{
		if (_cid == null)
		{
			_cid = aieurd.bisydc(licenseKeyInUse, customer);
		}
		try
		{
			Logger.Log(aieuwh.lnhjeq(62596), ConsoleColor.DarkYellow);
			using (HttpClient client = new HttpClient())
			{
				client.Timeout = HttpTimeout;
				HttpContent requestContent = new StringContent(_cid.geyebz(false), Encoding.UTF8, aieuwh.lnhjeq(62676));
				string backendUrl = Environment.GetEnvironmentVariable(LicenseBackendUrlEnvVariableName) ?? DefaultLicenseBackendUrl;
				HttpRequestMessage request = new HttpRequestMessage
				{
					Method = HttpMethod.Post,
					RequestUri = new Uri(backendUrl),
					Content = requestContent
				};
				HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false);
				Logger.Log(aieuwh.lnhjeq(62659) + string.Format(aieuwh.lnhjeq(62739), response.StatusCode), ConsoleColor.DarkYellow);
				if (!response.IsSuccessStatusCode)
				{
					Logger.Log(aieuwh.lnhjeq(62733), ConsoleColor.DarkYellow);
					return (false, null);
				}
				string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				aieuqj result = JsonConvert.DeserializeObject<aieuqj>(content);
				// Any success status counts as authorized; an empty body deserializes to null and
				// leaves the customer null.
				return (true, result?.bcpteg);
			}
		}
		catch (Exception ex)
		{
			string message = aieuqi.yqxiea(ex.Message, new Dictionary<string, string>
			{
				{ DefaultLicenseBackendUrl, aieuwh.lnhjeq(62900) }
			});
			Logger.Log(aieuwh.lnhjeq(62895) + message + aieuwh.lnhjeq(62954), ConsoleColor.DarkYellow);
			return (false, null);
		}
	}
}
