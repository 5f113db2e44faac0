/*
 * Starts the staged license check with a fixed seed and converts any exception from the stages
 * into a LicensingException whose text joins the partial message and the exception message.
 */
using System;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseGate
    {
        public static bool Verify(string key, LicensedProduct product, out string message)
        {
            message = "";
            try
            {
                ulong seed = 1445810396;

                var result = LicenseGateStage1.Check(seed, key, product, out message);

                return result;
            }
            catch (Exception ex)
            {
                throw new LicensingException(product, (message + StringTable.Get(4830) + ex.Message).Trim());
            }
        }
    }
}
