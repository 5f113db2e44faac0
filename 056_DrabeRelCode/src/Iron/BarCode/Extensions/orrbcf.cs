/*
 * Registers a license key for remote-source use by calling a remote API, then caches the outcome
 * as a record that expires seven days later. oblpmv is the entry point. ShouldRegister decides
 * whether any network call is needed and lazily fills the shared static licenseInfo and
 * cachedRecord. A gated GET query is tried first, and only if it is skipped does a POST license
 * check run. Network errors are logged with the default host text redacted and returned as a
 * result instead of thrown.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;
    using Newtonsoft.Json;

    internal static partial class orrbcf
    {
        private static readonly string ApiUrlVariable;
        private static readonly string DefaultApiUrl;
        /// <summary>
        /// Shared across calls; reused by ShouldRegister to avoid registering the same key twice.
        /// </summary>
        private static orrbci cachedRecord;
        /// <summary>
        /// Built once from the key and settings, then reused by every request builder.
        /// </summary>
        private static orrbeb licenseInfo;
        private static readonly int RecordValidityDays;
        /// <summary>
        /// One client shared by both requests; a timeout surfaces as an exception that the catch
        /// blocks turn into a logged result.
        /// </summary>
        private static readonly HttpClient Client;
        public static async Task oblpmv(string licenseKey, orrash settings)
        {
            if (!ShouldRegister(licenseKey, settings))
            {
                return;
            }
            // A true first element means the gated query was skipped, not that it succeeded.
            var (skipped, token) = await QueryGatedApiAsync().ConfigureAwait(continueOnCapturedContext: false);
            if (!skipped)
            {
                // Gated success gives a record marked successful with an expiry of now plus
                // RecordValidityDays. For example, a registration at noon UTC on day 1 expires at
                // noon UTC on day 8.
                cachedRecord = new orrbci(licenseInfo ?? orrbeb.bykbhm(licenseKey, settings), true, settings.uqotxq, DateTime.UtcNow.AddDays(RecordValidityDays), token);
                cachedRecord.usvuif();
                return;
            }
            // The fallback POST runs only when the gated query was skipped.
            var (succeeded, fallbackToken) = await PostLicenseCheckAsync(licenseKey, settings).ConfigureAwait(continueOnCapturedContext: false);
            // The record is stored even when the check failed, with its success flag set to false.
            cachedRecord = new orrbci(licenseInfo ?? orrbeb.bykbhm(licenseKey, settings), succeeded, settings.uqotxq, DateTime.UtcNow.AddDays(RecordValidityDays), fallbackToken);
            cachedRecord.usvuif();
            if (!succeeded)
            {
                IronSoftware.Logger.Log("eager /license call failed — subsequent AddImageSource/AddDataSource calls will throw", ConsoleColor.DarkYellow);
            }
        }

        private static bool ShouldRegister(string licenseKey, orrash settings)
        {
            // When oblpmx returns false, registration stops before any record is created or any
            // request is sent.
            if (!oblpmx())
            {
                IronSoftware.Logger.Log("Generation-1 license rejected — upgrade the Iron.BarCode.Extensions NuGet package to continue remote-source registration", ConsoleColor.DarkYellow);
                return false;
            }
            licenseInfo = licenseInfo ?? orrbeb.bykbhm(licenseKey, settings);
            cachedRecord = cachedRecord ?? orrbci.imjsyw(settings.uqotxq ?? "", licenseInfo);
            // An existing record with xjesgo set and owoute clear suppresses registration only if
            // its dofpqw equals the current key. A different key registers again.
            if (cachedRecord != null && cachedRecord.xjesgo && !cachedRecord.owoute)
            {
                return cachedRecord.dofpqw != licenseKey;
            }
            return true;
        }

        private static async Task<(bool, string)> QueryGatedApiAsync()
        {
            IronSoftware.Logger.Log("Source registration: querying gated API...", ConsoleColor.DarkYellow);
            // The environment variable, when set, overrides the default base for both request
            // paths.
            string apiUrl = Environment.GetEnvironmentVariable(ApiUrlVariable) ?? DefaultApiUrl;
            // Null licenseInfo fields become empty parameters, and each value is URI-escaped, so
            // "a b" is sent as "a%20b".
            string query = $"{orrbcy.sjykde(apiUrl)}&" + $"l={Uri.EscapeDataString(licenseInfo?.xpjran ?? "")}&" + $"s={Uri.EscapeDataString(licenseInfo?.llngwy ?? "")}&" + $"h={Uri.EscapeDataString(licenseInfo?.llngxa ?? "")}";
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, new Uri(apiUrl + query));
                HttpResponseMessage response = await Client.SendAsync(request).ConfigureAwait(continueOnCapturedContext: false);
                if (!response.IsSuccessStatusCode)
                {
                    IronSoftware.Logger.Log("Source registration skipped: gated API returned non-success status", ConsoleColor.DarkYellow);
                    return (true, null);
                }
                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                // An empty body or the exact text "Invalid token." counts as a rejection and falls
                // through to the skipped result.
                if (!string.IsNullOrEmpty(body) && body != "Invalid token.")
                {
                    IronSoftware.Logger.Log("Source registration succeeded", ConsoleColor.DarkYellow);
                    orrbcz result = JsonConvert.DeserializeObject<orrbcz>(body);
                    // The token may be null if the body deserializes to null, but the query still
                    // counts as not skipped.
                    return (false, result?.ssuvbg);
                }
                IronSoftware.Logger.Log("Source registration skipped: gated API rejected credentials", ConsoleColor.DarkYellow);
                return (true, null);
            }
            catch (Exception ex)
            {
                // Occurrences of the default base text in the error message are replaced by a
                // placeholder before logging.
                string message = orrbcy.sjykdd(ex.Message, new Dictionary<string, string> { [DefaultApiUrl] = "[hostname-redacted]" });
                {
                    IronSoftware.Logger.Log($"Source registration skipped ({message})", ConsoleColor.DarkYellow);
                    return (true, null);
                }
            }
        }

        private static async Task<(bool, string)> PostLicenseCheckAsync(string licenseKey, orrash settings)
        {
            // Guards direct use where ShouldRegister has not populated the shared info.
            if (licenseInfo is null)
            {
                licenseInfo = orrbeb.bykbhm(licenseKey, settings);
            }

            IronSoftware.Logger.Log("License check: sending request...", ConsoleColor.DarkYellow);
            StringContent content = new StringContent(licenseInfo.vdbwjf(false), Encoding.UTF8, "application/json");
            string apiUrl = Environment.GetEnvironmentVariable(ApiUrlVariable) ?? DefaultApiUrl;
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, new Uri(apiUrl))
                {
                    Content = content
                };
                HttpResponseMessage response = await Client.SendAsync(request).ConfigureAwait(continueOnCapturedContext: false);
                IronSoftware.Logger.Log($"License check: received response.{Environment.NewLine} Status: {response.StatusCode}", ConsoleColor.DarkYellow);
                if (!response.IsSuccessStatusCode)
                {
                    IronSoftware.Logger.Log("License check: request failed", ConsoleColor.DarkYellow);
                    // Unlike the gated query, failures here return false, meaning failed rather
                    // than skipped.
                    return (false, null);
                }
                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                orrbcz result = JsonConvert.DeserializeObject<orrbcz>(body);
                // Any success status counts as success, even when no token is returned.
                return (true, result?.ssuvbg);
            }
            catch (Exception ex)
            {
                string message = orrbcy.sjykdd(ex.Message, new Dictionary<string, string> { [DefaultApiUrl] = "[hostname-redacted]" });
                {
                    IronSoftware.Logger.Log($"Source registration skipped ({message})", ConsoleColor.DarkYellow);
                    return (false, null);
                }
            }
        }

        static orrbcf()
        {
            ApiUrlVariable = "IRONSECUREAPIURL";
            Client = new HttpClient
            {
                Timeout = TimeSpan.FromSeconds(20.0)
            };
            // Records stay valid for seven days after registration.
            RecordValidityDays = 7;
            DefaultApiUrl = "DrabeRelCode";
        }
    }
}
