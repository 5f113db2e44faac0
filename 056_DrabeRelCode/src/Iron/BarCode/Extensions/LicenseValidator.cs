using System;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseValidator
    {
        /// <summary>
        /// Runs ValidationStep01 through 23. Any failure is rethrown as a LicensingException for
        /// product, carrying the trimmed original exception message.
        /// </summary>
        public static bool Validate(string licenseKey, orrash product) { try { ulong seed = (ulong)orrbkn.jcomog(553); return Iron.BarCode.Extensions.ValidationStep01.Run(seed, licenseKey, product); } catch (System.Exception exception) { throw new IronSoftware.Exceptions.LicensingException(product, (exception.Message ?? "").Trim()); } }
    }
}
