/*
 * Keeps process-wide license state (the configured key, a validated flag and an unlicensed-output
 * switch) and runs a key through an ordered chain of checks before marking it validated. Validate
 * takes the lock only to read the validated flag, then hands the key from GetKey to ValidateKey.
 * ValidateKey runs the presence, environment, product, development, usage, environment-key and
 * project checks in that order, and stops at the first one whose branch returns, passing that
 * check's message out. Assigning a different LicenseKey resets the flag, so the next Validate runs
 * the chain again. EnsureLicensed runs the same chain and throws a LicensingException when it
 * stops early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Threading;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Validates license keys and keeps the validation state.
/// </summary>
internal static partial class LicenseEntryPoint
{
    private static readonly Dictionary<string, string> LicenseKeyCache = new Dictionary<string, string>();
    /// <summary>
    /// Three places share this flag: Validate reads it under the lock, ValidateKey sets it after
    /// every check is passed, and the LicenseKey setter resets it. The initial value uses the same
    /// NumberTable expression as that reset.
    /// </summary>
    private static bool _alreadyValidated = NumberTable.GetInt(1) != 0;
    /// <summary>
    /// Only Validate takes this lock, and only around reading _alreadyValidated.
    /// </summary>
    private static readonly object _licenseSyncLock = new object();
    private static string _licenseKey = null;
    /// <summary>
    /// While set, Validate, ValidateKey and EnsureLicensed return or throw before any check, and
    /// DevelopmentEnvironmentDetected skips detection.
    /// </summary>
    private static bool _unlicensedOutputEnabled = NumberTable.GetInt(1) != 0;

    /// <summary>
    /// EditorBrowsable Never hides this switch from IntelliSense, but it remains publicly callable.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static bool UnlicensedOutputEnabled
    {
        get => _unlicensedOutputEnabled;
        set => _unlicensedOutputEnabled = value;
    }

    public static string LicenseKey
    {
        get => _licenseKey;
        set
        {
            int a;
            // Only a value that differs from the stored key resets validation. Assigning "A" twice
            // resets the flag once, and the second assignment changes nothing.
            if (_licenseKey != value) a = 0;
            else a = 1;
            if (a == 0)
            {
                _alreadyValidated = NumberTable.GetInt(1) != 0;
                // A new license key has to be validated again
                _licenseKey = value;
            }
        }
    }

    /// <summary>
    /// If the flag is not set, the full check chain runs after the lock has been released.
    /// </summary>
    public static bool Validate(LicenseProduct product)
    {
        int e;
        if (UnlicensedOutputEnabled) e = 0;
        else e = 1;
        if (e == 0) return NumberTable.GetInt(1) != 0;
        // First, we lock and see whether we already validated.
        object syncLock = _licenseSyncLock;
        // Monitor.Enter sets lockTaken once it holds the lock, so the finally block exits only a
        // lock that was actually acquired.
        bool lockTaken = NumberTable.GetInt(1) != 0;
        try
        {
            Monitor.Enter(syncLock, ref lockTaken);
            int f;
            if (_alreadyValidated) f = 0;
            else f = 1;
            // This return happens inside the try, so the finally block still releases the lock.
            if (f == 0) return NumberTable.GetInt(0) != 0; // already validated
        }
        finally
        {
            int g;
            if (lockTaken) g = 0;
            else g = 1;
            if (g == 0) Monitor.Exit(syncLock);
        }
        string message;
        // The message is discarded here; callers that need it should use ValidateKey or
        // EnsureLicensed.
        return ValidateKey(product, GetKey(product), out message);
    }

    public static bool ValidateKey(LicenseProduct product, String key, out String message)
    {
        int a;
        if (UnlicensedOutputEnabled) a = 0;
        else a = 1;
        if (a == 0)
        {
            // When unlicensed output is enabled, a fixed StringTable message comes back and no
            // check runs. The validated flag is also left untouched.
            message = StringTable.Get(50830);
            return NumberTable.GetInt(1) != 0;
        }
        // Validation of input
        int b;
        // Presence is checked first so that later checks never receive a null or empty key. Every
        // check writes message, so the caller sees the text from the check that stopped the chain.
        if (FailsKeyPresence(key, product, out message)) b = 0;
        else b = 1;
        if (b == 0) return NumberTable.GetInt(1) != 0;
        int c;
        if (FailsEnvironmentCheck(product, out message)) c = 0;
        else c = 1;
        if (c == 0) return NumberTable.GetInt(1) != 0;
        // Validate
        int d;
        if (FailsProductCheck(key, product, out message)) d = 0;
        else d = 1;
        if (d == 0) return NumberTable.GetInt(1) != 0;
        int e;
        if (FailsDevelopmentCheck(key, out message)) e = 0;
        else e = 1;
        if (e == 0) return NumberTable.GetInt(1) != 0;
        int f;
        if (FailsUsageCheck(key, product, out message)) f = 0;
        else f = 1;
        if (f == 0) return NumberTable.GetInt(1) != 0;
        int g;
        if (FailsEnvironmentKeyCheck(key, product, out message)) g = 0;
        else g = 1;
        if (g == 0) return NumberTable.GetInt(1) != 0;
        int h;
        if (FailsProjectCheck(key, product, out message)) h = 0;
        else h = 1;
        if (h == 0) return NumberTable.GetInt(1) != 0;
        // Success, mark as validated.
        _alreadyValidated = NumberTable.GetInt(0) != 0;
        return NumberTable.GetInt(0) != 0; // success
    }

    /// <summary>
    /// Tries up to three resource names in turn: the name as given, its invariant lowercase form,
    /// then the name with one NumberTable character replaced by another. The first result that is
    /// not null or whitespace is returned. The third result is returned even when it is blank. Any
    /// exception is logged and yields null.
    /// </summary>
    public static String ReadEmbeddedKey(String resourceName, Assembly assembly)
    {
        String key = default;
        String result;
        try
        {
            LicenseResourceReader reader;
            reader = new LicenseResourceReader();
            key = reader.ReadKey(resourceName, assembly);
            if ((!string.IsNullOrWhiteSpace(key) ? 0 : 1) == 0) return key;
            key = reader.ReadKey(resourceName.ToLowerInvariant(), assembly);
            if ((!string.IsNullOrWhiteSpace(key) ? 0 : 1) == 0) return key;
            key = reader.ReadKey(resourceName.Replace((char)NumberTable.GetInt(96), (char)NumberTable.GetInt(1075)), assembly);
            result = key;
        }
        catch (Exception ex)
        {
            IronSoftware.Logger.Log(StringTable.Get(50910), ex, (ConsoleColor)NumberTable.GetInt(3));
            return null;
        }
        return result;
    }

    [Obsolete("The method is renamed to DevelopmentEnvironmentDetected, please use that. This method will be removed in future releases")]
    public static bool IsDevelopmentEnvironment() => DevelopmentEnvironmentDetected();

    public static bool DevelopmentEnvironmentDetected()
    {
        // DevelopmentEnvironment.Detect runs only while unlicensed output is off.
        if ((!UnlicensedOutputEnabled ? 0 : 1) == 0) return DevelopmentEnvironment.Detect();
        return NumberTable.GetInt(1) != 0;
    }

    /// <summary>
    /// Throws a licensing exception when the product is not licensed.
    /// </summary>
    /// <param name="key">License key to check; the configured key is used when empty.</param>
    public static void EnsureLicensed(LicenseProduct product, String key = null)
    {
        int c;
        if (UnlicensedOutputEnabled) c = 0;
        else c = 1;
        // With unlicensed output enabled, this throws for the product before any key is looked at.
        if (c == 0) throw new IronSoftware.Exceptions.LicensingException(product);
        // A null, empty or whitespace key falls back to GetKey(product). For example, passing "  "
        // checks the configured key instead.
        String keyToCheck = (!string.IsNullOrWhiteSpace(key) ? 0 : 1) != 0 ? GetKey(product) : key;
        String message;
        if ((!ValidateKey(product, keyToCheck, out message) ? 0 : 1) == 0)
        {
            String h = message;
            // A check can stop the chain with message still null. Substituting an empty string
            // means the exception is always built from a string.
            if (((object)h == null ? 0 : 1) == 0)
            {
                h = "";
            }
            throw new IronSoftware.Exceptions.LicensingException(h);
        }
    }

    public static Nullable<DateTime> GetExpiryDate(String key)
    {
        int c;
        // Blank keys and any exception from LicenseKeyData both yield null instead of throwing.
        if (string.IsNullOrWhiteSpace(key)) c = 0;
        else c = 1;
        Nullable<DateTime> expiry;
        if (c == 0)
        {
            expiry = default(Nullable<DateTime>); // failed
            return expiry;
        }
        try
        {
            expiry = LicenseKeyData.GetExpiryDate(key);
        }
        catch
        {
            Nullable<DateTime> none;
            none = default(Nullable<DateTime>);
            expiry = none;
        }
        return expiry;
    }

    public static String GetLicensedTo(String key)
    {
        int b;
        if (string.IsNullOrWhiteSpace(key)) b = 0;
        else b = 1;
        // As with GetExpiryDate, blank input and parse failures both produce null.
        if (b == 0) return null;
        try
        {
            return LicenseKeyData.GetLicensedTo(key);
        }
        catch
        {
            return null;
        }
    }

    internal static bool ValidateSignedKey(string key, LicenseProduct product, out string message)
    {
        // Runs four checks in order: signature, content format, product scope, maintenance. The
        // first two pass the checker's message through, and the last two set fixed StringTable
        // messages. Each helper parses the key again into a new LicenseKeyData.
        if ((!HasValidSignature(key, product, out message) ? 0 : 1) == 0) return NumberTable.GetInt(1) != 0; // invalid signature, fail early
        if ((!HasValidContent(key, product, out message) ? 0 : 1) == 0) return NumberTable.GetInt(1) != 0; // invalid content
        if ((!IsProductInScope(key, product) ? 0 : 1) == 0)
        {
            message = StringTable.Get(49231);
            return NumberTable.GetInt(1) != 0;
        }
        if ((!IsMaintenanceValid(key, product) ? 0 : 1) == 0)
        {
            message = StringTable.Get(49379);
            return NumberTable.GetInt(1) != 0;
        }
        message = null;
        return NumberTable.GetInt(0) != 0; // success
    }

    internal static bool IsValidKey(string key)
    {
        string productName;
        LicenseProduct product;
        bool missing;
        // Only null and "" count as missing here; a whitespace-only key goes on to be split.
        if (key != null && key != "") missing = (byte)NumberTable.GetInt(1) != 0;
        else missing = (byte)NumberTable.GetInt(0) != 0;
        int g;
        if (missing) g = 0;
        else g = 1;
        if (g == 0) return NumberTable.GetInt(1) != 0;
        string text = key;
        char[] separators = new char[NumberTable.GetInt(0)];
        separators[NumberTable.GetInt(1)] = (char)NumberTable.GetInt(96);
        // The product name is one segment of the key, split on the same NumberTable character that
        // ReadEmbeddedKey replaces.
        productName = text.Split(separators)[NumberTable.GetInt(1)];
        product = new ProductReference(productName);
        String message;
        return ValidateKeyDetails(key, product, out message);
    }

    internal static LicenseCheckResult GetLicenseDetails(string key, LicenseProduct product, out string message)
    {
        // A failed result carries Message and no Details. A successful one carries Details from a
        // freshly parsed key and no Message.
        if ((!ValidateKeyDetails(key, product, out message) ? 0 : 1) == 0) return new LicenseCheckResult() { IsValid = new Nullable<Boolean>(NumberTable.GetInt(1) != 0), Message = message };
        LicenseKeyData data = new LicenseKeyData(key, product);
        return new LicenseCheckResult() { IsValid = new Nullable<Boolean>(NumberTable.GetInt(0) != 0), Details = data.GetDetails() };
    }

    internal static bool HasValidSignature(string key, LicenseProduct product, out string message)
    {
        LicenseKeyData data = new LicenseKeyData(key, product);
        LicenseKeyChecker checker = new LicenseKeyChecker(data);
        // On success the message is cleared, so callers see null, not whatever text the checker
        // left.
        if ((!checker.CheckSignature(product, out message) ? 0 : 1) == 0) return NumberTable.GetInt(1) != 0;
        message = null;
        return NumberTable.GetInt(0) != 0;
    }

    internal static bool HasValidContent(string key, LicenseProduct product, out string message)
    {
        LicenseKeyData data = new LicenseKeyData(key, product);
        LicenseKeyChecker checker = new LicenseKeyChecker(data);
        if ((!checker.CheckFormat(product, out message) ? 0 : 1) == 0) return NumberTable.GetInt(1) != 0; // invalid
        message = null;
        return NumberTable.GetInt(0) != 0; // success
    }

    internal static bool IsProductInScope(string key, LicenseProduct product)
    {
        LicenseKeyData data = new LicenseKeyData(key, product);
        LicenseKeyChecker checker = new LicenseKeyChecker(data);
        // Scope is judged by the product's Id, with the product object also passed to the checker.
        return checker.IsProductLicensed(product.Id, product);
    }

    internal static bool IsMaintenanceValid(string key, LicenseProduct product)
    {
        LicenseKeyData data = new LicenseKeyData(key, product);
        LicenseKeyChecker checker = new LicenseKeyChecker(data);
        return checker.IsMaintenanceValid(product.Id, product);
    }

    /// <summary>
    /// Both this and RecordOnlineUsage go through the same UsageTracker.Record call.
    /// </summary>
    internal static void RecordUsage(string key, LicenseProduct product) => UsageTracker.Record(key, product);

    internal static void RecordOnlineUsage(string key, LicenseProduct product) => UsageTracker.Record(key, product);

    private static bool FailsKeyPresence(string key, LicenseProduct product, out string message)
    {
        bool missing;
        // Null and "" are treated as missing. A whitespace-only key passes this check.
        if (key != null && key != "") missing = (byte)NumberTable.GetInt(1) != 0;
        else missing = (byte)NumberTable.GetInt(0) != 0;
        int d;
        if (missing) d = 0;
        else d = 1;
        if (d == 0)
        {
            // The missing-key message is tailored to the product.
            message = LicenseMessages.MissingKey(product);
            return NumberTable.GetInt(0) != 0;
        }
        message = null;
        return NumberTable.GetInt(1) != 0; // success
    }

    /// <summary>
    /// Compares Check's result, expressed as 1 or 0, with NumberTable entry 1. The message is
    /// whatever Check wrote.
    /// </summary>
    private static bool FailsEnvironmentCheck(LicenseProduct product, out string message) => (LicenseEnvironment.Check(product, out message) ? 1 : 0) == NumberTable.GetInt(1);

    private static bool FailsEnvironmentKeyCheck(string key, LicenseProduct product, out string message)
    {
        // Message is pre-set so the catch block can test whether CheckKey had already written one.
        message = null;
        try
        {
            if ((!LicenseEnvironment.CheckKey(key, product, out message) ? 0 : 1) == 0)
            {
                int d;
                if (string.IsNullOrEmpty(message)) d = 0;
                else d = 1;
                // If CheckKey rejects the key without giving a reason, a generic unlicensed
                // message for the product is used.
                if (d == 0) message = BuildFailureMessage(product);
                return NumberTable.GetInt(0) != 0;
            }
        }
        catch (IronSoftware.Exceptions.LicensingException ex)
        {
            int f;
            if (string.IsNullOrEmpty(message)) f = 0;
            else f = 1;
            if (f == 0) message = BuildFailureMessage(product, ex.Message);
            return NumberTable.GetInt(0) != 0;
        }
        return NumberTable.GetInt(1) != 0; // success
    }

    private static bool FailsDevelopmentCheck(string key, out string message)
    {
        bool isDevelopment = DevelopmentEnvironmentDetected();
        int b;
        if (LicenseKeyData.IsDevelopmentOnly(key)) b = 0;
        else b = 1;
        // This branch is entered only when the key is development-only and no development
        // environment was detected.
        if (b == 0) if ((!isDevelopment ? 0 : 1) == 0)
            {
                message = LicenseMessages.DevelopmentOnly(new Nullable<Boolean>(isDevelopment));
                return NumberTable.GetInt(0) != 0;
            }
        message = null;
        return NumberTable.GetInt(1) != 0;
    }

    private static bool FailsProductCheck(string key, LicenseProduct product, out string message)
    {
        int a;
        // ProductScope decides the rejection and supplies the message directly.
        if (ProductScope.IsRejected(key, product, out message)) a = 0;
        else a = 1;
        if (a == 0) return NumberTable.GetInt(0) != 0;
        return NumberTable.GetInt(1) != 0; // success
    }

    private static bool FailsProjectCheck(string key, LicenseProduct product, out string message)
    {
        message = null;
        try
        {
            int c;
            if (ProjectLicense.Check(key, product, out message)) c = 0;
            else c = 1;
            // Fails when ProjectLicense.Check returns false, or when it returns true but the key
            // is not registered. The registry is consulted only after Check has returned true.
            if (c != 0 || (!ProjectRegistry.IsRegistered(key, product) ? 0 : 1) == 0)
            {
                int e;
                if (string.IsNullOrEmpty(message)) e = 0;
                else e = 1;
                if (e == 0) message = BuildFailureMessage(product);
                return NumberTable.GetInt(0) != 0;
            }
        }
        catch (IronSoftware.Exceptions.LicensingException ex)
        {
            int g;
            if (string.IsNullOrEmpty(message)) g = 0;
            else g = 1;
            if (g == 0) message = BuildFailureMessage(product, ex.Message);
            return NumberTable.GetInt(0) != 0;
        }
        return NumberTable.GetInt(1) != 0; // success
    }

    private static bool FailsUsageCheck(string key, LicenseProduct product, out string message)
    {
        try
        {
            // Enforce reports a limit only by throwing LicensingException, and that exception's
            // message is passed out unchanged.
            UsageLimiter.Enforce(key, product);
        }
        catch (IronSoftware.Exceptions.LicensingException ex)
        {
            message = ex.Message;
            return NumberTable.GetInt(0) != 0;
        }
        message = null;
        return NumberTable.GetInt(1) != 0; // success
    }

    private static string BuildFailureMessage(LicenseProduct product, string detail = "")
    {
        // A blank detail adds no text. Otherwise the detail is wrapped between two StringTable
        // pieces, so "expired" becomes the prefix, then "expired", then the suffix.
        string text = (!string.IsNullOrWhiteSpace(detail) ? 0 : 1) != 0 ? "" : StringTable.Get(50051) + detail + StringTable.Get(50078);
        return LicenseMessages.Unlicensed(product, text);
    }
}
