/*
 * Entry to the LicenseCheckStep chain: it seeds the chain from rnfewk.wpckdb(507) and turns any
 * exception into a LicensingException.
 */
using System;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseValidator
    {
        public static bool Validate(string licenseKey, rnfefz context)
        {
            try
            {
                var seed = (ulong)rnfewk.wpckdb(507);
                return LicenseCheckStep01.Check(seed, licenseKey, context);
            }
            catch (Exception ex)
            {
                // The null-coalescing guard keeps Trim from being called on a null message.
                throw new IronSoftware.Exceptions.LicensingException(context, (ex.Message ?? "").Trim());
            }
        }
    }
}
