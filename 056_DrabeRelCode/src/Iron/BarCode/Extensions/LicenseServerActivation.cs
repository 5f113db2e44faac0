/*
 * Activates a license key against a remote server and keeps the outcome in static state.
 * ActivateAsync first asks ShouldContactServer whether a request is needed. It then tries a GET
 * lookup through RetrieveLicenseKeyAsync and falls back to a POST through ActivateLicenseKeyAsync
 * only when the lookup finds nothing. Either path builds a new dobufg record that expires
 * licenseValidityDays from now and calls xjkbaj on it. The static fields licenseRequest and
 * cachedLicense are filled lazily and shared by all three methods. Failures inside the requests
 * are logged and returned as a false result instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using IronSoftware;

namespace Iron.BarCode.Extensions;

internal static partial class LicenseServerActivation
{
    /// <summary>
    /// These are set once in the static constructor. The environment variable named by
    /// endpointVariableName is read again on every request, so setting it at runtime redirects
    /// later calls, with defaultEndpoint as the fallback.
    /// </summary>
    private static readonly string endpointVariableName;
    private static readonly string defaultEndpoint;

    /// <summary>
    /// Also serves as the HttpClient timeout for both requests, and starts at 30 seconds.
    /// </summary>
    private static TimeSpan retryInterval;
    public static TimeSpan RetryInterval
    {
        get => retryInterval;
        // Each assignment is logged in seconds before it takes effect, for example "30 seconds"
        // for the default.
        set
        {
            Logger.Log("Registration retry interval is being updated to: " + string.Format("{0} seconds", value.TotalSeconds), ConsoleColor.DarkYellow);
            retryInterval = value;
        }
    }

    /// <summary>
    /// Replaced after every activation attempt; ShouldContactServer seeds it from dobufg.upohdr
    /// while it is still null.
    /// </summary>
    private static dobufg cachedLicense;
    /// <summary>
    /// Built from the first key and settings seen and then reused, so later calls with a different
    /// key still send the first request data.
    /// </summary>
    private static dobugp licenseRequest;
    /// <summary>
    /// Days added to the current UTC time to give each new record its expiry, 7 by default.
    /// </summary>
    private static readonly int licenseValidityDays;

    public static async Task ActivateAsync(string licenseKey, dobtvg settings)
    {
        if (!ShouldContactServer(licenseKey, settings))
        {
            return;
        }
        // When the GET lookup returns a serial, the record is created with true and the POST
        // activation is skipped.
        bool found;
        string serial;
        (found, serial) = await RetrieveLicenseKeyAsync().ConfigureAwait(continueOnCapturedContext: false);
        if (found)
        {
            cachedLicense = new dobufg(licenseRequest ?? dobugp.gpjhaj(licenseKey, settings), true, settings.rvwqxo, DateTime.UtcNow.AddDays(licenseValidityDays), serial);
            cachedLicense.xjkbaj();
            return;
        }
        // Reached on any lookup miss, including an empty or "n" body, a non-success status or an
        // exception.
        bool activated;
        (activated, serial) = await ActivateLicenseKeyAsync(licenseKey, settings).ConfigureAwait(continueOnCapturedContext: false);
        // The record is written even when activation fails, with false and a null serial, so a
        // failed attempt still replaces the cache.
        cachedLicense = new dobufg(licenseRequest ?? dobugp.gpjhaj(licenseKey, settings), activated, settings.rvwqxo, DateTime.UtcNow.AddDays(licenseValidityDays), serial);
        cachedLicense.xjkbaj();
        if (!activated)
        {
            Logger.Log("Ensure that you have configured either an internet connection or a local license server. For more information, visit https://ironsoftware.com/bar-code/licensing/server/.", ConsoleColor.DarkYellow);
        }
    }

    /// <summary>
    /// Returns false only when gjyjto() fails, or when a cached record has xheuoa set, ullkmu clear
    /// and djtcuw equal to licenseKey. Any other combination, including a null record from upohdr,
    /// sends the caller on to the server.
    /// </summary>
    private static bool ShouldContactServer(string licenseKey, dobtvg settings)
    {
        if (!gjyjto())
        {
            Logger.Log("Firewall might be blocking communication to license server and internet connection, please make sure that those are enabled to use DrabeRelcode. For more information, visit https://ironsoftware.com/bar-code/licensing/server/.", ConsoleColor.DarkYellow);
            return false;
        }
        if (licenseRequest == null)
        {
            licenseRequest = dobugp.gpjhaj(licenseKey, settings);
        }
        if (cachedLicense == null)
        {
            string projectName;
            // A null rvwqxo is passed to upohdr as an empty project name.
            if ((projectName = settings.rvwqxo) == null)
            {
                projectName = "";
            }
            cachedLicense = dobufg.upohdr(projectName, licenseRequest);
        }
        if (cachedLicense != null && cachedLicense.xheuoa && !cachedLicense.ullkmu)
        {
            return cachedLicense.djtcuw != licenseKey;
        }
        return true;
    }

    private static async Task<(bool Success, string LicenseKey)> RetrieveLicenseKeyAsync()
    {
        try
        {
            Logger.Log("Contacting the license server...", ConsoleColor.DarkYellow);
            using HttpClient client = new HttpClient();
            client.Timeout = RetryInterval;
            string licenseServerUri = Environment.GetEnvironmentVariable(endpointVariableName) ?? defaultEndpoint;
            // The path is mgxojb's result followed by /retrievenew and three escaped
            // licenseRequest fields, each sent empty when the request or field is null. The whole
            // string is then appended to licenseServerUri.
            string query = string.Concat(dobufu.mgxojb(licenseServerUri), "/retrievenew?request_license_key.discord=", Uri.EscapeDataString(licenseRequest?.ysgfuy ?? ""), "&request_license_key.qsugwb=", Uri.EscapeDataString(licenseRequest?.skvwes ?? ""), "&request_license_key.gvlyof=", Uri.EscapeDataString(licenseRequest?.skvweu ?? ""));
            HttpResponseMessage response = await client.SendAsync(new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(string.Concat(licenseServerUri, query))
            }).ConfigureAwait(continueOnCapturedContext: false);
            Logger.Log("License server responded with status code: " + $"{response.StatusCode}", ConsoleColor.DarkYellow);
            if (!response.IsSuccessStatusCode)
            {
                Logger.Log("The license server could not be contacted or returned an error.", ConsoleColor.DarkYellow);
                return (Success: false, LicenseKey: null);
            }
            string body;
            // An empty body or the single character "n" counts as no serial found.
            if (string.IsNullOrEmpty(body = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false)) || body == "n")
            {
                Logger.Log("No serial for your project found on the license server.", ConsoleColor.DarkYellow);
                return (Success: false, LicenseKey: null);
            }
            Logger.Log("Successfully retrieved a serial from the server.", ConsoleColor.DarkYellow);
            dobufv result = JsonConvert.DeserializeObject<dobufv>(body);
            // A body that deserializes to null still reports success, with a null key.
            return (Success: true, LicenseKey: result?.qdgufo);
        }
        catch (Exception ex)
        {
            // Any exception ends here, including the timeout set from RetryInterval. Its message
            // is passed through mgxoja with defaultEndpoint mapped to "null" before logging.
            string details = dobufu.mgxoja(ex.Message, new Dictionary<string, string> { { defaultEndpoint, "null" } });
            Logger.Log("Unable to reach license server. " + details + "", ConsoleColor.DarkYellow);
            return (Success: false, LicenseKey: null);
        }
    }

    private static async Task<(bool Success, string LicenseKey)> ActivateLicenseKeyAsync(string licenseKey, dobtvg settings)
    {
        if (licenseRequest == null)
        {
            licenseRequest = dobugp.gpjhaj(licenseKey, settings);
        }
        try
        {
            Logger.Log("Contacting the license server...", ConsoleColor.DarkYellow);
            using HttpClient client = new HttpClient();
            client.Timeout = RetryInterval;
            // The body is the JSON text from licenseRequest.tpsdbo(false), posted to the endpoint
            // root with no sub-path.
            StringContent content = new StringContent(licenseRequest.tpsdbo(false), Encoding.UTF8, "application/json");
            string licenseServerUri = Environment.GetEnvironmentVariable(endpointVariableName) ?? defaultEndpoint;
            HttpResponseMessage response = await client.SendAsync(new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(licenseServerUri),
                Content = content
            }).ConfigureAwait(continueOnCapturedContext: false);
            Logger.Log("License server responded with status code: " + $"{response.StatusCode}", ConsoleColor.DarkYellow);
            // Only the status code decides failure here; unlike the lookup, an empty body is not
            // treated as a miss.
            if (!response.IsSuccessStatusCode)
            {
                Logger.Log("We couldn't activate the serial with the license server.", ConsoleColor.DarkYellow);
                return (Success: false, LicenseKey: null);
            }
            string body = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
            dobufv result = JsonConvert.DeserializeObject<dobufv>(body);
            return (Success: true, LicenseKey: result?.qdgufo);
        }
        catch (Exception ex)
        {
            string details = dobufu.mgxoja(ex.Message, new Dictionary<string, string> { { defaultEndpoint, "null" } });
            Logger.Log("Unable to reach license server. " + details + "", ConsoleColor.DarkYellow);
            return (Success: false, LicenseKey: null);
        }
    }

    /// <summary>
    /// Sets all defaults once before first use. retryInterval stays writable through RetryInterval,
    /// while the other fields are readonly.
    /// </summary>
    static LicenseServerActivation()
    {
        endpointVariableName = "DRABERELCODE_LICENSE_CONTACT_ENDPOINT";
        retryInterval = TimeSpan.FromSeconds(30.0);
        defaultEndpoint = "https://license.ironsoftware.com/api";
        licenseValidityDays = 7;
    }
}
