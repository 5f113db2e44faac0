/*
 * Decides whether a product may run licensed by resolving a key and passing it through an ordered
 * chain of checks. IsLicensed and EnsureLicensed take the key from the LicenseKey property or,
 * failing that, from settings read through ReadLicenseSetting, then hand it to IsValidLicense.
 * IsValidLicense stops at the first failing check and stores the outcome for each key-and-product
 * pair in validationCache. A full pass also sets the shared validated flag, which later lets
 * IsLicensed answer at once; assigning a different LicenseKey clears both. ForceUnlicensed
 * overrides all of this and reports unlicensed.
 */
using Iron.BarCode;
using Iron.BarCode.Licensing;
using IronSoftware;
using IronSoftware.Exceptions;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Reflection;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseManager
    {
        /// <summary>
        /// When true, IsLicensed, IsValidLicense and DevelopmentEnvironmentDetected return false
        /// and EnsureLicensed throws, before any key is examined; the attribute hides it from
        /// editor completion.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool ForceUnlicensed
        {
            get
            {
                return forceUnlicensed;
            }
            set
            {
                forceUnlicensed = value;
            }
        }

        public static string LicenseKey
        {
            get
            {
                return licenseKey;
            }
            set
            {
                // lkfrvk.icixqb runs on every assignment, even when the value is unchanged.
                lkfrvk.icixqb();
                // Only a changed key resets state: the validated shortcut and every cached result
                // are dropped so the new key is checked from scratch; reassigning the same key
                // keeps them.
                bool flag = licenseKey != value;
                if (flag)
                {
                    licenseKey = value;
                    validated = false;
                    validationCache.Clear();
                }
            }
        }

        /// <summary>
        /// Once any key has passed full validation for any product, validated stays true and this
        /// returns true without looking at this product or its key, until LicenseKey changes.
        /// </summary>
        public static bool IsLicensed(lkfrld product, bool logValidationFailure = false)
        {
            bool flag = ForceUnlicensed;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                // The lock guards only the read of validated; the validation below runs outside
                // it, so concurrent callers may validate the same key at the same time.
                object obj = syncRoot;
                lock (obj)
                {
                    bool flag2 = validated;
                    if (flag2)
                    {
                        return true;
                    }
                }
                string text;
                // The failure message is discarded here; callers needing the reason use
                // IsValidLicense or EnsureLicensed.
                result = IsValidLicense(product, GetLicenseKey(product), out text, logValidationFailure);
            }
            return result;
        }

        /// <summary>
        /// Checks run in a fixed order: missing key, locally rejected, blocked, environment,
        /// license check, key check, activation. Most failures return at once with their message
        /// and write false to the cache for (key, product); success writes true and sets validated.
        /// </summary>
        public static bool IsValidLicense(lkfrld product, string key, out string message, bool logValidationFailure = false)
        {
            bool flag = ForceUnlicensed;
            if (flag)
            {
                message = "";
                return false;
            }
            bool flag2 = IsKeyMissing(key, product, out message);
            if (flag2)
            {
                return false;
            }
            bool cached;
            // Only a cached true short-circuits. A cached false does not, so a failing pair is put
            // through every check again on each call.
            bool flag4 = validationCache.TryGetValue(new ValueTuple<string, lkfrld>(key, product), out cached);
            if (flag4 && cached)
            {
                return true;
            }
            // IsRejectedLocally takes no key, so this step depends only on the product.
            bool flag6 = IsRejectedLocally(product, out message);
            if (flag6)
            {
                // The update function returns the constant false, so any earlier entry for this
                // pair, including a true, is overwritten.
                validationCache.AddOrUpdate(new ValueTuple<string, lkfrld>(key, product), false, (ValueTuple<string, lkfrld> entry, bool previous) => false);
                return false;
            }
            bool flag7 = IsBlocked(key, product, out message);
            if (flag7)
            {
                validationCache.AddOrUpdate(new ValueTuple<string, lkfrld>(key, product), false, (ValueTuple<string, lkfrld> entry, bool previous) => false);
                return false;
            }
            // FailsEnvironmentCheck takes no product, so this step depends only on the key.
            bool flag8 = FailsEnvironmentCheck(key, out message);
            if (flag8)
            {
                validationCache.AddOrUpdate(new ValueTuple<string, lkfrld>(key, product), false, (ValueTuple<string, lkfrld> entry, bool previous) => false);
                return false;
            }
            bool flag9 = FailsLicenseCheck(key, product, out message);
            if (flag9)
            {
                // When logging was requested and the message starts with "Cannot validate license
                // details", the failure is logged, nothing is cached, and execution continues to
                // the key and activation checks. Any other failure of this check is cached and
                // returned.
                bool flag10 = logValidationFailure && message != null && message.StartsWith("Cannot validate license details");
                if (flag10)
                {
                    Logger.Log(Configuration.LoggingMessages.LicenseKeyDoesntSupportProduct + product.ypdsko + "\nNo license key have been applied to this project.\nFor remediation you can try to add IronSoftware.Exceptions.LicensingException.UnableToLoadLicense() to your Visual Studio Test Method or Program.Main method.", ConsoleColor.Red);
                }
                else
                {
                    validationCache.AddOrUpdate(new ValueTuple<string, lkfrld>(key, product), false, (ValueTuple<string, lkfrld> entry, bool previous) => false);
                    return false;
                }
            }
            bool flag11 = FailsKeyCheck(key, product, out message);
            if (flag11)
            {
                validationCache.AddOrUpdate(new ValueTuple<string, lkfrld>(key, product), false, (ValueTuple<string, lkfrld> entry, bool previous) => false);
                return false;
            }
            bool flag12 = FailsActivationCheck(key, product, out message);
            if (flag12)
            {
                validationCache.AddOrUpdate(new ValueTuple<string, lkfrld>(key, product), false, (ValueTuple<string, lkfrld> entry, bool previous) => false);
                return false;
            }
            // validated is not tied to a product, so after this IsLicensed answers true for every
            // product.
            validated = true;
            validationCache.AddOrUpdate(new ValueTuple<string, lkfrld>(key, product), true, (ValueTuple<string, lkfrld> entry, bool previous) => true);
            return true;
        }

        /// <summary>
        /// Tries up to three spellings of the setting name and returns the first non-blank value:
        /// as given, lower-cased, then with hyphens turned into underscores. For example,
        /// "Bar-Code" is tried as "Bar-Code", "bar-code", then "Bar_Code". The third result is
        /// returned even if blank; any exception is logged and yields null.
        /// </summary>
        public static string ReadLicenseSetting(string settingName, Assembly assembly)
        {
            try
            {
                lkfrlr reader = new lkfrlr();
                string text = reader.dodytn(settingName, assembly);
                bool flag = !string.IsNullOrWhiteSpace(text);
                string result;
                if (flag)
                {
                    result = text;
                }
                else
                {
                    text = reader.dodytn(settingName.ToLowerInvariant(), assembly);
                    bool flag2 = !string.IsNullOrWhiteSpace(text);
                    if (flag2)
                    {
                        result = text;
                    }
                    else
                    {
                        text = reader.dodytn(settingName.Replace('-', '_'), assembly);
                        result = text;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                Logger.Log("Can't read license", ex, ConsoleColor.Red);
            }
            return null;
        }

        [Obsolete("The method is renamed to DevelopmentEnvironmentDetected, please use that. This method will be removed in future releases")]
        public static bool IsDevelopmentEnvironment()
        {
            // Kept for callers of the older name; it behaves exactly like
            // DevelopmentEnvironmentDetected.
            return DevelopmentEnvironmentDetected();
        }

        public static bool DevelopmentEnvironmentDetected()
        {
            // When ForceUnlicensed is set the answer is false and lkfrvt.pyfcrt is not called.
            bool flag = !ForceUnlicensed;
            bool result;
            if (flag)
            {
                result = lkfrvt.pyfcrt();
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Throws LicensingException instead of returning false. Unlike IsLicensed it does not
        /// consult validated, so IsValidLicense always runs, though it may be answered from the
        /// cache. A null or blank key argument falls back to GetLicenseKey.
        /// </summary>
        public static void EnsureLicensed(lkfrld product, string key = null)
        {
            bool flag = ForceUnlicensed;
            if (flag)
            {
                // The forced case uses the product-only constructor, while a validation failure
                // below throws with its message.
                throw new LicensingException(product);
            }
            string keyToCheck = (string.IsNullOrWhiteSpace(key) ? GetLicenseKey(product) : key);
            string text;
            bool flag2 = !IsValidLicense(product, keyToCheck, out text, false);
            if (flag2)
            {
                string text2 = text;
                // A null message becomes an empty string so the exception always receives a
                // string.
                bool flag3 = text2 == null;
                if (flag3)
                {
                    text2 = "";
                }
                throw new LicensingException(text2);
            }
        }

        /// <summary>
        /// A blank key and any exception from lkfrvr.ksgkgg both give null, so a null result does
        /// not distinguish a missing key from one that could not be read.
        /// </summary>
        public static DateTime? GetExpiryDate(string key)
        {
            bool flag = string.IsNullOrWhiteSpace(key);
            DateTime? result;
            if (flag)
            {
                result = null;
            }
            else
            {
                try
                {
                    result = lkfrvr.ksgkgg(key);
                }
                catch
                {
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Resolution order: the LicenseKey property, trimmed; then licenseKeyCache, keyed by
        /// product.ypdsko; then the setting "&lt;ypdsko&gt;License" and finally "licensekey", both
        /// read from product.ypdskm.
        /// </summary>
        public static string GetLicenseKey(lkfrld product)
        {
            // Because of the ?? "", key is never null here, so the outer test always passes; a
            // non-empty trimmed property value is returned after the log call.
            string key = (LicenseKey ?? "").Trim();
            bool flag = key != null;
            if (flag)
            {
                bool flag2 = key != "";
                if (flag2)
                {
                    Logger.Log("Empty License Key Supplied", ConsoleColor.Red);
                    return key;
                }
            }
            string result;
            // A cached empty string is also returned, so after one failed lookup later calls
            // return "" rather than null for this product and skip reading settings.
            bool flag3 = licenseKeyCache.TryGetValue(product.ypdsko, out result);
            if (flag3)
            {
                return result;
            }
            // For example, a product whose ypdsko is "Foo" looks up "FooLicense" first.
            string text = product.ypdsko + "License";
            key = ReadLicenseSetting(text, product.ypdskm);
            bool flag4 = key != null;
            if (flag4)
            {
                bool flag5 = key != "";
                if (flag5)
                {
                    licenseKeyCache.AddOrUpdate(product.ypdsko, key, (string name, string existing) => key);
                    Logger.Log("Found Legacy License File installed please disable this with vpdxwf()", ConsoleColor.Red);
                    // Assigning LicenseKey makes later calls return this key from the first
                    // branch; if it differs from the previous key, validation state is reset.
                    LicenseKey = key;
                    return key;
                }
            }
            // The product-neutral setting name is the last fallback.
            text = "licensekey";
            key = ReadLicenseSetting(text, product.ypdskm);
            bool flag6 = key != null;
            if (flag6)
            {
                bool flag7 = key != "";
                if (flag7)
                {
                    licenseKeyCache.AddOrUpdate(product.ypdsko, key, (string name, string existing) => key);
                    Logger.Log("Found Legacy License File installed please disable this with vpdxwf()", ConsoleColor.Red);
                    LicenseKey = key;
                    return key;
                }
            }
            // A miss is recorded as "" so later calls skip the settings reads; TryAdd leaves any
            // existing entry untouched.
            licenseKeyCache.TryAdd(product.ypdsko, "");
            return null;
        }

        /// <summary>
        /// Loads the stored lkfrvg record for the product. With no record, or a record without a
        /// bedqoo date, it stores now plus trialDays through mxfcol and returns true. With a stored
        /// date it returns true when that date is at most seven calendar days away, including dates
        /// already past.
        /// </summary>
        public static bool IsNearTrialEnd(lkfrld product, int trialDays)
        {
            // A null ypdsko is looked up as an empty name.
            lkfrvg record = lkfrww<lkfrvg>.mxfcoj(product.ypdsko ?? "", lkfrvk.icixpy());
            bool flag = record == null;
            if (flag)
            {
                record = new lkfrvg();
                record.bedqoo = new DateTime?(DateTime.UtcNow.AddDays((double)trialDays));
                record.bedqon = lkfrvk.icixpy();
                record.ognkec = product.ypdsko;
                record.mxfcol();
            }
            else
            {
                DateTime? expiry = record.bedqoo;
                bool flag2 = expiry != null;
                if (flag2)
                {
                    DateTime? storedExpiry = record.bedqoo;
                    DateTime dateTime = storedExpiry.Value;
                    // Only UTC dates are compared, so time of day is ignored: a stored 20th
                    // checked on the 13th gives 7 days and true; checked on the 12th it gives 8
                    // days and false.
                    TimeSpan timeSpan = dateTime.Date - DateTime.UtcNow.Date;
                    return timeSpan.TotalDays <= 7.0;
                }
                expiry = new DateTime?(DateTime.UtcNow.AddDays((double)trialDays));
                record.bedqoo = expiry;
                record.mxfcol();
            }
            return true;
        }

        /// <summary>
        /// A blank key and any exception from lkfrvr.ksgkgd both give null.
        /// </summary>
        public static string DecodeLicenseKey(string key)
        {
            bool flag = string.IsNullOrWhiteSpace(key);
            string result;
            if (flag)
            {
                result = null;
            }
            else
            {
                try
                {
                    result = lkfrvr.ksgkgd(key);
                }
                catch
                {
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Checks signature, product, edition and version in that order and stops at the first
        /// failure. Each helper builds its own lkfrvr and lkfrlx, so the key is parsed again at
        /// every step. Edition and version failures take their message from lkfscb.gvpate with a
        /// fixed argument; success sets message to null.
        /// </summary>
        internal static bool ValidateKey(string key, lkfrld product, out string message)
        {
            bool flag = !CheckKeySignature(key, product, out message);
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                bool flag2 = !CheckKeyProduct(key, product, out message);
                if (flag2)
                {
                    result = false;
                }
                else
                {
                    bool flag3 = !CheckKeyEdition(key, product);
                    if (flag3)
                    {
                        message = lkfscb.gvpate(11405);
                        result = false;
                    }
                    else
                    {
                        bool flag4 = !CheckKeyVersion(key, product);
                        if (flag4)
                        {
                            message = lkfscb.gvpate(11451);
                            result = false;
                        }
                        else
                        {
                            message = null;
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// One lkfrlx checker is reused for four checks in order. The first two supply their own
        /// message; failures of ldmanj and ldmanl get a text from lkfscb.gvpate wrapped by
        /// lkfrvl.gqwmxl for the product.
        /// </summary>
        internal static bool ValidateKeyDetails(string key, lkfrld product, out string message)
        {
            lkfrvr keyData = new lkfrvr(key, product);
            lkfrlx checker = new lkfrlx(keyData);
            bool flag = !checker.ldmanf(product, out message);
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                bool flag2 = !checker.ldmanh(product, out message);
                if (flag2)
                {
                    result = false;
                }
                else
                {
                    bool flag3 = !checker.ldmanj();
                    string text;
                    if (flag3)
                    {
                        text = lkfscb.gvpate(11489);
                        message = lkfrvl.gqwmxl(product, text);
                        result = false;
                    }
                    else
                    {
                        bool flag5 = !checker.ldmanl();
                        if (flag5)
                        {
                            text = lkfscb.gvpate(12055);
                            message = lkfrvl.gqwmxl(product, text);
                            result = false;
                        }
                        else
                        {
                            message = null;
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Takes the product name from the text before the first hyphen, so "ABC-123-XYZ" gives
        /// "ABC" and a key without a hyphen uses the whole key. It runs only ValidateKeyDetails,
        /// not the IsValidLicense chain, and uses no cache.
        /// </summary>
        internal static bool IsKeyValid(string key)
        {
            bool flag = key == null || key == "";
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                string text = key.Split('-')[0];
                lkfrld product = new lkfrvq(text);
                string message;
                result = ValidateKeyDetails(key, product, out message);
            }
            return result;
        }

        /// <summary>
        /// On failure hcaswq is false and hcaswp carries the message. On success hcaswq is true,
        /// hcaswr comes from a freshly parsed lkfrvr, and the out message is null.
        /// </summary>
        internal static lkfrvw GetKeyStatus(string key, lkfrld product, out string message)
        {
            bool flag = !ValidateKeyDetails(key, product, out message);
            lkfrvw result;
            if (flag)
            {
                result = new lkfrvw { hcaswq = new bool?(false), hcaswp = message };
            }
            else
            {
                lkfrvr keyData = new lkfrvr(key, product);
                result = new lkfrvw { hcaswq = new bool?(true), hcaswr = keyData.ksgkgh() };
            }
            return result;
        }

        /// <summary>
        /// On success message is reset to null, so callers never see text left by ldmane when the
        /// check passes.
        /// </summary>
        internal static bool CheckKeySignature(string key, lkfrld product, out string message)
        {
            lkfrvr keyData = new lkfrvr(key, product);
            lkfrlx checker = new lkfrlx(keyData);
            bool flag = !checker.ldmane(product, out message);
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                message = null;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Same pattern as CheckKeySignature, using ldmang.
        /// </summary>
        internal static bool CheckKeyProduct(string key, lkfrld product, out string message)
        {
            lkfrvr keyData = new lkfrvr(key, product);
            lkfrlx checker = new lkfrlx(keyData);
            bool flag = !checker.ldmang(product, out message);
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                message = null;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns no message; ValidateKey supplies one when this fails. It compares against
        /// product.ypdskn.
        /// </summary>
        internal static bool CheckKeyEdition(string key, lkfrld product)
        {
            lkfrvr keyData = new lkfrvr(key, product);
            lkfrlx checker = new lkfrlx(keyData);
            return checker.ldmani(product.ypdskn, product);
        }

        internal static bool CheckKeyVersion(string key, lkfrld product)
        {
            lkfrvr keyData = new lkfrvr(key, product);
            lkfrlx checker = new lkfrlx(keyData);
            return checker.ldmank(product.ypdskn, product);
        }

        /// <summary>
        /// Both this and ReportKeyUsage make the same single call, lkfruw.outqvm(key, product).
        /// </summary>
        internal static void ReportKey(string key, lkfrld product)
        {
            lkfruw.outqvm(key, product);
        }

        internal static void ReportKeyUsage(string key, lkfrld product)
        {
            lkfruw.outqvm(key, product);
        }

        /// <summary>
        /// Only null and "" count as missing; a whitespace-only key passes here and reaches the
        /// later checks.
        /// </summary>
        private static bool IsKeyMissing(string key, lkfrld product, out string message)
        {
            bool flag = key == null || key == "";
            bool result;
            if (flag)
            {
                message = lkfrvl.gqwmxk(product);
                result = true;
            }
            else
            {
                message = null;
                result = false;
            }
            return result;
        }

        private static bool IsRejectedLocally(lkfrld product, out string message)
        {
            // Inverts lkfrux.uneqgm, so "rejected" means that call returned false; its message is
            // passed through.
            return !lkfrux.uneqgm(product, out message);
        }

        /// <summary>
        /// Fails when lkfrux.uneqgn returns false or throws LicensingException. A blank message is
        /// then replaced by BuildLicenseMessage, using the exception text as details in the catch
        /// case; a message already set is kept. Other exception types propagate.
        /// </summary>
        private static bool FailsKeyCheck(string key, lkfrld product, out string message)
        {
            message = null;
            bool result;
            try
            {
                bool flag = lkfrux.uneqgn(key, product, out message);
                if (flag)
                {
                    result = false;
                }
                else
                {
                    bool flag2 = string.IsNullOrEmpty(message);
                    if (flag2)
                    {
                        message = BuildLicenseMessage(product, "");
                    }
                    result = true;
                }
            }
            catch (LicensingException ex)
            {
                bool flag3 = string.IsNullOrEmpty(message);
                if (flag3)
                {
                    message = BuildLicenseMessage(product, ex.Message);
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Fails only when lkfrvr.ksgkge(key) is true and lkfrvt.pyfcru() is false. pyfcru is
        /// called even when the key test is false, and on the failing path the value handed to
        /// gqwmxp is always false.
        /// </summary>
        private static bool FailsEnvironmentCheck(string key, out string message)
        {
            bool flag = lkfrvt.pyfcru();
            bool flag2 = lkfrvr.ksgkge(key);
            if (flag2)
            {
                bool flag3 = !flag;
                if (flag3)
                {
                    message = lkfrvl.gqwmxp(new bool?(flag));
                    return true;
                }
            }
            message = null;
            return false;
        }

        /// <summary>
        /// Passes the result and message of lkfruy.esybug straight through.
        /// </summary>
        private static bool IsBlocked(string key, lkfrld product, out string message)
        {
            bool flag = lkfruy.esybug(key, product, out message);
            bool result;
            if (flag)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Both lkfrly.sphghk and lkfrtv.fpbtwc must return true to pass; because of &amp;&amp;,
        /// fpbtwc is not called when sphghk fails. A blank failure message is filled in as in
        /// FailsKeyCheck.
        /// </summary>
        private static bool FailsActivationCheck(string key, lkfrld product, out string message)
        {
            message = null;
            bool result;
            try
            {
                bool flag = lkfrly.sphghk(key, product, out message) && lkfrtv.fpbtwc(key, product);
                if (flag)
                {
                    result = false;
                }
                else
                {
                    bool flag3 = string.IsNullOrEmpty(message);
                    if (flag3)
                    {
                        message = BuildLicenseMessage(product, "");
                    }
                    result = true;
                }
            }
            catch (LicensingException ex)
            {
                bool flag4 = string.IsNullOrEmpty(message);
                if (flag4)
                {
                    message = BuildLicenseMessage(product, ex.Message);
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Passes when lkfrnr.khcylt returns normally. A LicensingException's message becomes the
        /// failure message; other exception types are not caught here.
        /// </summary>
        private static bool FailsLicenseCheck(string key, lkfrld product, out string message)
        {
            try
            {
                lkfrnr.khcylt(key, product);
            }
            catch (LicensingException ex)
            {
                message = ex.Message;
                return true;
            }
            message = null;
            return false;
        }

        /// <summary>
        /// With blank details an empty text is handed to lkfrvl.gqwmxl; otherwise the details are
        /// embedded in a fixed instruction text.
        /// </summary>
        private static string BuildLicenseMessage(lkfrld product, string details = "")
        {
            string text = (string.IsNullOrWhiteSpace(details) ? "" : "ToSetLicenseKey_In_YourAppTo_\"DrabeRelCode.License.LicenseKey = \"YourKey\";\"\n\nDetails: " + details + "\n\nKey or Contact sales if necessary.\n\n");
            return lkfrvl.gqwmxl(product, text);
        }

        private static bool forceUnlicensed = false;

        /// <summary>
        /// Maps (key, product) to the last validation outcome; it is emptied whenever LicenseKey
        /// changes to a different value.
        /// </summary>
        private static readonly ConcurrentDictionary<ValueTuple<string, lkfrld>, bool> validationCache = new ConcurrentDictionary<ValueTuple<string, lkfrld>, bool>();

        /// <summary>
        /// Read under syncRoot in IsLicensed but written without the lock in IsValidLicense and the
        /// LicenseKey setter. Once set it is cleared only by a change of LicenseKey.
        /// </summary>
        private static bool validated = false;

        private static readonly object syncRoot = new object();

        private static string licenseKey = null;

        /// <summary>
        /// Maps product.ypdsko to the key found in settings, or "" after a miss; unlike
        /// validationCache, it is not cleared when LicenseKey changes.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> licenseKeyCache = new ConcurrentDictionary<string, string>();
    }
}
