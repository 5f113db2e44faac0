using System;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// This is the entry point for retail key checks. It starts the staged numeric chain with a
    /// fixed seed.
    /// </summary>
    internal static class RetailLicensing
    {
        /// <summary>
        /// Determine by bool if RetailLicense has been validated
        /// </summary>
        /// <param name="licenseKey">License Key</param>
        /// <param name="context">Validation context</param>
        /// <param name="message">Validation message</param>
        public static bool IsValid(string licenseKey, rnfefz context, out string message)
        {
            message = "";
            try
            {
                ulong seed = (ulong)rnfewk.wpckdb(103);
                return KeyCheckStage1.Run(seed, licenseKey, context, out message);
            }
            catch (Exception e)
            {
                // Any exception from the chain becomes a LicensingException. Its text is the
                // message so far plus the error, trimmed, which gives a clean text when the
                // message is still empty.
                throw new LicensingException(context, (message + rnfewj.wpckcy(44008) + e.Message).Trim());
            }
        }
    }
}
