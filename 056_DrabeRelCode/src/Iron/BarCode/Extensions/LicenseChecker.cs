/*
 * Decides whether a library may run licensed by passing a license key through a fixed chain of
 * checks, and builds the error text for each kind of failure. A key comes from the LicenseKey
 * property, then from a per-library setting, then from a shared setting, and a key found in
 * settings is copied back into LicenseKey. Two concurrent caches and the _docker flag let later
 * calls skip work. Changing LicenseKey clears the validation cache and the flag, but not the
 * per-library key cache. Separate helpers handle signed keys, entitlement checks, and a local
 * trial record stored per library and machine.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Reflection;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Contains DrabeRelcode methods to check and validate a license key is genuine and active.
    /// </summary>
    internal static class LicenseChecker
    {
        #region Error messages
        internal const string LicenseValidationError = "Error 0x01 while validating license key";
        #endregion

        #region Extra

        /// <summary>
        /// Hidden from editors but public and settable. While it is true, IsLicensed returns false,
        /// EnsureLicensed throws, and DevelopmentEnvironmentDetected returns false, whatever key is
        /// supplied.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool RunningOnDevEnv { get => _runningOnDevEnv; set => _runningOnDevEnv = value; }
        private static bool _runningOnDevEnv = false;

        #endregion

        #region Caching
        /// <summary>
        /// Maps a library name to the key read from settings. GetLicenseKey stores an empty string
        /// when no setting was found. Later lookups for that library then return that empty string
        /// instead of null, without reading settings again.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> _licenseKeyCache = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Holds results keyed by key text and library. Only a true entry lets IsLicensed return
        /// early. False entries are written but never short-circuit, so a failing key runs the
        /// whole chain again on the next call.
        /// </summary>
        private static readonly ConcurrentDictionary<(string, Library), bool> _validationCache = new ConcurrentDictionary<(string, Library), bool>();
        #endregion

        #region Properties

        /// <summary>
        /// Set after any single full validation succeeds. While it is true, the one-argument
        /// IsLicensed overload returns true for every library without resolving a key. Only a
        /// changed LicenseKey resets it.
        /// </summary>
        private static bool _docker = false;

        /// <summary>
        /// Guards the read of _docker in IsLicensed.
        /// </summary>
        private static readonly object _lockObject = new object();

        /// <summary>
        /// The licensing key for this application. Used by all DrabeRelcode methods.
        /// </summary>
        public static string LicenseKey { 
            get {
                return _licenseKey;
            }
            // The environment is initialised before any comparison, so even assigning the current
            // value triggers it.
            set {
                LicenseEnvironment.EnsureInitialized();
                // Assigning the same value keeps all cached state. Any different value, including
                // null, drops the cached validation results and the _docker shortcut, so the new
                // key is checked from scratch.
                if (_licenseKey != value) {
                    _licenseKey = value;
                    _docker = false;
                    _validationCache.Clear();
                }
            } 
        }
        private static string _licenseKey;

        #endregion

        /// <summary>
        /// Check the validity of a <see cref="Library"/> license key.  Results are cached in memory to speed up future validity checks where appropriate.
        /// </summary>
        /// <param name="library">The <see cref="Library"/> to check a valid license key for.</param>
        /// <param name="tolerateWarnings">Keep checking when license enforcement only reports a warning.</param>
        public static bool IsLicensed(Library library, bool tolerateWarnings = false)
        {
            // Checked first, so RunningOnDevEnv wins even over an earlier successful validation.
            if (RunningOnDevEnv)
            {
                return false;
            }

            // After one full success, every library is reported licensed here without reading a
            // key or the validation cache.
            lock (_lockObject) { if (_docker) return true; }

            // Resolves the key through GetLicenseKey and discards the error text. A missing key
            // therefore just yields false.
            return IsLicensed(library, GetLicenseKey(library), out _, tolerateWarnings);
        }

        /// <summary>
        /// Check the validity of a given license key for a <see cref="Library"/>.
        /// </summary>
        public static bool IsLicensed(Library library, string licenseKey, out string errorMessage, bool tolerateWarnings = false)
        {
            if (RunningOnDevEnv)
            {
                // Reports failure with a fixed table message and runs no other check.
                errorMessage = StringTable.Get(53336);
                return false;
            }

            // Catches only null or empty keys, before any cache lookup. A whitespace-only key
            // passes on to the format and validation checks.
            if (IsLicenseKeyMissing(licenseKey, library, out errorMessage))
            {
                return false;
            }

            // First check memory cache (fastest)
            if (_validationCache.TryGetValue((licenseKey, library), out var cachedResult) && cachedResult)
            {
                // Only a cached success returns early here. A cached failure falls through to the
                // full chain below.
                return true;
            }

            // Classified once and reused by the key-type, key-validation and online checks, so
            // they all agree on the format.
            var keyFormat = LicenseKeyClassifier.GetFormat(licenseKey);

            // Checks run in a fixed order: type, scope, development key, enforcement, key
            // validation, online. The first failure records false for this key and library and
            // returns that check's message.
            if (IsWrongKeyType(library, keyFormat, out errorMessage))
            {
                // Both the add value and the update delegate are false, so the entry ends up false
                // whether or not one existed.
                _validationCache.AddOrUpdate(
                    (licenseKey, library),
                    false,
                    (key, oldValue) => false);
                return false;
            }

            // Scope is decided by LicenseScope from the key and library.
            if (IsOutOfScope(licenseKey, library, out errorMessage))
            {
                _validationCache.AddOrUpdate(
                    (licenseKey, library),
                    false,
                    (key, oldValue) => false);
                return false;
            }

            // Depends only on the key and the machine, not on the library.
            if (IsDevelopmentKeyMisused(licenseKey, out errorMessage))
            {
                _validationCache.AddOrUpdate(
                    (licenseKey, library),
                    false,
                    (key, oldValue) => false);
                return false;
            }

            // Enforcement reports failure by throwing a LicensingException, which FailsEnforcement
            // turns into this message.
            if (FailsEnforcement(licenseKey, library, out errorMessage))
            {
                // A failure is tolerated only when the caller asked for it and the message begins
                // with a specific table prefix. The warning is then logged and the chain
                // continues. FailsKeyValidation resets errorMessage, so the warning text is not
                // returned on success.
                if (tolerateWarnings && errorMessage != null && errorMessage.StartsWith(StringTable.Get(53272)))
                {
                    IronSoftware.Logger.Log(StringTable.Get(53474) + library.Name + StringTable.Get(53427), ConsoleColor.DarkYellow);
                }
                else
                {
                    _validationCache.AddOrUpdate(
                        (licenseKey, library),
                        false,
                        (key, oldValue) => false);
                    return false;
                }
            }

            // Reached only after every earlier check passed or was tolerated as a warning.
            if (FailsKeyValidation(licenseKey, library, keyFormat, out errorMessage))
            {
                _validationCache.AddOrUpdate(
                    (licenseKey, library),
                    false,
                    (key, oldValue) => false);
                return false;
            }

            // For signed keys this runs the signature and release-coverage checks. For other
            // formats it runs the online validator and the registry.
            if (FailsOnlineValidation(licenseKey, library, keyFormat, out errorMessage))
            {
                _validationCache.AddOrUpdate(
                    (licenseKey, library),
                    false,
                    (key, oldValue) => false);
                return false;
            }

            // Set only here, on full success. From then on, the one-argument overload
            // short-circuits for every library.
            _docker = true;

            // Cache successful validation
            _validationCache.AddOrUpdate(
                (licenseKey, library),
                true,
                (key, oldValue) => true);
            // Only this path returns true from the full chain, apart from an earlier cached
            // success.
            return true;
        }

        /// <summary>
        /// Reads a license key setting, trying the name as given, in lower case and with its separators replaced.
        /// </summary>
        public static string ReadLicenseKeySetting(string settingName, Assembly assembly)
        {
            // Any exception from reading is logged and turns into a null result rather than
            // propagating.
            try
            {
                // A fresh reader is created for each call, and it is reused only for the three
                // attempts below.
                var reader = new LicenseKeySettingReader();

                var value = reader.Read(settingName, assembly);
                if (!string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }

                // The second attempt uses the lower-case form of the name. It runs only when the
                // exact name gave a blank value.
                value = reader.Read(settingName.ToLowerInvariant(), assembly);
                if (!string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }

                // The third attempt replaces every occurrence of one character with another, both
                // taken from ConstantTable. Its value is returned even if blank, unlike the two
                // attempts above.
                value = reader.Read(settingName.Replace((char)ConstantTable.Int32(145), (char)ConstantTable.Int32(99)), assembly);
                return value;
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(StringTable.Get(54010), ex, ConsoleColor.DarkRed);
            }

            return null;
        }

        [Obsolete("The method is renamed to DevelopmentEnvironmentDetected, please use that. This method will be removed in future releases")]
        public static bool IsRunningInDevelopmentEnvironment()
        {
            // Same result as DevelopmentEnvironmentDetected.
            return DevelopmentEnvironmentDetected();
        }

        public static bool DevelopmentEnvironmentDetected()
        {
            // Returns false while RunningOnDevEnv is set. Otherwise the answer comes entirely from
            // DevelopmentEnvironment.IsDetected.
            if (!RunningOnDevEnv)
            {
                return DevelopmentEnvironment.IsDetected();
            }

            return false;
        }

        /// <summary>
        /// Throws a <see cref="LicensingException"/> when the <see cref="Library"/> is not licensed.
        /// </summary>
        public static void EnsureLicensed(Library library, string licenseKey = null)
        {
            if (RunningOnDevEnv)
            {
                // The exception is built from the library, not from a message, and no check is
                // run.
                throw new LicensingException(library);
            }

            // A null, empty or whitespace argument falls back to the resolved key. This path calls
            // the full overload directly, so the _docker shortcut does not apply, although cached
            // successes still do.
            var keyToCheck = string.IsNullOrWhiteSpace(licenseKey) ? GetLicenseKey(library) : licenseKey;
            if (!IsLicensed(library, keyToCheck, out var errorMessage, false))
            {
                // A check that fails without a message still throws, with an empty message.
                throw new LicensingException(errorMessage ?? "");
            }
        }

        /// <summary>
        /// Gets the timestamp from a license key
        /// </summary>
        public static DateTime? GetLicenseKeyTimeStamp(string LicenseKeyString)
        {

            // Blank input returns null without parsing.
            if (string.IsNullOrWhiteSpace(LicenseKeyString))
            {
                return null;
            }

            // Every exception from parsing is swallowed. Callers therefore see null both for an
            // unparsable key and for one with no timestamp.
            try
            {
                return LicenseKeyInfo.GetTimestamp(LicenseKeyString);
            }
            catch
            {
                
                return null;
            }
        }

        /// <summary>
        /// Gets the license key for a <see cref="Library"/> from the <see cref="LicenseKey"/> property or from its settings.
        /// </summary>
        public static string GetLicenseKey(Library library)
        {
            // The property takes priority. Its value is trimmed, so a whitespace-only LicenseKey
            // counts as unset, and the trimmed form is what gets returned.
            var licenseKey = (LicenseKey ?? "").Trim();
            if (licenseKey != "")
            {
                // Logged on every call that takes this branch.
                IronSoftware.Logger.Log(StringTable.Get(53929), ConsoleColor.DarkYellow);
                return licenseKey;
            }

            // Returns the remembered settings lookup. This is an empty string if an earlier lookup
            // found nothing.
            if (_licenseKeyCache.TryGetValue(library.Name, out var cachedKey))
            {
                return cachedKey;
            }

            // Tries a setting named after the library first, with a fixed suffix appended.
            var settingName = library.Name + StringTable.Get(53892);
            licenseKey = ReadLicenseKeySetting(settingName, library.Assembly);
            if (!string.IsNullOrEmpty(licenseKey))
            {
                _licenseKeyCache.AddOrUpdate(library.Name, licenseKey, (key, oldValue) => licenseKey);
                IronSoftware.Logger.Log(StringTable.Get(53904), ConsoleColor.DarkYellow);
                // Goes through the LicenseKey setter, so a new value clears validation results and
                // the _docker flag. Later calls then return from the first branch and do not reach
                // this cache.
                LicenseKey = licenseKey;
                return licenseKey;
            }

            // Falls back to one shared setting name, which is the same for every library.
            settingName = StringTable.Get(54094);
            licenseKey = ReadLicenseKeySetting(settingName, library.Assembly);
            if (!string.IsNullOrEmpty(licenseKey))
            {
                _licenseKeyCache.AddOrUpdate(library.Name, licenseKey, (key, oldValue) => licenseKey);
                LicenseKey = licenseKey;
                IronSoftware.Logger.Log(StringTable.Get(54099), ConsoleColor.DarkYellow);
                return licenseKey;
            }

            // TryAdd keeps any entry another thread stored first. This call still returns null,
            // while later calls get the empty string from the cache.
            _licenseKeyCache.TryAdd(library.Name, "");
            return null;
        }

        /// <summary>
        /// Starts or continues the local trial period of a <see cref="Library"/> and tells whether it has run out.
        /// </summary>
        public static bool IsTrialExpired(Library library, int trialDays)
        {
            // The record is keyed by library name, with null treated as empty, and by the machine
            // id. Each machine keeps its own trial.
            var trial = LocalStore<TrialRecord>.Load(library.Name ?? "", LicenseEnvironment.GetMachineId());
            if (trial == null)
            {
                // A first run starts the trial at the current UTC time plus trialDays and reports
                // it as not expired. For example, trialDays 30 on a new machine gives an expiry 30
                // days ahead.
                trial = new TrialRecord();
                trial.LibraryName = library.Name;
                trial.MachineId = LicenseEnvironment.GetMachineId();
                trial.ExpiresOn = DateTime.UtcNow.AddDays(trialDays);
                trial.Save();
                return false;
            }

            if (!trial.ExpiresOn.HasValue)
            {
                // A record without an expiry is treated like a first run: it gets a fresh period
                // and is saved.
                trial.ExpiresOn = DateTime.UtcNow.AddDays(trialDays);
                trial.Save();
                return false;
            }

            // Only calendar dates are compared, so the time of day is ignored. An expiry ten days
            // ahead gives 10 here. The method returns true once the remaining days are at or below
            // the ConstantTable threshold.
            var remaining = trial.ExpiresOn.Value.Date - DateTime.UtcNow.Date;
            return remaining.TotalDays <= ConstantTable.Double(8);
        }

        /// <summary>
        /// Try to extract project name from license key for better error reporting
        /// </summary>
        public static string ExtractProjectName(string licenseKey)
        {
            // Blank input returns null, and any parsing exception also becomes null.
            if (string.IsNullOrWhiteSpace(licenseKey))
            {
                return null;
            }

            try
            {
                return LicenseKeyInfo.ExtractProjectName(licenseKey);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Runs four checks in order and returns the first failure. Each helper parses the key on
        /// its own. The last two return only a bool, so their messages come from fixed table
        /// entries.
        /// </summary>
        internal static bool HasEntitlementError(string licenseKey, Library library, out string errorMessage)
        {
            if (HasNoProductLicense(licenseKey, library, out errorMessage))
            {
                return true;
            }

            if (IsLicenseExpired(licenseKey, library, out errorMessage))
            {
                return true;
            }

            if (IsVersionNotLicensed(licenseKey, library))
            {
                errorMessage = StringTable.Get(60619);
                return true;
            }

            if (IsSubscriptionExpired(licenseKey, library))
            {
                errorMessage = StringTable.Get(60583);
                return true;
            }

            // Cleared so that success always reports a null message.
            errorMessage = null;
            return false;
        }

        internal static bool HasLicenseError(string licenseKey, Library library, out string errorMessage)
        {
            // Same checks, with the title discarded.
            return HasLicenseError(licenseKey, library, out errorMessage, out _);
        }

        internal static bool HasLicenseError(string licenseKey, Library library, out string errorMessage, out string errorTitle)
        {
            // A title is produced only on the signed-key path. Every other outcome leaves it null.
            errorTitle = null;

            var keyInfo = new LicenseKeyInfo(licenseKey, library);
            if (keyInfo.Format == LicenseKeyFormat.Signed)
            {
                // Signed keys get only the signature and status check. The product, trial,
                // outdated and revoked checks below apply to other formats.
                return HasSignedKeyError(keyInfo, library, out errorMessage, out errorTitle);
            }

            var entitlements = new LicenseEntitlements(keyInfo);
            if (entitlements.IsForOtherProduct(library, out errorMessage))
            {
                return true;
            }

            if (entitlements.IsTrialOver(library, out errorMessage))
            {
                return true;
            }

            if (entitlements.IsOutdated())
            {
                // The message is built from a fixed reason through LicenseMessages, so it names
                // the library.
                var reason = StringTable.Get(60573);
                errorMessage = LicenseMessages.ForLibrary(library, reason);
                return true;
            }

            if (entitlements.IsRevoked())
            {
                var reason = StringTable.Get(60739);
                errorMessage = LicenseMessages.ForLibrary(library, reason);
                return true;
            }

            errorMessage = null;
            return false;
        }

        private static bool HasSignedKeyError(LicenseKeyInfo keyInfo, Library library, out string errorMessage, out string errorTitle)
        {
            // The title and message come from GetStatusMessages. The message is logged before it
            // is returned.
            if (keyInfo.HasSignedKeyProblem(out var status, null))
            {
                var messages = GetStatusMessages(status);
                errorTitle = messages.Item1;
                errorMessage = messages.Item2;
                IronSoftware.Logger.Log(errorMessage, ConsoleColor.DarkYellow);
                return true;
            }

            errorMessage = null;
            errorTitle = null;
            return false;
        }

        internal static bool IsLicenseKeyFaulty(string licenseKey)
        {
            // An empty key is not reported as faulty here. Emptiness is handled by
            // IsLicenseKeyMissing.
            if (string.IsNullOrEmpty(licenseKey))
            {
                return false;
            }

            // Signed keys are never reported as faulty by this method.
            if (LicenseKeyClassifier.GetFormat(licenseKey) == LicenseKeyFormat.Signed)
            {
                return false;
            }

            // The product name is the text before the first separator character from
            // ConstantTable. With no separator, the whole key becomes the product name.
            var productName = licenseKey.Split((char)ConstantTable.Int32(145))[0];
            Library library = new ProductLibrary(productName);
            return HasLicenseError(licenseKey, library, out _);
        }

        internal static LicenseCheckResult GetLicenseCheckResult(string licenseKey, Library library, out string errorMessage)
        {
            // A failed result carries the message and, for signed keys only, a title.
            if (HasLicenseError(licenseKey, library, out errorMessage, out var errorTitle))
            {
                return new LicenseCheckResult { IsValid = false, Message = errorMessage, Title = errorTitle };
            }

            // On success the key is parsed again to attach its details.
            var keyInfo = new LicenseKeyInfo(licenseKey, library);
            return new LicenseCheckResult { IsValid = true, Details = keyInfo.GetDetails() };
        }

        internal static bool HasNoProductLicense(string licenseKey, Library library, out string errorMessage)
        {
            // The entitlement decision comes from LicenseEntitlements. Success resets the message
            // to null.
            var keyInfo = new LicenseKeyInfo(licenseKey, library);
            var entitlements = new LicenseEntitlements(keyInfo);
            if (entitlements.HasNoProductLicense(library, out errorMessage))
            {
                return true;
            }

            errorMessage = null;
            return false;
        }

        internal static bool IsLicenseExpired(string licenseKey, Library library, out string errorMessage)
        {
            // Same pattern as HasNoProductLicense, for expiry.
            var keyInfo = new LicenseKeyInfo(licenseKey, library);
            var entitlements = new LicenseEntitlements(keyInfo);
            if (entitlements.IsExpired(library, out errorMessage))
            {
                return true;
            }

            errorMessage = null;
            return false;
        }

        internal static bool IsVersionNotLicensed(string licenseKey, Library library)
        {
            var keyInfo = new LicenseKeyInfo(licenseKey, library);
            var entitlements = new LicenseEntitlements(keyInfo);
            // Compared against the running library's release date.
            return entitlements.ExceedsLicensedVersion(library.ReleaseDate, library);
        }

        internal static bool IsSubscriptionExpired(string licenseKey, Library library)
        {
            var keyInfo = new LicenseKeyInfo(licenseKey, library);
            var entitlements = new LicenseEntitlements(keyInfo);
            // Also uses the library's release date, checked against the subscription instead of
            // the licensed version.
            return entitlements.ExceedsSubscription(library.ReleaseDate, library);
        }

        internal static void RegisterLicenseKey(string licenseKey, Library library)
        {
            // Registration is handed to LicenseActivation.
            LicenseActivation.Register(licenseKey, library);
        }

        internal static void ActivateLicenseKey(string licenseKey, Library library)
        {
            // Makes the same LicenseActivation.Register call as RegisterLicenseKey.
            LicenseActivation.Register(licenseKey, library);
        }

        private static bool IsLicenseKeyMissing(string licenseKey, Library library, out string errorMessage)
        {
            // Null or empty counts as missing. Whitespace does not.
            if (string.IsNullOrEmpty(licenseKey))
            {
                errorMessage = LicenseMessages.MissingKey(library);
                return true;
            }

            errorMessage = null;
            return false;
        }

        private static bool IsWrongKeyType(Library library, LicenseKeyFormat keyFormat, out string errorMessage)
        {
            // Negates the validator's answer, and the validator fills the message.
            return !LicenseKeyValidator.IsKeyTypeAllowed(library, keyFormat, out errorMessage);
        }

        private static bool FailsKeyValidation(string licenseKey, Library library, LicenseKeyFormat keyFormat, out string errorMessage)
        {
            // Reset first, so a passing key always leaves a null message.
            errorMessage = null;
            try
            {
                if (!LicenseKeyValidator.IsValid(licenseKey, library, keyFormat, out errorMessage))
                {
                    // A failure without a message gets a generic one built for this key format.
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessage = BuildErrorMessage(library, "", keyFormat);
                    }
                    return true;
                }
            }
            catch (LicensingException ex)
            {
                // Any message the validator set before throwing is kept. Otherwise the exception
                // text is wrapped. Other exception types propagate to the caller.
                if (string.IsNullOrEmpty(errorMessage))
                {
                    errorMessage = BuildErrorMessage(library, ex.Message, keyFormat);
                }
                return true;
            }

            return false;
        }

        private static bool IsDevelopmentKeyMisused(string licenseKey, out string errorMessage)
        {
            var isDevelopmentMachine = DevelopmentEnvironment.IsDevelopmentMachine();
            // Fails only for a development key on a machine not detected as a development machine,
            // so the flag passed below is always false.
            if (LicenseKeyInfo.IsDevelopmentKey(licenseKey) && !isDevelopmentMachine)
            {
                errorMessage = LicenseMessages.DevelopmentKeyOutsideDevelopment(isDevelopmentMachine);
                return true;
            }

            errorMessage = null;
            return false;
        }

        private static bool IsOutOfScope(string licenseKey, Library library, out string errorMessage)
        {
            return LicenseScope.IsOutOfScope(licenseKey, library, out errorMessage);
        }

        private static bool FailsOnlineValidation(string licenseKey, Library library, LicenseKeyFormat keyFormat, out string errorMessage)
        {
            errorMessage = null;
            // Signed keys are checked locally from their signature and coverage, and never go to
            // the online validator.
            if (keyFormat == LicenseKeyFormat.Signed)
            {
                return HasSignedLicenseError(licenseKey, library, out errorMessage);
            }

            try
            {
                // Both must pass. If the online validator fails, the registry is not consulted,
                // because of short-circuit evaluation.
                if (!OnlineLicenseValidator.Validate(licenseKey, library, out errorMessage) || !LicenseRegistry.Verify(licenseKey, library))
                {
                    if (string.IsNullOrEmpty(errorMessage))
                    {
                        // Messages on this path always use the Legacy format, whatever keyFormat
                        // was.
                        errorMessage = BuildErrorMessage(library, "", LicenseKeyFormat.Legacy);
                    }
                    return true;
                }
            }
            catch (LicensingException ex)
            {
                if (string.IsNullOrEmpty(errorMessage))
                {
                    errorMessage = BuildErrorMessage(library, ex.Message, LicenseKeyFormat.Legacy);
                }
                return true;
            }

            return false;
        }

        internal static bool HasSignedLicenseError(string licenseKey, Library library, out string errorMessage)
        {
            errorMessage = null;
            try
            {
                var keyInfo = new LicenseKeyInfo(licenseKey, library);
                // A status problem is reported before release coverage is considered.
                if (keyInfo.HasSignedKeyProblem(out var status, null))
                {
                    errorMessage = BuildStatusError(library, status);
                    return true;
                }

                return IsReleaseNotCovered(keyInfo, library, out errorMessage);
            }
            catch (LicensingException ex)
            {
                // Only LicensingException is converted, and it is always reported as a signed-key
                // failure.
                errorMessage = BuildErrorMessage(library, ex.Message, LicenseKeyFormat.Signed);
                return true;
            }
        }

        internal static (string, string) GetStatusMessages(SignedKeyStatus status)
        {
            // Expired has its own title and message pair. Every other status, None and Invalid
            // included, shares the same second pair. Item1 is the title and Item2 the message.
            if (status != SignedKeyStatus.Expired)
            {
                return (StringTable.Get(60721), StringTable.Get(60682));
            }

            return (StringTable.Get(60898), StringTable.Get(60903));
        }

        private static string GetStatusMessage(SignedKeyStatus status)
        {
            return GetStatusMessages(status).Item2;
        }

        internal static bool TryParseStatus(string title, out SignedKeyStatus status)
        {
            status = SignedKeyStatus.None;

            // Reverses GetStatusMessages by comparing titles. Expired is tried first.
            if (title == GetStatusMessages(SignedKeyStatus.Expired).Item1)
            {
                status = SignedKeyStatus.Expired;
                return true;
            }

            // Because all non-expired statuses share one title, a matching title always yields
            // Invalid.
            if (title == GetStatusMessages(SignedKeyStatus.Invalid).Item1)
            {
                status = SignedKeyStatus.Invalid;
                return true;
            }

            // Any other title leaves the status as None.
            return false;
        }

        internal static string BuildStatusError(Library library, SignedKeyStatus status)
        {
            if (status == SignedKeyStatus.None)
            {
                // No specific status falls back to the generic Legacy-format message.
                return BuildErrorMessage(library, "", LicenseKeyFormat.Legacy);
            }

            if (status == SignedKeyStatus.Expired)
            {
                var expiredMessage = GetStatusMessage(status);
                IronSoftware.Logger.Log(expiredMessage, ConsoleColor.DarkYellow);
                var prefix = StringTable.Get(60895);
                // Expired keys get the status message plus a fixed prefix and separator, composed
                // as a signed-key message with an extra trailing part.
                return LicenseMessages.Compose(library, LicenseKeyFormat.Signed, prefix + StringTable.Get(61115) + expiredMessage, StringTable.Get(61118));
            }

            var statusMessage = GetStatusMessage(status);
            IronSoftware.Logger.Log(statusMessage, ConsoleColor.DarkYellow);
            // Every other status is logged and composed through LicenseMessages.ForStatus.
            return LicenseMessages.ForStatus(library, statusMessage);
        }

        internal static bool IsReleaseNotCovered(LicenseKeyInfo keyInfo, Library library, out string errorMessage)
        {
            errorMessage = null;
            // A library released within the key's coverage passes, with a null message.
            if (!keyInfo.IsReleasedAfterCoverage(library.ReleaseDate))
            {
                return false;
            }

            string message;
            if (!keyInfo.IsTrial)
            {
                // Paid keys get text naming the library, the licensee and the coverage end date,
                // plus the library's purchase URL.
                message = string.Concat(new[]
                {
                    library.Name,
                    StringTable.Get(61073),
                    keyInfo.LicensedTo,
                    StringTable.Get(61257),
                    string.Format(StringTable.Get(61275), keyInfo.CoveredUntil),
                    StringTable.Get(61235),
                    library.Name,
                    StringTable.Get(61422),
                    library.PurchaseUrl,
                    StringTable.Get(61438)
                });
            }
            else
            {
                // Trial keys get a different text that includes the running library version
                // instead of the purchase URL.
                message = string.Concat(new[]
                {
                    library.Name,
                    StringTable.Get(61327),
                    keyInfo.LicensedTo,
                    StringTable.Get(61257),
                    string.Format(StringTable.Get(59496), keyInfo.CoveredUntil),
                    StringTable.Get(59518),
                    library.Version,
                    StringTable.Get(59464)
                });
            }

            // The text is wrapped as a signed-key message, and a fixed notice is logged.
            errorMessage = LicenseMessages.Compose(library, LicenseKeyFormat.Signed, message, null);
            IronSoftware.Logger.Log(StringTable.Get(59406), ConsoleColor.DarkYellow);
            return true;
        }

        private static bool FailsEnforcement(string licenseKey, Library library, out string errorMessage)
        {
            try
            {
                // Verify signals failure only by throwing. A normal return means the key passes
                // enforcement.
                LicenseGuard.Verify(licenseKey, library);
            }
            catch (LicensingException ex)
            {
                // The exception message is passed through unchanged, because IsLicensed checks it
                // for the warning prefix.
                errorMessage = ex.Message;
                return true;
            }

            errorMessage = null;
            return false;
        }

        private static string BuildErrorMessage(Library library, string reason = "", LicenseKeyFormat keyFormat = LicenseKeyFormat.Default)
        {
            // A blank reason adds no detail. Otherwise the reason is wrapped between two fixed
            // table strings.
            var details = string.IsNullOrWhiteSpace(reason) ? "" : StringTable.Get(59622) + reason + StringTable.Get(59644);
            // The comparison uses the raw reason, not the wrapped details. One specific reason
            // produces the brief message form.
            if (reason == StringTable.Get(59635))
            {
                return LicenseMessages.ComposeBrief(library, details);
            }

            return LicenseMessages.Compose(library, keyFormat, details, null);
        }
    }
}
