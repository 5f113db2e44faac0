/*
 * Validates the product named in a license context against static lookup tables. Both checks
 * normalize rnfefz.lcdaxx by uppercasing, trimming and a string Replace before using it as a
 * dictionary key, so the tables must be keyed in that normalized form. CheckProductRegistered
 * needs the name in both ProductCodes and ProductNames, and CheckLicenseKeyRequired combines
 * RequiresLicenseKey with three flags of an rnfeql built from the key.
 */
using System;
using System.Collections.Generic;

namespace Iron.BarCode.Extensions;

internal static class LicenseValidation
{
    /// <summary>
    /// None of the three tables is assigned in this class, so each must be set before a check runs
    /// or ContainsKey throws NullReferenceException.
    /// </summary>
    public static Dictionary<string, int[]> ProductCodes { get; set; }

    public static Dictionary<string, string> ProductNames { get; set; }

    private static Dictionary<string, bool> LicenseKeyRequired { get; set; }

    public static bool CheckProductRegistered(rnfefz licenseContext, out string message)
    {
        // Example: " abc " and "ABC" both reach the Replace as "ABC", so they hit the same table
        // entry.
        string text = licenseContext.lcdaxx.ToUpperInvariant().Trim()
            .Replace(rnfewj.wpckcy(49482), rnfewj.wpckcy(49496));
        // ProductCodes is checked first. A name missing there is logged and reported with the
        // normalized text embedded in the message, and ProductNames is never consulted.
        if (!ProductCodes.ContainsKey(text))
        {
            IronSoftware.Logger.Log(rnfewj.wpckcy(49597), (ConsoleColor)rnfewk.wpckdb(65));
            string unknownMessage = rnfewj.wpckcy(49637) + text + rnfewj.wpckcy(49619);
            message = rnfeqf.sfcelf(licenseContext, unknownMessage);
            return rnfewk.wpckdb(1) != 0;
        }
        if (!ProductNames.ContainsKey(text))
        {
            string missingNameMessage = rnfewj.wpckcy(49617);
            message = rnfeqf.sfcelf(licenseContext, missingNameMessage);
            IronSoftware.Logger.Log(message, (ConsoleColor)rnfewk.wpckdb(65));
            return rnfewk.wpckdb(1) != 0;
        }
        message = null;
        return rnfewk.wpckdb(0) != 0;
    }

    public static bool CheckLicenseKeyRequired(string apiKey, rnfefz licenseContext, out string message)
    {
        rnfeql keyInfo = new rnfeql(apiKey, licenseContext);
        // The property pattern matches only when rthtya, rthtxx and rthtyc are all false, so any
        // one of them set is enough to pass, even for a product that requires a key.
        if (RequiresLicenseKey(licenseContext) && keyInfo is { rthtya: false, rthtxx: false, rthtyc: false })
        {
            // The message embeds the raw lcdaxx, not the normalized form used for the lookup.
            string requiredMessage = rnfewj.wpckcy(49209) + licenseContext.lcdaxx + rnfewj.wpckcy(49213);
            message = rnfeqf.sfcelf(licenseContext, requiredMessage);
            return rnfewk.wpckdb(1) != 0;
        }
        message = null;
        return rnfewk.wpckdb(0) != 0;
    }

    public static bool RequiresLicenseKey(rnfefz licenseContext)
    {
        string key = licenseContext.lcdaxx.ToUpperInvariant().Trim()
            .Replace(rnfewj.wpckcy(49250), rnfewj.wpckcy(49268));
        // A product absent from the table returns the wpckdb(1) flag, the same flag the failing
        // paths of CheckProductRegistered return.
        if (LicenseKeyRequired.ContainsKey(key))
        {
            return LicenseKeyRequired[key];
        }
        return rnfewk.wpckdb(1) != 0;
    }
}
