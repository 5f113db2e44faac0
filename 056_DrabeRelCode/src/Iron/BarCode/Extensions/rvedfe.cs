/*
 * Refreshes a cached on-premises license state over HTTP. fvqpuf first asks
 * ShouldQueryLicenseServer whether a query is needed. If so, it tries a GET through
 * FetchLicenseAsync, and only when that fails does it fall back to a POST of device data through
 * SubmitLicenseStateAsync. Both paths store a new rvedfg that expires ValidityDays from now and
 * call dnxbtr on it. The static fields cachedState and deviceInfo are shared by all three methods
 * and filled lazily, so ShouldQueryLicenseServer must run first for the GET query string to carry
 * device values.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

using IronSoftware;

using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    internal static partial class rvedfe
    {
        public static async Task fvqpuf(string licenseKey, rvecvg settings)
        {
            // When no query is needed, the cached state is kept as it is and nothing is sent.
            if (!ShouldQueryLicenseServer(licenseKey, settings))
            {
                return;
            }

            var (fetchFailed, fetchedLicense) = await FetchLicenseAsync().ConfigureAwait(false);

            // A successful GET is recorded as acquired (true) even when the parsed license string
            // is null.
            if (!fetchFailed)
            {
                // The expiry is UtcNow plus ValidityDays, so a call made now yields an expiry
                // seven days later.
                cachedState = new rvedfg(
                    deviceInfo ?? rvedgr.sxbjef(licenseKey, settings),
                    true,
                    settings.tmxoig,
                    DateTime.UtcNow.AddDays(ValidityDays),
                    fetchedLicense
                );
                cachedState.dnxbtr();
                return;
            }

            (var acquired, var license) = await SubmitLicenseStateAsync(licenseKey, settings).ConfigureAwait(false);

            cachedState = new rvedfg(
                deviceInfo ?? rvedgr.sxbjef(licenseKey, settings),
                acquired,
                settings.tmxoig,
                DateTime.UtcNow.AddDays(ValidityDays),
                license
            );
            cachedState.dnxbtr();

            // The failed state is still cached with acquired false; only the log line depends on
            // the outcome.
            if (!acquired)
            {
                Logger.Log(rvedls.kjgjbt(6025), ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// Returns false only when fvqpuh() is false, or when the cached state has xysbww true,
        /// xysbwx false and rsknnt equal to licenseKey. Every other case returns true, including a
        /// null result from tcwvus.
        /// </summary>
        private static bool ShouldQueryLicenseServer(string licenseKey, rvecvg settings)
        {
            if (!fvqpuh())
            {
                Logger.Log("[Iron-BarCode] Environment variable 'kemgyj' is missing. Skipping onprem license server check.", ConsoleColor.DarkYellow);
                return false;
            }

            // Built only while still null and then reused, so later calls with other keys or
            // settings keep the first device info.
            deviceInfo ??= rvedgr.sxbjef(licenseKey, settings);

            // Loaded only when nothing is cached yet; a null tmxoig is passed as an empty string.
            cachedState ??= rvedfg.tcwvus(settings.tmxoig ?? "", deviceInfo);

            if (cachedState != null)
            {
                if (cachedState.xysbww)
                {
                    if (!cachedState.xysbwx)
                    {
                        return cachedState.rsknnt != licenseKey;
                    }
                }
            }

            return true;
        }

        private static async Task<(bool Failed, string License)> FetchLicenseAsync()
        {
            try
            {
                Logger.Log("[Iron-BarCode] Automatically fetching onprem license from secure endpoint.", ConsoleColor.DarkYellow);

                // The environment variable, when set, overrides the built-in endpoint for both the
                // GET and the POST.
                string url = Environment.GetEnvironmentVariable(EndpointVariable) ?? DefaultEndpoint;
                // Each device value is escaped with Uri.EscapeDataString, and a null deviceInfo or
                // field becomes an empty string.
                var requestUri = url + rvedfu.kemgym(url) +
                    rvedls.kjgjbt(5956) + Uri.EscapeDataString(deviceInfo?.yfbblj ?? "") +
                    "&" + rvedip.nmsfbq.rkmepk +
                    "=" + Uri.EscapeDataString(deviceInfo?.amlgas ?? "") +
                    "&" + rvedip.nmsfbq.rkmepj +
                    "=" + Uri.EscapeDataString(deviceInfo?.amlgau ?? "");

                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(requestUri)
                };

                var response = await Client.SendAsync(request).ConfigureAwait(false);

                // A non-success status, an empty body or "[]" all report Failed true, which sends
                // the caller to the POST fallback.
                if (!response.IsSuccessStatusCode)
                {
                    Logger.Log("[Iron-BarCode] Failed communicate with license fetch endpoint.", ConsoleColor.DarkYellow);
                    return (true, null);
                }

                var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                if (string.IsNullOrEmpty(result) || result == "[]")
                {
                    Logger.Log("[Iron-BarCode] Unable to acquire onprem license server.", ConsoleColor.DarkYellow);
                    return (true, null);
                }

                Logger.Log("[Iron-BarCode] Obtained onprem license, parsing result.", ConsoleColor.DarkYellow);
                var parsed = JsonConvert.DeserializeObject<rvedfv>(result);

                // Failed is false whenever parsing succeeds, even if the JSON yields null or has
                // no wcnisb value.
                return (false, parsed?.wcnisb ?? null);
            }
            catch (Exception ex)
            {
                // Before logging, the exception message goes through rvedfu.kemgyl together with a
                // map keyed by DefaultEndpoint.
                var encResult = rvedfu.kemgyl(ex.Message, new Dictionary<string, string> { { DefaultEndpoint, rvedls.kjgjbt(6267) } });
                Logger.Log("[Iron-BarCode] Failed to communicate with endpoint: " + encResult, ConsoleColor.DarkYellow);
                return (true, null);
            }
        }

        private static async Task<(bool AcquiredLicense, string License)> SubmitLicenseStateAsync(string licenseKey, rvecvg settings)
        {
            deviceInfo ??= rvedgr.sxbjef(licenseKey, settings);

            try
            {
                Logger.Log("[Iron-BarCode] Calculating onprem license state.", ConsoleColor.DarkYellow);
                // The body is deviceInfo.pxoasj(false) as UTF-8, with the media type taken from
                // rvedip.rcxvdh.rkmepl.
                HttpContent content = new StringContent(deviceInfo.pxoasj(false), Encoding.UTF8, rvedip.rcxvdh.rkmepl);

                // The POST targets the bare endpoint, with no query string.
                string url = Environment.GetEnvironmentVariable(EndpointVariable) ?? DefaultEndpoint;

                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri(url),
                    Content = content
                };

                var response = await Client.SendAsync(request).ConfigureAwait(false);

                Logger.Log($"[Iron-BarCode] Payload result: {response.StatusCode}", ConsoleColor.DarkYellow);

                if (!response.IsSuccessStatusCode)
                {
                    Logger.Log("[Iron-BarCode] Failed to communicate with asymmetric encoded endpoint.", ConsoleColor.DarkYellow);
                    return (false, null);
                }

                var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Invalid JSON throws here and ends in the catch as not acquired. An empty body
                // deserializes to null and still counts as acquired.
                var parsed = JsonConvert.DeserializeObject<rvedfv>(result);

                return (true, parsed?.wcnisb ?? null);

            }
            catch (Exception ex)
            {
                var encResult = rvedfu.kemgyl(ex.Message, new Dictionary<string, string> { { DefaultEndpoint, rvedls.kjgjbt(7237) } });
                Logger.Log("[Iron-BarCode] Failed to communicate with endpoint: " + encResult, ConsoleColor.DarkYellow);
                return (false, null);
            }
        }

        private static readonly string EndpointVariable = rvedls.kjgjbt(5635);
        private static readonly string DefaultEndpoint = rvedls.kjgjbt(5758);
        private static rvedfg cachedState;
        private static rvedgr deviceInfo;
        private static readonly int ValidityDays = 7;
        /// <summary>
        /// A single client is shared by both requests. A request running past 17.5 seconds throws,
        /// and the surrounding catch turns that into a failure result.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient
        {
            Timeout = TimeSpan.FromSeconds(17.5)
        };
    }
}
