/*
 * Decides whether a library call may go on by checking a license against a remote endpoint, with a
 * static cached result to skip the request. Validate is the entry point: it returns early for some
 * callers and environments, then tests the shared `cache` field with IsCacheValid and only on a
 * miss calls RequestLicenseAsync, blocking on `.Result`. The response passes through a fixed
 * series of checks that throw LicensingException, and CacheResult then replaces `cache` with a new
 * aieups entry. The static `isAwsLambda` flag is set by Validate and read by GetMissingKeyMessage
 * and by the checks that follow it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using IronSoftware;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Handles licensing checks and validation.
    /// </summary>
    internal static class LicenseValidator
    {
        // Configuration values
        private static readonly string EndpointVariable = "IRONSOFTWARE_ENDPOINT_URL";

        /// <summary>
        /// Used whenever the environment variable named by EndpointVariable is unset, because
        /// GetEnvironmentVariable then returns null.
        /// </summary>
        private static readonly string DefaultEndpoint = "https://api.ironsoftware.com";

        /// <summary>
        /// Shown in messages in place of a name that is null.
        /// </summary>
        private static readonly string FallbackValue = "v1/licensing";

        // Environment flags
        private static bool isAwsLambda = false;

        /// <summary>
        /// In a container, once the cached failure count reaches 3, a further failed request throws
        /// instead of being tolerated.
        /// </summary>
        private const int MaxFailedChecks = 3;

        private static aieups cache;

        /// <summary>
        /// Performs a licensing check for a library call.
        /// </summary>
        /// <param name="callingAssemblyFullName">Full name of the calling assembly</param>
        /// <param name="aDll">DLL information about the calling library</param>
        /// <returns>True if license check passes</returns>
        internal static bool Validate(string callingAssemblyFullName, aieuga aDll)
        {
            // Callers for which aieuqg.cpkwxo returns true skip every check below.
            if (aieuqg.cpkwxo(callingAssemblyFullName))
            {
                return true;
            }

            // Determine the environment
            isAwsLambda = aieuqg.cpkwxn(callingAssemblyFullName);
            var isDockerContainer = aieuqg.cpkwxp(callingAssemblyFullName);

            // Outside Lambda, checking continues only when aieuqi.yqxidq() returns true.
            if (!aieuqi.yqxidq() && !isAwsLambda)
            {
                return true;
            }

            // Initialize cache if needed
            if (cache == null)
            {
                // Loaded only once per process. Later calls reuse the static entry even for
                // another DLL, and IsCacheValid then rejects it through the tqcwuy comparison.
                cache = aieurg<aieups>.haffua(aDll.uqhewv, "");
            }

            // Create a new license check instance
            aieurn licenseCheck =
                aieurn.qojkwd(aDll.uqhewv ?? "", aieurd.bisydc(callingAssemblyFullName ?? "", aDll));
            // licenseCheck may be null, and the null-conditional then passes a null qvnieb.
            aieuqs cacheInfo = aieuqs.nenudx<aieups>(callingAssemblyFullName, licenseCheck?.qvnieb);

            // Check the cache first to avoid contacting the licensing server on every call.
            if (IsCacheValid(cacheInfo, aDll))
            {
                // In a container, a valid cache still leads to a fresh request unless the entry's
                // nmqlko equals aieups.agwugs.
                var shouldLogCacheAnyway = isDockerContainer && !IsCacheMarked();

                if (shouldLogCacheAnyway)
                {
                    Logger.Log($"Daily License check cache is valid for {aDll.uqhewv}, proceeding to check license.", ConsoleColor.DarkYellow);
                }
                else
                {
                    return true;
                }
            }

            Logger.Log($"Daily License check cache is not valid for {aDll.uqhewv}, proceeding to check license.", ConsoleColor.DarkYellow);

            // Make the HTTP request for license validation
            aieuql licenseRequestResult = RequestLicenseAsync(cacheInfo).Result;

            // Handle license validation result
            if (licenseRequestResult is null)
            {
                // A null result means the request threw or the response did not parse. Lambda
                // fails at once, while other environments may go on.
                if (isAwsLambda)
                {
                    throw new LicensingException(GetMissingKeyMessage(aDll));
                }

                // Stop allowing use once the number of failed checks reaches the limit
                if (isDockerContainer && HasReachedFailureLimit(MaxFailedChecks))
                {
                    throw new LicensingException(LicenseMessages.GetLicenseNotSetMessage(aDll, null));
                }

                // Cache the request as unsuccessful and return true to allow the library to continue
                CacheResult(callingAssemblyFullName, aDll, cacheInfo, false);
                // The failed check is tolerated: the call proceeds, and the unsuccessful entry
                // raises the failure count for the next attempt.
                return true;
            }

            // A null mxjixp gives no verdict; only an explicit false throws.
            if (licenseRequestResult.mxjixp.HasValue)
            {
                if (!licenseRequestResult.mxjixp.Value)
                {
                    var reason = LicenseMessages.GetExpiredMessage(aDll, licenseRequestResult.mxjixo);
                    throw new LicensingException(reason);
                }
            }


            if (isAwsLambda)
            {
                // This reduces to rejecting unless mxjixn is present and true, so a missing value
                // fails in Lambda.
                if (!licenseRequestResult.mxjixn.HasValue || licenseRequestResult.mxjixn.HasValue && !licenseRequestResult.mxjixn.Value)
                {
                    var reason = LicenseMessages.GetExpiredMessage(aDll, licenseRequestResult.mxjixo);
                    throw new LicensingException(reason);
                }
            }

            // Check whether this domain is denied by the license
            if (licenseRequestResult.mxjixr)
            {
                var reason = LicenseMessages.GetDeniedDomainMessage(aDll, licenseRequestResult.mxjixo);
                throw new LicensingException(reason);
            }

            // Check if the resultant validation is for a host that doesn't match specs in license
            if (isDockerContainer && licenseRequestResult.mxjixs)
            {
                // If mxjixt or its phvuvf is null, FallbackValue is named as the licensed
                // namespace.
                var reason = LicenseMessages.GetVersionMismatchMessage(aDll.uqhewv,
                    licenseRequestResult.mxjixt?.phvuvf ?? FallbackValue,
                    licenseRequestResult.mxjixo);
                throw new LicensingException(reason);
            }

            // Cache the successful validation and return true
            CacheResult(callingAssemblyFullName, aDll, cacheInfo, true);
            return true;
        }

        private static string GetMissingKeyMessage(aieuga aDll)
        {
            // Depends on isAwsLambda having been set by a prior Validate call; the wording falls
            // back to the other environment name whenever it is false.
            var str = "License key not set, cannot verify " + (isAwsLambda ? "AWS Lambda" : "Azure Function") + $" environment for {aDll.uqhewv}"
                + $" Product FullName : {aDll.uqhexa ?? FallbackValue}";

            return str;
        }

        /// <summary>
        /// Makes an HTTP request to validate the license with the licensing API.
        /// </summary>
        /// <param name="call">Data describing the request</param>
        /// <returns>License response or null if request fails</returns>
        internal static async Task<aieuql> RequestLicenseAsync(aieuqs call)
        {
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    // A timeout surfaces as an exception, which the catch below turns into a null
                    // result.
                    httpClient.Timeout = TimeSpan.FromSeconds(10); // Set request timeout

                    // Get endpoint URL from environment or use default
                    var endpointUrl = Environment.GetEnvironmentVariable(EndpointVariable) ?? DefaultEndpoint;
                    // The URI sent is endpointUrl followed by this string, which is built from
                    // yqxieb(endpointUrl) and the query data from call.nenudz().
                    var requestUrl = aieuqi.yqxieb(endpointUrl) + call.nenudz();

                    // Prepare and send the HTTP request
                    HttpRequestMessage request = new HttpRequestMessage
                    {
                        Method = HttpMethod.Get,
                        RequestUri = new Uri(endpointUrl + requestUrl),
                    };

                    // ConfigureAwait(false) keeps the continuation off a captured context, which
                    // matters because Validate blocks on `.Result`.
                    var response = await httpClient.SendAsync(request).ConfigureAwait(false);

                    // The status code is only logged; the body of a non-success response is still
                    // parsed.
                    Logger.Log("Validation Response status code: " + $"{response.StatusCode}", ConsoleColor.DarkYellow);

                    // Parse the response content
                    string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The raw body goes through yqxidz before logging and parsing.
                    var content_decrypted = aieuqi.yqxidz(content);

                    Logger.Log($"Server response : {content_decrypted}", ConsoleColor.DarkYellow);

                    // swqdav may return null, which is passed back as is and handled by Validate
                    // as a failed request.
                    aieuql licensePackage = aieuql.swqdav(content_decrypted);
                    if (licensePackage is null)
                    {
                        Logger.Log("License package is null", ConsoleColor.DarkYellow);
                    }

                    return licensePackage;
                }
            }
            catch (Exception exception)
            {
                // Any exception ends here; its message is passed through yqxiea with a replacement
                // map before logging, and null is returned.
                var exceptionMessage = aieuqi.yqxiea(exception.Message, new Dictionary<string, string> { { DefaultEndpoint, "https://api.ironsoftware.com" } });

                Logger.Log("License check failed: " + $"{exceptionMessage}", ConsoleColor.DarkYellow);
            }

            return null;
        }

        private static void CacheResult(string callingAssemblyFullName, aieuga dllInfo, aieuqs call, bool successful)
        {
            Logger.Log($"Creating a new check cache entry; result : {(successful ? "success" : "fail")}," +
                $" expiry : {(successful ? "30 days" : "1 day")}, for dll: {dllInfo.uqhewv}", ConsoleColor.DarkYellow);

            // In Lambda the duration comes from cpkwxr, otherwise 1. Each unit adds 31 days: 1
            // gives 31 days, 2 gives 62.
            var durationInMonths = aieuqg.cpkwxn(callingAssemblyFullName) ? aieuqg.cpkwxr(callingAssemblyFullName) : 1;

            var expiry = DateTime.UtcNow.AddDays(durationInMonths * 31);

            // The matching fields are copied from the request data so that IsCacheValid can
            // compare them on the next call.
            cache = new aieups(callingAssemblyFullName, successful, dllInfo.uqhewv, expiry, GetFailureCount(successful))
            {
                nmqlkp = call.uhekcl,
                nmqlkq = call.uhekcm,
                nmqlkr = call.uhekcn,
            };

            cache.haffuc();
        }

        /// <summary>
        /// Checks run in a fixed order, and the first mismatch returns false: a missing entry,
        /// uromox, DLL name, assembly, the three request fields, and then the two expiry flags.
        /// </summary>
        private static bool IsCacheValid(aieuqs call, aieuga dll)
        {
            if (cache is null)
            {
                return false;
            }

            if (!cache.uromox)
            {
                Logger.Log("Cache is not valid", ConsoleColor.DarkYellow);
                return false;
            }

            if (cache.tqcwuy != dll.uqhewv)
            {
                Logger.Log("Cache is for another DLL", ConsoleColor.DarkYellow);
                return false;
            }

            if (cache.tqcwux != call.vwywxt)
            {
                Logger.Log("Cache is for another assembly", ConsoleColor.DarkYellow);
                return false;
            }
            if (cache.nmqlkp != call.uhekcl)
            {
                Logger.Log("Cache machine name does not match", ConsoleColor.DarkYellow);
                return false;
            }
            if (cache.nmqlkq != call.uhekcm)
            {
                Logger.Log("Cache do not match", ConsoleColor.DarkYellow);
                return false;
            }

            if (cache.nmqlkr != call.uhekcn)
            {
                Logger.Log("Not Match", ConsoleColor.DarkYellow);
                return false;
            }

            // tqcwvh and tqcwvf are both checked before the entry is accepted; their dates are
            // logged as dd-MM-yyyy.
            if (cache.tqcwvh)
            {
                Logger.Log($"Counter cache says expired: {string.Format("{0:dd-MM-yyyy}", cache.tqcwva)}", ConsoleColor.DarkYellow);
                return false;
            }

            if (cache.tqcwvf)
            {
                Logger.Log($"Expiry cache says expired: {string.Format("{0:dd-MM-yyyy}", cache.tqcwuz)}", ConsoleColor.DarkYellow);
                return false;
            }

            Logger.Log($"Expiry cache says expiry on: {string.Format("{0:dd-MM-yyyy}", cache.tqcwuz)}", ConsoleColor.DarkYellow);
            return true;
        }

        private static bool IsCacheMarked()
        {
            // False when no entry is loaded, so a container then always makes a fresh request.
            return cache != null && cache.nmqlko == aieups.agwugs;
        }

        private static int? GetFailureCount(bool successful)
        {
            // A success stores no count, which HasReachedFailureLimit treats as below the limit.
            if (successful) return null;
            // A failure stores the previous count plus one: with no entry or no count it is 1, and
            // after a stored 2 it is 3.
            return (cache?.nmqlks ?? 0) + 1;
        }

        private static bool HasReachedFailureLimit(int limit)
        {
            // The property pattern matches only when an entry exists and its nmqlks has a value.
            if (cache is { nmqlks: { } occurrences })
            {
                return occurrences >= limit;
            }

            return false;
        }
    }
}
