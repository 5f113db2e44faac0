/*
 * Decides whether a product may run by checking a persisted validation record and, when that
 * record fails its checks, asking a licensing server over HTTP with retries. Validate is the entry
 * point: it loads the shared static record once, compares it with the current machine identifier
 * in IsCacheValid, and otherwise calls RequestValidationAsync and blocks on it. A null server
 * result counts as a failed connection, which either throws or is recorded as an offline
 * validation with a raised failure count. A server answer with a rejecting flag throws
 * LicensingException, and any other answer is stored as validated online. The static
 * cachedValidation and isLicenseKey are shared by every call, so Validate must set them before the
 * caching and failure-count helpers read them.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Diagnostics;
    using System.Threading.Tasks;
    using IronSoftware;
    using IronSoftware.Exceptions;
    using Polly;
    using Polly.Retry;

    internal static class OnlineLicenseValidator
    {
        /// <summary>
        /// For unlock keys, once the stored failure count reaches this value, the next offline
        /// result throws: with counts 1, 2 and 3 stored after three offline runs, the fourth
        /// offline run fails.
        /// </summary>
        private const int MaxFailedConnections = 3;
        /// <summary>
        /// When this environment variable is set, its value replaces the default server address; it
        /// is read again on every request attempt.
        /// </summary>
        private static readonly string LicensingUrlVariable = "IRONSOFTWARE_LICENSING_URL";
        private static readonly string DefaultLicensingUrl = "https://api.ironsoftware.com/licensing";
        private static readonly string LicensingPageUrl = "https://ironsoftware.com/csharp/ocr/licensing/";
        private static readonly string TroubleshootingUrl = "https://ironsoftware.com/csharp/ocr/get-started/#troubleshooting-licensing";

        /// <summary>
        /// In-memory copy of the persisted record: loaded lazily by Validate, replaced by
        /// CacheValidation, and read by the cache and failure-count helpers; null until first
        /// loaded.
        /// </summary>
        private static OnlineValidationRecord cachedValidation;
        /// <summary>
        /// Reassigned on each Validate call that gets past the first early return; the offline
        /// branch reads it to choose between throwing and tolerating the failure.
        /// </summary>
        private static bool isLicenseKey = true;
        private const int MaxRetries = 3;
        private const int FirstRetryDelaySeconds = 2;
        private const int SecondRetryDelaySeconds = 5;
        private const int MaxRetryDelaySeconds = 10;
        private const double JitterFactor = 0.25;
        /// <summary>
        /// One client shared by all requests; a send that hits this timeout surfaces as
        /// TaskCanceledException, which the retry policy handles.
        /// </summary>
        private static readonly System.Net.Http.HttpClient httpClient = new System.Net.Http.HttpClient() { Timeout = System.TimeSpan.FromSeconds(cntiik.hvdwhl(19)) };
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// Base delays are 2s, 5s and then 10s for attempt 3 and later, each stretched by up to 25%
        /// random jitter: attempt 2 with NextDouble 0.4 gives jitter 0.1 and a delay of 5 × 1.1 =
        /// 5.5s.
        /// </summary>
        private static TimeSpan GetRetryDelay(int retryAttempt)
        {
            var baseDelay = retryAttempt == 1 ? FirstRetryDelaySeconds : retryAttempt == 2 ? SecondRetryDelaySeconds : MaxRetryDelaySeconds;
            var jitter = JitterFactor * random.NextDouble();
            var actualDelay = baseDelay * (1 + jitter);
            return TimeSpan.FromSeconds(actualDelay);
        }

        /// <summary>
        /// Every return is true; a rejection is signalled only by throwing LicensingException.
        /// </summary>
        internal static bool Validate(string licenseKey, cnthrf product)
        {
            // Keys matching either check skip all validation, including any network call.
            if (cntibt.bqgokn(licenseKey) || cntibt.bqgokp(licenseKey))
                return true;
            isLicenseKey = cntibt.bqgokm(licenseKey);
            var isUnlock = cntibt.bqgoko(licenseKey);
            // A key that is not a license key returns at once when cntibv.bkvpye() is false,
            // without loading or writing the cache.
            if (!cntibv.bkvpye() && !isLicenseKey)
                return true;

            // The record is read from storage only once per process; later calls reuse the
            // in-memory copy or the one CacheValidation last wrote.
            if (cachedValidation == null)
                cachedValidation = cnticy<OnlineValidationRecord>.brlvaf(product.vxmbmq, "");

            var projectInfo = cntibg.pabfvc(product.vxmbmq ?? "", cntics.fjrdxe(licenseKey ?? "", product));
            var machineId = cnticf.oqdscq<OnlineValidationRecord>(licenseKey, projectInfo?.vqneav, product.vxmbmp);
            // A cache hit ends validation unless the key is an unlock key and the record was not
            // stored as a licensed response (for example one written offline); that case logs and
            // goes on to the online check.
            if (IsCacheValid(machineId, product))
            {
                if (isUnlock && !IsCachedAsLicensed())
                    Logger.Log($"[DrabeRelcode] - Product '{product.vxmbmq}' has been UNLOCKED.", ConsoleColor.DarkYellow);
                else return true;
            }

            Logger.Log($"[DrabeRelcode] - Unlocking product '{product.vxmbmq}'...", ConsoleColor.DarkYellow);
            
            // Runs the request on the thread pool and blocks the caller until all retries finish,
            // so the awaits inside never resume on the caller's synchronization context.
            var result = Task.Run(() => RequestValidationAsync(machineId, product)).Result;
            // Null means no usable answer after every retry, whether from exceptions or from empty
            // parse results.
            if (result == null)
            {
                // offline (unable to connect)
                if (isLicenseKey)
                    throw new LicensingException(cntibn.yaldeo(product, null));
                // Unlock keys that have reached the limit of stored failures throw here.
                if (isUnlock && HasExceededFailedConnections(MaxFailedConnections))
                    throw new LicensingException(cntibn.yaldeo(product, null));
                if (isUnlock && !HasExceededFailedConnections(MaxFailedConnections))
                {
                    // Adds one to the stored count, the same value CacheValidation will store, so
                    // stored 1 shows as 2 of 3.
                    var fails = (cachedValidation?.NumberOfConnectionsFailed ?? 0) + 1;

                    Console.ForegroundColor = ConsoleColor.Yellow;
                    Console.WriteLine(cntibn.yaldes(fails, MaxFailedConnections));
                    Console.ResetColor();
                }
                else
                {
                    // Reached only when the key is not an unlock key, because the unlock paths
                    // above either threw or took the first branch.
                    if (cntibt.bqgokp(licenseKey))
                    {
                        var productName = product.vxmbmw;
                        var docsLink = TroubleshootingUrl;
                        Console.ForegroundColor = ConsoleColor.Yellow;
                        Console.WriteLine(cntibn.yalder(productName, docsLink));
                        Console.ResetColor();
                    }
                }
                // Records an offline validation: the response becomes the trial value and the
                // failure count grows; the caller still proceeds.
                CacheValidation(licenseKey, product, machineId, false);
                return true;
            }

            // Only an explicit false rejects; a missing value passes this check.
            if (result.cucvlm.HasValue && !result.cucvlm.Value)
            {
                var message = cntibn.yaldem(product, result.cucvll);
                throw new LicensingException(message);
            }
            // For license keys anything other than an explicit true, including a missing value,
            // rejects.
            if (isLicenseKey && (!result.cucvlk.HasValue || (result.cucvlk.HasValue && !result.cucvlk.Value)))
            {
                var message = cntibn.yalden(product, result.cucvll);
                throw new LicensingException(message);
            }
            if (result.cucvlo)
            {
                var message = cntibn.yalden(product, result.cucvll);
                throw new LicensingException(message);
            }
            // For unlock keys the message falls back to 1 and to the licensing page constant when
            // cucvlq is null.
            if (isUnlock && result.cucvlp)
            {
                var message = cntibn.yaldep(product.vxmbmq, result.cucvlq?.rbffcq ?? 1, result.cucvlq?.rbffcw ?? LicensingPageUrl, result.cucvll);
                throw new LicensingException(message);
            }

            // A successful online answer resets the failure count, since GetFailedConnections
            // returns null for online validations.
            CacheValidation(licenseKey, product, machineId, true);
            return true;
        }

        private static string BuildQuery(cnthrf product)
        {
            return $"{(isLicenseKey ? "online_license_check" : "online_trial_check")}?License-Key={product.vxmbmq}&calling_lib_version={product.vxmbmv ?? LicensingPageUrl}";
        }

        /// <summary>
        /// Makes one attempt plus up to three retries and returns the parsed response, or null once
        /// the policy gives up or an unhandled exception reaches the catch.
        /// </summary>
        internal static async Task<cntiby> RequestValidationAsync(cnticf machineId, cnthrf product)
        {
            var stopwatch = Stopwatch.StartNew();
            var attempt = 0;
            // Null results and the four listed exception types are retried; any other exception
            // skips the remaining retries and goes to the catch below.
            AsyncRetryPolicy<cntiby> policy = Policy.HandleResult<cntiby>(result => result is null)
                .Or<System.Net.Http.HttpRequestException>()
                .Or<System.Threading.Tasks.TaskCanceledException>()
                .Or<TimeoutException>()
                .Or<FormatException>()
                .WaitAndRetryAsync(MaxRetries,
                    GetRetryDelay,
                    (result, timeSpan, retryCount, context) =>
                    {
                        // Captured so the reports below count attempts: success after two retries
                        // leaves attempt at 2 and reports 3.
                        attempt = retryCount;
                        string logMsg;
                        // No exception here means the previous attempt returned a null result.
                        if (result.Exception == null)
                        {
                            logMsg = $"[DrabeRelcode] Retry attempt {retryCount} of {MaxRetries} after {timeSpan.TotalSeconds}s - previous attempt unsuccessful.";
                        }
                        else
                        {
                            logMsg = $"[DrabeRelcode] Retry attempt {retryCount} of {MaxRetries} after {timeSpan.TotalSeconds}s - previous attempt failed with {result.Exception.GetType().Name}: {result.Exception.Message}...";
                        }
                        Logger.Log(logMsg, ConsoleColor.DarkYellow);
                        cntibb.acbsau(product, retryCount, result.Exception?.GetType().Name ?? "Unknown Error", timeSpan.TotalMilliseconds);
                    });

            try
            {
                var validation = await policy.ExecuteAsync(async () =>
                {
                    var licenseServerUrl = Environment.GetEnvironmentVariable(LicensingUrlVariable) ?? DefaultLicensingUrl;
                    var endpoint = $"{cntibv.bkvpyq(licenseServerUrl)}{machineId.oqdscs()}";
                    using (var request = new System.Net.Http.HttpRequestMessage()
                    {
                        Method = System.Net.Http.HttpMethod.Get,
                        RequestUri = new Uri($"{licenseServerUrl}{endpoint}"),
                    })
                    {
                        var response = await httpClient.SendAsync(request).ConfigureAwait(false);
                        Logger.Log($"[DrabeRelcode] - Got response with status code {response.StatusCode}", ConsoleColor.DarkYellow);
                        var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        var json = cntibv.bkvpyo(body);
                        var result = cntiby.qcrnkp(json);
                        // A null result is only logged; the policy then retries it like a failure.
                        if (result == null)
                        {
                            Logger.Log($"[DrabeRelcode] - Got null response.", ConsoleColor.DarkYellow);
                        }

                        cntibb.acbsav(product, true, attempt + 1, stopwatch.ElapsedMilliseconds);
                        return result;
                    }
                }).ConfigureAwait(false);
                return validation;
            }
            catch (Exception)
            {
                cntibb.acbsav(product, false, attempt + 1, stopwatch.ElapsedMilliseconds);
                return null;
            }
        }

        private static void CacheValidation(string licenseKey, cnthrf product, cnticf machineId, bool validatedOnline)
        {
            Logger.Log($"[DrabeRelcode] - caching '{product.vxmbmq}' as {(validatedOnline ? "[VALIDATED]" : "[OFFLINE VALIDATION]")}...", ConsoleColor.DarkYellow);
            // License keys take their grace period in days from bqgoks; every other key gets one
            // day, scaled by the cntiik.hvdwhi(17) factor.
            var validationGracePeriodDays = cntibt.bqgokm(licenseKey) ? cntibt.bqgoks(licenseKey) : 1;
            var next = DateTime.UtcNow.AddDays(validationGracePeriodDays * cntiik.hvdwhi(17));
            // The computed time becomes the record's expiry, and the failure count is set only for
            // offline validations.
            cachedValidation = new OnlineValidationRecord(licenseKey, validatedOnline, product.vxmbmq, next, GetFailedConnections(validatedOnline))
            {
                MachineId = machineId.iywtqb,
                ProjectId = machineId.iywtqc,
                Location = machineId.iywtqd
            };
            cachedValidation.brlvah();
        }

        /// <summary>
        /// Checks run in a fixed order (integrity, product, key, the three machine fields,
        /// validation age, expiry); the first mismatch logs and returns false, and a null record is
        /// never valid.
        /// </summary>
        private static bool IsCacheValid(cnticf machineId, cnthrf product)
        {
            if (cachedValidation == null)
                return false;
            if (!cachedValidation.vqneax)
            {
                Logger.Log("[DrabeRelcode] - cached validation doesn't match current 'machineId'", ConsoleColor.DarkYellow);
                return false;
            }
            if (cachedValidation.obtpgg != product.vxmbmq)
            {
                Logger.Log("[DrabeRelcode] - cached validation doesn't match current 'license.ProductName'", ConsoleColor.DarkYellow);
                return false;
            }
            if (cachedValidation.obtpgf != machineId.wtghqb)
            {
                Logger.Log("[DrabeRelcode] - cached validation doesn't match current 'license.Key'", ConsoleColor.DarkYellow);
                return false;
            }
            if (cachedValidation.MachineId != machineId.iywtqb)
            {
                Logger.Log("[DrabeRelcode] - cached validation doesn't match current 'license.ProjectDescription'", ConsoleColor.DarkYellow);
                return false;
            }
            if (cachedValidation.ProjectId != machineId.iywtqc)
            {
                Logger.Log("[DrabeRelcode] - cached validation doesn't match current 'license.ProjectName'", ConsoleColor.DarkYellow);
                return false;
            }
            if (cachedValidation.Location != machineId.iywtqd)
            {
                Logger.Log("[DrabeRelcode] - cached validation doesn't match current 'license.ProjectContact'", ConsoleColor.DarkYellow);
                return false;
            }
            // True when the time since obtpgi exceeds the period chosen by the record's response.
            if (cachedValidation.vqneay)
            {
                Logger.Log("[DrabeRelcode] - cached validation period expired - " + string.Format("{0:yyyy-MM-ddHH:mm:ss}", cachedValidation.obtpgi), ConsoleColor.DarkYellow);
                return false;
            }
            if (cachedValidation.obtpgn)
            {
                Logger.Log("[DrabeRelcode] - cached product expired - " + string.Format("{0:yyyy-MM-ddHH:mm:ss}", cachedValidation.obtpgh), ConsoleColor.DarkYellow);
                return false;
            }

            Logger.Log("[DrabeRelcode] - fetched from cache - validation goes until - " + string.Format("{0:yyyy-MM-ddHH:mm:ss}", cachedValidation.obtpgh), ConsoleColor.DarkYellow);
            return true;
        }

        private static bool IsCachedAsLicensed()
        {
            // False when no record is loaded or when it was written as the trial response.
            return cachedValidation?.Response == OnlineValidationRecord.ValidLicenseResponse;
        }

        /// <summary>
        /// Online validations return null so no count is stored; offline ones add one to the
        /// previous count, giving 1 when there is no record or no count.
        /// </summary>
        private static int? GetFailedConnections(bool validatedOnline)
        {
            if (validatedOnline)
                return null;
            return cachedValidation != null ? cachedValidation.NumberOfConnectionsFailed.GetValueOrDefault() + 1 : 1;
        }

        private static bool HasExceededFailedConnections(int maxFailedConnections)
        {
            // A null record or a missing count is never treated as exceeded.
            return cachedValidation?.NumberOfConnectionsFailed.HasValue == true && cachedValidation.NumberOfConnectionsFailed.Value >= maxFailedConnections;
        }
    }
}
