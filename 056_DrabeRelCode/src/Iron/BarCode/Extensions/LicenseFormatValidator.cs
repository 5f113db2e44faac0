/*
 * Starts the three-step format check from a fixed seed and turns any exception along the way into
 * a LicensingException carrying the partial message.
 */
using System;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseFormatValidator
    {
        public static bool Validate(string licenseKey, rnfefz context, out string message)
        {
            // Set first so the catch block can read message even when a step throws before
            // assigning it.
            message = "";
            try
            {
                var seed = (ulong)rnfewk.wpckdb(614);
                return LicenseFormatStep01.Check(seed, licenseKey, context, out message);
            }
            catch (Exception ex)
            {
                throw new IronSoftware.Exceptions.LicensingException(context, (message + rnfewj.wpckcy(44505) + ex.Message).Trim());
            }
        }
    }
}
