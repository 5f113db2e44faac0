/*
 * Validates a license key for a product against a remote licensing service and short-circuits
 * through a cached outcome. CheckLicense classifies the key, lazily loads the cached record and
 * builds a request log from the key and product. It returns early when IsCachedResultValid accepts
 * that record. Otherwise it blocks on RequestValidationAsync, which retries a GET through a Polly
 * policy and yields null once the attempts are exhausted. The reply is then checked flag by flag,
 * and each rejection is thrown as a LicensingException. RecordResult replaces the shared
 * cachedRecord with the outcome, an expiry and a failure count, so later calls depend on what
 * earlier ones stored.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;
using IronSoftware.Exceptions;
using Polly;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Checks licenses against the licensing API and caches the outcome.
    /// </summary>
    internal static class LicenseApiClient
    {
        private const int RetryLimit = 3;

        /// <summary>
        /// Name of the environment variable that, when set, replaces DefaultEndpoint as the base
        /// address of each validation request.
        /// </summary>
        private static readonly string EndpointVariableName =
            orrbkm.jcomod(58847);

        private static readonly string DefaultEndpoint =
            orrbkm.jcomod(58812);

        private static readonly string DefaultPackageName =
            orrbkm.jcomod(58946);

        private static readonly string LicenseKeyLabel =
            orrbkm.jcomod(58931);

        /// <summary>
        /// Last known validation outcome for the process. CheckLicense loads it lazily and
        /// RecordResult replaces it, while the cache and failure-limit helpers read it and treat
        /// null as no history.
        /// </summary>
        private static orrbbz cachedRecord;

        /// <summary>
        /// Overwritten by each CheckLicense call that gets past its first early return, so it
        /// reflects the most recently checked key.
        /// </summary>
        private static bool isUnitTestLicense =
            orrbkn.jcomog(1) != 0;

        private const int ProprietaryRetryLimit = 3;
        private const int UnitTestRetryLimit = 2;
        private const int GraceRunLimit = 5;
        private const int MaxBackoffSeconds = 10;
        private const double JitterFactor = 0.25;
        private static readonly System.Random random = new System.Random();
        /// <summary>
        /// One client shared by every request; when its timeout elapses the send fails with
        /// TaskCanceledException, which the retry policy in RequestValidationAsync handles.
        /// </summary>
        private static readonly HttpClient httpClient = new HttpClient
        {
            Timeout = TimeSpan.FromSeconds(orrbkn.jcomoj(20))
        };

        /// <summary>
        /// Computes the wait before a Polly retry from the 1-based attempt number Polly passes in.
        /// </summary>
        private static TimeSpan GetRetryDelay(int attempt)
        {
            // Attempts equal to either constant get their own base, and every other attempt falls
            // to the last branch.
            double baseSeconds = attempt == orrbkn.jcomog(2)
                ? orrbkn.jcomog(0)
                : (attempt == orrbkn.jcomog(0)
                    ? orrbkn.jcomog(5)
                    : orrbkn.jcomog(80));

            double jitterRange = orrbkn.jcomoj(19);
            // NextDouble lies in [0, 1), so jitter lies in [0, jitterRange) and separate clients
            // spread out their retries.
            double jitter = jitterRange * random.NextDouble();
            // Scales the base by a factor between the constant and that constant plus jitterRange,
            // so the delay stays proportional to the chosen base.
            double result = baseSeconds * (orrbkn.jcomoj(0) + jitter);

            return TimeSpan.FromSeconds(result);
        }

        /// <summary>
        /// Runs the whole check for one key and product and either returns a flag or throws
        /// LicensingException when the reply rejects the key.
        /// </summary>
        internal static bool CheckLicense(string licenseKey, orrash product)
        {
            // Keys matching either predicate skip both the cache and the network.
            if (orrbcw.ljskxw(licenseKey) || orrbcw.ljskxy(licenseKey))
                return orrbkn.jcomog(2) != 0;

            // Set before the other steps because the network-failure and reply checks below branch
            // on it.
            isUnitTestLicense = orrbcw.ljskxv(licenseKey);

            bool proprietary = orrbcw.ljskxx(licenseKey);

            // Unless orrbcy.sjykcs() holds, only unit-test keys continue to validation.
            if (!orrbcy.sjykcs() && !isUnitTestLicense)
                return orrbkn.jcomog(2) != 0;

            if (cachedRecord == null)
                cachedRecord = orrbek<orrbbz>.usvuid(product.uqotxq, "");

            var token = orrbci.imjsyw(product.uqotxq ?? "", orrbeb.bykbhm(licenseKey ?? "", product));

            // The request log carries the values that IsCachedResultValid compares with the cached
            // record and that RequestValidationAsync turns into the request path.
            var requestLog = orrbdi.owtxve<orrbbz>(licenseKey, token?.owoutb, product.uqotxp);

            if (IsCachedResultValid(requestLog, product))
            {
                // For proprietary keys, an otherwise matching cache is still re-checked online
                // when its state no longer equals orrbbz.scatfd.
                if (proprietary && !IsCacheStateCurrent())
                {
                    IronSoftware.Logger.Log(
                        orrbkm.jcomod(59772)
                        + product.uqotxq
                        + orrbkm.jcomod(59868),
                        (ConsoleColor)orrbkn.jcomog(81));
                }
                else
                {
                    return orrbkn.jcomog(2) != 0;
                }
            }

            IronSoftware.Logger.Log(
                orrbkm.jcomod(59811)
                + product.uqotxq
                + orrbkm.jcomod(59868),
                (ConsoleColor)orrbkn.jcomog(81));

            // Wrap async call to run synchronously
            var server = Task.Run(() => RequestValidationAsync(requestLog, product)).Result;

            // A null reply means no attempt produced a parsed result. Unit-test keys fail hard,
            // proprietary keys fail hard once the failure limit is reached, and otherwise the
            // failure is recorded and the fixed flag returned.
            if (server == null)
            {
                if (isUnitTestLicense)
                    throw new LicensingException(orrbcq.htfoqf(product, null));

                // The limit counts failures stored by earlier calls; a later success clears that
                // count through GetNextFailureCount.
                if (proprietary && HasReachedFailureLimit(orrbkn.jcomog(3)))
                    throw new LicensingException(orrbcq.htfoqf(product, null));
                else if (proprietary && !HasReachedFailureLimit(orrbkn.jcomog(3)))
                {
                    // Shows the number of this failure, the stored count plus the same step
                    // GetNextFailureCount adds, so the displayed value matches what RecordResult
                    // is about to store.
                    var grace = (cachedRecord?.hfatqg ?? 0)
                        + orrbkn.jcomog(2);
                    Console.ForegroundColor = (ConsoleColor)orrbkn.jcomog(123);
                    Console.WriteLine(
                        orrbcq.htfoqj(grace, orrbkn.jcomog(3)));
                    Console.ResetColor();
                }
                else if (orrbcw.ljskxy(licenseKey))
                {
                    Console.ForegroundColor = (ConsoleColor)orrbkn.jcomog(123);
                    Console.WriteLine(
                        orrbcq.htfoqi(
                            product.uqotxw,
                            LicenseKeyLabel));
                    Console.ResetColor();
                }

                // Recording the failure raises the stored count, which is what eventually trips
                // the limit checked above.
                RecordResult(licenseKey, product, requestLog, orrbkn.jcomog(1) != 0);        // failed
                return orrbkn.jcomog(2) != 0;
            }

            // Only an explicit false rejects here; a missing value lets the key continue to the
            // next checks.
            if (server.vporpd.HasValue)
            {
                if (!server.vporpd.Value)
                {
                    // When an expiry can be read from the reply, the exception reports it;
                    // otherwise a generic rejection is built from the key type and the server
                    // message.
                    if (orrbby.hgdryq(server.vporpc, out var expiry))
                        throw new LicensingException(orrbby.hgdryr(product, expiry));
                    else
                        throw new LicensingException(
                            orrbcq.htfoqb(
                                product,
                                orrbdk.yctayn(licenseKey),
                                server.vporpb,
                                null));
                }
            }

            // Unit-test validity check
            if (isUnitTestLicense)
            {
                // A missing value and a false value both reject a unit-test key, so only an
                // explicit true passes.
                if (!server.vporpa.HasValue || (server.vporpa.HasValue && !server.vporpa.Value))
                    throw new LicensingException(
                        orrbcq.htfoqe(
                            product,
                            server.vporpb));
            }

            // Applies to every key type, unlike the unit-test and proprietary checks on either
            // side.
            if (server.vporpf)
            {
                throw new LicensingException(
                    orrbcq.htfoqe(
                        product,
                        server.vporpb));
            }

            // Proprietary restriction check
            if (proprietary)
            {
                // Missing detail fields fall back to a constant and DefaultPackageName so the
                // message can still be formatted.
                if (server.vporpg)
                    throw new LicensingException(
                        orrbcq.htfoqg(
                            product.uqotxq,
                            server.vporph?.bpkhvd ?? orrbkn.jcomog(2),
                            server.vporph?.bpkhvj ?? DefaultPackageName,
                            server.vporpb));
            }

            // Success
            RecordResult(licenseKey, product, requestLog, orrbkn.jcomog(2) != 0);            // success
            return orrbkn.jcomog(2) != 0;
        }

        private static string DescribeRequest(orrash product) =>
            orrbkm.jcomod(60087)
            + (isUnitTestLicense
                ? orrbkm.jcomod(60062)
                : orrbkm.jcomod(60040))
            + orrbkm.jcomod(60267)
            + product.uqotxq
            + orrbkm.jcomod(60263)
            + (product.uqotxv ?? DefaultPackageName)
            + orrbkm.jcomod(60345);

        /// <summary>
        /// Sends the validation request with retries. It returns the parsed reply, or null when no
        /// attempt parses or the final attempt throws.
        /// </summary>
        internal static async Task<orrbdb> RequestValidationAsync(orrbdi requestLog, orrash product)
        {
            var stopwatch = Stopwatch.StartNew();
            // Updated by the retry callback so the reporting calls can include the retry count.
            int retryCount = orrbkn.jcomog(1);

            // Retries on a null parse result as well as on transport, timeout and format
            // exceptions. Any other exception leaves the policy at once and lands in the catch
            // below.
            var policy = Policy
                .HandleResult<orrbdb>(x => x == null)
                .Or<HttpRequestException>()
                .Or<TaskCanceledException>()
                .Or<TimeoutException>()
                .Or<FormatException>()
                .WaitAndRetryAsync(
                    orrbkn.jcomog(3),
                    retryAttempt => GetRetryDelay(retryAttempt),
                    (delegateResult, timespan, attempt, context) =>
                    {
                        retryCount = attempt;
                        // Null-result retries and exception retries log different messages, and
                        // only the second carries the exception type and text.
                        var msg = delegateResult.Exception == null
                            ? string.Format(
                                orrbkm.jcomod(59123),
                                attempt,
                                orrbkn.jcomog(3),
                                timespan.TotalSeconds)
                            : string.Format(
                                orrbkm.jcomod(59025),
                                attempt,
                                orrbkn.jcomog(3),
                                timespan.TotalSeconds,
                                delegateResult.Exception.GetType().Name,
                                delegateResult.Exception.Message);
                        IronSoftware.Logger.Log(msg, (ConsoleColor)orrbkn.jcomog(81));
                        orrbcd.acfxgw(
                            product,
                            attempt,
                            delegateResult.Exception?.GetType().Name
                                ?? orrbkm.jcomod(59146),
                            timespan.TotalMilliseconds);
                    });

            try
            {
                var result = await policy.ExecuteAsync(async () =>
                {
                    // Read on every attempt, so a change to the variable applies to the next
                    // retry.
                    var endpoint = Environment.GetEnvironmentVariable(
                        EndpointVariableName)
                        ?? DefaultEndpoint;

                    var requestPath =
                        orrbcy.sjykde(endpoint)
                        + requestLog.owtxvg();

                    var httpRequest = new HttpRequestMessage
                    {
                        Method = HttpMethod.Get,
                        RequestUri = new Uri(endpoint + requestPath)
                    };

                    // The status code is only logged below, and the body is parsed whatever the
                    // status. A body that does not parse yields null, which the policy retries.
                    var response =
                        await httpClient
                            .SendAsync(httpRequest)
                            .ConfigureAwait(
                                orrbkn.jcomog(1) != 0);

                    IronSoftware.Logger.Log(
                        orrbkm.jcomod(59372)
                        + string.Format(
                            orrbkm.jcomod(59324),
                            response.StatusCode),
                        (ConsoleColor)orrbkn.jcomog(81));

                    var body =
                        orrbcy.sjykdc(
                            await response.Content
                                .ReadAsStringAsync()
                                .ConfigureAwait(
                                    orrbkn.jcomog(1) != 0));
                    // A null parse result is logged and returned rather than thrown, which leaves
                    // the retry decision to the policy's null handler.
                    var data = orrbdb.qrfxxp(body);

                    if (data == null)
                        IronSoftware.Logger.Log(
                            orrbkm.jcomod(59265),
                            (ConsoleColor)orrbkn.jcomog(81));

                    // Reported on every attempt that reaches this point, including attempts whose
                    // null result will still be retried.
                    orrbcd.acfxgx(
                        product,
                        orrbkn.jcomog(2) != 0,
                        retryCount + orrbkn.jcomog(2),
                        stopwatch.ElapsedMilliseconds);

                    return data;
                }).ConfigureAwait(orrbkn.jcomog(1) != 0);
                return result;
            }
            catch
            {
                // Exceptions that outlast the retries, or that the policy does not handle, are
                // reported with the other flag value and turned into a null reply.
                orrbcd.acfxgx(
                    product,
                    orrbkn.jcomog(1) != 0,
                    retryCount + orrbkn.jcomog(2),
                    stopwatch.ElapsedMilliseconds);
                return null;
            }
        }

        /// <summary>
        /// Replaces cachedRecord with the outcome of an online check, then calls usvuif on the new
        /// record.
        /// </summary>
        private static void RecordResult(string licenseKey, orrash product, orrbdi requestLog, bool succeeded)
        {
            IronSoftware.Logger.Log(
                orrbkm.jcomod(60348)
                + (succeeded
                    ? orrbkm.jcomod(60317)
                    : orrbkm.jcomod(60288))
                + orrbkm.jcomod(58475)
                + (succeeded
                    ? orrbkm.jcomod(58491)
                    : orrbkm.jcomod(58471))
                + orrbkm.jcomod(58494)
                + product.uqotxq
                + orrbkm.jcomod(58447),
                (ConsoleColor)orrbkn.jcomog(81));

            // Keys matching the unit-test predicate take their lifetime from the key through
            // ljskyb, and all other keys use a constant.
            var ttl = orrbcw.ljskxv(licenseKey)
                ? orrbcw.ljskyb(licenseKey)
                : orrbkn.jcomog(2);
            // Raises any smaller value taken from the key to the constant floor.
            if (ttl < orrbkn.jcomog(2))
                ttl = orrbkn.jcomog(2);

            var expireAt =
                DateTime.UtcNow.AddDays((double)(ttl * orrbkn.jcomog(17)));

            // The three fields copied from the request log are the ones IsCachedResultValid
            // compares later, so the record only matches a request built from the same inputs.
            cachedRecord = new orrbbz(
                licenseKey,
                succeeded,
                product.uqotxq,
                expireAt,
                GetNextFailureCount(succeeded))
            {
                hfatqd = requestLog.vkwgds,
                hfatqe = requestLog.vkwgdt,
                hfatqf = requestLog.vkwgdu
            };

            cachedRecord.usvuif();
        }

        /// <summary>
        /// Decides whether the cached outcome can stand in for an online check. Checks run in order
        /// and the first failing one logs its reason and returns, so at most one reason is logged
        /// per call.
        /// </summary>
        private static bool IsCachedResultValid(orrbdi requestLog, orrash product)
        {
            if (cachedRecord == null)
                return orrbkn.jcomog(1) != 0;

            if (!cachedRecord.xjesgo)
            {
                IronSoftware.Logger.Log(
                    orrbkm.jcomod(58445),
                    (ConsoleColor)orrbkn.jcomog(81));
                return orrbkn.jcomog(1) != 0;
            }

            // Product code and key must both match the current request, so a record left by
            // another product or key is not reused.
            if (cachedRecord.dofpqx != product.uqotxq)
            {
                IronSoftware.Logger.Log(
                    orrbkm.jcomod(58427),
                    (ConsoleColor)orrbkn.jcomog(81));
                return orrbkn.jcomog(1) != 0;
            }

            if (cachedRecord.dofpqw != requestLog.xpjran)
            {
                IronSoftware.Logger.Log(
                    orrbkm.jcomod(58397),
                    (ConsoleColor)orrbkn.jcomog(81));
                return orrbkn.jcomog(1) != 0;
            }

            // These three comparisons mirror the fields RecordResult copied, so a change in any of
            // those request inputs forces a new online check.
            if (cachedRecord.hfatqd != requestLog.vkwgds)
            {
                IronSoftware.Logger.Log(
                    orrbkm.jcomod(58614),
                    (ConsoleColor)orrbkn.jcomog(81));
                return orrbkn.jcomog(1) != 0;
            }

            if (cachedRecord.hfatqe != requestLog.vkwgdt)
            {
                IronSoftware.Logger.Log(
                    orrbkm.jcomod(58538),
                    (ConsoleColor)orrbkn.jcomog(81));
                return orrbkn.jcomog(1) != 0;
            }

            if (cachedRecord.hfatqf != requestLog.vkwgdu)
            {
                IronSoftware.Logger.Log(
                    orrbkm.jcomod(58510),
                    (ConsoleColor)orrbkn.jcomog(81));
                return orrbkn.jcomog(1) != 0;
            }

            // Two state flags on the record also reject it, each logged with one of the record's
            // fields.
            if (cachedRecord.owoute)
            {
                IronSoftware.Logger.Log(
                    orrbkm.jcomod(58732)
                    + string.Format(
                        orrbkm.jcomod(58698),
                        cachedRecord.dofpqz),
                    (ConsoleColor)orrbkn.jcomog(81));
                return orrbkn.jcomog(1) != 0;
            }

            if (cachedRecord.dofpre)
            {
                IronSoftware.Logger.Log(
                    orrbkm.jcomod(58669)
                    + string.Format(
                        orrbkm.jcomod(58627),
                        cachedRecord.dofpqy),
                    (ConsoleColor)orrbkn.jcomog(81));
                return orrbkn.jcomog(1) != 0;
            }

            IronSoftware.Logger.Log(
                orrbkm.jcomod(58851)
                + string.Format(
                    orrbkm.jcomod(58627),
                    cachedRecord.dofpqy),
                (ConsoleColor)orrbkn.jcomog(81));
            return orrbkn.jcomog(2) != 0;
        }

        /// <summary>
        /// A null record yields a fixed result, so a proprietary key with no stored history takes
        /// that constant path.
        /// </summary>
        private static bool IsCacheStateCurrent() =>
            cachedRecord != null
                ? cachedRecord.hfatqc == orrbbz.scatfd
                : orrbkn.jcomog(1) != 0;

        /// <summary>
        /// A success yields null, which clears the count. A failure adds the constant step to the
        /// previous count, treating a missing count as zero, or starts at that step when no record
        /// exists.
        /// </summary>
        private static int? GetNextFailureCount(bool succeeded)
        {
            if (succeeded) return null;

            var count = cachedRecord != null
                ? cachedRecord.hfatqg.GetValueOrDefault()
                    + orrbkn.jcomog(2)
                : orrbkn.jcomog(2);

            return count;
        }

        /// <summary>
        /// The &amp;&amp; binds before ?:, so the comparison runs only when a record with a count
        /// exists; otherwise the constant result applies.
        /// </summary>
        private static bool HasReachedFailureLimit(int limit) =>
            cachedRecord != null &&
            cachedRecord.hfatqg.HasValue
            ? (cachedRecord.hfatqg.Value < limit) == (orrbkn.jcomog(1) != 0)
            : orrbkn.jcomog(1) != 0;
    }
}
