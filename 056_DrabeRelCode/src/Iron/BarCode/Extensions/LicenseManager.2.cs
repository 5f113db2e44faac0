/*
 * Finds a license key for a product and validates it, caching the outcome. GetLicenseKey takes the
 * trimmed LicenseKey property first, then a product-named config setting and then a shared one,
 * remembering per product name what it found. ValidateLicense runs revocation, guard, key and
 * usage checks under syncRoot and stores success in isLicensed, a single flag for all products
 * that later calls return at once until LicenseKey is assigned again. SimulateUnlicensed makes
 * IsLicensed, ValidateLicense and EnsureLicensed fail and turns off development-environment
 * detection. The ValidateKey and ValidateKeyOffline families chain format, signature, version and
 * expiry checks on parsed keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using IronSoftware;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseManager
    {
        /// <summary>
        /// Maps product name to the key found in configuration; an empty string is stored before
        /// the lookup, so a product with no configured key gets "" on later calls instead of
        /// another read.
        /// </summary>
        private static readonly Dictionary<string, string> licenseKeyCache = new Dictionary<string, string>();
        /// <summary>
        /// Written only by ValidateLicense and cleared by the LicenseKey setter; one flag shared by
        /// every product.
        /// </summary>
        private static bool isLicensed;
        private static readonly object syncRoot = new object();
        private static string licenseKey;
        private static bool simulateUnlicensed;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool SimulateUnlicensed
        {
            get { return simulateUnlicensed; }
            set { simulateUnlicensed = value; }
        }

        public static string LicenseKey
        {
            get { return licenseKey; }
            // Assigning any key, even the same one, drops the cached success so the next check
            // validates again.
            set
            {
                isLicensed = false;
                licenseKey = value;
            }
        }
        public static bool IsLicensed(LicensedProduct product)
        {
            // The ternary yields 0 exactly when SimulateUnlicensed is true, so this returns false
            // while simulating.
            if ((SimulateUnlicensed ? 0 : 1) == 0) return false;
            // A prior success answers without resolving or rechecking the key.
            lock (syncRoot) { if (isLicensed) return true; }
            string message;
            return ValidateLicense(product, GetLicenseKey(product), out message);
        }

        public static bool ValidateLicense(LicensedProduct product, string key, out string message)
        {
            message = null;
            if ((SimulateUnlicensed ? 0 : 1) == 0)
            {
                message = LicensingStrings.Get(27984);
                return false;
            }
            // The lock is held through every check and the fallback call below; C# locks are
            // re-entrant on the same thread, so the nested ValidateLicense does not block on it.
            lock (syncRoot)
            {
                if (isLicensed)
                {
                    return true;
                }

                if (String.IsNullOrWhiteSpace(key))
                {
                    message = LicensingStrings.Get(27932);
                    return false;
                }
                // On revocation the returned message is used as a format string, with the product
                // name and package name as arguments 0 and 1.
                if (RevokedKeys.IsRevoked(key, out message))
                {
                    message = String.Format(message, product.ProductName, product.PackageName);
                    return false;
                }
                try
                {
                    // A LicensingException becomes the returned message; any other exception
                    // escapes ValidateLicense, since this try catches only that type.
                    LicenseGuard.EnsureAllowed(key, product);
                }
                catch (LicensingException exception)
                {
                    message = exception.Message;
                    return false;
                }

                bool valid;
                try
                {
                    valid = LicenseKeyCheck.TryValidate(key, product, out message);

                    if (!valid)
                    {
                        // A failed key check without its own message gets one naming the key,
                        // product name and version.
                        if (String.IsNullOrEmpty(message))
                        {
                            message = LicensingStrings.Get(27938) + key + LicensingStrings.Get(27956) + product.ProductName +
                                     LicensingStrings.Get(27853) + product.Version + LicensingStrings.Get(27715);
                        }
                    }

                    // The usage check runs only after the key check passes; if it fails, message
                    // keeps whatever TryValidate set.
                    if (valid)
                    {
                        valid = LicenseUsageCheck.Validate(key, product);
                    }

                    if (!valid)
                    {
                        // Unless the upper-cased product name starts with a particular prefix, the
                        // key is retried against a FallbackLicensedProduct wrapping this product,
                        // and that call's result and message replace these.
                        if (!product.ProductName.ToUpperInvariant().StartsWith(LicensingStrings.Get(27672)))
                        {
                            FallbackLicensedProduct fallbackProduct = new FallbackLicensedProduct(product);
                            valid = ValidateLicense(fallbackProduct, key, out message);
                        }
                    }

                    // Set on both outcomes, overwriting whatever the nested fallback call stored.
                    isLicensed = valid;
                }
                catch (Exception exception)
                {
                    // Any exception from the checks counts as invalid and leaves isLicensed
                    // unchanged; a message is built only if none was set.
                    valid = false;
                    if (String.IsNullOrWhiteSpace(message))
                    {
                        message = LicensingStrings.Get(27938) + key + LicensingStrings.Get(27956) + product.ProductName +
                                 LicensingStrings.Get(27670) + exception.Message + LicensingStrings.Get(27682) + product.Version +
                                 LicensingStrings.Get(27715);
                    }

                }

                return valid;
            }
        }
        /// <summary>
        /// Tries the name as given, then lower-cased, then with dots turned into underscores in its
        /// original case ("A.B", "a.b", "A_B"), returning the first non-blank value; the last
        /// lookup is returned even if blank, and any exception is logged and gives null.
        /// </summary>
        public static string ReadConfigValue(string name, Assembly assembly)
        {
            ConfigurationReader reader;
            string value = default(string);
            try
            {
                reader = new ConfigurationReader();
                value = reader.ReadValue(name, assembly);
                if (!String.IsNullOrWhiteSpace(value)) return value;
                value = reader.ReadValue(name.ToLowerInvariant(), assembly);
                if (!String.IsNullOrWhiteSpace(value)) return value;
                value = reader.ReadValue(name.Replace('.', '_'), assembly);
                return value;
            }
            catch (Exception exception)
            {
                Logger.Log(LicensingStrings.Get(25511), exception, ConsoleColor.DarkRed);
            }

            return null;
        }
        [Obsolete("The method is renamed to DevelopmentEnvironmentDetected, please use that. This method will be removed in future releases")]
        public static bool IsDevelopmentEnvironment()
        {
            return DevelopmentEnvironmentDetected();
        }
        public static bool DevelopmentEnvironmentDetected()
        {
            // The && stops before EnvironmentDetector is asked, so this is false whenever
            // SimulateUnlicensed is set.
            return !SimulateUnlicensed && EnvironmentDetector.IsDevelopmentEnvironment();
        }
        /// <summary>
        /// Throws a LicensingException instead of returning false; a blank key argument means the
        /// key is resolved with GetLicenseKey.
        /// </summary>
        public static void EnsureLicensed(LicensedProduct product, string key = null)
        {
            if ((SimulateUnlicensed ? 0 : 1) == 0) throw new LicensingException(product);
            string keyToCheck = ((String.IsNullOrWhiteSpace(key) ? 0 : 1) == 0) ? GetLicenseKey(product) : key;
            string message;
            if (!ValidateLicense(product, keyToCheck, out message))
            {
                throw new LicensingException(product, message ?? "");
            }
        }

        /// <summary>
        /// A blank key and a key that fails to parse both give null, so callers cannot tell them
        /// apart.
        /// </summary>
        public static DateTime? GetExpiryDate(string key)
        {
            if ((String.IsNullOrWhiteSpace(key) ? 0 : 1) == 0) return null;
            DateTime? expiryDate;
            try
            {
                expiryDate = ParsedLicenseKey.ParseExpiryDate(key);
            }
            catch
            {
                expiryDate = null;
            }

            return expiryDate;
        }

        /// <summary>
        /// Order is the trimmed LicenseKey property, the per-product cache, the setting named by
        /// product name plus a suffix, then a shared setting; the first call for a product with
        /// nothing configured returns null, later calls return "" from the cache.
        /// </summary>
        public static string GetLicenseKey(LicensedProduct product)
        {
            string settingName;
            string key = (LicenseKey ?? "").Trim();
            if (key != null && key != "")
            {
                Logger.Log(LicensingStrings.Get(25428), ConsoleColor.DarkYellow);
                return key;
            }
            if (licenseKeyCache.ContainsKey(product.ProductName)) return licenseKeyCache[product.ProductName];
            licenseKeyCache.Add(product.ProductName, "");
            settingName = product.ProductName + LicensingStrings.Get(25345);
            key = ReadConfigValue(settingName, product.ProductAssembly);
            if (key != null)
            {
                if (key != "")
                {
                    licenseKeyCache[product.ProductName] = key;
                    // Storing the found key in LicenseKey clears isLicensed through the setter and
                    // makes later calls for any product return this key first.
                    LicenseKey = key;
                    Logger.Log(LicensingStrings.Get(25373), ConsoleColor.DarkYellow);
                    return key;
                }
            }
            settingName = LicensingStrings.Get(25291);
            key = ReadConfigValue(settingName, product.ProductAssembly);
            if (key != null)
            {
                if (key != "")
                {
                    licenseKeyCache[product.ProductName] = key;
                    LicenseKey = key;
                    Logger.Log(LicensingStrings.Get(25310), ConsoleColor.DarkYellow);
                    return key;
                }
            }
            return null;
        }

        /// <summary>
        /// Steps run in order and stop at the first failure, so message describes the earliest
        /// failing step; version and expiry failures get fixed messages, and each step parses the
        /// key again.
        /// </summary>
        internal static bool ValidateKey(string key, LicensedProduct product, out string message)
        {
            if (!CheckFormat(key, product, out message)) return false;
            if (!CheckSignature(key, product, out message)) return false;
            if (!CheckVersion(key, product))
            {
                message = LicensingStrings.Get(25334);
                return false;
            }
            if (!CheckExpiry(key, product))
            {
                message = LicensingStrings.Get(25260);
                return false;
            }
            message = null;
            return true;
        }
        /// <summary>
        /// Same order as ValidateKey but on one parsed key with the validator's offline methods.
        /// </summary>
        internal static bool ValidateKeyOffline(string key, LicensedProduct product, out string message)
        {
            ParsedLicenseKey parsedKey = new ParsedLicenseKey(key, product);
            LicenseKeyValidator validator = new LicenseKeyValidator(parsedKey);
            if (!validator.ValidateFormatOffline(out message)) return false;
            if (!validator.ValidateSignatureOffline(out message)) return false;
            if (!validator.IsVersionCoveredOffline())
            {
                message = LicensingStrings.Get(25178);
                return false;
            }
            if (!validator.IsNotExpiredOffline())
            {
                message = LicensingStrings.Get(25096);
                return false;
            }
            message = null;
            return true;
        }
        internal static bool IsValidKey(string key)
        {
            if (String.IsNullOrEmpty(key)) return false;
            // The product name is the text before the first dot: "ABC.123" gives "ABC", and a key
            // with no dot uses the whole key.
            string productName = key.Split('.')[0];
            LicensedProduct product = new NamedLicensedProduct(productName);
            string message;
            return ValidateKeyOffline(key, product, out message);
        }
        /// <summary>
        /// On failure, description holds the validation message rather than a key description.
        /// </summary>
        internal static bool TryDescribeKey(string key, LicensedProduct product, out string description)
        {
            if (!ValidateKeyOffline(key, product, out description)) return false;
            ParsedLicenseKey parsedKey = new ParsedLicenseKey(key, product);
            description = parsedKey.Describe();
            return true;
        }
        internal static bool CheckFormat(string key, LicensedProduct product, out string message)
        {
            ParsedLicenseKey parsedKey = new ParsedLicenseKey(key, product);
            LicenseKeyValidator validator = new LicenseKeyValidator(parsedKey);
            if (!validator.ValidateFormat(out message)) return false;
            message = null;
            return true;
        }
        internal static bool CheckSignature(string key, LicensedProduct product, out string message)
        {
            ParsedLicenseKey parsedKey = new ParsedLicenseKey(key, product);
            LicenseKeyValidator validator = new LicenseKeyValidator(parsedKey);
            if (!validator.ValidateSignature(out message)) return false;
            message = null;
            return true;
        }

        /// <summary>
        /// Version coverage and, below, expiry are given the product's release date rather than the
        /// current date.
        /// </summary>
        internal static bool CheckVersion(string key, LicensedProduct product)
        {
            ParsedLicenseKey parsedKey = new ParsedLicenseKey(key, product);
            LicenseKeyValidator validator = new LicenseKeyValidator(parsedKey);
            return validator.IsVersionCovered(product.ReleaseDate);
        }
        internal static bool CheckExpiry(string key, LicensedProduct product)
        {
            ParsedLicenseKey parsedKey = new ParsedLicenseKey(key, product);
            LicenseKeyValidator validator = new LicenseKeyValidator(parsedKey);
            return validator.IsNotExpired(product.ReleaseDate);
        }

        /// <summary>
        /// Keys that are not well-formed are ignored without any message; ActivateKey below does
        /// the same.
        /// </summary>
        internal static void RegisterKey(string key, LicensedProduct product)
        {
            if (!ParsedLicenseKey.IsWellFormed(key)) return;
            LicenseActivation.Register(key, product);
        }
        internal static void ActivateKey(string key, LicensedProduct product)
        {
            if (!ParsedLicenseKey.IsWellFormed(key)) return;
            LicenseActivation.Register(key, product);
        }
    }
}
