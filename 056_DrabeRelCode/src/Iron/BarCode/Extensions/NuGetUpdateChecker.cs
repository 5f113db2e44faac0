/*
 * Decides whether a license activation check is due, runs it over HTTP and stores the outcome in a
 * shared static record. RunCheckAsync calls ShouldCheck first, which lazily loads the cached
 * license metadata and the record. When a check is due it tries the GET in CheckRemoteAsync, and
 * only if that reports failure does it fall back to the POST in ActivateLocalAsync. Either branch
 * replaces the record with a new LocalDto that expires a grace period from now, then calls rhfjvc
 * on it. Both requests share one HttpClient and take their endpoint from an environment variable,
 * falling back to the built-in URL.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Net.Http;
using System.Text;
using System.Collections.Generic;
using IronSoftware;
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Checks and records the activation state of a license key
    /// </summary>
    internal static partial class NuGetUpdateChecker
    {
        // Constants
        private static readonly string activationEnv;
        /// <summary>
        /// Default endpoint, used whenever the variable named by activationEnv is unset; it is also
        /// the key of the map passed to sneiht when an error is logged.
        /// </summary>
        private static readonly string activationUrl;
        // Variables
        private static LocalDto dto;
        /// <summary>
        /// Metadata cache shared by every method, built lazily by LicenseMetadata.orplel from the
        /// output and key and then reused rather than rebuilt.
        /// </summary>
        private static LicenseMetadata LicenseMetadata;
        /// <summary>
        /// Days added to the current UTC time to set the expiry of each new record; the static
        /// constructor sets it to 7.
        /// </summary>
        private static readonly int _graceDays;
        // HttpClient with 30 second timeout
        private static readonly HttpClient httpClient;

        /// <summary>
        /// Runs the license activation check when one is due
        /// </summary>
        public static async Task RunCheckAsync(string output, LicenseKey licenseKey)
        {
            // A false result ends the call with no network traffic and leaves the stored record as
            // it is.
            var @try = ShouldCheck(output, licenseKey);

            if (!@try)
                return;

            // The failed flag is true for a non-success status, an empty or "null" body, or any
            // thrown exception, so every inconclusive remote result leads to the local POST below.
            var s = await CheckRemoteAsync().ConfigureAwait(false);

            var failed = s.failed;
            var message = s.message;

            if (failed == false)
            {
                // A successful remote check marks the record true whatever the message says; with
                // _graceDays at 7, a check made now expires seven days later at the same UTC time.
                dto = new LocalDto(LicenseMetadata ?? LicenseMetadata.orplel(output, licenseKey), true, licenseKey.vmlovw, DateTime.UtcNow.AddDays(_graceDays), message);

                dto.rhfjvc();

                return;
            }

            // Reached only when the remote check reported failure; its success flag and message
            // replace the remote ones.
            var v = await ActivateLocalAsync(output, licenseKey).ConfigureAwait(false);

            var succeeded = v.succeeded;
            message = v.message;

            // set dto
            dto = new LocalDto(LicenseMetadata ?? LicenseMetadata.orplel(output, licenseKey), succeeded, licenseKey.vmlovw, DateTime.UtcNow.AddDays(_graceDays), message);

            dto.rhfjvc();

            if (!succeeded)
            {
                Logger.Log($"[peregrine-validator] Peregrine auth complete", ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// This function is used to check if an auth call is scheduled to go out
        /// </summary>
        /// <returns>True if one should occur</returns>
        private static bool ShouldCheck(string output, LicenseKey licenseKey)
        {
            // On other platforms no check ever runs, so the record and metadata are never loaded.
            if (!IsWindowsPlatform())
            {
                Logger.Log("Native PEREGRINE is only supported on Windows platforms", ConsoleColor.DarkYellow);
                return false;
            }

            if (LicenseMetadata == null)
            {
                // Load settings
                LicenseMetadata = LicenseMetadata.orplel(output, licenseKey);
            }

            // On first use the record is loaded through LocalDto.uyvpvx, with a null key value
            // passed as an empty string.
            if (dto == null)
            {
                // build new dto
                var tempDto = LocalDto.uyvpvx(licenseKey.vmlovw ?? "", LicenseMetadata);

                dto = tempDto;
            }

            // The null test covers uyvpvx returning null; a missing record or a false wqecnz
            // forces a check.
            if (dto == null || !dto.wqecnz) return true;

            // When ocifwe is false, a check is due only if the stored anrtdg differs from the
            // current output; the same output as last time returns false and skips the call.
            if (!dto.ocifwe) return dto?.anrtdg != output;

            return true;
        }

        /// <summary>
        /// An auth call pertaining to NuGet
        /// </summary>
        /// <returns>True if the call failed</returns>
        private static async Task<(bool failed, string message)> CheckRemoteAsync()
        {
            try
            {
                Logger.Log("Initiating NuGet license check call...", ConsoleColor.DarkYellow);
                var apiUri = Environment.GetEnvironmentVariable(activationEnv)
                              ?? activationUrl;

                // Each value is escaped with Uri.EscapeDataString and null metadata fields become
                // empty strings; the final request URI is the endpoint followed by this query,
                // which itself begins with sneihu applied to the endpoint.
                var query =
                    $"{TemplateCodeGeneratorLogger.sneihu(apiUri)}?licenseKey={Uri.EscapeDataString(LicenseMetadata?.yervds ?? "")}" +
                    $"&companyName={Uri.EscapeDataString(LicenseMetadata?.npxxnm ?? "")}" +
                    $"&codeyName={Uri.EscapeDataString(LicenseMetadata?.npxxno ?? "")}";

                var req = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri($"{apiUri}{query}")
                };

                var response = await httpClient.SendAsync(req).ConfigureAwait(false);

                if (!response.IsSuccessStatusCode)
                {
                    Logger.Log("External API check failed, but treating as inconclusive (not revoking)", ConsoleColor.DarkYellow);
                    return (true, null);
                }

                var jsonResponse = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                if (string.IsNullOrEmpty(jsonResponse) || jsonResponse == "null")
                {
                    Logger.Log("External API returned null, but treating as inconclusive (not revoking)", ConsoleColor.DarkYellow);
                    return (true, null);
                }

                Logger.Log("Successfully made NuGet license check call", ConsoleColor.DarkYellow);

                // A body that parses to null leaves message null instead of throwing.
                var obj = JsonConvert.DeserializeObject<LicenseMetadata2>(jsonResponse);
                var message = obj?.xwceva;

                return (false, message);
            }
            catch (Exception ex)
            {
                // The log text comes from sneiht, given the exception message and a map from the
                // activation URL to a replacement phrase. A request that passes the 30-second
                // HttpClient timeout also ends up here.
                string message = TemplateCodeGeneratorLogger.sneiht(ex.Message, new Dictionary<string, string>
                {
                    {
                        activationUrl,
                        "the deactivated package reason"
                    }
                });

                Logger.Log($"Error occured parsing inital response, but treating as inconclusive (not revoking)\n\n{message}", ConsoleColor.DarkYellow);
                return (true, null);
            }
        }

        /// <summary>
        /// A call to local API
        /// </summary>
        /// <returns>True if the activation succeeded</returns>
        private static async Task<(bool succeeded, string message)> ActivateLocalAsync(string output, LicenseKey licenseKey)
        {
            // Repeats the lazy load from ShouldCheck, so the POST body can be built even if the
            // metadata was not set earlier.
            if (LicenseMetadata == null)
            {
                // Load settings
                LicenseMetadata = LicenseMetadata.orplel(output, licenseKey);
            }

            try
            {
                Logger.Log("Initiating local license check call...", ConsoleColor.DarkYellow);

                // The body is the metadata serialized by cvtpri(false), sent as UTF-8 JSON.
                var content = new StringContent(LicenseMetadata.cvtpri(false), Encoding.UTF8, "application/json");

                var apiUri = Environment.GetEnvironmentVariable(activationEnv)
                              ?? activationUrl;

                var req = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri(apiUri),
                    Content = content
                };

                var response = await httpClient.SendAsync(req).ConfigureAwait(false);

                Logger.Log($"Local license activation request returned status code {response.StatusCode}", ConsoleColor.DarkYellow);

                // Unlike the remote check, a failed status here yields succeeded false, which
                // RunCheckAsync stores in the new record.
                if (!response.IsSuccessStatusCode)
                {
                    Logger.Log("Local package authentication failed.", ConsoleColor.DarkYellow);
                    return (false, null);
                }

                var jsonResponse = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var obj = JsonConvert.DeserializeObject<LicenseMetadata2>(jsonResponse);
                var message = obj?.xwceva;

                return (true, message);
            }
            catch (Exception ex)
            {
                string message = TemplateCodeGeneratorLogger.sneiht(ex.Message, new Dictionary<string, string>
                {
                    {
                        activationUrl,
                        "the deactivated package reason"
                    }
                });

                // An exception also yields false, the same result as a failed status.
                Logger.Log($"Error occured parsing, but treating as inconclusive (not revoking)\n\n{message}", ConsoleColor.DarkYellow);
                return (false, null);
            }
        }

        /// <summary>
        /// Runs once before the class is first used and sets the endpoint names, the grace period
        /// and the single HttpClient that every request shares.
        /// </summary>
        static NuGetUpdateChecker()
        {
            // Initialize constants
            activationEnv = "DRABERELCODE_VALIDATE_ACTIVATION_ENV";
            activationUrl = "https://license-activation.example/";

            _graceDays = 7;

            // Initialize HttpClient with 30 second timeout
            httpClient = new HttpClient
            {
                Timeout = TimeSpan.FromSeconds(30)
            };
        }

    }
}
