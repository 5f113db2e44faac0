using System;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseKeyValidator
    {
        public static bool Validate(string licenseKey, orrash product, out string message) {
            // Set before the try because the catch reads message, and an out parameter must be
            // definitely assigned before use.
            message = "";
            // Any exception from the KeyValidationStep chain becomes a LicensingException. Its
            // text joins the message built so far and the exception text, then trims.
            try { var seed = (ulong)orrbkn.jcomog(651); return Iron.BarCode.Extensions.KeyValidationStep01.Run(seed, licenseKey, product, out message); } catch (System.Exception exception) { throw new IronSoftware.Exceptions.LicensingException(product, (message + orrbkm.jcomod(56884) + exception.Message).Trim()); }
        }
    }
}
