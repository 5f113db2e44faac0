/*
 * Decides whether the library is licensed and finds the license key to use. The key comes from the
 * LicenseKey property set in code, or else from configuration settings. IsLicenseKeyValid runs it
 * through a fixed chain of checks and caches the verdict per key and product options. IsLicensed
 * and ThrowIfProductNotLicensed sit on top of this and share two caches, a process-wide success
 * flag and the licContext switch. When licContext is set, every licensing query reports
 * unlicensed. The lower helpers wrap the key checker, deserializer and validator types into
 * bool-plus-message checks.
 */
namespace Iron.BarCode.Extensions
{
    using IronSoftware.Exceptions;
    using IronSoftware;
    using System;
    using System.Collections.Concurrent;
    using System.ComponentModel;
    using System.Reflection;

    internal static class LicenseKeyHelper
    {

        #region License Check Magic

        /// <summary>
        /// Maps a product name to the key found for it in configuration. A name whose lookup found
        /// nothing maps to an empty string.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> licenseKeyValidationResults =
            new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Caches the verdict of the full check chain, keyed by the key text and the product
        /// options object. The options part is compared by that type's own equality. Setting
        /// LicenseKey to a new value clears it.
        /// </summary>
        private static readonly ConcurrentDictionary<(string, IProductLicenseKeyOptions), bool> licenseCheckingResultsCache =
            new ConcurrentDictionary<(string, IProductLicenseKeyOptions), bool>();

        /// <summary>
        /// While true, IsLicensed, IsLicenseKeyValid and DevelopmentEnvironmentDetected all return
        /// false, and ThrowIfProductNotLicensed throws, without looking at any key.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool licContext { get; set; }

        /// <summary>
        /// Set by the first key that passes every check, and reset when LicenseKey changes. Once
        /// set, IsLicensed returns true for any product options.
        /// </summary>
        private static bool licIsValid = false;
        private static readonly object licLock = new object();

        private static string _LicenseKey;

        public static string LicenseKey
        {
            get { return _LicenseKey; }
            // Assigning the same value again keeps the caches. A different value, null included,
            // drops all cached verdicts and the success flag, so the next check runs in full.
            set
            {
                if (_LicenseKey != value)
                {
                    licenseCheckingResultsCache.Clear();
                    licIsValid = false;
                    _LicenseKey = value;
                }
            }
        }

        /// <summary>
        /// Takes the shortcut through the success flag only after the licContext test. Otherwise it
        /// resolves a key with GetLicenseKey and runs the full chain, discarding the message.
        /// </summary>
        public static bool IsLicensed(IProductLicenseKeyOptions productOptions)
        {
            if (licContext)
                return false;

            lock (licLock)
            {
                if (licIsValid)
                    return true;
            }

            return IsLicenseKeyValid(productOptions, GetLicenseKey(productOptions), out string message);
        }

        /// <summary>
        /// The checks run in a fixed order: context, missing key, cache, product blocked, expiry,
        /// trial key on a deployed machine, version, revocation, signature and integrity. The first
        /// failure stores false in the cache and returns its message. A cache hit returns the
        /// stored verdict with a null message, because the missing-key check has already set
        /// message to null.
        /// </summary>
        public static bool IsLicenseKeyValid(IProductLicenseKeyOptions productOptions, string licenceKey, out string message)
        {
            if (licContext)
            {
                message = "This product is not licensed in the current context.";
                return false;
            }

            if (CheckKeyIsNullOrEmpty(licenceKey, productOptions, out message))
                return false;

            if (licenseCheckingResultsCache.TryGetValue((licenceKey, productOptions), out bool result))
                return result;

            if (CheckProductIsBlocked(productOptions, out message))
            {
                licenseCheckingResultsCache.AddOrUpdate((licenceKey, productOptions), false, (n, v) => false);
                return false;
            }

            if (CheckKeyExpiration(licenceKey, productOptions, out message))
            {
                licenseCheckingResultsCache.AddOrUpdate((licenceKey, productOptions), false, (n, v) => false);
                return false;
            }

            if (CheckDeploymentRestriction(licenceKey, out message))
            {
                licenseCheckingResultsCache.AddOrUpdate((licenceKey, productOptions), false, (n, v) => false);
                return false;
            }

            if (CheckVersionLimitations(licenceKey, productOptions, out message))
            {
                licenseCheckingResultsCache.AddOrUpdate((licenceKey, productOptions), false, (n, v) => false);
                return false;
            }

            if (CheckKeyIsRevoked(licenceKey, productOptions, out message))
            {
                licenseCheckingResultsCache.AddOrUpdate((licenceKey, productOptions), false, (n, v) => false);
                return false;
            }

            if (CheckKeySignature(licenceKey, productOptions, out message))
            {
                licenseCheckingResultsCache.AddOrUpdate((licenceKey, productOptions), false, (n, v) => false);
                return false;
            }

            // Reached only when every check has passed. This also turns on the shortcut in
            // IsLicensed.
            licIsValid = true;
            licenseCheckingResultsCache.AddOrUpdate((licenceKey, productOptions), true, (n, v) => true);
            return true;
        }

        /// <summary>
        /// Tries three spellings of the setting name and returns the first that is not blank. For
        /// "Product.LicenseKey" they are "Product.LicenseKey", then "product.licensekey", then
        /// "Product:LicenseKey". The third result is returned as is, even if empty. Any exception
        /// is logged as a warning and yields null.
        /// </summary>
        public static string GetConfigFilePath(string resourceName, Assembly assembly)
        {
            try
            {
                var checker = new ConfigFileSearcher();

                var filePath1 = checker.GetSetting(resourceName, assembly);
                if (!string.IsNullOrWhiteSpace(filePath1))
                {
                    return filePath1;
                }

                var filePath2 = checker.GetSetting(resourceName.ToLowerInvariant(), assembly);
                if (!string.IsNullOrWhiteSpace(filePath2))
                {
                    return filePath2;
                }

                var filePath3 = checker.GetSetting(resourceName.Replace('.', ':'), assembly);
                return filePath3;
            }
            catch (Exception ex)
            {
                Logger.Log("Warning. Attempt to read license from an App.Config file caused an unexpected exception in GetConfigFilePath()", ex, ConsoleColor.Magenta);
            }

            return null;
        }

        [Obsolete("The method is renamed to DevelopmentEnvironmentDetected, please use that. This method will be removed in future releases")]
        public static bool IsDevelopmentEnvironmentDetected() => DevelopmentEnvironmentDetected();

        /// <summary>
        /// Reports false while licContext is set. Otherwise it defers to the development-mode
        /// checker.
        /// </summary>
        public static bool DevelopmentEnvironmentDetected() => licContext ? false : DevelopmentModeChecker.CheckDevelopmentEnvironmentDetected();

        /// <summary>
        /// Throws a LicensingException when the product is not licensed
        /// </summary>
        public static void ThrowIfProductNotLicensed(IProductLicenseKeyOptions productOptions, string licenceKey = null)
        {
            // Unlike IsLicenseKeyValid, this throws using the options-based exception rather than
            // a text message.
            if (licContext)
                throw new LicensingException(productOptions);

            // A blank key argument, including one that is only whitespace, falls back to the
            // configured key.
            var key = string.IsNullOrWhiteSpace(licenceKey)
                ? GetLicenseKey(productOptions)
                : licenceKey;

            if (!IsLicenseKeyValid(productOptions, key, out var error))
            {
                var msg = error;
                // A verdict served from the cache comes back with a null message, so the exception
                // is then raised with empty text.
                if (msg is null)
                    msg = "";
                throw new LicensingException(msg);
            }
        }

        /// <summary>
        /// Returns null for a blank key, or when reading the expiry date throws.
        /// </summary>
        public static DateTime? GetKeyExpiryDate(string licenceKey)
        {
            if (string.IsNullOrWhiteSpace(licenceKey)) return null;
            try
            {
                return LicenseKeyShadow.GetExpiryDate(licenceKey);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Lookup order is the key set in code (trimmed), the per-product cache, the
        /// "&lt;ProductName&gt;.LicenseKey" setting, the general "LicenseKey" setting, and finally
        /// nothing. A key found in configuration is also assigned to LicenseKey, so later calls
        /// take the first branch.
        /// </summary>
        public static string GetLicenseKey(IProductLicenseKeyOptions productOptions)
        {
            string licenseKey = (LicenseKey ?? "").Trim();
            if (licenseKey != "")
            {
                Logger.Log("Using the license key set in code.", ConsoleColor.Gray);
                return licenseKey;
            }

            // After a failed search has cached an empty string, later calls return that empty
            // string instead of null. IsLicenseKeyValid treats both as a missing key.
            if (licenseKeyValidationResults.TryGetValue(productOptions.ProductName, out string cachedKey))
                return cachedKey;

            string settingName = productOptions.ProductName + ".LicenseKey";
            licenseKey = GetConfigFilePath(settingName, productOptions.ProductAssembly);
            if (!string.IsNullOrEmpty(licenseKey))
            {
                licenseKeyValidationResults.AddOrUpdate(productOptions.ProductName, licenseKey, (n, v) => licenseKey);
                LicenseKey = licenseKey;
                Logger.Log("Using the license key found in the product configuration setting.", ConsoleColor.Gray);
                return licenseKey;
            }

            settingName = "LicenseKey";
            licenseKey = GetConfigFilePath(settingName, productOptions.ProductAssembly);
            if (!string.IsNullOrEmpty(licenseKey))
            {
                licenseKeyValidationResults.AddOrUpdate(productOptions.ProductName, licenseKey, (n, v) => licenseKey);
                LicenseKey = licenseKey;
                Logger.Log("Using the license key found in the general configuration setting.", ConsoleColor.Gray);
                return licenseKey;
            }

            // TryAdd records the failed search so configuration is not read again for this
            // product. It keeps any entry already present.
            licenseKeyValidationResults.TryAdd(productOptions.ProductName, "");
            return null;
        }

        /// <summary>
        /// The first call for a product on this machine starts a window of the given number of days
        /// and returns false, as does a record that has no expiry date. After that, only whole UTC
        /// dates are compared. With the expiry falling tomorrow the difference is 1 day and the
        /// result is false. On the expiry date itself or later it is 0 or less, and the result is
        /// true.
        /// </summary>
        public static bool HasGracePeriodExpired(IProductLicenseKeyOptions productOptions, int days)
        {
            // Records are looked up by product name (a null name becomes an empty string) together
            // with the machine id.
            var record = LocalCache<GracePeriodRecord>.Load(productOptions.ProductName ?? "", MachineIdentity.GetId());
            if (record == null)
            {
                record = new GracePeriodRecord();
                record.ProductName = productOptions.ProductName;
                record.MachineId = MachineIdentity.GetId();
                record.ExpiryDate = DateTime.UtcNow.AddDays(days);
                record.Save();
                return false;
            }

            if (!record.ExpiryDate.HasValue)
            {
                record.ExpiryDate = DateTime.UtcNow.AddDays(days);
                record.Save();
                return false;
            }

            TimeSpan remaining = record.ExpiryDate.Value.Date - DateTime.UtcNow.Date;
            return remaining.TotalDays <= 0;
        }

        /// <summary>
        /// Returns null for a blank key, or when reading the description throws.
        /// </summary>
        public static string GetKeyDescription(string licenceKey)
        {
            if (string.IsNullOrWhiteSpace(licenceKey)) return null;

            try
            {
                return LicenseKeyShadow.GetDescription(licenceKey);
            }
            catch
            {
                return null;
            }
        }

        #endregion
        #region license key validation helper checks

        /// <summary>
        /// Stops at the first failing check: format, product, expiry, then platform. Only the last
        /// two supply their own message text. When nothing fails, message is null and the result is
        /// false.
        /// </summary>
        internal static bool CheckKeyIsInvalid(string licenceKey, IProductLicenseKeyOptions productOptions, out string message)
        {
            if (CheckKeyFormat(licenceKey, productOptions, out message)) return true;

            if (CheckKeyProduct(licenceKey, productOptions, out message)) return true;

            if (CheckKeyIsExpired(licenceKey, productOptions))
            {
                message = "Error. License key is expired.";
                return true;
            }

            if (CheckKeyPlatform(licenceKey, productOptions))
            {
                message = "Error. Your License key doesn't support current platform.";
                return true;
            }

            message = null;
            return false;
        }

        /// <summary>
        /// Builds a fresh checker over the key and runs namespace, product code, product and
        /// version checks in that order. It returns true, with an explanatory message, at the first
        /// one that fails.
        /// </summary>
        internal static bool FirstCheckFailed(string licenceKey, IProductLicenseKeyOptions productOptions, out string result)
        {
            var licenseKeyShadow = new LicenseKeyShadow(licenceKey, productOptions);
            var licenseKeyChecker = new LicenseKeyChecker(licenseKeyShadow);

            if (licenseKeyChecker.CheckNamespace(productOptions, out result)) return true;

            if (licenseKeyChecker.CheckProductCode(productOptions, out result)) return true;

            if (licenseKeyChecker.IsWrongProduct())
            {
                result = InformationMessageFactory.GetErrorMessage(productOptions, "the right product in this license.");
                return true;
            }

            if (licenseKeyChecker.IsWrongVersion())
            {
                result = InformationMessageFactory.GetErrorMessage(productOptions, "this version of the library.");
                return true;
            }

            result = null;
            return false;
        }

        /// <summary>
        /// An empty or null key counts as rejected. Otherwise the product name is the text before
        /// the first dot, so "ABC.rest" gives "ABC", and a key with no dot is used whole. The
        /// first-stage checks then run against options built from that name.
        /// </summary>
        internal static bool IsKeyRejected(string licenceKey)
        {
            if (string.IsNullOrEmpty(licenceKey))
                return true;

            string productName = licenceKey.Split('.')[0];
            var productOptions = new ProductLicenseKeyOptions(productName);
            return FirstCheckFailed(licenceKey, productOptions, out string result);
        }

        /// <summary>
        /// When the first-stage checks pass, this returns the license details read from the key.
        /// When they fail, it returns the error message instead of details.
        /// </summary>
        internal static LicenseKeyCheckResult GetLicenseKeyValidationResult(string licenceKey, IProductLicenseKeyOptions productOptions, out string message)
        {
            if (FirstCheckFailed(licenceKey, productOptions, out message))
                return new LicenseKeyCheckResult { IsInvalid = true, ErrorMessage = message };

            var licenseKeyShadow = new LicenseKeyShadow(licenceKey, productOptions);
            return new LicenseKeyCheckResult { IsInvalid = false, LicenseDetails = licenseKeyShadow.GetLicenseDetails() };
        }

        /// <summary>
        /// Clears the message when the format check passes, so callers chaining checks never see
        /// stale text.
        /// </summary>
        internal static bool CheckKeyFormat(string licenceKey, IProductLicenseKeyOptions productOptions, out string message)
        {
            var licenseKeyChecker = new LicenseKeyChecker(new LicenseKeyShadow(licenceKey, productOptions));
            if (licenseKeyChecker.CheckFormat(productOptions, out message))
                return true;

            message = null;
            return false;
        }

        internal static bool CheckKeyProduct(string licenceKey, IProductLicenseKeyOptions productOptions, out string message)
        {
            var licenseKeyChecker = new LicenseKeyChecker(new LicenseKeyShadow(licenceKey, productOptions));
            if (licenseKeyChecker.CheckProduct(productOptions, out message))
                return true;

            message = null;
            return false;
        }

        /// <summary>
        /// Expiry is judged against the version held in the product options, not against the
        /// current date alone.
        /// </summary>
        internal static bool CheckKeyIsExpired(string licenceKey, IProductLicenseKeyOptions productOptions)
        {
            var licenseKeyChecker = new LicenseKeyChecker(new LicenseKeyShadow(licenceKey, productOptions));
            return licenseKeyChecker.IsExpiredFor(productOptions.ProductVersion, productOptions);
        }

        internal static bool CheckKeyPlatform(string licenceKey, IProductLicenseKeyOptions productOptions)
        {
            var licenseKeyChecker = new LicenseKeyChecker(new LicenseKeyShadow(licenceKey, productOptions));
            return licenseKeyChecker.IsUnsupportedPlatform(productOptions.ProductVersion, productOptions);
        }

        internal static void DeserializeLicenseKey(string licenceKey, IProductLicenseKeyOptions productOptions)
        {
            LicenseKeyDeserializer.Run(licenceKey, productOptions);
        }

        internal static void VerifyLicenseKeyIntegrity(string licenceKey, IProductLicenseKeyOptions productOptions)
        {
            LicenseKeyDeserializer.Run(licenceKey, productOptions);
        }

        /// <summary>
        /// Whitespace-only keys are not caught here. Only null or empty strings count as missing.
        /// </summary>
        private static bool CheckKeyIsNullOrEmpty(string licenceKey, IProductLicenseKeyOptions productOptions, out string message)
        {
            if (string.IsNullOrEmpty(licenceKey))
            {
                message = InformationMessageFactory.GetMissingKeyMessage(productOptions);
                return true;
            }

            message = null;
            return false;
        }

        /// <summary>
        /// Inverts the validator's answer, so true here means the product is not allowed.
        /// </summary>
        private static bool CheckProductIsBlocked(IProductLicenseKeyOptions productOptions, out string message)
        {
            return !LicenseUsageValidator.IsProductAllowed(productOptions, out message);
        }

        /// <summary>
        /// Both a false answer and a LicensingException count as revoked. A message the validator
        /// already supplied is kept. Otherwise a generic product error is used, with the exception
        /// text added when there is one.
        /// </summary>
        private static bool CheckKeyIsRevoked(string licenceKey, IProductLicenseKeyOptions productOptions, out string message)
        {
            message = null;
            try
            {
                if (!LicenseUsageValidator.IsKeyAllowed(licenceKey, productOptions, out message))
                {
                    if (string.IsNullOrEmpty(message))
                        message = LicenseKeySpecificErrMsg(productOptions, "");
                    return true;
                }
            }
            catch (LicensingException ex)
            {
                if (string.IsNullOrEmpty(message))
                    message = LicenseKeySpecificErrMsg(productOptions, ex.Message);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fails only for a trial key on a machine detected as a deployed environment. Non-trial
        /// keys pass here wherever they run.
        /// </summary>
        private static bool CheckDeploymentRestriction(string licenceKey, out string message)
        {
            bool deployed = DevelopmentModeChecker.IsDeployedEnvironment();
            if (LicenseKeyShadow.IsTrialKey(licenceKey) && deployed)
            {
                message = InformationMessageFactory.GetDeploymentMessage(deployed);
                return true;
            }

            message = null;
            return false;
        }

        private static bool CheckKeyExpiration(string licenceKey, IProductLicenseKeyOptions productOptions, out string message)
        {
            if (LicenseKeyExpiryValidator.IsExpired(licenceKey, productOptions, out message))
                return true;

            return false;
        }

        /// <summary>
        /// Fails if the signature check or the integrity check fails, or if either throws a
        /// LicensingException. The integrity check runs only after the signature check passes,
        /// because the || operator stops early.
        /// </summary>
        private static bool CheckKeySignature(string licenceKey, IProductLicenseKeyOptions productOptions, out string message)
        {
            message = null;
            try
            {
                if (!LicenseSignatureValidator.IsSignatureValid(licenceKey, productOptions, out message)
                    || !LicenseKeyIntegrityValidator.IsIntact(licenceKey, productOptions))
                {
                    if (string.IsNullOrEmpty(message))
                        message = LicenseKeySpecificErrMsg(productOptions, "");
                    return true;
                }
            }
            catch (LicensingException ex)
            {
                if (string.IsNullOrEmpty(message))
                    message = LicenseKeySpecificErrMsg(productOptions, ex.Message);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The version validator signals failure by throwing, and its exception message becomes the
        /// error text. Other exception types are not caught here.
        /// </summary>
        private static bool CheckVersionLimitations(string licenceKey, IProductLicenseKeyOptions productOptions, out string message)
        {
            try
            {
                LicenseVersionValidator.Validate(licenceKey, productOptions);
            }
            catch (LicensingException ex)
            {
                message = ex.Message;
                return true;
            }

            message = null;
            return false;
        }

        #endregion

        /// <summary>
        /// Wraps extra text in parentheses with a leading space, so "x" becomes " (x)". Blank text
        /// adds nothing.
        /// </summary>
        private static string LicenseKeySpecificErrMsg(IProductLicenseKeyOptions productOptions, string extraMessage = "")
        {
            var infoMessage = string.IsNullOrWhiteSpace(extraMessage) ? "" : " (" + extraMessage + ")";
            return InformationMessageFactory.GetErrorMessage(productOptions, infoMessage);
        }
    }
}
