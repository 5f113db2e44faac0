using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;

using Iron.BarCode;

using Polly;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Performs online license validation against a remote verification server.
    /// </summary>
    internal static class OnlineLicenseValidator
    {
        /// <summary>
        /// These are retries after the first attempt, so up to four requests are sent in total.
        /// </summary>
        private const int MaxRetries = 3;                               // Maximum number of retry attempts for online license validation
        /// <summary>Environment variable that overrides the validation server URL.</summary>
        private static readonly string serverUrlEnvVariable = StringTable.Get(401);
        /// <summary>Default validation server URL used when the environment variable is unset.</summary>
        private static readonly string defaultServerUrl = StringTable.Get(432);
        /// <summary>Fallback contact email shown when no developer email is configured.</summary>
        private static readonly string customerEmail = StringTable.Get(286);
        private static readonly string customLicenseInvalidMessage = StringTable.Get(333);
        private static OnlineValidationCache localValidationCache;
        private static bool remoteKeyValidationRequired = false;
        private const int MaxFailedConnections = 3;                      // Number of failed connections after which validation is enforced
        private const int FirstRetryDelaySeconds = 2;                    // Base delay in seconds before the first retry
        private const int SecondRetryDelaySeconds = 5;                   // Base delay in seconds before the second retry
        private const int LastRetryDelaySeconds = 10;                    // Base delay in seconds before any later retry
        private const double RetryJitterFactor = 0.25;                   // Jitter factor added to randomize retry delays
        private static readonly Random RandomJitter = new Random();      // Random number generator used to add jitter to retry delays
        /// <summary>
        /// One client is shared by all calls. A timeout surfaces as TaskCanceledException, which
        /// the retry policy handles.
        /// </summary>
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(NumberTable.GetDouble(19)) };

        /// <summary>
        /// Calculates a jittered backoff delay for the given retry attempt.
        /// </summary>
        /// <param name="retry">One-based retry attempt count.</param>
        /// <returns>Delay (stepped backoff plus jitter).</returns>
        private static TimeSpan GetJitteredDelay(int retry)
        {
            // Retry 1 waits 2 s, retry 2 waits 5 s, and later retries wait 10 s, each times 1.0 to
            // 1.25. Example: retry 2 with NextDouble 0.4 gives 5 × 1.1 = 5.5 s. The longest total
            // wait is 2.5 + 6.25 + 12.5 = 21.25 s.
            int baseDelay;
            if (retry == 1)
            {
                baseDelay = FirstRetryDelaySeconds;
            }
            else if (retry == 2)
            {
                baseDelay = SecondRetryDelaySeconds;
            }
            else
            {
                baseDelay = LastRetryDelaySeconds;
            }

            // Add random jitter between 0 and +0.25
            double jitter = RetryJitterFactor * RandomJitter.NextDouble();

            // Apply jitter to the backoff base
            double finalDelay = baseDelay * (1.0 + jitter);
            return TimeSpan.FromSeconds(finalDelay);
        }

        /// <summary>
        /// Validates a license key against the licensing server.
        /// </summary>
        /// <param name="licenseKey">The license key to validate.</param>
        /// <param name="configuration">
        /// The license configuration that contains details such as the product name.
        /// </param>
        /// <remarks>
        /// The method first checks whether local cached validation data can be used.
        /// If the cache is not usable, it performs a remote HTTP validation and throws a licensing exception
        /// when the service rejects the license.
        /// </remarks>
        /// <returns>
        /// <c>true</c> unless a licensing exception is thrown.
        /// </returns>
        internal static bool OnlineLicenseValidation(string licenseKey, LicenseConfiguration configuration)
        {
            // Offline and development keys never reach the server or the cache.
            if (LicenseKeyInspector.IsOfflineKey(licenseKey) ||
                LicenseKeyInspector.IsDevelopmentKey(licenseKey))
            {
                return true;
            }

            // This is kept in a static field because ServerErrorEmailWithMachine reads it. Each
            // call overwrites it for the current key.
            remoteKeyValidationRequired = LicenseKeyInspector.RequiresOnlineValidation(licenseKey);

            var accessFailedCounting = LicenseKeyInspector.CountsFailedConnections(licenseKey);


            // Do not validate if online validation is not configured and remote validation is not required
            if (!LicenseServer.IsOnlineValidationConfigured() && !remoteKeyValidationRequired)
            {
                return true;
            }

            // Load validation results cache if it has not been loaded yet
            if (localValidationCache == null)
            {
                // The record is loaded from disk once per process. Later calls use the in-memory
                // record, which CacheOnlineLicenseValidation replaces.
                localValidationCache = LicenseValidationSerializationBase<OnlineValidationCache>.LoadFromDisk(configuration.ProductName, "");
            }

            var cachedLicense = CachedLicense.Load(configuration.ProductName ?? "", LicenseHasher.Hash(licenseKey ?? "", configuration));

            var licenseRequest =
                LicenseRequest.Create<OnlineValidationCache>(licenseKey, cachedLicense?.Content, configuration.ReleaseDate);


            if (IsLocalCacheUsable(licenseRequest, configuration))
            {
                // For a key that counts failures, a usable cache is not enough unless it holds an
                // authenticated result. After a failed connection, every later run goes online
                // again, so the count keeps rising until the limit.
                if (accessFailedCounting && !IsCachedValidationAuthenticated())
                {
                    IronSoftware.Logger.Log(StringTable.Get(1586) + configuration.ProductName + StringTable.Get(1465),
        ConsoleColor.DarkYellow);
                }
                else
                {
                    return true; // Use local validation data
                }
            }


            IronSoftware.Logger.Log(StringTable.Get(1463) + configuration.ProductName + StringTable.Get(1465),
                ConsoleColor.DarkYellow);


            // The request runs on the thread pool and is waited on here, so its awaits do not need
            // the caller's context. Failures inside the retry loop come back as null rather than
            // as exceptions.
            var onlineValidatedLicenseKey = Task.Run(() => RequestOnlineLicenseValidation(licenseRequest, configuration)).Result;

            // No response from the licensing server
            if (onlineValidatedLicenseKey == null)
            {
                if (remoteKeyValidationRequired)
                {
                    throw new IronSoftware.Exceptions.LicensingException(EmailHelper.OnlineLicenseValidationFailedEmail(configuration, null));
                }

                if (accessFailedCounting && HasReachedFailedConnectionLimit(MaxFailedConnections))
                {
                    throw new IronSoftware.Exceptions.LicensingException(EmailHelper.OnlineLicenseValidationFailedEmail(configuration, null));
                }

                if (accessFailedCounting && !HasReachedFailedConnectionLimit(MaxFailedConnections))
                {
                    // This is the same value GetFailedConnectionCount(false) stores, so the
                    // warning matches the saved count.
                    var failedConnections = (localValidationCache?.NumberOfConnectionsFailed).GetValueOrDefault() + 1;
                    Console.ForegroundColor = (ConsoleColor)NumberTable.GetInt(73);
                    Console.WriteLine(EmailHelper.FailedConnectionsWarning(failedConnections, MaxFailedConnections));
                    Console.ResetColor();
                }
                else if (LicenseKeyInspector.IsDevelopmentKey(licenseKey))
                {
                    var contact = configuration.SupportContact;
                    var message = customLicenseInvalidMessage;
                    Console.ForegroundColor = (ConsoleColor)NumberTable.GetInt(73);
                    Console.WriteLine(EmailHelper.DevelopmentLicenseMessage(contact, message));
                    Console.ResetColor();
                }

                // Every unanswered request is cached with the revoked code. IsLocalCacheUsable can
                // accept that record for the invalid period, so a key that does not count failures
                // skips the server until then.
                CacheOnlineLicenseValidation(licenseKey, configuration, licenseRequest, false);
                return true;
            }

            // A null IsActive means the server said nothing. Only an explicit false voids the key.
            if (onlineValidatedLicenseKey.IsActive.HasValue && !onlineValidatedLicenseKey.IsActive.Value)
            {
                throw new IronSoftware.Exceptions.LicensingException(EmailHelper.VoidLicenseKeyEmail(configuration, onlineValidatedLicenseKey.Message));
            }

            // A key that needs online validation requires IsValid to be exactly true. Null counts
            // as a rejection.
            if (remoteKeyValidationRequired &&
                onlineValidatedLicenseKey.IsValid != true)
            {
                throw new IronSoftware.Exceptions.LicensingException(EmailHelper.UnregisteredLicenseKeyEmail(configuration, onlineValidatedLicenseKey.Message));
            }

            if (onlineValidatedLicenseKey.IsRevoked)
            {
                throw new IronSoftware.Exceptions.LicensingException(EmailHelper.UnregisteredLicenseKeyEmail(configuration, onlineValidatedLicenseKey.Message));
            }

            // When usage details are missing, the message uses a machine count of 1 and the
            // fallback contact email.
            if (accessFailedCounting && onlineValidatedLicenseKey.ThresholdExceeded)
            {
                throw new IronSoftware.Exceptions.LicensingException(EmailHelper.ThresholdExceededEmail(configuration.ProductName,
                    onlineValidatedLicenseKey.Usage?.MachineCount ?? 1,
                    onlineValidatedLicenseKey.Usage?.ContactEmail ?? customerEmail,
                    onlineValidatedLicenseKey.Message));
            }

            // Only a response that passes every check above is cached as authenticated, which also
            // clears the failed count.
            CacheOnlineLicenseValidation(licenseKey, configuration, licenseRequest, true);

            return true;
        }

        /// <summary>
        /// The text depends on the static flag last set by OnlineLicenseValidation. A null
        /// developer email falls back to the default contact.
        /// </summary>
        private static string ServerErrorEmailWithMachine(LicenseConfiguration algLicenseInformation) =>
            StringTable.Get(1035) +
            (remoteKeyValidationRequired ? StringTable.Get(1044) : StringTable.Get(1030)) +
            StringTable.Get(1063) + algLicenseInformation.ProductName +
            StringTable.Get(1083) + (algLicenseInformation.DeveloperEmail ?? customerEmail) +
            StringTable.Get(1013);

        /// <summary>
        /// Requests the validation result for a license from the licensing server, with retries.
        /// </summary>
        /// <param name="licenseRequest">License details sent with the request.</param>
        /// <param name="licenseInformation">Configuration used for license tracking and usage.</param>
        /// <returns>Online validation results, or <c>null</c> when the request failed.</returns>
        internal static async Task<LicenseValidationResponse> RequestOnlineLicenseValidation(LicenseRequest licenseRequest, LicenseConfiguration licenseInformation)
        {
            // The stopwatch spans all attempts and waits, so the metrics report total time.
            var stopwatch = Stopwatch.StartNew();
            var retryAttempt = 0;

            // A null parsed result is retried like a failure. When retries run out, the last null
            // is returned rather than thrown. Exception types not listed here are not retried and
            // end in the catch below.
            var retryPolicy = Policy
                              .HandleResult<LicenseValidationResponse>(
                                  val => val == null)                                                                       // Retry if the response is missing
                              .Or<HttpRequestException>()                                                                   // Handle all HTTP exceptions
                              .Or<TaskCanceledException>()                                                                  // Handle timeout-specific exceptions
                              .Or<TimeoutException>()                                                                       // Handle .NET timeout exceptions
                              .Or<FormatException>()                                                                        // Handle malformed response data
                              .WaitAndRetryAsync(MaxRetries, GetJitteredDelay, (outcome, timespan, count, context) =>
                              {
                                  // This holds the number of retries already made before the next
                                  // attempt. Metrics add 1 to report attempts: success on the
                                  // third try gives 2 + 1 = 3.
                                  retryAttempt = count;

                                  string retryMessage;

                                  if (outcome.Exception == null)
                                  {
                                      retryMessage = string.Format(StringTable.Get(148),
                                          count, MaxRetries, timespan.TotalSeconds);
                                  }
                                  else
                                  {
                                      retryMessage = string.Format(StringTable.Get(8),
                                          count, MaxRetries, timespan.TotalSeconds, outcome.Exception.GetType().Name, outcome.Exception.Message);
                                  }

                                  IronSoftware.Logger.Log(retryMessage, ConsoleColor.DarkYellow);

                                  // Track failed attempt metric
                                  ValidationMetrics.TrackRetryMetrics(
                                      licenseInformation,
                                      count,
                                      outcome.Exception?.GetType().Name ?? StringTable.Get(105),
                                      timespan.TotalMilliseconds
                                  );
                              }
                              );

            try
            {
                return await retryPolicy.ExecuteAsync(async () =>
                              {
                                  // STEP 1: Resolve the server address
                                  var origin = Environment.GetEnvironmentVariable(serverUrlEnvVariable) ?? defaultServerUrl;

                                  // STEP 2: Build the request path with the license details
                                  var pathWithQueryParam = string.Concat(LicenseServer.BuildValidationPath(origin), licenseRequest.ToQueryString());

                                  // STEP 3: Make HTTP GET Request
                                  var request = new HttpRequestMessage
                                  {
                                      Method = HttpMethod.Get,
                                      RequestUri = new Uri(string.Concat(origin, pathWithQueryParam))
                                  };

                                  // SendAsync does not throw on error status codes. The body is
                                  // still read, and a bad body fails during decryption or parsing
                                  // instead.
                                  var response = await client.SendAsync(request).ConfigureAwait(false);

                                  IronSoftware.Logger.Log(StringTable.Get(115) + string.Format(StringTable.Get(4000), response.StatusCode),
                              ConsoleColor.DarkYellow);

                                  var responseBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                                  // STEP 4: Decrypt / Deserialize response to get results
                                  var decryptResponse = LicenseServer.DecryptResponse(responseBody);
                                  var onlineValidatedLicenseKey = LicenseValidationResponse.Parse(decryptResponse);

                                  if (onlineValidatedLicenseKey == null)
                                  {
                                      IronSoftware.Logger.Log(StringTable.Get(4043), ConsoleColor.DarkYellow);
                                  }

                                  // Track successful metric
                                  ValidationMetrics.TrackValidationMetrics(
                                      licenseInformation,
                                      true,
                                      retryAttempt + 1,
                                      stopwatch.ElapsedMilliseconds
                                  );

                                  return onlineValidatedLicenseKey;
                              }).ConfigureAwait(false);
            }
            catch (Exception)
            {
                ValidationMetrics.TrackValidationMetrics(
                    licenseInformation,
                    false,
                    retryAttempt + 1,
                    stopwatch.ElapsedMilliseconds
                );

                return null;
            }
        }

        /// <summary>
        /// Caches the latest online license validation result on disk so it can be used in future validations.
        /// </summary>
        /// <param name="licenseKey">The license key.</param>
        /// <param name="configuration">The license configuration.</param>
        /// <param name="licenseRequest">The license details sent with the request.</param>
        /// <param name="authenticated">Whether the license was confirmed by the server.</param>
        private static void CacheOnlineLicenseValidation(
            string licenseKey,
            LicenseConfiguration configuration,
            LicenseRequest licenseRequest,
            bool authenticated)
        {
            IronSoftware.Logger.Log(
                StringTable.Get(1010) +
                (authenticated ? StringTable.Get(785) : StringTable.Get(798)) +
                StringTable.Get(807) +
                (authenticated ? StringTable.Get(823) : StringTable.Get(827)) +
                StringTable.Get(820) +
                configuration.ProductName +
                StringTable.Get(835),
                ConsoleColor.DarkYellow);

            // Keys that need online validation use their own cache period. Other keys use 1.
            var cachePeriod = LicenseKeyInspector.RequiresOnlineValidation(licenseKey) ? LicenseKeyInspector.GetCachePeriod(licenseKey) : 1;
            // This expiry becomes the record's date stamp, which IsLocalCacheUsable checks through
            // IsDateStampExpired.
            var expirationDate = DateTime.UtcNow.AddDays(cachePeriod * NumberTable.GetInt(17));

            localValidationCache = new OnlineValidationCache(licenseKey, authenticated, configuration.ProductName,
                expirationDate, GetFailedConnectionCount(authenticated))
            {
                EncryptedMachineId = licenseRequest.MachineId,
                EncryptedProjectId = licenseRequest.ProjectId,
                EncryptedLocation = licenseRequest.Location
            };

            localValidationCache.CacheResultsToDisk();
        }

        /// <summary>
        /// Determines whether the locally cached validation result is genuine, matches the current
        /// license details and has not expired.
        /// </summary>
        private static bool IsLocalCacheUsable(LicenseRequest licenseRequest, LicenseConfiguration configuration)
        {
            // Genuineness is checked first, so no field of an altered record is compared. Any
            // mismatch in product, key, machine, project or location then forces an online check,
            // and each case logs its own reason.
            if (localValidationCache == null)
            {
                return false;
            }

            if (!localValidationCache.GenuineValidation)
            {
                IronSoftware.Logger.Log(StringTable.Get(833), ConsoleColor.DarkYellow);
                return false;
            }

            if (localValidationCache.ProductName != configuration.ProductName)
            {
                IronSoftware.Logger.Log(StringTable.Get(848), ConsoleColor.DarkYellow);
                return false;
            }

            if (localValidationCache.EncryptedKey != licenseRequest.EncryptedKey)
            {
                IronSoftware.Logger.Log(StringTable.Get(650), ConsoleColor.DarkYellow);
                return false;
            }

            if (localValidationCache.EncryptedMachineId != licenseRequest.MachineId)
            {
                IronSoftware.Logger.Log(StringTable.Get(677), ConsoleColor.DarkYellow);
                return false;
            }

            if (localValidationCache.EncryptedProjectId != licenseRequest.ProjectId)
            {
                IronSoftware.Logger.Log(StringTable.Get(705), ConsoleColor.DarkYellow);
                return false;
            }

            if (localValidationCache.EncryptedLocation != licenseRequest.Location)
            {
                IronSoftware.Logger.Log(StringTable.Get(765), ConsoleColor.DarkYellow);
                return false;
            }

            // Two expiries apply: the age of the last validation and the stored date stamp. Either
            // one forces an online check.
            if (localValidationCache.ValidationExpired)
            {
                IronSoftware.Logger.Log(StringTable.Get(539) + string.Format(StringTable.Get(545), localValidationCache.LastValidationDate), ConsoleColor.DarkYellow);
                return false;
            }

            if (localValidationCache.IsDateStampExpired)
            {
                IronSoftware.Logger.Log(StringTable.Get(586) + string.Format(StringTable.Get(594), localValidationCache.EncryptionDateStamp), ConsoleColor.DarkYellow);
                return false;
            }

            IronSoftware.Logger.Log(StringTable.Get(635) + string.Format(StringTable.Get(594), localValidationCache.EncryptionDateStamp), ConsoleColor.DarkYellow);
            return true;
        }

        /// <summary>
        /// Determines whether the cached validation result was confirmed by the server.
        /// </summary>
        private static bool IsCachedValidationAuthenticated()
        {
            if (localValidationCache != null)
            {
                // Without a record the result is false, so a key that counts failures goes online.
                return localValidationCache.EncryptedCode == OnlineValidationCache.authenticatedCode;
            }

            return false;
        }

        /// <summary>
        /// Gets the failed-connection count to store with the next cache entry.
        /// </summary>
        /// <returns><c>null</c> after a successful validation; otherwise the previous count plus one.</returns>
        private static int? GetFailedConnectionCount(bool authenticated)
        {
            if (authenticated)
            {
                // Null rather than zero, so a success clears the count.
                return null;
            }

            // With no record, this is the first failure.
            return localValidationCache != null
                ? localValidationCache.NumberOfConnectionsFailed.GetValueOrDefault() + 1
                : 1;
        }

        /// <summary>
        /// Determines whether the cached failed-connection count has reached the given limit.
        /// </summary>
        private static bool HasReachedFailedConnectionLimit(int limit)
        {
            if (localValidationCache != null &&
                localValidationCache.NumberOfConnectionsFailed.HasValue)
            {
                // A count equal to the limit already counts as reached. A missing count never
                // does.
                return localValidationCache.NumberOfConnectionsFailed.Value >= limit;
            }

            return false;
        }
    }
}
